namespace ESTOQUE
{
    partial class FrmPromocaoDetalhe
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPromocaoDetalhe));
            this.tabDados = new System.Windows.Forms.TabControl();
            this.tabCadastro = new System.Windows.Forms.TabPage();
            this.ctl_data_final = new UTEIS.DataPicker();
            this.lbl_data_final = new System.Windows.Forms.Label();
            this.ctl_data_inicial = new UTEIS.DataPicker();
            this.lbl_data_inicial = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_quinta = new System.Windows.Forms.CheckBox();
            this.ctl_sabado = new System.Windows.Forms.CheckBox();
            this.ctl_sexta = new System.Windows.Forms.CheckBox();
            this.ctl_quarta = new System.Windows.Forms.CheckBox();
            this.ctl_terca = new System.Windows.Forms.CheckBox();
            this.ctl_segunda = new System.Windows.Forms.CheckBox();
            this.ctl_domingo = new System.Windows.Forms.CheckBox();
            this.ctl_nome_promocao = new System.Windows.Forms.TextBox();
            this.lbl_nome_promocao = new System.Windows.Forms.Label();
            this.ctl_promocao_id = new System.Windows.Forms.TextBox();
            this.lbl_promocao_id = new System.Windows.Forms.Label();
            this.tabProdutoPromocao = new System.Windows.Forms.TabPage();
            this.btnEtiquetas = new System.Windows.Forms.Button();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ctl_quantida_maxima_venda = new MaskedNumber.MaskedNumber();
            this.label6 = new System.Windows.Forms.Label();
            this.ctl_preco_venda_atual = new MaskedNumber.MaskedNumber();
            this.label4 = new System.Windows.Forms.Label();
            this.ctl_preco_custo = new MaskedNumber.MaskedNumber();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPreco = new MaskedNumber.MaskedNumber();
            this.button15 = new System.Windows.Forms.Button();
            this.ctl_ean_promocao = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.txtCodProduto = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.gridProdutoPromocao = new System.Windows.Forms.DataGridView();
            this.button12 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gridProdutosConsulta = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tabDados.SuspendLayout();
            this.tabCadastro.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabProdutoPromocao.SuspendLayout();
            this.gbProduto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutoPromocao)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutosConsulta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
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
            this.panel1.Controls.Add(this.btnRelatorio);
            this.panel1.Location = new System.Drawing.Point(12, 492);
            this.panel1.Size = new System.Drawing.Size(725, 53);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnRelatorio, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(619, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // tabDados
            // 
            this.tabDados.Controls.Add(this.tabCadastro);
            this.tabDados.Controls.Add(this.tabProdutoPromocao);
            this.tabDados.Controls.Add(this.tabPage1);
            this.tabDados.Location = new System.Drawing.Point(12, 12);
            this.tabDados.Name = "tabDados";
            this.tabDados.SelectedIndex = 0;
            this.tabDados.Size = new System.Drawing.Size(711, 477);
            this.tabDados.TabIndex = 11;
            // 
            // tabCadastro
            // 
            this.tabCadastro.Controls.Add(this.ctl_data_final);
            this.tabCadastro.Controls.Add(this.lbl_data_final);
            this.tabCadastro.Controls.Add(this.ctl_data_inicial);
            this.tabCadastro.Controls.Add(this.lbl_data_inicial);
            this.tabCadastro.Controls.Add(this.groupBox1);
            this.tabCadastro.Controls.Add(this.ctl_nome_promocao);
            this.tabCadastro.Controls.Add(this.lbl_nome_promocao);
            this.tabCadastro.Controls.Add(this.ctl_promocao_id);
            this.tabCadastro.Controls.Add(this.lbl_promocao_id);
            this.tabCadastro.Location = new System.Drawing.Point(4, 22);
            this.tabCadastro.Name = "tabCadastro";
            this.tabCadastro.Padding = new System.Windows.Forms.Padding(3);
            this.tabCadastro.Size = new System.Drawing.Size(703, 451);
            this.tabCadastro.TabIndex = 0;
            this.tabCadastro.Text = "Cadastro";
            this.tabCadastro.UseVisualStyleBackColor = true;
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.CustomFormat = "  ";
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_final.Location = new System.Drawing.Point(367, 84);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(81, 20);
            this.ctl_data_final.TabIndex = 93;
            this.ctl_data_final.Value = new System.DateTime(2016, 5, 6, 12, 4, 3, 0);
            this.ctl_data_final.ValueChanged += new System.EventHandler(this.ctl_data_final_ValueChanged);
            this.ctl_data_final.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_data_final_Validating);
            // 
            // lbl_data_final
            // 
            this.lbl_data_final.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_final.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_final.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_final.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_final.Location = new System.Drawing.Point(232, 84);
            this.lbl_data_final.Name = "lbl_data_final";
            this.lbl_data_final.Size = new System.Drawing.Size(129, 20);
            this.lbl_data_final.TabIndex = 94;
            this.lbl_data_final.Text = "Data Final";
            this.lbl_data_final.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.CustomFormat = "  ";
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_inicial.Location = new System.Drawing.Point(150, 84);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(81, 20);
            this.ctl_data_inicial.TabIndex = 91;
            this.ctl_data_inicial.Value = new System.DateTime(2018, 4, 2, 0, 0, 0, 0);
            this.ctl_data_inicial.ValueChanged += new System.EventHandler(this.ctl_data_inicial_ValueChanged);
            this.ctl_data_inicial.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_data_inicial_Validating);
            // 
            // lbl_data_inicial
            // 
            this.lbl_data_inicial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_inicial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_inicial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_inicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_inicial.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_inicial.Location = new System.Drawing.Point(15, 84);
            this.lbl_data_inicial.Name = "lbl_data_inicial";
            this.lbl_data_inicial.Size = new System.Drawing.Size(129, 20);
            this.lbl_data_inicial.TabIndex = 92;
            this.lbl_data_inicial.Text = "Data Inicial";
            this.lbl_data_inicial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_quinta);
            this.groupBox1.Controls.Add(this.ctl_sabado);
            this.groupBox1.Controls.Add(this.ctl_sexta);
            this.groupBox1.Controls.Add(this.ctl_quarta);
            this.groupBox1.Controls.Add(this.ctl_terca);
            this.groupBox1.Controls.Add(this.ctl_segunda);
            this.groupBox1.Controls.Add(this.ctl_domingo);
            this.groupBox1.Location = new System.Drawing.Point(15, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(433, 127);
            this.groupBox1.TabIndex = 90;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dias";
            // 
            // ctl_quinta
            // 
            this.ctl_quinta.AutoSize = true;
            this.ctl_quinta.Location = new System.Drawing.Point(135, 30);
            this.ctl_quinta.Name = "ctl_quinta";
            this.ctl_quinta.Size = new System.Drawing.Size(57, 17);
            this.ctl_quinta.TabIndex = 6;
            this.ctl_quinta.Text = "Quinta";
            this.ctl_quinta.UseVisualStyleBackColor = true;
            // 
            // ctl_sabado
            // 
            this.ctl_sabado.AutoSize = true;
            this.ctl_sabado.Location = new System.Drawing.Point(136, 76);
            this.ctl_sabado.Name = "ctl_sabado";
            this.ctl_sabado.Size = new System.Drawing.Size(63, 17);
            this.ctl_sabado.TabIndex = 5;
            this.ctl_sabado.Text = "Sábado";
            this.ctl_sabado.UseVisualStyleBackColor = true;
            // 
            // ctl_sexta
            // 
            this.ctl_sexta.AutoSize = true;
            this.ctl_sexta.Location = new System.Drawing.Point(135, 53);
            this.ctl_sexta.Name = "ctl_sexta";
            this.ctl_sexta.Size = new System.Drawing.Size(53, 17);
            this.ctl_sexta.TabIndex = 4;
            this.ctl_sexta.Text = "Sexta";
            this.ctl_sexta.UseVisualStyleBackColor = true;
            // 
            // ctl_quarta
            // 
            this.ctl_quarta.AutoSize = true;
            this.ctl_quarta.Location = new System.Drawing.Point(19, 99);
            this.ctl_quarta.Name = "ctl_quarta";
            this.ctl_quarta.Size = new System.Drawing.Size(58, 17);
            this.ctl_quarta.TabIndex = 3;
            this.ctl_quarta.Text = "Quarta";
            this.ctl_quarta.UseVisualStyleBackColor = true;
            // 
            // ctl_terca
            // 
            this.ctl_terca.AutoSize = true;
            this.ctl_terca.Location = new System.Drawing.Point(19, 76);
            this.ctl_terca.Name = "ctl_terca";
            this.ctl_terca.Size = new System.Drawing.Size(54, 17);
            this.ctl_terca.TabIndex = 2;
            this.ctl_terca.Text = "Terça";
            this.ctl_terca.UseVisualStyleBackColor = true;
            // 
            // ctl_segunda
            // 
            this.ctl_segunda.AutoSize = true;
            this.ctl_segunda.Location = new System.Drawing.Point(19, 53);
            this.ctl_segunda.Name = "ctl_segunda";
            this.ctl_segunda.Size = new System.Drawing.Size(69, 17);
            this.ctl_segunda.TabIndex = 1;
            this.ctl_segunda.Text = "Segunda";
            this.ctl_segunda.UseVisualStyleBackColor = true;
            // 
            // ctl_domingo
            // 
            this.ctl_domingo.AutoSize = true;
            this.ctl_domingo.Location = new System.Drawing.Point(19, 30);
            this.ctl_domingo.Name = "ctl_domingo";
            this.ctl_domingo.Size = new System.Drawing.Size(68, 17);
            this.ctl_domingo.TabIndex = 0;
            this.ctl_domingo.Text = "Domingo";
            this.ctl_domingo.UseVisualStyleBackColor = true;
            // 
            // ctl_nome_promocao
            // 
            this.ctl_nome_promocao.BackColor = System.Drawing.Color.White;
            this.ctl_nome_promocao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_promocao.Location = new System.Drawing.Point(150, 58);
            this.ctl_nome_promocao.MaxLength = 60;
            this.ctl_nome_promocao.Name = "ctl_nome_promocao";
            this.ctl_nome_promocao.Size = new System.Drawing.Size(298, 20);
            this.ctl_nome_promocao.TabIndex = 87;
            this.ctl_nome_promocao.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_promocao_Validating);
            // 
            // lbl_nome_promocao
            // 
            this.lbl_nome_promocao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_promocao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_promocao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_promocao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_promocao.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_promocao.Location = new System.Drawing.Point(15, 58);
            this.lbl_nome_promocao.Name = "lbl_nome_promocao";
            this.lbl_nome_promocao.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_promocao.TabIndex = 89;
            this.lbl_nome_promocao.Text = "Descrição";
            this.lbl_nome_promocao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_promocao_id
            // 
            this.ctl_promocao_id.Enabled = false;
            this.ctl_promocao_id.Location = new System.Drawing.Point(150, 33);
            this.ctl_promocao_id.Name = "ctl_promocao_id";
            this.ctl_promocao_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_promocao_id.TabIndex = 86;
            this.ctl_promocao_id.TextChanged += new System.EventHandler(this.ctl_promocao_id_TextChanged);
            // 
            // lbl_promocao_id
            // 
            this.lbl_promocao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_promocao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_promocao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_promocao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_promocao_id.Location = new System.Drawing.Point(15, 33);
            this.lbl_promocao_id.Name = "lbl_promocao_id";
            this.lbl_promocao_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_promocao_id.TabIndex = 88;
            this.lbl_promocao_id.Text = "Código";
            this.lbl_promocao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabProdutoPromocao
            // 
            this.tabProdutoPromocao.Controls.Add(this.btnEtiquetas);
            this.tabProdutoPromocao.Controls.Add(this.gbProduto);
            this.tabProdutoPromocao.Controls.Add(this.gridProdutoPromocao);
            this.tabProdutoPromocao.Controls.Add(this.button12);
            this.tabProdutoPromocao.Location = new System.Drawing.Point(4, 22);
            this.tabProdutoPromocao.Name = "tabProdutoPromocao";
            this.tabProdutoPromocao.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutoPromocao.Size = new System.Drawing.Size(703, 451);
            this.tabProdutoPromocao.TabIndex = 1;
            this.tabProdutoPromocao.Text = "Produto | Promoção";
            this.tabProdutoPromocao.UseVisualStyleBackColor = true;
            this.tabProdutoPromocao.Enter += new System.EventHandler(this.tabProdutoPromocao_Enter);
            this.tabProdutoPromocao.Leave += new System.EventHandler(this.tabProdutoPromocao_Leave);
            // 
            // btnEtiquetas
            // 
            this.btnEtiquetas.Location = new System.Drawing.Point(531, 332);
            this.btnEtiquetas.Name = "btnEtiquetas";
            this.btnEtiquetas.Size = new System.Drawing.Size(153, 20);
            this.btnEtiquetas.TabIndex = 1570;
            this.btnEtiquetas.Text = "Gerar Etiquetas";
            this.btnEtiquetas.UseVisualStyleBackColor = true;
            this.btnEtiquetas.Click += new System.EventHandler(this.btnEtiquetas_Click);
            // 
            // gbProduto
            // 
            this.gbProduto.Controls.Add(this.label7);
            this.gbProduto.Controls.Add(this.ctl_quantida_maxima_venda);
            this.gbProduto.Controls.Add(this.label6);
            this.gbProduto.Controls.Add(this.ctl_preco_venda_atual);
            this.gbProduto.Controls.Add(this.label4);
            this.gbProduto.Controls.Add(this.ctl_preco_custo);
            this.gbProduto.Controls.Add(this.label2);
            this.gbProduto.Controls.Add(this.txtPreco);
            this.gbProduto.Controls.Add(this.button15);
            this.gbProduto.Controls.Add(this.ctl_ean_promocao);
            this.gbProduto.Controls.Add(this.label1);
            this.gbProduto.Controls.Add(this.txtDescricao);
            this.gbProduto.Controls.Add(this.txtCodProduto);
            this.gbProduto.Controls.Add(this.label5);
            this.gbProduto.Controls.Add(this.label3);
            this.gbProduto.Controls.Add(this.lblCodigo);
            this.gbProduto.Location = new System.Drawing.Point(6, 354);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(691, 94);
            this.gbProduto.TabIndex = 94;
            this.gbProduto.TabStop = false;
            this.gbProduto.Text = "Novo Produto";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(6, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(427, 13);
            this.label7.TabIndex = 1569;
            this.label7.Text = "* (Qte. Máxima p/Venda) - Se  a quanitidade informada for 0 (zero) não haverá vali" +
    "daçao.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ctl_quantida_maxima_venda
            // 
            this.ctl_quantida_maxima_venda.CustomFormat = "0:0";
            this.ctl_quantida_maxima_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantida_maxima_venda.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_quantida_maxima_venda.Location = new System.Drawing.Point(525, 32);
            this.ctl_quantida_maxima_venda.Name = "ctl_quantida_maxima_venda";
            this.ctl_quantida_maxima_venda.Size = new System.Drawing.Size(62, 20);
            this.ctl_quantida_maxima_venda.TabIndex = 3;
            this.ctl_quantida_maxima_venda.Text = "0,00";
            this.ctl_quantida_maxima_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(476, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 13);
            this.label6.TabIndex = 1568;
            this.label6.Text = "Qte. Máxima  p/ Venda";
            // 
            // ctl_preco_venda_atual
            // 
            this.ctl_preco_venda_atual.CustomFormat = "0:0";
            this.ctl_preco_venda_atual.Enabled = false;
            this.ctl_preco_venda_atual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_venda_atual.ForeColor = System.Drawing.Color.Red;
            this.ctl_preco_venda_atual.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_preco_venda_atual.Location = new System.Drawing.Point(597, 71);
            this.ctl_preco_venda_atual.Name = "ctl_preco_venda_atual";
            this.ctl_preco_venda_atual.Size = new System.Drawing.Size(62, 20);
            this.ctl_preco_venda_atual.TabIndex = 1567;
            this.ctl_preco_venda_atual.Text = "0,00";
            this.ctl_preco_venda_atual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(612, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 1566;
            this.label4.Text = "Pv Atual";
            // 
            // ctl_preco_custo
            // 
            this.ctl_preco_custo.CustomFormat = "0:0";
            this.ctl_preco_custo.Enabled = false;
            this.ctl_preco_custo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_custo.ForeColor = System.Drawing.Color.Red;
            this.ctl_preco_custo.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_preco_custo.Location = new System.Drawing.Point(526, 71);
            this.ctl_preco_custo.Name = "ctl_preco_custo";
            this.ctl_preco_custo.Size = new System.Drawing.Size(62, 20);
            this.ctl_preco_custo.TabIndex = 1565;
            this.ctl_preco_custo.Text = "0,00";
            this.ctl_preco_custo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(529, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 1564;
            this.label2.Text = "Custo Final";
            // 
            // txtPreco
            // 
            this.txtPreco.CustomFormat = "0:0";
            this.txtPreco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPreco.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtPreco.Location = new System.Drawing.Point(597, 32);
            this.txtPreco.Name = "txtPreco";
            this.txtPreco.Size = new System.Drawing.Size(62, 20);
            this.txtPreco.TabIndex = 4;
            this.txtPreco.Text = "0,00";
            this.txtPreco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPreco.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPreco_KeyDown);
            // 
            // button15
            // 
            this.button15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button15.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button15.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button15.Location = new System.Drawing.Point(435, 9);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(35, 21);
            this.button15.TabIndex = 1563;
            this.button15.Text = "F2";
            this.button15.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button15.UseVisualStyleBackColor = true;
            // 
            // ctl_ean_promocao
            // 
            this.ctl_ean_promocao.Location = new System.Drawing.Point(82, 33);
            this.ctl_ean_promocao.Name = "ctl_ean_promocao";
            this.ctl_ean_promocao.Size = new System.Drawing.Size(87, 20);
            this.ctl_ean_promocao.TabIndex = 1;
            this.ctl_ean_promocao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_promocao_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(169, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 106;
            this.label1.Text = "Descrição";
            // 
            // txtDescricao
            // 
            this.txtDescricao.Location = new System.Drawing.Point(172, 33);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(298, 20);
            this.txtDescricao.TabIndex = 2;
            this.txtDescricao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescricao_KeyDown);
            this.txtDescricao.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtDescricao_MouseDown);
            // 
            // txtCodProduto
            // 
            this.txtCodProduto.Enabled = false;
            this.txtCodProduto.Location = new System.Drawing.Point(14, 33);
            this.txtCodProduto.Name = "txtCodProduto";
            this.txtCodProduto.Size = new System.Drawing.Size(64, 20);
            this.txtCodProduto.TabIndex = 0;
            this.txtCodProduto.TextChanged += new System.EventHandler(this.txtCodProduto_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(594, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Preço Venda";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(79, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "EAN";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new System.Drawing.Point(9, 17);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(40, 13);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código";
            // 
            // gridProdutoPromocao
            // 
            this.gridProdutoPromocao.AllowUserToAddRows = false;
            this.gridProdutoPromocao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProdutoPromocao.Location = new System.Drawing.Point(12, 6);
            this.gridProdutoPromocao.Name = "gridProdutoPromocao";
            this.gridProdutoPromocao.Size = new System.Drawing.Size(685, 318);
            this.gridProdutoPromocao.TabIndex = 93;
            this.gridProdutoPromocao.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProdutoPromocao_CellDoubleClick);
            this.gridProdutoPromocao.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridProdutoPromocao_RowPrePaint);
            // 
            // button12
            // 
            this.button12.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.button12.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button12.Location = new System.Drawing.Point(12, 330);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(121, 22);
            this.button12.TabIndex = 105;
            this.button12.Text = "Excluir Item";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridProdutosConsulta);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(703, 451);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Produto Vinculado a Outras Promoções";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridProdutosConsulta
            // 
            this.gridProdutosConsulta.AllowUserToAddRows = false;
            this.gridProdutosConsulta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProdutosConsulta.Location = new System.Drawing.Point(6, 6);
            this.gridProdutosConsulta.Name = "gridProdutosConsulta";
            this.gridProdutosConsulta.Size = new System.Drawing.Size(691, 396);
            this.gridProdutosConsulta.TabIndex = 94;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Image = ((System.Drawing.Image)(resources.GetObject("btnRelatorio.Image")));
            this.btnRelatorio.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnRelatorio.Location = new System.Drawing.Point(499, 3);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(93, 39);
            this.btnRelatorio.TabIndex = 42;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRelatorio.UseVisualStyleBackColor = true;
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // FrmPromocaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(762, 543);
            this.Controls.Add(this.tabDados);
            this.Name = "FrmPromocaoDetalhe";
            this.Text = "Promoção";
            this.Activated += new System.EventHandler(this.FrmPromocaoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmPromocaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.tabDados, 0);
            this.panel1.ResumeLayout(false);
            this.tabDados.ResumeLayout(false);
            this.tabCadastro.ResumeLayout(false);
            this.tabCadastro.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabProdutoPromocao.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutoPromocao)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutosConsulta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabDados;
        private System.Windows.Forms.TabPage tabCadastro;
        private System.Windows.Forms.TabPage tabProdutoPromocao;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ctl_nome_promocao;
        private System.Windows.Forms.Label lbl_nome_promocao;
        private System.Windows.Forms.TextBox ctl_promocao_id;
        private System.Windows.Forms.Label lbl_promocao_id;
        private System.Windows.Forms.DateTimePicker ctl_data_final;
        private System.Windows.Forms.Label lbl_data_final;
        private System.Windows.Forms.DateTimePicker ctl_data_inicial;
        private System.Windows.Forms.Label lbl_data_inicial;
        private System.Windows.Forms.CheckBox ctl_quinta;
        private System.Windows.Forms.CheckBox ctl_sabado;
        private System.Windows.Forms.CheckBox ctl_sexta;
        private System.Windows.Forms.CheckBox ctl_quarta;
        private System.Windows.Forms.CheckBox ctl_terca;
        private System.Windows.Forms.CheckBox ctl_segunda;
        private System.Windows.Forms.CheckBox ctl_domingo;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.DataGridView gridProdutoPromocao;
        private System.Windows.Forms.GroupBox gbProduto;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.TextBox txtCodProduto;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.TextBox ctl_ean_promocao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView gridProdutosConsulta;
        private MaskedNumber.MaskedNumber txtPreco;
        public System.Windows.Forms.Button btnRelatorio;


    }
}
