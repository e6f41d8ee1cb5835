namespace FINANCEIRO
{
    partial class FrmContaPagarAnalitico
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContaPagarAnalitico));
            this.gbData = new System.Windows.Forms.GroupBox();
            this.ctl_data_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_emissao = new System.Windows.Forms.RadioButton();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.btnRota = new System.Windows.Forms.Button();
            this.ctl_rota = new System.Windows.Forms.ComboBox();
            this.lbl_rota = new System.Windows.Forms.Label();
            this.button10 = new System.Windows.Forms.Button();
            this.ctl_vendedor_id = new System.Windows.Forms.ComboBox();
            this.lbl_vendedor_id = new System.Windows.Forms.Label();
            this.lblCidade = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_empresa_id = new System.Windows.Forms.ComboBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPessoa = new System.Windows.Forms.Label();
            this.ctl_cidade = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.button8 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_local_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_conta_bancaria_id = new System.Windows.Forms.ComboBox();
            this.button6 = new System.Windows.Forms.Button();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_tipo_documento_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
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
            this.gbSituacao = new System.Windows.Forms.GroupBox();
            this.ctl_vencidos = new System.Windows.Forms.RadioButton();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_quitado = new System.Windows.Forms.RadioButton();
            this.ctl_aberto = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_sem_quebra_paisagem = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_data_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_sem_quebra = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_fornecedor = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbData.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.gbSituacao.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 479);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.ctl_data_pagamento);
            this.gbData.Controls.Add(this.ctl_data_vencimento);
            this.gbData.Controls.Add(this.ctl_emissao);
            this.gbData.Location = new System.Drawing.Point(223, 4);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(288, 48);
            this.gbData.TabIndex = 16;
            this.gbData.TabStop = false;
            this.gbData.Text = "Filtro Data";
            // 
            // ctl_data_pagamento
            // 
            this.ctl_data_pagamento.AutoSize = true;
            this.ctl_data_pagamento.Location = new System.Drawing.Point(208, 19);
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
            this.ctl_data_vencimento.Location = new System.Drawing.Point(116, 19);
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
            this.ctl_emissao.Location = new System.Drawing.Point(23, 19);
            this.ctl_emissao.Name = "ctl_emissao";
            this.ctl_emissao.Size = new System.Drawing.Size(64, 17);
            this.ctl_emissao.TabIndex = 0;
            this.ctl_emissao.Text = "Emissão";
            this.ctl_emissao.UseVisualStyleBackColor = true;
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.btnRota);
            this.gbFiltro.Controls.Add(this.ctl_rota);
            this.gbFiltro.Controls.Add(this.lbl_rota);
            this.gbFiltro.Controls.Add(this.button10);
            this.gbFiltro.Controls.Add(this.ctl_vendedor_id);
            this.gbFiltro.Controls.Add(this.lbl_vendedor_id);
            this.gbFiltro.Controls.Add(this.lblCidade);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_empresa_id);
            this.gbFiltro.Controls.Add(this.pictureBox3);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.lblPessoa);
            this.gbFiltro.Controls.Add(this.ctl_cidade);
            this.gbFiltro.Controls.Add(this.ctl_pessoa_id);
            this.gbFiltro.Controls.Add(this.button8);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.ctl_local_pagamento_id);
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_conta_bancaria_id);
            this.gbFiltro.Controls.Add(this.button6);
            this.gbFiltro.Controls.Add(this.ctl_forma_pagamento_id);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_tipo_documento_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.button3);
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
            this.gbFiltro.Location = new System.Drawing.Point(9, 58);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(517, 291);
            this.gbFiltro.TabIndex = 143;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // btnRota
            // 
            this.btnRota.Image = ((System.Drawing.Image)(resources.GetObject("btnRota.Image")));
            this.btnRota.Location = new System.Drawing.Point(472, 262);
            this.btnRota.Name = "btnRota";
            this.btnRota.Size = new System.Drawing.Size(30, 23);
            this.btnRota.TabIndex = 1594;
            this.btnRota.UseVisualStyleBackColor = true;
            this.btnRota.Click += new System.EventHandler(this.btnRota_Click);
            // 
            // ctl_rota
            // 
            this.ctl_rota.FormattingEnabled = true;
            this.ctl_rota.Location = new System.Drawing.Point(117, 264);
            this.ctl_rota.Name = "ctl_rota";
            this.ctl_rota.Size = new System.Drawing.Size(342, 21);
            this.ctl_rota.TabIndex = 1593;
            // 
            // lbl_rota
            // 
            this.lbl_rota.AutoSize = true;
            this.lbl_rota.Location = new System.Drawing.Point(79, 264);
            this.lbl_rota.Name = "lbl_rota";
            this.lbl_rota.Size = new System.Drawing.Size(30, 13);
            this.lbl_rota.TabIndex = 1592;
            this.lbl_rota.Text = "Rota";
            // 
            // button10
            // 
            this.button10.Image = ((System.Drawing.Image)(resources.GetObject("button10.Image")));
            this.button10.Location = new System.Drawing.Point(472, 239);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(30, 23);
            this.button10.TabIndex = 1591;
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.FormattingEnabled = true;
            this.ctl_vendedor_id.Location = new System.Drawing.Point(117, 241);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_vendedor_id.TabIndex = 1590;
            // 
            // lbl_vendedor_id
            // 
            this.lbl_vendedor_id.AutoSize = true;
            this.lbl_vendedor_id.Location = new System.Drawing.Point(58, 241);
            this.lbl_vendedor_id.Name = "lbl_vendedor_id";
            this.lbl_vendedor_id.Size = new System.Drawing.Size(53, 13);
            this.lbl_vendedor_id.TabIndex = 1589;
            this.lbl_vendedor_id.Text = "Vendedor";
            // 
            // lblCidade
            // 
            this.lblCidade.AutoSize = true;
            this.lblCidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCidade.Location = new System.Drawing.Point(203, 193);
            this.lblCidade.Name = "lblCidade";
            this.lblCidade.Size = new System.Drawing.Size(66, 17);
            this.lblCidade.TabIndex = 1588;
            this.lblCidade.Text = "lblCidade";
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(471, 214);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 1574;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_empresa_id
            // 
            this.ctl_empresa_id.FormattingEnabled = true;
            this.ctl_empresa_id.Location = new System.Drawing.Point(117, 216);
            this.ctl_empresa_id.Name = "ctl_empresa_id";
            this.ctl_empresa_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_empresa_id.TabIndex = 1573;
            this.ctl_empresa_id.SelectedIndexChanged += new System.EventHandler(this.ctl_empresa_id_SelectedIndexChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(178, 193);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 19);
            this.pictureBox3.TabIndex = 1587;
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 219);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1572;
            this.label1.Text = "Empresa";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // lblPessoa
            // 
            this.lblPessoa.AutoSize = true;
            this.lblPessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPessoa.Location = new System.Drawing.Point(178, 20);
            this.lblPessoa.Name = "lblPessoa";
            this.lblPessoa.Size = new System.Drawing.Size(69, 17);
            this.lblPessoa.TabIndex = 1571;
            this.lblPessoa.Text = "lblPessoa";
            // 
            // ctl_cidade
            // 
            this.ctl_cidade.Location = new System.Drawing.Point(117, 192);
            this.ctl_cidade.Name = "ctl_cidade";
            this.ctl_cidade.Size = new System.Drawing.Size(55, 20);
            this.ctl_cidade.TabIndex = 1584;
            this.ctl_cidade.TextChanged += new System.EventHandler(this.ctl_cidade_TextChanged);
            this.ctl_cidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cidade_KeyDown);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(117, 18);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id.TabIndex = 1568;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_pessoa_id_KeyDown);
            // 
            // button8
            // 
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(472, 174);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(30, 23);
            this.button8.TabIndex = 216;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 195);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 1585;
            this.label3.Text = "Cidade";
            // 
            // ctl_local_pagamento_id
            // 
            this.ctl_local_pagamento_id.FormattingEnabled = true;
            this.ctl_local_pagamento_id.Location = new System.Drawing.Point(117, 167);
            this.ctl_local_pagamento_id.Name = "ctl_local_pagamento_id";
            this.ctl_local_pagamento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_local_pagamento_id.TabIndex = 215;
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(472, 147);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 214;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_conta_bancaria_id
            // 
            this.ctl_conta_bancaria_id.FormattingEnabled = true;
            this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(117, 142);
            this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
            this.ctl_conta_bancaria_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_conta_bancaria_id.TabIndex = 213;
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(472, 91);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.TabIndex = 212;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(117, 92);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_forma_pagamento_id.TabIndex = 211;
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(472, 120);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 210;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_tipo_documento_id
            // 
            this.ctl_tipo_documento_id.FormattingEnabled = true;
            this.ctl_tipo_documento_id.Location = new System.Drawing.Point(117, 117);
            this.ctl_tipo_documento_id.Name = "ctl_tipo_documento_id";
            this.ctl_tipo_documento_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_tipo_documento_id.TabIndex = 209;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(472, 68);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 206;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(472, 42);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 205;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_planoconta_id
            // 
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(117, 67);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_planoconta_id.TabIndex = 202;
            // 
            // ctl_centro_custo_id
            // 
            this.ctl_centro_custo_id.FormattingEnabled = true;
            this.ctl_centro_custo_id.Location = new System.Drawing.Point(117, 42);
            this.ctl_centro_custo_id.Name = "ctl_centro_custo_id";
            this.ctl_centro_custo_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_centro_custo_id.TabIndex = 201;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 13);
            this.label7.TabIndex = 200;
            this.label7.Text = "Local de Pagamento";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(29, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 199;
            this.label6.Text = "Conta Bancária";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 13);
            this.label5.TabIndex = 198;
            this.label5.Text = "Forma de Pagamento";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 13);
            this.label4.TabIndex = 197;
            this.label4.Text = "Tipo de Documento";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Location = new System.Drawing.Point(29, 47);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(83, 13);
            this.lblTipo.TabIndex = 195;
            this.lblTipo.Text = "Centro de Custo";
            this.lblTipo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 194;
            this.label2.Text = "Plano de Conta";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Location = new System.Drawing.Point(26, 20);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(85, 13);
            this.lblFornecedor.TabIndex = 178;
            this.lblFornecedor.Text = "Fornecedor  (F2)";
            this.lblFornecedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(472, 12);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 139;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // gbSituacao
            // 
            this.gbSituacao.Controls.Add(this.ctl_vencidos);
            this.gbSituacao.Controls.Add(this.ctl_todos);
            this.gbSituacao.Controls.Add(this.ctl_quitado);
            this.gbSituacao.Controls.Add(this.ctl_aberto);
            this.gbSituacao.Location = new System.Drawing.Point(7, 348);
            this.gbSituacao.Name = "gbSituacao";
            this.gbSituacao.Size = new System.Drawing.Size(485, 50);
            this.gbSituacao.TabIndex = 151;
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
            this.ctl_vencidos.CheckedChanged += new System.EventHandler(this.ctl_vencidos_CheckedChanged);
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
            this.ctl_todos.CheckedChanged += new System.EventHandler(this.ctl_todos_CheckedChanged);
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
            this.ctl_quitado.CheckedChanged += new System.EventHandler(this.ctl_quitado_CheckedChanged);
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
            this.ctl_aberto.CheckedChanged += new System.EventHandler(this.ctl_aberto_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_sem_quebra_paisagem);
            this.groupBox1.Controls.Add(this.ctl_quebra_data_pagamento);
            this.groupBox1.Controls.Add(this.ctl_sem_quebra);
            this.groupBox1.Controls.Add(this.ctl_quebra_data_vencimento);
            this.groupBox1.Controls.Add(this.ctl_quebra_fornecedor);
            this.groupBox1.Location = new System.Drawing.Point(7, 413);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(485, 60);
            this.groupBox1.TabIndex = 152;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_sem_quebra_paisagem
            // 
            this.ctl_sem_quebra_paisagem.AutoSize = true;
            this.ctl_sem_quebra_paisagem.Checked = true;
            this.ctl_sem_quebra_paisagem.Location = new System.Drawing.Point(175, 19);
            this.ctl_sem_quebra_paisagem.Name = "ctl_sem_quebra_paisagem";
            this.ctl_sem_quebra_paisagem.Size = new System.Drawing.Size(139, 17);
            this.ctl_sem_quebra_paisagem.TabIndex = 4;
            this.ctl_sem_quebra_paisagem.TabStop = true;
            this.ctl_sem_quebra_paisagem.Text = "Sem Quebra (Paisagem)";
            this.ctl_sem_quebra_paisagem.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_data_pagamento
            // 
            this.ctl_quebra_data_pagamento.AutoSize = true;
            this.ctl_quebra_data_pagamento.Location = new System.Drawing.Point(7, 42);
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
            this.ctl_sem_quebra.Size = new System.Drawing.Size(128, 17);
            this.ctl_sem_quebra.TabIndex = 2;
            this.ctl_sem_quebra.TabStop = true;
            this.ctl_sem_quebra.Text = "Sem Quebra (Retrato)";
            this.ctl_sem_quebra.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_data_vencimento
            // 
            this.ctl_quebra_data_vencimento.AutoSize = true;
            this.ctl_quebra_data_vencimento.Location = new System.Drawing.Point(316, 42);
            this.ctl_quebra_data_vencimento.Name = "ctl_quebra_data_vencimento";
            this.ctl_quebra_data_vencimento.Size = new System.Drawing.Size(163, 17);
            this.ctl_quebra_data_vencimento.TabIndex = 1;
            this.ctl_quebra_data_vencimento.Text = "Quebra por Data Vencimento";
            this.ctl_quebra_data_vencimento.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_fornecedor
            // 
            this.ctl_quebra_fornecedor.AutoSize = true;
            this.ctl_quebra_fornecedor.Location = new System.Drawing.Point(175, 42);
            this.ctl_quebra_fornecedor.Name = "ctl_quebra_fornecedor";
            this.ctl_quebra_fornecedor.Size = new System.Drawing.Size(135, 17);
            this.ctl_quebra_fornecedor.TabIndex = 0;
            this.ctl_quebra_fornecedor.Text = "Quebra por Fornecedor";
            this.ctl_quebra_fornecedor.UseVisualStyleBackColor = true;
            // 
            // FrmContaPagarAnalitico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 535);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSituacao);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.gbData);
            this.Name = "FrmContaPagarAnalitico";
            this.Text = "Contas a Pagar - Analítico";
            this.Load += new System.EventHandler(this.FrmContaPagarAnalitico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmContaPagarAnalitico_KeyDown);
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
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.gbSituacao.ResumeLayout(false);
            this.gbSituacao.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbData;
        private System.Windows.Forms.RadioButton ctl_data_pagamento;
        private System.Windows.Forms.RadioButton ctl_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_emissao;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.GroupBox gbSituacao;
        private System.Windows.Forms.RadioButton ctl_todos;
        private System.Windows.Forms.RadioButton ctl_quitado;
        private System.Windows.Forms.RadioButton ctl_aberto;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_quebra_data_pagamento;
        private System.Windows.Forms.RadioButton ctl_sem_quebra;
        private System.Windows.Forms.RadioButton ctl_quebra_data_vencimento;
        private System.Windows.Forms.RadioButton ctl_quebra_fornecedor;
        private System.Windows.Forms.RadioButton ctl_vencidos;
        private System.Windows.Forms.Label lblFornecedor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ctl_planoconta_id;
        private System.Windows.Forms.ComboBox ctl_centro_custo_id;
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
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label lblPessoa;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_empresa_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCidade;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TextBox ctl_cidade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.ComboBox ctl_vendedor_id;
        private System.Windows.Forms.Label lbl_vendedor_id;
        private System.Windows.Forms.Button btnRota;
        private System.Windows.Forms.ComboBox ctl_rota;
        private System.Windows.Forms.Label lbl_rota;
        private System.Windows.Forms.RadioButton ctl_sem_quebra_paisagem;
    }
}
