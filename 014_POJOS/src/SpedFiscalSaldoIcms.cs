/*
 * One decimal valor per empresa_id and data_competencia, under its own id.
 */
using System;

namespace POJOS
{
    public class SpedFiscalSaldoIcms
    {
        public int sped_fiscal_saldo_icms_id { get; set; }
        public int empresa_id { get; set; }
        public DateTime? data_competencia { get; set; }
        public decimal valor { get; set; }
    }
}
