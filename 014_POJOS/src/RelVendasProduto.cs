/*
 * Per-product sales report row with group, subgroup and category names, quantity, average, totals,
 * profit, several cost figures, tax rates and amounts, fiscal codes, stock and supplier. Every
 * numeric figure other than the ids is a decimal defaulting to 0, and none is computed inside the
 * class.
 */
namespace POJOS
{
    public class RelVendasProduto
    {
        public int grupo_id { get; set; }
        public string nome_grupo { get; set; }
        public string nome_produto { get; set; }
        public decimal quantidade { get; set; }
        public decimal valor_media { get; set; }
        public decimal total { get; set; }
        public string nome_subgrupo { get; set; }
        public string nome_categoria { get; set; }
        public decimal valor_lucro { get; set; }
        /// <summary>
        /// Rates such as aliquota_pis sit next to amounts such as valor_pis; the class does not tie
        /// one to the other.
        /// </summary>
        public decimal percentual { get; set; }
        public int produto_id { get; set; }
        public decimal valor_custo { get; set; }
        public decimal custo_final { get; set; }
        public decimal custo_fornecedor { get; set; }
        public decimal valor_impostos { get; set; }
        public decimal percentual_impostos { get; set; }
        public decimal despesa_operacional { get; set; }
        public decimal aliquota_pis { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal aliquota_icms { get; set; }
        public decimal aliquota_ir { get; set; }
        public decimal aliquota_cs { get; set; }
        public decimal venda_bruta { get; set; }
        public decimal reducao_base_calc { get; set; }
        /// <summary>
        /// cfop, cst, ncm and cst_piscofins are text, so leading zeros are kept as given.
        /// </summary>
        public string cfop { get; set; }
        public string cst { get; set; }
        public string ncm { get; set; }
        public string cst_piscofins { get; set; }
        public decimal valor_pis { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal valor_icms { get; set; }
        public string sigla_saida { get; set; }
        public decimal estoque { get; set; }
        public int empresa_id { get; set; }
        public string nomeFornecedor { get; set; }
        public string ean { get; set; }
        public decimal preco_venda { get; set; }
    }
}
