/*
 * Lookup row of setor_id and nome_setor; the dates may be null, while the two user ids default to
 * 0.
 */
using System;

namespace POJOS
{
    public class Setor
    {
        public int setor_id { get; set; }
        public string nome_setor { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
