namespace FISCAL
{
    /// <summary>
    /// Closing line of block C with the count of its lines.
    /// </summary>
    public class RegistroC990
    {
        public string REG { get; set; }
        public string QTD_LIN_C { get; set; }
    }
}
