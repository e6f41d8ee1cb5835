namespace PDV
{
    partial class FrmImpressaoOrcamentoPreVenda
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
            this.ctl_a4_foto = new System.Windows.Forms.RadioButton();
            this.ctl_folha_inteira = new System.Windows.Forms.RadioButton();
            this.ctl_ticket = new System.Windows.Forms.RadioButton();
            this.ctl_papel_razao_matricial = new System.Windows.Forms.RadioButton();
            this.ctl_papel_razao_laser = new System.Windows.Forms.RadioButton();
            this.ctl_bobina = new System.Windows.Forms.RadioButton();
            this.ctl_A4 = new System.Windows.Forms.RadioButton();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.ctl_agrupar_kit = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_a4_foto);
            this.groupBox1.Controls.Add(this.ctl_folha_inteira);
            this.groupBox1.Controls.Add(this.ctl_ticket);
            this.groupBox1.Controls.Add(this.ctl_papel_razao_matricial);
            this.groupBox1.Controls.Add(this.ctl_papel_razao_laser);
            this.groupBox1.Controls.Add(this.ctl_bobina);
            this.groupBox1.Controls.Add(this.ctl_A4);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 189);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Impressão";
            // 
            // ctl_a4_foto
            // 
            this.ctl_a4_foto.AutoSize = true;
            this.ctl_a4_foto.Location = new System.Drawing.Point(6, 134);
            this.ctl_a4_foto.Name = "ctl_a4_foto";
            this.ctl_a4_foto.Size = new System.Drawing.Size(76, 17);
            this.ctl_a4_foto.TabIndex = 9;
            this.ctl_a4_foto.TabStop = true;
            this.ctl_a4_foto.Text = "A4 c/ Foto";
            this.ctl_a4_foto.UseVisualStyleBackColor = true;
            // 
            // ctl_folha_inteira
            // 
            this.ctl_folha_inteira.AutoSize = true;
            this.ctl_folha_inteira.Location = new System.Drawing.Point(6, 88);
            this.ctl_folha_inteira.Name = "ctl_folha_inteira";
            this.ctl_folha_inteira.Size = new System.Drawing.Size(131, 17);
            this.ctl_folha_inteira.TabIndex = 8;
            this.ctl_folha_inteira.TabStop = true;
            this.ctl_folha_inteira.Text = "Folha Inteira (Matricial)";
            this.ctl_folha_inteira.UseVisualStyleBackColor = true;
            // 
            // ctl_ticket
            // 
            this.ctl_ticket.AutoSize = true;
            this.ctl_ticket.Location = new System.Drawing.Point(6, 111);
            this.ctl_ticket.Name = "ctl_ticket";
            this.ctl_ticket.Size = new System.Drawing.Size(55, 17);
            this.ctl_ticket.TabIndex = 7;
            this.ctl_ticket.TabStop = true;
            this.ctl_ticket.Text = "Ticket";
            this.ctl_ticket.UseVisualStyleBackColor = true;
            this.ctl_ticket.Visible = false;
            // 
            // ctl_papel_razao_matricial
            // 
            this.ctl_papel_razao_matricial.AutoSize = true;
            this.ctl_papel_razao_matricial.Location = new System.Drawing.Point(6, 65);
            this.ctl_papel_razao_matricial.Name = "ctl_papel_razao_matricial";
            this.ctl_papel_razao_matricial.Size = new System.Drawing.Size(134, 17);
            this.ctl_papel_razao_matricial.TabIndex = 6;
            this.ctl_papel_razao_matricial.TabStop = true;
            this.ctl_papel_razao_matricial.Text = "Papel Razão (Matricial)";
            this.ctl_papel_razao_matricial.UseVisualStyleBackColor = true;
            // 
            // ctl_papel_razao_laser
            // 
            this.ctl_papel_razao_laser.AutoSize = true;
            this.ctl_papel_razao_laser.Location = new System.Drawing.Point(6, 157);
            this.ctl_papel_razao_laser.Name = "ctl_papel_razao_laser";
            this.ctl_papel_razao_laser.Size = new System.Drawing.Size(121, 17);
            this.ctl_papel_razao_laser.TabIndex = 5;
            this.ctl_papel_razao_laser.TabStop = true;
            this.ctl_papel_razao_laser.Text = "Papel Razão (Laser)";
            this.ctl_papel_razao_laser.UseVisualStyleBackColor = true;
            this.ctl_papel_razao_laser.Visible = false;
            // 
            // ctl_bobina
            // 
            this.ctl_bobina.AutoSize = true;
            this.ctl_bobina.Location = new System.Drawing.Point(6, 42);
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
            this.ctl_A4.Location = new System.Drawing.Point(6, 19);
            this.ctl_A4.Name = "ctl_A4";
            this.ctl_A4.Size = new System.Drawing.Size(38, 17);
            this.ctl_A4.TabIndex = 3;
            this.ctl_A4.TabStop = true;
            this.ctl_A4.Text = "A4";
            this.ctl_A4.UseVisualStyleBackColor = true;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.Location = new System.Drawing.Point(12, 241);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 36);
            this.btnImprimir.TabIndex = 1;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(123, 241);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(89, 36);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // ctl_agrupar_kit
            // 
            this.ctl_agrupar_kit.AutoSize = true;
            this.ctl_agrupar_kit.Location = new System.Drawing.Point(12, 207);
            this.ctl_agrupar_kit.Name = "ctl_agrupar_kit";
            this.ctl_agrupar_kit.Size = new System.Drawing.Size(78, 17);
            this.ctl_agrupar_kit.TabIndex = 3;
            this.ctl_agrupar_kit.Text = "Agrupar Kit";
            this.ctl_agrupar_kit.UseVisualStyleBackColor = true;
            // 
            // FrmImpressaoOrcamentoPreVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(216, 289);
            this.Controls.Add(this.ctl_agrupar_kit);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FrmImpressaoOrcamentoPreVenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impressão";
            this.Load += new System.EventHandler(this.FrmImpressaoOrcamentoPreVenda_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmImpressaoOrcamentoPreVenda_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.RadioButton ctl_papel_razao_matricial;
        private System.Windows.Forms.RadioButton ctl_papel_razao_laser;
        private System.Windows.Forms.RadioButton ctl_bobina;
        private System.Windows.Forms.RadioButton ctl_A4;
        private System.Windows.Forms.RadioButton ctl_ticket;
        private System.Windows.Forms.RadioButton ctl_folha_inteira;
        private System.Windows.Forms.RadioButton ctl_a4_foto;
        private System.Windows.Forms.CheckBox ctl_agrupar_kit;
    }
}
