/*
 * Fills a list with the option strings it is given and mirrors the picked option's code into
 * txtColeta. It records 0 or -1 in the shared ConfigFrenteCaixa.RetornoColetaTef before closing,
 * so the caller reads both that value and txtColeta once the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using POJOS;

namespace FORMSNFCE
{
    /// <summary>
    /// TEF menu and data-entry dialog shown by CliSitefAPI: lists the options the library sent ("1:Crédito;2:Débito"),
    /// and returns in txtColeta what the operator picked or typed. Enter confirms (ConfigFrenteCaixa.RetornoColetaTef = 0),
    /// Esc aborts the flow (-1).
    /// </summary>
    public class FrmMenuTef : Form
    {
        public Label lblMensagemTef = new Label { Dock = DockStyle.Top, Height = 48, Font = new Font("Arial", 12F, FontStyle.Bold) };
        public TextBox txtColeta = new TextBox { Dock = DockStyle.Bottom, Font = new Font("Arial", 14F) };
        private ListBox lstOpcoes = new ListBox { Dock = DockStyle.Fill, Font = new Font("Arial", 12F) };

        public FrmMenuTef(string[] opcoes)
        {
            Text = "TEF";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(480, 360);
            KeyPreview = true;
            // Options are trimmed, and empty entries, such as the one a trailing ";" would leave,
            // are skipped.
            foreach (string op in opcoes)
                if (op.Trim() != "") lstOpcoes.Items.Add(op.Trim());
            Controls.Add(lstOpcoes);
            Controls.Add(txtColeta);
            Controls.Add(lblMensagemTef);
            lstOpcoes.SelectedIndexChanged += (s, e) =>
            {
                string op = Convert.ToString(lstOpcoes.SelectedItem);
                // Only the code before the first colon goes into txtColeta: "1:Crédito" gives "1".
                // An option without a colon is copied whole.
                txtColeta.Text = op.Contains(":") ? op.Substring(0, op.IndexOf(':')) : op;
            };
            // Double-click confirms with whatever txtColeta holds at that moment.
            lstOpcoes.DoubleClick += (s, e) => Fechar(0);
            // The focus starts in txtColeta, so free-text prompts can be typed without clicking.
            Shown += (s, e) => txtColeta.Focus();
            KeyDown += (s, e) =>
            {
                // Enter always confirms, even with an empty txtColeta. Esc empties txtColeta
                // before returning -1.
                if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; Fechar(0); }
                else if (e.KeyCode == Keys.Escape) { txtColeta.Text = ""; Fechar(-1); }
            };
        }

        private void Fechar(int retorno)
        {
            ConfigFrenteCaixa.RetornoColetaTef = retorno;
            Close();
        }
    }
}
