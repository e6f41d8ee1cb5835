/*
 * Holds a B990 line; QTD_LIN_B is a line count stored as text, not as a number.
 */
namespace FISCAL
{
    public class RegistroB990
    {
        public string REG { get; set; }
        public string QTD_LIN_B { get; set; }
    }
}
