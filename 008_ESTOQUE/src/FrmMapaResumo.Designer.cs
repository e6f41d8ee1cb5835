namespace ESTOQUE
{
    partial class FrmMapaResumo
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMapaResumo));
            this.gbModelo = new System.Windows.Forms.GroupBox();
            this.ctl_tipo_documento_fiscal_id = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.gbSerie = new System.Windows.Forms.GroupBox();
            this.ctl_serie = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_quebra_data = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_serie = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_modelo = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_data_emissao = new System.Windows.Forms.RadioButton();
            this.ctl_data_saida = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ctl_natureza_operacao_id = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbModelo.SuspendLayout();
            this.gbSerie.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 325);
            this.panel1.Size = new System.Drawing.Size(492, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(306, 9);
            // 
            // gbModelo
            // 
            this.gbModelo.Controls.Add(this.ctl_tipo_documento_fiscal_id);
            this.gbModelo.Controls.Add(this.button2);
            this.gbModelo.Location = new System.Drawing.Point(3, 75);
            this.gbModelo.Name = "gbModelo";
            this.gbModelo.Size = new System.Drawing.Size(492, 62);
            this.gbModelo.TabIndex = 35;
            this.gbModelo.TabStop = false;
            this.gbModelo.Text = "Modelo";
            // 
            // ctl_tipo_documento_fiscal_id
            // 
            this.ctl_tipo_documento_fiscal_id.FormattingEnabled = true;
            this.ctl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(9, 22);
            this.ctl_tipo_documento_fiscal_id.Name = "ctl_tipo_documento_fiscal_id";
            this.ctl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(435, 21);
            this.ctl_tipo_documento_fiscal_id.TabIndex = 140;
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(450, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 139;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // gbSerie
            // 
            this.gbSerie.Controls.Add(this.ctl_serie);
            this.gbSerie.Controls.Add(this.button1);
            this.gbSerie.Location = new System.Drawing.Point(3, 143);
            this.gbSerie.Name = "gbSerie";
            this.gbSerie.Size = new System.Drawing.Size(492, 55);
            this.gbSerie.TabIndex = 36;
            this.gbSerie.TabStop = false;
            this.gbSerie.Text = "Série";
            // 
            // ctl_serie
            // 
            this.ctl_serie.Location = new System.Drawing.Point(9, 23);
            this.ctl_serie.Name = "ctl_serie";
            this.ctl_serie.Size = new System.Drawing.Size(50, 20);
            this.ctl_serie.TabIndex = 140;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(450, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_quebra_data);
            this.groupBox1.Controls.Add(this.ctl_quebra_serie);
            this.groupBox1.Controls.Add(this.ctl_quebra_modelo);
            this.groupBox1.Location = new System.Drawing.Point(6, 268);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(492, 50);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_quebra_data
            // 
            this.ctl_quebra_data.AutoSize = true;
            this.ctl_quebra_data.Checked = true;
            this.ctl_quebra_data.Location = new System.Drawing.Point(4, 19);
            this.ctl_quebra_data.Name = "ctl_quebra_data";
            this.ctl_quebra_data.Size = new System.Drawing.Size(48, 17);
            this.ctl_quebra_data.TabIndex = 2;
            this.ctl_quebra_data.TabStop = true;
            this.ctl_quebra_data.Text = "Data";
            this.ctl_quebra_data.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_serie
            // 
            this.ctl_quebra_serie.AutoSize = true;
            this.ctl_quebra_serie.Location = new System.Drawing.Point(124, 19);
            this.ctl_quebra_serie.Name = "ctl_quebra_serie";
            this.ctl_quebra_serie.Size = new System.Drawing.Size(49, 17);
            this.ctl_quebra_serie.TabIndex = 1;
            this.ctl_quebra_serie.Text = "Serie";
            this.ctl_quebra_serie.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_modelo
            // 
            this.ctl_quebra_modelo.AutoSize = true;
            this.ctl_quebra_modelo.Location = new System.Drawing.Point(58, 19);
            this.ctl_quebra_modelo.Name = "ctl_quebra_modelo";
            this.ctl_quebra_modelo.Size = new System.Drawing.Size(60, 17);
            this.ctl_quebra_modelo.TabIndex = 0;
            this.ctl_quebra_modelo.Text = "Modelo";
            this.ctl_quebra_modelo.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_data_emissao);
            this.groupBox3.Controls.Add(this.ctl_data_saida);
            this.groupBox3.Location = new System.Drawing.Point(221, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(214, 48);
            this.groupBox3.TabIndex = 151;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filtrar por:";
            // 
            // ctl_data_emissao
            // 
            this.ctl_data_emissao.AutoSize = true;
            this.ctl_data_emissao.Checked = true;
            this.ctl_data_emissao.Location = new System.Drawing.Point(107, 19);
            this.ctl_data_emissao.Name = "ctl_data_emissao";
            this.ctl_data_emissao.Size = new System.Drawing.Size(90, 17);
            this.ctl_data_emissao.TabIndex = 1;
            this.ctl_data_emissao.TabStop = true;
            this.ctl_data_emissao.Text = "Data Emissão";
            this.ctl_data_emissao.UseVisualStyleBackColor = true;
            // 
            // ctl_data_saida
            // 
            this.ctl_data_saida.AutoSize = true;
            this.ctl_data_saida.Location = new System.Drawing.Point(14, 18);
            this.ctl_data_saida.Name = "ctl_data_saida";
            this.ctl_data_saida.Size = new System.Drawing.Size(78, 17);
            this.ctl_data_saida.TabIndex = 0;
            this.ctl_data_saida.Text = "Data Saida";
            this.ctl_data_saida.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ctl_natureza_operacao_id);
            this.groupBox4.Controls.Add(this.button3);
            this.groupBox4.Location = new System.Drawing.Point(6, 207);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(489, 55);
            this.groupBox4.TabIndex = 152;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Natureza de Operação";
            // 
            // ctl_natureza_operacao_id
            // 
            this.ctl_natureza_operacao_id.FormattingEnabled = true;
            this.ctl_natureza_operacao_id.Location = new System.Drawing.Point(6, 22);
            this.ctl_natureza_operacao_id.Name = "ctl_natureza_operacao_id";
            this.ctl_natureza_operacao_id.Size = new System.Drawing.Size(435, 21);
            this.ctl_natureza_operacao_id.TabIndex = 161;
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(447, 20);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 139;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // FrmMapaResumo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 381);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSerie);
            this.Controls.Add(this.gbModelo);
            this.Name = "FrmMapaResumo";
            this.Text = "Mapa Resumo";
            this.Load += new System.EventHandler(this.FrmMapaResumo_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbModelo, 0);
            this.Controls.SetChildIndex(this.gbSerie, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbModelo.ResumeLayout(false);
            this.gbSerie.ResumeLayout(false);
            this.gbSerie.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbModelo;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox gbSerie;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox ctl_tipo_documento_fiscal_id;
        private System.Windows.Forms.TextBox ctl_serie;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_quebra_data;
        private System.Windows.Forms.RadioButton ctl_quebra_serie;
        private System.Windows.Forms.RadioButton ctl_quebra_modelo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ctl_data_emissao;
        private System.Windows.Forms.RadioButton ctl_data_saida;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_natureza_operacao_id;
    }
}
