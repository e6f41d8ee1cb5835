namespace FISCAL
{
    /// <summary>
    /// Closing line of block G with the count of its lines.
    /// </summary>
    public class RegistroG990
    {
        public string REG { get; set; }
        public string QTD_LIN_G { get; set; }
    }
}
