using System;

namespace POJOS
{
    /// <summary>
    /// Former code and description of an item for the SPED 0205 record, with the validity period.
    /// </summary>
    public class Registro0205
    {
        public int registro0205_id { get; set; }
        public int produto_id { get; set; }
        public string cod_ant_item { get; set; }
        public string desc_ant_item { get; set; }
        public DateTime? data_ini { get; set; }
        public DateTime? data_fim { get; set; }
    }
}
