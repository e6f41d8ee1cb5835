/*
 * Two dialogs for a discount or surcharge. The base form only gathers the two choices and the
 * typed amount. The derived form turns these, when it closes with OK, into a value and a
 * percentage of the given subtotal. Callers read the public radio buttons and txtPercentualValor,
 * or the four decimal fields of the derived form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE
{
    /// <summary>
    /// Discount or surcharge on the current item: choose discount/surcharge and value/percentage, type the amount, Enter confirms.
    /// </summary>
    public class FrmDescontoAcrescimo : Form
    {
        public RadioButton txtDesconto = new RadioButton { Text = "Desconto (D)", Checked = true, Location = new Point(10, 10), AutoSize = true };
        public RadioButton txtAcrescimo = new RadioButton { Text = "Acréscimo (A)", Location = new Point(200, 10), AutoSize = true };
        public RadioButton txtValor = new RadioButton { Text = "Valor (V)", Location = new Point(10, 10), AutoSize = true };
        public RadioButton txtPercentual = new RadioButton { Text = "Percentual (P)", Checked = true, Location = new Point(200, 10), AutoSize = true };
        public MaskedNumber.MaskedNumber txtPercentualValor = new MaskedNumber.MaskedNumber { Location = new Point(10, 100), Width = 200, Font = new Font("Arial", 16F) };

        public FrmDescontoAcrescimo()
        {
            StartPosition = FormStartPosition.CenterParent; KeyPreview = true; Size = new Size(420, 200);
            // Separate panels make two radio groups, so discount/surcharge and value/percentage
            // are chosen independently. The 10,10 positions are relative to each panel.
            var tipo = new Panel { Location = new Point(0, 0), Size = new Size(400, 40) };
            var forma = new Panel { Location = new Point(0, 45), Size = new Size(400, 40) };
            tipo.Controls.AddRange(new Control[] { txtDesconto, txtAcrescimo });
            forma.Controls.AddRange(new Control[] { txtValor, txtPercentual });
            Controls.AddRange(new Control[] { tipo, forma, txtPercentualValor });
            Shown += (s, e) => txtPercentualValor.Focus();
            KeyDown += (s, e) =>
            {
                // An amount of zero or less turns Enter into Cancel. The letter shortcuts work
                // only while Ctrl is held.
                if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; DialogResult = txtPercentualValor.Value > 0 ? DialogResult.OK : DialogResult.Cancel; Close(); }
                else if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.D && e.Control) txtDesconto.Checked = true;
                else if (e.KeyCode == Keys.A && e.Control) txtAcrescimo.Checked = true;
                else if (e.KeyCode == Keys.V && e.Control) txtValor.Checked = true;
                else if (e.KeyCode == Keys.P && e.Control) txtPercentual.Checked = true;
            };
        }
    }

    /// <summary>
    /// Discount or surcharge on the whole coupon: typed as a percentage of the subtotal or as a value; the other one is worked out.
    /// </summary>
    public class FrmDescontoAcrescimoFechamento : FrmDescontoAcrescimo
    {
        public decimal percentual_desconto, percentual_acrescimo, valor_desconto, valor_acrescimo;

        /// <summary>
        /// The base constructor runs first, so its Enter handler sets DialogResult before this
        /// FormClosing handler reads it.
        /// </summary>
        public FrmDescontoAcrescimoFechamento(decimal subTotal)
        {
            Text = "Desconto ou Acréscimo";
            FormClosing += (s, e) =>
            {
                // A result other than OK, or a subtotal of zero or less, leaves all four fields at
                // 0; the subtotal check also keeps the division below from dividing by zero.
                if (DialogResult != DialogResult.OK || subTotal <= 0) return;
                // With a subtotal of 200 and 5 percent, valor is 10.00 and perc is 5. Typing 15 as
                // a value gives perc = 15 * 100 / 200 = 7.5000. Only the pair for the chosen side
                // is set, and the other pair stays 0.
                decimal valor = txtValor.Checked ? txtPercentualValor.Value : Math.Round(subTotal * txtPercentualValor.Value / 100m, 2);
                decimal perc = txtPercentual.Checked ? txtPercentualValor.Value : Math.Round(txtPercentualValor.Value * 100m / subTotal, 4);
                if (txtDesconto.Checked) { valor_desconto = valor; percentual_desconto = perc; }
                else { valor_acrescimo = valor; percentual_acrescimo = perc; }
            };
        }
    }
}
