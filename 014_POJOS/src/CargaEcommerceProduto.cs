/*
 * Holds one product row with stock, four size and weight decimals, seven numbered prices plus
 * minimum and promotional prices, and the cnpj_empresa text. All decimals start at zero.
 */
namespace POJOS
{
    public class CargaEcommerceProduto
    {
        public int produto_id { get; set; }
        public string codproduto { get; set; }
        public int codgrupo { get; set; }
        public string nome_grupo { get; set; }
        public string descricao { get; set; }
        public string un_medida { get; set; }
        public decimal estoque { get; set; }
        public decimal peso { get; set; }
        public decimal largura { get; set; }
        public decimal altura { get; set; }
        public decimal comprimento { get; set; }
        /// <summary>
        /// The seven price slots are separate properties, so code that picks one by index must map
        /// that index to a property itself.
        /// </summary>
        public decimal preco_venda1 { get; set; }
        public decimal preco_venda2 { get; set; }
        public decimal preco_venda3 { get; set; }
        public decimal preco_venda4 { get; set; }
        public decimal preco_venda5 { get; set; }
        public decimal preco_venda6 { get; set; }
        public decimal preco_venda7 { get; set; }
        public decimal preco_minimo { get; set; }
        public decimal preco_promocao { get; set; }
        public string cnpj_empresa { get; set; }

        public CargaEcommerceProduto() { }
    }
}
