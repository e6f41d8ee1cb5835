namespace FORMSNFCE
{
    /// <summary>
    /// Cash movement types (caixa_movimento.tipo) as FrmCaixaAbertura, FrmAberturaTurno and FrmSangriaSuprimentoRecebimento record them.
    /// </summary>
    public enum EnumTiposDocumento
    {
        SUPRIMENTO = 1,
        ABERTURA = 2,
        SANGRIA = 3,
        RECEBIMENTO = 4,
        DEVOLUCAO = 10
    }
}
