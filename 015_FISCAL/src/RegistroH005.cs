namespace FISCAL
{
    /// <summary>
    /// Line H005 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroH005
    {
        public string REG { get; set; }
        public string DT_INV { get; set; }
        public string VL_INV { get; set; }
        public string MOT_INV { get; set; }
    }
}
