namespace FISCAL
{
    /// <summary>
    /// Closing line of block D with the count of its lines.
    /// </summary>
    public class RegistroD990
    {
        public string REG { get; set; }
        public string QTD_LIN_D { get; set; }
    }
}
