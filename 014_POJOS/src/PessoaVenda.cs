/*
 * Sales settings for a person, keyed by pessoa_id. It holds foreign ids for route, seller, payment
 * and account plan, plus credit limit, balances, commission and block state.
 */
namespace POJOS
{
    public class PessoaVenda
    {
        public int pessoa_id { get; set; }
        public int rota_id { get; set; }
        public int vendedor_id { get; set; }
        public int planoconta_id { get; set; }
        public int tipo_venda_id { get; set; }
        public int departamento_id { get; set; }
        /// <summary>
        /// Money and percentage values use decimal, which avoids binary floating-point rounding.
        /// </summary>
        public decimal descontomaximo { get; set; }
        public decimal limitecredito { get; set; }
        public decimal saldo_credor { get; set; }
        public decimal saldo_devedor { get; set; }
        public string vendedor { get; set; }
        /// <summary>
        /// Block state is text. motivo_bloqueio and tipo_bloqueio sit beside it and are not cleared
        /// by anything here when bloqueio changes.
        /// </summary>
        public string bloqueio { get; set; }
        public string motivo_bloqueio { get; set; }
        public string tipo_bloqueio { get; set; }
        public decimal comissao_venda { get; set; }
        public int forma_pagamento_id { get; set; }
        public string login_palm { get; set; }
        public string senha_palm { get; set; }
        public int condicao_pagamento_id { get; set; }
        public string senha_farmacia_popular { get; set; }
        public string permitir_venda_limite_ultrapassado { get; set; }
        /// <summary>
        /// Plain int with no range check, so an unset day reads 0.
        /// </summary>
        public int dia_pagamento { get; set; }
    }
}
