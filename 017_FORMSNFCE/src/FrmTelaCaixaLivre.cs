using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// "Caixa livre" screen shown between sales when the system asks for it (tela_caixa_livre); any key returns to the till.
    /// </summary>
    public class FrmTelaCaixaLivre : Form
    {
        public FrmTelaCaixaLivre()
        {
            FormBorderStyle = FormBorderStyle.None; WindowState = FormWindowState.Maximized; KeyPreview = true; BackColor = Color.DarkGreen;
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White,
                Font = new Font("Arial", 48F, FontStyle.Bold), Text = "CAIXA LIVRE\n" + UteisEmpresa.NomeEmpresa });
            KeyDown += (s, e) => Close();
            Click += (s, e) => Close();
            Controls[0].Click += (s, e) => Close();
        }
    }
}
