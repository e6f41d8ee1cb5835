namespace POJOS
{
    /// <summary>
    /// Product discount for card holders: maximum quantity and percentage.
    /// </summary>
    public class ProdutoCartaoDesconto
    {
        public int produto_cartao_desconto_id { get; set; }
        public decimal quantidade_maxima { get; set; }
        public decimal percentual_desconto { get; set; }
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
    }
}
