/*
 * Builds a dialog with a movement-id box, preset to the id passed in or empty, and a quantity box.
 * Confirm closes with OK only when the movement id is empty or an integer and the quantity is
 * above zero. Any other way of closing sets the quantity text to 0 in FormClosing, which the
 * caller reads as a cancelled item. The two input controls are public so the caller can read them
 * after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDV
{
    /// <summary>
    /// Produto controlado (ANVISA/SNGPC) na pré-venda: pede a quantidade e o movimento SNGPC
    /// (receita/lote) a que a venda se liga. Quem chama lê ctl_quantidade.Value e
    /// ctl_sngpc_movimento_id.Text; fechar sem confirmar deixa a quantidade em 0 e o item não é salvo.
    /// </summary>
    public class FrmVendaSNGPC : Form
    {
        public MaskedNumber.MaskedNumber ctl_quantidade;
        public TextBox ctl_sngpc_movimento_id;
        private Button btnConfirmar;
        private Button btnCancelar;

        public FrmVendaSNGPC(string IdPreVenda, string IdProduto, string IdMovimentoSNGPC)
        {
            Text = "Venda de Produto Controlado - Pré-Venda " + IdPreVenda;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 150);
            Controls.Add(new Label { Text = "Produto: " + IdProduto, Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Movimento SNGPC", Location = new Point(12, 44), AutoSize = true });
            Controls.Add(new Label { Text = "Quantidade", Location = new Point(12, 76), AutoSize = true });
            // A null movement id shows as empty.
            ctl_sngpc_movimento_id = new TextBox { Name = "ctl_sngpc_movimento_id", Location = new Point(140, 40), Width = 100, Text = IdMovimentoSNGPC ?? "" };
            ctl_quantidade = new MaskedNumber.MaskedNumber { Name = "ctl_quantidade", Location = new Point(140, 72), Width = 100 };
            btnConfirmar = new Button { Name = "btnConfirmar", Text = "Confirmar", Location = new Point(170, 110), Width = 85 };
            btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(260, 110), Width = 85, DialogResult = DialogResult.Cancel };
            btnConfirmar.Click += btnConfirmar_Click;
            // Runs on every close; only a close after a successful Confirm keeps the typed
            // quantity.
            FormClosing += (s, e) => { if (DialogResult != DialogResult.OK) ctl_quantidade.Text = "0"; };
            Controls.AddRange(new Control[] { ctl_sngpc_movimento_id, ctl_quantidade, btnConfirmar, btnCancelar });
            AcceptButton = btnConfirmar;
        }

        /// <summary>
        /// Validation order is movement id, then quantity; each failure focuses the field and keeps
        /// the dialog open.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // The caller converts the movement id to int when it is not empty.
            if (ctl_sngpc_movimento_id.Text.Trim() != "" && !int.TryParse(ctl_sngpc_movimento_id.Text.Trim(), out _))
            {
                MessageBox.Show("Movimento SNGPC inválido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_sngpc_movimento_id.Focus();
                return;
            }
            // Zero and negatives are refused, so OK is never returned with a quantity of zero or
            // less.
            if (ctl_quantidade.Value <= 0)
            {
                MessageBox.Show("Informe a quantidade.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_quantidade.Focus();
                return;
            }
            // Trimmed so the caller gets the digits alone, e.g. " 42 " passes the check above and
            // comes back as "42", while "4a" is refused.
            ctl_sngpc_movimento_id.Text = ctl_sngpc_movimento_id.Text.Trim();
            // Closes the modal dialog; FormClosing then sees OK and keeps the quantity.
            DialogResult = DialogResult.OK;
        }
    }
}
