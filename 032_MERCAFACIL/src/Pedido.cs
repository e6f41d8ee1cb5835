/*
 * Models order JSON: Pedido is the summary row listed in ResponseListaPedidos, PedidoDetalhe the
 * full order with customer, items and amounts, and ResponsePedidoDetalhe the envelope wrapping it.
 * Newtonsoft binds JSON keys through the JsonProperty attributes, and status fields are read into
 * the PedidoStatus and PedidoStatusAnalise enums.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UTEIS;

namespace MERCAFACIL
{
    public class Pedido : Base
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("criado_em")]
        public DateTime CriadoEm { get; set; }

        /// <summary>
        /// Enum members carry implicit values from 0, so a numeric status from the JSON maps by
        /// position, e.g. 3 becomes EmRotaDeEntrega.
        /// </summary>
        [JsonProperty("status")]
        public PedidoStatus Status { get; set; }

        [JsonProperty("status_analise")]
        public PedidoStatusAnalise StatusAnalise { get; set; }

        [JsonProperty("tipo_entrega")]
        public string TipoEntrega { get; set; }

        [JsonProperty("tipo_pagamento")]
        public string TipoPagamento { get; set; }

        [JsonProperty("gateway")]
        public string Gateway { get; set; }

        [JsonProperty("metodo_pagamento")]
        public string MetodoPagamento { get; set; }

        [JsonProperty("forma_pagamento")]
        public string FormaPagamento { get; set; }

        [JsonProperty("pago")]
        public bool Pago { get; set; }

        /// <summary>
        /// Kept as raw text here, whereas PedidoDetalhe parses the same key into a DateTime.
        /// </summary>
        [JsonProperty("data_agendamento")]
        public string DataAgendamento { get; set; }

        [JsonProperty("de")]
        public string De { get; set; }

        [JsonProperty("ate")]
        public string Ate { get; set; }

        /// <summary>
        /// No attribute, so Newtonsoft matches this property by its own name.
        /// </summary>
        public int nf_saida_id { get; set; }
    }

    /// <summary>
    /// Full order detail; shares several keys with Pedido but adds customer, delivery address,
    /// coupon, monetary breakdown and the item list.
    /// </summary>
    public class PedidoDetalhe : Base
    {   
        
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("status")]
        public PedidoStatus Status { get; set; }
        [JsonProperty("loja")]
        public string Loja { get; set; }
        [JsonProperty("user")]
        public User User { get; set; }
        [JsonProperty("endereco_entrega")]
        public POJOS.EnderecoEntregaPOJO EnderecoEntrega { get; set; }
        [JsonProperty("cupom_desconto")]
        public CupomDesconto CupomDesconto { get; set; }
        [JsonProperty("identificador_nf")]
        public string IdentificadorNf { get; set; }       
        /// <summary>
        /// Non-nullable DateTime, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("data_agendamento")]
        public DateTime DataAgendamento { get; set; }
        [JsonProperty("de")]
        public string De { get; set; }
        [JsonProperty("ate")]
        public string Ate { get; set; }
        [JsonProperty("nome_recebedor")]
        public string NomeRecebedor { get; set; }
        [JsonProperty("tipo_entrega")]
        public string TipoEntrega { get; set; }
        [JsonProperty("tipo_pagamento")]
        public string TipoPagamento { get; set; }
        [JsonProperty("gateway")]
        public string Gateway { get; set; }
        [JsonProperty("metodo_pagamento")]
        public string MetodoPagamento { get; set; }
        [JsonProperty("forma_pagamento")]
        public string FormaPagamento { get; set; }
        /// <summary>
        /// Nullable, so an absent or null troco stays null instead of 0.
        /// </summary>
        [JsonProperty("troco")]
        public decimal? Troco { get; set; }
        [JsonProperty("pago")]
        public bool Pago { get; set; }
        /// <summary>
        /// Amounts are decimal; missing keys leave 0, so a zero here cannot be told apart from an
        /// absent value.
        /// </summary>
        [JsonProperty("valor_agendamento")]
        public decimal ValorAgendamento { get; set; }
        [JsonProperty("valor_cupom")]
        public decimal ValorCupom { get; set; }
        [JsonProperty("valor_frete")]
        public decimal ValorFrete { get; set; }
        [JsonProperty("valor_itens")]
        public decimal ValorItens { get; set; }
        [JsonProperty("valor_taxa")]
        public decimal ValorTaxa { get; set; }
        [JsonProperty("valor_total_final")]
        public decimal ValorTotalFinal { get; set; }
        [JsonProperty("obs_cliente")]
        public string ObsCliente { get; set; }
        [JsonProperty("status_clearsale")]
        public string StatusClearsale { get; set; }
        [JsonProperty("score_clearsale")]
        public string ScoreClearsale { get; set; }
        [JsonProperty("motivo_devolucao")]
        public string MotivoDevolucao { get; set; }
        [JsonProperty("itens")]
        public List<Item> Itens { get; set; }
    }



    /// <summary>
    /// Envelope for the order-detail response; the order arrives as a list under the pedido key, so
    /// reading one order means taking an element of that list.
    /// </summary>
    public struct ResponsePedidoDetalhe
    {
        [JsonProperty("pedido")]
        public List<PedidoDetalhe> Pedido { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft leaves this as a JSON token tree rather than a typed
        /// model.
        /// </summary>
        [JsonProperty("lista_status_pedido")]
        public object ListaStatusPedido { get; set; }
    };
}
