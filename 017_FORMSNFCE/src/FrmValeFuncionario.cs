namespace FORMSNFCE
{
    /// <summary>
    /// F11: employee voucher paid from the till's cash, i.e. the cash-movement screen opened on its SANGRIA (cash out) operation.
    /// </summary>
    public class FrmValeFuncionario : FrmSangriaSuprimentoRecebimento
    {
        public FrmValeFuncionario()
        {
            Text = "Vale Funcionário";
            Load += (s, e) => txtOperacao.SelectedItem = "SANGRIA";
        }
    }
}
