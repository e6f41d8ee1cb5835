/*
 * Builds a full-screen, borderless, dark form with a message label docked at the top and a large
 * input box docked at the bottom. Both controls are public fields, so the calling code sets the
 * message and reads the typed input itself. Pressing Escape closes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE
{
    public class FrmCorrespondenteBancarioBarras : Form
    {
        public TextBox txtColeta;
        public Label lblMensagemTef;

        public FrmCorrespondenteBancarioBarras()
        {
            Text = "Correspondente Bancário";
            BackColor = Color.FromArgb(30, 30, 30);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            StartPosition = FormStartPosition.CenterScreen;
            // Lets the form's KeyDown handler see Escape even while txtColeta has focus.
            KeyPreview = true;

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

            KeyDown += (s, e) =>
            {
                // Only Escape is handled here; other keys still go on to the focused control.
                if (e.KeyCode == Keys.Escape)
                    Close();
            };
        }
    }
}
