namespace POJOS
{
    /// <summary>
    /// Commission report line per product, in the column order of its query: quantity, price,
    /// discount, expenses, sale total, average commission rate and commission.
    /// </summary>
    public class VendasComissaAnalitico
    {
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal total_venda { get; set; }
        public decimal comissao_debito { get; set; }
        public decimal comissao { get; set; }
    }
}
