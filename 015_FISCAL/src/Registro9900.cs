namespace FISCAL
{
    /// <summary>
    /// Count of the lines of one record type in the file (REG_BLC, QTD_REG_BLC).
    /// </summary>
    public class Registro9900
    {
        public string REG { get; set; }
        public string REG_BLC { get; set; }
        public string QTD_REG_BLC { get; set; }
    }
}
