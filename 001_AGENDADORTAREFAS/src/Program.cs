/*
 * Starts the Windows Forms app: it builds a per-day log path, sends UI-thread and other unhandled
 * exceptions to that log, sets the SQL connection, then runs the main form until it closes.
 */
using System;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace AGENDADORTAREFAS
{
	static class Program
	{
		/// <summary>
		/// Ponto de entrada principal do aplicativo.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Takes the first ten characters of the server date's text and drops the slashes, so
			// each day gets its own file.
			string LogAgendador = Application.StartupPath + @"\log_dia\LogAgendador-" + UteisForms.DataServidorSistema().ToString().Substring(0,10).Replace("/","") + ".txt";

			// Sends UI-thread exceptions to ThreadException instead of the default error dialog.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

			Application.ThreadException += (sender, e) =>
			{
				UteisForms.ArquivoLog(LogAgendador, "Main() erro = " + String.Format("[ThreadException] {0} - {1}\n{2}\n", DateTime.Now, e.Exception.Message, e.Exception.StackTrace));
			};

			AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
			{
				Exception ex = e.ExceptionObject as Exception;
				UteisForms.ArquivoLog(LogAgendador, "Main() erro = " + String.Format("[UnhandledException] {0} - {1}\n{2}\n", DateTime.Now, ex?.Message, ex?.StackTrace));
			};

			ConexaoSql.SetarConexao = "1";

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FrmPrincipal());
		}
	}
}
