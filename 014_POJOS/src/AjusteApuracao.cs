/*
 * Plain data holder for one adjustment amount of a company's assessment, linked by ajuste_id to
 * its adjustment code while also carrying that code's text in cod_ajur.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Adjustment entry of a company's tax assessment for a month.
    /// </summary>
    public class AjusteApuracao
    {
        public int ajuste_apuracao_id { get; set; }
        public int ajuste_id { get; set; }
        public DateTime? data_competencia { get; set; }
        public string descricao { get; set; }
        public decimal valor { get; set; }
        public int empresa_id { get; set; }
        /// <summary>
        /// Nullable, so a record may lack this date, while the user ids are plain ints that read 0
        /// when unset.
        /// </summary>
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string cod_ajur { get; set; }
    }
}
