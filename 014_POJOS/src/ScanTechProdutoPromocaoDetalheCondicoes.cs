using System.Collections.Generic;

namespace POJOS
{
    /// <summary>
    /// Condition or benefit list of a ScanTech promotion detail; Id is the id of the row saved for it.
    /// </summary>
    public class ScanTechProdutoPromocaoDetalheCondicoes
    {
        public int Id { get; set; }
        public List<ScanTechProdutoPromocaoDetalheCondicoesItens> items { get; set; }
    }
}
