namespace ESTOQUE
{
    partial class FrmComprasNotasFiscais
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

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComprasNotasFiscais));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblModelo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_modelo = new System.Windows.Forms.TextBox();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_natureza_operacao_id = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_quebra_natureza = new System.Windows.Forms.RadioButton();
            this.ctl_sem_quebra = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_data = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_modelo = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_data_emissao = new System.Windows.Forms.RadioButton();
            this.ctl_data_entrada = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 329);
            this.panel1.Size = new System.Drawing.Size(470, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(368, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_forma_pagamento_id);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.lblModelo);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.ctl_modelo);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_natureza_operacao_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(470, 151);
            this.gbFiltro.TabIndex = 40;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(434, 107);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 1610;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(73, 109);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_forma_pagamento_id.TabIndex = 1609;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 1608;
            this.label4.Text = "Forma Pgto";
            // 
            // lblModelo
            // 
            this.lblModelo.AutoSize = true;
            this.lblModelo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelo.Location = new System.Drawing.Point(144, 56);
            this.lblModelo.Name = "lblModelo";
            this.lblModelo.Size = new System.Drawing.Size(68, 17);
            this.lblModelo.TabIndex = 1607;
            this.lblModelo.Text = "lblModelo";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(123, 54);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1606;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_modelo
            // 
            this.ctl_modelo.Location = new System.Drawing.Point(73, 54);
            this.ctl_modelo.Name = "ctl_modelo";
            this.ctl_modelo.Size = new System.Drawing.Size(48, 20);
            this.ctl_modelo.TabIndex = 1603;
            this.ctl_modelo.TextChanged += new System.EventHandler(this.ctl_modelo_TextChanged);
            this.ctl_modelo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_modelo_KeyDown);
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFornecedor.Location = new System.Drawing.Point(144, 27);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(95, 17);
            this.lblFornecedor.TabIndex = 1604;
            this.lblFornecedor.Text = "lblFornecedor";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(123, 25);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1603;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(73, 25);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 1602;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_fornecedor_id_KeyDown);
            this.ctl_fornecedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_fornecedor_id_KeyPress);
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(434, 82);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 149;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_natureza_operacao_id
            // 
            this.ctl_natureza_operacao_id.FormattingEnabled = true;
            this.ctl_natureza_operacao_id.Location = new System.Drawing.Point(73, 82);
            this.ctl_natureza_operacao_id.Name = "ctl_natureza_operacao_id";
            this.ctl_natureza_operacao_id.Size = new System.Drawing.Size(355, 21);
            this.ctl_natureza_operacao_id.TabIndex = 148;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 147;
            this.label3.Text = "Nat. Op.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 144;
            this.label2.Text = "Modelo";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 143;
            this.label1.Text = "Fornecedor";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(434, 22);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 142;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_quebra_natureza);
            this.groupBox1.Controls.Add(this.ctl_sem_quebra);
            this.groupBox1.Controls.Add(this.ctl_quebra_data);
            this.groupBox1.Controls.Add(this.ctl_quebra_modelo);
            this.groupBox1.Location = new System.Drawing.Point(3, 232);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 89);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_quebra_natureza
            // 
            this.ctl_quebra_natureza.AutoSize = true;
            this.ctl_quebra_natureza.Location = new System.Drawing.Point(6, 59);
            this.ctl_quebra_natureza.Name = "ctl_quebra_natureza";
            this.ctl_quebra_natureza.Size = new System.Drawing.Size(189, 17);
            this.ctl_quebra_natureza.TabIndex = 39;
            this.ctl_quebra_natureza.Text = "Quebra por Natureza de Operação";
            this.ctl_quebra_natureza.UseVisualStyleBackColor = true;
            // 
            // ctl_sem_quebra
            // 
            this.ctl_sem_quebra.AutoSize = true;
            this.ctl_sem_quebra.Checked = true;
            this.ctl_sem_quebra.Location = new System.Drawing.Point(4, 19);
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
            this.ctl_quebra_data.Location = new System.Drawing.Point(221, 19);
            this.ctl_quebra_data.Name = "ctl_quebra_data";
            this.ctl_quebra_data.Size = new System.Drawing.Size(104, 17);
            this.ctl_quebra_data.TabIndex = 1;
            this.ctl_quebra_data.Text = "Quebra por Data";
            this.ctl_quebra_data.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_modelo
            // 
            this.ctl_quebra_modelo.AutoSize = true;
            this.ctl_quebra_modelo.Location = new System.Drawing.Point(96, 19);
            this.ctl_quebra_modelo.Name = "ctl_quebra_modelo";
            this.ctl_quebra_modelo.Size = new System.Drawing.Size(116, 17);
            this.ctl_quebra_modelo.TabIndex = 0;
            this.ctl_quebra_modelo.Text = "Quebra por Modelo";
            this.ctl_quebra_modelo.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_data_emissao);
            this.groupBox3.Controls.Add(this.ctl_data_entrada);
            this.groupBox3.Location = new System.Drawing.Point(282, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(191, 40);
            this.groupBox3.TabIndex = 151;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Filtrar por:";
            // 
            // ctl_data_emissao
            // 
            this.ctl_data_emissao.AutoSize = true;
            this.ctl_data_emissao.Location = new System.Drawing.Point(100, 17);
            this.ctl_data_emissao.Name = "ctl_data_emissao";
            this.ctl_data_emissao.Size = new System.Drawing.Size(90, 17);
            this.ctl_data_emissao.TabIndex = 1;
            this.ctl_data_emissao.Text = "Data Emissão";
            this.ctl_data_emissao.UseVisualStyleBackColor = true;
            // 
            // ctl_data_entrada
            // 
            this.ctl_data_entrada.AutoSize = true;
            this.ctl_data_entrada.Checked = true;
            this.ctl_data_entrada.Location = new System.Drawing.Point(6, 17);
            this.ctl_data_entrada.Name = "ctl_data_entrada";
            this.ctl_data_entrada.Size = new System.Drawing.Size(88, 17);
            this.ctl_data_entrada.TabIndex = 0;
            this.ctl_data_entrada.TabStop = true;
            this.ctl_data_entrada.Text = "Data Entrada";
            this.ctl_data_entrada.UseVisualStyleBackColor = true;
            // 
            // FrmComprasNotasFiscais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 385);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmComprasNotasFiscais";
            this.Text = "Compras - Notas Fiscais";
            this.Load += new System.EventHandler(this.FrmComprasNotasFiscais_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmComprasNotasFiscais_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
