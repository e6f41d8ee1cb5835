/*
 * Nutrition facts for one product per portion: the portion size and its unit, the energy value,
 * and the nutrient amounts.
 */
namespace POJOS
{
    /// <summary>
    /// Nutrition facts of a product per portion.
    /// </summary>
    public class ProdutoTabelaNutricional
    {
        public int produto_tabela_nutricional_id { get; set; }
        public int produto_id { get; set; }
        /// <summary>
        /// The portion quantity and energy value are ints, while carbohydrates, proteins, fats,
        /// fibre and sodium are decimals. Fractional nutrient amounts therefore fit, but a
        /// fractional portion or energy value does not.
        /// </summary>
        public int quantidade { get; set; }
        public string unidade_porcao { get; set; }
        public int valor_energetico { get; set; }
        public decimal carboidratos { get; set; }
        public decimal proteinas { get; set; }
        public decimal gorduras_totais { get; set; }
        public decimal gorduras_saturadas { get; set; }
        public decimal gorduras_trans { get; set; }
        public decimal fibra_alimentar { get; set; }
        public decimal sodio { get; set; }
    }
}
