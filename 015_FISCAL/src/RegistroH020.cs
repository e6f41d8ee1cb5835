namespace FISCAL
{
    /// <summary>
    /// Line H020 of the SPED files, with its fields kept as text as the writers fill them.
    /// </summary>
    public class RegistroH020
    {
        public string REG { get; set; }
        public string CST_ICMS { get; set; }
        public string BC_ICMS { get; set; }
        public string VL_ICMS { get; set; }
    }
}
