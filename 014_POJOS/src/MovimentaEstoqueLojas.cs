/*
 * Holds one row of stock movement by year and month for a company and stock location, with total,
 * sale and purchase quantities and the month's stock.
 */
namespace POJOS
{
    public class MovimentaEstoqueLojas
    {
        public int Ano { get; set; }
        /// <summary>
        /// Mes is a string while Ano is an int, so the month text is not checked.
        /// </summary>
        public string Mes { get; set; }
        public decimal quantidade { get; set; }
        public string tipo { get; set; }
        public decimal quantidadeVenda { get; set; }
        public decimal quantidadeCompra { get; set; }
        public decimal estoque_mes { get; set; }
        public int empresa_id { get; set; }
        public int local_estoque_id { get; set; }
        public string nome_empresa { get; set; }
        public string nome_local_estoque { get; set; }
    }
}
