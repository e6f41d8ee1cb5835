/*
 * One entry of an account plan with audit fields. codpai_conta is a string like cod_conta, so any
 * parent link goes by code text rather than by the int plano_conta_id.
 */
using System;

namespace POJOS
{
    public class PlanoConta
    {
        public int plano_conta_id { get; set; }
        public string cod_conta { get; set; }
        public string descricao_conta { get; set; }
        public string tipo_conta { get; set; }
        public string classificao_conta { get; set; }
        public string codpai_conta { get; set; }
        /// <summary>
        /// Opening balance as a decimal; it reads 0 when unset.
        /// </summary>
        public decimal saldo_inicial_conta { get; set; }
        public string fluxocaixa_conta { get; set; }
        public string tipodespesa_conta { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string inativo { get; set; }
    }
}
