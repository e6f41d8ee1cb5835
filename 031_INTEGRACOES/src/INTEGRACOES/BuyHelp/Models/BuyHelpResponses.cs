using Newtonsoft.Json;

namespace INTEGRACOES.BuyHelp.Models
{
    #region ValidarCpf Response

    /// <summary>
    /// Deserialized by Newtonsoft.Json from the snake_case keys in the attributes.
    /// </summary>
    public class ValidarCpfResponse
    {
        /// <summary>Telefone formatado com DDD</summary>
        [JsonProperty("telefone")]
        public string Telefone { get; set; }

        /// <summary>Nome completo do cliente</summary>
        [JsonProperty("nome")]
        public string Nome { get; set; }
    }

    #endregion

    #region Simular Cesta Response

    /// <summary>
    /// Preview only: no basket code, so it cannot be finalized or cancelled.
    /// </summary>
    public class SimularCestaResponse
    {
        /// <summary>Valor total antes do desconto BuyHelp</summary>
        [JsonProperty("valor_total_anterior")]
        public decimal ValorTotalAnterior { get; set; }

        /// <summary>Valor total já com desconto BuyHelp aplicado</summary>
        [JsonProperty("valor_total_buyhelp")]
        public decimal ValorTotalBuyHelp { get; set; }

        /// <summary>Diferença em reais (valor economizado pelo cliente)</summary>
        [JsonProperty("diferenca_em_reais")]
        public decimal DiferencaEmReais { get; set; }

        /// <summary>Se true, nenhum produto teve preço alterado nesta compra</summary>
        [JsonProperty("cesta_sem_alteracao")]
        public bool CestaSemAlteracao { get; set; }

        /// <summary>Telefone do cliente cadastrado na BuyHelp</summary>
        [JsonProperty("telefone")]
        public string Telefone { get; set; }

        /// <summary>Nome do cliente</summary>
        [JsonProperty("nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Se true, cliente tem aceite automático cadastrado.
        /// Se false, QR Code precisa ser exibido e cliente aceita no celular.
        /// </summary>
        [JsonProperty("is_aceite_cliente_automatico")]
        public bool IsAceiteClienteAutomatico { get; set; }

        /// <summary>Voucher em SVG (Base64) — formato padrão quando formatoImagem=svg</summary>
        [JsonProperty("svg")]
        public string Svg { get; set; }

        /// <summary>Voucher em PNG — presente quando formatoImagem=png (mais leve, recomendado)</summary>
        [JsonProperty("png")]
        public VoucherImagem Png { get; set; }

        /// <summary>Retorna o voucher em Base64 conforme disponibilidade</summary>
        [JsonIgnore]
        public string VoucherBase64 => Png != null && !string.IsNullOrEmpty(Png.Base64) ? Png.Base64 : Svg;
    }

    /// <summary>
    /// Voucher image in PNG form; SimularCestaResponse prefers it over Svg when Base64 is not
    /// empty.
    /// </summary>
    public class VoucherImagem
    {
        [JsonProperty("mime")]
        public string Mime { get; set; }

        [JsonProperty("width")]
        public int Width { get; set; }

        [JsonProperty("height")]
        public int Height { get; set; }

        [JsonProperty("base64")]
        public string Base64 { get; set; }
    }

    #endregion

    #region Montar Cesta Response

    /// <summary>
    /// One item line of the assembled basket, with the price before and after the BuyHelp discount.
    /// </summary>
    public class ProdutoMontadoBuyHelp
    {
        /// <summary>
        /// The JSON key is codigo_de_barra (singular), which differs from the property name.
        /// </summary>
        [JsonProperty("codigo_de_barra")]
        public string CodigoDeBarras { get; set; }

        [JsonProperty("descricao_produto")]
        public string DescricaoProduto { get; set; }

        [JsonProperty("preco_venda_total")]
        public decimal PrecoVendaTotal { get; set; }

        [JsonProperty("preco_venda_total_buyhelp")]
        public decimal PrecoVendaTotalBuyHelp { get; set; }

        [JsonProperty("preco_custo_item")]
        public decimal PrecoCustoItem { get; set; }

        /// <summary>
        /// Decimal here, so fractional quantities in the response are kept.
        /// </summary>
        [JsonProperty("quantidade")]
        public decimal Quantidade { get; set; }

        [JsonProperty("icms")]
        public decimal Icms { get; set; }

        [JsonProperty("pis")]
        public decimal Pis { get; set; }

        [JsonProperty("cofins")]
        public decimal Cofins { get; set; }
    }
    #endregion
}
