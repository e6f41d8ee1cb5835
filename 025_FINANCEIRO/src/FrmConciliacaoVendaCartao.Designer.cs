namespace FINANCEIRO
{
    partial class FrmConciliacaoVendaCartao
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConciliacaoVendaCartao));
            this.dbSituacao = new System.Windows.Forms.GroupBox();
            this.ctl_fechado = new System.Windows.Forms.RadioButton();
            this.ctl_aberto = new System.Windows.Forms.RadioButton();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_nsu = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_bandeira_id = new System.Windows.Forms.ComboBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.gridVendaCartao = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.btnBaixarTitulos = new System.Windows.Forms.Button();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnFiltarSelecionados = new System.Windows.Forms.Button();
            this.btnEstornar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_data_baixa = new System.Windows.Forms.RadioButton();
            this.ctl_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_data_saida = new System.Windows.Forms.RadioButton();
            this.dbSituacao.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVendaCartao)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbSituacao
            // 
            this.dbSituacao.Controls.Add(this.ctl_fechado);
            this.dbSituacao.Controls.Add(this.ctl_aberto);
            this.dbSituacao.Location = new System.Drawing.Point(12, 75);
            this.dbSituacao.Name = "dbSituacao";
            this.dbSituacao.Size = new System.Drawing.Size(223, 42);
            this.dbSituacao.TabIndex = 160;
            this.dbSituacao.TabStop = false;
            this.dbSituacao.Text = "Situação";
            // 
            // ctl_fechado
            // 
            this.ctl_fechado.AutoSize = true;
            this.ctl_fechado.Location = new System.Drawing.Point(87, 18);
            this.ctl_fechado.Name = "ctl_fechado";
            this.ctl_fechado.Size = new System.Drawing.Size(67, 17);
            this.ctl_fechado.TabIndex = 1;
            this.ctl_fechado.Text = "Fechado";
            this.ctl_fechado.UseVisualStyleBackColor = true;
            this.ctl_fechado.CheckedChanged += new System.EventHandler(this.ctl_fechado_CheckedChanged);
            // 
            // ctl_aberto
            // 
            this.ctl_aberto.AutoSize = true;
            this.ctl_aberto.Checked = true;
            this.ctl_aberto.Location = new System.Drawing.Point(14, 18);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new System.Drawing.Size(56, 17);
            this.ctl_aberto.TabIndex = 0;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Aberto";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            this.ctl_aberto.CheckedChanged += new System.EventHandler(this.ctl_aberto_CheckedChanged);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_nsu);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_forma_pagamento_id);
            this.gbFiltro.Controls.Add(this.label7);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.ctl_bandeira_id);
            this.gbFiltro.Location = new System.Drawing.Point(464, 22);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(352, 95);
            this.gbFiltro.TabIndex = 159;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(304, 64);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 164;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_nsu
            // 
            this.ctl_nsu.Location = new System.Drawing.Point(109, 11);
            this.ctl_nsu.Name = "ctl_nsu";
            this.ctl_nsu.Size = new System.Drawing.Size(113, 20);
            this.ctl_nsu.TabIndex = 163;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(77, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 162;
            this.label2.Text = "Nsu";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(304, 35);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 161;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(109, 64);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(179, 21);
            this.ctl_forma_pagamento_id.TabIndex = 160;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 147;
            this.label7.Text = "Forma Pagamento";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 140;
            this.label1.Text = "Bandeira";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(304, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_bandeira_id
            // 
            this.ctl_bandeira_id.FormattingEnabled = true;
            this.ctl_bandeira_id.Location = new System.Drawing.Point(109, 37);
            this.ctl_bandeira_id.Name = "ctl_bandeira_id";
            this.ctl_bandeira_id.Size = new System.Drawing.Size(179, 21);
            this.ctl_bandeira_id.TabIndex = 136;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(306, 22);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(152, 89);
            this.groupBox15.TabIndex = 161;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(28, 44);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(28, 22);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(68, 47);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(68, 18);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // gridVendaCartao
            // 
            this.gridVendaCartao.AllowUserToAddRows = false;
            this.gridVendaCartao.AllowUserToDeleteRows = false;
            this.gridVendaCartao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridVendaCartao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridVendaCartao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridVendaCartao.Location = new System.Drawing.Point(10, 123);
            this.gridVendaCartao.Name = "gridVendaCartao";
            this.gridVendaCartao.Size = new System.Drawing.Size(996, 412);
            this.gridVendaCartao.TabIndex = 162;
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(805, 558);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(44, 20);
            this.lblTotal.TabIndex = 164;
            this.lblTotal.Text = "0,00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(745, 558);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 163;
            this.label3.Text = "Total:";
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Location = new System.Drawing.Point(629, 560);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(13, 13);
            this.lblQuatidade.TabIndex = 166;
            this.lblQuatidade.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(498, 560);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 13);
            this.label4.TabIndex = 165;
            this.label4.Text = "Quantidade de Registros : ";
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(822, 46);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(122, 45);
            this.btnPesquisar.TabIndex = 167;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // btnBaixarTitulos
            // 
            this.btnBaixarTitulos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBaixarTitulos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaixarTitulos.Image = ((System.Drawing.Image)(resources.GetObject("btnBaixarTitulos.Image")));
            this.btnBaixarTitulos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaixarTitulos.Location = new System.Drawing.Point(200, 548);
            this.btnBaixarTitulos.Name = "btnBaixarTitulos";
            this.btnBaixarTitulos.Size = new System.Drawing.Size(93, 39);
            this.btnBaixarTitulos.TabIndex = 187;
            this.btnBaixarTitulos.Text = "Baixar ";
            this.btnBaixarTitulos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBaixarTitulos.UseVisualStyleBackColor = true;
            this.btnBaixarTitulos.Click += new System.EventHandler(this.btnBaixarTitulos_Click);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(10, 548);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 186;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(914, 550);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 184;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnFiltarSelecionados
            // 
            this.btnFiltarSelecionados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFiltarSelecionados.Image = ((System.Drawing.Image)(resources.GetObject("btnFiltarSelecionados.Image")));
            this.btnFiltarSelecionados.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnFiltarSelecionados.Location = new System.Drawing.Point(105, 547);
            this.btnFiltarSelecionados.Name = "btnFiltarSelecionados";
            this.btnFiltarSelecionados.Size = new System.Drawing.Size(93, 39);
            this.btnFiltarSelecionados.TabIndex = 185;
            this.btnFiltarSelecionados.Text = "&Filtrar";
            this.btnFiltarSelecionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFiltarSelecionados.UseVisualStyleBackColor = true;
            this.btnFiltarSelecionados.Click += new System.EventHandler(this.btnFiltarSelecionados_Click);
            // 
            // btnEstornar
            // 
            this.btnEstornar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEstornar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEstornar.Image = ((System.Drawing.Image)(resources.GetObject("btnEstornar.Image")));
            this.btnEstornar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEstornar.Location = new System.Drawing.Point(299, 548);
            this.btnEstornar.Name = "btnEstornar";
            this.btnEstornar.Size = new System.Drawing.Size(93, 39);
            this.btnEstornar.TabIndex = 188;
            this.btnEstornar.Text = "Estornar";
            this.btnEstornar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEstornar.UseVisualStyleBackColor = true;
            this.btnEstornar.Click += new System.EventHandler(this.btnEstornar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_data_baixa);
            this.groupBox1.Controls.Add(this.ctl_data_vencimento);
            this.groupBox1.Controls.Add(this.ctl_data_saida);
            this.groupBox1.Location = new System.Drawing.Point(10, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 42);
            this.groupBox1.TabIndex = 189;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtrar por:";
            // 
            // ctl_data_baixa
            // 
            this.ctl_data_baixa.AutoSize = true;
            this.ctl_data_baixa.Location = new System.Drawing.Point(200, 18);
            this.ctl_data_baixa.Name = "ctl_data_baixa";
            this.ctl_data_baixa.Size = new System.Drawing.Size(77, 17);
            this.ctl_data_baixa.TabIndex = 2;
            this.ctl_data_baixa.Text = "Data Baixa";
            this.ctl_data_baixa.UseVisualStyleBackColor = true;
            this.ctl_data_baixa.CheckedChanged += new System.EventHandler(this.ctl_data_baixa_CheckedChanged);
            // 
            // ctl_data_vencimento
            // 
            this.ctl_data_vencimento.AutoSize = true;
            this.ctl_data_vencimento.Location = new System.Drawing.Point(95, 18);
            this.ctl_data_vencimento.Name = "ctl_data_vencimento";
            this.ctl_data_vencimento.Size = new System.Drawing.Size(107, 17);
            this.ctl_data_vencimento.TabIndex = 1;
            this.ctl_data_vencimento.Text = "Data Vencimento";
            this.ctl_data_vencimento.UseVisualStyleBackColor = true;
            // 
            // ctl_data_saida
            // 
            this.ctl_data_saida.AutoSize = true;
            this.ctl_data_saida.Checked = true;
            this.ctl_data_saida.Location = new System.Drawing.Point(14, 18);
            this.ctl_data_saida.Name = "ctl_data_saida";
            this.ctl_data_saida.Size = new System.Drawing.Size(82, 17);
            this.ctl_data_saida.TabIndex = 0;
            this.ctl_data_saida.TabStop = true;
            this.ctl_data_saida.Text = "Data Venda";
            this.ctl_data_saida.UseVisualStyleBackColor = true;
            // 
            // FrmConciliacaoVendaCartao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 601);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnEstornar);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.btnBaixarTitulos);
            this.Controls.Add(this.btnRelatorio);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnFiltarSelecionados);
            this.Controls.Add(this.btnPesquisar);
            this.Controls.Add(this.lblQuatidade);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.gridVendaCartao);
            this.Controls.Add(this.dbSituacao);
            this.Controls.Add(this.gbFiltro);
            this.KeyPreview = true;
            this.Name = "FrmConciliacaoVendaCartao";
            this.Text = "Conciliação Venda Cartão";
            this.Load += new System.EventHandler(this.FrmConciliacaoVendaCartao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConciliacaoVendaCartao_KeyDown);
            this.dbSituacao.ResumeLayout(false);
            this.dbSituacao.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVendaCartao)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox dbSituacao;
        private System.Windows.Forms.RadioButton ctl_fechado;
        private System.Windows.Forms.RadioButton ctl_aberto;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox ctl_nsu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox ctl_forma_pagamento_id;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox ctl_bandeira_id;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.DataGridView gridVendaCartao;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionar;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPesquisar;
        public System.Windows.Forms.Button btnRelatorio;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnFiltarSelecionados;
        private System.Windows.Forms.Button btnBaixarTitulos;
        private System.Windows.Forms.Button btnEstornar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_data_saida;
        private System.Windows.Forms.RadioButton ctl_data_baixa;
    }
}
