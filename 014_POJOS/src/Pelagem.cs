/*
 * Holds one Pelagem record: an id, nome_pelagem and audit fields, with nullable dates and user ids
 * that default to 0.
 */
using System;

namespace POJOS
{
    public class Pelagem
    {
        public int pelagem_id { get; set; }
        public string nome_pelagem { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
