/*
 * Header of one company's production order, with a nullable production date, notes, status text
 * and audit fields. ProducaoItem rows point back to it through producao_id.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Production order header: date, status and notes.
    /// </summary>
    public class Producao
    {
        public int producao_id { get; set; }
        public int empresa_id { get; set; }
        public DateTime? data_producao { get; set; }
        public string observacao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string status_producao { get; set; }
    }
}
