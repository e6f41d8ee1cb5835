/*
 * Entry tax row tied to a produto_tributacao_id for one uf, holding two cfop codes as text and mva
 * and aliquot values as decimals.
 */
namespace POJOS
{
    public class ProdutoTributacaoEntrada
    {
        public int produto_tributacao_entrada_id { get; set; }
        public int produto_tributacao_id { get; set; }
        public string cfop_interno { get; set; }
        public string cfop_interestadual { get; set; }
        public decimal mva_interno { get; set; }
        public decimal mva_externo { get; set; }
        public string uf { get; set; }
        public decimal aliq_industria { get; set; }
        public decimal aliq_atacado { get; set; }
    }
}
