namespace POJOS
{
    /// <summary>
    /// Detail of a ScanTech promotion: price, discount and paid quantity as text, the conditions and
    /// the benefits; DetalheId is the id the detail row got when saved.
    /// </summary>
    public class ScanTechProdutoPromocaoDetalhe
    {
        public int DetalheId { get; set; }
        public string precio { get; set; }
        public string descuento { get; set; }
        public string paga { get; set; }
        public ScanTechProdutoPromocaoDetalheCondicoes condiciones { get; set; }
        public ScanTechProdutoPromocaoDetalheCondicoes beneficios { get; set; }
    }
}
