/*
 * Quantity of one product grid variant within a quote item, linked by quote, item and grid ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class OrcamentoGrade
{
    public int orcamento_grade_id { get; set; }
    public int orcamento_id { get; set; }
    public int orcamento_item_id { get; set; }
    public int produto_grade_id { get; set; }
    public decimal quantidade { get; set; }
}
