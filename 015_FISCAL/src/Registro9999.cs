namespace FISCAL
{
    /// <summary>
    /// Last line of the file with the total count of its lines.
    /// </summary>
    public class Registro9999
    {
        public string REG { get; set; }
        public string QTD_LIN { get; set; }
    }
}
