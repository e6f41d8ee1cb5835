/*
 * Collects the customer's document, name and e-mail for the NFC-e and checks the document's
 * digits. Callers read the public text boxes after the dialog closes. DialogResult becomes OK only
 * once Confirmar accepts, and txtCpfCnpj then holds digits only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// CPF/CNPJ (and name, e-mail) printed on the NFC-e. Enter checks the document's digits and confirms; Esc leaves it empty.
    /// </summary>
    public class FrmCpfCnpj : Form
    {
        public TextBox txtCpfCnpj = new TextBox();
        public TextBox txtCliente = new TextBox();
        public TextBox txtEmail = new TextBox();
        public TextBox ctl_pessoa_id = new TextBox { Visible = false };

        public FrmCpfCnpj()
        {
            Text = "CPF / CNPJ"; StartPosition = FormStartPosition.CenterParent; KeyPreview = true; Size = new Size(440, 260);
            int y = 10;
            foreach (var par in new[] { Tuple.Create("CPF/CNPJ:", txtCpfCnpj), Tuple.Create("Nome:", txtCliente), Tuple.Create("E-mail:", txtEmail) })
            {
                Controls.Add(new Label { Text = par.Item1, Location = new Point(10, y + 4), AutoSize = true });
                par.Item2.SetBounds(100, y, 310, 26); Controls.Add(par.Item2); y += 40;
            }
            Controls.Add(ctl_pessoa_id);
            KeyDown += (s, e) =>
            {
                // Esc empties the document, so a caller reading txtCpfCnpj gets an empty string.
                if (e.KeyCode == Keys.Escape) { txtCpfCnpj.Text = ""; Close(); }
                else if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; Confirmar(); }
            };
        }

        private void Confirmar()
        {
            // Only digits are kept, so "123.456.789-09" becomes 11 digits and goes to validaCpf.
            // Fourteen digits go to validaCnpj. Any other length, empty included, is rejected, so
            // Esc is the only way out without a document.
            string doc = new string(Array.FindAll(txtCpfCnpj.Text.ToCharArray(), char.IsDigit));
            bool ok = doc.Length == 11 ? UteisForms.validaCpf(doc) : doc.Length == 14 && UteisForms.validaCnpj(doc);
            if (!ok)
            {
                MessageBox.Show("CPF/CNPJ inválido !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            txtCpfCnpj.Text = doc;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
