/*
 * Flat product row with no nested objects. It holds the identifier, EAN, group, NCM and tax names
 * as text, plus stock quantity, cost and sale value.
 */
namespace POJOS
{
   public  class ProdutoCargaInicialFENRETEC
    {
        public string ean_principal { get; set; }
        public string nome_produto { get; set; }
        public int produto_id { get; set; }
        public string nome_grupo { get; set; }
        public string ncm { get; set; }
        public string nome_aliquota_ecf { get; set; }
        public string nome_tipo_pis_cofins { get; set; }
        //estoque
        public decimal quantidade { get; set; }
        //custo
        public decimal custo { get; set; }
        /// <summary>
        /// Stored beside custo with no margin field. A cost of 8.00 and a sale value of 10.00 leave
        /// any 2.00 difference for the caller to compute.
        /// </summary>
        public decimal valor_venda { get; set; }
    }
}
