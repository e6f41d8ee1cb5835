/*
 * Groups product, person and stock location ids with an optional start date and end date.
 */
using System;

namespace POJOS
{
    public class HistoricoCompraVenda
    {
        public int produto_id { get; set; }
        public DateTime? data_inicial { get; set; }
        public DateTime? data_final { get; set; }
        public int pessoa_id { get; set; }
        public int local_estoque_id { get; set; }

    }
}
