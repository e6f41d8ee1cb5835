namespace ESTOQUE
{
    partial class FrmComprasFormaPagamento
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComprasFormaPagamento));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_fornecedor_id = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_tipo_documento_fiscal_id = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_sem_quebra = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_data = new System.Windows.Forms.RadioButton();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_natureza_operacao_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 277);
            this.panel1.Size = new System.Drawing.Size(471, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(369, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_natureza_operacao_id);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_forma_pagamento_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.ctl_tipo_documento_fiscal_id);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(471, 140);
            this.gbFiltro.TabIndex = 33;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(432, 70);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 148;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(71, 72);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_forma_pagamento_id.TabIndex = 147;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 146;
            this.label3.Text = "Forma Pgto";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(432, 45);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 145;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.FormattingEnabled = true;
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(71, 45);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_fornecedor_id.TabIndex = 144;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 143;
            this.label2.Text = "Fornecedor";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 142;
            this.label1.Text = "Modelo";
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(432, 19);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 141;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_tipo_documento_fiscal_id
            // 
            this.ctl_tipo_documento_fiscal_id.FormattingEnabled = true;
            this.ctl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(71, 18);
            this.ctl_tipo_documento_fiscal_id.Name = "ctl_tipo_documento_fiscal_id";
            this.ctl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_tipo_documento_fiscal_id.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_sem_quebra);
            this.groupBox1.Controls.Add(this.ctl_quebra_data);
            this.groupBox1.Location = new System.Drawing.Point(3, 221);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(471, 47);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_sem_quebra
            // 
            this.ctl_sem_quebra.AutoSize = true;
            this.ctl_sem_quebra.Checked = true;
            this.ctl_sem_quebra.Location = new System.Drawing.Point(8, 19);
            this.ctl_sem_quebra.Name = "ctl_sem_quebra";
            this.ctl_sem_quebra.Size = new System.Drawing.Size(84, 17);
            this.ctl_sem_quebra.TabIndex = 2;
            this.ctl_sem_quebra.TabStop = true;
            this.ctl_sem_quebra.Text = "Sem Quebra";
            this.ctl_sem_quebra.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_data
            // 
            this.ctl_quebra_data.AutoSize = true;
            this.ctl_quebra_data.Location = new System.Drawing.Point(109, 19);
            this.ctl_quebra_data.Name = "ctl_quebra_data";
            this.ctl_quebra_data.Size = new System.Drawing.Size(104, 17);
            this.ctl_quebra_data.TabIndex = 1;
            this.ctl_quebra_data.Text = "Quebra por Data";
            this.ctl_quebra_data.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(432, 101);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 152;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_natureza_operacao_id
            // 
            this.ctl_natureza_operacao_id.FormattingEnabled = true;
            this.ctl_natureza_operacao_id.Location = new System.Drawing.Point(71, 101);
            this.ctl_natureza_operacao_id.Name = "ctl_natureza_operacao_id";
            this.ctl_natureza_operacao_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_natureza_operacao_id.TabIndex = 151;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 150;
            this.label4.Text = "Nat. Op.";
            // 
            // FrmComprasFormaPagamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 333);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmComprasFormaPagamento";
            this.Text = "Compras - Forma de Pagamento";
            this.Load += new System.EventHandler(this.FrmComprasFormaPagamento_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_tipo_documento_fiscal_id;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_sem_quebra;
        private System.Windows.Forms.RadioButton ctl_quebra_data;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox ctl_forma_pagamento_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox ctl_fornecedor_id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox ctl_natureza_operacao_id;
        private System.Windows.Forms.Label label4;
    }
}
