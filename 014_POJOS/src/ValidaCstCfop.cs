namespace POJOS
{
    /// <summary>
    /// Allowed CST and CFOP pair used to validate notes.
    /// </summary>
    public class ValidaCstCfop
    {
        public string cod_cst { get; set; }
        public string tipo { get; set; }
        public string cfop { get; set; }
        public int validacaocstcfop_id { get; set; }
    }
}
