/*
 * Logic-free record of five ints; quantidade is whole-number only, unlike decimal quantities
 * elsewhere.
 */
namespace POJOS
{
    public class GradeNFCe
    {
        public int grade_nfce_id { get; set; }
        public int terminal_id { get; set; }
        public int item { get; set; }
        public int produto_grade_id { get; set; }
        public int quantidade { get; set; }
    }
}
