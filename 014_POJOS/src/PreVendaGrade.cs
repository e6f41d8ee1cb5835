namespace POJOS
{
    /// <summary>
    /// Grid (size/colour) quantity of a pre-sale item.
    /// </summary>
    public class PreVendaGrade
    {
        public int pre_venda_grade_id { get; set; }
        public int pre_venda_id { get; set; }
        public int pre_venda_item_id { get; set; }
        public int produto_grade_id { get; set; }
        public int quantidade { get; set; }
    }
}
