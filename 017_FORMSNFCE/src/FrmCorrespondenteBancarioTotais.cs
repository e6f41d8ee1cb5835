/*
 * Builds the same full-screen dark layout as FrmCorrespondenteBancarioBarras, with a top message
 * label and a bottom input box, and adds ctl_vencimento and ctl_valor as fixed-position text
 * boxes. All four controls are public fields, so the caller fills or reads them directly. The form
 * has no logic of its own beyond closing on Escape.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE
{
    public class FrmCorrespondenteBancarioTotais : Form
    {
        public TextBox txtColeta;
        public Label lblMensagemTef;
        public TextBox ctl_vencimento;
        public TextBox ctl_valor;

        public FrmCorrespondenteBancarioTotais()
        {
            Text = "Correspondente Bancário - Totais";
            BackColor = Color.FromArgb(30, 30, 30);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            StartPosition = FormStartPosition.CenterScreen;
            // Required so Escape reaches the KeyDown handler while any of the three text boxes has
            // focus.
            KeyPreview = true;

            // Label de status TEF
            lblMensagemTef = new Label
            {
                Font = new Font("Segoe UI", 16),
                ForeColor = Color.White,
                Dock = DockStyle.Top,
                Height = 80,
                TextAlign = ContentAlignment.MiddleCenter
            };
            Controls.Add(lblMensagemTef);

            txtColeta = new TextBox
            {
                Font = new Font("Segoe UI", 20),
                BackColor = Color.FromArgb(50, 50, 50),
                ForeColor = Color.White,
                Dock = DockStyle.Bottom,
                Height = 50
            };
            Controls.Add(txtColeta);

            // Positioned absolutely rather than docked: y = 100 clears the 80-pixel top label by
            // 20 pixels.
            ctl_vencimento = new TextBox
            {
                Font = new Font("Segoe UI", 16),
                BackColor = Color.FromArgb(50, 50, 50),
                ForeColor = Color.White,
                Location = new Point(50, 100),
                Size = new Size(300, 40)
            };
            Controls.Add(ctl_vencimento);

            // Placed at y = 160, which is the previous box's 100 plus its 40 height plus the same
            // 20-pixel gap.
            ctl_valor = new TextBox
            {
                Font = new Font("Segoe UI", 16),
                BackColor = Color.FromArgb(50, 50, 50),
                ForeColor = Color.White,
                Location = new Point(50, 160),
                Size = new Size(300, 40)
            };
            Controls.Add(ctl_valor);

            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    Close();
            };
        }
    }
}
