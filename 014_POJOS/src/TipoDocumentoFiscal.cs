/*
 * Lookup row with an int id plus a separate string code, so leading zeros in the code survive, a
 * name, and nullable dates with user ids.
 */
using System;

namespace POJOS
{
    public class TipoDocumentoFiscal
    {
        public int tipo_documento_fiscal_id { get; set; }
        public string cod_tipo_documento_fiscal { get; set; }
        public string nome_tipo_documento_fiscal { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
