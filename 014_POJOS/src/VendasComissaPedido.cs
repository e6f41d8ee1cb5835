using System;

namespace POJOS
{
    /// <summary>
    /// Salesperson commission line per invoice: invoice value, commission rate, commission and pre-sale.
    /// </summary>
    public class VendasComissaPedido
    {
        public int numero_nota { get; set; }
        public string nome_pessoa { get; set; }
        public DateTime data_saida { get; set; }
        public decimal valor_nf { get; set; }
        public decimal comissao_venda { get; set; }
        public decimal valor_comissao { get; set; }
        public int pre_venda_id { get; set; }
    }
}
