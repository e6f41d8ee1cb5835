/*
 * One product's entry in a promotion, keyed by IdPromocao and IdProduto. The promotional Preco
 * sits beside Preco_Normal, with the EAN and name stored alongside; quantidade_maxima reads 0 when
 * unset.
 */
namespace POJOS
{
    public class ProdutoPromocao
    {
        public int IdProdutoPromocao { get; set; }
        public int IdPromocao { get; set; }
        public decimal Preco { get; set; }
        public decimal Preco_Normal { get; set; }
        public int IdProduto { get; set; }


        public string EAN { get; set; }
        public string NomeProduto { get; set; }
        public int usuario_alteracao_id { get; set; }
        public decimal quantidade_maxima { get; set; }
    }
}
