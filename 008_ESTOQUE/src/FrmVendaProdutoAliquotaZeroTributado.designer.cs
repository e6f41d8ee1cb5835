namespace ESTOQUE
{
    partial class FrmVendaProdutoAliquotaZeroTributado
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_idnota = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 112);
            this.panel1.Size = new System.Drawing.Size(555, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(452, 9);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_idnota);
            this.groupBox1.Location = new System.Drawing.Point(12, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(196, 43);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdNota";
            // 
            // ctl_idnota
            // 
            this.ctl_idnota.Location = new System.Drawing.Point(90, 19);
            this.ctl_idnota.Name = "ctl_idnota";
            this.ctl_idnota.Size = new System.Drawing.Size(100, 20);
            this.ctl_idnota.TabIndex = 17;
            // 
            // FrmVendaProdutoAliquotaZeroTributado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 168);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmVendaProdutoAliquotaZeroTributado";
            this.Text = "Venda de Produtos - Aliquota Zero (Tributados)";
            this.Load += new System.EventHandler(this.FrmVendaProdutoAliquotaZeroTributado_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVendaProdutoAliquotaZeroTributado_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ctl_idnota;
    }
}
