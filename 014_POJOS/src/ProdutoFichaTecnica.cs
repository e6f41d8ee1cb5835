namespace POJOS
{
    /// <summary>
    /// Technical sheet line: a component product and its quantity in a product.
    /// </summary>
    public class ProdutoFichaTecnica
    {
        public int produto_ficha_tecnica_id { get; set; }
        public int produto_id { get; set; }
        public int produto_id_2 { get; set; }
        public decimal quantidade { get; set; }
        public string nome_produto { get; set; }
    }
}
