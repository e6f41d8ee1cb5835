/*
 * Declares two static fields that all instances of this form share.
 */
namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : System.Windows.Forms.Form
    {
        /// <summary>
        /// Allocated once, at 20000 bytes, when the type is initialized.
        /// </summary>
        private static byte[] _recebido = new byte[20000];
        private static POJOS.ContaBancaria rmContaBancaria = null;
    }
}
