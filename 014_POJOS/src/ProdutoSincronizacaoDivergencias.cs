/*
 * Holds one set of a product's tax settings beside a second set, most fields paired by a
 * Tributacao or Produto suffix so the two can be compared field by field. Strings carry codes, and
 * decimals carry rates, reductions and fcp values, which read 0 when unset. The product itself is
 * identified by produto_id, ean_principal and nome_produto.
 */
namespace POJOS
{
    public class ProdutoSincronizacaoDivergencias
    {
        public string NcmTributacao { get; set; }
        public string CestTributacao { get; set; }
        public string CstIcmsTributacao { get; set; }
        public string CstIcmsProduto { get; set; }
        /// <summary>
        /// Pairs with TributacaoPisCofinsProduto below, which follows a different naming pattern
        /// than the other pairs.
        /// </summary>
        public string TributacaoPisCofins { get; set; }
        /// <summary>
        /// When compared, decimal 18 equals 18.00, while string codes such as "060" and "60" are
        /// not equal.
        /// </summary>
        public decimal AliquotaIcmsTributacao { get; set; }

        public string NcmProduto { get; set; }
        public string CestProduto { get; set; }
        public string TributacaoPisCofinsProduto { get; set; }
        public decimal AliquotaIcmsProduto { get; set; }

        public string ean_principal { get; set; }
        public string nome_produto { get; set; }
        public int produto_id { get; set; }


        public decimal fcpTributacao { get; set; }
        public decimal fcpProduto { get; set; }

        public string cbenefTributacao { get; set; }
        public string cbenefProduto { get; set; }
        

        public string cod_ajuste_cbenefTributacao { get; set; }
        public string cod_ajuste_cbenefProduto { get; set; }

        public string motivo_desoneracaoTributacao { get; set; }
        public string motivo_desoneracaoProduto { get; set; }

        public decimal aliquota_icms_desoneracaoTributacao { get; set; }
        public decimal aliquota_icms_desoneracaoProduto { get; set; }

        /// <summary>
        /// Here the Produto field comes before the Tributacao field, reversing the order used
        /// elsewhere in the class.
        /// </summary>
        public decimal reducaobaseProduto { get; set; }
        public decimal reducaobaseTributacao { get; set; }
        public string cstPisCofinsSaida { get; set; }
        public string CodNatureza { get; set; }
        public string CodNaturezaProduto { get; set; }
        public string cstCBSIBS { get; set; }
        public string cstCBSIBSProduto { get; set; }
        public string CodigocClassTrib { get; set; }
        public string CodigocClassTribProduto { get; set; }
        public decimal cbs_aliquota { get; set; }
        public decimal cbs_aliquotaProduto { get; set; }
        public decimal cbs_reducao_aliquota { get; set; }
        public decimal cbs_reducao_aliquotaProduto { get; set; }
        public decimal ibs_aliquotaProduto { get; set; }
    }
}
