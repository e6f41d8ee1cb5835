/*
 * Named location a product can point to through produto_localizacao_id, with audit ids and
 * nullable created and changed dates.
 */
using System;

namespace POJOS
{
    public class ProdutoLocalizacao
    {
        public int produto_localizacao_id { get; set; }
        public string nome_localizacao { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
