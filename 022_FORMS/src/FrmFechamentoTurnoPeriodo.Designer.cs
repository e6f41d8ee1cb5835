namespace FORMS
{
    partial class FrmFechamentoTurnoPeriodo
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
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 80);
            this.panel1.Size = new System.Drawing.Size(273, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.TabIndex = 4;
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(273, 65);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(174, 9);
            this.btnSair.TabIndex = 5;
            // 
            // FrmFechamentoTurnoPeriodo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 136);
            this.Name = "FrmFechamentoTurnoPeriodo";
            this.Text = "Fechamento Turno - Período";
            this.Load += new System.EventHandler(this.FrmFechamentoTurnoPeriodo_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
