namespace FISCAL
{
    /// <summary>
    /// Opening line of block C with its movement indicator.
    /// </summary>
    public class RegistroC001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
