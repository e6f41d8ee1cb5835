using System;

namespace POJOS
{
    /// <summary>
    /// Supplier of a price quotation, as sent to the quotation site.
    /// </summary>
    public class CotacaoFornecedorJson
    {
        public string razao_social { get; set; }
        public string cnpj_empresa { get; set; }
        public string cnpj_fornecedor { get; set; }
        public string senha { get; set; }
        public int cotacao_id { get; set; }
    }
}
