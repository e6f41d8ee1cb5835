namespace POJOS
{
    /// <summary>
    /// Production report line: produced item and the inputs it used, with cost.
    /// </summary>
    public class RelProducao
    {
        public int produto_id_item { get; set; }
        public string nome_produto_item { get; set; }
        public decimal quantidade_item { get; set; }
        public int produto_id_item_insumos { get; set; }
        public string nome_produto_item_insumos { get; set; }
        public decimal quantidade_item_insumos { get; set; }
        public decimal custo_liquido { get; set; }
        public decimal total { get; set; }
        public int producao_item_id { get; set; }
    }
}
