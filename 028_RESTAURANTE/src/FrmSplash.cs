using System;
using System.Drawing;
using System.Windows.Forms;

namespace RESTAURANTE
{
    /// <summary>
    /// The window FrmLoginAcesso shows after a login: a plain "loading" window that opens
    /// FrmPrincipal once it is on screen and then closes.
    /// </summary>
    public class FrmSplash : Form
    {
        public FrmSplash()
        {
            Label lblCarregando = new Label { Text = "Carregando o sistema...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(lblCarregando);
            ClientSize = new Size(300, 80);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Name = "FrmSplash";
            Shown += FrmSplash_Shown;
        }

        private void FrmSplash_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            Cursor = Cursors.WaitCursor;
            FrmPrincipal principal = new FrmPrincipal();
            principal.Show();
            Close();
        }
    }
}
