/*
 * Describes one sale line: product, quantity, prices, discount, surcharge and total, plus EAN,
 * name, unit and promotion data.
 */
namespace POJOS
{
    public class NfSaidaItemNFCe
    {
        public int Item { get; set; }
        public int IdProduto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal PrecoVenda { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorAcrescimo { get; set; }
        /// <summary>
        /// ValorTotal is stored here and is not computed from quantity, price, discount and
        /// surcharge.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public string EAN { get; set; }
        public string NomeProduto { get; set; }
        public string Unidade { get; set; }
        /// <summary>
        /// AliquotaICMS and LocalEstoqueId are strings here, although rates and ids are numeric in
        /// other classes.
        /// </summary>
        public string AliquotaICMS { get; set; }
        public string LocalEstoqueId { get; set; }
        public decimal PrecoVendaPadrao { get; set; }
        public string TipoPromocaoScanTech { get; set; }
        public int promocao_id { get; set; }
    }
}
