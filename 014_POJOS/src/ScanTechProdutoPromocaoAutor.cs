namespace POJOS
{
    /// <summary>
    /// Author of a ScanTech promotion.
    /// </summary>
    public class ScanTechProdutoPromocaoAutor
    {
        public string descripcion { get; set; }
    }
}
