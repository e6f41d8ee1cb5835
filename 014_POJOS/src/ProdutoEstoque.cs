/*
 * Stock position of one product in one location, with on-hand, reserved and ordered quantities.
 * SALDO is a stored decimal that nothing here recalculates.
 */
namespace POJOS
{
    public class ProdutoEstoque
    {
        public int IdProdutoEstoque { get; set; }
        public int IdProduto { get; set; }
        public int IdLocalEstoque { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadeReservarda { get; set; }
        public decimal QuantidadePedido { get; set; }
        public decimal SALDO { get; set; }
    }
}
