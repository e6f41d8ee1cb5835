using System;

namespace POJOS
{
    /// <summary>
    /// Card sales totals per acquirer for the SPED 1600 record.
    /// </summary>
    public class RegistroSpedVendaCartao
    {
        public int empresa_id { get; set; }
        public int fornecedor_id { get; set; }
        public decimal valor_credito { get; set; }
        public decimal valor_debito { get; set; }
        public DateTime? data_movimento { get; set; }
        public int registro_1600_id { get; set; }
    }
}
