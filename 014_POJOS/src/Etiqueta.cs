/*
 * One label row for a product, holding its identifiers, name, a print quantity and several prices.
 */
namespace POJOS
{
    public class Etiqueta
    {
        public int produto_id { get; set; }
        public string ean_principal { get; set; }
        public string referencia { get; set; }
        public string nome_produto { get; set; }
        /// <summary>
        /// Prices are strings, so this type does no arithmetic on them; quantidade is the only
        /// numeric count.
        /// </summary>
        public string PrecoVenda { get; set; }
        public int quantidade { get; set; }
        public string PrecoNormal { get; set; }
        public string DescontoEmbalagem { get; set; }
        public string QuantidadeDesconto { get; set; }
        public string PrecoAtacado { get; set; }
        public string PrecoVenda2 { get; set; }
    }
}
