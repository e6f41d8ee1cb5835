namespace POJOS
{
    /// <summary>
    /// EFD-Contribuicoes record M990: line count of block M.
    /// </summary>
    public class RegistroM990
    {
        public string REG { get; set; }
        public string QTD_LIN_M { get; set; }
    }
}
