namespace FISCAL
{
    /// <summary>
    /// Opening line of block F with its movement indicator.
    /// </summary>
    public class RegistroF001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
