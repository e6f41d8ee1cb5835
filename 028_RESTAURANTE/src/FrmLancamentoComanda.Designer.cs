namespace RESTAURANTE
{
    partial class FrmLancamentoComanda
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
            this.lblQuantidadePessoas = new System.Windows.Forms.Label();
            this.ctl_quantidade_pessoa = new System.Windows.Forms.TextBox();
            this.ckComandaManual = new System.Windows.Forms.CheckBox();
            this.ctl_observacao = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.gbAcompanhamentos = new System.Windows.Forms.GroupBox();
            this.gridCardapioImpressora = new System.Windows.Forms.DataGridView();
            this.lbAcompanhamentos = new System.Windows.Forms.ListBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.ctl_descricao = new System.Windows.Forms.TextBox();
            this.ctl_nome_guia = new System.Windows.Forms.TextBox();
            this.ctl_guia_id = new System.Windows.Forms.TextBox();
            this.lblNomeGuia = new System.Windows.Forms.Label();
            this.ctl_nome_vendedor = new System.Windows.Forms.TextBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.lblNomeGarcon = new System.Windows.Forms.Label();
            this.lbl_nome_mesa = new System.Windows.Forms.Label();
            this.ctl_nome_mesa = new System.Windows.Forms.TextBox();
            this.gridContaMesaItens = new System.Windows.Forms.DataGridView();
            this.ctl_conta_mesa_id = new System.Windows.Forms.Label();
            this.ctl_lugar = new System.Windows.Forms.TextBox();
            this.lblLugar = new System.Windows.Forms.Label();
            this.btnMontarPizza = new System.Windows.Forms.Button();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.ctl_preco_venda = new MaskedNumber.MaskedNumber();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.gbAcompanhamentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCardapioImpressora)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).BeginInit();
            this.SuspendLayout();
            // 
            // lblQuantidadePessoas
            // 
            this.lblQuantidadePessoas.BackColor = System.Drawing.Color.Thistle;
            this.lblQuantidadePessoas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblQuantidadePessoas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblQuantidadePessoas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuantidadePessoas.ForeColor = System.Drawing.Color.Black;
            this.lblQuantidadePessoas.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblQuantidadePessoas.Location = new System.Drawing.Point(125, 26);
            this.lblQuantidadePessoas.Name = "lblQuantidadePessoas";
            this.lblQuantidadePessoas.Size = new System.Drawing.Size(100, 20);
            this.lblQuantidadePessoas.TabIndex = 1666;
            this.lblQuantidadePessoas.Text = "Qte. Pessoas";
            this.lblQuantidadePessoas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_quantidade_pessoa
            // 
            this.ctl_quantidade_pessoa.Location = new System.Drawing.Point(125, 45);
            this.ctl_quantidade_pessoa.Name = "ctl_quantidade_pessoa";
            this.ctl_quantidade_pessoa.Size = new System.Drawing.Size(100, 20);
            this.ctl_quantidade_pessoa.TabIndex = 1;
            this.ctl_quantidade_pessoa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_quantidade_pessoa_KeyPress);
            this.ctl_quantidade_pessoa.Leave += new System.EventHandler(this.ctl_quantidade_pessoa_Leave);
            // 
            // ckComandaManual
            // 
            this.ckComandaManual.AutoSize = true;
            this.ckComandaManual.Location = new System.Drawing.Point(782, 214);
            this.ckComandaManual.Name = "ckComandaManual";
            this.ckComandaManual.Size = new System.Drawing.Size(109, 17);
            this.ckComandaManual.TabIndex = 1664;
            this.ckComandaManual.Text = "Comanda Manual";
            this.ckComandaManual.UseVisualStyleBackColor = true;
            this.ckComandaManual.Visible = false;
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Location = new System.Drawing.Point(19, 181);
            this.ctl_observacao.MaxLength = 60;
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(756, 20);
            this.ctl_observacao.TabIndex = 10;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Thistle;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label15.Location = new System.Drawing.Point(19, 161);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(125, 20);
            this.label15.TabIndex = 1663;
            this.label15.Text = "Acompanhamentos";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbAcompanhamentos
            // 
            this.gbAcompanhamentos.Controls.Add(this.gridCardapioImpressora);
            this.gbAcompanhamentos.Controls.Add(this.lbAcompanhamentos);
            this.gbAcompanhamentos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAcompanhamentos.Location = new System.Drawing.Point(779, 37);
            this.gbAcompanhamentos.Name = "gbAcompanhamentos";
            this.gbAcompanhamentos.Size = new System.Drawing.Size(270, 174);
            this.gbAcompanhamentos.TabIndex = 1662;
            this.gbAcompanhamentos.TabStop = false;
            this.gbAcompanhamentos.Text = "Selecionar Acompanhamentos";
            // 
            // gridCardapioImpressora
            // 
            this.gridCardapioImpressora.AllowUserToAddRows = false;
            this.gridCardapioImpressora.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCardapioImpressora.Location = new System.Drawing.Point(19, 29);
            this.gridCardapioImpressora.Name = "gridCardapioImpressora";
            this.gridCardapioImpressora.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCardapioImpressora.Size = new System.Drawing.Size(217, 163);
            this.gridCardapioImpressora.TabIndex = 1673;
            this.gridCardapioImpressora.Visible = false;
            // 
            // lbAcompanhamentos
            // 
            this.lbAcompanhamentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAcompanhamentos.FormattingEnabled = true;
            this.lbAcompanhamentos.ItemHeight = 16;
            this.lbAcompanhamentos.Location = new System.Drawing.Point(3, 19);
            this.lbAcompanhamentos.Name = "lbAcompanhamentos";
            this.lbAcompanhamentos.Size = new System.Drawing.Size(264, 152);
            this.lbAcompanhamentos.TabIndex = 1640;
            this.lbAcompanhamentos.DoubleClick += new System.EventHandler(this.lbAcompanhamentos_DoubleClick);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Thistle;
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label14.Location = new System.Drawing.Point(695, 115);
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
            this.label13.Location = new System.Drawing.Point(591, 115);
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
            this.label12.Location = new System.Drawing.Point(19, 115);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(566, 20);
            this.label12.TabIndex = 1659;
            this.label12.Text = "Produto       -      (F2 - Pesagem   - F3 -Pesquisa)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(633, 161);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(65, 20);
            this.ctl_produto_id.TabIndex = 1651;
            this.ctl_produto_id.TabStop = false;
            this.ctl_produto_id.Visible = false;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // ctl_descricao
            // 
            this.ctl_descricao.Location = new System.Drawing.Point(19, 138);
            this.ctl_descricao.MaxLength = 60;
            this.ctl_descricao.Name = "ctl_descricao";
            this.ctl_descricao.Size = new System.Drawing.Size(566, 20);
            this.ctl_descricao.TabIndex = 7;
            this.ctl_descricao.TextChanged += new System.EventHandler(this.ctl_descricao_TextChanged);
            this.ctl_descricao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_descricao_KeyDown);
            this.ctl_descricao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_descricao_KeyPress);
            this.ctl_descricao.Leave += new System.EventHandler(this.ctl_descricao_Leave);
            // 
            // ctl_nome_guia
            // 
            this.ctl_nome_guia.Enabled = false;
            this.ctl_nome_guia.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_guia.Location = new System.Drawing.Point(500, 92);
            this.ctl_nome_guia.Name = "ctl_nome_guia";
            this.ctl_nome_guia.Size = new System.Drawing.Size(275, 20);
            this.ctl_nome_guia.TabIndex = 6;
            this.ctl_nome_guia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_guia_KeyDown);
            // 
            // ctl_guia_id
            // 
            this.ctl_guia_id.Location = new System.Drawing.Point(430, 92);
            this.ctl_guia_id.Name = "ctl_guia_id";
            this.ctl_guia_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_guia_id.TabIndex = 5;
            this.ctl_guia_id.TextChanged += new System.EventHandler(this.ctl_guia_id_TextChanged);
            this.ctl_guia_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_guia_id_KeyDown);
            this.ctl_guia_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_guia_id_KeyPress);
            // 
            // lblNomeGuia
            // 
            this.lblNomeGuia.BackColor = System.Drawing.Color.Thistle;
            this.lblNomeGuia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNomeGuia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNomeGuia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomeGuia.ForeColor = System.Drawing.Color.Black;
            this.lblNomeGuia.Location = new System.Drawing.Point(430, 68);
            this.lblNomeGuia.Name = "lblNomeGuia";
            this.lblNomeGuia.Size = new System.Drawing.Size(345, 20);
            this.lblNomeGuia.TabIndex = 1658;
            this.lblNomeGuia.Text = "Guia  -  (F2 - Pesquisa)";
            this.lblNomeGuia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_vendedor
            // 
            this.ctl_nome_vendedor.Enabled = false;
            this.ctl_nome_vendedor.ForeColor = System.Drawing.Color.Black;
            this.ctl_nome_vendedor.Location = new System.Drawing.Point(89, 92);
            this.ctl_nome_vendedor.Name = "ctl_nome_vendedor";
            this.ctl_nome_vendedor.Size = new System.Drawing.Size(335, 20);
            this.ctl_nome_vendedor.TabIndex = 4;
            this.ctl_nome_vendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_vendedor_KeyDown);
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(19, 93);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_vendedor_id.TabIndex = 3;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress_1);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // lblNomeGarcon
            // 
            this.lblNomeGarcon.BackColor = System.Drawing.Color.Thistle;
            this.lblNomeGarcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNomeGarcon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNomeGarcon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomeGarcon.ForeColor = System.Drawing.Color.Black;
            this.lblNomeGarcon.Location = new System.Drawing.Point(19, 68);
            this.lblNomeGarcon.Name = "lblNomeGarcon";
            this.lblNomeGarcon.Size = new System.Drawing.Size(405, 20);
            this.lblNomeGarcon.TabIndex = 1657;
            this.lblNomeGarcon.Text = "Garçom      -  (F2 - Pesquisa)";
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
            this.lbl_nome_mesa.Location = new System.Drawing.Point(19, 26);
            this.lbl_nome_mesa.Name = "lbl_nome_mesa";
            this.lbl_nome_mesa.Size = new System.Drawing.Size(100, 20);
            this.lbl_nome_mesa.TabIndex = 1656;
            this.lbl_nome_mesa.Text = "Mesa";
            this.lbl_nome_mesa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_mesa
            // 
            this.ctl_nome_mesa.Location = new System.Drawing.Point(19, 45);
            this.ctl_nome_mesa.Name = "ctl_nome_mesa";
            this.ctl_nome_mesa.Size = new System.Drawing.Size(100, 20);
            this.ctl_nome_mesa.TabIndex = 0;
            this.ctl_nome_mesa.TextChanged += new System.EventHandler(this.ctl_nome_mesa_TextChanged);
            this.ctl_nome_mesa.Leave += new System.EventHandler(this.ctl_nome_mesa_Leave);
            // 
            // gridContaMesaItens
            // 
            this.gridContaMesaItens.AllowUserToAddRows = false;
            this.gridContaMesaItens.AllowUserToDeleteRows = false;
            this.gridContaMesaItens.BackgroundColor = System.Drawing.Color.Thistle;
            this.gridContaMesaItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContaMesaItens.GridColor = System.Drawing.Color.Violet;
            this.gridContaMesaItens.Location = new System.Drawing.Point(12, 233);
            this.gridContaMesaItens.Name = "gridContaMesaItens";
            this.gridContaMesaItens.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridContaMesaItens.Size = new System.Drawing.Size(1034, 165);
            this.gridContaMesaItens.TabIndex = 1667;
            this.gridContaMesaItens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridContaMesaItens_KeyDown);
            // 
            // ctl_conta_mesa_id
            // 
            this.ctl_conta_mesa_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_conta_mesa_id.AutoSize = true;
            this.ctl_conta_mesa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_conta_mesa_id.Location = new System.Drawing.Point(680, 26);
            this.ctl_conta_mesa_id.Name = "ctl_conta_mesa_id";
            this.ctl_conta_mesa_id.Size = new System.Drawing.Size(17, 17);
            this.ctl_conta_mesa_id.TabIndex = 1668;
            this.ctl_conta_mesa_id.Text = "0";
            // 
            // ctl_lugar
            // 
            this.ctl_lugar.ForeColor = System.Drawing.Color.Black;
            this.ctl_lugar.Location = new System.Drawing.Point(231, 45);
            this.ctl_lugar.Name = "ctl_lugar";
            this.ctl_lugar.Size = new System.Drawing.Size(345, 20);
            this.ctl_lugar.TabIndex = 2;
            this.ctl_lugar.Leave += new System.EventHandler(this.ctl_lugar_Leave);
            // 
            // lblLugar
            // 
            this.lblLugar.BackColor = System.Drawing.Color.Thistle;
            this.lblLugar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLugar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLugar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLugar.ForeColor = System.Drawing.Color.Black;
            this.lblLugar.Location = new System.Drawing.Point(231, 26);
            this.lblLugar.Name = "lblLugar";
            this.lblLugar.Size = new System.Drawing.Size(345, 20);
            this.lblLugar.TabIndex = 1672;
            this.lblLugar.Text = "Lugar";
            this.lblLugar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMontarPizza
            // 
            this.btnMontarPizza.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMontarPizza.Location = new System.Drawing.Point(782, 9);
            this.btnMontarPizza.Name = "btnMontarPizza";
            this.btnMontarPizza.Size = new System.Drawing.Size(264, 22);
            this.btnMontarPizza.TabIndex = 1706;
            this.btnMontarPizza.Text = "Montar Pizza";
            this.btnMontarPizza.UseVisualStyleBackColor = true;
            this.btnMontarPizza.Click += new System.EventHandler(this.btnMontarPizza_Click);
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.Quantity;
            this.ctl_quantidade.Location = new System.Drawing.Point(695, 138);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(80, 20);
            this.ctl_quantidade.TabIndex = 9;
            this.ctl_quantidade.Text = "0,000";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.CustomFormat = "0:0";
            this.ctl_preco_venda.Enabled = false;
            this.ctl_preco_venda.Format = MaskedNumber.MaskedNumberFormat.Price;
            this.ctl_preco_venda.Location = new System.Drawing.Point(591, 138);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.Size = new System.Drawing.Size(80, 20);
            this.ctl_preco_venda.TabIndex = 8;
            this.ctl_preco_venda.Text = "0,0000";
            this.ctl_preco_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(160, 403);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(142, 33);
            this.btnSalvar.TabIndex = 1707;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "<F12> &Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(12, 403);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(142, 33);
            this.btnSair.TabIndex = 1708;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "<ESC> Sai&r";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmLancamentoComanda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1048, 437);
            this.ControlBox = false;
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnMontarPizza);
            this.Controls.Add(this.ctl_lugar);
            this.Controls.Add(this.lblLugar);
            this.Controls.Add(this.ctl_conta_mesa_id);
            this.Controls.Add(this.gridContaMesaItens);
            this.Controls.Add(this.lblQuantidadePessoas);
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
            this.Controls.Add(this.ctl_nome_guia);
            this.Controls.Add(this.ctl_guia_id);
            this.Controls.Add(this.lblNomeGuia);
            this.Controls.Add(this.ctl_nome_vendedor);
            this.Controls.Add(this.ctl_vendedor_id);
            this.Controls.Add(this.lblNomeGarcon);
            this.Controls.Add(this.lbl_nome_mesa);
            this.Controls.Add(this.ctl_nome_mesa);
            this.KeyPreview = true;
            this.Name = "FrmLancamentoComanda";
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

        private System.Windows.Forms.Label lblQuantidadePessoas;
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
        private System.Windows.Forms.TextBox ctl_nome_guia;
        private System.Windows.Forms.TextBox ctl_guia_id;
        private System.Windows.Forms.Label lblNomeGuia;
        private System.Windows.Forms.TextBox ctl_nome_vendedor;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.Label lblNomeGarcon;
        private System.Windows.Forms.Label lbl_nome_mesa;
        private System.Windows.Forms.TextBox ctl_nome_mesa;
        private System.Windows.Forms.DataGridView gridContaMesaItens;
        private System.Windows.Forms.Label ctl_conta_mesa_id;
        private System.Windows.Forms.TextBox ctl_lugar;
        private System.Windows.Forms.Label lblLugar;      
        private System.Windows.Forms.DataGridView gridCardapioImpressora;
        private System.Windows.Forms.Button btnMontarPizza;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnSair;
    }
}
