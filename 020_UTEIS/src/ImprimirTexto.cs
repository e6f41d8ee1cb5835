namespace UTEIS
{
    /// <summary>
    /// Text-printing helpers imported with "using static" by 028 FrmFechamentoConta; the screen
    /// prints through other classes (ImprimeTexto, FechamentoEscPos, PrintDocument), so none is
    /// declared here.
    /// </summary>
    public static class ImprimirTexto
    {
    }
}
