/*
 * String holder for a 1400 line; unlike the other register classes, its data fields use lowercase
 * names.
 */
namespace FISCAL
{
    public class Registro1400
    {
        public string REG { get; set; }
        public string cod_item_ipm { get; set; }
        public string mun { get; set; }

        public string valor { get; set; }
    }
}
