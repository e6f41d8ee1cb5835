namespace POJOS
{
    /// <summary>
    /// Per-terminal share of a combo discount for one product, holding the item quantity, how much
    /// of it was discounted and the discount value, keyed by terminal_id.
    /// </summary>
    public class ProdutoPromocaoComboRateioTemp
    {
        public int produto_promocao_combo_rateio_temp_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade_item { get; set; }
        public decimal quantidade_descontada { get; set; }
        public decimal valor_desconto { get; set; }
        public int terminal_id { get; set; }
    }
}
