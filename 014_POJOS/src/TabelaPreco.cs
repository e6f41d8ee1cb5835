/*
 * Record with a nome and a decimal percentual plus audit stamps; ProdutoTabelaPreco and TipoVenda
 * also carry a tabela_preco_id field.
 */
using System;

namespace POJOS
{
    public class TabelaPreco
    {
        public int tabela_preco_id { get; set; }
        public string nome { get; set; }
        public decimal percentual { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
