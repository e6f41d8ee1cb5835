/*
 * Holds one cfop string code with its natureza_operacao_id, two names and its
 * plano_conta_contabil_id.
 */
namespace POJOS
{
    public class Cfop
    {
        public string cfop { get; set; }
        public int natureza_operacao_id { get; set; }
        public string nome_cfop { get; set; }
        public string NomeNatureza { get; set; }
        public int plano_conta_contabil_id { get; set; }

        public Cfop() { }
    }
}
