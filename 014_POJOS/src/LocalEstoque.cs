/*
 * Holds a stock location record: id, name, owning company id, nullable creation and last-change
 * dates, and the creating and changing user ids.
 */
using System;

namespace POJOS
{
    public class LocalEstoque
    {
        public int local_estoque_id { get; set; }

        public string nome { get; set; }

        public int empresa_id { get; set; }

        public DateTime? data_cadastro { get; set; }

        public DateTime? data_ultima_alteracao { get; set; }

        public int usuario_cadastro_id { get; set; }

        public int usuario_alteracao_id { get; set; }
    }
}
