/*
 * Accounting account entry made of string codes, a level and a name, plus ids and nullable dates
 * for who created or last changed it and when.
 */
using System;

namespace POJOS
{
    public class PlanoContaContabil
    {
        public int plano_conta_contabil_id { get; set; }
        public string cod_nat_cc { get; set; }
        public string ind_cta { get; set; }
        /// <summary>
        /// nivel is text, not a number, so comparing or sorting on it follows string order ("10"
        /// before "2").
        /// </summary>
        public string nivel { get; set; }
        public string cod_cta { get; set; }
        public string nome_cta { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
