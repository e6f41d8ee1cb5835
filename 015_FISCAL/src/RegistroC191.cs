/*
 * Holds a C191 line: REG plus three amount fields, all as unchecked strings.
 */
namespace FISCAL
{
    public class RegistroC191 
    {
        public string REG { get; set; }
        public string VL_FCP_OP { get; set; }
        public string VL_FCP_ST { get; set; }
        public string VL_FCP_RET { get; set; } 
    }
}
