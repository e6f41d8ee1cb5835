/*
 * Inventory report row with stock, unit cost and two totals as decimals; ncm and Aliquota are
 * text.
 */
namespace POJOS
{
    public class ProdutoRelatorioInventario
    {
        public int IdProduto { get; set; }
        public string Descricao { get; set; }
        public string EanPrincipal { get; set; }
        public string Referencia { get; set; }
        public string UnidadeMedida { get; set; }
        public decimal Estoque { get; set; }
        public decimal PrecoCusto { get; set; }
        /// <summary>
        /// Total and TotalParcial are set independently; nothing here computes them from Estoque
        /// and PrecoCusto.
        /// </summary>
        public decimal Total { get; set; }
        public decimal TotalParcial { get; set; }
        public string ncm { get; set; }
        public string Aliquota { get; set; }
    }
}
