/*
 * Holds an NCM code and name with an optional validity start and end, plus nullable audit dates
 * and the creating and changing user ids.
 */
using System;

namespace POJOS
{
    public class Ncm
    {
        public string cod_ncm { get; set; }

        public string nome_ncm { get; set; }

        public DateTime? vigencia_inicio { get; set; }

        public DateTime? vigencia_fim { get; set; }

        public DateTime? data_cadastro { get; set; }

        public DateTime? data_ultima_alteracao { get; set; }

        public int usuario_cadastro_id { get; set; }

        public int usuario_alteracao_id { get; set; }
    }
}
