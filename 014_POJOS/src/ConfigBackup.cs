/*
 * Holds one config_backup_id with a backup_ao_sair_sistema text flag and integer backup_minutos,
 * backp_diario_hora and backp_diario_minutos values. It also holds compressao_dados and
 * caminho_servidor text, nullable audit dates and user ids.
 */
using System;

namespace POJOS
{
    public class ConfigBackup
    {
        public int config_backup_id { get; set; }
        public string backup_ao_sair_sistema { get; set; }
        public int backup_minutos { get; set; }
        /// <summary>
        /// These properties are spelled backp, not backup, so name-based mapping must match that
        /// spelling.
        /// </summary>
        public int backp_diario_hora { get; set; }
        public int backp_diario_minutos { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string compressao_dados { get; set; }
        public string caminho_servidor { get; set; }

        public ConfigBackup() { }
    }
}
