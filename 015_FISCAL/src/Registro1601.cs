/*
 * Unlike the string-only register classes, this one keeps an int key and two decimal totals as
 * numbers, ready for arithmetic.
 */
namespace FISCAL
{
    public class Registro1601
    {
        public int pessoa_id { get; set; }
        public decimal tot_credito { get; set; }
        public decimal tot_debito { get; set; }
    }
}
