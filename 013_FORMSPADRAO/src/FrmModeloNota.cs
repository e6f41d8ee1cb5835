/*
 * Builds a small fixed dialog in code with three radio buttons and OK/Cancel. The radio fields are
 * public, so the code that opened it can see which one is checked once the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FORMSPADRAO
{
    /// <summary>
    /// Asks which fiscal document model a sale is issued as (01, 55 or 65), starting on the one
    /// named ("Modelo 65"); the caller reads the checked option after OK.
    /// </summary>
    public class FrmModeloNota : Form
    {
        public RadioButton ctl_modelo_01, ctl_modelo_55, ctl_modelo_65;

        public FrmModeloNota(string ModeloPadrao)
        {
            Text = "Modelo da Nota"; StartPosition = FormStartPosition.CenterScreen; FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false; ClientSize = new Size(260, 150);
            ctl_modelo_01 = new RadioButton { Name = "ctl_modelo_01", Text = "Modelo 01", Location = new Point(20, 15), AutoSize = true };
            ctl_modelo_55 = new RadioButton { Name = "ctl_modelo_55", Text = "Modelo 55", Location = new Point(20, 45), AutoSize = true };
            ctl_modelo_65 = new RadioButton { Name = "ctl_modelo_65", Text = "Modelo 65", Location = new Point(20, 75), AutoSize = true };
            // Only the button whose Text equals ModeloPadrao exactly, such as "Modelo 55", starts
            // checked; any other value leaves all three unchecked.
            foreach (RadioButton r in new[] { ctl_modelo_01, ctl_modelo_55, ctl_modelo_65 }) { r.Checked = r.Text == ModeloPadrao; Controls.Add(r); }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 110) };
            Button cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(170, 110) };
            // Enter presses OK and Esc presses Cancel. When the form is shown modally, each
            // button's DialogResult closes it.
            Controls.Add(ok); Controls.Add(cancelar); AcceptButton = ok; CancelButton = cancelar;
        }
    }
}
