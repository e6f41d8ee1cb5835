/*
 * Holds one C140 line as strings. Counts and amounts such as QTD_PARC and VL_TIT are kept as
 * preformatted text and are never parsed here.
 */
namespace FISCAL
{
    public class RegistroC140
    {
        public string REG { get; set; }
        public string IND_EMIT { get; set; }
        public string IND_TIT { get; set; }

        public string DESC_TIT { get; set; }

        public string NUM_TIT { get; set; }

        public string QTD_PARC { get; set; }

        public string VL_TIT { get; set; }

    }
}
