// Asks for the due date of a utility-bill entry note (FrmNfEntradaDetalhe.FinalizarNota reads ctl_data_inicial
// after the dialog and stops when it holds no valid date, so leaving without confirming clears it).
using System;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmNfEntradaVencimento : Form
    {
        public MaskedTextBox ctl_data_inicial;
        private Label lbl_data_inicial;
        private Button btnConfirmar;
        private Button btnSair;
        /// <summary>
        /// Set only by a date that parses on confirm; FrmNfEntradaVencimento_FormClosing reads it
        /// to decide whether the typed date survives the close.
        /// </summary>
        private bool confirmado;

        public FrmNfEntradaVencimento()
        {
            InitializeComponent();
            // The dialog opens on today's date, written day first to fit the 00/00/0000 mask.
            ctl_data_inicial.Text = DateTime.Today.ToString("dd/MM/yyyy");
        }

        private void InitializeComponent()
        {
            this.lbl_data_inicial = new Label();
            this.ctl_data_inicial = new MaskedTextBox();
            this.btnConfirmar = new Button();
            this.btnSair = new Button();
            this.SuspendLayout();
            this.lbl_data_inicial.AutoSize = true;
            this.lbl_data_inicial.Location = new System.Drawing.Point(12, 18);
            this.lbl_data_inicial.Text = "Data de Vencimento";
            this.ctl_data_inicial.Location = new System.Drawing.Point(130, 15);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(90, 20);
            this.btnConfirmar.Location = new System.Drawing.Point(40, 50);
            this.btnConfirmar.Size = new System.Drawing.Size(90, 26);
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.btnSair.Location = new System.Drawing.Point(140, 50);
            this.btnSair.Size = new System.Drawing.Size(90, 26);
            this.btnSair.Text = "Sair";
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.AcceptButton = this.btnConfirmar;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(250, 90);
            this.Controls.AddRange(new Control[] { this.lbl_data_inicial, this.ctl_data_inicial, this.btnConfirmar, this.btnSair });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNfEntradaVencimento";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vencimento";
            this.FormClosing += new FormClosingEventHandler(this.FrmNfEntradaVencimento_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            DateTime d;
            // An empty or half-filled mask fails to parse, so the dialog stays open with focus
            // back on the date.
            if (!DateTime.TryParse(ctl_data_inicial.Text, out d))
            {
                MessageBox.Show("Data de Vencimento inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ctl_data_inicial.Focus();
                return;
            }
            confirmado = true;
            // Setting DialogResult closes the modal dialog, so FormClosing runs after confirmado
            // is already true.
            DialogResult = DialogResult.OK;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmNfEntradaVencimento_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close that was not confirmed empties the date: Sair, Esc through CancelButton,
            // or the title-bar close button.
            if (!confirmado)
                ctl_data_inicial.Text = "";
        }
    }
}
