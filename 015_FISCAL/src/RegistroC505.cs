/*
 * Matches C501 field for field, with COFINS in place of PIS. All values are strings, and nothing
 * here links the base, rate and amount to one another.
 */
namespace FISCAL
{
    public class RegistroC505
    {
        public string REG { get; set; }
        public string CST_COFINS { get; set; }
        public string VL_ITEM { get; set; }

        public string VL_BC_ICMS { get; set; }

        public string NAT_BC_CRED { get; set; }

        public string VL_BC_COFINS { get; set; }

        public string ALIQ_COFINS { get; set; }

        public string VL_COFINS { get; set; }
        public string COD_CTA { get; set; }

    }
}
