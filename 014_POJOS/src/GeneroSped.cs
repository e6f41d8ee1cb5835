/*
 * A code-and-name record with its own integer id and its code kept as text, plus nullable audit
 * dates and user ids.
 */
using System;

namespace POJOS
{
    public class GeneroSped
    {
        public int genero_sped_id { get; set; }
        public string cod_genero_sped { get; set; }
        public string nome_genero_sped { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
