using System;

namespace POJOS
{
    /// <summary>
    /// Invoice sent in the NeoGrid sales movement file: number, series, issue date and the
    /// customer and salesperson documents.
    /// </summary>
    public class VendaNeoGrid
    {
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public DateTime data_emissao { get; set; }
        public string cpfcnpj_cliente { get; set; }
        public string cpfcnpj_vendedor { get; set; }
    }
}
