using System;
using System.Windows.Forms;
using FORMSNFCE;

namespace NFCE
{
    static class Program
    {
        /// <summary>
        /// NFC-e till: operator login, then the splash that opens FORMSNFCE.FrmCaixa.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The login's field initializers already read the server clock, so the connection is chosen first.
            DB.ConexaoSql.SetarConexao = "1";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmLoginAcesso(false));
        }
    }
}
