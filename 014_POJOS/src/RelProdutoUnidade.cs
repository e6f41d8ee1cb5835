/*
 * Row of UnidadeMedida and Descricao text with a decimal MargemMinima.
 */
namespace POJOS
{
    public class RelProdutoUnidade
    {
        public string UnidadeMedida { get; set; }
        public string Descricao { get; set; }
        public decimal MargemMinima { get; set; }
    }
}
