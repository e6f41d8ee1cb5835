/*
 * Terminal row for one empresa_id holding a name, an int tipo_terminal, a local database path, a
 * station name, sat_numero_serie and audit stamps.
 */
using System;

namespace POJOS
{
    public class Terminal
    {
        public int terminal_id { get; set; }
        public int empresa_id { get; set; }
        public string nome_terminal { get; set; }
        public int tipo_terminal { get; set; }
        /// <summary>
        /// Kept as plain text; nothing here checks the path.
        /// </summary>
        public string caminho_db_local { get; set; }
        public string nome_estacao { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string sat_numero_serie { get; set; }


    }
}
