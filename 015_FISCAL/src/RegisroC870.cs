/*
 * Holds one C870 line as auto-implemented strings, so quantities, rates and amounts arrive already
 * formatted as text, and nothing here validates or converts them.
 */
namespace FISCAL
{
    public class RegistroC870
    {
        public string REG { get; set; }
        public string COD_ITEM { get; set; }
        public string QTD { get; set; }
        public string UNID { get; set; }
        public string CFOP { get; set; }
        public string CST_ICMS { get; set; }
        public string CST_PIS_COFINS { get; set; }
        public string VL_ITEM { get; set; }
        public string VL_DESC { get; set; }

        /// <summary>
        /// The PIS and COFINS base, rate and amount fields come in parallel sets with no link
        /// between them; keeping them consistent falls to whoever fills the object.
        /// </summary>
        public string VL_BC_PIS { get; set; }
        public string VL_BC_COFINS { get; set; }
        public string ALIQ_PIS { get; set; }
        public string ALIQ_COFINS { get; set; }

        public string VL_PIS { get; set; }
        public string VL_COFINS { get; set; }

        public string COD_CTA { get; set; }
		}
}
