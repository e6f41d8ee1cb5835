/*
 * Holds one product's stock summary for a company: start stock, entries, purchases, exits, sales,
 * sales returns and end stock.
 */
namespace POJOS
{
    public class MovimentacaoEstoqueProduto
    {
        public int produto_id { get; set; }
        public string Ean { get; set; }
        public string SiglaSaida { get; set; }
        /// <summary>
        /// Nothing here computes EstoqueFinal from the other decimals, so each holds what was
        /// assigned and reads 0 otherwise.
        /// </summary>
        public decimal EstoqueInicial { get; set; }
        public decimal Entradas { get; set; }
        public decimal Compras { get; set; }
        public decimal Saidas { get; set; }
        public decimal Vendas { get; set; }
        public decimal Devol_Vendas { get; set; }
        public decimal EstoqueFinal { get; set; }
        public int empresa_id { get; set; }
        public string nome_produto { get; set; }
    }
}
