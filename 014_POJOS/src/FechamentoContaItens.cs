/*
 * Item values as plain decimals; total_item is stored, not computed here from quantidade,
 * preco_venda, valor_desconto or valor_despesa.
 */
namespace POJOS
{
    public class FechamentoContaItens
    {
        public int produto_id { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_despesa { get; set; }
        public decimal total_item { get; set; }
        public string baixar_materia_prima_venda { get; set; }
    }
}
