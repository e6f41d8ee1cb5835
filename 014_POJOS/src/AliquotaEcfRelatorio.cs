using System;

namespace POJOS
{
    /// <summary>
    /// Tax rate row of the tax rate report.
    /// </summary>
    public class AliquotaEcfRelatorio
    {
        public int IdAliquotaEcf { get; set; }
        public string CodAliquotaEcf { get; set; }
        public string NomeAliquotaEcf { get; set; }
        public decimal Icms { get; set; }
        public string Cst { get; set; }
    }
}
