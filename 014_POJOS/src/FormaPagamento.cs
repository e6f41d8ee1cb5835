/*
 * Describes one payment method and, for each of four flows (sale, purchase, payment and receipt),
 * the ids of the account plan, cost or revenue centre, bank account, department and document type
 * to use. Alongside these sit text flags such as cartao, tef, troco and inativo, a minimum sale
 * value, a discount percentage, links to a card administrator and to external codes, and a nested
 * enum that names the cash method's id.
 */
namespace POJOS
{
    public class FormaPagamento
    {
        
         public int forma_pagamento_id{get;set;}
         public string nome_forma_pagamento{get;set;}
        
        /// <summary>
        /// Each flow group follows the same pattern of ids, and any id left unset stays 0 because
        /// the fields are non-nullable ints.
        /// </summary>
        public int plano_conta_venda_id { get; set; }
        public int centro_receita_venda_id { get; set; }
        public int conta_bancaria_venda_Id { get; set; }

        public int plano_conta_compra_id { get; set; }
        public int centro_custo_compra_id { get; set; }
        public int conta_bancaria_compra_Id { get; set; }

        public int plano_conta_pagamento_id { get; set; }
        public int centro_custo_pagamento_id { get; set; }
        public int conta_bancaria_pagamento_Id { get; set; }
        /// <summary>
        /// Only the payment and receipt groups carry a history id; the sale and purchase groups
        /// have none.
        /// </summary>
        public int hitorico_pagamento_Id { get; set; }

        public int plano_conta_recebimento_id { get; set; }
        public int centro_receita_recebimento_id { get; set; }
        public int conta_bancaria_recebimento_Id { get; set; }
        public int hitorico_recebimento_Id { get; set; }

        public string destino { get; set; }
        public string exibir_conta_pagamento { get; set; }
        public string exibir_conta_recebimento { get; set; }
        
        public string tecla_fechamento { get; set; }
        public string cartao { get; set; }
        public string tef { get; set; }
        public string inativo { get; set; }
        /// <summary>
        /// The department and document-type ids for the four flows sit apart from their groups
        /// above but follow the same sale, purchase, receipt and payment split.
        /// </summary>
        public int departamento_venda_id { get; set; }
        public int departamento_compra_id { get; set; }
        public int departamento_recebimento_Id { get; set; }
        public int departamento_pagamento_id { get; set; }
        public int tipo_documento_id_compra_id { get; set; }
        public int tipo_documento_id_recebimento_Id { get; set; }
        public int tipo_documento_id_pagamento_Id { get; set; }
        public int tipo_documento_id_venda_id { get; set; }
        public string troco { get; set; }
        public string tipo { get; set; }
        public decimal valor_minimo_venda { get; set; }
        public decimal percentual_desconto { get; set; }
        public int administradora_cartao_id { get; set; }

        /// <summary>
        /// Kept as text, unlike the integer forma_pagamento_id key.
        /// </summary>
        public string forma_pagamento_nfe_id { get; set; }
        public string codigo_adm_mfe_sat { get; set; }
        /// <summary>
        /// Payment method ids the till refers to by name; cash is id 1, the only one whose change is
        /// taken off the amount received.
        /// </summary>
        public enum EcfFormaPagamento
        {
            /// <summary>
            /// Casting this member to int gives 1, the same type as forma_pagamento_id, so the two
            /// can be compared directly.
            /// </summary>
            Dinheiro = 1
        }


    }
}
