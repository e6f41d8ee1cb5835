/*
 * Wraps a single barcode string with no attributes or logic.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace POJOS
{
    public class RenmeRexBarCode
    {
        public string BarCode { get; set; }

    }
}
