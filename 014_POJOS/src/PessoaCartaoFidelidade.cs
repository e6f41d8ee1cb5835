using System;

namespace POJOS
{
    /// <summary>
    /// Loyalty points a person earned or spent on a sale.
    /// </summary>
    public class PessoaCartaoFidelidade
    {
        public int pessoa_cartao_fidelidade_id { get; set; }
        public int pessoa_id { get; set; }
        public int terminal_id { get; set; }
        public string sincronizado { get; set; }
        public int quantidade_ponto { get; set; }
        public int nf_saida_id { get; set; }
        public DateTime? data_movimento { get; set; }
    }
}
