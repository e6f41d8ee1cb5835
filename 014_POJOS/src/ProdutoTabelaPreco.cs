/*
 * Link row joining one produto_id to one tabela_preco_id.
 */
namespace POJOS
{
    public class ProdutoTabelaPreco
    {
        public int produto_tabela_preco_id { get; set; }
        public int tabela_preco_id { get; set; }
        public int produto_id { get; set; }
    }
}
