namespace FISCAL
{
    /// <summary>
    /// Closing line of block 0 with the count of its lines.
    /// </summary>
    public class Registro0990
    {
        public string REG { get; set; }
        public string QTD_LIN_0 { get; set; }
    }
}
