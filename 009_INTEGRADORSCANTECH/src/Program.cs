using DB; 
using System; 
using System.Windows.Forms;

namespace INTEGRADOR_SCANTECH
{
    static class Program
    {
        /// <summary>
        /// O ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {

            //--- Setar o tipo de conexão--//
            ConexaoSql.SetarConexao = "1";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The connection type has to be set before this, because the form's field initializer
            // already constructs a ConexaoSql.
            Application.Run(new FrmPrincipal());

        }
    }
}
