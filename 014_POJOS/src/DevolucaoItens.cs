/*
 * One item of a return: quantity, unit sale price, discount, expenses and line total. It ties to
 * its return through devolucao_id and to the original note and product through their ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Item of a return of goods.
    /// </summary>
    public class DevolucaoItens
    {
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_despesa { get; set; }
        public decimal valor_total { get; set; }
        public int devolucao_itens_id { get; set; }
        public int devolucao_id { get; set; }
        public int nf_saida_id_origem { get; set; }
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
    }
}
