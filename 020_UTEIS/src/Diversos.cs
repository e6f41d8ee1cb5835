namespace UTEIS
{
    /// <summary>
    /// Miscellaneous helpers imported with "using static" by 028 FrmFechamentoConta; every helper
    /// that screen calls is reached through its own class (UteisForms, ...), so none is declared here.
    /// </summary>
    public static class Diversos
    {
    }
}
