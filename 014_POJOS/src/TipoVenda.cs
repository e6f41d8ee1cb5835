/*
 * Sale type with nome_tipo_venda, tipo_venda and tipo_preco strings and a tabela_preco_id, plus
 * audit stamps; tabela_preco_id reads 0 when not set.
 */
using System;

namespace POJOS
{
    public class TipoVenda
    {
        public int tipo_venda_id { get; set; }
        public string nome_tipo_venda { get; set; }
        public string tipo_venda { get; set; }
        public string tipo_preco { get; set; }
        public int tabela_preco_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
