/*
 * Holds a 0600 line as four unchecked string fields, including the date DT_ALT.
 */
namespace FISCAL
{
    public class Registro0600
    {

        public string REG { get; set; }
        public string DT_ALT { get; set; }
        public string COD_CCUS { get; set; }
        public string CCUS { get; set; } 

    }
}
