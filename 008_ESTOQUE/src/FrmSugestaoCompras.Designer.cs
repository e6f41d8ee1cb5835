namespace ESTOQUE
{
    partial class FrmSugestaoCompras
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSugestaoCompras));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.lblFabricante = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_fabricante_id = new System.Windows.Forms.TextBox();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.button11 = new System.Windows.Forms.Button();
            this.ctl_localizacao_id = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_categoria_id = new System.Windows.Forms.ComboBox();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_subgrupo_id = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.ctl_secao_id = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSecao = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ctl_estoque_minimo = new System.Windows.Forms.RadioButton();
            this.ctl_giro = new System.Windows.Forms.RadioButton();
            this.gbPrevisao = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ctl_MGD = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_dias_cobertura = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.DateTimePicker();
            this.txtDataInicial = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.gbPrevisao.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 403);
            this.panel1.Size = new System.Drawing.Size(499, 48);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(6, 7);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(335, 12);
            this.groupBox2.Size = new System.Drawing.Size(167, 10);
            this.groupBox2.Visible = false;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(397, 7);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(9, 17);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.lblFabricante);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.ctl_fabricante_id);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.button11);
            this.gbFiltro.Controls.Add(this.ctl_localizacao_id);
            this.gbFiltro.Controls.Add(this.label9);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Controls.Add(this.button8);
            this.gbFiltro.Controls.Add(this.label7);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_categoria_id);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_subgrupo_id);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.ctl_grupo_id);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_secao_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.lblSecao);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.pictureBox5);
            this.gbFiltro.Controls.Add(this.ctl_nome_produto);
            this.gbFiltro.Controls.Add(this.label101);
            this.gbFiltro.Controls.Add(this.ctl_produto_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Location = new System.Drawing.Point(3, 61);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(499, 245);
            this.gbFiltro.TabIndex = 33;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // lblFabricante
            // 
            this.lblFabricante.AutoSize = true;
            this.lblFabricante.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFabricante.Location = new System.Drawing.Point(183, 159);
            this.lblFabricante.Name = "lblFabricante";
            this.lblFabricante.Size = new System.Drawing.Size(89, 17);
            this.lblFabricante.TabIndex = 1610;
            this.lblFabricante.Text = "lblFabricante";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(162, 157);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1609;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_fabricante_id
            // 
            this.ctl_fabricante_id.Location = new System.Drawing.Point(112, 157);
            this.ctl_fabricante_id.Name = "ctl_fabricante_id";
            this.ctl_fabricante_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_fabricante_id.TabIndex = 1608;
            this.ctl_fabricante_id.TextChanged += new System.EventHandler(this.ctl_fabricante_id_TextChanged);
            this.ctl_fabricante_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_fabricante_id_KeyDown);
            this.ctl_fabricante_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_fabricante_id_KeyPress);
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFornecedor.Location = new System.Drawing.Point(183, 182);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(95, 17);
            this.lblFornecedor.TabIndex = 1607;
            this.lblFornecedor.Text = "lblFornecedor";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(162, 180);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1606;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(112, 180);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 1605;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_fornecedor_id_KeyDown);
            this.ctl_fornecedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_fornecedor_id_KeyPress);
            // 
            // button11
            // 
            this.button11.Image = ((System.Drawing.Image)(resources.GetObject("button11.Image")));
            this.button11.Location = new System.Drawing.Point(460, 206);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(30, 23);
            this.button11.TabIndex = 200;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // ctl_localizacao_id
            // 
            this.ctl_localizacao_id.FormattingEnabled = true;
            this.ctl_localizacao_id.Location = new System.Drawing.Point(112, 204);
            this.ctl_localizacao_id.Name = "ctl_localizacao_id";
            this.ctl_localizacao_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_localizacao_id.TabIndex = 199;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(42, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 197;
            this.label9.Text = "Localização";
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(462, 180);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 195;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(462, 154);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(30, 23);
            this.button8.TabIndex = 193;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(45, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 191;
            this.label7.Text = "Fornecedor";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(49, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 190;
            this.label6.Text = "Fabricante";
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(462, 128);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 183;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_categoria_id
            // 
            this.ctl_categoria_id.Enabled = false;
            this.ctl_categoria_id.FormattingEnabled = true;
            this.ctl_categoria_id.Location = new System.Drawing.Point(112, 130);
            this.ctl_categoria_id.Name = "ctl_categoria_id";
            this.ctl_categoria_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_categoria_id.TabIndex = 182;
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(462, 104);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 181;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.Enabled = false;
            this.ctl_subgrupo_id.FormattingEnabled = true;
            this.ctl_subgrupo_id.Location = new System.Drawing.Point(113, 106);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_subgrupo_id.TabIndex = 180;
            this.ctl_subgrupo_id.SelectedIndexChanged += new System.EventHandler(this.ctl_subgrupo_id_SelectedIndexChanged);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(461, 79);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 179;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(113, 79);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_grupo_id.TabIndex = 178;
            this.ctl_grupo_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_id_SelectedIndexChanged);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(461, 54);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 177;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ctl_secao_id
            // 
            this.ctl_secao_id.FormattingEnabled = true;
            this.ctl_secao_id.Location = new System.Drawing.Point(113, 54);
            this.ctl_secao_id.Name = "ctl_secao_id";
            this.ctl_secao_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_secao_id.TabIndex = 176;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(54, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 175;
            this.label3.Text = "Categoria";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 174;
            this.label2.Text = "Sub. Grupo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(70, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 173;
            this.label4.Text = "Grupo";
            // 
            // lblSecao
            // 
            this.lblSecao.AutoSize = true;
            this.lblSecao.Location = new System.Drawing.Point(68, 57);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.Size = new System.Drawing.Size(38, 13);
            this.lblSecao.TabIndex = 172;
            this.lblSecao.Text = "Seção";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(62, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 158;
            this.label1.Text = "Produto";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.pictureBox5.Location = new System.Drawing.Point(139, 12);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(19, 17);
            this.pictureBox5.TabIndex = 157;
            this.pictureBox5.TabStop = false;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_produto.Location = new System.Drawing.Point(163, 30);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(292, 20);
            this.ctl_nome_produto.TabIndex = 156;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label101.Location = new System.Drawing.Point(124, 14);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(19, 13);
            this.label101.TabIndex = 155;
            this.label101.Text = "F2";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = System.Drawing.Color.White;
            this.ctl_produto_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_produto_id.Location = new System.Drawing.Point(112, 30);
            this.ctl_produto_id.MaxLength = 60;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(46, 20);
            this.ctl_produto_id.TabIndex = 154;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_produto_id_KeyDown);
            this.ctl_produto_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_produto_id_KeyPress);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(462, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.ctl_estoque_minimo);
            this.groupBox6.Controls.Add(this.ctl_giro);
            this.groupBox6.Location = new System.Drawing.Point(3, 4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(494, 51);
            this.groupBox6.TabIndex = 150;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Tipo";
            // 
            // ctl_estoque_minimo
            // 
            this.ctl_estoque_minimo.AutoSize = true;
            this.ctl_estoque_minimo.Checked = true;
            this.ctl_estoque_minimo.Location = new System.Drawing.Point(76, 19);
            this.ctl_estoque_minimo.Name = "ctl_estoque_minimo";
            this.ctl_estoque_minimo.Size = new System.Drawing.Size(100, 17);
            this.ctl_estoque_minimo.TabIndex = 2;
            this.ctl_estoque_minimo.TabStop = true;
            this.ctl_estoque_minimo.Text = "Estoque Minimo";
            this.ctl_estoque_minimo.UseVisualStyleBackColor = true;
            // 
            // ctl_giro
            // 
            this.ctl_giro.AutoSize = true;
            this.ctl_giro.Location = new System.Drawing.Point(194, 19);
            this.ctl_giro.Name = "ctl_giro";
            this.ctl_giro.Size = new System.Drawing.Size(229, 17);
            this.ctl_giro.TabIndex = 0;
            this.ctl_giro.Text = "Previsão de Compras Baseada nas Vendas";
            this.ctl_giro.UseVisualStyleBackColor = true;
            this.ctl_giro.CheckedChanged += new System.EventHandler(this.ctl_giro_CheckedChanged);
            // 
            // gbPrevisao
            // 
            this.gbPrevisao.Controls.Add(this.label11);
            this.gbPrevisao.Controls.Add(this.txtDataFinal);
            this.gbPrevisao.Controls.Add(this.txtDataInicial);
            this.gbPrevisao.Controls.Add(this.label8);
            this.gbPrevisao.Controls.Add(this.ctl_MGD);
            this.gbPrevisao.Controls.Add(this.label5);
            this.gbPrevisao.Controls.Add(this.ctl_dias_cobertura);
            this.gbPrevisao.Location = new System.Drawing.Point(12, 312);
            this.gbPrevisao.Name = "gbPrevisao";
            this.gbPrevisao.Size = new System.Drawing.Size(481, 63);
            this.gbPrevisao.TabIndex = 151;
            this.gbPrevisao.TabStop = false;
            this.gbPrevisao.Text = "Filtro p/ Previsão de Compras";
            this.gbPrevisao.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(172, 13);
            this.label8.TabIndex = 162;
            this.label8.Text = "Qte. Dias (Média de Venda - MGD)";
            // 
            // ctl_MGD
            // 
            this.ctl_MGD.BackColor = System.Drawing.Color.White;
            this.ctl_MGD.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_MGD.Enabled = false;
            this.ctl_MGD.Location = new System.Drawing.Point(205, 43);
            this.ctl_MGD.MaxLength = 60;
            this.ctl_MGD.Name = "ctl_MGD";
            this.ctl_MGD.Size = new System.Drawing.Size(46, 20);
            this.ctl_MGD.TabIndex = 161;
            this.ctl_MGD.Text = "30";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(163, 13);
            this.label5.TabIndex = 160;
            this.label5.Text = "Qte. Dias (Cobertura de Estoque)";
            // 
            // ctl_dias_cobertura
            // 
            this.ctl_dias_cobertura.BackColor = System.Drawing.Color.White;
            this.ctl_dias_cobertura.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_dias_cobertura.Location = new System.Drawing.Point(205, 19);
            this.ctl_dias_cobertura.MaxLength = 60;
            this.ctl_dias_cobertura.Name = "ctl_dias_cobertura";
            this.ctl_dias_cobertura.Size = new System.Drawing.Size(46, 20);
            this.ctl_dias_cobertura.TabIndex = 159;
            this.ctl_dias_cobertura.Text = "15";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(12, 378);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(466, 13);
            this.label10.TabIndex = 198;
            this.label10.Text = "*Produtos sem ESTOQUE IDEAL não serão listados no relatório (Previsão com Base nas" +
    " Vendas)";
            this.label10.Visible = false;
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDataFinal.Location = new System.Drawing.Point(380, 43);
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(95, 20);
            this.txtDataFinal.TabIndex = 1577;
            this.txtDataFinal.ValueChanged += new System.EventHandler(this.txtDataFinal_ValueChanged);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDataInicial.Location = new System.Drawing.Point(257, 43);
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(95, 20);
            this.txtDataInicial.TabIndex = 1576;
            this.txtDataInicial.ValueChanged += new System.EventHandler(this.txtDataInicial_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(358, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(13, 13);
            this.label11.TabIndex = 1578;
            this.label11.Text = "a";
            // 
            // FrmSugestaoCompras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 454);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.gbPrevisao);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmSugestaoCompras";
            this.Text = "Sugestão de Compras";
            this.Load += new System.EventHandler(this.FrmSugestaoCompras_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSugestaoCompras_KeyDown);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.Controls.SetChildIndex(this.gbPrevisao, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gbPrevisao.ResumeLayout(false);
            this.gbPrevisao.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton ctl_estoque_minimo;
        private System.Windows.Forms.RadioButton ctl_giro;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox ctl_categoria_id;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox ctl_subgrupo_id;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox ctl_secao_id;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSecao;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.ComboBox ctl_localizacao_id;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblFornecedor;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox ctl_fornecedor_id;
        private System.Windows.Forms.Label lblFabricante;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox ctl_fabricante_id;
        private System.Windows.Forms.GroupBox gbPrevisao;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ctl_dias_cobertura;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ctl_MGD;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.DateTimePicker txtDataFinal;
        public System.Windows.Forms.DateTimePicker txtDataInicial;
    }
}
