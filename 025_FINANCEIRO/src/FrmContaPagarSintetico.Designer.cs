namespace FINANCEIRO
{
    partial class FrmContaPagarSintetico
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContaPagarSintetico));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_quebra_local_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_departamento = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_forma_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_centro_custo = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_conta_bancaria = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_plano_contas = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_tipo_doc = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_fornecedor = new System.Windows.Forms.RadioButton();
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
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_vendedor_id = new System.Windows.Forms.ComboBox();
            this.lbl_vendedor_id = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_empresa_id = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPessoa = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.ctl_local_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_conta_bancaria_id = new System.Windows.Forms.ComboBox();
            this.button6 = new System.Windows.Forms.Button();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_tipo_documento_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.ctl_planoconta_id = new System.Windows.Forms.ComboBox();
            this.ctl_centro_custo_id = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTipo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbSituacao.SuspendLayout();
            this.gbData.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 462);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(392, 9);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_quebra_local_pagamento);
            this.groupBox1.Controls.Add(this.ctl_quebra_departamento);
            this.groupBox1.Controls.Add(this.ctl_quebra_forma_pagamento);
            this.groupBox1.Controls.Add(this.ctl_quebra_centro_custo);
            this.groupBox1.Controls.Add(this.ctl_quebra_conta_bancaria);
            this.groupBox1.Controls.Add(this.ctl_quebra_plano_contas);
            this.groupBox1.Controls.Add(this.ctl_quebra_tipo_doc);
            this.groupBox1.Controls.Add(this.ctl_quebra_fornecedor);
            this.groupBox1.Location = new System.Drawing.Point(2, 377);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(489, 73);
            this.groupBox1.TabIndex = 163;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_quebra_local_pagamento
            // 
            this.ctl_quebra_local_pagamento.AutoSize = true;
            this.ctl_quebra_local_pagamento.Location = new System.Drawing.Point(312, 50);
            this.ctl_quebra_local_pagamento.Name = "ctl_quebra_local_pagamento";
            this.ctl_quebra_local_pagamento.Size = new System.Drawing.Size(108, 17);
            this.ctl_quebra_local_pagamento.TabIndex = 167;
            this.ctl_quebra_local_pagamento.Text = "Local Pagamento";
            this.ctl_quebra_local_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_departamento
            // 
            this.ctl_quebra_departamento.AutoSize = true;
            this.ctl_quebra_departamento.Location = new System.Drawing.Point(312, 27);
            this.ctl_quebra_departamento.Name = "ctl_quebra_departamento";
            this.ctl_quebra_departamento.Size = new System.Drawing.Size(92, 17);
            this.ctl_quebra_departamento.TabIndex = 3;
            this.ctl_quebra_departamento.Text = "Departamento";
            this.ctl_quebra_departamento.UseVisualStyleBackColor = true;
            this.ctl_quebra_departamento.Visible = false;
            // 
            // ctl_quebra_forma_pagamento
            // 
            this.ctl_quebra_forma_pagamento.AutoSize = true;
            this.ctl_quebra_forma_pagamento.Location = new System.Drawing.Point(87, 50);
            this.ctl_quebra_forma_pagamento.Name = "ctl_quebra_forma_pagamento";
            this.ctl_quebra_forma_pagamento.Size = new System.Drawing.Size(94, 17);
            this.ctl_quebra_forma_pagamento.TabIndex = 166;
            this.ctl_quebra_forma_pagamento.Text = "Forma de Pag.";
            this.ctl_quebra_forma_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_centro_custo
            // 
            this.ctl_quebra_centro_custo.AutoSize = true;
            this.ctl_quebra_centro_custo.Location = new System.Drawing.Point(87, 27);
            this.ctl_quebra_centro_custo.Name = "ctl_quebra_centro_custo";
            this.ctl_quebra_centro_custo.Size = new System.Drawing.Size(101, 17);
            this.ctl_quebra_centro_custo.TabIndex = 2;
            this.ctl_quebra_centro_custo.Text = "Centro de Custo";
            this.ctl_quebra_centro_custo.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_conta_bancaria
            // 
            this.ctl_quebra_conta_bancaria.AutoSize = true;
            this.ctl_quebra_conta_bancaria.Location = new System.Drawing.Point(203, 50);
            this.ctl_quebra_conta_bancaria.Name = "ctl_quebra_conta_bancaria";
            this.ctl_quebra_conta_bancaria.Size = new System.Drawing.Size(98, 17);
            this.ctl_quebra_conta_bancaria.TabIndex = 165;
            this.ctl_quebra_conta_bancaria.Text = "Conta Bancária";
            this.ctl_quebra_conta_bancaria.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_plano_contas
            // 
            this.ctl_quebra_plano_contas.AutoSize = true;
            this.ctl_quebra_plano_contas.Location = new System.Drawing.Point(203, 27);
            this.ctl_quebra_plano_contas.Name = "ctl_quebra_plano_contas";
            this.ctl_quebra_plano_contas.Size = new System.Drawing.Size(103, 17);
            this.ctl_quebra_plano_contas.TabIndex = 1;
            this.ctl_quebra_plano_contas.Text = "Plano de Contas";
            this.ctl_quebra_plano_contas.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_tipo_doc
            // 
            this.ctl_quebra_tipo_doc.AutoSize = true;
            this.ctl_quebra_tipo_doc.Location = new System.Drawing.Point(5, 50);
            this.ctl_quebra_tipo_doc.Name = "ctl_quebra_tipo_doc";
            this.ctl_quebra_tipo_doc.Size = new System.Drawing.Size(72, 17);
            this.ctl_quebra_tipo_doc.TabIndex = 164;
            this.ctl_quebra_tipo_doc.Text = "Tipo Doc.";
            this.ctl_quebra_tipo_doc.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_fornecedor
            // 
            this.ctl_quebra_fornecedor.AutoSize = true;
            this.ctl_quebra_fornecedor.Checked = true;
            this.ctl_quebra_fornecedor.Location = new System.Drawing.Point(5, 27);
            this.ctl_quebra_fornecedor.Name = "ctl_quebra_fornecedor";
            this.ctl_quebra_fornecedor.Size = new System.Drawing.Size(79, 17);
            this.ctl_quebra_fornecedor.TabIndex = 0;
            this.ctl_quebra_fornecedor.TabStop = true;
            this.ctl_quebra_fornecedor.Text = "Fornecedor";
            this.ctl_quebra_fornecedor.UseVisualStyleBackColor = true;
            // 
            // gbSituacao
            // 
            this.gbSituacao.Controls.Add(this.ctl_vencidos);
            this.gbSituacao.Controls.Add(this.ctl_todos);
            this.gbSituacao.Controls.Add(this.ctl_quitado);
            this.gbSituacao.Controls.Add(this.ctl_aberto);
            this.gbSituacao.Location = new System.Drawing.Point(3, 321);
            this.gbSituacao.Name = "gbSituacao";
            this.gbSituacao.Size = new System.Drawing.Size(489, 50);
            this.gbSituacao.TabIndex = 162;
            this.gbSituacao.TabStop = false;
            this.gbSituacao.Text = "Situação";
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
            this.ctl_vencidos.CheckedChanged += new System.EventHandler(this.ctl_vencidos_CheckedChanged);
            this.ctl_vencidos.Click += new System.EventHandler(this.ctl_vencidos_Click);
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Location = new System.Drawing.Point(291, 19);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(55, 17);
            this.ctl_todos.TabIndex = 2;
            this.ctl_todos.Text = "Todos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            this.ctl_todos.CheckedChanged += new System.EventHandler(this.ctl_todos_CheckedChanged);
            this.ctl_todos.Click += new System.EventHandler(this.ctl_todos_Click);
            // 
            // ctl_quitado
            // 
            this.ctl_quitado.AutoSize = true;
            this.ctl_quitado.Location = new System.Drawing.Point(157, 19);
            this.ctl_quitado.Name = "ctl_quitado";
            this.ctl_quitado.Size = new System.Drawing.Size(62, 17);
            this.ctl_quitado.TabIndex = 1;
            this.ctl_quitado.Text = "Quitado";
            this.ctl_quitado.UseVisualStyleBackColor = true;
            this.ctl_quitado.CheckedChanged += new System.EventHandler(this.ctl_quitado_CheckedChanged);
            this.ctl_quitado.Click += new System.EventHandler(this.ctl_quitado_Click);
            // 
            // ctl_aberto
            // 
            this.ctl_aberto.AutoSize = true;
            this.ctl_aberto.Checked = true;
            this.ctl_aberto.Location = new System.Drawing.Point(96, 19);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new System.Drawing.Size(56, 17);
            this.ctl_aberto.TabIndex = 0;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Aberto";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            this.ctl_aberto.CheckedChanged += new System.EventHandler(this.ctl_aberto_CheckedChanged);
            this.ctl_aberto.Click += new System.EventHandler(this.ctl_aberto_Click);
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
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_vendedor_id);
            this.gbFiltro.Controls.Add(this.lbl_vendedor_id);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_empresa_id);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.lblPessoa);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_pessoa_id);
            this.gbFiltro.Controls.Add(this.button8);
            this.gbFiltro.Controls.Add(this.ctl_local_pagamento_id);
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_conta_bancaria_id);
            this.gbFiltro.Controls.Add(this.button6);
            this.gbFiltro.Controls.Add(this.ctl_forma_pagamento_id);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_tipo_documento_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.pictureBox5);
            this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
            this.gbFiltro.Controls.Add(this.ctl_centro_custo_id);
            this.gbFiltro.Controls.Add(this.label7);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.label5);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.lblTipo);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(489, 248);
            this.gbFiltro.TabIndex = 164;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(453, 227);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 1580;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.FormattingEnabled = true;
            this.ctl_vendedor_id.Location = new System.Drawing.Point(107, 227);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_vendedor_id.TabIndex = 1579;
            // 
            // lbl_vendedor_id
            // 
            this.lbl_vendedor_id.AutoSize = true;
            this.lbl_vendedor_id.Location = new System.Drawing.Point(51, 230);
            this.lbl_vendedor_id.Name = "lbl_vendedor_id";
            this.lbl_vendedor_id.Size = new System.Drawing.Size(53, 13);
            this.lbl_vendedor_id.TabIndex = 1578;
            this.lbl_vendedor_id.Text = "Vendedor";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(454, 200);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 1577;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_empresa_id
            // 
            this.ctl_empresa_id.FormattingEnabled = true;
            this.ctl_empresa_id.Location = new System.Drawing.Point(107, 202);
            this.ctl_empresa_id.Name = "ctl_empresa_id";
            this.ctl_empresa_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_empresa_id.TabIndex = 1576;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1575;
            this.label1.Text = "Empresa";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPessoa
            // 
            this.lblPessoa.AutoSize = true;
            this.lblPessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPessoa.Location = new System.Drawing.Point(178, 20);
            this.lblPessoa.Name = "lblPessoa";
            this.lblPessoa.Size = new System.Drawing.Size(69, 17);
            this.lblPessoa.TabIndex = 1574;
            this.lblPessoa.Text = "lblPessoa";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(157, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1573;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(107, 18);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id.TabIndex = 1572;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_pessoa_id_KeyDown);
            // 
            // button8
            // 
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(454, 175);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(30, 23);
            this.button8.TabIndex = 216;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // ctl_local_pagamento_id
            // 
            this.ctl_local_pagamento_id.FormattingEnabled = true;
            this.ctl_local_pagamento_id.Location = new System.Drawing.Point(107, 175);
            this.ctl_local_pagamento_id.Name = "ctl_local_pagamento_id";
            this.ctl_local_pagamento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_local_pagamento_id.TabIndex = 215;
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(453, 150);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 214;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_conta_bancaria_id
            // 
            this.ctl_conta_bancaria_id.FormattingEnabled = true;
            this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(107, 148);
            this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
            this.ctl_conta_bancaria_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_conta_bancaria_id.TabIndex = 213;
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(453, 121);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.TabIndex = 212;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.Enabled = false;
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(107, 121);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_forma_pagamento_id.TabIndex = 211;
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(454, 97);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 210;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_tipo_documento_id
            // 
            this.ctl_tipo_documento_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(107, 94);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_tipo_documento_id.TabIndex = 209;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(455, 71);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 206;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(455, 42);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 205;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FINANCEIRO.Properties.Resources._10_Search_24x24;
            this.pictureBox1.Location = new System.Drawing.Point(415, 70);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 27);
            this.pictureBox1.TabIndex = 204;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::FINANCEIRO.Properties.Resources._10_Search_24x24;
            this.pictureBox5.Location = new System.Drawing.Point(415, 39);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(29, 26);
            this.pictureBox5.TabIndex = 203;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // ctl_planoconta_id
            // 
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(107, 70);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(302, 21);
            this.ctl_planoconta_id.TabIndex = 202;
            // 
            // ctl_centro_custo_id
            // 
            this.ctl_centro_custo_id.FormattingEnabled = true;
            this.ctl_centro_custo_id.Location = new System.Drawing.Point(107, 44);
            this.ctl_centro_custo_id.Name = "ctl_centro_custo_id";
            this.ctl_centro_custo_id.Size = new System.Drawing.Size(302, 21);
            this.ctl_centro_custo_id.TabIndex = 201;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-1, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 13);
            this.label7.TabIndex = 200;
            this.label7.Text = "Local de Pagamento";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 151);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 199;
            this.label6.Text = "Conta Bancária";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(-4, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 13);
            this.label5.TabIndex = 198;
            this.label5.Text = "Forma de Pagamento";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 13);
            this.label4.TabIndex = 197;
            this.label4.Text = "Tipo de Documento";
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Location = new System.Drawing.Point(21, 44);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(83, 13);
            this.lblTipo.TabIndex = 195;
            this.lblTipo.Text = "Centro de Custo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 194;
            this.label2.Text = "Plano de Conta";
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Location = new System.Drawing.Point(43, 20);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(61, 13);
            this.lblFornecedor.TabIndex = 178;
            this.lblFornecedor.Text = "Fornecedor";
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(455, 12);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 139;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // FrmContaPagarSintetico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(498, 518);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSituacao);
            this.Controls.Add(this.gbData);
            this.Name = "FrmContaPagarSintetico";
            this.Text = "Contas a Pagar - Sintético";
            this.Load += new System.EventHandler(this.FrmContaPagarSintetico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmContaPagarSintetico_KeyDown);
            this.Controls.SetChildIndex(this.gbData, 0);
            this.Controls.SetChildIndex(this.gbSituacao, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbSituacao.ResumeLayout(false);
            this.gbSituacao.PerformLayout();
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_quebra_departamento;
        private System.Windows.Forms.RadioButton ctl_quebra_centro_custo;
        private System.Windows.Forms.RadioButton ctl_quebra_plano_contas;
        private System.Windows.Forms.RadioButton ctl_quebra_fornecedor;
        private System.Windows.Forms.GroupBox gbSituacao;
        private System.Windows.Forms.RadioButton ctl_vencidos;
        private System.Windows.Forms.RadioButton ctl_todos;
        private System.Windows.Forms.RadioButton ctl_quitado;
        private System.Windows.Forms.RadioButton ctl_aberto;
        private System.Windows.Forms.GroupBox gbData;
        private System.Windows.Forms.RadioButton ctl_data_pagamento;
        private System.Windows.Forms.RadioButton ctl_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_emissao;
        private System.Windows.Forms.RadioButton ctl_quebra_local_pagamento;
        private System.Windows.Forms.RadioButton ctl_quebra_forma_pagamento;
        private System.Windows.Forms.RadioButton ctl_quebra_conta_bancaria;
        private System.Windows.Forms.RadioButton ctl_quebra_tipo_doc;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ComboBox ctl_local_pagamento_id;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox ctl_conta_bancaria_id;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ComboBox ctl_forma_pagamento_id;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox ctl_tipo_documento_id;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.ComboBox ctl_planoconta_id;
        private System.Windows.Forms.ComboBox ctl_centro_custo_id;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblFornecedor;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label lblPessoa;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_empresa_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox ctl_vendedor_id;
        private System.Windows.Forms.Label lbl_vendedor_id;
    }
}
