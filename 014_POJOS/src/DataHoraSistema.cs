/*
 * Holds a last-change date and a time of day separately, both nullable.
 */
using System;

namespace POJOS
{
    public class DataHoraSistema
    {
        public DateTime? DataUltimaAlteracao { get; set; }
        public TimeSpan? HoraUltimaAlteracao { get; set; }
    }
}
