namespace FISCAL
{
    /// <summary>
    /// Opening line of block A with its movement indicator.
    /// </summary>
    public class RegistroA001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
