/*
 * String-only holder for a C501 line with a PIS base, rate and amount. No arithmetic here ties
 * VL_PIS to VL_BC_PIS and ALIQ_PIS.
 */
namespace FISCAL
{
    public class RegistroC501
    {
        public string REG { get; set; }
        public string CST_PIS { get; set; }
        public string VL_ITEM { get; set; }
        public string VL_BC_ICMS { get; set; }

        public string NAT_BC_CRED { get; set; }

        public string VL_BC_PIS { get; set; }

        public string ALIQ_PIS { get; set; }

        public string VL_PIS { get; set; }
        public string COD_CTA { get; set; }
    }
}
