using FORMS;

namespace RETAGUARDA
{
    /// <summary>
    /// The backup notice FrmPrincipal_Load shows (no backup record, or the last one overdue): the
    /// same red message window as FORMS.FrmMensagemProduto, with its own title.
    /// </summary>
    public class FrmMensagemBackup : FrmMensagemProduto
    {
        public FrmMensagemBackup(string Mensagem, string Tipo) : base(Mensagem, Tipo)
        {
            Name = "FrmMensagemBackup";
            Text = "Backup (Cópia de Segurança)";
        }
    }
}
