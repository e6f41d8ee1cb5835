/*
 * Modal prompt for an amount paid, which the caller reads from the internal txtValorPago. Confirma
 * and Cancela carry DialogResult OK and Cancel, so ShowDialog returns the choice. KeyPreview lets
 * the form's KeyDown map F12 to Confirma and Escape to Cancela from any control, and Enter in the
 * amount box also confirms.
 */
using System;
using System.Windows.Forms;
using MaskedNumber;

namespace FINANCEIRO
{
    public class FrmInformarValorPago : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbCodigo;
        private System.Windows.Forms.Button botaoCancela;
        private System.Windows.Forms.Button botaoConfirma;
        /// <summary>
        /// Internal so code in the same assembly can read the typed value after the dialog closes.
        /// </summary>
        internal MaskedNumber.MaskedNumber txtValorPago;

        public FrmInformarValorPago()
        {
            InitializeComponent();
        }

        private void botaoCancela_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void botaoConfirma_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmPesquisaClienteMigracao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
            {
                this.botaoConfirma.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.botaoCancela.PerformClick();
            }
        }

        private void txtValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.botaoConfirma.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbCodigo = new System.Windows.Forms.GroupBox();
            this.botaoCancela = new System.Windows.Forms.Button();
            this.botaoConfirma = new System.Windows.Forms.Button();
            this.txtValorPago = new MaskedNumber.MaskedNumber();
            this.gbCodigo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCodigo
            // 
            this.gbCodigo.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.gbCodigo.Controls.Add(this.txtValorPago);
            this.gbCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCodigo.Location = new System.Drawing.Point(69, 23);
            this.gbCodigo.Name = "gbCodigo";
            this.gbCodigo.Size = new System.Drawing.Size(192, 60);
            this.gbCodigo.TabIndex = 133;
            this.gbCodigo.TabStop = false;
            this.gbCodigo.Text = "Valor Pago:";
            // 
            // botaoCancela
            // 
            this.botaoCancela.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.botaoCancela.Font = new System.Drawing.Font("Tahoma", 8F);
            this.botaoCancela.ForeColor = System.Drawing.Color.Black;
            this.botaoCancela.Location = new System.Drawing.Point(199, 102);
            this.botaoCancela.Name = "botaoCancela";
            this.botaoCancela.Size = new System.Drawing.Size(120, 25);
            this.botaoCancela.TabIndex = 136;
            this.botaoCancela.Text = "Ca&ncela (ESC)";
            this.botaoCancela.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.botaoCancela.Click += new System.EventHandler(this.botaoCancela_Click);
            // 
            // botaoConfirma
            // 
            this.botaoConfirma.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.botaoConfirma.Font = new System.Drawing.Font("Tahoma", 8F);
            this.botaoConfirma.ForeColor = System.Drawing.Color.Black;
            this.botaoConfirma.Location = new System.Drawing.Point(30, 102);
            this.botaoConfirma.Name = "botaoConfirma";
            this.botaoConfirma.Size = new System.Drawing.Size(120, 25);
            this.botaoConfirma.TabIndex = 135;
            this.botaoConfirma.Text = "&Confirma (F12)";
            this.botaoConfirma.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.botaoConfirma.Click += new System.EventHandler(this.botaoConfirma_Click);
            // 
            // txtValorPago
            // 
            this.txtValorPago.CustomFormat = "0:0";
            this.txtValorPago.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorPago.Format = MaskedNumberFormat.Currency;
            this.txtValorPago.Location = new System.Drawing.Point(41, 22);
            this.txtValorPago.Name = "txtValorPago";
            this.txtValorPago.Size = new System.Drawing.Size(111, 26);
            this.txtValorPago.TabIndex = 2;
            this.txtValorPago.Text = "0,00";
            this.txtValorPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorPago.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValorPago_KeyDown);
            // 
            // FrmInformarValorPago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(350, 147);
            this.ControlBox = false;
            this.Controls.Add(this.botaoCancela);
            this.Controls.Add(this.botaoConfirma);
            this.Controls.Add(this.gbCodigo);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmInformarValorPago";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPesquisaClienteMigracao_KeyDown);
            this.gbCodigo.ResumeLayout(false);
            this.gbCodigo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
