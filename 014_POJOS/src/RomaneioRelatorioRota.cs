using System;

namespace POJOS
{
    /// <summary>
    /// Delivery list report line: sale per route with customer and payment.
    /// </summary>
    public class RomaneioRelatorioRota
    {
        public DateTime? data_emissao { get; set; }
        public int pre_venda_id { get; set; }
        public int nf_saida_id { get; set; }
        public string nome_pessoa { get; set; }
        public decimal total_pre_venda { get; set; }
        public string nome_forma_pagamento { get; set; }
        public string nome_rota { get; set; }
        public string nome_vendedor { get; set; }
        public int romaneio_id { get; set; }
        public string nome_operador { get; set; }
    }
}
