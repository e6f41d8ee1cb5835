/*
 * Request models serialized inside BuyHelpClient payloads, with each property mapped to the API's
 * snake_case field name. Products go into simulate and assemble, responsible people into every
 * basket call, and payment entries into finalize.
 */
using Newtonsoft.Json;

namespace INTEGRACOES.BuyHelp.Models
{
    public class ProdutoBuyHelp
    {
        /// <summary>
        /// The JSON name is the singular codigo_de_barra; match the API by that name, not by the
        /// property name.
        /// </summary>
        [JsonProperty("codigo_de_barra")]
        public string CodigoDeBarras { get; set; }

        [JsonProperty("descricao_produto")]
        public string DescricaoProduto { get; set; }

        /// <summary>
        /// Decimals are written as JSON numbers, and no rounding is applied here, so callers set
        /// the scale.
        /// </summary>
        [JsonProperty("preco_venda_total")]
        public decimal PrecoVendaTotal { get; set; }

        [JsonProperty("preco_custo_item")]
        public decimal PrecoCustoItem { get; set; }

        [JsonProperty("quantidade")]
        public decimal Quantidade { get; set; }

        [JsonProperty("icms")]
        public decimal Icms { get; set; }

        [JsonProperty("pis")]
        public decimal Pis { get; set; }

        [JsonProperty("cofins")]
        public decimal Cofins { get; set; }

        [JsonProperty("fcp")]
        public decimal Fcp { get; set; }

        /// <summary>
        /// Non-nullable numbers and booleans are always sent, as 0 or false when left unset.
        /// </summary>
        [JsonProperty("excluir_do_calculo")]
        public bool ExcluirDoCalculo { get; set; }

        [JsonProperty("desconto_crm")]
        public decimal DescontoCrm { get; set; }

        [JsonProperty("codigo_departamento")]
        public string CodigoDepartamento { get; set; }

        [JsonProperty("descricao_departamento")]
        public string DescricaoDepartamento { get; set; }

        [JsonProperty("ncm")]
        public string Ncm { get; set; }

        [JsonProperty("cest")]
        public string Cest { get; set; }

        [JsonProperty("cfop")]
        public string Cfop { get; set; }

        [JsonProperty("origem")]
        public string Origem { get; set; }

        [JsonProperty("cst_icms")]
        public string CstIcms { get; set; }

        [JsonProperty("cst_pis")]
        public string CstPis { get; set; }

        [JsonProperty("cst_cofins")]
        public string CstCofins { get; set; }
    }

    /// <summary>
    /// Sent in the responsaveis list of the simulate, assemble, finalize and cancel requests.
    /// </summary>
    public class ResponsavelBuyHelp
    {
        [JsonProperty("nome_completo")]
        public string NomeCompleto { get; set; }

        [JsonProperty("cargo")]
        public string Cargo { get; set; }

        [JsonProperty("identificador")]
        public string Identificador { get; set; }
    }

    /// <summary>
    /// Each entry goes into the tipo_pagamento list of a finalize request.
    /// </summary>
    public class TipoPagamentoBuyHelp
    {
        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("tipo")]
        public string Tipo { get; set; }
    }
}
