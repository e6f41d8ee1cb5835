/*
 * A department record with an integer id, a name, nullable creation and change dates, and the ids
 * of the users who made them.
 */
using System;

namespace POJOS
{
    public class Departamento
    {
        public int departamento_id { get; set; }
        public string nome_departamento { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
