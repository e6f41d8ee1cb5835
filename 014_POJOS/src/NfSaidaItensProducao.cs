/*
 * Holds one production component row for an outgoing invoice item: product, quantity, stock
 * location, a consolida_estoque text flag, and the invoice and item ids.
 */
namespace POJOS
{
    public class NfSaidaItensProducao
    {
        public int nf_saida_itens_producao_id { get; set; }
        public int nf_saida_itens_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public string consolida_estoque { get; set; }
        public int local_estoque_Id { get; set; }
        public int nf_saida_id { get; set; }
    }
}
