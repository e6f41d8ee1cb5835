/*
 * Pairs a person with one bank account. Because each row has its own pessoa_dado_bancario_id,
 * several rows may share one pessoa_id.
 */
namespace POJOS
{
    public class PessoaDadoBancario
    {
        public int pessoa_dado_bancario_id { get; set; }
        public int pessoa_id { get; set; }
        public int banco_id { get; set; }
        public string nome_banco { get; set; }
        public string conta_bancaria { get; set; }
        public string agencia { get; set; }
    }
}
