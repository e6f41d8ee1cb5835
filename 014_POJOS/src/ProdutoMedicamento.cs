/*
 * Medicine-specific data for a product, matched by produto_id. Produto holds a single
 * ProdutoMedicamento. It also carries laboratory, substance and unit ids as ints that read 0 when
 * unset.
 */
namespace POJOS
{
  public  class ProdutoMedicamento
    {   
        public int produto_id { get; set; }
        public string registro_ms { get; set; }
        public string classe_terapeutica { get; set; }
        public int laboratorio_id { get; set; }
        public int unidade_medida_id { get; set; }
        public string principio_ativo { get; set; }
        public int substancia_id { get; set; }
        /// <summary>
        /// This is an int, unlike the decimal ProdutoCusto.qte_emb, so a fractional pack size
        /// cannot be held here.
        /// </summary>
        public int qte_emb { get; set; }
        public decimal valor_comprimido { get; set; }
        public string farmacia_popular { get; set; }
        public int uso_medicamento { get; set; }
    }
}
