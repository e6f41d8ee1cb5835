/*
 * Holds one product row with EAN, description and NCM text and seven integer ids, which default to
 * zero when unset.
 */
namespace POJOS
{
    public class CargaProdutoNorth
    {
        public string PRODUTO_EAN { get; set; }
        /// <summary>
        /// The property is spelled PRODUTO_DECRICAO, so any name-based mapping must use that exact
        /// spelling.
        /// </summary>
        public string PRODUTO_DECRICAO { get; set; }
        public string PRODUTO_NCM { get; set; }
        public int PRODUTO_SECAO_ID { get; set; }
        public int PRODUTO_GRUPO_ID { get; set; }
        public int PRODUTO_SUBGRUPO_ID { get; set; }
        public int PRODUTO_CATEGORIA_ID { get; set; }
        public int UNIDADE_ID { get; set; }
        public int ALIQUOTA_ID { get; set; }
        public int PISCOFINS_ID { get; set; }

        public CargaProdutoNorth() { }
    }

}
