using System;

namespace POJOS
{
    /// <summary>
    /// Note line of the till sales summary report, in the column order of its query.
    /// </summary>
    public class VendasResumoPDV
    {
        public int nf_saida_id { get; set; }
        public int pre_venda_id { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string modelo { get; set; }
        public DateTime data_saida { get; set; }
        public string nome_pessoa { get; set; }
        public decimal valor_produtos { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_nf { get; set; }
        public string vendedor { get; set; }
        public string nome_natureza { get; set; }
        public string nome_forma_pagamento { get; set; }
        public decimal valor { get; set; }
    }
}
