/*
 * Holds one row of ia_mapeamento_produtos for IAMapeamentoProdutoDAO, with settable properties and
 * no logic of its own.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// POJO para tabela ia_mapeamento_produtos
    /// </summary>
    public class IAMapeamentoProduto
    {
        /// <summary>
        /// InserirRegistro fills this from the generated identity.
        /// </summary>
        public int id { get; set; }
        public int fornecedor_id { get; set; }
        public string codigo_fornecedor { get; set; }
        public string descricao_fornecedor { get; set; }
        public string ean_fornecedor { get; set; }
        public string ncm_fornecedor { get; set; }
        public int produto_id { get; set; }
        public string nome_produto_interno { get; set; }
        public string ean_produto_interno { get; set; }
        public decimal confianca { get; set; }
        public DateTime? data_aprendizado { get; set; }
        /// <summary>
        /// True sorts the row first in lookups. ConfirmarMapeamento sets it together with confianca
        /// 100.
        /// </summary>
        public bool confirmado_por_usuario { get; set; }
        public string origem { get; set; }
        public int vezes_utilizado { get; set; }
        public DateTime? data_ultima_utilizacao { get; set; }
    }
}
