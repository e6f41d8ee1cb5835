/*
 * Builds an on-screen keypad of fifteen buttons in rows of three under one text box. Every button
 * shares one click handler, which edits the box's text or closes the dialog with OK or Cancel, and
 * the caller then reads edtDados.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RESTAURANTE
{
    /// <summary>
    /// On-screen numeric keypad for the touch screens: the digits pressed gather in edtDados,
    /// which the caller reads after OK (quantities, table names).
    /// </summary>
    public class FrmTecladoNumerico : Form
    {
        public TextBox edtDados;

        public FrmTecladoNumerico()
        {
            Text = "Teclado";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(228, 300);
            edtDados = new TextBox { Location = new Point(8, 8), Size = new Size(212, 29), Font = new Font("Microsoft Sans Serif", 14F), TextAlign = HorizontalAlignment.Right, Name = "edtDados" };
            Controls.Add(edtDados);
            string[] teclas = { "7", "8", "9", "4", "5", "6", "1", "2", "3", ",", "0", "<", "Limpar", "Cancelar", "OK" };
            for (int i = 0; i < teclas.Length; i++)
            {
                // The grid steps are 72 across and 50 down. For example, i = 13 ("Cancelar") gives
                // column 13 % 3 = 1 and row 13 / 3 = 4, so its corner is at (80, 244).
                Button b = new Button { Text = teclas[i], Location = new Point(8 + (i % 3) * 72, 44 + (i / 3) * 50), Size = new Size(68, 46), Name = "btn" + i };
                b.Click += Tecla_Click;
                Controls.Add(b);
            }
            // Buttons are found by the Name built as "btn" + i, so btn14 is "OK" and btn13 is
            // "Cancelar". Enter and Esc then press them.
            AcceptButton = (Button)Controls["btn14"];
            CancelButton = (Button)Controls["btn13"];
        }

        private void Tecla_Click(object sender, EventArgs e)
        {
            string tecla = ((Button)sender).Text;
            // Setting DialogResult closes a form that was shown modally, with that result.
            if (tecla == "OK") DialogResult = DialogResult.OK;
            else if (tecla == "Cancelar") DialogResult = DialogResult.Cancel;
            else if (tecla == "Limpar") edtDados.Clear();
            else if (tecla == "<") { if (edtDados.Text.Length > 0) edtDados.Text = edtDados.Text.Substring(0, edtDados.Text.Length - 1); }
            else edtDados.Text += tecla;
        }
    }
}
