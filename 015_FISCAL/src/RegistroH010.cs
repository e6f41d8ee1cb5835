namespace FISCAL
{
    /// <summary>
    /// Line H010 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroH010
    {
        public string REG { get; set; }
        public string COD_ITEM { get; set; }
        public string UNID { get; set; }
        public string QTD { get; set; }
        public string VL_UNIT { get; set; }
        public string VL_ITEM { get; set; }
        public string IND_PROP { get; set; }
        public string COD_PART { get; set; }
        public string TXT_COMPL { get; set; }
        public string COD_CTA { get; set; }
        public string VL_ITEM_IR { get; set; }
    }
}
