namespace FISCAL
{
    /// <summary>
    /// Closing line of block H with the count of its lines.
    /// </summary>
    public class RegistroH990
    {
        public string REG { get; set; }
        public string QTD_LIN_H { get; set; }
    }
}
