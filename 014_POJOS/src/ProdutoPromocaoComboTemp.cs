/*
 * Per-terminal row pairing a produto_id with a decimal quantity and purchase total, so fractional
 * quantities are kept.
 */
namespace POJOS
{
    public class ProdutoPromocaoComboTemp
    {
        public int produto_promocao_combo_temp_id { get; set; }
        public int produto_id { get; set; }
        public decimal quantidade_item { get; set; }
        public decimal total_compra_item { get; set; }
        public int terminal_id { get; set; }
    }
}
