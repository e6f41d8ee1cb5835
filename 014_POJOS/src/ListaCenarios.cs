/*
 * Page of MixFiscalCenarioRetorno items with total, limit, page and pages as plain ints that
 * nothing keeps consistent.
 */
using System.Collections.Generic;

namespace POJOS
{
    public class ListaCenarios
    {
        public int total { get; set; }
        public int limit { get; set; }
        public int page { get; set; }
        public int pages { get; set; }
        public List<MixFiscalCenarioRetorno> docs { get; set; }
    }
}
