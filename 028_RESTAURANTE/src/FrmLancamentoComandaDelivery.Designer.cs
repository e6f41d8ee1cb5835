namespace RESTAURANTE
{
partial class FrmLancamentoComandaDelivery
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
        this.ctl_quantidade_pessoa = new System.Windows.Forms.TextBox();
        this.ckComandaManual = new System.Windows.Forms.CheckBox();
        this.ctl_observacao = new System.Windows.Forms.TextBox();
        this.label15 = new System.Windows.Forms.Label();
        this.gbAcompanhamentos = new System.Windows.Forms.GroupBox();
        this.lbAcompanhamentos = new System.Windows.Forms.ListBox();
        this.gridCardapioImpressora = new System.Windows.Forms.DataGridView();
        this.label14 = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.ctl_produto_id = new System.Windows.Forms.TextBox();
        this.ctl_descricao = new System.Windows.Forms.TextBox();
        this.lblNomeGarcon = new System.Windows.Forms.Label();
        this.lbl_nome_mesa = new System.Windows.Forms.Label();
        this.ctl_nome_mesa = new System.Windows.Forms.TextBox();
        this.gridContaMesaItens = new System.Windows.Forms.DataGridView();
        this.ctl_conta_mesa_id = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.ctl_lugar = new System.Windows.Forms.TextBox();
        this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
        this.ctl_nome_pessoa = new System.Windows.Forms.TextBox();
        this.ctl_entrega_cpf_cnpj = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.ctl_entrega_telefone = new System.Windows.Forms.TextBox();
        this.ctl_entrega_referencia = new System.Windows.Forms.TextBox();
        this.lbl_entrega_referencia = new System.Windows.Forms.Label();
        this.ctl_entrega_complemento = new System.Windows.Forms.TextBox();
        this.lbl_entrega_complemento = new System.Windows.Forms.Label();
        this.ctl_entrega_numero = new System.Windows.Forms.TextBox();
        this.lbl_entrega_numero = new System.Windows.Forms.Label();
        this.ctl_entrega_bairro = new System.Windows.Forms.TextBox();
        this.lbl_entrega_bairro = new System.Windows.Forms.Label();
        this.ctl_entrega_logradouro = new System.Windows.Forms.TextBox();
        this.lbl_entrega_logradouro = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.ctl_subtotal = new MaskedNumber.MaskedNumber();
        this.ctl_taxa_entrega = new MaskedNumber.MaskedNumber();
        this.ctl_quantidade = new MaskedNumber.MaskedNumber();
        this.ctl_preco_venda = new MaskedNumber.MaskedNumber();
        this.btnSalvarCadastro = new System.Windows.Forms.Button();
        this.label4 = new System.Windows.Forms.Label();
        this.btnMontarPizza = new System.Windows.Forms.Button();
        this.label6 = new System.Windows.Forms.Label();
        this.gbAcompanhamentos.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).BeginInit();
        this.SuspendLayout();
        // 
        // ctl_quantidade_pessoa
        // 
        this.ctl_quantidade_pessoa.Location = new System.Drawing.Point(193, 277);
        this.ctl_quantidade_pessoa.Name = "ctl_quantidade_pessoa";
        this.ctl_quantidade_pessoa.Size = new System.Drawing.Size(100, 20);
        this.ctl_quantidade_pessoa.TabIndex = 1665;
        this.ctl_quantidade_pessoa.Visible = false;
        this.ctl_quantidade_pessoa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_quantidade_pessoa_KeyPress);
        // 
        // ckComandaManual
        // 
        this.ckComandaManual.AutoSize = true;
        this.ckComandaManual.Location = new System.Drawing.Point(782, 281);
        this.ckComandaManual.Name = "ckComandaManual";
        this.ckComandaManual.Size = new System.Drawing.Size(109, 17);
        this.ckComandaManual.TabIndex = 1664;
        this.ckComandaManual.Text = "Comanda Manual";
        this.ckComandaManual.UseVisualStyleBackColor = true;
        this.ckComandaManual.Visible = false;
        // 
        // ctl_observacao
        // 
        this.ctl_observacao.Location = new System.Drawing.Point(12, 277);
        this.ctl_observacao.MaxLength = 60;
        this.ctl_observacao.Name = "ctl_observacao";
        this.ctl_observacao.Size = new System.Drawing.Size(756, 20);
        this.ctl_observacao.TabIndex = 15;
        // 
        // label15
        // 
        this.label15.BackColor = System.Drawing.Color.Thistle;
        this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label15.ForeColor = System.Drawing.Color.Black;
        this.label15.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.label15.Location = new System.Drawing.Point(12, 257);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(125, 20);
        this.label15.TabIndex = 1663;
        this.label15.Text = "Acompanhamentos";
        this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // gbAcompanhamentos
        // 
        this.gbAcompanhamentos.Controls.Add(this.lbAcompanhamentos);
        this.gbAcompanhamentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.gbAcompanhamentos.Location = new System.Drawing.Point(779, 29);
        this.gbAcompanhamentos.Name = "gbAcompanhamentos";
        this.gbAcompanhamentos.Size = new System.Drawing.Size(270, 268);
        this.gbAcompanhamentos.TabIndex = 1662;
        this.gbAcompanhamentos.TabStop = false;
        this.gbAcompanhamentos.Text = "Selecionar Acompanhamentos";
        // 
        // lbAcompanhamentos
        // 
        this.lbAcompanhamentos.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbAcompanhamentos.FormattingEnabled = true;
        this.lbAcompanhamentos.ItemHeight = 16;
        this.lbAcompanhamentos.Location = new System.Drawing.Point(3, 19);
        this.lbAcompanhamentos.Name = "lbAcompanhamentos";
        this.lbAcompanhamentos.Size = new System.Drawing.Size(264, 246);
        this.lbAcompanhamentos.TabIndex = 1640;
        this.lbAcompanhamentos.DoubleClick += new System.EventHandler(this.lbAcompanhamentos_DoubleClick);
        // 
        // gridCardapioImpressora
        // 
        this.gridCardapioImpressora.AllowUserToAddRows = false;
        this.gridCardapioImpressora.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.gridCardapioImpressora.Location = new System.Drawing.Point(799, 237);
        this.gridCardapioImpressora.Name = "gridCardapioImpressora";
        this.gridCardapioImpressora.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.gridCardapioImpressora.Size = new System.Drawing.Size(217, 46);
        this.gridCardapioImpressora.TabIndex = 1673;
        this.gridCardapioImpressora.Visible = false;
        // 
        // label14
        // 
        this.label14.BackColor = System.Drawing.Color.Thistle;
        this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label14.ForeColor = System.Drawing.Color.Black;
        this.label14.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.label14.Location = new System.Drawing.Point(688, 211);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(80, 20);
        this.label14.TabIndex = 1661;
        this.label14.Text = "Quantidade";
        this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label13
        // 
        this.label13.BackColor = System.Drawing.Color.Thistle;
        this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label13.ForeColor = System.Drawing.Color.Black;
        this.label13.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.label13.Location = new System.Drawing.Point(584, 211);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(80, 20);
        this.label13.TabIndex = 1660;
        this.label13.Text = "Preço";
        this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label12
        // 
        this.label12.BackColor = System.Drawing.Color.Thistle;
        this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label12.ForeColor = System.Drawing.Color.Black;
        this.label12.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.label12.Location = new System.Drawing.Point(12, 211);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(566, 20);
        this.label12.TabIndex = 1659;
        this.label12.Text = "Produto       -      (F2 - Pesagem   - F3 -Pesquisa)";
        this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.label12.Click += new System.EventHandler(this.label12_Click);
        // 
        // ctl_produto_id
        // 
        this.ctl_produto_id.Location = new System.Drawing.Point(626, 257);
        this.ctl_produto_id.Name = "ctl_produto_id";
        this.ctl_produto_id.Size = new System.Drawing.Size(65, 20);
        this.ctl_produto_id.TabIndex = 1651;
        this.ctl_produto_id.TabStop = false;
        this.ctl_produto_id.Visible = false;
        this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
        // 
        // ctl_descricao
        // 
        this.ctl_descricao.Location = new System.Drawing.Point(12, 234);
        this.ctl_descricao.MaxLength = 60;
        this.ctl_descricao.Name = "ctl_descricao";
        this.ctl_descricao.Size = new System.Drawing.Size(566, 20);
        this.ctl_descricao.TabIndex = 12;
        this.ctl_descricao.TextChanged += new System.EventHandler(this.ctl_descricao_TextChanged);
        this.ctl_descricao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_descricao_KeyDown);
        this.ctl_descricao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_descricao_KeyPress);
        this.ctl_descricao.Leave += new System.EventHandler(this.ctl_descricao_Leave);
        // 
        // lblNomeGarcon
        // 
        this.lblNomeGarcon.BackColor = System.Drawing.Color.Thistle;
        this.lblNomeGarcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblNomeGarcon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lblNomeGarcon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblNomeGarcon.ForeColor = System.Drawing.Color.Black;
        this.lblNomeGarcon.Location = new System.Drawing.Point(296, 22);
        this.lblNomeGarcon.Name = "lblNomeGarcon";
        this.lblNomeGarcon.Size = new System.Drawing.Size(472, 20);
        this.lblNomeGarcon.TabIndex = 1657;
        this.lblNomeGarcon.Text = "Cliente      -  (F2 - Pesquisa)";
        this.lblNomeGarcon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // lbl_nome_mesa
        // 
        this.lbl_nome_mesa.BackColor = System.Drawing.Color.Thistle;
        this.lbl_nome_mesa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lbl_nome_mesa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lbl_nome_mesa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_nome_mesa.ForeColor = System.Drawing.Color.Black;
        this.lbl_nome_mesa.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.lbl_nome_mesa.Location = new System.Drawing.Point(13, 22);
        this.lbl_nome_mesa.Name = "lbl_nome_mesa";
        this.lbl_nome_mesa.Size = new System.Drawing.Size(106, 20);
        this.lbl_nome_mesa.TabIndex = 1656;
        this.lbl_nome_mesa.Text = "Controle";
        this.lbl_nome_mesa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // ctl_nome_mesa
        // 
        this.ctl_nome_mesa.Location = new System.Drawing.Point(13, 45);
        this.ctl_nome_mesa.Name = "ctl_nome_mesa";
        this.ctl_nome_mesa.Size = new System.Drawing.Size(106, 20);
        this.ctl_nome_mesa.TabIndex = 0;
        this.ctl_nome_mesa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_mesa_KeyDown);
        this.ctl_nome_mesa.Leave += new System.EventHandler(this.ctl_nome_mesa_Leave);
        // 
        // gridContaMesaItens
        // 
        this.gridContaMesaItens.AllowUserToAddRows = false;
        this.gridContaMesaItens.AllowUserToDeleteRows = false;
        this.gridContaMesaItens.BackgroundColor = System.Drawing.Color.Thistle;
        this.gridContaMesaItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.gridContaMesaItens.GridColor = System.Drawing.Color.Violet;
        this.gridContaMesaItens.Location = new System.Drawing.Point(12, 304);
        this.gridContaMesaItens.Name = "gridContaMesaItens";
        this.gridContaMesaItens.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        this.gridContaMesaItens.Size = new System.Drawing.Size(1034, 155);
        this.gridContaMesaItens.TabIndex = 1667;
        this.gridContaMesaItens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridContaMesaItens_KeyDown);
        // 
        // ctl_conta_mesa_id
        // 
        this.ctl_conta_mesa_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.ctl_conta_mesa_id.AutoSize = true;
        this.ctl_conta_mesa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_conta_mesa_id.Location = new System.Drawing.Point(892, 9);
        this.ctl_conta_mesa_id.Name = "ctl_conta_mesa_id";
        this.ctl_conta_mesa_id.Size = new System.Drawing.Size(0, 17);
        this.ctl_conta_mesa_id.TabIndex = 1668;
        // 
        // label1
        // 
        this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new System.Drawing.Point(16, 477);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(80, 17);
        this.label1.TabIndex = 1669;
        this.label1.Text = "<ESC> Sair";
        // 
        // label2
        // 
        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(122, 477);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(92, 17);
        this.label2.TabIndex = 1670;
        this.label2.Text = "<F12> Salvar";
        // 
        // ctl_lugar
        // 
        this.ctl_lugar.ForeColor = System.Drawing.Color.Black;
        this.ctl_lugar.Location = new System.Drawing.Point(348, 278);
        this.ctl_lugar.Name = "ctl_lugar";
        this.ctl_lugar.Size = new System.Drawing.Size(345, 20);
        this.ctl_lugar.TabIndex = 1671;
        this.ctl_lugar.Visible = false;
        // 
        // ctl_pessoa_id
        // 
        this.ctl_pessoa_id.Location = new System.Drawing.Point(296, 45);
        this.ctl_pessoa_id.Name = "ctl_pessoa_id";
        this.ctl_pessoa_id.Size = new System.Drawing.Size(56, 20);
        this.ctl_pessoa_id.TabIndex = 2;
        this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
        this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
        // 
        // ctl_nome_pessoa
        // 
        this.ctl_nome_pessoa.Location = new System.Drawing.Point(358, 45);
        this.ctl_nome_pessoa.Name = "ctl_nome_pessoa";
        this.ctl_nome_pessoa.Size = new System.Drawing.Size(410, 20);
        this.ctl_nome_pessoa.TabIndex = 3;
        this.ctl_nome_pessoa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_pessoa_KeyDown);
        // 
        // ctl_entrega_cpf_cnpj
        // 
        this.ctl_entrega_cpf_cnpj.BackColor = System.Drawing.Color.White;
        this.ctl_entrega_cpf_cnpj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.ctl_entrega_cpf_cnpj.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_cpf_cnpj.Location = new System.Drawing.Point(126, 175);
        this.ctl_entrega_cpf_cnpj.MaxLength = 14;
        this.ctl_entrega_cpf_cnpj.Name = "ctl_entrega_cpf_cnpj";
        this.ctl_entrega_cpf_cnpj.Size = new System.Drawing.Size(130, 23);
        this.ctl_entrega_cpf_cnpj.TabIndex = 9;
        // 
        // label3
        // 
        this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
        this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.ForeColor = System.Drawing.Color.Black;
        this.label3.Location = new System.Drawing.Point(13, 175);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(107, 20);
        this.label3.TabIndex = 1695;
        this.label3.Text = "CPF/CNPJ";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ctl_entrega_telefone
        // 
        this.ctl_entrega_telefone.BackColor = System.Drawing.Color.White;
        this.ctl_entrega_telefone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.ctl_entrega_telefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_telefone.Location = new System.Drawing.Point(125, 45);
        this.ctl_entrega_telefone.MaxLength = 18;
        this.ctl_entrega_telefone.Name = "ctl_entrega_telefone";
        this.ctl_entrega_telefone.Size = new System.Drawing.Size(165, 20);
        this.ctl_entrega_telefone.TabIndex = 1;
        this.ctl_entrega_telefone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_entrega_telefone_KeyDown);
        // 
        // ctl_entrega_referencia
        // 
        this.ctl_entrega_referencia.BackColor = System.Drawing.Color.White;
        this.ctl_entrega_referencia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.ctl_entrega_referencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_referencia.Location = new System.Drawing.Point(125, 123);
        this.ctl_entrega_referencia.MaxLength = 60;
        this.ctl_entrega_referencia.Name = "ctl_entrega_referencia";
        this.ctl_entrega_referencia.Size = new System.Drawing.Size(643, 23);
        this.ctl_entrega_referencia.TabIndex = 7;
        // 
        // lbl_entrega_referencia
        // 
        this.lbl_entrega_referencia.BackColor = System.Drawing.SystemColors.ControlLight;
        this.lbl_entrega_referencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lbl_entrega_referencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lbl_entrega_referencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_entrega_referencia.ForeColor = System.Drawing.Color.Black;
        this.lbl_entrega_referencia.Location = new System.Drawing.Point(13, 123);
        this.lbl_entrega_referencia.Name = "lbl_entrega_referencia";
        this.lbl_entrega_referencia.Size = new System.Drawing.Size(106, 20);
        this.lbl_entrega_referencia.TabIndex = 1692;
        this.lbl_entrega_referencia.Text = "Referência";
        this.lbl_entrega_referencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ctl_entrega_complemento
        // 
        this.ctl_entrega_complemento.BackColor = System.Drawing.Color.White;
        this.ctl_entrega_complemento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.ctl_entrega_complemento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_complemento.Location = new System.Drawing.Point(125, 97);
        this.ctl_entrega_complemento.MaxLength = 60;
        this.ctl_entrega_complemento.Name = "ctl_entrega_complemento";
        this.ctl_entrega_complemento.Size = new System.Drawing.Size(643, 23);
        this.ctl_entrega_complemento.TabIndex = 6;
        // 
        // lbl_entrega_complemento
        // 
        this.lbl_entrega_complemento.BackColor = System.Drawing.SystemColors.ControlLight;
        this.lbl_entrega_complemento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lbl_entrega_complemento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lbl_entrega_complemento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_entrega_complemento.ForeColor = System.Drawing.Color.Black;
        this.lbl_entrega_complemento.Location = new System.Drawing.Point(13, 97);
        this.lbl_entrega_complemento.Name = "lbl_entrega_complemento";
        this.lbl_entrega_complemento.Size = new System.Drawing.Size(106, 20);
        this.lbl_entrega_complemento.TabIndex = 1691;
        this.lbl_entrega_complemento.Text = "Complemento";
        this.lbl_entrega_complemento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ctl_entrega_numero
        // 
        this.ctl_entrega_numero.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_numero.Location = new System.Drawing.Point(684, 68);
        this.ctl_entrega_numero.Name = "ctl_entrega_numero";
        this.ctl_entrega_numero.Size = new System.Drawing.Size(84, 23);
        this.ctl_entrega_numero.TabIndex = 5;
        // 
        // lbl_entrega_numero
        // 
        this.lbl_entrega_numero.BackColor = System.Drawing.SystemColors.ControlLight;
        this.lbl_entrega_numero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lbl_entrega_numero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lbl_entrega_numero.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_entrega_numero.ForeColor = System.Drawing.Color.Black;
        this.lbl_entrega_numero.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.lbl_entrega_numero.Location = new System.Drawing.Point(628, 69);
        this.lbl_entrega_numero.Name = "lbl_entrega_numero";
        this.lbl_entrega_numero.Size = new System.Drawing.Size(50, 20);
        this.lbl_entrega_numero.TabIndex = 1690;
        this.lbl_entrega_numero.Text = "Núm.";
        this.lbl_entrega_numero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ctl_entrega_bairro
        // 
        this.ctl_entrega_bairro.BackColor = System.Drawing.Color.White;
        this.ctl_entrega_bairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.ctl_entrega_bairro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_bairro.Location = new System.Drawing.Point(125, 149);
        this.ctl_entrega_bairro.MaxLength = 60;
        this.ctl_entrega_bairro.Name = "ctl_entrega_bairro";
        this.ctl_entrega_bairro.Size = new System.Drawing.Size(274, 23);
        this.ctl_entrega_bairro.TabIndex = 8;
        // 
        // lbl_entrega_bairro
        // 
        this.lbl_entrega_bairro.BackColor = System.Drawing.SystemColors.ControlLight;
        this.lbl_entrega_bairro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lbl_entrega_bairro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lbl_entrega_bairro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_entrega_bairro.ForeColor = System.Drawing.Color.Black;
        this.lbl_entrega_bairro.Location = new System.Drawing.Point(13, 149);
        this.lbl_entrega_bairro.Name = "lbl_entrega_bairro";
        this.lbl_entrega_bairro.Size = new System.Drawing.Size(106, 20);
        this.lbl_entrega_bairro.TabIndex = 1689;
        this.lbl_entrega_bairro.Text = "Bairro";
        this.lbl_entrega_bairro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ctl_entrega_logradouro
        // 
        this.ctl_entrega_logradouro.BackColor = System.Drawing.Color.White;
        this.ctl_entrega_logradouro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.ctl_entrega_logradouro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_entrega_logradouro.Location = new System.Drawing.Point(125, 71);
        this.ctl_entrega_logradouro.MaxLength = 60;
        this.ctl_entrega_logradouro.Name = "ctl_entrega_logradouro";
        this.ctl_entrega_logradouro.Size = new System.Drawing.Size(436, 23);
        this.ctl_entrega_logradouro.TabIndex = 4;
        // 
        // lbl_entrega_logradouro
        // 
        this.lbl_entrega_logradouro.BackColor = System.Drawing.SystemColors.ControlLight;
        this.lbl_entrega_logradouro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lbl_entrega_logradouro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.lbl_entrega_logradouro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_entrega_logradouro.ForeColor = System.Drawing.Color.Black;
        this.lbl_entrega_logradouro.Location = new System.Drawing.Point(13, 71);
        this.lbl_entrega_logradouro.Name = "lbl_entrega_logradouro";
        this.lbl_entrega_logradouro.Size = new System.Drawing.Size(106, 20);
        this.lbl_entrega_logradouro.TabIndex = 1688;
        this.lbl_entrega_logradouro.Text = "Logradouro";
        this.lbl_entrega_logradouro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label5
        // 
        this.label5.BackColor = System.Drawing.SystemColors.ControlLight;
        this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label5.ForeColor = System.Drawing.Color.Black;
        this.label5.Location = new System.Drawing.Point(782, 465);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(144, 26);
        this.label5.TabIndex = 1699;
        this.label5.Text = "SubTotal:";
        this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // ctl_subtotal
        // 
        this.ctl_subtotal.CustomFormat = "0:0";
        this.ctl_subtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_subtotal.Format = MaskedNumber.MaskedNumberFormat.Money;
        this.ctl_subtotal.Location = new System.Drawing.Point(932, 465);
        this.ctl_subtotal.Name = "ctl_subtotal";
        this.ctl_subtotal.ReadOnly = true;
        this.ctl_subtotal.Size = new System.Drawing.Size(114, 26);
        this.ctl_subtotal.TabIndex = 1700;
        this.ctl_subtotal.Text = "0,00";
        this.ctl_subtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // ctl_taxa_entrega
        // 
        this.ctl_taxa_entrega.CustomFormat = "0:0";
        this.ctl_taxa_entrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ctl_taxa_entrega.Format = MaskedNumber.MaskedNumberFormat.Money;
        this.ctl_taxa_entrega.Location = new System.Drawing.Point(542, 176);
        this.ctl_taxa_entrega.Name = "ctl_taxa_entrega";
        this.ctl_taxa_entrega.Size = new System.Drawing.Size(71, 26);
        this.ctl_taxa_entrega.TabIndex = 10;
        this.ctl_taxa_entrega.Text = "0,00";
        this.ctl_taxa_entrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // ctl_quantidade
        // 
        this.ctl_quantidade.CustomFormat = "0:0";
        this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.Number;
        this.ctl_quantidade.Location = new System.Drawing.Point(688, 234);
        this.ctl_quantidade.Name = "ctl_quantidade";
        this.ctl_quantidade.Size = new System.Drawing.Size(80, 20);
        this.ctl_quantidade.TabIndex = 14;
        this.ctl_quantidade.Text = "0,000";
        this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
        // 
        // ctl_preco_venda
        // 
        this.ctl_preco_venda.CustomFormat = "0:0";
        this.ctl_preco_venda.Enabled = false;
        this.ctl_preco_venda.Format = MaskedNumber.MaskedNumberFormat.UnitMoney;
        this.ctl_preco_venda.Location = new System.Drawing.Point(584, 234);
        this.ctl_preco_venda.Name = "ctl_preco_venda";
        this.ctl_preco_venda.Size = new System.Drawing.Size(80, 20);
        this.ctl_preco_venda.TabIndex = 13;
        this.ctl_preco_venda.Text = "0,0000";
        this.ctl_preco_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // btnSalvarCadastro
        // 
        this.btnSalvarCadastro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnSalvarCadastro.Location = new System.Drawing.Point(644, 179);
        this.btnSalvarCadastro.Name = "btnSalvarCadastro";
        this.btnSalvarCadastro.Size = new System.Drawing.Size(124, 23);
        this.btnSalvarCadastro.TabIndex = 11;
        this.btnSalvarCadastro.TabStop = false;
        this.btnSalvarCadastro.Text = "Salvar Cliente";
        this.btnSalvarCadastro.UseVisualStyleBackColor = true;
        this.btnSalvarCadastro.Click += new System.EventHandler(this.btnSalvarCadastro_Click);
        // 
        // label4
        // 
        this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
        this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.ForeColor = System.Drawing.Color.Black;
        this.label4.Location = new System.Drawing.Point(405, 176);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(131, 26);
        this.label4.TabIndex = 1704;
        this.label4.Text = "Taxa de Entrega:";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnMontarPizza
        // 
        this.btnMontarPizza.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnMontarPizza.Location = new System.Drawing.Point(782, 6);
        this.btnMontarPizza.Name = "btnMontarPizza";
        this.btnMontarPizza.Size = new System.Drawing.Size(264, 22);
        this.btnMontarPizza.TabIndex = 1705;
        this.btnMontarPizza.Text = "Montar Pizza";
        this.btnMontarPizza.UseVisualStyleBackColor = true;
        this.btnMontarPizza.Click += new System.EventHandler(this.btnMontarPizza_Click);
        // 
        // label6
        // 
        this.label6.BackColor = System.Drawing.Color.Thistle;
        this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label6.ForeColor = System.Drawing.Color.Black;
        this.label6.Location = new System.Drawing.Point(125, 22);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(168, 20);
        this.label6.TabIndex = 1706;
        this.label6.Text = "Telefone";
        this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // FrmLancamentoComandaDelivery
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1048, 503);
        this.ControlBox = false;
        this.Controls.Add(this.label6);
        this.Controls.Add(this.btnMontarPizza);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.btnSalvarCadastro);
        this.Controls.Add(this.gridCardapioImpressora);
        this.Controls.Add(this.ctl_subtotal);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.ctl_taxa_entrega);
        this.Controls.Add(this.ctl_entrega_cpf_cnpj);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.ctl_entrega_telefone);
        this.Controls.Add(this.ctl_entrega_referencia);
        this.Controls.Add(this.lbl_entrega_referencia);
        this.Controls.Add(this.ctl_entrega_complemento);
        this.Controls.Add(this.lbl_entrega_complemento);
        this.Controls.Add(this.ctl_entrega_numero);
        this.Controls.Add(this.lbl_entrega_numero);
        this.Controls.Add(this.ctl_entrega_bairro);
        this.Controls.Add(this.lbl_entrega_bairro);
        this.Controls.Add(this.ctl_entrega_logradouro);
        this.Controls.Add(this.lbl_entrega_logradouro);
        this.Controls.Add(this.ctl_nome_pessoa);
        this.Controls.Add(this.ctl_pessoa_id);
        this.Controls.Add(this.ctl_lugar);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.ctl_conta_mesa_id);
        this.Controls.Add(this.gridContaMesaItens);
        this.Controls.Add(this.ctl_quantidade_pessoa);
        this.Controls.Add(this.ckComandaManual);
        this.Controls.Add(this.ctl_observacao);
        this.Controls.Add(this.label15);
        this.Controls.Add(this.gbAcompanhamentos);
        this.Controls.Add(this.label14);
        this.Controls.Add(this.label13);
        this.Controls.Add(this.label12);
        this.Controls.Add(this.ctl_quantidade);
        this.Controls.Add(this.ctl_preco_venda);
        this.Controls.Add(this.ctl_produto_id);
        this.Controls.Add(this.ctl_descricao);
        this.Controls.Add(this.lblNomeGarcon);
        this.Controls.Add(this.lbl_nome_mesa);
        this.Controls.Add(this.ctl_nome_mesa);
        this.KeyPreview = true;
        this.Name = "FrmLancamentoComandaDelivery";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Load += new System.EventHandler(this.FrmLancamentoComanda_Load);
        this.Shown += new System.EventHandler(this.FrmLancamentoComanda_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLancamentoComanda_KeyDown);
        this.gbAcompanhamentos.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox ctl_quantidade_pessoa;
    private System.Windows.Forms.CheckBox ckComandaManual;
    private System.Windows.Forms.TextBox ctl_observacao;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.GroupBox gbAcompanhamentos;
    private System.Windows.Forms.ListBox lbAcompanhamentos;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label12;
    private MaskedNumber.MaskedNumber ctl_quantidade;
    private MaskedNumber.MaskedNumber ctl_preco_venda;
    private System.Windows.Forms.TextBox ctl_produto_id;
    private System.Windows.Forms.TextBox ctl_descricao;
    private System.Windows.Forms.Label lblNomeGarcon;
    private System.Windows.Forms.Label lbl_nome_mesa;
    private System.Windows.Forms.TextBox ctl_nome_mesa;
    private System.Windows.Forms.DataGridView gridContaMesaItens;
    private System.Windows.Forms.Label ctl_conta_mesa_id;
 
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox ctl_lugar;
    private System.Windows.Forms.DataGridView gridCardapioImpressora;
    private System.Windows.Forms.TextBox ctl_pessoa_id;
    private System.Windows.Forms.TextBox ctl_nome_pessoa;
    private System.Windows.Forms.TextBox ctl_entrega_cpf_cnpj;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox ctl_entrega_telefone;
    private System.Windows.Forms.TextBox ctl_entrega_referencia;
    private System.Windows.Forms.Label lbl_entrega_referencia;
    private System.Windows.Forms.TextBox ctl_entrega_complemento;
    private System.Windows.Forms.Label lbl_entrega_complemento;
    private System.Windows.Forms.TextBox ctl_entrega_numero;
    private System.Windows.Forms.Label lbl_entrega_numero;
    private System.Windows.Forms.TextBox ctl_entrega_bairro;
    private System.Windows.Forms.Label lbl_entrega_bairro;
    private System.Windows.Forms.TextBox ctl_entrega_logradouro;
    private System.Windows.Forms.Label lbl_entrega_logradouro;
    private MaskedNumber.MaskedNumber ctl_taxa_entrega;
    private MaskedNumber.MaskedNumber ctl_subtotal;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Button btnSalvarCadastro;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnMontarPizza;
    private System.Windows.Forms.Label label6;
}
}
