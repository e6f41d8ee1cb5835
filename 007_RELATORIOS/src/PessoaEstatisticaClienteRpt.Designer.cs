namespace RELATORIOS
{
    partial class PessoaEstatisticaClienteRpt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rptPessoaEstatisticaCliente = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rptPessoaEstatisticaCliente
            // 
            this.rptPessoaEstatisticaCliente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rptPessoaEstatisticaCliente.Location = new System.Drawing.Point(0, 0);
            this.rptPessoaEstatisticaCliente.Name = "rptPessoaEstatisticaCliente";
            this.rptPessoaEstatisticaCliente.Size = new System.Drawing.Size(528, 520);
            this.rptPessoaEstatisticaCliente.TabIndex = 1;
            // 
            // PessoaEstatisticaClienteRpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 520);
            this.Controls.Add(this.rptPessoaEstatisticaCliente);
            this.Name = "PessoaEstatisticaClienteRpt";
            this.Text = "PessoaEstatisticaClienteRpt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PessoaEstatisticaClienteRpt_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer rptPessoaEstatisticaCliente;
    }
}
