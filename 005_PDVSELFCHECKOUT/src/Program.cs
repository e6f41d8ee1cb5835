using System;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace PDV_SELFCHECKOUT
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal do aplicativo: o login, que abre a tela de venda do self-checkout.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string LogSelfCheckout = Application.StartupPath + @"\LogErros.txt";

            // Must precede creating any form, or WinForms throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            Application.ThreadException += (sender, e) =>
            {
                UteisForms.ArquivoLog(LogSelfCheckout, "Main() erro = " + String.Format("[ThreadException] {0} - {1}\n{2}\n", DateTime.Now, e.Exception.Message, e.Exception.StackTrace));
            };

            ConexaoSql.SetarConexao = "1";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmLoginAcesso(false));
        }
    }
}
