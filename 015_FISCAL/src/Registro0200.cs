namespace FISCAL
{
    /// <summary>
    /// Line 0200 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class Registro0200
    {
        public string REG { get; set; }
        public string COD_ITEM { get; set; }
        public string DESCR_ITEM { get; set; }
        public string COD_BARRA { get; set; }
        public string COD_ANT_ITEM { get; set; }
        public string UNID_INV { get; set; }
        public string TIPO_ITEM { get; set; }
        public string COD_NCM { get; set; }
        public string EX_IPI { get; set; }
        public string COD_GEN { get; set; }
        public string COD_LST { get; set; }
        public string ALIQ_ICMS { get; set; }
        public string CEST { get; set; }
    }
}
