namespace FINANCEIRO
{
    partial class FrmPlanoContaDemonstrativo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlanoContaDemonstrativo));
            this.gbSituacao = new System.Windows.Forms.GroupBox();
            this.ctl_vencidos = new System.Windows.Forms.RadioButton();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_quitado = new System.Windows.Forms.RadioButton();
            this.ctl_aberto = new System.Windows.Forms.RadioButton();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.ctl_data_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_emissao = new System.Windows.Forms.RadioButton();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_empresa_id = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_tipo_documento_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_planoconta_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_sintetico = new System.Windows.Forms.RadioButton();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_conta_pagar_receber = new System.Windows.Forms.RadioButton();
            this.ctl_conta_corrente = new System.Windows.Forms.RadioButton();
            this.ctl_razao_social = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbSituacao.SuspendLayout();
            this.gbData.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 351);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(392, 9);
            // 
            // gbSituacao
            // 
            this.gbSituacao.Controls.Add(this.ctl_vencidos);
            this.gbSituacao.Controls.Add(this.ctl_todos);
            this.gbSituacao.Controls.Add(this.ctl_quitado);
            this.gbSituacao.Controls.Add(this.ctl_aberto);
            this.gbSituacao.Location = new System.Drawing.Point(3, 270);
            this.gbSituacao.Name = "gbSituacao";
            this.gbSituacao.Size = new System.Drawing.Size(489, 50);
            this.gbSituacao.TabIndex = 162;
            this.gbSituacao.TabStop = false;
            this.gbSituacao.Text = "Situação";
            this.gbSituacao.Visible = false;
            // 
            // ctl_vencidos
            // 
            this.ctl_vencidos.AutoSize = true;
            this.ctl_vencidos.Location = new System.Drawing.Point(216, 19);
            this.ctl_vencidos.Name = "ctl_vencidos";
            this.ctl_vencidos.Size = new System.Drawing.Size(69, 17);
            this.ctl_vencidos.TabIndex = 3;
            this.ctl_vencidos.Text = "Vencidos";
            this.ctl_vencidos.UseVisualStyleBackColor = true;
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Location = new System.Drawing.Point(338, 19);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(55, 17);
            this.ctl_todos.TabIndex = 2;
            this.ctl_todos.Text = "Todos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            // 
            // ctl_quitado
            // 
            this.ctl_quitado.AutoSize = true;
            this.ctl_quitado.Location = new System.Drawing.Point(128, 19);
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
            this.ctl_aberto.Location = new System.Drawing.Point(21, 19);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new System.Drawing.Size(56, 17);
            this.ctl_aberto.TabIndex = 0;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Aberto";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.ctl_data_pagamento);
            this.gbData.Controls.Add(this.ctl_data_vencimento);
            this.gbData.Controls.Add(this.ctl_emissao);
            this.gbData.Location = new System.Drawing.Point(219, 4);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(273, 48);
            this.gbData.TabIndex = 153;
            this.gbData.TabStop = false;
            this.gbData.Text = "Filtro Data";
            // 
            // ctl_data_pagamento
            // 
            this.ctl_data_pagamento.AutoSize = true;
            this.ctl_data_pagamento.Location = new System.Drawing.Point(176, 19);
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
            this.ctl_data_vencimento.Location = new System.Drawing.Point(95, 19);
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
            this.ctl_emissao.Location = new System.Drawing.Point(25, 19);
            this.ctl_emissao.Name = "ctl_emissao";
            this.ctl_emissao.Size = new System.Drawing.Size(64, 17);
            this.ctl_emissao.TabIndex = 0;
            this.ctl_emissao.Text = "Emissão";
            this.ctl_emissao.UseVisualStyleBackColor = true;
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_empresa_id);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_tipo_documento_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Location = new System.Drawing.Point(3, 58);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(489, 103);
            this.gbFiltro.TabIndex = 164;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(457, 71);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 1577;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_empresa_id
            // 
            this.ctl_empresa_id.FormattingEnabled = true;
            this.ctl_empresa_id.Location = new System.Drawing.Point(110, 73);
            this.ctl_empresa_id.Name = "ctl_empresa_id";
            this.ctl_empresa_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_empresa_id.TabIndex = 1576;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1575;
            this.label1.Text = "Empresa";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(457, 49);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 210;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_tipo_documento_id
            // 
            this.ctl_tipo_documento_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(110, 46);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_tipo_documento_id.TabIndex = 209;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(458, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 206;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FINANCEIRO.Properties.Resources._10_Search_24x24;
            this.pictureBox1.Location = new System.Drawing.Point(418, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 27);
            this.pictureBox1.TabIndex = 204;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ctl_planoconta_id
            // 
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(110, 19);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(302, 21);
            this.ctl_planoconta_id.TabIndex = 202;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 13);
            this.label4.TabIndex = 197;
            this.label4.Text = "Tipo de Documento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 194;
            this.label2.Text = "Plano de Conta";
            // 
            // ctl_sintetico
            // 
            this.ctl_sintetico.AutoSize = true;
            this.ctl_sintetico.Checked = true;
            this.ctl_sintetico.Location = new System.Drawing.Point(20, 18);
            this.ctl_sintetico.Name = "ctl_sintetico";
            this.ctl_sintetico.Size = new System.Drawing.Size(66, 17);
            this.ctl_sintetico.TabIndex = 0;
            this.ctl_sintetico.TabStop = true;
            this.ctl_sintetico.Text = "Sintético";
            this.ctl_sintetico.UseVisualStyleBackColor = true;
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Location = new System.Drawing.Point(125, 18);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(67, 17);
            this.ctl_analitico.TabIndex = 2;
            this.ctl_analitico.Text = "Analítico";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            this.ctl_analitico.CheckedChanged += new System.EventHandler(this.ctl_analitico_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_analitico);
            this.groupBox1.Controls.Add(this.ctl_sintetico);
            this.groupBox1.Location = new System.Drawing.Point(3, 223);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(489, 41);
            this.groupBox1.TabIndex = 163;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_conta_pagar_receber);
            this.groupBox3.Controls.Add(this.ctl_conta_corrente);
            this.groupBox3.Location = new System.Drawing.Point(3, 167);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(489, 50);
            this.groupBox3.TabIndex = 165;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Origem";
            // 
            // ctl_conta_pagar_receber
            // 
            this.ctl_conta_pagar_receber.AutoSize = true;
            this.ctl_conta_pagar_receber.Location = new System.Drawing.Point(125, 19);
            this.ctl_conta_pagar_receber.Name = "ctl_conta_pagar_receber";
            this.ctl_conta_pagar_receber.Size = new System.Drawing.Size(130, 17);
            this.ctl_conta_pagar_receber.TabIndex = 1;
            this.ctl_conta_pagar_receber.Text = "Conta Pagar/Receber";
            this.ctl_conta_pagar_receber.UseVisualStyleBackColor = true;
            this.ctl_conta_pagar_receber.CheckedChanged += new System.EventHandler(this.ctl_conta_pagar_receber_CheckedChanged);
            // 
            // ctl_conta_corrente
            // 
            this.ctl_conta_corrente.AutoSize = true;
            this.ctl_conta_corrente.Checked = true;
            this.ctl_conta_corrente.Location = new System.Drawing.Point(20, 19);
            this.ctl_conta_corrente.Name = "ctl_conta_corrente";
            this.ctl_conta_corrente.Size = new System.Drawing.Size(96, 17);
            this.ctl_conta_corrente.TabIndex = 0;
            this.ctl_conta_corrente.TabStop = true;
            this.ctl_conta_corrente.Text = "Conta Corrente";
            this.ctl_conta_corrente.UseVisualStyleBackColor = true;
            this.ctl_conta_corrente.CheckedChanged += new System.EventHandler(this.ctl_conta_corrente_CheckedChanged);
            // 
            // ctl_razao_social
            // 
            this.ctl_razao_social.AutoSize = true;
            this.ctl_razao_social.Location = new System.Drawing.Point(282, 326);
            this.ctl_razao_social.Name = "ctl_razao_social";
            this.ctl_razao_social.Size = new System.Drawing.Size(208, 17);
            this.ctl_razao_social.TabIndex = 3;
            this.ctl_razao_social.Text = "Imprimir Razão Social no campo Nome";
            this.ctl_razao_social.UseVisualStyleBackColor = true;
            this.ctl_razao_social.Visible = false;
            this.ctl_razao_social.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FrmPlanoContaDemonstrativo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(498, 407);
            this.Controls.Add(this.ctl_razao_social);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSituacao);
            this.Controls.Add(this.gbData);
            this.Name = "FrmPlanoContaDemonstrativo";
            this.Text = "Plano de Contas - Demonstrativo";
            this.Load += new System.EventHandler(this.FrmPlanoContaDemonstrativo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmContaPagarSintetico_KeyDown);
            this.Controls.SetChildIndex(this.gbData, 0);
            this.Controls.SetChildIndex(this.gbSituacao, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.ctl_razao_social, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbSituacao.ResumeLayout(false);
            this.gbSituacao.PerformLayout();
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gbSituacao;
        private System.Windows.Forms.RadioButton ctl_vencidos;
        private System.Windows.Forms.RadioButton ctl_todos;
        private System.Windows.Forms.RadioButton ctl_quitado;
        private System.Windows.Forms.RadioButton ctl_aberto;
        private System.Windows.Forms.GroupBox gbData;
        private System.Windows.Forms.RadioButton ctl_data_pagamento;
        private System.Windows.Forms.RadioButton ctl_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_emissao;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox ctl_tipo_documento_id;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox ctl_planoconta_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_empresa_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_sintetico;
        private System.Windows.Forms.RadioButton ctl_analitico;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ctl_conta_pagar_receber;
        private System.Windows.Forms.RadioButton ctl_conta_corrente;
        private System.Windows.Forms.CheckBox ctl_razao_social;
    }
}
