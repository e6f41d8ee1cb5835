/*
 * Carries one product row as settable text properties. The empty constructor lets a mapper or
 * serializer create the object blank and fill each property by name, and every value stays null
 * until set.
 */
namespace POJOS
{
    public class CadastroNorh
    {
        public string PRODUTO_DESCRICAO { get; set; }
        public string PRODUTO_EAN { get; set; }
        public string PRODUTO_NCM { get; set; }
        public string PRODUTO_CEST { get; set; }
        /// <summary>
        /// These id properties are strings here, whereas CargaProdutoNorth declares the same-named
        /// ids as int.
        /// </summary>
        public string PRODUTO_SECAO_ID { get; set; }
        public string PRODUTO_GRUPO_ID { get; set; }
        public string PRODUTO_SUBGRUPO_ID { get; set; }
        public string PRODUTO_CATEGORIA_ID { get; set; }
        public string UNIDADE_ID { get; set; }
        public string PRODUTO_BALANCA { get; set; }
        public string PRODUTO_NOTAVEL { get; set; }
        public string ALIQUOTA_ID { get; set; }
        public string PISCOFINS_ID { get; set; }
        public string cfop_entrada { get; set; }
        public string cfop_saida { get; set; }
        public string cst_entrada { get; set; }
        public string cst_saida { get; set; }
        public string cst_pis { get; set; }

        public CadastroNorh() { }
    }
}
