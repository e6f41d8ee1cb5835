using System;

namespace POJOS
{
    /// <summary>
    /// Promotion product read back from the ScanTech tables: item, quantities, price and promotion header.
    /// </summary>
    public class ScanTechProdutoPromocaoPesquisa
    {
        public string codigoBarras { get; set; }
        public string nombre { get; set; }
        public int cantidad { get; set; }
        public decimal descuento { get; set; }
        public decimal precio { get; set; }
        public int paga { get; set; }
        public int id { get; set; }
        public string titulo { get; set; }
        public string descripcion { get; set; }
        public string tipo { get; set; }
        public string autor { get; set; }
        public int LimitePromocionesPorTicket { get; set; }
        public DateTime? vigenciaDesde { get; set; }
        public DateTime? vigenciaHasta { get; set; }
    }
}
