/*
 * Logic-free record whose quantidade is an int, so fractional amounts cannot be held; each unset
 * id reads as 0.
 */
namespace POJOS
{
    public class GradeMovimento
    {
        public int grade_movimento_id { get; set; }
        public int produto_grade_id { get; set; }
        public int quantidade { get; set; }
        public int nf_saida_id { get; set; }
        public int nf_entrada_id { get; set; }
        public int local_estoque_id { get; set; }
        public int item_id { get; set; }
        public int pre_venda_id { get; set; }
        public string consolida_estoque { get; set; }
    }
}
