namespace FISCAL
{
    /// <summary>
    /// Closing line of block K with the count of its lines.
    /// </summary>
    public class RegistroK990
    {
        public string REG { get; set; }
        public string QTD_LIN_K { get; set; }
    }
}
