using System;

namespace POJOS
{
    /// <summary>
    /// Generated SPED line stored per note and record type.
    /// </summary>
    public class RegistroSped
    {
        public int registro_sped_id { get; set; }
        public int empresa_id { get; set; }
        public int id_nota { get; set; }
        public string tipo { get; set; }
        public string registro { get; set; }
        public DateTime? data { get; set; }
        public string linha { get; set; }
        public string tipo_sped { get; set; }
        public string sincronizado { get; set; }
    }
}
