using System;

namespace POJOS
{
    /// <summary>
    /// Store-credit movement of a person: amount, sale or payment it came from, terminal and sync flag.
    /// </summary>
    public class Pessoa_ValeCredito
    {
        public int pessoa_vale_credito_id { get; set; }
        public string observacao { get; set; }
        public int empresa_id { get; set; }
        public int terminal_id { get; set; }
        public int pagamento_id { get; set; }
        public string sincronizado { get; set; }
        public int pessoa_id { get; set; }
        public DateTime? data_movimento { get; set; }
        public decimal valor { get; set; }
        public int nf_saida_id { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_cadastro { get; set; }
    }
}
