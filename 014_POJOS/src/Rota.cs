/*
 * Named record (nome_rota) linked to a pessoa_id, with creation and last-change dates and the ids
 * of the users involved.
 */
using System;

namespace POJOS
{
    public class Rota
    {
        public int rota_id { get; set; }
        public string nome_rota { get; set; }
        public int pessoa_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
