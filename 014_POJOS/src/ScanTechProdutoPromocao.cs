using System;

namespace POJOS
{
    /// <summary>
    /// Promotion as ScanTech sends it: header, author and the detail with its conditions and benefits.
    /// The id and the ticket limit come as text.
    /// </summary>
    public class ScanTechProdutoPromocao
    {
        public string id { get; set; }
        public string titulo { get; set; }
        public string descripcion { get; set; }
        public string tipo { get; set; }
        public ScanTechProdutoPromocaoAutor autor { get; set; }
        public DateTime vigenciaDesde { get; set; }
        public DateTime vigenciaHasta { get; set; }
        public string LimitePromocionesPorTicket { get; set; }
        public ScanTechProdutoPromocaoDetalhe detalles { get; set; }
    }
}
