/*
 * Represents one entry of an account, with a debit and a credit amount and links by id to plan of
 * accounts, bank account, cost and revenue centres, title and invoices.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Entry of an account movement (debit or credit).
    /// </summary>
    public class ContaMovimentacao
    {
        public int empresa_id { get; set; }
        public int plano_conta_id { get; set; }
        public int conta_bancaria_id { get; set; }
        public int pagamento_id { get; set; }
        public int centro_receita_id { get; set; }
        public int centro_custo_id { get; set; }
        public DateTime? data_lancamento { get; set; }
        /// <summary>
        /// Both debit and credit are kept; the class does not require one of them to be 0.
        /// </summary>
        public decimal valor_debito { get; set; }
        public decimal valor_credito { get; set; }
        public string observacao { get; set; }
        public int historico_id { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int conta_pagar_receber_id { get; set; }
        public int nf_entrada_id { get; set; }
        public int nf_saida_id { get; set; }
        public DateTime? data_competencia { get; set; }
        /// <summary>
        /// Links an entry to another for a transfer by id only; it reads 0 when unset.
        /// </summary>
        public int conta_movimentacao_transferencia_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public int conta_movimentacao_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        /// <summary>
        /// Mixed naming: IdUsuarioAlteracao sits next to snake_case fields such as
        /// usuario_cadastro_id.
        /// </summary>
        public int IdUsuarioAlteracao { get; set; }
        /// <summary>
        /// Name and account number come along with the ids and are not kept in step with them here.
        /// </summary>
        public string nome_forma_pagamento { get; set; }
        public string numero_conta { get; set; }
    }
}
