/*
 * Entry point that selects database connection "1" through ConexaoSql.SetarConexao before any form
 * code runs, then runs FrmPrincipal's message loop until Application.Exit is called.
 */
using System;
using System.Windows.Forms;
using UTEIS;

namespace CARGARAPIDA
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string ArquivoNotasErro = Application.StartupPath + @"\LogCargaRapidaErros.txt";
            string ArquivoDiamante = Application.StartupPath + @"\Diamante NFCe.exe.config";
            string ArquivoProgramaConfig = Application.StartupPath + @"\CARGARAPIDA.exe.config";

            // The form's connection switches always return to this same value.
            DB.ConexaoSql.SetarConexao = "1";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmPrincipal());


        }
    }
}
