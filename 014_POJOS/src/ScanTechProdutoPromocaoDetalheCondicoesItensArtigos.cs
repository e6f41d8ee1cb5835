namespace POJOS
{
    /// <summary>
    /// Article of a ScanTech promotion condition: barcode and name.
    /// </summary>
    public class ScanTechProdutoPromocaoDetalheCondicoesItensArtigos
    {
        public string codigoBarras { get; set; }
        public string nombre { get; set; }
    }
}
