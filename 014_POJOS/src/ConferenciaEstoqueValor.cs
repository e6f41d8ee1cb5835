/*
 * Holds one product's stock valuation row. Identifying text fields are followed by quantity and
 * value pairs for opening stock, entries, exits and closing stock, then a final average cost and a
 * difference. Nothing here computes or checks these figures.
 */
namespace POJOS
{
    public class ConferenciaEstoqueValor
    {
        public int IdProduto { get; set; }
        public string EanPrincipal { get; set; }
        public string Referencia { get; set; }
        public string Descricao { get; set; }
        public string UnidadeMedida { get; set; }
        public string ncm { get; set; }
        public string Aliquota { get; set; }
        public decimal EstoqueInicialQtd { get; set; }
        public decimal EstoqueInicialValor { get; set; }
        public decimal EntradasQtd { get; set; }
        public decimal EntradasValor { get; set; }
        public decimal SaidasQtd { get; set; }
        public decimal SaidasValor { get; set; }
        public decimal EstoqueFinalQtd { get; set; }
        public decimal EstoqueFinalValor { get; set; }
        public decimal CustoMedioFinal { get; set; }
        public decimal Diferenca { get; set; }
    }
}
