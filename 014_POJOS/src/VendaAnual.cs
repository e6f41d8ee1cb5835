/*
 * Holds a year of monthly decimal amounts for one id and description, one field per month from
 * mes01 to mes12. total and media are stored separately and nothing here computes them, so whoever
 * builds the row must fill them along with the months.
 */
namespace POJOS
{
    public class VendaAnual
    {
        public int id { get; set; }
        public string descricao { get; set; }
        public int ano { get; set; }
        public decimal mes01 { get; set; }
        public decimal mes02 { get; set; }
        public decimal mes03 { get; set; }
        public decimal mes04 { get; set; }
        public decimal mes05 { get; set; }
        public decimal mes06 { get; set; }
        public decimal mes07 { get; set; }
        public decimal mes08 { get; set; }
        public decimal mes09 { get; set; }
        public decimal mes10 { get; set; }
        public decimal mes11 { get; set; }
        public decimal mes12 { get; set; }
        public decimal total { get; set; }
        public decimal media { get; set; }
    }
}
