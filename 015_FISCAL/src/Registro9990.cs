namespace FISCAL
{
    /// <summary>
    /// Closing line of block 9 with the count of its lines.
    /// </summary>
    public class Registro9990
    {
        public string REG { get; set; }
        public string QTD_LIN_9 { get; set; }
    }
}
