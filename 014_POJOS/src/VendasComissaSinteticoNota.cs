using System;

namespace POJOS
{
    /// <summary>
    /// Commission report line per invoice, with the salesperson name.
    /// </summary>
    public class VendasComissaSinteticoNota
    {
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string modelo { get; set; }
        public DateTime data_saida { get; set; }
        public string nome_pessoa { get; set; }
        public decimal total_venda { get; set; }
        public decimal comissao { get; set; }
        public string nome_vendedor { get; set; }
    }
}
