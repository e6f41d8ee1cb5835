namespace FISCAL
{
    /// <summary>
    /// Closing line of block 1 with the count of its lines.
    /// </summary>
    public class Registro1990
    {
        public string REG { get; set; }
        public string QTD_LIN_1 { get; set; }
    }
}
