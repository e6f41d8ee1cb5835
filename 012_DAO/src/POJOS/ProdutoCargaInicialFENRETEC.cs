/*
 * Carries one product row for an initial load: EAN, name, id, group, NCM, tax names, quantity,
 * cost and sale price, filled by column position in ProdutoDAO.ProdutosNaoCadastrados.
 */
using static POJOS.Enums;

namespace POJOS
{
    public class ProdutoCargaInicialFENRETEC
    {
        public string ean_principal { get; set; }
        public string nome_produto { get; set; }
        public int produto_id { get; set; }
        public string nome_grupo { get; set; }
        public string ncm { get; set; }        
        public string nome_aliquota_ecf { get; set; }        
        public string nome_tipo_pis_cofins { get; set; }        
        public decimal quantidade { get; set; }
        public decimal custo { get; set; }
        public decimal valor_venda { get; set; }
    }
}
