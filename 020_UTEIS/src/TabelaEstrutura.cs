namespace UTEIS
{
    /// <summary>
    /// Structure of one table column as the database reports it (UteisForms.RetornadaDadosEstruturaTabala);
    /// Tipo is the data type name in upper case, e.g. "VARCHAR" or "INT".
    /// </summary>
    public class TabelaEstrutura
    {
        public string Tipo { get; set; }
    }
}
