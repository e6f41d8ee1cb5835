using MaskedNumber;

namespace PDV
{
    partial class FrmOrcamentoDetalhe
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrcamentoDetalhe));
            this.Dados = new System.Windows.Forms.TabControl();
            this.tabDadosOrcamento = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_tipo_venda_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_venda_id = new System.Windows.Forms.Label();
            this.lblSituacaoOrcamento = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.gbInformacao = new System.Windows.Forms.GroupBox();
            this.txtObservacao = new System.Windows.Forms.RichTextBox();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.lbl_data_emissao = new System.Windows.Forms.Label();
            this.ctl_preco_venda = new MaskedNumber.MaskedNumber();
            this.ctl_preco_custo = new MaskedNumber.MaskedNumber();
            this.ctl_data_emissao = new System.Windows.Forms.MaskedTextBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.lbl_vendedor_id = new System.Windows.Forms.Label();
            this.txtPessoa = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.ctl_orcamento_id = new System.Windows.Forms.TextBox();
            this.lbl_orcamento_id = new System.Windows.Forms.Label();
            this.tabDadosEntrega = new System.Windows.Forms.TabPage();
            this.ctl_entrega_telefone = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_entrega_codibge = new System.Windows.Forms.TextBox();
            this.lbl_entrega_codibge = new System.Windows.Forms.Label();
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
            this.txtCidade = new System.Windows.Forms.ComboBox();
            this.txtEstado = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.buscaCep = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.ctl_entrega_cep = new System.Windows.Forms.TextBox();
            this.lbl_entrega_cep = new System.Windows.Forms.Label();
            this.tabLocalEstoque = new System.Windows.Forms.TabPage();
            this.txtCodProdutoEstoque = new System.Windows.Forms.TextBox();
            this.txtProdutoEstoque = new System.Windows.Forms.TextBox();
            this.gridLocalEstoque = new System.Windows.Forms.DataGridView();
            this.ctl_orcamento_item_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.ctl_reservar_estoque = new System.Windows.Forms.CheckBox();
            this.txtEstoque = new MaskedNumber.MaskedNumber();
            this.label8 = new System.Windows.Forms.Label();
            this.gbDescontoItem = new System.Windows.Forms.GroupBox();
            this.txtPerDescAcre = new MaskedNumber.MaskedNumber();
            this.txtDescAcres = new MaskedNumber.MaskedNumber();
            this.txtAcrescimo = new System.Windows.Forms.RadioButton();
            this.txtDesconto = new System.Windows.Forms.RadioButton();
            this.ctl_total_item = new MaskedNumber.MaskedNumber();
            this.lbl_total_item2 = new System.Windows.Forms.Label();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.lbl_quantidade = new System.Windows.Forms.Label();
            this.ctl_preco_vendido = new MaskedNumber.MaskedNumber();
            this.lbl_preco_vendido = new System.Windows.Forms.Label();
            this.txtProduto = new System.Windows.Forms.TextBox();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.gridOrcamentoItem = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmAssociarProduto = new System.Windows.Forms.ToolStripMenuItem();
            this.localEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl_descontos = new System.Windows.Forms.Label();
            this.lbl_subtotal = new System.Windows.Forms.Label();
            this.lbl_total_orcamento = new System.Windows.Forms.Label();
            this.lbl_acrescimos = new System.Windows.Forms.Label();
            this.lbl_peso = new System.Windows.Forms.Label();
            this.lblTotalRegistro = new System.Windows.Forms.Label();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editarOrcçamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcluirItem = new System.Windows.Forms.Button();
            this.btnNovoItem = new System.Windows.Forms.Button();
            this.ctl_pecentual_desconto = new MaskedNumber.MaskedNumber();
            this.ctl_peso = new MaskedNumber.MaskedNumber();
            this.ctl_acrescimos = new MaskedNumber.MaskedNumber();
            this.ctl_descontos = new MaskedNumber.MaskedNumber();
            this.ctl_subtotal = new MaskedNumber.MaskedNumber();
            this.ctl_total_orcamento = new MaskedNumber.MaskedNumber();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.tabLancamentoItem = new System.Windows.Forms.TabControl();
            this.tabPageLancamento1 = new System.Windows.Forms.TabPage();
            this.tabLocaldeEstoque = new System.Windows.Forms.TabPage();
            this.txtLocalEstoque = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPageLancamento2 = new System.Windows.Forms.TabPage();
            this.lbl_unidade_medida = new System.Windows.Forms.Label();
            this.btnImportarColetor = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.Dados.SuspendLayout();
            this.tabDadosOrcamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbInformacao.SuspendLayout();
            this.tabDadosEntrega.SuspendLayout();
            this.tabLocalEstoque.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocalEstoque)).BeginInit();
            this.gbDescontoItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrcamentoItem)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.tabLancamentoItem.SuspendLayout();
            this.tabPageLancamento1.SuspendLayout();
            this.tabLocaldeEstoque.SuspendLayout();
            this.tabPageLancamento2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPesquisar.Location = new System.Drawing.Point(200, 73);
            this.btnPesquisar.Text = "&Pesquisar F7";
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNovo.Location = new System.Drawing.Point(3, 74);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSalvar.Location = new System.Drawing.Point(100, 73);
            this.btnSalvar.Text = "&Gerar Pré-Venda F10";
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.ContextMenuStrip = this.contextMenuStrip2;
            this.panel1.Controls.Add(this.btnImportarColetor);
            this.panel1.Controls.Add(this.lbl_unidade_medida);
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ctl_pecentual_desconto);
            this.panel1.Controls.Add(this.btnExcluirItem);
            this.panel1.Controls.Add(this.lblTotalRegistro);
            this.panel1.Controls.Add(this.btnNovoItem);
            this.panel1.Controls.Add(this.ctl_peso);
            this.panel1.Controls.Add(this.lbl_peso);
            this.panel1.Controls.Add(this.ctl_acrescimos);
            this.panel1.Controls.Add(this.lbl_acrescimos);
            this.panel1.Controls.Add(this.ctl_descontos);
            this.panel1.Controls.Add(this.lbl_descontos);
            this.panel1.Controls.Add(this.ctl_total_orcamento);
            this.panel1.Controls.Add(this.ctl_subtotal);
            this.panel1.Controls.Add(this.lbl_total_orcamento);
            this.panel1.Controls.Add(this.lbl_subtotal);
            this.panel1.Location = new System.Drawing.Point(6, 487);
            this.panel1.Size = new System.Drawing.Size(986, 126);
            this.panel1.Controls.SetChildIndex(this.lbl_subtotal, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_total_orcamento, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_subtotal, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_total_orcamento, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_descontos, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_descontos, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_acrescimos, 0);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_acrescimos, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_peso, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_peso, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovoItem, 0);
            this.panel1.Controls.SetChildIndex(this.lblTotalRegistro, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluirItem, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_pecentual_desconto, 0);
            this.panel1.Controls.SetChildIndex(this.label2, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_unidade_medida, 0);
            this.panel1.Controls.SetChildIndex(this.btnImportarColetor, 0);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSair.Location = new System.Drawing.Point(888, 74);
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click_1);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExcluir.Location = new System.Drawing.Point(297, 73);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAuditoria.Location = new System.Drawing.Point(396, 74);
            // 
            // Dados
            // 
            this.Dados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Dados.Controls.Add(this.tabDadosOrcamento);
            this.Dados.Controls.Add(this.tabDadosEntrega);
            this.Dados.Controls.Add(this.tabLocalEstoque);
            this.Dados.Location = new System.Drawing.Point(6, 2);
            this.Dados.Name = "Dados";
            this.Dados.SelectedIndex = 0;
            this.Dados.Size = new System.Drawing.Size(976, 134);
            this.Dados.TabIndex = 0;
            this.Dados.TabStop = false;
            // 
            // tabDadosOrcamento
            // 
            this.tabDadosOrcamento.Controls.Add(this.pictureBox2);
            this.tabDadosOrcamento.Controls.Add(this.ctl_tipo_venda_id);
            this.tabDadosOrcamento.Controls.Add(this.lbl_tipo_venda_id);
            this.tabDadosOrcamento.Controls.Add(this.lblSituacaoOrcamento);
            this.tabDadosOrcamento.Controls.Add(this.label49);
            this.tabDadosOrcamento.Controls.Add(this.gbInformacao);
            this.tabDadosOrcamento.Controls.Add(this.txtVendedor);
            this.tabDadosOrcamento.Controls.Add(this.lbl_data_emissao);
            this.tabDadosOrcamento.Controls.Add(this.ctl_preco_venda);
            this.tabDadosOrcamento.Controls.Add(this.ctl_preco_custo);
            this.tabDadosOrcamento.Controls.Add(this.ctl_data_emissao);
            this.tabDadosOrcamento.Controls.Add(this.ctl_vendedor_id);
            this.tabDadosOrcamento.Controls.Add(this.lbl_vendedor_id);
            this.tabDadosOrcamento.Controls.Add(this.txtPessoa);
            this.tabDadosOrcamento.Controls.Add(this.ctl_pessoa_id);
            this.tabDadosOrcamento.Controls.Add(this.lbl_pessoa_id);
            this.tabDadosOrcamento.Controls.Add(this.ctl_orcamento_id);
            this.tabDadosOrcamento.Controls.Add(this.lbl_orcamento_id);
            this.tabDadosOrcamento.Location = new System.Drawing.Point(4, 22);
            this.tabDadosOrcamento.Name = "tabDadosOrcamento";
            this.tabDadosOrcamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabDadosOrcamento.Size = new System.Drawing.Size(968, 108);
            this.tabDadosOrcamento.TabIndex = 0;
            this.tabDadosOrcamento.Text = "Dados do Orçamento";
            this.tabDadosOrcamento.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(83, 35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 17);
            this.pictureBox2.TabIndex = 1563;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // ctl_tipo_venda_id
            // 
            this.ctl_tipo_venda_id.FormattingEnabled = true;
            this.ctl_tipo_venda_id.Location = new System.Drawing.Point(6, 81);
            this.ctl_tipo_venda_id.Name = "ctl_tipo_venda_id";
            this.ctl_tipo_venda_id.Size = new System.Drawing.Size(175, 21);
            this.ctl_tipo_venda_id.TabIndex = 5;
            // 
            // lbl_tipo_venda_id
            // 
            this.lbl_tipo_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_venda_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_venda_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_venda_id.Location = new System.Drawing.Point(6, 58);
            this.lbl_tipo_venda_id.Name = "lbl_tipo_venda_id";
            this.lbl_tipo_venda_id.Size = new System.Drawing.Size(175, 20);
            this.lbl_tipo_venda_id.TabIndex = 338;
            this.lbl_tipo_venda_id.Text = "Tipo de Venda";
            this.lbl_tipo_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSituacaoOrcamento
            // 
            this.lblSituacaoOrcamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSituacaoOrcamento.AutoSize = true;
            this.lblSituacaoOrcamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSituacaoOrcamento.ForeColor = System.Drawing.Color.Red;
            this.lblSituacaoOrcamento.Location = new System.Drawing.Point(876, 84);
            this.lblSituacaoOrcamento.Name = "lblSituacaoOrcamento";
            this.lblSituacaoOrcamento.Size = new System.Drawing.Size(44, 13);
            this.lblSituacaoOrcamento.TabIndex = 329;
            this.lblSituacaoOrcamento.Text = "Aberto";
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(881, 66);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(55, 13);
            this.label49.TabIndex = 328;
            this.label49.Text = "Situação: ";
            // 
            // gbInformacao
            // 
            this.gbInformacao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInformacao.Controls.Add(this.txtObservacao);
            this.gbInformacao.Location = new System.Drawing.Point(196, 58);
            this.gbInformacao.Name = "gbInformacao";
            this.gbInformacao.Size = new System.Drawing.Size(674, 43);
            this.gbInformacao.TabIndex = 318;
            this.gbInformacao.TabStop = false;
            this.gbInformacao.Text = "Observação";
            // 
            // txtObservacao
            // 
            this.txtObservacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObservacao.Location = new System.Drawing.Point(3, 16);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new System.Drawing.Size(668, 24);
            this.txtObservacao.TabIndex = 0;
            this.txtObservacao.Text = "";
            this.txtObservacao.Leave += new System.EventHandler(this.txtObservacao_Leave);
            // 
            // txtVendedor
            // 
            this.txtVendedor.ForeColor = System.Drawing.Color.Black;
            this.txtVendedor.Location = new System.Drawing.Point(232, 34);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(290, 20);
            this.txtVendedor.TabIndex = 1;
            this.txtVendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVendedor_KeyDown);
            // 
            // lbl_data_emissao
            // 
            this.lbl_data_emissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_emissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_emissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_emissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_emissao.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_emissao.Location = new System.Drawing.Point(112, 12);
            this.lbl_data_emissao.Name = "lbl_data_emissao";
            this.lbl_data_emissao.Size = new System.Drawing.Size(69, 20);
            this.lbl_data_emissao.TabIndex = 129;
            this.lbl_data_emissao.Text = "Emissão";
            this.lbl_data_emissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.CustomFormat = "0:0";
            this.ctl_preco_venda.Enabled = false;
            this.ctl_preco_venda.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_preco_venda.Location = new System.Drawing.Point(921, 88);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.Size = new System.Drawing.Size(44, 20);
            this.ctl_preco_venda.TabIndex = 4;
            this.ctl_preco_venda.Text = "0,00";
            this.ctl_preco_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_venda.Visible = false;
            // 
            // ctl_preco_custo
            // 
            this.ctl_preco_custo.CustomFormat = "0:0";
            this.ctl_preco_custo.Enabled = false;
            this.ctl_preco_custo.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_preco_custo.Location = new System.Drawing.Point(926, 82);
            this.ctl_preco_custo.Name = "ctl_preco_custo";
            this.ctl_preco_custo.Size = new System.Drawing.Size(26, 20);
            this.ctl_preco_custo.TabIndex = 3;
            this.ctl_preco_custo.Text = "0,00";
            this.ctl_preco_custo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_custo.Visible = false;
            // 
            // ctl_data_emissao
            // 
            this.ctl_data_emissao.Location = new System.Drawing.Point(112, 35);
            this.ctl_data_emissao.Mask = "00/00/0000";
            this.ctl_data_emissao.Name = "ctl_data_emissao";
            this.ctl_data_emissao.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_emissao.TabIndex = 0;
            this.ctl_data_emissao.TabStop = false;
            this.ctl_data_emissao.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(187, 34);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_vendedor_id.TabIndex = 0;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.txtCodVendedor_TextChanged);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // lbl_vendedor_id
            // 
            this.lbl_vendedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_vendedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_vendedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_vendedor_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_vendedor_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_vendedor_id.Location = new System.Drawing.Point(187, 12);
            this.lbl_vendedor_id.Name = "lbl_vendedor_id";
            this.lbl_vendedor_id.Size = new System.Drawing.Size(335, 20);
            this.lbl_vendedor_id.TabIndex = 125;
            this.lbl_vendedor_id.Text = "Vendedor";
            this.lbl_vendedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPessoa
            // 
            this.txtPessoa.ForeColor = System.Drawing.Color.Black;
            this.txtPessoa.Location = new System.Drawing.Point(567, 34);
            this.txtPessoa.Name = "txtPessoa";
            this.txtPessoa.Size = new System.Drawing.Size(385, 20);
            this.txtPessoa.TabIndex = 3;
            this.txtPessoa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPessoa_KeyDown);
            this.txtPessoa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPessoa_KeyPress);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(525, 34);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_pessoa_id.TabIndex = 2;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.txtCodPessoa_TextChanged);
            this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            this.ctl_pessoa_id.Leave += new System.EventHandler(this.ctl_pessoa_id_Leave);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(525, 12);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(427, 20);
            this.lbl_pessoa_id.TabIndex = 120;
            this.lbl_pessoa_id.Text = "Cliente";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_orcamento_id
            // 
            this.ctl_orcamento_id.Enabled = false;
            this.ctl_orcamento_id.Location = new System.Drawing.Point(6, 35);
            this.ctl_orcamento_id.Name = "ctl_orcamento_id";
            this.ctl_orcamento_id.Size = new System.Drawing.Size(71, 20);
            this.ctl_orcamento_id.TabIndex = 116;
            this.ctl_orcamento_id.TextChanged += new System.EventHandler(this.ctl_orcamento_id_TextChanged);
            this.ctl_orcamento_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
            // 
            // lbl_orcamento_id
            // 
            this.lbl_orcamento_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_orcamento_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_orcamento_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_orcamento_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_orcamento_id.Location = new System.Drawing.Point(6, 12);
            this.lbl_orcamento_id.Name = "lbl_orcamento_id";
            this.lbl_orcamento_id.Size = new System.Drawing.Size(96, 20);
            this.lbl_orcamento_id.TabIndex = 119;
            this.lbl_orcamento_id.Text = "Id. Orçamento";
            this.lbl_orcamento_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDadosEntrega
            // 
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_telefone);
            this.tabDadosEntrega.Controls.Add(this.label3);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_codibge);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_codibge);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_referencia);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_referencia);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_complemento);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_complemento);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_numero);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_numero);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_bairro);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_bairro);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_logradouro);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_logradouro);
            this.tabDadosEntrega.Controls.Add(this.txtCidade);
            this.tabDadosEntrega.Controls.Add(this.txtEstado);
            this.tabDadosEntrega.Controls.Add(this.label15);
            this.tabDadosEntrega.Controls.Add(this.buscaCep);
            this.tabDadosEntrega.Controls.Add(this.label16);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_cep);
            this.tabDadosEntrega.Controls.Add(this.lbl_entrega_cep);
            this.tabDadosEntrega.Location = new System.Drawing.Point(4, 22);
            this.tabDadosEntrega.Name = "tabDadosEntrega";
            this.tabDadosEntrega.Padding = new System.Windows.Forms.Padding(3);
            this.tabDadosEntrega.Size = new System.Drawing.Size(968, 108);
            this.tabDadosEntrega.TabIndex = 1;
            this.tabDadosEntrega.Text = "Dados da Entrega";
            this.tabDadosEntrega.UseVisualStyleBackColor = true;
            // 
            // ctl_entrega_telefone
            // 
            this.ctl_entrega_telefone.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_telefone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_telefone.Location = new System.Drawing.Point(95, 82);
            this.ctl_entrega_telefone.MaxLength = 60;
            this.ctl_entrega_telefone.Name = "ctl_entrega_telefone";
            this.ctl_entrega_telefone.Size = new System.Drawing.Size(290, 20);
            this.ctl_entrega_telefone.TabIndex = 71;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(6, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 19);
            this.label3.TabIndex = 72;
            this.label3.Text = "Telefone";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_codibge
            // 
            this.ctl_entrega_codibge.Location = new System.Drawing.Point(859, 56);
            this.ctl_entrega_codibge.MaxLength = 8;
            this.ctl_entrega_codibge.Name = "ctl_entrega_codibge";
            this.ctl_entrega_codibge.Size = new System.Drawing.Size(66, 20);
            this.ctl_entrega_codibge.TabIndex = 66;
            this.ctl_entrega_codibge.Visible = false;
            // 
            // lbl_entrega_codibge
            // 
            this.lbl_entrega_codibge.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_codibge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_codibge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_codibge.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_codibge.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_entrega_codibge.Location = new System.Drawing.Point(771, 57);
            this.lbl_entrega_codibge.Name = "lbl_entrega_codibge";
            this.lbl_entrega_codibge.Size = new System.Drawing.Size(82, 20);
            this.lbl_entrega_codibge.TabIndex = 70;
            this.lbl_entrega_codibge.Text = "Código IBGE";
            this.lbl_entrega_codibge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_entrega_codibge.Visible = false;
            // 
            // ctl_entrega_referencia
            // 
            this.ctl_entrega_referencia.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_referencia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_referencia.Location = new System.Drawing.Point(95, 56);
            this.ctl_entrega_referencia.MaxLength = 60;
            this.ctl_entrega_referencia.Name = "ctl_entrega_referencia";
            this.ctl_entrega_referencia.Size = new System.Drawing.Size(290, 20);
            this.ctl_entrega_referencia.TabIndex = 64;
            // 
            // lbl_entrega_referencia
            // 
            this.lbl_entrega_referencia.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_referencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_referencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_referencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_referencia.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_referencia.Location = new System.Drawing.Point(6, 56);
            this.lbl_entrega_referencia.Name = "lbl_entrega_referencia";
            this.lbl_entrega_referencia.Size = new System.Drawing.Size(84, 19);
            this.lbl_entrega_referencia.TabIndex = 69;
            this.lbl_entrega_referencia.Text = "Referência";
            this.lbl_entrega_referencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_complemento
            // 
            this.ctl_entrega_complemento.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_complemento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_complemento.Location = new System.Drawing.Point(623, 30);
            this.ctl_entrega_complemento.MaxLength = 60;
            this.ctl_entrega_complemento.Name = "ctl_entrega_complemento";
            this.ctl_entrega_complemento.Size = new System.Drawing.Size(302, 20);
            this.ctl_entrega_complemento.TabIndex = 65;
            // 
            // lbl_entrega_complemento
            // 
            this.lbl_entrega_complemento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_complemento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_complemento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_complemento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_complemento.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_complemento.Location = new System.Drawing.Point(533, 30);
            this.lbl_entrega_complemento.Name = "lbl_entrega_complemento";
            this.lbl_entrega_complemento.Size = new System.Drawing.Size(84, 20);
            this.lbl_entrega_complemento.TabIndex = 68;
            this.lbl_entrega_complemento.Text = "Complemento";
            this.lbl_entrega_complemento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_numero
            // 
            this.ctl_entrega_numero.Location = new System.Drawing.Point(479, 30);
            this.ctl_entrega_numero.Name = "ctl_entrega_numero";
            this.ctl_entrega_numero.Size = new System.Drawing.Size(48, 20);
            this.ctl_entrega_numero.TabIndex = 63;
            // 
            // lbl_entrega_numero
            // 
            this.lbl_entrega_numero.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_numero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_numero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_numero.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_numero.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_entrega_numero.Location = new System.Drawing.Point(391, 30);
            this.lbl_entrega_numero.Name = "lbl_entrega_numero";
            this.lbl_entrega_numero.Size = new System.Drawing.Size(82, 20);
            this.lbl_entrega_numero.TabIndex = 67;
            this.lbl_entrega_numero.Text = "Número";
            this.lbl_entrega_numero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_bairro
            // 
            this.ctl_entrega_bairro.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_bairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_bairro.Location = new System.Drawing.Point(479, 57);
            this.ctl_entrega_bairro.MaxLength = 60;
            this.ctl_entrega_bairro.Name = "ctl_entrega_bairro";
            this.ctl_entrega_bairro.Size = new System.Drawing.Size(288, 20);
            this.ctl_entrega_bairro.TabIndex = 60;
            // 
            // lbl_entrega_bairro
            // 
            this.lbl_entrega_bairro.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_bairro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_bairro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_bairro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_bairro.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_bairro.Location = new System.Drawing.Point(391, 56);
            this.lbl_entrega_bairro.Name = "lbl_entrega_bairro";
            this.lbl_entrega_bairro.Size = new System.Drawing.Size(82, 20);
            this.lbl_entrega_bairro.TabIndex = 62;
            this.lbl_entrega_bairro.Text = "Bairro";
            this.lbl_entrega_bairro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_logradouro
            // 
            this.ctl_entrega_logradouro.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_logradouro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_logradouro.Location = new System.Drawing.Point(95, 30);
            this.ctl_entrega_logradouro.MaxLength = 60;
            this.ctl_entrega_logradouro.Name = "ctl_entrega_logradouro";
            this.ctl_entrega_logradouro.Size = new System.Drawing.Size(290, 20);
            this.ctl_entrega_logradouro.TabIndex = 59;
            // 
            // lbl_entrega_logradouro
            // 
            this.lbl_entrega_logradouro.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_logradouro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_logradouro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_logradouro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_logradouro.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_logradouro.Location = new System.Drawing.Point(7, 30);
            this.lbl_entrega_logradouro.Name = "lbl_entrega_logradouro";
            this.lbl_entrega_logradouro.Size = new System.Drawing.Size(83, 20);
            this.lbl_entrega_logradouro.TabIndex = 61;
            this.lbl_entrega_logradouro.Text = "Logradouro";
            this.lbl_entrega_logradouro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCidade
            // 
            this.txtCidade.FormattingEnabled = true;
            this.txtCidade.Location = new System.Drawing.Point(479, 6);
            this.txtCidade.Name = "txtCidade";
            this.txtCidade.Size = new System.Drawing.Size(446, 21);
            this.txtCidade.TabIndex = 54;
            this.txtCidade.Leave += new System.EventHandler(this.txtCidade_Leave);
            // 
            // txtEstado
            // 
            this.txtEstado.FormattingEnabled = true;
            this.txtEstado.Location = new System.Drawing.Point(324, 6);
            this.txtEstado.Name = "txtEstado";
            this.txtEstado.Size = new System.Drawing.Size(61, 21);
            this.txtEstado.TabIndex = 53;
            this.txtEstado.Leave += new System.EventHandler(this.txtEstado_Leave);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label15.Location = new System.Drawing.Point(273, 6);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(46, 20);
            this.label15.TabIndex = 58;
            this.label15.Text = "Estado";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buscaCep
            // 
            this.buscaCep.Location = new System.Drawing.Point(175, 6);
            this.buscaCep.Name = "buscaCep";
            this.buscaCep.Size = new System.Drawing.Size(75, 23);
            this.buscaCep.TabIndex = 57;
            this.buscaCep.Text = "Busca Cep";
            this.buscaCep.UseVisualStyleBackColor = true;
            this.buscaCep.Click += new System.EventHandler(this.buscaCep_Click);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label16.Location = new System.Drawing.Point(391, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(82, 20);
            this.label16.TabIndex = 56;
            this.label16.Text = "Cidade";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_cep
            // 
            this.ctl_entrega_cep.Location = new System.Drawing.Point(95, 6);
            this.ctl_entrega_cep.MaxLength = 8;
            this.ctl_entrega_cep.Name = "ctl_entrega_cep";
            this.ctl_entrega_cep.Size = new System.Drawing.Size(65, 20);
            this.ctl_entrega_cep.TabIndex = 52;
            // 
            // lbl_entrega_cep
            // 
            this.lbl_entrega_cep.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_cep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_cep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_cep.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_cep.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_entrega_cep.Location = new System.Drawing.Point(6, 6);
            this.lbl_entrega_cep.Name = "lbl_entrega_cep";
            this.lbl_entrega_cep.Size = new System.Drawing.Size(84, 20);
            this.lbl_entrega_cep.TabIndex = 55;
            this.lbl_entrega_cep.Text = "Cep";
            this.lbl_entrega_cep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabLocalEstoque
            // 
            this.tabLocalEstoque.Controls.Add(this.txtCodProdutoEstoque);
            this.tabLocalEstoque.Controls.Add(this.txtProdutoEstoque);
            this.tabLocalEstoque.Controls.Add(this.gridLocalEstoque);
            this.tabLocalEstoque.Location = new System.Drawing.Point(4, 22);
            this.tabLocalEstoque.Name = "tabLocalEstoque";
            this.tabLocalEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocalEstoque.Size = new System.Drawing.Size(968, 108);
            this.tabLocalEstoque.TabIndex = 3;
            this.tabLocalEstoque.Text = "Estoque Produto";
            this.tabLocalEstoque.UseVisualStyleBackColor = true;
            this.tabLocalEstoque.Leave += new System.EventHandler(this.tabLocalEstoque_Leave);
            // 
            // txtCodProdutoEstoque
            // 
            this.txtCodProdutoEstoque.Enabled = false;
            this.txtCodProdutoEstoque.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodProdutoEstoque.ForeColor = System.Drawing.Color.Red;
            this.txtCodProdutoEstoque.Location = new System.Drawing.Point(8, 6);
            this.txtCodProdutoEstoque.Name = "txtCodProdutoEstoque";
            this.txtCodProdutoEstoque.Size = new System.Drawing.Size(39, 21);
            this.txtCodProdutoEstoque.TabIndex = 4;
            // 
            // txtProdutoEstoque
            // 
            this.txtProdutoEstoque.Enabled = false;
            this.txtProdutoEstoque.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProdutoEstoque.ForeColor = System.Drawing.Color.Red;
            this.txtProdutoEstoque.Location = new System.Drawing.Point(53, 6);
            this.txtProdutoEstoque.Name = "txtProdutoEstoque";
            this.txtProdutoEstoque.Size = new System.Drawing.Size(550, 21);
            this.txtProdutoEstoque.TabIndex = 3;
            // 
            // gridLocalEstoque
            // 
            this.gridLocalEstoque.AllowUserToAddRows = false;
            this.gridLocalEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLocalEstoque.Location = new System.Drawing.Point(8, 31);
            this.gridLocalEstoque.Name = "gridLocalEstoque";
            this.gridLocalEstoque.Size = new System.Drawing.Size(947, 74);
            this.gridLocalEstoque.TabIndex = 0;
            // 
            // ctl_orcamento_item_id
            // 
            this.ctl_orcamento_item_id.Enabled = false;
            this.ctl_orcamento_item_id.Location = new System.Drawing.Point(907, 20);
            this.ctl_orcamento_item_id.Name = "ctl_orcamento_item_id";
            this.ctl_orcamento_item_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_orcamento_item_id.TabIndex = 319;
            this.ctl_orcamento_item_id.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(508, 20);
            this.label1.TabIndex = 329;
            this.label1.Text = "Obs:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Location = new System.Drawing.Point(4, 24);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(508, 19);
            this.ctl_observacao.TabIndex = 6;
            this.ctl_observacao.Text = "";
            this.ctl_observacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtObservacaoItem_KeyDown);
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(1, 24);
            this.ctl_ean.MaxLength = 14;
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(95, 20);
            this.ctl_ean.TabIndex = 0;
            this.ctl_ean.Leave += new System.EventHandler(this.ctl_ean_Leave);
            // 
            // ctl_reservar_estoque
            // 
            this.ctl_reservar_estoque.AutoSize = true;
            this.ctl_reservar_estoque.Location = new System.Drawing.Point(522, 26);
            this.ctl_reservar_estoque.Name = "ctl_reservar_estoque";
            this.ctl_reservar_estoque.Size = new System.Drawing.Size(111, 17);
            this.ctl_reservar_estoque.TabIndex = 328;
            this.ctl_reservar_estoque.Text = "Reservar Estoque";
            this.ctl_reservar_estoque.UseVisualStyleBackColor = true;
            // 
            // txtEstoque
            // 
            this.txtEstoque.CustomFormat = "0:0";
            this.txtEstoque.Enabled = false;
            this.txtEstoque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEstoque.ForeColor = System.Drawing.Color.Red;
            this.txtEstoque.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.txtEstoque.Location = new System.Drawing.Point(463, 24);
            this.txtEstoque.Name = "txtEstoque";
            this.txtEstoque.Size = new System.Drawing.Size(54, 20);
            this.txtEstoque.TabIndex = 3;
            this.txtEstoque.Text = "0,00";
            this.txtEstoque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(463, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 19);
            this.label8.TabIndex = 321;
            this.label8.Text = "Estoque";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbDescontoItem
            // 
            this.gbDescontoItem.Controls.Add(this.txtPerDescAcre);
            this.gbDescontoItem.Controls.Add(this.txtDescAcres);
            this.gbDescontoItem.Controls.Add(this.txtAcrescimo);
            this.gbDescontoItem.Controls.Add(this.txtDesconto);
            this.gbDescontoItem.Location = new System.Drawing.Point(600, 3);
            this.gbDescontoItem.Name = "gbDescontoItem";
            this.gbDescontoItem.Size = new System.Drawing.Size(168, 43);
            this.gbDescontoItem.TabIndex = 5;
            this.gbDescontoItem.TabStop = false;
            // 
            // txtPerDescAcre
            // 
            this.txtPerDescAcre.CustomFormat = "0:0";
            this.txtPerDescAcre.Format = MaskedNumber.MaskedNumberFormat.Decimal5;
            this.txtPerDescAcre.Location = new System.Drawing.Point(92, 1);
            this.txtPerDescAcre.Name = "txtPerDescAcre";
            this.txtPerDescAcre.Size = new System.Drawing.Size(70, 20);
            this.txtPerDescAcre.TabIndex = 6;
            this.txtPerDescAcre.Text = "0,000000";
            this.txtPerDescAcre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPerDescAcre.TextChanged += new System.EventHandler(this.txtPerDescAcre_TextChanged);
            this.txtPerDescAcre.Leave += new System.EventHandler(this.txtPerDescAcre_Leave);
            // 
            // txtDescAcres
            // 
            this.txtDescAcres.CustomFormat = "0:0";
            this.txtDescAcres.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.txtDescAcres.Location = new System.Drawing.Point(92, 23);
            this.txtDescAcres.Name = "txtDescAcres";
            this.txtDescAcres.Size = new System.Drawing.Size(70, 20);
            this.txtDescAcres.TabIndex = 7;
            this.txtDescAcres.Text = "0,00";
            this.txtDescAcres.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDescAcres.Leave += new System.EventHandler(this.txtDescAcres_Leave);
            // 
            // txtAcrescimo
            // 
            this.txtAcrescimo.AutoSize = true;
            this.txtAcrescimo.Location = new System.Drawing.Point(12, 22);
            this.txtAcrescimo.Name = "txtAcrescimo";
            this.txtAcrescimo.Size = new System.Drawing.Size(74, 17);
            this.txtAcrescimo.TabIndex = 1;
            this.txtAcrescimo.Text = "Acréscimo";
            this.txtAcrescimo.UseVisualStyleBackColor = true;
            this.txtAcrescimo.Click += new System.EventHandler(this.txtAcrescimo_Click);
            // 
            // txtDesconto
            // 
            this.txtDesconto.AutoSize = true;
            this.txtDesconto.Checked = true;
            this.txtDesconto.Location = new System.Drawing.Point(12, 6);
            this.txtDesconto.Name = "txtDesconto";
            this.txtDesconto.Size = new System.Drawing.Size(71, 17);
            this.txtDesconto.TabIndex = 0;
            this.txtDesconto.TabStop = true;
            this.txtDesconto.Text = "Desconto";
            this.txtDesconto.UseVisualStyleBackColor = true;
            this.txtDesconto.Click += new System.EventHandler(this.txtDesconto_Click);
            // 
            // ctl_total_item
            // 
            this.ctl_total_item.CustomFormat = "0:0";
            this.ctl_total_item.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_total_item.Location = new System.Drawing.Point(815, 24);
            this.ctl_total_item.Name = "ctl_total_item";
            this.ctl_total_item.ReadOnly = true;
            this.ctl_total_item.Size = new System.Drawing.Size(87, 20);
            this.ctl_total_item.TabIndex = 8;
            this.ctl_total_item.Text = "0,00";
            this.ctl_total_item.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_total_item.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_total_item_KeyDown);
            // 
            // lbl_total_item2
            // 
            this.lbl_total_item2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_total_item2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_total_item2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_total_item2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_item2.ForeColor = System.Drawing.Color.Black;
            this.lbl_total_item2.Location = new System.Drawing.Point(815, 4);
            this.lbl_total_item2.Name = "lbl_total_item2";
            this.lbl_total_item2.Size = new System.Drawing.Size(87, 19);
            this.lbl_total_item2.TabIndex = 312;
            this.lbl_total_item2.Text = "Total";
            this.lbl_total_item2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.Decimal4;
            this.ctl_quantidade.Location = new System.Drawing.Point(416, 24);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(45, 20);
            this.ctl_quantidade.TabIndex = 2;
            this.ctl_quantidade.Text = "1,0000";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.TextChanged += new System.EventHandler(this.ctl_quantidade_TextChanged);
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuantidade_KeyDown);
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.BackColor = System.Drawing.Color.Transparent;
            this.lbl_quantidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade.Location = new System.Drawing.Point(416, 3);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(45, 19);
            this.lbl_quantidade.TabIndex = 309;
            this.lbl_quantidade.Text = "Qtde.";
            this.lbl_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_preco_vendido
            // 
            this.ctl_preco_vendido.CustomFormat = "0:0";
            this.ctl_preco_vendido.Enabled = false;
            this.ctl_preco_vendido.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_preco_vendido.Location = new System.Drawing.Point(525, 25);
            this.ctl_preco_vendido.Name = "ctl_preco_vendido";
            this.ctl_preco_vendido.Size = new System.Drawing.Size(66, 20);
            this.ctl_preco_vendido.TabIndex = 4;
            this.ctl_preco_vendido.Text = "0,00";
            this.ctl_preco_vendido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_vendido.TextChanged += new System.EventHandler(this.ctl_preco_vendido_TextChanged);
            this.ctl_preco_vendido.Leave += new System.EventHandler(this.txtPrecoVendido_Leave);
            // 
            // lbl_preco_vendido
            // 
            this.lbl_preco_vendido.BackColor = System.Drawing.Color.Transparent;
            this.lbl_preco_vendido.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_vendido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_vendido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_vendido.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_vendido.Location = new System.Drawing.Point(525, 3);
            this.lbl_preco_vendido.Name = "lbl_preco_vendido";
            this.lbl_preco_vendido.Size = new System.Drawing.Size(66, 19);
            this.lbl_preco_vendido.TabIndex = 307;
            this.lbl_preco_vendido.Text = "Pr. Venda";
            this.lbl_preco_vendido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduto
            // 
            this.txtProduto.ForeColor = System.Drawing.Color.Black;
            this.txtProduto.Location = new System.Drawing.Point(103, 24);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new System.Drawing.Size(312, 20);
            this.txtProduto.TabIndex = 1;
            this.txtProduto.TextChanged += new System.EventHandler(this.txtProduto_TextChanged);
            this.txtProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduto_KeyDown);
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(97, 33);
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(39, 20);
            this.ctl_produto_id.TabIndex = 1;
            this.ctl_produto_id.Visible = false;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.txtCodProduto_TextChanged);
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.Color.Transparent;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_produto_id.Location = new System.Drawing.Point(2, 3);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(413, 20);
            this.lbl_produto_id.TabIndex = 129;
            this.lbl_produto_id.Text = "Produto               ( F11 - Selecionar Local de Estoque)";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridOrcamentoItem
            // 
            this.gridOrcamentoItem.AllowUserToAddRows = false;
            this.gridOrcamentoItem.AllowUserToDeleteRows = false;
            this.gridOrcamentoItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridOrcamentoItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridOrcamentoItem.ContextMenuStrip = this.contextMenuStrip1;
            this.gridOrcamentoItem.Location = new System.Drawing.Point(12, 215);
            this.gridOrcamentoItem.Name = "gridOrcamentoItem";
            this.gridOrcamentoItem.Size = new System.Drawing.Size(971, 258);
            this.gridOrcamentoItem.TabIndex = 13;
            this.gridOrcamentoItem.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridOrcamentoItem_CellDoubleClick);
            this.gridOrcamentoItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridOrcamentoItem_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAssociarProduto,
            this.localEstoqueToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(148, 48);
            // 
            // tsmAssociarProduto
            // 
            this.tsmAssociarProduto.Name = "tsmAssociarProduto";
            this.tsmAssociarProduto.Size = new System.Drawing.Size(147, 22);
            this.tsmAssociarProduto.Text = "Excluir Ítem";
            this.tsmAssociarProduto.Click += new System.EventHandler(this.tsmAssociarProduto_Click);
            // 
            // localEstoqueToolStripMenuItem
            // 
            this.localEstoqueToolStripMenuItem.Name = "localEstoqueToolStripMenuItem";
            this.localEstoqueToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.localEstoqueToolStripMenuItem.Text = "Local Estoque";
            this.localEstoqueToolStripMenuItem.Click += new System.EventHandler(this.localEstoqueToolStripMenuItem_Click);
            // 
            // lbl_descontos
            // 
            this.lbl_descontos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_descontos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descontos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descontos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descontos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descontos.ForeColor = System.Drawing.Color.Black;
            this.lbl_descontos.Location = new System.Drawing.Point(620, 7);
            this.lbl_descontos.Name = "lbl_descontos";
            this.lbl_descontos.Size = new System.Drawing.Size(155, 23);
            this.lbl_descontos.TabIndex = 215;
            this.lbl_descontos.Text = "Descontos";
            this.lbl_descontos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_descontos.Click += new System.EventHandler(this.lbl_descontos_Click);
            // 
            // lbl_subtotal
            // 
            this.lbl_subtotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_subtotal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_subtotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_subtotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_subtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_subtotal.ForeColor = System.Drawing.Color.Black;
            this.lbl_subtotal.Location = new System.Drawing.Point(496, 7);
            this.lbl_subtotal.Name = "lbl_subtotal";
            this.lbl_subtotal.Size = new System.Drawing.Size(103, 23);
            this.lbl_subtotal.TabIndex = 214;
            this.lbl_subtotal.Text = "SUB TOTAL";
            this.lbl_subtotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_total_orcamento
            // 
            this.lbl_total_orcamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_total_orcamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_total_orcamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_total_orcamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_total_orcamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_orcamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_total_orcamento.Location = new System.Drawing.Point(857, 7);
            this.lbl_total_orcamento.Name = "lbl_total_orcamento";
            this.lbl_total_orcamento.Size = new System.Drawing.Size(119, 24);
            this.lbl_total_orcamento.TabIndex = 213;
            this.lbl_total_orcamento.Text = "TOTAL R$";
            this.lbl_total_orcamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_acrescimos
            // 
            this.lbl_acrescimos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_acrescimos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_acrescimos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_acrescimos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_acrescimos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_acrescimos.ForeColor = System.Drawing.Color.Black;
            this.lbl_acrescimos.Location = new System.Drawing.Point(783, 7);
            this.lbl_acrescimos.Name = "lbl_acrescimos";
            this.lbl_acrescimos.Size = new System.Drawing.Size(68, 23);
            this.lbl_acrescimos.TabIndex = 217;
            this.lbl_acrescimos.Text = "Acrésc.";
            this.lbl_acrescimos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_peso
            // 
            this.lbl_peso.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_peso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_peso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_peso.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_peso.ForeColor = System.Drawing.Color.Black;
            this.lbl_peso.Location = new System.Drawing.Point(105, 9);
            this.lbl_peso.Name = "lbl_peso";
            this.lbl_peso.Size = new System.Drawing.Size(61, 19);
            this.lbl_peso.TabIndex = 219;
            this.lbl_peso.Text = "Peso";
            this.lbl_peso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalRegistro
            // 
            this.lblTotalRegistro.AutoSize = true;
            this.lblTotalRegistro.BackColor = System.Drawing.SystemColors.Control;
            this.lblTotalRegistro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistro.Location = new System.Drawing.Point(80, 34);
            this.lblTotalRegistro.Name = "lblTotalRegistro";
            this.lblTotalRegistro.Size = new System.Drawing.Size(14, 13);
            this.lblTotalRegistro.TabIndex = 242;
            this.lblTotalRegistro.Text = "0";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editarOrcçamentoToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(174, 26);
            // 
            // editarOrcçamentoToolStripMenuItem
            // 
            this.editarOrcçamentoToolStripMenuItem.Name = "editarOrcçamentoToolStripMenuItem";
            this.editarOrcçamentoToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.editarOrcçamentoToolStripMenuItem.Text = "Editar Orcçamento";
            this.editarOrcçamentoToolStripMenuItem.Click += new System.EventHandler(this.editarOrcçamentoToolStripMenuItem_Click);
            // 
            // btnExcluirItem
            // 
            this.btnExcluirItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExcluirItem.Image = ((System.Drawing.Image)(resources.GetObject("btnExcluirItem.Image")));
            this.btnExcluirItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExcluirItem.Location = new System.Drawing.Point(685, 74);
            this.btnExcluirItem.Name = "btnExcluirItem";
            this.btnExcluirItem.Size = new System.Drawing.Size(91, 40);
            this.btnExcluirItem.TabIndex = 311;
            this.btnExcluirItem.TabStop = false;
            this.btnExcluirItem.Text = "Excluir Item";
            this.btnExcluirItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExcluirItem.UseVisualStyleBackColor = true;
            this.btnExcluirItem.Click += new System.EventHandler(this.btnExcluirItem_Click);
            // 
            // btnNovoItem
            // 
            this.btnNovoItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNovoItem.Image = ((System.Drawing.Image)(resources.GetObject("btnNovoItem.Image")));
            this.btnNovoItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNovoItem.Location = new System.Drawing.Point(594, 74);
            this.btnNovoItem.Name = "btnNovoItem";
            this.btnNovoItem.Size = new System.Drawing.Size(91, 40);
            this.btnNovoItem.TabIndex = 310;
            this.btnNovoItem.TabStop = false;
            this.btnNovoItem.Text = "Novo Item";
            this.btnNovoItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNovoItem.UseVisualStyleBackColor = true;
            this.btnNovoItem.Click += new System.EventHandler(this.btnNovoItem_Click);
            // 
            // ctl_pecentual_desconto
            // 
            this.ctl_pecentual_desconto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_pecentual_desconto.CustomFormat = "0:0";
            this.ctl_pecentual_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_pecentual_desconto.Format = MaskedNumber.MaskedNumberFormat.Decimal5;
            this.ctl_pecentual_desconto.Location = new System.Drawing.Point(620, 33);
            this.ctl_pecentual_desconto.Name = "ctl_pecentual_desconto";
            this.ctl_pecentual_desconto.Size = new System.Drawing.Size(78, 23);
            this.ctl_pecentual_desconto.TabIndex = 12;
            this.ctl_pecentual_desconto.Text = "0,000000";
            this.ctl_pecentual_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_pecentual_desconto.TextChanged += new System.EventHandler(this.ctl_pecentual_desconto_TextChanged);
            this.ctl_pecentual_desconto.Leave += new System.EventHandler(this.ctl_pecentual_desconto_Leave);
            // 
            // ctl_peso
            // 
            this.ctl_peso.CustomFormat = "0:0";
            this.ctl_peso.Format = MaskedNumberFormat.Decimal4;
            this.ctl_peso.Location = new System.Drawing.Point(105, 31);
            this.ctl_peso.Name = "ctl_peso";
            this.ctl_peso.ReadOnly = true;
            this.ctl_peso.Size = new System.Drawing.Size(61, 20);
            this.ctl_peso.TabIndex = 10;
            this.ctl_peso.Text = "0,0000";
            this.ctl_peso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_acrescimos
            // 
            this.ctl_acrescimos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_acrescimos.CustomFormat = "0:0";
            this.ctl_acrescimos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_acrescimos.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_acrescimos.Location = new System.Drawing.Point(783, 33);
            this.ctl_acrescimos.Name = "ctl_acrescimos";
            this.ctl_acrescimos.Size = new System.Drawing.Size(68, 23);
            this.ctl_acrescimos.TabIndex = 14;
            this.ctl_acrescimos.Text = "0,00";
            this.ctl_acrescimos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_acrescimos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_acrescimos_KeyDown);
            // 
            // ctl_descontos
            // 
            this.ctl_descontos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_descontos.CustomFormat = "0:0";
            this.ctl_descontos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_descontos.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_descontos.Location = new System.Drawing.Point(701, 33);
            this.ctl_descontos.Name = "ctl_descontos";
            this.ctl_descontos.Size = new System.Drawing.Size(74, 23);
            this.ctl_descontos.TabIndex = 13;
            this.ctl_descontos.Text = "0,00";
            this.ctl_descontos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_descontos.TextChanged += new System.EventHandler(this.ctl_descontos_TextChanged);
            this.ctl_descontos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_descontos_KeyDown);
            this.ctl_descontos.Leave += new System.EventHandler(this.ctl_descontos_Leave);
            // 
            // ctl_subtotal
            // 
            this.ctl_subtotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_subtotal.CustomFormat = "0:0";
            this.ctl_subtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_subtotal.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_subtotal.Location = new System.Drawing.Point(496, 33);
            this.ctl_subtotal.Name = "ctl_subtotal";
            this.ctl_subtotal.ReadOnly = true;
            this.ctl_subtotal.Size = new System.Drawing.Size(103, 26);
            this.ctl_subtotal.TabIndex = 11;
            this.ctl_subtotal.Text = "0,00";
            this.ctl_subtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_total_orcamento
            // 
            this.ctl_total_orcamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_total_orcamento.CustomFormat = "0:0";
            this.ctl_total_orcamento.Enabled = false;
            this.ctl_total_orcamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_orcamento.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_total_orcamento.Location = new System.Drawing.Point(857, 34);
            this.ctl_total_orcamento.Name = "ctl_total_orcamento";
            this.ctl_total_orcamento.ReadOnly = true;
            this.ctl_total_orcamento.Size = new System.Drawing.Size(119, 26);
            this.ctl_total_orcamento.TabIndex = 15;
            this.ctl_total_orcamento.Text = "0,00";
            this.ctl_total_orcamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(13, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 19);
            this.label2.TabIndex = 312;
            this.label2.Text = "Qte de Itens";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimir.Location = new System.Drawing.Point(495, 73);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(93, 40);
            this.btnImprimir.TabIndex = 313;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click_1);
            // 
            // tabLancamentoItem
            // 
            this.tabLancamentoItem.Controls.Add(this.tabPageLancamento1);
            this.tabLancamentoItem.Controls.Add(this.tabLocaldeEstoque);
            this.tabLancamentoItem.Controls.Add(this.tabPageLancamento2);
            this.tabLancamentoItem.Location = new System.Drawing.Point(10, 138);
            this.tabLancamentoItem.Name = "tabLancamentoItem";
            this.tabLancamentoItem.SelectedIndex = 0;
            this.tabLancamentoItem.Size = new System.Drawing.Size(973, 75);
            this.tabLancamentoItem.TabIndex = 14;
            // 
            // tabPageLancamento1
            // 
            this.tabPageLancamento1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tabPageLancamento1.Controls.Add(this.ctl_orcamento_item_id);
            this.tabPageLancamento1.Controls.Add(this.ctl_ean);
            this.tabPageLancamento1.Controls.Add(this.ctl_total_item);
            this.tabPageLancamento1.Controls.Add(this.gbDescontoItem);
            this.tabPageLancamento1.Controls.Add(this.lbl_total_item2);
            this.tabPageLancamento1.Controls.Add(this.label8);
            this.tabPageLancamento1.Controls.Add(this.lbl_produto_id);
            this.tabPageLancamento1.Controls.Add(this.ctl_produto_id);
            this.tabPageLancamento1.Controls.Add(this.txtEstoque);
            this.tabPageLancamento1.Controls.Add(this.txtProduto);
            this.tabPageLancamento1.Controls.Add(this.ctl_quantidade);
            this.tabPageLancamento1.Controls.Add(this.ctl_preco_vendido);
            this.tabPageLancamento1.Controls.Add(this.lbl_quantidade);
            this.tabPageLancamento1.Controls.Add(this.lbl_preco_vendido);
            this.tabPageLancamento1.Location = new System.Drawing.Point(4, 22);
            this.tabPageLancamento1.Name = "tabPageLancamento1";
            this.tabPageLancamento1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLancamento1.Size = new System.Drawing.Size(965, 49);
            this.tabPageLancamento1.TabIndex = 0;
            this.tabPageLancamento1.Text = "Lançamento";
            // 
            // tabLocaldeEstoque
            // 
            this.tabLocaldeEstoque.Controls.Add(this.txtLocalEstoque);
            this.tabLocaldeEstoque.Controls.Add(this.label11);
            this.tabLocaldeEstoque.Location = new System.Drawing.Point(4, 22);
            this.tabLocaldeEstoque.Name = "tabLocaldeEstoque";
            this.tabLocaldeEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocaldeEstoque.Size = new System.Drawing.Size(965, 49);
            this.tabLocaldeEstoque.TabIndex = 2;
            this.tabLocaldeEstoque.Text = "Local de Estoque";
            this.tabLocaldeEstoque.UseVisualStyleBackColor = true;
            // 
            // txtLocalEstoque
            // 
            this.txtLocalEstoque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoque.FormattingEnabled = true;
            this.txtLocalEstoque.Location = new System.Drawing.Point(143, 6);
            this.txtLocalEstoque.Name = "txtLocalEstoque";
            this.txtLocalEstoque.Size = new System.Drawing.Size(458, 21);
            this.txtLocalEstoque.TabIndex = 197;
            this.txtLocalEstoque.SelectedIndexChanged += new System.EventHandler(this.txtLocalEstoque_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(11, 7);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(126, 20);
            this.label11.TabIndex = 198;
            this.label11.Text = "Local Estoque p/Venda:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageLancamento2
            // 
            this.tabPageLancamento2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tabPageLancamento2.Controls.Add(this.label1);
            this.tabPageLancamento2.Controls.Add(this.ctl_reservar_estoque);
            this.tabPageLancamento2.Controls.Add(this.ctl_observacao);
            this.tabPageLancamento2.Location = new System.Drawing.Point(4, 22);
            this.tabPageLancamento2.Name = "tabPageLancamento2";
            this.tabPageLancamento2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLancamento2.Size = new System.Drawing.Size(965, 49);
            this.tabPageLancamento2.TabIndex = 1;
            this.tabPageLancamento2.Text = "Observações";
            // 
            // lbl_unidade_medida
            // 
            this.lbl_unidade_medida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_unidade_medida.AutoSize = true;
            this.lbl_unidade_medida.ForeColor = System.Drawing.Color.Blue;
            this.lbl_unidade_medida.Location = new System.Drawing.Point(453, 18);
            this.lbl_unidade_medida.Name = "lbl_unidade_medida";
            this.lbl_unidade_medida.Size = new System.Drawing.Size(16, 13);
            this.lbl_unidade_medida.TabIndex = 336;
            this.lbl_unidade_medida.Text = "...";
            this.lbl_unidade_medida.Visible = false;
            // 
            // btnImportarColetor
            // 
            this.btnImportarColetor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportarColetor.Image = global::PDV.Properties.Resources.wizard;
            this.btnImportarColetor.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnImportarColetor.Location = new System.Drawing.Point(782, 74);
            this.btnImportarColetor.Name = "btnImportarColetor";
            this.btnImportarColetor.Size = new System.Drawing.Size(89, 40);
            this.btnImportarColetor.TabIndex = 338;
            this.btnImportarColetor.Text = "Coletor";
            this.btnImportarColetor.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnImportarColetor.UseVisualStyleBackColor = true;
            this.btnImportarColetor.Click += new System.EventHandler(this.btnImportarColetor_Click);
            // 
            // FrmOrcamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 615);
            this.Controls.Add(this.tabLancamentoItem);
            this.Controls.Add(this.gridOrcamentoItem);
            this.Controls.Add(this.Dados);
            this.Name = "FrmOrcamentoDetalhe";
            this.Text = "Orçamento";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrcamentoDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmOrcamentoDetalhe_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOrcamentoDetalhe_KeyDown);
            this.Controls.SetChildIndex(this.Dados, 0);
            this.Controls.SetChildIndex(this.gridOrcamentoItem, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.tabLancamentoItem, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Dados.ResumeLayout(false);
            this.tabDadosOrcamento.ResumeLayout(false);
            this.tabDadosOrcamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbInformacao.ResumeLayout(false);
            this.tabDadosEntrega.ResumeLayout(false);
            this.tabDadosEntrega.PerformLayout();
            this.tabLocalEstoque.ResumeLayout(false);
            this.tabLocalEstoque.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocalEstoque)).EndInit();
            this.gbDescontoItem.ResumeLayout(false);
            this.gbDescontoItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrcamentoItem)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabLancamentoItem.ResumeLayout(false);
            this.tabPageLancamento1.ResumeLayout(false);
            this.tabPageLancamento1.PerformLayout();
            this.tabLocaldeEstoque.ResumeLayout(false);
            this.tabPageLancamento2.ResumeLayout(false);
            this.tabPageLancamento2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
