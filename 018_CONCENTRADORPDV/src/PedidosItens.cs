namespace CONCENTRADORPDV
{
    /// <summary>
    /// One order item as the orders service sends it (json_recebepedidos_itens, list "pedidos_itens"),
    /// joined to its header by idpedido, codvendedor and the day in data. Amounts are text with a
    /// dot as decimal separator; desconto and adicional are amounts for the whole line.
    /// </summary>
    public class PedidosItens
    {
        public string idpedido { get; set; }
        public string codvendedor { get; set; }
        public string data { get; set; }
        public string codproduto { get; set; }
        public string quantidade { get; set; }
        public string preco_venda { get; set; }
        public string preco_vendido { get; set; }
        public string desconto { get; set; }
        public string adicional { get; set; }
    }
}
