namespace POJOS
{
    /// <summary>
    /// Same share figures as the Temp type per product, with no row id or terminal, and with
    /// discount and discounted value as separate decimals.
    /// </summary>
    public class ProdutoPromocaoComboRateo
    {
        public int produto_id { get; set; }
        public decimal quantidade_item { get; set; }
        public decimal deconto_item { get; set; }
        public decimal valor_descontado { get; set; }
        public decimal quantidade_descontada { get; set; }
    }
}
