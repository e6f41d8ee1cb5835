namespace ESTOQUE
{
    partial class FrmImpressaoEntrega
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_bobina = new System.Windows.Forms.RadioButton();
            this.ctl_A4 = new System.Windows.Forms.RadioButton();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.ctl_data_entrega = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_recibo_entrega = new System.Windows.Forms.RadioButton();
            this.ctl_conferencia = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_bobina);
            this.groupBox1.Controls.Add(this.ctl_A4);
            this.groupBox1.Location = new System.Drawing.Point(12, 188);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 10);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Impressão";
            this.groupBox1.Visible = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // ctl_bobina
            // 
            this.ctl_bobina.AutoSize = true;
            this.ctl_bobina.Checked = true;
            this.ctl_bobina.Location = new System.Drawing.Point(6, 55);
            this.ctl_bobina.Name = "ctl_bobina";
            this.ctl_bobina.Size = new System.Drawing.Size(58, 17);
            this.ctl_bobina.TabIndex = 4;
            this.ctl_bobina.TabStop = true;
            this.ctl_bobina.Text = "Bobina";
            this.ctl_bobina.UseVisualStyleBackColor = true;
            // 
            // ctl_A4
            // 
            this.ctl_A4.AutoSize = true;
            this.ctl_A4.Location = new System.Drawing.Point(6, 32);
            this.ctl_A4.Name = "ctl_A4";
            this.ctl_A4.Size = new System.Drawing.Size(38, 17);
            this.ctl_A4.TabIndex = 3;
            this.ctl_A4.Text = "A4";
            this.ctl_A4.UseVisualStyleBackColor = true;
            this.ctl_A4.Visible = false;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(13, 138);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(116, 37);
            this.btnImprimir.TabIndex = 1;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(181, 138);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(109, 37);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // ctl_data_entrega
            // 
            this.ctl_data_entrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_entrega.Location = new System.Drawing.Point(174, 78);
            this.ctl_data_entrega.Mask = "00/00/0000";
            this.ctl_data_entrega.Name = "ctl_data_entrega";
            this.ctl_data_entrega.Size = new System.Drawing.Size(116, 29);
            this.ctl_data_entrega.TabIndex = 0;
            this.ctl_data_entrega.TabStop = false;
            this.ctl_data_entrega.ValidatingType = typeof(System.DateTime);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(19, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 24);
            this.label1.TabIndex = 1654;
            this.label1.Text = "Data da Entrega:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_conferencia);
            this.groupBox2.Controls.Add(this.ctl_recibo_entrega);
            this.groupBox2.Location = new System.Drawing.Point(18, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 60);
            this.groupBox2.TabIndex = 1655;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tipo de Comprovante";
            // 
            // ctl_recibo_entrega
            // 
            this.ctl_recibo_entrega.AutoSize = true;
            this.ctl_recibo_entrega.Checked = true;
            this.ctl_recibo_entrega.Location = new System.Drawing.Point(6, 37);
            this.ctl_recibo_entrega.Name = "ctl_recibo_entrega";
            this.ctl_recibo_entrega.Size = new System.Drawing.Size(114, 17);
            this.ctl_recibo_entrega.TabIndex = 0;
            this.ctl_recibo_entrega.TabStop = true;
            this.ctl_recibo_entrega.Text = "Recibo de Entrega";
            this.ctl_recibo_entrega.UseVisualStyleBackColor = true;
            // 
            // ctl_conferencia
            // 
            this.ctl_conferencia.AutoSize = true;
            this.ctl_conferencia.Location = new System.Drawing.Point(138, 37);
            this.ctl_conferencia.Name = "ctl_conferencia";
            this.ctl_conferencia.Size = new System.Drawing.Size(82, 17);
            this.ctl_conferencia.TabIndex = 1;
            this.ctl_conferencia.Text = "Conferência";
            this.ctl_conferencia.UseVisualStyleBackColor = true;
            // 
            // FrmImpressaoEntrega
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 218);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.ctl_data_entrega);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmImpressaoEntrega";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impressão";
            this.Load += new System.EventHandler(this.FrmImpressaoOrcamentoPreVenda_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.RadioButton ctl_bobina;
        private System.Windows.Forms.RadioButton ctl_A4;
        public System.Windows.Forms.MaskedTextBox ctl_data_entrega;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton ctl_conferencia;
        private System.Windows.Forms.RadioButton ctl_recibo_entrega;
    }
}
