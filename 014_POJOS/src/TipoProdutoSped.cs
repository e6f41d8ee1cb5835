/*
 * Lookup row with a string code cod_tipo_produto_sped and no int id, a name, and audit stamps.
 */
using System;

namespace POJOS
{
    public class TipoProdutoSped
    {
        public string cod_tipo_produto_sped { get; set; }
        public string nome_tipo_produto_sped { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
