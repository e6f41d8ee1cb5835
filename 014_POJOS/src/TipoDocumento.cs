/*
 * Lookup row of tipo_documento_id and nome_tipo_documento with nullable creation and change dates
 * and user ids.
 */
using System;

namespace POJOS
{
    public class TipoDocumento
    {
        public int tipo_documento_id { get; set; }
        public string nome_tipo_documento { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
