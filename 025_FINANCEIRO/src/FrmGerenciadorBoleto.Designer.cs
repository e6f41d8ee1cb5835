namespace FINANCEIRO
{
    partial class FrmGerenciadorBoleto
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
            this.pgDados = new System.Windows.Forms.TabControl();
            this.tabBoleto = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.btnDesmarcar = new System.Windows.Forms.Button();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.ctl_nome_pessoa = new System.Windows.Forms.TextBox();
            this.btnMarcarTodos = new System.Windows.Forms.Button();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.lblTotalNf = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbTitulos = new System.Windows.Forms.GroupBox();
            this.cbCertificado = new System.Windows.Forms.ComboBox();
            this.gridTitulos = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabGerarRemessa = new System.Windows.Forms.TabPage();
            this.lblQuatidadeRemessa = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.btnDesmarcarTodosRemessa = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_nome_cliente_remessa = new System.Windows.Forms.TextBox();
            this.btnMarcarTodosRemessa = new System.Windows.Forms.Button();
            this.ctl_idCliente_remessa = new System.Windows.Forms.TextBox();
            this.lblTotalRemessa = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnGerarRemessa = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDataFinalRemessa = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicialRemessa = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.gridGerarRemessa = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabRetorno = new System.Windows.Forms.TabPage();
            this.gbRetorno = new System.Windows.Forms.GroupBox();
            this.listArquivos = new System.Windows.Forms.ListBox();
            this.tabBaixa = new System.Windows.Forms.TabPage();
            this.tabBaixados = new System.Windows.Forms.TabControl();
            this.tabRemessasEnviadas = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ctl_data_remessa_enviada_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_remessa_enviada_inicial = new System.Windows.Forms.MaskedTextBox();
            this.dbgRemessasEnviadas = new System.Windows.Forms.DataGridView();
            this.tabRetornosBaixados = new System.Windows.Forms.TabPage();
            this.dbgRemessasBoletos = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.pgDados.SuspendLayout();
            this.tabBoleto.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.gbTitulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTitulos)).BeginInit();
            this.tabGerarRemessa.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGerarRemessa)).BeginInit();
            this.tabRetorno.SuspendLayout();
            this.gbRetorno.SuspendLayout();
            this.tabBaixa.SuspendLayout();
            this.tabBaixados.SuspendLayout();
            this.tabRemessasEnviadas.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgRemessasEnviadas)).BeginInit();
            this.tabRetornosBaixados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgRemessasBoletos)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgDados
            // 
            this.pgDados.Controls.Add(this.tabBoleto);
            this.pgDados.Controls.Add(this.tabGerarRemessa);
            this.pgDados.Controls.Add(this.tabRetorno);
            this.pgDados.Controls.Add(this.tabBaixa);
            this.pgDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDados.Location = new System.Drawing.Point(0, 0);
            this.pgDados.Name = "pgDados";
            this.pgDados.SelectedIndex = 0;
            this.pgDados.Size = new System.Drawing.Size(994, 585);
            this.pgDados.TabIndex = 2;
            // 
            // tabBoleto
            // 
            this.tabBoleto.Controls.Add(this.button1);
            this.tabBoleto.Controls.Add(this.btnDesmarcar);
            this.tabBoleto.Controls.Add(this.lbl_pessoa_id);
            this.tabBoleto.Controls.Add(this.ctl_nome_pessoa);
            this.tabBoleto.Controls.Add(this.btnMarcarTodos);
            this.tabBoleto.Controls.Add(this.ctl_pessoa_id);
            this.tabBoleto.Controls.Add(this.lblTotalNf);
            this.tabBoleto.Controls.Add(this.label2);
            this.tabBoleto.Controls.Add(this.btnImprimir);
            this.tabBoleto.Controls.Add(this.lblQuatidade);
            this.tabBoleto.Controls.Add(this.groupBox15);
            this.tabBoleto.Controls.Add(this.label1);
            this.tabBoleto.Controls.Add(this.gbTitulos);
            this.tabBoleto.Location = new System.Drawing.Point(4, 22);
            this.tabBoleto.Name = "tabBoleto";
            this.tabBoleto.Padding = new System.Windows.Forms.Padding(3);
            this.tabBoleto.Size = new System.Drawing.Size(986, 559);
            this.tabBoleto.TabIndex = 0;
            this.tabBoleto.Text = "Boleto";
            this.tabBoleto.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(560, 23);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(41, 21);
            this.button1.TabIndex = 1652;
            this.button1.TabStop = false;
            this.button1.Text = "F2 ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // btnDesmarcar
            // 
            this.btnDesmarcar.Location = new System.Drawing.Point(888, 526);
            this.btnDesmarcar.Name = "btnDesmarcar";
            this.btnDesmarcar.Size = new System.Drawing.Size(81, 25);
            this.btnDesmarcar.TabIndex = 62;
            this.btnDesmarcar.Text = "Desmarcar";
            this.btnDesmarcar.UseVisualStyleBackColor = true;
            this.btnDesmarcar.Click += new System.EventHandler(this.btnDesmarcar_Click);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(180, 23);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(375, 20);
            this.lbl_pessoa_id.TabIndex = 1651;
            this.lbl_pessoa_id.Text = "Cliente";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_pessoa
            // 
            this.ctl_nome_pessoa.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_pessoa.Location = new System.Drawing.Point(243, 45);
            this.ctl_nome_pessoa.Name = "ctl_nome_pessoa";
            this.ctl_nome_pessoa.Size = new System.Drawing.Size(357, 20);
            this.ctl_nome_pessoa.TabIndex = 1650;
            this.ctl_nome_pessoa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_pessoa_KeyDown);
            this.ctl_nome_pessoa.Leave += new System.EventHandler(this.ctl_nome_pessoa_Leave);
            // 
            // btnMarcarTodos
            // 
            this.btnMarcarTodos.Location = new System.Drawing.Point(888, 497);
            this.btnMarcarTodos.Name = "btnMarcarTodos";
            this.btnMarcarTodos.Size = new System.Drawing.Size(81, 25);
            this.btnMarcarTodos.TabIndex = 61;
            this.btnMarcarTodos.Text = "Marca Todos";
            this.btnMarcarTodos.UseVisualStyleBackColor = true;
            this.btnMarcarTodos.Click += new System.EventHandler(this.btnMarcarTodos_Click);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(180, 45);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_pessoa_id.TabIndex = 1649;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            this.ctl_pessoa_id.Leave += new System.EventHandler(this.ctl_pessoa_id_Leave);
            // 
            // lblTotalNf
            // 
            this.lblTotalNf.AutoSize = true;
            this.lblTotalNf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNf.Location = new System.Drawing.Point(884, 468);
            this.lblTotalNf.Name = "lblTotalNf";
            this.lblTotalNf.Size = new System.Drawing.Size(44, 20);
            this.lblTotalNf.TabIndex = 58;
            this.lblTotalNf.Text = "0,00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(791, 468);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 20);
            this.label2.TabIndex = 57;
            this.label2.Text = "Total :";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(8, 489);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(164, 33);
            this.btnImprimir.TabIndex = 43;
            this.btnImprimir.Text = "Imprimir Boleto";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Location = new System.Drawing.Point(159, 468);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(13, 13);
            this.lblQuatidade.TabIndex = 2;
            this.lblQuatidade.Text = "0";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(8, 6);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 59);
            this.groupBox15.TabIndex = 101;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 468);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Total deTítulos selecionadas: ";
            // 
            // gbTitulos
            // 
            this.gbTitulos.Controls.Add(this.cbCertificado);
            this.gbTitulos.Controls.Add(this.gridTitulos);
            this.gbTitulos.Location = new System.Drawing.Point(11, 82);
            this.gbTitulos.Name = "gbTitulos";
            this.gbTitulos.Size = new System.Drawing.Size(972, 383);
            this.gbTitulos.TabIndex = 0;
            this.gbTitulos.TabStop = false;
            this.gbTitulos.Text = "Títulos";
            // 
            // cbCertificado
            // 
            this.cbCertificado.FormattingEnabled = true;
            this.cbCertificado.Location = new System.Drawing.Point(9, 431);
            this.cbCertificado.Name = "cbCertificado";
            this.cbCertificado.Size = new System.Drawing.Size(949, 21);
            this.cbCertificado.TabIndex = 104;
            this.cbCertificado.Visible = false;
            // 
            // gridTitulos
            // 
            this.gridTitulos.AllowUserToAddRows = false;
            this.gridTitulos.AllowUserToDeleteRows = false;
            this.gridTitulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTitulos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridTitulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTitulos.Location = new System.Drawing.Point(3, 16);
            this.gridTitulos.Name = "gridTitulos";
            this.gridTitulos.Size = new System.Drawing.Size(966, 364);
            this.gridTitulos.TabIndex = 103;
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // tabGerarRemessa
            // 
            this.tabGerarRemessa.Controls.Add(this.lblQuatidadeRemessa);
            this.tabGerarRemessa.Controls.Add(this.button2);
            this.tabGerarRemessa.Controls.Add(this.btnDesmarcarTodosRemessa);
            this.tabGerarRemessa.Controls.Add(this.label3);
            this.tabGerarRemessa.Controls.Add(this.ctl_nome_cliente_remessa);
            this.tabGerarRemessa.Controls.Add(this.btnMarcarTodosRemessa);
            this.tabGerarRemessa.Controls.Add(this.ctl_idCliente_remessa);
            this.tabGerarRemessa.Controls.Add(this.lblTotalRemessa);
            this.tabGerarRemessa.Controls.Add(this.label5);
            this.tabGerarRemessa.Controls.Add(this.btnGerarRemessa);
            this.tabGerarRemessa.Controls.Add(this.groupBox1);
            this.tabGerarRemessa.Controls.Add(this.label8);
            this.tabGerarRemessa.Controls.Add(this.groupBox2);
            this.tabGerarRemessa.Location = new System.Drawing.Point(4, 22);
            this.tabGerarRemessa.Name = "tabGerarRemessa";
            this.tabGerarRemessa.Padding = new System.Windows.Forms.Padding(3);
            this.tabGerarRemessa.Size = new System.Drawing.Size(986, 559);
            this.tabGerarRemessa.TabIndex = 2;
            this.tabGerarRemessa.Text = "Gerar Remessa";
            this.tabGerarRemessa.UseVisualStyleBackColor = true;
            // 
            // lblQuatidadeRemessa
            // 
            this.lblQuatidadeRemessa.AutoSize = true;
            this.lblQuatidadeRemessa.Location = new System.Drawing.Point(157, 469);
            this.lblQuatidadeRemessa.Name = "lblQuatidadeRemessa";
            this.lblQuatidadeRemessa.Size = new System.Drawing.Size(13, 13);
            this.lblQuatidadeRemessa.TabIndex = 1665;
            this.lblQuatidadeRemessa.Text = "0";
            // 
            // button2
            // 
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button2.Location = new System.Drawing.Point(558, 24);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(41, 21);
            this.button2.TabIndex = 1664;
            this.button2.TabStop = false;
            this.button2.Text = "F2 ";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // btnDesmarcarTodosRemessa
            // 
            this.btnDesmarcarTodosRemessa.Location = new System.Drawing.Point(886, 527);
            this.btnDesmarcarTodosRemessa.Name = "btnDesmarcarTodosRemessa";
            this.btnDesmarcarTodosRemessa.Size = new System.Drawing.Size(81, 25);
            this.btnDesmarcarTodosRemessa.TabIndex = 1659;
            this.btnDesmarcarTodosRemessa.Text = "Desmarcar";
            this.btnDesmarcarTodosRemessa.UseVisualStyleBackColor = true;
            this.btnDesmarcarTodosRemessa.Click += new System.EventHandler(this.btnDesmarcarTodosRemessa_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(178, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(375, 20);
            this.label3.TabIndex = 1663;
            this.label3.Text = "Cliente";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_cliente_remessa
            // 
            this.ctl_nome_cliente_remessa.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_cliente_remessa.Location = new System.Drawing.Point(241, 46);
            this.ctl_nome_cliente_remessa.Name = "ctl_nome_cliente_remessa";
            this.ctl_nome_cliente_remessa.Size = new System.Drawing.Size(357, 20);
            this.ctl_nome_cliente_remessa.TabIndex = 1662;
            this.ctl_nome_cliente_remessa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_cliente_remessa_KeyDown);
            // 
            // btnMarcarTodosRemessa
            // 
            this.btnMarcarTodosRemessa.Location = new System.Drawing.Point(886, 498);
            this.btnMarcarTodosRemessa.Name = "btnMarcarTodosRemessa";
            this.btnMarcarTodosRemessa.Size = new System.Drawing.Size(81, 25);
            this.btnMarcarTodosRemessa.TabIndex = 1658;
            this.btnMarcarTodosRemessa.Text = "Marca Todos";
            this.btnMarcarTodosRemessa.UseVisualStyleBackColor = true;
            this.btnMarcarTodosRemessa.Click += new System.EventHandler(this.btnMarcarTodosRemessa_Click);
            // 
            // ctl_idCliente_remessa
            // 
            this.ctl_idCliente_remessa.Location = new System.Drawing.Point(178, 46);
            this.ctl_idCliente_remessa.Name = "ctl_idCliente_remessa";
            this.ctl_idCliente_remessa.Size = new System.Drawing.Size(64, 20);
            this.ctl_idCliente_remessa.TabIndex = 1661;
            this.ctl_idCliente_remessa.TextChanged += new System.EventHandler(this.ctl_idCliente_remessa_TextChanged);
            this.ctl_idCliente_remessa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_idCliente_remessa_KeyPress);
            this.ctl_idCliente_remessa.Leave += new System.EventHandler(this.ctl_idCliente_remessa_Leave);
            // 
            // lblTotalRemessa
            // 
            this.lblTotalRemessa.AutoSize = true;
            this.lblTotalRemessa.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRemessa.Location = new System.Drawing.Point(882, 469);
            this.lblTotalRemessa.Name = "lblTotalRemessa";
            this.lblTotalRemessa.Size = new System.Drawing.Size(44, 20);
            this.lblTotalRemessa.TabIndex = 1657;
            this.lblTotalRemessa.Text = "0,00";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(789, 469);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 20);
            this.label5.TabIndex = 1656;
            this.label5.Text = "Total :";
            // 
            // btnGerarRemessa
            // 
            this.btnGerarRemessa.Location = new System.Drawing.Point(6, 490);
            this.btnGerarRemessa.Name = "btnGerarRemessa";
            this.btnGerarRemessa.Size = new System.Drawing.Size(164, 33);
            this.btnGerarRemessa.TabIndex = 1655;
            this.btnGerarRemessa.Text = "Gerar Remessa";
            this.btnGerarRemessa.UseVisualStyleBackColor = true;
            this.btnGerarRemessa.Click += new System.EventHandler(this.btnGerarRemessa_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtDataFinalRemessa);
            this.groupBox1.Controls.Add(this.txtDataInicialRemessa);
            this.groupBox1.Location = new System.Drawing.Point(6, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(164, 59);
            this.groupBox1.TabIndex = 1660;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(84, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 102;
            this.label6.Text = "Final";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 101;
            this.label7.Text = "Inicial";
            // 
            // txtDataFinalRemessa
            // 
            this.txtDataFinalRemessa.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinalRemessa.Mask = "00/00/0000";
            this.txtDataFinalRemessa.Name = "txtDataFinalRemessa";
            this.txtDataFinalRemessa.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinalRemessa.TabIndex = 100;
            this.txtDataFinalRemessa.ValidatingType = typeof(System.DateTime);
            this.txtDataFinalRemessa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinalRemessa_KeyDown);
            // 
            // txtDataInicialRemessa
            // 
            this.txtDataInicialRemessa.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicialRemessa.Mask = "00/00/0000";
            this.txtDataInicialRemessa.Name = "txtDataInicialRemessa";
            this.txtDataInicialRemessa.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicialRemessa.TabIndex = 99;
            this.txtDataInicialRemessa.ValidatingType = typeof(System.DateTime);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 469);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 13);
            this.label8.TabIndex = 1654;
            this.label8.Text = "Total deTítulos selecionadas: ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Controls.Add(this.gridGerarRemessa);
            this.groupBox2.Location = new System.Drawing.Point(9, 83);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(972, 383);
            this.groupBox2.TabIndex = 1653;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Títulos";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(9, 431);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(949, 21);
            this.comboBox1.TabIndex = 104;
            this.comboBox1.Visible = false;
            // 
            // gridGerarRemessa
            // 
            this.gridGerarRemessa.AllowUserToAddRows = false;
            this.gridGerarRemessa.AllowUserToDeleteRows = false;
            this.gridGerarRemessa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridGerarRemessa.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1});
            this.gridGerarRemessa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGerarRemessa.Location = new System.Drawing.Point(3, 16);
            this.gridGerarRemessa.Name = "gridGerarRemessa";
            this.gridGerarRemessa.Size = new System.Drawing.Size(966, 364);
            this.gridGerarRemessa.TabIndex = 103;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "x";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // tabRetorno
            // 
            this.tabRetorno.Controls.Add(this.gbRetorno);
            this.tabRetorno.Location = new System.Drawing.Point(4, 22);
            this.tabRetorno.Name = "tabRetorno";
            this.tabRetorno.Padding = new System.Windows.Forms.Padding(3);
            this.tabRetorno.Size = new System.Drawing.Size(986, 559);
            this.tabRetorno.TabIndex = 1;
            this.tabRetorno.Text = "Retorno";
            this.tabRetorno.UseVisualStyleBackColor = true;
            // 
            // gbRetorno
            // 
            this.gbRetorno.Controls.Add(this.listArquivos);
            this.gbRetorno.Location = new System.Drawing.Point(3, 6);
            this.gbRetorno.Name = "gbRetorno";
            this.gbRetorno.Size = new System.Drawing.Size(977, 466);
            this.gbRetorno.TabIndex = 1;
            this.gbRetorno.TabStop = false;
            this.gbRetorno.Text = "Arquivos de Retorno";
            // 
            // listArquivos
            // 
            this.listArquivos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listArquivos.FormattingEnabled = true;
            this.listArquivos.Location = new System.Drawing.Point(3, 16);
            this.listArquivos.Name = "listArquivos";
            this.listArquivos.Size = new System.Drawing.Size(971, 447);
            this.listArquivos.TabIndex = 0;
            this.listArquivos.DoubleClick += new System.EventHandler(this.listArquivos_DoubleClick);
            // 
            // tabBaixa
            // 
            this.tabBaixa.Controls.Add(this.tabBaixados);
            this.tabBaixa.Location = new System.Drawing.Point(4, 22);
            this.tabBaixa.Name = "tabBaixa";
            this.tabBaixa.Padding = new System.Windows.Forms.Padding(3);
            this.tabBaixa.Size = new System.Drawing.Size(986, 559);
            this.tabBaixa.TabIndex = 3;
            this.tabBaixa.Text = "Baixados";
            this.tabBaixa.UseVisualStyleBackColor = true;
            // 
            // tabBaixados
            // 
            this.tabBaixados.Controls.Add(this.tabRemessasEnviadas);
            this.tabBaixados.Controls.Add(this.tabRetornosBaixados);
            this.tabBaixados.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabBaixados.Location = new System.Drawing.Point(3, 3);
            this.tabBaixados.Name = "tabBaixados";
            this.tabBaixados.SelectedIndex = 0;
            this.tabBaixados.Size = new System.Drawing.Size(980, 556);
            this.tabBaixados.TabIndex = 0;
            // 
            // tabRemessasEnviadas
            // 
            this.tabRemessasEnviadas.Controls.Add(this.dbgRemessasBoletos);
            this.tabRemessasEnviadas.Controls.Add(this.groupBox3);
            this.tabRemessasEnviadas.Controls.Add(this.dbgRemessasEnviadas);
            this.tabRemessasEnviadas.Location = new System.Drawing.Point(4, 22);
            this.tabRemessasEnviadas.Name = "tabRemessasEnviadas";
            this.tabRemessasEnviadas.Padding = new System.Windows.Forms.Padding(3);
            this.tabRemessasEnviadas.Size = new System.Drawing.Size(972, 530);
            this.tabRemessasEnviadas.TabIndex = 0;
            this.tabRemessasEnviadas.Text = "Remessas Enviadas";
            this.tabRemessasEnviadas.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.ctl_data_remessa_enviada_final);
            this.groupBox3.Controls.Add(this.ctl_data_remessa_enviada_inicial);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(153, 82);
            this.groupBox3.TabIndex = 1661;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Período";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 104;
            this.label4.Text = "Final";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 103;
            this.label9.Text = "Inicial";
            // 
            // ctl_data_remessa_enviada_final
            // 
            this.ctl_data_remessa_enviada_final.Location = new System.Drawing.Point(66, 54);
            this.ctl_data_remessa_enviada_final.Mask = "00/00/0000";
            this.ctl_data_remessa_enviada_final.Name = "ctl_data_remessa_enviada_final";
            this.ctl_data_remessa_enviada_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_remessa_enviada_final.TabIndex = 100;
            this.ctl_data_remessa_enviada_final.ValidatingType = typeof(System.DateTime);
            this.ctl_data_remessa_enviada_final.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_remessa_enviada_final_KeyDown);
            // 
            // ctl_data_remessa_enviada_inicial
            // 
            this.ctl_data_remessa_enviada_inicial.Location = new System.Drawing.Point(66, 28);
            this.ctl_data_remessa_enviada_inicial.Mask = "00/00/0000";
            this.ctl_data_remessa_enviada_inicial.Name = "ctl_data_remessa_enviada_inicial";
            this.ctl_data_remessa_enviada_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_remessa_enviada_inicial.TabIndex = 99;
            this.ctl_data_remessa_enviada_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // dbgRemessasEnviadas
            // 
            this.dbgRemessasEnviadas.AllowUserToAddRows = false;
            this.dbgRemessasEnviadas.AllowUserToDeleteRows = false;
            this.dbgRemessasEnviadas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbgRemessasEnviadas.Location = new System.Drawing.Point(165, 3);
            this.dbgRemessasEnviadas.Name = "dbgRemessasEnviadas";
            this.dbgRemessasEnviadas.Size = new System.Drawing.Size(804, 201);
            this.dbgRemessasEnviadas.TabIndex = 104;
            this.dbgRemessasEnviadas.DoubleClick += new System.EventHandler(this.dbgRemessasEnviadas_DoubleClick);
            // 
            // tabRetornosBaixados
            // 
            this.tabRetornosBaixados.Controls.Add(this.groupBox4);
            this.tabRetornosBaixados.Location = new System.Drawing.Point(4, 22);
            this.tabRetornosBaixados.Name = "tabRetornosBaixados";
            this.tabRetornosBaixados.Padding = new System.Windows.Forms.Padding(3);
            this.tabRetornosBaixados.Size = new System.Drawing.Size(972, 530);
            this.tabRetornosBaixados.TabIndex = 1;
            this.tabRetornosBaixados.Text = "Retornos Baixados";
            this.tabRetornosBaixados.UseVisualStyleBackColor = true;
            // 
            // dbgRemessasBoletos
            // 
            this.dbgRemessasBoletos.AllowUserToAddRows = false;
            this.dbgRemessasBoletos.AllowUserToDeleteRows = false;
            this.dbgRemessasBoletos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dbgRemessasBoletos.Location = new System.Drawing.Point(3, 210);
            this.dbgRemessasBoletos.Name = "dbgRemessasBoletos";
            this.dbgRemessasBoletos.Size = new System.Drawing.Size(980, 346);
            this.dbgRemessasBoletos.TabIndex = 1662;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.listBox1);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(960, 518);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Arquivos de Retorno";
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(3, 16);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(954, 499);
            this.listBox1.TabIndex = 0;
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            // 
            // FrmGerenciadorBoleto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.pgDados);
            this.KeyPreview = true;
            this.Name = "FrmGerenciadorBoleto";
            this.Text = "Gerenciador de Boleto";
            this.Load += new System.EventHandler(this.FrmGerenciadorBoleto_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGerenciadorBoleto_KeyDown);
            this.pgDados.ResumeLayout(false);
            this.tabBoleto.ResumeLayout(false);
            this.tabBoleto.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.gbTitulos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTitulos)).EndInit();
            this.tabGerarRemessa.ResumeLayout(false);
            this.tabGerarRemessa.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGerarRemessa)).EndInit();
            this.tabRetorno.ResumeLayout(false);
            this.gbRetorno.ResumeLayout(false);
            this.tabBaixa.ResumeLayout(false);
            this.tabBaixados.ResumeLayout(false);
            this.tabRemessasEnviadas.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbgRemessasEnviadas)).EndInit();
            this.tabRetornosBaixados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbgRemessasBoletos)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl pgDados;
        private System.Windows.Forms.TabPage tabBoleto;
        private System.Windows.Forms.Button btnDesmarcar;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.TextBox ctl_nome_pessoa;
        private System.Windows.Forms.Button btnMarcarTodos;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label lblTotalNf;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbTitulos;
        private System.Windows.Forms.ComboBox cbCertificado;
        private System.Windows.Forms.DataGridView gridTitulos;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionar;
        private System.Windows.Forms.TabPage tabRetorno;
        private System.Windows.Forms.GroupBox gbRetorno;
        private System.Windows.Forms.ListBox listArquivos;
        private System.Windows.Forms.TabPage tabGerarRemessa;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnDesmarcarTodosRemessa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ctl_nome_cliente_remessa;
        private System.Windows.Forms.Button btnMarcarTodosRemessa;
        private System.Windows.Forms.TextBox ctl_idCliente_remessa;
        private System.Windows.Forms.Label lblTotalRemessa;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnGerarRemessa;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MaskedTextBox txtDataFinalRemessa;
        private System.Windows.Forms.MaskedTextBox txtDataInicialRemessa;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.DataGridView gridGerarRemessa;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.TabPage tabBaixa;
        private System.Windows.Forms.Label lblQuatidadeRemessa;
        private System.Windows.Forms.TabControl tabBaixados;
        private System.Windows.Forms.TabPage tabRemessasEnviadas;
        private System.Windows.Forms.DataGridView dbgRemessasBoletos;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.MaskedTextBox ctl_data_remessa_enviada_final;
        private System.Windows.Forms.MaskedTextBox ctl_data_remessa_enviada_inicial;
        private System.Windows.Forms.DataGridView dbgRemessasEnviadas;
        private System.Windows.Forms.TabPage tabRetornosBaixados;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListBox listBox1;
    }
}
