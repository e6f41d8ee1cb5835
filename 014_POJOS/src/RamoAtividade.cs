/*
 * Lookup row with an id and nome_ramo_atividade plus creation and last-change stamps; user ids
 * default to 0 when unset.
 */
using System;

namespace POJOS
{
    public class RamoAtividade
    {
        public int ramo_atividade_id { get; set; }
        public string nome_ramo_atividade { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
