namespace RETAGUARDA
{
    /// <summary>
    /// "Baixa de boletos do banco", opened from the FINANCEIRO menu and the main window's button: the bank
    /// slips are settled from the bank's return files in FINANCEIRO's boleto manager, so this is that screen, as
    /// FrmGeraRemessaRetorno opens it: behind the boleto module check.
    /// </summary>
    public class FrmBaixarBoleto : FINANCEIRO.FrmGeraRemessaRetorno
    {
    }
}
