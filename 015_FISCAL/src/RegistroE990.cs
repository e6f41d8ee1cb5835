namespace FISCAL
{
    /// <summary>
    /// Closing line of block E with the count of its lines.
    /// </summary>
    public class RegistroE990
    {
        public string REG { get; set; }
        public string QTD_LIN_E { get; set; }
    }
}
