namespace FISCAL
{
    /// <summary>
    /// Closing line of block A with the count of its lines.
    /// </summary>
    public class RegistroA990
    {
        public string REG { get; set; }
        public string QTD_LIN_A { get; set; }
    }
}
