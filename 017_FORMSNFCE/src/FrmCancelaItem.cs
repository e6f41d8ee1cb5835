/*
 * Modal prompt for cancelling an item. Enter in the text box moves focus to Confirm, and because
 * KeyPreview is on, F12 and Esc press Confirm or Cancel from anywhere on the form. Each button
 * closes the form, and the caller gets OK or Cancel from the buttons' DialogResult values.
 */
using System;
using System.Windows.Forms;

namespace FORMSNFCE
{
    public partial class FrmCancelaItem : Form
    {
        /// <summary>
        /// These are static, so they hold the controls of the most recently constructed instance.
        /// They are assigned only after InitializeComponent has created those controls.
        /// </summary>
        public static Label LblEntrada{ get; set; }
        public static  TextBox TxtEntrada{ get; set; }

        public FrmCancelaItem()
        {
            InitializeComponent();
            LblEntrada = lblEntrada;
            TxtEntrada = txtEntrada;
        }

		private void FrmCancelaItem_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F12)
			{
				botaoConfirma.PerformClick();
			}

			if (e.KeyCode == Keys.Escape)
			{
				botaoCancela.PerformClick();
			}

		}

		private void botaoConfirma_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void botaoCancela_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void txtEntrada_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				botaoConfirma.Focus();
			}

		}
	}
}
