/*
 * Holds one cargo_id and nome_cargo with nullable creation and change dates and the
 * usuario_cadastro_id and usuario_alteracao_id integers.
 */
using System;

namespace POJOS
{
    public class Cargo
    {
        public int cargo_id { get; set; }
        public string nome_cargo { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public Cargo() { }
    }
}
