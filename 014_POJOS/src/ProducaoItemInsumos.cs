namespace POJOS
{
    /// <summary>
    /// Input (raw material) used by a production item.
    /// </summary>
    public class ProducaoItemInsumos
    {
        public int producao_item_insumos_id { get; set; }
        public int producao_item_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public string nome_produto { get; set; }
    }
}
