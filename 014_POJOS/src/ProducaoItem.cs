using System;

namespace POJOS
{
    /// <summary>
    /// Product made in a production order, with quantity and cost.
    /// </summary>
    public class ProducaoItem
    {
        public int producao_item_id { get; set; }
        public int producao_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public DateTime? data_producao { get; set; }
        public string nome_produto { get; set; }
        public decimal preco_custo { get; set; }
    }
}
