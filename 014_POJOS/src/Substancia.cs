/*
 * Lookup row of substancia_id and nome_substancia with nullable creation and change dates and the
 * two user ids.
 */
using System;

namespace POJOS
{
    public class Substancia
    {
        public int substancia_id { get; set; }
        public string nome_substancia { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
