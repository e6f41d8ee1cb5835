using System;
using System.Drawing;
using System.Windows.Forms;
using FORMSSELFCHECKOUT;
using POJOS;
using UTEIS;

namespace PDV_SELFCHECKOUT
{
    /// <summary>
    /// The window FrmLoginAcesso shows after a login: a plain "loading" window that opens the self-checkout's
    /// sale screen (FrmCaixaSelfCheckout) once it is on screen; the program ends when that screen closes.
    /// </summary>
    public class FrmSplash : Form
    {
        public FrmSplash()
        {
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 14F, FontStyle.Bold),
                Text = "Carregando o self-checkout...\n" + UteisEmpresa.NomeEmpresa + "\nOperador: " + ConfigFrenteCaixa.NomeOperador });
            ClientSize = new Size(420, 160);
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
            FrmCaixaSelfCheckout caixa = new FrmCaixaSelfCheckout();
            caixa.FormClosed += (s, e2) => Application.Exit();
            caixa.Show();
            Hide();
        }
    }
}
