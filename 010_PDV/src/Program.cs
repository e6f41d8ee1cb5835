using System;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace PDV
{
	static class Program
	{
		/// <summary>
		/// Ponto de entrada principal do aplicativo: o login, que abre o FrmPrincipal.
		/// </summary>
		[STAThread]
		static void Main()
		{
			string LogPdv = Application.StartupPath + @"\LogErros.txt";

			// Must precede creating any form, or WinForms throws.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += (sender, e) =>
				UteisForms.ArquivoLog(LogPdv, "Main() erro = " + String.Format("[ThreadException] {0} - {1}\n{2}\n", DateTime.Now, e.Exception.Message, e.Exception.StackTrace));
			AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
			{
				Exception ex = e.ExceptionObject as Exception;
				UteisForms.ArquivoLog(LogPdv, "Main() erro = " + String.Format("[UnhandledException] {0} - {1}\n{2}\n", DateTime.Now, ex?.Message, ex?.StackTrace));
			};

			ConexaoSql.SetarConexao = "1";

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FrmLoginAcesso(false));
		}
	}
}
