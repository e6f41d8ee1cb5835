namespace INTEGRACOES.PelteZo.Forms
{
    partial class ExemploConsumoPelteZo
    {
        private System.Windows.Forms.TextBox txtUrl, txtAud, txtLogin, txtSenha,
            txtCode, txtEan, txtLote, txtPosicao, txtLog;
        private System.Windows.Forms.Button btnAutenticar, btnConsultarLote, btnBuscarLote,
            btnConfirmarLote, btnGetByCode, btnGetByEan, btnEnviarExemplo;
    }
}
