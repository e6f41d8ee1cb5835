namespace FISCAL
{
    /// <summary>
    /// Opening line of block 9 with its movement indicator.
    /// </summary>
    public class Registro9001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
