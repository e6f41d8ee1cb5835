namespace FISCAL
{
    partial class FrmLivroApuracaoIcms {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_cst = new System.Windows.Forms.RadioButton();
            this.ctl_cfop = new System.Windows.Forms.RadioButton();
            this.ctl_cfop_cst = new System.Windows.Forms.RadioButton();
            this.chkSubDocFiscal = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 176);
            this.panel1.Size = new System.Drawing.Size(242, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(242, 65);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(141, 9);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_cst);
            this.groupBox1.Controls.Add(this.ctl_cfop);
            this.groupBox1.Controls.Add(this.ctl_cfop_cst);
            this.groupBox1.Location = new System.Drawing.Point(3, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 46);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_cst
            // 
            this.ctl_cst.AutoSize = true;
            this.ctl_cst.Location = new System.Drawing.Point(148, 19);
            this.ctl_cst.Name = "ctl_cst";
            this.ctl_cst.Size = new System.Drawing.Size(46, 17);
            this.ctl_cst.TabIndex = 3;
            this.ctl_cst.Text = "CST";
            this.ctl_cst.UseVisualStyleBackColor = true;
            // 
            // ctl_cfop
            // 
            this.ctl_cfop.AutoSize = true;
            this.ctl_cfop.Checked = true;
            this.ctl_cfop.Location = new System.Drawing.Point(4, 19);
            this.ctl_cfop.Name = "ctl_cfop";
            this.ctl_cfop.Size = new System.Drawing.Size(53, 17);
            this.ctl_cfop.TabIndex = 2;
            this.ctl_cfop.TabStop = true;
            this.ctl_cfop.Text = "CFOP";
            this.ctl_cfop.UseVisualStyleBackColor = true;
            // 
            // ctl_cfop_cst
            // 
            this.ctl_cfop_cst.AutoSize = true;
            this.ctl_cfop_cst.Location = new System.Drawing.Point(59, 19);
            this.ctl_cfop_cst.Name = "ctl_cfop_cst";
            this.ctl_cfop_cst.Size = new System.Drawing.Size(86, 17);
            this.ctl_cfop_cst.TabIndex = 0;
            this.ctl_cfop_cst.Text = "CFOP + CST";
            this.ctl_cfop_cst.UseVisualStyleBackColor = true;
            // 
            // chkSubDocFiscal
            // 
            this.chkSubDocFiscal.AutoSize = true;
            this.chkSubDocFiscal.Location = new System.Drawing.Point(7, 144);
            this.chkSubDocFiscal.Name = "chkSubDocFiscal";
            this.chkSubDocFiscal.Size = new System.Drawing.Size(249, 17);
            this.chkSubDocFiscal.TabIndex = 35;
            this.chkSubDocFiscal.Text = "Exibir mov. de Sub.de Doc. Fiscal (CFOP 5929)";
            this.chkSubDocFiscal.UseVisualStyleBackColor = true;
            // 
            // FrmLivroApuracaoIcms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 232);
            this.Controls.Add(this.chkSubDocFiscal);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmLivroApuracaoIcms";
            this.Text = "Livro Apuração (ICMS)";
            this.Load += new System.EventHandler(this.FrmLivroApuracaoIcms_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.chkSubDocFiscal, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_cfop;
        private System.Windows.Forms.RadioButton ctl_cfop_cst;
        private System.Windows.Forms.RadioButton ctl_cst;
        private System.Windows.Forms.CheckBox chkSubDocFiscal;
    }
}
