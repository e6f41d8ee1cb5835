using System;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Start-up screen shown after the login while the till loads; it opens FrmCaixa and ends the program when the till closes.
    /// </summary>
    public class FrmSplash : Form
    {
        public FrmSplash()
        {
            StartPosition = FormStartPosition.CenterScreen; FormBorderStyle = FormBorderStyle.None; ClientSize = new Size(420, 160);
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Arial", 14F, FontStyle.Bold),
                Text = "Carregando o caixa...\n" + UteisEmpresa.NomeEmpresa + "\nOperador: " + ConfigFrenteCaixa.NomeOperador });
            Shown += (s, e) =>
            {
                Refresh();
                FrmCaixa caixa = new FrmCaixa();
                caixa.FormClosed += (s2, e2) => Application.Exit();
                caixa.Show();
                Hide();
            };
        }
    }
}
