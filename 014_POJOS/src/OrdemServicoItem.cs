/*
 * A service-order line ties a product or service to its order and technician. It keeps the cost,
 * list and sold prices, the discount as both a value and a percentage, the quantity, the total and
 * the commission percentage. The product name, EAN, unit, technician name, plate and model are
 * carried for display.
 */
namespace POJOS
{
    /// <summary>
    /// Item of a service order: product or service, technician, prices, discount and stock reservation, with names read for display.
    /// </summary>
    public class OrdemServicoItem
    {
        public int ordem_servico_item_id { get; set; }
        public int ordem_servico_id { get; set; }
        public int produto_id { get; set; }
        public int tecnico_id { get; set; }
        public decimal preco_custo { get; set; }
        public decimal preco_venda { get; set; }
        public decimal preco_vendido { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal quantidade { get; set; }
        public decimal total_item { get; set; }
        public string observacao { get; set; }
        public decimal percentual_desconto { get; set; }
        public string peca_servico { get; set; }
        /// <summary>
        /// The stock reservation flag is a string, not a bool, and pairs with local_estoque_id,
        /// which names the stock location involved.
        /// </summary>
        public string reservar_estoque { get; set; }
        public int local_estoque_id { get; set; }
        public string nome_produto { get; set; }
        public string ean { get; set; }
        public string unidade_medida { get; set; }
        public string nome_tecnico { get; set; }
        public string placa { get; set; }
        public string modelo { get; set; }
        public decimal percentual_comissao { get; set; }
    }
}
