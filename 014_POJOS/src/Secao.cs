/*
 * Lookup row of secao_id and nome_secao with nullable creation and change dates and their user
 * ids.
 */
using System;

namespace POJOS
{
    public class Secao
    {
        public int secao_id { get; set; }
        public string nome_secao { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
