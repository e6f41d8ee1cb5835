namespace FISCAL
{
    /// <summary>
    /// Opening line of block D with its movement indicator.
    /// </summary>
    public class RegistroD001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
