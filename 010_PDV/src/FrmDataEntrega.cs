/*
 * Asks for a delivery date in a dd/MM/yyyy masked box prefilled with the server's current date,
 * and accepts it only when it is a valid date not earlier than the server's today.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    /// <summary>
    /// Pergunta a data de entrega dos itens da pré-venda marcados para entrega. Quem chama lê
    /// ctl_data_entrega.Text; fechar sem confirmar deixa a data vazia (não é data, nada é gerado).
    /// </summary>
    public class FrmDataEntrega : Form
    {
        public MaskedTextBox ctl_data_entrega;
        private Button btnConfirmar;
        private Button btnCancelar;

        public FrmDataEntrega()
        {
            Text = "Data de Entrega";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 100);
            Controls.Add(new Label { Text = "Data de entrega", Location = new Point(12, 18), AutoSize = true });
            ctl_data_entrega = new MaskedTextBox { Name = "ctl_data_entrega", Mask = "00/00/0000", ValidatingType = typeof(DateTime), Location = new Point(130, 14), Width = 100 };
            // The server's clock supplies the default, the same source the check in
            // btnConfirmar_Click compares against.
            ctl_data_entrega.Text = UteisForms.DataServidor().ToString("dd/MM/yyyy");
            btnConfirmar = new Button { Name = "btnConfirmar", Text = "Confirmar", Location = new Point(110, 60), Width = 85 };
            // Cancelar closes the dialog through its DialogResult, and the FormClosing handler
            // below then clears the date.
            btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(200, 60), Width = 85, DialogResult = DialogResult.Cancel };
            btnConfirmar.Click += btnConfirmar_Click;
            // Any close other than a confirmed one, including the window's close box, leaves the
            // text empty.
            FormClosing += (s, e) => { if (DialogResult != DialogResult.OK) ctl_data_entrega.Text = ""; };
            Controls.AddRange(new Control[] { ctl_data_entrega, btnConfirmar, btnCancelar });
            // Enter runs the same validation as clicking Confirmar.
            AcceptButton = btnConfirmar;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Today's server date passes and any earlier date is rejected; the comparison uses the
            // date part of the server clock, so the time of day does not matter.
            if (!UteisForms.IsDate(ctl_data_entrega.Text) || Convert.ToDateTime(ctl_data_entrega.Text) < UteisForms.DataServidor().Date)
            {
                MessageBox.Show("Data de entrega inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_data_entrega.Focus();
                return;
            }
            // Setting OK closes a dialog shown modally, and FormClosing then keeps the typed date.
            DialogResult = DialogResult.OK;
        }
    }
}
