/*
 * Plain record pairing a numeric code with brand and type text; no attributes or logic are
 * applied.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class BandeiraSitef
    {
        public int codigo { get; set; }
        public string bandeira { get; set; }
        public string tipo { get; set; }
    }
}
