namespace FORMS
{
    partial class FrmLoginDetalhe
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
            this.components = new System.ComponentModel.Container();
            this.Geral = new System.Windows.Forms.TabControl();
            this.tabLogin = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_supervisor = new System.Windows.Forms.RadioButton();
            this.ctl_operador = new System.Windows.Forms.RadioButton();
            this.ctl_administrador = new System.Windows.Forms.RadioButton();
            this.ctl_inativo = new System.Windows.Forms.CheckBox();
            this.lbl_nome_login = new System.Windows.Forms.Label();
            this.ctl_nome_login = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.ComboBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.ctl_login_id = new System.Windows.Forms.TextBox();
            this.lbl_login_id = new System.Windows.Forms.Label();
            this.tabPermissoes = new System.Windows.Forms.TabPage();
            this.GeralPemissoes = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCadastro = new System.Windows.Forms.TabPage();
            this.gridCadastro = new System.Windows.Forms.DataGridView();
            this.tabTabelas = new System.Windows.Forms.TabPage();
            this.gridTabelas = new System.Windows.Forms.DataGridView();
            this.tabMovimento = new System.Windows.Forms.TabPage();
            this.gridMovimento = new System.Windows.Forms.DataGridView();
            this.tabFinanceiro = new System.Windows.Forms.TabPage();
            this.gridFinanceiro = new System.Windows.Forms.DataGridView();
            this.tabFiscal = new System.Windows.Forms.TabPage();
            this.gridFiscal = new System.Windows.Forms.DataGridView();
            this.tabCTE = new System.Windows.Forms.TabPage();
            this.gridCTE = new System.Windows.Forms.DataGridView();
            this.tabFarmacia = new System.Windows.Forms.TabPage();
            this.gridFarmacia = new System.Windows.Forms.DataGridView();
            this.tabRelatorios = new System.Windows.Forms.TabPage();
            this.gridRelatorios = new System.Windows.Forms.DataGridView();
            this.tabFerramentas = new System.Windows.Forms.TabPage();
            this.gridFerramentas = new System.Windows.Forms.DataGridView();
            this.tabOutros = new System.Windows.Forms.TabPage();
            this.gridOutros = new System.Windows.Forms.DataGridView();
            this.btnExcluirPermissaoRetaguarda = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.incluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctl_grupo_usuario_retaguarda_id = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gridPermissoesNfce = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_grupo_usuario_nfce_id = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gridPermissoesPDV = new System.Windows.Forms.DataGridView();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_grupo_usuario_pdv_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.gridPermissoesRESTAURANTE = new System.Windows.Forms.DataGridView();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_grupo_usuario_restaurante_id = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabDefinicaoSenha = new System.Windows.Forms.TabPage();
            this.txtConfirmaSenha = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.Geral.SuspendLayout();
            this.tabLogin.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPermissoes.SuspendLayout();
            this.GeralPemissoes.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabCadastro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCadastro)).BeginInit();
            this.tabTabelas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTabelas)).BeginInit();
            this.tabMovimento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimento)).BeginInit();
            this.tabFinanceiro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFinanceiro)).BeginInit();
            this.tabFiscal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFiscal)).BeginInit();
            this.tabCTE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCTE)).BeginInit();
            this.tabFarmacia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFarmacia)).BeginInit();
            this.tabRelatorios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRelatorios)).BeginInit();
            this.tabFerramentas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFerramentas)).BeginInit();
            this.tabOutros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOutros)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPermissoesNfce)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPermissoesPDV)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPermissoesRESTAURANTE)).BeginInit();
            this.tabDefinicaoSenha.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 535);
            this.panel1.Size = new System.Drawing.Size(992, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(888, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Enabled = false;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // Geral
            // 
            this.Geral.Controls.Add(this.tabLogin);
            this.Geral.Controls.Add(this.tabPermissoes);
            this.Geral.Controls.Add(this.tabDefinicaoSenha);
            this.Geral.Location = new System.Drawing.Point(0, 0);
            this.Geral.Name = "Geral";
            this.Geral.SelectedIndex = 0;
            this.Geral.Size = new System.Drawing.Size(994, 532);
            this.Geral.TabIndex = 11;
            // 
            // tabLogin
            // 
            this.tabLogin.Controls.Add(this.groupBox1);
            this.tabLogin.Controls.Add(this.ctl_inativo);
            this.tabLogin.Controls.Add(this.lbl_nome_login);
            this.tabLogin.Controls.Add(this.ctl_nome_login);
            this.tabLogin.Controls.Add(this.ctl_pessoa_id);
            this.tabLogin.Controls.Add(this.lbl_pessoa_id);
            this.tabLogin.Controls.Add(this.ctl_login_id);
            this.tabLogin.Controls.Add(this.lbl_login_id);
            this.tabLogin.Location = new System.Drawing.Point(4, 22);
            this.tabLogin.Name = "tabLogin";
            this.tabLogin.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogin.Size = new System.Drawing.Size(986, 506);
            this.tabLogin.TabIndex = 0;
            this.tabLogin.Text = "Login";
            this.tabLogin.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_supervisor);
            this.groupBox1.Controls.Add(this.ctl_operador);
            this.groupBox1.Controls.Add(this.ctl_administrador);
            this.groupBox1.Location = new System.Drawing.Point(84, 118);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(296, 42);
            this.groupBox1.TabIndex = 323;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo";
            // 
            // ctl_supervisor
            // 
            this.ctl_supervisor.AutoSize = true;
            this.ctl_supervisor.Location = new System.Drawing.Point(197, 19);
            this.ctl_supervisor.Name = "ctl_supervisor";
            this.ctl_supervisor.Size = new System.Drawing.Size(75, 17);
            this.ctl_supervisor.TabIndex = 7;
            this.ctl_supervisor.Text = "Supervisor";
            this.ctl_supervisor.UseVisualStyleBackColor = true;
            // 
            // ctl_operador
            // 
            this.ctl_operador.AutoSize = true;
            this.ctl_operador.Checked = true;
            this.ctl_operador.Location = new System.Drawing.Point(106, 19);
            this.ctl_operador.Name = "ctl_operador";
            this.ctl_operador.Size = new System.Drawing.Size(69, 17);
            this.ctl_operador.TabIndex = 6;
            this.ctl_operador.TabStop = true;
            this.ctl_operador.Text = "Operador";
            this.ctl_operador.UseVisualStyleBackColor = true;
            // 
            // ctl_administrador
            // 
            this.ctl_administrador.AutoSize = true;
            this.ctl_administrador.Location = new System.Drawing.Point(10, 19);
            this.ctl_administrador.Name = "ctl_administrador";
            this.ctl_administrador.Size = new System.Drawing.Size(88, 17);
            this.ctl_administrador.TabIndex = 5;
            this.ctl_administrador.Text = "Administrador";
            this.ctl_administrador.UseVisualStyleBackColor = true;
            // 
            // ctl_inativo
            // 
            this.ctl_inativo.AutoSize = true;
            this.ctl_inativo.Location = new System.Drawing.Point(84, 185);
            this.ctl_inativo.Name = "ctl_inativo";
            this.ctl_inativo.Size = new System.Drawing.Size(58, 17);
            this.ctl_inativo.TabIndex = 322;
            this.ctl_inativo.Text = "Inativo";
            this.ctl_inativo.UseVisualStyleBackColor = true;
            // 
            // lbl_nome_login
            // 
            this.lbl_nome_login.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_login.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_login.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_login.Location = new System.Drawing.Point(11, 77);
            this.lbl_nome_login.Name = "lbl_nome_login";
            this.lbl_nome_login.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_login.TabIndex = 321;
            this.lbl_nome_login.Text = "Login";
            this.lbl_nome_login.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_login
            // 
            this.ctl_nome_login.Location = new System.Drawing.Point(84, 74);
            this.ctl_nome_login.Name = "ctl_nome_login";
            this.ctl_nome_login.Size = new System.Drawing.Size(131, 20);
            this.ctl_nome_login.TabIndex = 2;
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.FormattingEnabled = true;
            this.ctl_pessoa_id.Location = new System.Drawing.Point(84, 47);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(361, 21);
            this.ctl_pessoa_id.TabIndex = 1;
            this.ctl_pessoa_id.SelectedIndexChanged += new System.EventHandler(this.ctl_pessoa_id_SelectedIndexChanged);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_pessoa_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(10, 48);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(64, 20);
            this.lbl_pessoa_id.TabIndex = 83;
            this.lbl_pessoa_id.Text = "Funcionário";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_login_id
            // 
            this.ctl_login_id.Enabled = false;
            this.ctl_login_id.Location = new System.Drawing.Point(84, 16);
            this.ctl_login_id.Name = "ctl_login_id";
            this.ctl_login_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_login_id.TabIndex = 0;
            this.ctl_login_id.TextChanged += new System.EventHandler(this.ctl_login_id_TextChanged);
            // 
            // lbl_login_id
            // 
            this.lbl_login_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_login_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_login_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_login_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_login_id.Location = new System.Drawing.Point(11, 16);
            this.lbl_login_id.Name = "lbl_login_id";
            this.lbl_login_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_login_id.TabIndex = 81;
            this.lbl_login_id.Text = "Código";
            this.lbl_login_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPermissoes
            // 
            this.tabPermissoes.Controls.Add(this.GeralPemissoes);
            this.tabPermissoes.Location = new System.Drawing.Point(4, 22);
            this.tabPermissoes.Name = "tabPermissoes";
            this.tabPermissoes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPermissoes.Size = new System.Drawing.Size(986, 506);
            this.tabPermissoes.TabIndex = 2;
            this.tabPermissoes.Text = "Permissões";
            this.tabPermissoes.UseVisualStyleBackColor = true;
            // 
            // GeralPemissoes
            // 
            this.GeralPemissoes.Controls.Add(this.tabPage1);
            this.GeralPemissoes.Controls.Add(this.tabPage2);
            this.GeralPemissoes.Controls.Add(this.tabPage3);
            this.GeralPemissoes.Controls.Add(this.tabPage4);
            this.GeralPemissoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeralPemissoes.Location = new System.Drawing.Point(3, 3);
            this.GeralPemissoes.Name = "GeralPemissoes";
            this.GeralPemissoes.SelectedIndex = 0;
            this.GeralPemissoes.Size = new System.Drawing.Size(980, 500);
            this.GeralPemissoes.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tabControl1);
            this.tabPage1.Controls.Add(this.btnExcluirPermissaoRetaguarda);
            this.tabPage1.Controls.Add(this.ctl_grupo_usuario_retaguarda_id);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(972, 474);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Retaguarda";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCadastro);
            this.tabControl1.Controls.Add(this.tabTabelas);
            this.tabControl1.Controls.Add(this.tabMovimento);
            this.tabControl1.Controls.Add(this.tabFinanceiro);
            this.tabControl1.Controls.Add(this.tabFiscal);
            this.tabControl1.Controls.Add(this.tabCTE);
            this.tabControl1.Controls.Add(this.tabFarmacia);
            this.tabControl1.Controls.Add(this.tabRelatorios);
            this.tabControl1.Controls.Add(this.tabFerramentas);
            this.tabControl1.Controls.Add(this.tabOutros);
            this.tabControl1.Location = new System.Drawing.Point(9, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(960, 428);
            this.tabControl1.TabIndex = 251;
            // 
            // tabCadastro
            // 
            this.tabCadastro.Controls.Add(this.gridCadastro);
            this.tabCadastro.Location = new System.Drawing.Point(4, 22);
            this.tabCadastro.Name = "tabCadastro";
            this.tabCadastro.Padding = new System.Windows.Forms.Padding(3);
            this.tabCadastro.Size = new System.Drawing.Size(952, 402);
            this.tabCadastro.TabIndex = 0;
            this.tabCadastro.Text = "Cadastro";
            this.tabCadastro.UseVisualStyleBackColor = true;
            // 
            // gridCadastro
            // 
            this.gridCadastro.AllowUserToAddRows = false;
            this.gridCadastro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCadastro.Location = new System.Drawing.Point(6, 6);
            this.gridCadastro.Name = "gridCadastro";
            this.gridCadastro.Size = new System.Drawing.Size(940, 390);
            this.gridCadastro.TabIndex = 38;
            // 
            // tabTabelas
            // 
            this.tabTabelas.Controls.Add(this.gridTabelas);
            this.tabTabelas.Location = new System.Drawing.Point(4, 22);
            this.tabTabelas.Name = "tabTabelas";
            this.tabTabelas.Padding = new System.Windows.Forms.Padding(3);
            this.tabTabelas.Size = new System.Drawing.Size(952, 402);
            this.tabTabelas.TabIndex = 1;
            this.tabTabelas.Text = "Tabelas";
            this.tabTabelas.UseVisualStyleBackColor = true;
            // 
            // gridTabelas
            // 
            this.gridTabelas.AllowUserToAddRows = false;
            this.gridTabelas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTabelas.Location = new System.Drawing.Point(4, 6);
            this.gridTabelas.Name = "gridTabelas";
            this.gridTabelas.Size = new System.Drawing.Size(942, 390);
            this.gridTabelas.TabIndex = 39;
            // 
            // tabMovimento
            // 
            this.tabMovimento.Controls.Add(this.gridMovimento);
            this.tabMovimento.Location = new System.Drawing.Point(4, 22);
            this.tabMovimento.Name = "tabMovimento";
            this.tabMovimento.Padding = new System.Windows.Forms.Padding(3);
            this.tabMovimento.Size = new System.Drawing.Size(952, 402);
            this.tabMovimento.TabIndex = 2;
            this.tabMovimento.Text = "Movimento";
            this.tabMovimento.UseVisualStyleBackColor = true;
            // 
            // gridMovimento
            // 
            this.gridMovimento.AllowUserToAddRows = false;
            this.gridMovimento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovimento.Location = new System.Drawing.Point(4, 6);
            this.gridMovimento.Name = "gridMovimento";
            this.gridMovimento.Size = new System.Drawing.Size(942, 390);
            this.gridMovimento.TabIndex = 39;
            // 
            // tabFinanceiro
            // 
            this.tabFinanceiro.Controls.Add(this.gridFinanceiro);
            this.tabFinanceiro.Location = new System.Drawing.Point(4, 22);
            this.tabFinanceiro.Name = "tabFinanceiro";
            this.tabFinanceiro.Padding = new System.Windows.Forms.Padding(3);
            this.tabFinanceiro.Size = new System.Drawing.Size(952, 402);
            this.tabFinanceiro.TabIndex = 3;
            this.tabFinanceiro.Text = "Financeiro";
            this.tabFinanceiro.UseVisualStyleBackColor = true;
            // 
            // gridFinanceiro
            // 
            this.gridFinanceiro.AllowUserToAddRows = false;
            this.gridFinanceiro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFinanceiro.Location = new System.Drawing.Point(4, 6);
            this.gridFinanceiro.Name = "gridFinanceiro";
            this.gridFinanceiro.Size = new System.Drawing.Size(942, 390);
            this.gridFinanceiro.TabIndex = 39;
            // 
            // tabFiscal
            // 
            this.tabFiscal.Controls.Add(this.gridFiscal);
            this.tabFiscal.Location = new System.Drawing.Point(4, 22);
            this.tabFiscal.Name = "tabFiscal";
            this.tabFiscal.Size = new System.Drawing.Size(952, 402);
            this.tabFiscal.TabIndex = 6;
            this.tabFiscal.Text = "Fiscal";
            this.tabFiscal.UseVisualStyleBackColor = true;
            // 
            // gridFiscal
            // 
            this.gridFiscal.AllowUserToAddRows = false;
            this.gridFiscal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFiscal.Location = new System.Drawing.Point(4, 6);
            this.gridFiscal.Name = "gridFiscal";
            this.gridFiscal.Size = new System.Drawing.Size(945, 393);
            this.gridFiscal.TabIndex = 39;
            // 
            // tabCTE
            // 
            this.tabCTE.Controls.Add(this.gridCTE);
            this.tabCTE.Location = new System.Drawing.Point(4, 22);
            this.tabCTE.Name = "tabCTE";
            this.tabCTE.Padding = new System.Windows.Forms.Padding(3);
            this.tabCTE.Size = new System.Drawing.Size(952, 402);
            this.tabCTE.TabIndex = 9;
            this.tabCTE.Text = "CTE";
            this.tabCTE.UseVisualStyleBackColor = true;
            // 
            // gridCTE
            // 
            this.gridCTE.AllowUserToAddRows = false;
            this.gridCTE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCTE.Location = new System.Drawing.Point(6, 6);
            this.gridCTE.Name = "gridCTE";
            this.gridCTE.Size = new System.Drawing.Size(940, 390);
            this.gridCTE.TabIndex = 40;
            // 
            // tabFarmacia
            // 
            this.tabFarmacia.Controls.Add(this.gridFarmacia);
            this.tabFarmacia.Location = new System.Drawing.Point(4, 22);
            this.tabFarmacia.Name = "tabFarmacia";
            this.tabFarmacia.Padding = new System.Windows.Forms.Padding(3);
            this.tabFarmacia.Size = new System.Drawing.Size(952, 402);
            this.tabFarmacia.TabIndex = 8;
            this.tabFarmacia.Text = "Farmácia";
            this.tabFarmacia.UseVisualStyleBackColor = true;
            // 
            // gridFarmacia
            // 
            this.gridFarmacia.AllowUserToAddRows = false;
            this.gridFarmacia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFarmacia.Location = new System.Drawing.Point(4, 6);
            this.gridFarmacia.Name = "gridFarmacia";
            this.gridFarmacia.Size = new System.Drawing.Size(945, 390);
            this.gridFarmacia.TabIndex = 40;
            // 
            // tabRelatorios
            // 
            this.tabRelatorios.Controls.Add(this.gridRelatorios);
            this.tabRelatorios.Location = new System.Drawing.Point(4, 22);
            this.tabRelatorios.Name = "tabRelatorios";
            this.tabRelatorios.Padding = new System.Windows.Forms.Padding(3);
            this.tabRelatorios.Size = new System.Drawing.Size(952, 402);
            this.tabRelatorios.TabIndex = 4;
            this.tabRelatorios.Text = "Relatórios";
            this.tabRelatorios.UseVisualStyleBackColor = true;
            // 
            // gridRelatorios
            // 
            this.gridRelatorios.AllowUserToAddRows = false;
            this.gridRelatorios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRelatorios.Location = new System.Drawing.Point(4, 6);
            this.gridRelatorios.Name = "gridRelatorios";
            this.gridRelatorios.Size = new System.Drawing.Size(942, 390);
            this.gridRelatorios.TabIndex = 39;
            // 
            // tabFerramentas
            // 
            this.tabFerramentas.Controls.Add(this.gridFerramentas);
            this.tabFerramentas.Location = new System.Drawing.Point(4, 22);
            this.tabFerramentas.Name = "tabFerramentas";
            this.tabFerramentas.Padding = new System.Windows.Forms.Padding(3);
            this.tabFerramentas.Size = new System.Drawing.Size(952, 402);
            this.tabFerramentas.TabIndex = 5;
            this.tabFerramentas.Text = "Ferramentas";
            this.tabFerramentas.UseVisualStyleBackColor = true;
            // 
            // gridFerramentas
            // 
            this.gridFerramentas.AllowUserToAddRows = false;
            this.gridFerramentas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFerramentas.Location = new System.Drawing.Point(4, 6);
            this.gridFerramentas.Name = "gridFerramentas";
            this.gridFerramentas.Size = new System.Drawing.Size(945, 390);
            this.gridFerramentas.TabIndex = 39;
            // 
            // tabOutros
            // 
            this.tabOutros.Controls.Add(this.gridOutros);
            this.tabOutros.Location = new System.Drawing.Point(4, 22);
            this.tabOutros.Name = "tabOutros";
            this.tabOutros.Padding = new System.Windows.Forms.Padding(3);
            this.tabOutros.Size = new System.Drawing.Size(952, 402);
            this.tabOutros.TabIndex = 7;
            this.tabOutros.Text = "Outros";
            this.tabOutros.UseVisualStyleBackColor = true;
            // 
            // gridOutros
            // 
            this.gridOutros.AllowUserToAddRows = false;
            this.gridOutros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOutros.Location = new System.Drawing.Point(4, 6);
            this.gridOutros.Name = "gridOutros";
            this.gridOutros.Size = new System.Drawing.Size(942, 390);
            this.gridOutros.TabIndex = 39;
            // 
            // btnExcluirPermissaoRetaguarda
            // 
            this.btnExcluirPermissaoRetaguarda.Location = new System.Drawing.Point(863, 15);
            this.btnExcluirPermissaoRetaguarda.Name = "btnExcluirPermissaoRetaguarda";
            this.btnExcluirPermissaoRetaguarda.Size = new System.Drawing.Size(102, 23);
            this.btnExcluirPermissaoRetaguarda.TabIndex = 87;
            this.btnExcluirPermissaoRetaguarda.Text = "Excluir Permissão";
            this.btnExcluirPermissaoRetaguarda.UseVisualStyleBackColor = true;
            this.btnExcluirPermissaoRetaguarda.Click += new System.EventHandler(this.btnExcluirPermissaoRetaguarda_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incluirToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(120, 26);
            // 
            // incluirToolStripMenuItem
            // 
            this.incluirToolStripMenuItem.Name = "incluirToolStripMenuItem";
            this.incluirToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.incluirToolStripMenuItem.Text = "Habilitar";
            this.incluirToolStripMenuItem.Click += new System.EventHandler(this.incluirToolStripMenuItem_Click);
            // 
            // ctl_grupo_usuario_retaguarda_id
            // 
            this.ctl_grupo_usuario_retaguarda_id.FormattingEnabled = true;
            this.ctl_grupo_usuario_retaguarda_id.Location = new System.Drawing.Point(117, 13);
            this.ctl_grupo_usuario_retaguarda_id.Name = "ctl_grupo_usuario_retaguarda_id";
            this.ctl_grupo_usuario_retaguarda_id.Size = new System.Drawing.Size(361, 21);
            this.ctl_grupo_usuario_retaguarda_id.TabIndex = 84;
            this.ctl_grupo_usuario_retaguarda_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_usuario_retaguarda_id_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 20);
            this.label1.TabIndex = 85;
            this.label1.Text = "Grupo de Usuário";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridPermissoesNfce);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.ctl_grupo_usuario_nfce_id);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(972, 474);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "NFCe";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridPermissoesNfce
            // 
            this.gridPermissoesNfce.AllowUserToAddRows = false;
            this.gridPermissoesNfce.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPermissoesNfce.ContextMenuStrip = this.contextMenuStrip1;
            this.gridPermissoesNfce.Location = new System.Drawing.Point(3, 35);
            this.gridPermissoesNfce.Name = "gridPermissoesNfce";
            this.gridPermissoesNfce.Size = new System.Drawing.Size(966, 411);
            this.gridPermissoesNfce.TabIndex = 89;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(864, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(102, 23);
            this.button1.TabIndex = 88;
            this.button1.Text = "Excluir Permissão";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_grupo_usuario_nfce_id
            // 
            this.ctl_grupo_usuario_nfce_id.FormattingEnabled = true;
            this.ctl_grupo_usuario_nfce_id.Location = new System.Drawing.Point(104, 6);
            this.ctl_grupo_usuario_nfce_id.Name = "ctl_grupo_usuario_nfce_id";
            this.ctl_grupo_usuario_nfce_id.Size = new System.Drawing.Size(404, 21);
            this.ctl_grupo_usuario_nfce_id.TabIndex = 86;
            this.ctl_grupo_usuario_nfce_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_usuario_nfce_id_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label2.Location = new System.Drawing.Point(6, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 20);
            this.label2.TabIndex = 87;
            this.label2.Text = "Grupo de Usuário";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridPermissoesPDV);
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.ctl_grupo_usuario_pdv_id);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(972, 474);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "PDV";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gridPermissoesPDV
            // 
            this.gridPermissoesPDV.AllowUserToAddRows = false;
            this.gridPermissoesPDV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPermissoesPDV.ContextMenuStrip = this.contextMenuStrip1;
            this.gridPermissoesPDV.Location = new System.Drawing.Point(3, 54);
            this.gridPermissoesPDV.Name = "gridPermissoesPDV";
            this.gridPermissoesPDV.Size = new System.Drawing.Size(966, 375);
            this.gridPermissoesPDV.TabIndex = 93;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(864, 22);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(102, 23);
            this.button2.TabIndex = 92;
            this.button2.Text = "Excluir Permissão";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // ctl_grupo_usuario_pdv_id
            // 
            this.ctl_grupo_usuario_pdv_id.FormattingEnabled = true;
            this.ctl_grupo_usuario_pdv_id.Location = new System.Drawing.Point(104, 22);
            this.ctl_grupo_usuario_pdv_id.Name = "ctl_grupo_usuario_pdv_id";
            this.ctl_grupo_usuario_pdv_id.Size = new System.Drawing.Size(353, 21);
            this.ctl_grupo_usuario_pdv_id.TabIndex = 90;
            this.ctl_grupo_usuario_pdv_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_usuario_pdv_id_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label4.Location = new System.Drawing.Point(6, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 20);
            this.label4.TabIndex = 91;
            this.label4.Text = "Grupo de Usuário";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.gridPermissoesRESTAURANTE);
            this.tabPage4.Controls.Add(this.button3);
            this.tabPage4.Controls.Add(this.ctl_grupo_usuario_restaurante_id);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(972, 474);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Restaurante";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // gridPermissoesRESTAURANTE
            // 
            this.gridPermissoesRESTAURANTE.AllowUserToAddRows = false;
            this.gridPermissoesRESTAURANTE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPermissoesRESTAURANTE.ContextMenuStrip = this.contextMenuStrip1;
            this.gridPermissoesRESTAURANTE.Location = new System.Drawing.Point(3, 44);
            this.gridPermissoesRESTAURANTE.Name = "gridPermissoesRESTAURANTE";
            this.gridPermissoesRESTAURANTE.Size = new System.Drawing.Size(966, 375);
            this.gridPermissoesRESTAURANTE.TabIndex = 97;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(864, 12);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(102, 23);
            this.button3.TabIndex = 96;
            this.button3.Text = "Excluir Permissão";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // ctl_grupo_usuario_restaurante_id
            // 
            this.ctl_grupo_usuario_restaurante_id.FormattingEnabled = true;
            this.ctl_grupo_usuario_restaurante_id.Location = new System.Drawing.Point(104, 12);
            this.ctl_grupo_usuario_restaurante_id.Name = "ctl_grupo_usuario_restaurante_id";
            this.ctl_grupo_usuario_restaurante_id.Size = new System.Drawing.Size(353, 21);
            this.ctl_grupo_usuario_restaurante_id.TabIndex = 94;
            this.ctl_grupo_usuario_restaurante_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_usuario_restaurante_id_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label5.Location = new System.Drawing.Point(6, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 20);
            this.label5.TabIndex = 95;
            this.label5.Text = "Grupo de Usuário";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDefinicaoSenha
            // 
            this.tabDefinicaoSenha.Controls.Add(this.txtConfirmaSenha);
            this.tabDefinicaoSenha.Controls.Add(this.label3);
            this.tabDefinicaoSenha.Controls.Add(this.txtSenha);
            this.tabDefinicaoSenha.Controls.Add(this.label9);
            this.tabDefinicaoSenha.Location = new System.Drawing.Point(4, 22);
            this.tabDefinicaoSenha.Name = "tabDefinicaoSenha";
            this.tabDefinicaoSenha.Padding = new System.Windows.Forms.Padding(3);
            this.tabDefinicaoSenha.Size = new System.Drawing.Size(986, 506);
            this.tabDefinicaoSenha.TabIndex = 3;
            this.tabDefinicaoSenha.Text = "Redefinição de Senha";
            this.tabDefinicaoSenha.UseVisualStyleBackColor = true;
            // 
            // txtConfirmaSenha
            // 
            this.txtConfirmaSenha.Location = new System.Drawing.Point(26, 70);
            this.txtConfirmaSenha.Name = "txtConfirmaSenha";
            this.txtConfirmaSenha.PasswordChar = '*';
            this.txtConfirmaSenha.Size = new System.Drawing.Size(168, 20);
            this.txtConfirmaSenha.TabIndex = 1;
            this.txtConfirmaSenha.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 326;
            this.label3.Text = "Confimar Senha";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(26, 28);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(168, 20);
            this.txtSenha.TabIndex = 0;
            this.txtSenha.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 324;
            this.label9.Text = "Senha:";
            // 
            // FrmLoginDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.Geral);
            this.Name = "FrmLoginDetalhe";
            this.Text = "Login";
            this.Activated += new System.EventHandler(this.FrmLoginDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmLoginDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.Geral, 0);
            this.panel1.ResumeLayout(false);
            this.Geral.ResumeLayout(false);
            this.tabLogin.ResumeLayout(false);
            this.tabLogin.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPermissoes.ResumeLayout(false);
            this.GeralPemissoes.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabCadastro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCadastro)).EndInit();
            this.tabTabelas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTabelas)).EndInit();
            this.tabMovimento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimento)).EndInit();
            this.tabFinanceiro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFinanceiro)).EndInit();
            this.tabFiscal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFiscal)).EndInit();
            this.tabCTE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCTE)).EndInit();
            this.tabFarmacia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFarmacia)).EndInit();
            this.tabRelatorios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRelatorios)).EndInit();
            this.tabFerramentas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFerramentas)).EndInit();
            this.tabOutros.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOutros)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPermissoesNfce)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPermissoesPDV)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPermissoesRESTAURANTE)).EndInit();
            this.tabDefinicaoSenha.ResumeLayout(false);
            this.tabDefinicaoSenha.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        private System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> al_colunasNFEc = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();
        private System.Collections.Generic.List<UTEIS.FormataColunaDataGrid> al_colunas = new System.Collections.Generic.List<UTEIS.FormataColunaDataGrid>();
        private DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        private string EmailDestinatario = "";

        private int IdLogin;
        private System.Windows.Forms.TabControl Geral;
        private System.Windows.Forms.TabPage tabLogin;
        private System.Windows.Forms.TabPage tabPermissoes;
        private System.Windows.Forms.TabControl GeralPemissoes;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox ctl_login_id;
        private System.Windows.Forms.Label lbl_login_id;
        private System.Windows.Forms.ComboBox ctl_pessoa_id;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.Label lbl_nome_login;
        private System.Windows.Forms.TextBox ctl_nome_login;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem incluirToolStripMenuItem;
        private System.Windows.Forms.TabPage tabDefinicaoSenha;
        private System.Windows.Forms.TextBox txtConfirmaSenha;
        internal System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSenha;
        internal System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox ctl_grupo_usuario_retaguarda_id;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ctl_grupo_usuario_nfce_id;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnExcluirPermissaoRetaguarda;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox ctl_inativo;
        private System.Windows.Forms.DataGridView gridPermissoesNfce;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView gridPermissoesPDV;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_grupo_usuario_pdv_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_supervisor;
        private System.Windows.Forms.RadioButton ctl_operador;
        private System.Windows.Forms.RadioButton ctl_administrador;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGridView gridPermissoesRESTAURANTE;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_grupo_usuario_restaurante_id;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCadastro;
        private System.Windows.Forms.DataGridView gridCadastro;
        private System.Windows.Forms.TabPage tabTabelas;
        private System.Windows.Forms.DataGridView gridTabelas;
        private System.Windows.Forms.TabPage tabMovimento;
        private System.Windows.Forms.DataGridView gridMovimento;
        private System.Windows.Forms.TabPage tabFinanceiro;
        private System.Windows.Forms.DataGridView gridFinanceiro;
        private System.Windows.Forms.TabPage tabFiscal;
        private System.Windows.Forms.DataGridView gridFiscal;
        private System.Windows.Forms.TabPage tabCTE;
        private System.Windows.Forms.DataGridView gridCTE;
        private System.Windows.Forms.TabPage tabFarmacia;
        private System.Windows.Forms.DataGridView gridFarmacia;
        private System.Windows.Forms.TabPage tabRelatorios;
        private System.Windows.Forms.DataGridView gridRelatorios;
        private System.Windows.Forms.TabPage tabFerramentas;
        private System.Windows.Forms.DataGridView gridFerramentas;
        private System.Windows.Forms.TabPage tabOutros;
        private System.Windows.Forms.DataGridView gridOutros;
    }
}
