/*
 * Response models for the basket API: the assemble result read by MontarAsync, a message-only
 * response, and the error envelope that PostAsync reads on non-success statuses.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace INTEGRACOES.BuyHelp.Models
{
    /// <summary>Resposta de cesta/montar</summary>
    public class MontarCestaResponse
    {
        [JsonProperty("codigo_cesta")]
        public string CodigoCesta { get; set; }

        /// <summary>
        /// The decimal totals and the flag deserialize to 0 or false when absent.
        /// </summary>
        [JsonProperty("valor_total_anterior")]
        public decimal ValorTotalAnterior { get; set; }

        [JsonProperty("valor_total_buyhelp")]
        public decimal ValorTotalBuyHelp { get; set; }

        [JsonProperty("diferenca_em_reais")]
        public decimal DiferencaEmReais { get; set; }

        [JsonProperty("cesta_sem_alteracao")]
        public bool CestaSemAlteracao { get; set; }

        [JsonProperty("valor_fatura_buyhelp")]
        public decimal ValorFaturaBuyHelp { get; set; }

        [JsonProperty("produtos")]
        public List<ProdutoMontadoBuyHelp> Produtos { get; set; }
    }

    /// <summary>Resposta genérica com campo 'mensagem' (finalizar / cancelar)</summary>
    public class MensagemResponse
    {
        [JsonProperty("mensagem")]
        public string Mensagem { get; set; }
    }

    /// <summary>Envelope de erro retornado pela API</summary>
    public class ErroApiResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Typed as int, so a non-numeric code makes deserialization fail, and PostAsync then uses
        /// the raw body.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
    }
}
