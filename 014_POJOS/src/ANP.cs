using System;

namespace POJOS
{
    /// <summary>
    /// ANP fuel product code.
    /// </summary>
    public class ANP
    {
        public int anp_id { get; set; }
        public string codigo_anp { get; set; }
        public string nome_anp { get; set; }
    }
}
