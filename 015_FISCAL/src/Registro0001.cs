namespace FISCAL
{
    /// <summary>
    /// Opening line of block 0 with its movement indicator.
    /// </summary>
    public class Registro0001
    {
        public string REG { get; set; }
        public string ND_MOV { get; set; }
    }
}
