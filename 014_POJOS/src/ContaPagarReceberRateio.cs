using System;

namespace POJOS
{
    /// <summary>
    /// Share of a title charged to a cost centre.
    /// </summary>
    public class ContaPagarReceberRateio
    {
        public int IdContaPagarReceber { get; set; }
        public decimal Percentual { get; set; }
        public int IdCentroCusto { get; set; }
        public int IdContaPagarReceberRateio { get; set; }
    }
}
