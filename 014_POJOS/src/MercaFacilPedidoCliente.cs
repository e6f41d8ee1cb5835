/*
 * Record with a nested EnderecoEntregaPOJO; money fields are decimal and only Troco is nullable,
 * so an absent Troco stays null while the others read 0.
 */
namespace POJOS
{
    public class MercaFacilPedidoCliente
    {
        public int IdPedido { get; set; }
        public string cpf { get; set; }
        public string nome_cliente { get; set; }
        /// <summary>
        /// Null until assigned; code reading its fields must check it first.
        /// </summary>
        public EnderecoEntregaPOJO EnderecoEntrega  { get; set; }
        public string IdentificadorNf { get; set; }
        public string NomeRecebedor { get; set; }
        public string TipoEntrega { get; set; }
        public string TipoPagamento { get; set; }
        public string MetodoPagamento { get; set; }
        public string FormaPagamento { get; set; }
        public decimal? Troco { get; set; }
        public decimal ValorCupom { get; set; }
        public decimal ValorFrete { get; set; }
        public decimal ValorItens { get; set; }
        public decimal ValorTaxa { get; set; }
        public decimal ValorTotalFinal { get; set; }
        public string ObsCliente { get; set; }
        public string Telefone { get; set; }
    }
}
