/*
 * Holds one code-and-name record with nullable creation and change dates and the ids of the users
 * behind each.
 */
using System;

namespace POJOS
{
   public class Cst
    {
        public string cod_cst { get; set; }
        public string nome_cst { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
   }
}
