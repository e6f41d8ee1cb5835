using System;

namespace POJOS
{
    /// <summary>
    /// Temporary link between a supplier's product code in an NF-e and a product.
    /// </summary>
    public class AssociarProdutoTemp
    {
        public int associar_produto_temp_id { get; set; }
        public string chave_nfe { get; set; }
        public string produto_id_referencia { get; set; }
        public int produto_id { get; set; }
    }
}
