using System;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace CONCENTRADORPDV
{
	static class Program
	{
		/// <summary>
		/// Ponto de entrada principal do aplicativo: a janela da bandeja que importa os pedidos da força de vendas.
		/// </summary>
		[STAThread]
		static void Main()
		{
			string LogConcentrador = Application.StartupPath + @"\LogConcentradorPdvErros.txt";

			// Must precede creating any form, or WinForms throws.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

			Application.ThreadException += (sender, e) =>
			{
				UteisForms.ArquivoLog(LogConcentrador, "Main() erro = " + String.Format("[ThreadException] {0} - {1}\n{2}\n", DateTime.Now, e.Exception.Message, e.Exception.StackTrace));
			};

			AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
			{
				Exception ex = e.ExceptionObject as Exception;
				UteisForms.ArquivoLog(LogConcentrador, "Main() erro = " + String.Format("[UnhandledException] {0} - {1}\n{2}\n", DateTime.Now, ex?.Message, ex?.StackTrace));
			};

			ConexaoSql.SetarConexao = "1";

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// A tray window: off the taskbar before its window exists. Set later, on a minimized
			// window, Mono recreates the window and waits for it to be shown again, which never comes.
			Application.Run(new FrmPrincipal { ShowInTaskbar = false });
		}
	}
}
