/*
 * Holds one C141 line; the due date DT_VCTO and the amount VL_PARC are plain, unparsed strings.
 */
namespace FISCAL
{
    public class RegistroC141
    {

        public string REG { get; set; }
        public string ITEM { get; set; }

        public string NUM_PARC { get; set; }

        public string DT_VCTO { get; set; }

        public string VL_PARC { get; set; }

    }
}
