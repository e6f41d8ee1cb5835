using System.Collections.Generic;

namespace POJOS
{
    /// <summary>
    /// One condition or benefit: the quantity (as text) and the articles it applies to.
    /// </summary>
    public class ScanTechProdutoPromocaoDetalheCondicoesItens
    {
        public string cantidad { get; set; }
        public List<ScanTechProdutoPromocaoDetalheCondicoesItensArtigos> articulos { get; set; }
    }
}
