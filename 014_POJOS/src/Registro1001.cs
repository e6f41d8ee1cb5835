namespace POJOS
{
    /// <summary>
    /// SPED record 1001 (opening of block 1): movement indicator.
    /// </summary>
    public class Registro1001
    {
        public string REG { get; set; }
        public string IND_MOV { get; set; }
    }
}
