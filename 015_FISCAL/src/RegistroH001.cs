namespace FISCAL
{
    /// <summary>
    /// Opening line of block H with its movement indicator.
    /// </summary>
    public class RegistroH001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
