namespace FISCAL
{
    /// <summary>
    /// Opening line of block M with its movement indicator.
    /// </summary>
    public class RegistroM001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
