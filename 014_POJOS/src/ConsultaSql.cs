/*
 * Holds one stored query as plain properties. empresa_id is typed object, so it may hold null or a
 * value of any type, and readers must cast it.
 */
using System;

namespace POJOS
{
    public class ConsultaSql
    {
        public int consulta_sql_id { get; set; }
        public string consulta_sql_nome { get; set; }
        public string consulta_sql_texto { get; set; }
        public string consulta_sql_tipo { get; set; }
        public Nullable<DateTime> data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public object empresa_id { get; set; }
    }
}
