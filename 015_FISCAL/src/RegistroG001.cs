namespace FISCAL
{
    /// <summary>
    /// Opening line of block G with its movement indicator.
    /// </summary>
    public class RegistroG001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
