/*
 * Asks for a discount over the given total as a percentage or an amount, and returns it only as a
 * percentage in percentual_desconto. Leaving either field recalculates the other when the total is
 * positive. Confirm accepts only a result strictly between 0 and 100.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FINANCEIRO
{
    /// <summary>
    /// Pergunta o desconto a conceder sobre todos os títulos selecionados no recebimento (Ctrl+R em
    /// FrmContasReceberDetalhe): em percentual ou em valor sobre o total recebido; o valor é
    /// convertido no percentual equivalente. Fechada sem confirmar, percentual_desconto fica 0.
    /// </summary>
    public class FrmDescontoFinanceiro : Form
    {
        public decimal percentual_desconto;
        private readonly decimal total;
        private MaskedNumber.MaskedNumber txtPercentual, txtValor;

        public FrmDescontoFinanceiro(decimal Total)
        {
            total = Total;
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the two fields in step when each one loses focus. With a total of 200, entering
        /// 10% fills 20.00, and entering 30.00 fills 15.0000%.
        /// </summary>
        private void InitializeComponent()
        {
            Controls.Add(new Label { Text = "Total: " + total.ToString("N2"), Location = new Point(12, 12), AutoSize = true });
            txtPercentual = CamposTela.Campo(this, "percentual_desconto", "Desconto (%)", CamposTela.Valor(), 0, 40, 90);
            txtValor = CamposTela.Campo(this, "valor_desconto", "Desconto (R$)", CamposTela.Valor(), 0, 68, 90);
            txtPercentual.Leave += (s, e) => { if (total > 0) txtValor.Text = Math.Round(total * txtPercentual.Value / 100, 2).ToString("N2"); };
            txtValor.Leave += (s, e) => { if (total > 0) txtPercentual.Text = (txtValor.Value * 100 / total).ToString("N4"); };
            Button confirmar = new Button { Text = "&Confirmar", Location = new Point(40, 104), Size = new Size(90, 30) };
            Button cancelar = new Button { Text = "C&ancelar", Location = new Point(140, 104), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            confirmar.Click += btnConfirmar_Click;
            Controls.Add(confirmar);
            Controls.Add(cancelar);
            AcceptButton = confirmar;
            CancelButton = cancelar;
            ClientSize = new Size(280, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmDescontoFinanceiro";
            Text = "Desconto Financeiro";
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            decimal percentual = txtPercentual.Value;
            // A percentage of zero or less falls back to the amount: 50.00 over a total of 400
            // gives 12.5.
            if (percentual <= 0 && txtValor.Value > 0 && total > 0) percentual = txtValor.Value * 100 / total;
            // 100% or more is rejected along with zero, because a discount equal to the whole
            // total is refused.
            if (percentual <= 0 || percentual >= 100)
            {
                MessageBox.Show("Informe um desconto maior que zero e menor que o total!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            percentual_desconto = percentual;
            DialogResult = DialogResult.OK;
        }
    }
}
