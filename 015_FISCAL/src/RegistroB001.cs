/*
 * Two-string holder for a B001 line; IND_MOV is stored without any validation.
 */
namespace FISCAL
{
    public class RegistroB001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
