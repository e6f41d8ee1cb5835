namespace FINANCEIRO
{
    partial class FrmChequesRecebidosAnalitico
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChequesRecebidosAnalitico));
            this.gbData = new System.Windows.Forms.GroupBox();
            this.ctl_data_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_emissao = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_quebra_data_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_sem_quebra = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_emitente = new System.Windows.Forms.RadioButton();
            this.gbSituacao = new System.Windows.Forms.GroupBox();
            this.ctl_vencidos = new System.Windows.Forms.RadioButton();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_quitado = new System.Windows.Forms.RadioButton();
            this.ctl_aberto = new System.Windows.Forms.RadioButton();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.lblPessoa = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_emitente_id = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.ctl_local_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_planoconta_id = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbData.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbSituacao.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 352);
            this.panel1.Size = new System.Drawing.Size(472, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(364, 5);
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.ctl_data_pagamento);
            this.gbData.Controls.Add(this.ctl_data_vencimento);
            this.gbData.Controls.Add(this.ctl_emissao);
            this.gbData.Location = new System.Drawing.Point(221, 4);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(254, 48);
            this.gbData.TabIndex = 17;
            this.gbData.TabStop = false;
            this.gbData.Text = "Filtro Data";
            // 
            // ctl_data_pagamento
            // 
            this.ctl_data_pagamento.AutoSize = true;
            this.ctl_data_pagamento.Location = new System.Drawing.Point(170, 25);
            this.ctl_data_pagamento.Name = "ctl_data_pagamento";
            this.ctl_data_pagamento.Size = new System.Drawing.Size(79, 17);
            this.ctl_data_pagamento.TabIndex = 2;
            this.ctl_data_pagamento.Text = "Pagamento";
            this.ctl_data_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_data_vencimento
            // 
            this.ctl_data_vencimento.AutoSize = true;
            this.ctl_data_vencimento.Checked = true;
            this.ctl_data_vencimento.Location = new System.Drawing.Point(89, 26);
            this.ctl_data_vencimento.Name = "ctl_data_vencimento";
            this.ctl_data_vencimento.Size = new System.Drawing.Size(81, 17);
            this.ctl_data_vencimento.TabIndex = 1;
            this.ctl_data_vencimento.TabStop = true;
            this.ctl_data_vencimento.Text = "Vencimento";
            this.ctl_data_vencimento.UseVisualStyleBackColor = true;
            // 
            // ctl_emissao
            // 
            this.ctl_emissao.AutoSize = true;
            this.ctl_emissao.Location = new System.Drawing.Point(19, 26);
            this.ctl_emissao.Name = "ctl_emissao";
            this.ctl_emissao.Size = new System.Drawing.Size(64, 17);
            this.ctl_emissao.TabIndex = 0;
            this.ctl_emissao.Text = "Emissão";
            this.ctl_emissao.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_quebra_data_pagamento);
            this.groupBox1.Controls.Add(this.ctl_sem_quebra);
            this.groupBox1.Controls.Add(this.ctl_quebra_data_vencimento);
            this.groupBox1.Controls.Add(this.ctl_quebra_emitente);
            this.groupBox1.Location = new System.Drawing.Point(3, 274);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 76);
            this.groupBox1.TabIndex = 162;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_quebra_data_pagamento
            // 
            this.ctl_quebra_data_pagamento.AutoSize = true;
            this.ctl_quebra_data_pagamento.Location = new System.Drawing.Point(177, 50);
            this.ctl_quebra_data_pagamento.Name = "ctl_quebra_data_pagamento";
            this.ctl_quebra_data_pagamento.Size = new System.Drawing.Size(161, 17);
            this.ctl_quebra_data_pagamento.TabIndex = 3;
            this.ctl_quebra_data_pagamento.Text = "Quebra por Data Pagamento";
            this.ctl_quebra_data_pagamento.UseVisualStyleBackColor = true;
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
            // ctl_quebra_data_vencimento
            // 
            this.ctl_quebra_data_vencimento.AutoSize = true;
            this.ctl_quebra_data_vencimento.Location = new System.Drawing.Point(8, 50);
            this.ctl_quebra_data_vencimento.Name = "ctl_quebra_data_vencimento";
            this.ctl_quebra_data_vencimento.Size = new System.Drawing.Size(163, 17);
            this.ctl_quebra_data_vencimento.TabIndex = 1;
            this.ctl_quebra_data_vencimento.Text = "Quebra por Data Vencimento";
            this.ctl_quebra_data_vencimento.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_emitente
            // 
            this.ctl_quebra_emitente.AutoSize = true;
            this.ctl_quebra_emitente.Location = new System.Drawing.Point(98, 19);
            this.ctl_quebra_emitente.Name = "ctl_quebra_emitente";
            this.ctl_quebra_emitente.Size = new System.Drawing.Size(122, 17);
            this.ctl_quebra_emitente.TabIndex = 0;
            this.ctl_quebra_emitente.Text = "Quebra por Emitente";
            this.ctl_quebra_emitente.UseVisualStyleBackColor = true;
            // 
            // gbSituacao
            // 
            this.gbSituacao.Controls.Add(this.ctl_vencidos);
            this.gbSituacao.Controls.Add(this.ctl_todos);
            this.gbSituacao.Controls.Add(this.ctl_quitado);
            this.gbSituacao.Controls.Add(this.ctl_aberto);
            this.gbSituacao.Location = new System.Drawing.Point(3, 193);
            this.gbSituacao.Name = "gbSituacao";
            this.gbSituacao.Size = new System.Drawing.Size(472, 65);
            this.gbSituacao.TabIndex = 161;
            this.gbSituacao.TabStop = false;
            this.gbSituacao.Text = "Situação";
            // 
            // ctl_vencidos
            // 
            this.ctl_vencidos.AutoSize = true;
            this.ctl_vencidos.Location = new System.Drawing.Point(139, 26);
            this.ctl_vencidos.Name = "ctl_vencidos";
            this.ctl_vencidos.Size = new System.Drawing.Size(69, 17);
            this.ctl_vencidos.TabIndex = 3;
            this.ctl_vencidos.Text = "Vencidos";
            this.ctl_vencidos.UseVisualStyleBackColor = true;
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Location = new System.Drawing.Point(214, 26);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(55, 17);
            this.ctl_todos.TabIndex = 2;
            this.ctl_todos.Text = "Todos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            // 
            // ctl_quitado
            // 
            this.ctl_quitado.AutoSize = true;
            this.ctl_quitado.Location = new System.Drawing.Point(80, 26);
            this.ctl_quitado.Name = "ctl_quitado";
            this.ctl_quitado.Size = new System.Drawing.Size(62, 17);
            this.ctl_quitado.TabIndex = 1;
            this.ctl_quitado.Text = "Quitado";
            this.ctl_quitado.UseVisualStyleBackColor = true;
            // 
            // ctl_aberto
            // 
            this.ctl_aberto.AutoSize = true;
            this.ctl_aberto.Checked = true;
            this.ctl_aberto.Location = new System.Drawing.Point(19, 26);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new System.Drawing.Size(56, 17);
            this.ctl_aberto.TabIndex = 0;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Aberto";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.lblPessoa);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_emitente_id);
            this.gbFiltro.Controls.Add(this.button8);
            this.gbFiltro.Controls.Add(this.ctl_local_pagamento_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(472, 112);
            this.gbFiltro.TabIndex = 153;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // lblPessoa
            // 
            this.lblPessoa.AutoSize = true;
            this.lblPessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPessoa.Location = new System.Drawing.Point(187, 20);
            this.lblPessoa.Name = "lblPessoa";
            this.lblPessoa.Size = new System.Drawing.Size(69, 17);
            this.lblPessoa.TabIndex = 1577;
            this.lblPessoa.Text = "lblPessoa";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(162, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1576;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_emitente_id
            // 
            this.ctl_emitente_id.Location = new System.Drawing.Point(108, 22);
            this.ctl_emitente_id.Name = "ctl_emitente_id";
            this.ctl_emitente_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_emitente_id.TabIndex = 1575;
            this.ctl_emitente_id.TextChanged += new System.EventHandler(this.ctl_emitente_id_TextChanged);
            this.ctl_emitente_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_emitente_id_KeyDown);
            // 
            // button8
            // 
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(427, 78);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(30, 23);
            this.button8.TabIndex = 203;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // ctl_local_pagamento_id
            // 
            this.ctl_local_pagamento_id.FormattingEnabled = true;
            this.ctl_local_pagamento_id.Location = new System.Drawing.Point(109, 77);
            this.ctl_local_pagamento_id.Name = "ctl_local_pagamento_id";
            this.ctl_local_pagamento_id.Size = new System.Drawing.Size(312, 21);
            this.ctl_local_pagamento_id.TabIndex = 202;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(427, 49);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 199;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_planoconta_id
            // 
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(109, 51);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(312, 21);
            this.ctl_planoconta_id.TabIndex = 196;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 195;
            this.label1.Text = "Local de Pagamento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 193;
            this.label2.Text = "Plano de Conta";
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Location = new System.Drawing.Point(60, 25);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(48, 13);
            this.lblFornecedor.TabIndex = 190;
            this.lblFornecedor.Text = "Emitente";
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(427, 17);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 139;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // FrmChequesRecebidosAnalitico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(482, 408);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSituacao);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.gbData);
            this.Name = "FrmChequesRecebidosAnalitico";
            this.Text = "Cheques Recebidos - Analítico";
            this.Load += new System.EventHandler(this.FrmChequesRecebidosAnalitico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmChequesRecebidosAnalitico_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbData, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.gbSituacao, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbSituacao.ResumeLayout(false);
            this.gbSituacao.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbData;
        private System.Windows.Forms.RadioButton ctl_data_pagamento;
        private System.Windows.Forms.RadioButton ctl_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_emissao;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_quebra_data_pagamento;
        private System.Windows.Forms.RadioButton ctl_sem_quebra;
        private System.Windows.Forms.RadioButton ctl_quebra_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_quebra_emitente;
        private System.Windows.Forms.GroupBox gbSituacao;
        private System.Windows.Forms.RadioButton ctl_vencidos;
        private System.Windows.Forms.RadioButton ctl_todos;
        private System.Windows.Forms.RadioButton ctl_quitado;
        private System.Windows.Forms.RadioButton ctl_aberto;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label lblFornecedor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ctl_planoconta_id;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ComboBox ctl_local_pagamento_id;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblPessoa;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox ctl_emitente_id;
    }
}
