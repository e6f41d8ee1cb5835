/*
 * Collects the card details of one manual card payment in a dialog built entirely in code. The
 * constructor lays out the controls, then loads into the brand list only the brands linked to the
 * given payment method. OK runs Confirma, which closes the dialog only when its checks pass;
 * Cancel or Escape closes it with DialogResult.Cancel. After ShowDialog the caller reads the
 * public controls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;

namespace BLL
{
    /// <summary>
    /// Card details typed by the cashier for a manual card payment: brand (from the brands of the
    /// payment method), NSU and number of instalments. The paid amount and the payment method id
    /// are shown in lblValorPago and lblIdFormaPagto, where the till reads them back.
    /// </summary>
    public class FrmNSU : Form
    {
        /// <summary>
        /// Public so the caller can read the chosen brand, NSU, instalments and the two labels once
        /// the dialog closes.
        /// </summary>
        public ComboBox txtBandeira = new ComboBox();
        public TextBox txtNsu = new TextBox();
        public TextBox txtQuantidadeParcelas = new TextBox();
        public Label lblValorPago = new Label();
        public Label lblIdFormaPagto = new Label();

        public FrmNSU(int IdFormaPagamento, decimal Valor)
        {
            Text = "Dados do Cartão";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 190);
            KeyPreview = true;

            // The id sits in a label that is added but hidden; the amount shows two decimals in
            // the current culture, e.g. 12.5 as 12.50 or 12,50.
            lblIdFormaPagto.Text = IdFormaPagamento.ToString();
            lblIdFormaPagto.Visible = false;
            lblValorPago.Text = Valor.ToString("0.00");
            txtQuantidadeParcelas.Text = "1";
            // DropDownList allows only listed brands, so SelectedValue stays null when the method
            // has no brand.
            txtBandeira.DropDownStyle = ComboBoxStyle.DropDownList;

            Adiciona("Valor", lblValorPago, 12);
            Adiciona("Bandeira", txtBandeira, 44);
            Adiciona("NSU", txtNsu, 76);
            Adiciona("Parcelas", txtQuantidadeParcelas, 108);
            Controls.Add(lblIdFormaPagto);

            // btnOk has no DialogResult of its own: a click, or Enter through AcceptButton, only
            // runs Confirma, and the form stays open until Confirma sets OK.
            Button btnOk = new Button { Text = "OK", Location = new Point(140, 150), Size = new Size(80, 28) };
            Button btnCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(228, 150), Size = new Size(80, 28) };
            btnOk.Click += (s, e) => Confirma();
            Controls.Add(btnOk);
            Controls.Add(btnCancelar);
            AcceptButton = btnOk;
            CancelButton = btnCancelar;

            DataTable bandeiras = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = new SqlCommand(" SELECT BC.bandeira_cartao_id, BC.nome_bandeira FROM forma_pagamento_cartao FC (NOLOCK) " +
                                                   " INNER JOIN bandeira_cartao BC (NOLOCK) ON (BC.bandeira_cartao_id = FC.bandeira_cartao_id) " +
                                                   " WHERE FC.forma_pagamento_id = @forma ORDER BY BC.nome_bandeira", conn))
            {
                cmd.Parameters.Add("@forma", SqlDbType.Int).Value = IdFormaPagamento;
                new SqlDataAdapter(cmd).Fill(bandeiras);
            }
            // The filled table's two columns become the list's value (bandeira_cartao_id) and
            // display text (nome_bandeira).
            txtBandeira.DataSource = bandeiras;
            txtBandeira.ValueMember = "bandeira_cartao_id";
            txtBandeira.DisplayMember = "nome_bandeira";
        }

        /// <summary>
        /// One form row: the caption at x 12, three pixels lower to line up with the control's
        /// text, and the control at x 100, 208 wide, ending at 308 inside the 320-wide client area.
        /// </summary>
        private void Adiciona(string rotulo, Control controle, int y)
        {
            Controls.Add(new Label { Text = rotulo, Location = new Point(12, y + 3), AutoSize = true });
            controle.Location = new Point(100, y);
            controle.Size = new Size(208, 24);
            Controls.Add(controle);
        }

        /// <summary>
        /// Closes with OK only when a brand is chosen, the NSU is filled and the instalments are a
        /// whole number of at least 1.
        /// </summary>
        private void Confirma()
        {
            int parcelas;
            // Checks stop at the first failure: brand, then a non-blank NSU, then instalments that
            // parse as an integer of at least 1, so "0" or "2x" is refused.
            if (txtBandeira.SelectedValue == null)
                MessageBox.Show("Informe a bandeira do cartão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (txtNsu.Text.Trim() == "")
                MessageBox.Show("Informe o NSU!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (!int.TryParse(txtQuantidadeParcelas.Text, out parcelas) || parcelas < 1)
                MessageBox.Show("Informe a quantidade de parcelas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
                DialogResult = DialogResult.OK;
        }
    }
}
