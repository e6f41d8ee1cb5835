namespace FISCAL
{
    /// <summary>
    /// Closing line of block F with the count of its lines.
    /// </summary>
    public class RegistroF990
    {
        public string REG { get; set; }
        public string QTD_LIN_F { get; set; }
    }
}
