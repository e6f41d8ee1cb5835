using System;

namespace POJOS
{
    /// <summary>
    /// Adjustment code of the tax assessment (SPED), with its validity period.
    /// </summary>
    public class Ajuste
    {
        public string cod_ajur { get; set; }
        public string desc_ajur { get; set; }
        public string dt_ini { get; set; }
        public string dt_fim { get; set; }
        public int ajuste_id { get; set; }
    }
}
