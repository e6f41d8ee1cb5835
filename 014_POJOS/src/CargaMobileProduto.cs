/*
 * Holds one product row shaped like CargaEcommerceProduto, but without the size and weight
 * decimals and with an extra produto_kit text field.
 */
namespace POJOS
{
    public class CargaMobileProduto
    {
        public int produto_id { get; set; }
        public string codproduto { get; set; }
        public int codgrupo { get; set; }
        public string nome_grupo { get; set; }
        public string descricao { get; set; }
        public string un_medida { get; set; }
        public decimal estoque { get; set; }
        /// <summary>
        /// Seven numbered price slots, each a separate decimal starting at zero. Nothing in this
        /// class links a slot to a price type.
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
        public string produto_kit { get; set; }

        public CargaMobileProduto() { }
    }
}
