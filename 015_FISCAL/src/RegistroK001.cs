namespace FISCAL
{
    /// <summary>
    /// Opening line of block K with its movement indicator.
    /// </summary>
    public class RegistroK001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
