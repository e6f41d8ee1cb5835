using System;
using System.Windows.Forms;

namespace ACBrConfig
{
    /// <summary>
    /// Shows a wait form (e.g. FrmWait) while a long ACBr operation runs on the calling thread,
    /// and closes it afterwards. Only one wait form is open at a time.
    /// </summary>
    public class SplashScreenManager
    {
        static Form formulario;

        public static SplashScreenManager Default { get; } = new SplashScreenManager();

        /// <summary>Opens a T; with lancarErro true, opening one while another is open throws.</summary>
        public static void Show<T>(bool lancarErro = false) where T : Form, new()
        {
            if (formulario != null && !formulario.IsDisposed)
            {
                if (lancarErro) throw new InvalidOperationException("A tela de espera já está aberta.");
                return;
            }
            formulario = new T { StartPosition = FormStartPosition.CenterScreen, TopMost = true, ShowInTaskbar = false };
            formulario.Show();
            Application.DoEvents();
        }

        /// <summary>Closes the open wait form; with lancarErro true, closing when none is open throws.</summary>
        public static void Close(bool lancarErro = false)
        {
            if (formulario == null || formulario.IsDisposed)
            {
                if (lancarErro) throw new InvalidOperationException("Nenhuma tela de espera aberta.");
                return;
            }
            formulario.Close();
            formulario.Dispose();
            formulario = null;
        }

        /// <summary>Changes the text the open wait form shows.</summary>
        public void ShowInfo(SplashInfo info, string texto)
        {
            if (formulario is FrmWait espera && !espera.IsDisposed && info == SplashInfo.WaitCaption) espera.Legenda = texto;
            else if (formulario != null && !formulario.IsDisposed) formulario.Text = texto;
            Application.DoEvents();
        }
    }
}
