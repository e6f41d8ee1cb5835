/*
 * Describes one ordered menu item on a table bill, with its price, service charge, cover,
 * discount, tip and commissions as separate decimals.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Item ordered on a table bill.
    /// </summary>
    public class ContaMesaItens
    {
        public int conta_mesa_itens_id { get; set; }
        public int conta_mesa_id { get; set; }
        public int cardapio_id { get; set; }
        public decimal quantidade { get; set; }
        public decimal preco_venda { get; set; }
        /// <summary>
        /// Each amount is stored on its own and no total is computed here, so combining them is up
        /// to the reader.
        /// </summary>
        public decimal valor_taxa_servico { get; set; }
        public decimal valor_couvert { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_gorjeta { get; set; }
        public string observacoes { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int vendedor_id { get; set; }
        public decimal comissao_guia { get; set; }
        public decimal comissao_garcon { get; set; }
        /// <summary>
        /// Mixed-pizza flag as a string; composicao_pizza holds the parts as text.
        /// </summary>
        public string pizza_mista { get; set; }
        public string lugar { get; set; }
        /// <summary>
        /// Parent item id lets one item hang under another; it reads 0 when unset, since an int
        /// cannot be null.
        /// </summary>
        public int conta_mesa_itens_id_pai { get; set; }
        public string nome_cardapio { get; set; }
        public string status_pedido { get; set; }
        public string nome_mesa { get; set; }
        public string composicao_pizza { get; set; }
    }
}
