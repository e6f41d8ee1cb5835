namespace FISCAL
{
    /// <summary>
    /// Opening line of block E with its movement indicator.
    /// </summary>
    public class RegistroE001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
