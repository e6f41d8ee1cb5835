/*
 * Holds a batch record: id, name, nullable creation and last-change dates, and the creating and
 * changing user ids.
 */
using System;

namespace POJOS
{
    public class Lote
    {
        public int lote_id { get; set; }

        public string nome_lote { get; set; }

        public DateTime? data_cadastro { get; set; }

        public DateTime? data_ultima_alteracao { get; set; }

        public int usuario_cadastro_id { get; set; }

        public int usuario_alteracao_id { get; set; }
    }
}
