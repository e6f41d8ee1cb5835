namespace PDV
{
    partial class FrmPreVendaDetalhe
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreVendaDetalhe));
            this.gridPreVendaItem = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmAssociarProduto = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.txtObservacaoItem = new System.Windows.Forms.RichTextBox();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.ctl_entrega = new System.Windows.Forms.ComboBox();
            this.txtPrecoVenda = new MaskedNumber.MaskedNumber();
            this.txtEstoque = new MaskedNumber.MaskedNumber();
            this.ctl_pre_venda_item_id = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPerDescAcre = new MaskedNumber.MaskedNumber();
            this.txtDescAcres = new MaskedNumber.MaskedNumber();
            this.txtAcrescimo = new System.Windows.Forms.RadioButton();
            this.txtDesconto = new System.Windows.Forms.RadioButton();
            this.ctl_total_item = new MaskedNumber.MaskedNumber();
            this.lbl_total_item2 = new System.Windows.Forms.Label();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.label26 = new System.Windows.Forms.Label();
            this.ctl_preco_venda = new MaskedNumber.MaskedNumber();
            this.lbl_preco_venda = new System.Windows.Forms.Label();
            this.txtProduto = new System.Windows.Forms.TextBox();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPrecoCusto = new MaskedNumber.MaskedNumber();
            this.label33 = new System.Windows.Forms.Label();
            this.Dados = new System.Windows.Forms.TabControl();
            this.tabDadosPreVenda = new System.Windows.Forms.TabPage();
            this.label29 = new System.Windows.Forms.Label();
            this.ctl_entrega_domicilio = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.ctl_romaneio_id = new System.Windows.Forms.TextBox();
            this.ctl_operacao_presencial = new System.Windows.Forms.CheckBox();
            this.ctl_natureza_operacao = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.tabLancamentoItem = new System.Windows.Forms.TabControl();
            this.tabPageLancamento1 = new System.Windows.Forms.TabPage();
            this.label30 = new System.Windows.Forms.Label();
            this.lbl_unidade_medida = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.ctl_tipo_entrega = new System.Windows.Forms.TextBox();
            this.gbDescontoItem = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tabLocalEstoqueLancamento = new System.Windows.Forms.TabPage();
            this.txtLocalEstoque = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tabResevarEstoque = new System.Windows.Forms.TabPage();
            this.ctl_reservar_estoque = new System.Windows.Forms.CheckBox();
            this.tabPageLancamento2 = new System.Windows.Forms.TabPage();
            this.ctl_pre_venda_id2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_nf_saida_id = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_tipo_documento_fiscal_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_documento_fiscal_id = new System.Windows.Forms.Label();
            this.lbl_codigo_pre_venda = new System.Windows.Forms.Label();
            this.ctl_codigo_pre_venda = new System.Windows.Forms.TextBox();
            this.lblSituacaoPreVenda = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.ctl_tipo_venda_id = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_venda_id = new System.Windows.Forms.Label();
            this.gbInformacao = new System.Windows.Forms.GroupBox();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.lbl_data_emissao = new System.Windows.Forms.Label();
            this.ctl_data_emissao = new System.Windows.Forms.MaskedTextBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.lbl_vendedor_id = new System.Windows.Forms.Label();
            this.txtPessoa = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.ctl_pre_venda_id = new System.Windows.Forms.TextBox();
            this.lbl_pre_venda_id = new System.Windows.Forms.Label();
            this.tabFormaPagamento = new System.Windows.Forms.TabPage();
            this.FormaPagamento = new System.Windows.Forms.TabControl();
            this.tabForma = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTroco = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtRestante = new MaskedNumber.MaskedNumber();
            this.txtTotal = new MaskedNumber.MaskedNumber();
            this.txtTotalPagar = new MaskedNumber.MaskedNumber();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.gridPreVendaPagamento = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.btnConfirmarPagamento = new System.Windows.Forms.Button();
            this.txtValorPago = new MaskedNumber.MaskedNumber();
            this.ctl_forma_pagamento_id = new System.Windows.Forms.ComboBox();
            this.lblForma1 = new System.Windows.Forms.Label();
            this.tabFatura = new System.Windows.Forms.TabPage();
            this.btnImprimirCarne = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.ctl_centro_receita = new System.Windows.Forms.ComboBox();
            this.lbl_data_vencimento = new System.Windows.Forms.Label();
            this.ctl_data_vencimento = new System.Windows.Forms.MaskedTextBox();
            this.ctl_repetir_dia = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.ctl_prazo = new System.Windows.Forms.TextBox();
            this.txtValorFatura = new MaskedNumber.MaskedNumber();
            this.gridFatura = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.excluirFaturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGerar = new System.Windows.Forms.Button();
            this.txtQuantidadeParcelas = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCondicaoPagamento = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.tabChequeProrio = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNumeroCheque = new System.Windows.Forms.TextBox();
            this.txtCondicaoCheque = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtCodBanco = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.txtValorCheque = new MaskedNumber.MaskedNumber();
            this.txtQuantidadeCheque = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.txtAgencia = new System.Windows.Forms.TextBox();
            this.txtContaEmitente = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.txtEmitente = new System.Windows.Forms.TextBox();
            this.txtBanco = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.txtCodEmitente = new System.Windows.Forms.TextBox();
            this.gridCheque = new System.Windows.Forms.DataGridView();
            this.btnLimparCheques = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.tabDadosEntrega = new System.Windows.Forms.TabPage();
            this.ctl_razao_social = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.ctl_entrega_email = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.ctl_entrega_telefone = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.ctl_cpfcnpj = new System.Windows.Forms.TextBox();
            this.lbl_cpfcnpj = new System.Windows.Forms.Label();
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
            this.label17 = new System.Windows.Forms.Label();
            this.tabLocalEstoque = new System.Windows.Forms.TabPage();
            this.labelNomeEmpresa = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnPesquisarEstoque = new System.Windows.Forms.Button();
            this.gridLocalEstoque = new System.Windows.Forms.DataGridView();
            this.ctl_peso = new MaskedNumber.MaskedNumber();
            this.ctl_acrescimos = new MaskedNumber.MaskedNumber();
            this.ctl_descontos = new MaskedNumber.MaskedNumber();
            this.ctl_subtotal = new MaskedNumber.MaskedNumber();
            this.lblTotalRegistro = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editarPréVendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNovoItem = new System.Windows.Forms.Button();
            this.btnExcluirItem = new System.Windows.Forms.Button();
            this.ctl_total_pre_venda = new MaskedNumber.MaskedNumber();
            this.ctl_pecentual_desconto = new MaskedNumber.MaskedNumber();
            this.btnGerar55 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_peso = new System.Windows.Forms.Label();
            this.lbl_acrescimos = new System.Windows.Forms.Label();
            this.lbl_descontos = new System.Windows.Forms.Label();
            this.lbl_total_orcamento = new System.Windows.Forms.Label();
            this.lbl_subtotal = new System.Windows.Forms.Label();
            this.btnCancelarVenda = new System.Windows.Forms.Button();
            this.gbCartaoFidelidade = new System.Windows.Forms.GroupBox();
            this.ctl_cartao_fidelidade_pontos = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.ctl_saldo_cartao_fidelidade = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ctl_saldo_vale_credito = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnGerarEntrega = new System.Windows.Forms.Button();
            this.btnImportarColetor = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVendaItem)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.Dados.SuspendLayout();
            this.tabDadosPreVenda.SuspendLayout();
            this.tabLancamentoItem.SuspendLayout();
            this.tabPageLancamento1.SuspendLayout();
            this.gbDescontoItem.SuspendLayout();
            this.tabLocalEstoqueLancamento.SuspendLayout();
            this.tabResevarEstoque.SuspendLayout();
            this.tabPageLancamento2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbInformacao.SuspendLayout();
            this.tabFormaPagamento.SuspendLayout();
            this.FormaPagamento.SuspendLayout();
            this.tabForma.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVendaPagamento)).BeginInit();
            this.tabFatura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFatura)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            this.tabChequeProrio.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCheque)).BeginInit();
            this.tabDadosEntrega.SuspendLayout();
            this.tabLocalEstoque.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocalEstoque)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.gbCartaoFidelidade.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnPesquisar.Location = new System.Drawing.Point(152, 59);
            this.btnPesquisar.Size = new System.Drawing.Size(69, 40);
            this.btnPesquisar.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnNovo.Location = new System.Drawing.Point(4, 59);
            this.btnNovo.Size = new System.Drawing.Size(69, 40);
            this.btnNovo.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSalvar.Location = new System.Drawing.Point(78, 59);
            this.btnSalvar.Size = new System.Drawing.Size(69, 40);
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.ContextMenuStrip = this.contextMenuStrip2;
            this.panel1.Controls.Add(this.btnImportarColetor);
            this.panel1.Controls.Add(this.btnGerarEntrega);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.gbCartaoFidelidade);
            this.panel1.Controls.Add(this.btnCancelarVenda);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lbl_peso);
            this.panel1.Controls.Add(this.lbl_acrescimos);
            this.panel1.Controls.Add(this.lbl_descontos);
            this.panel1.Controls.Add(this.lbl_total_orcamento);
            this.panel1.Controls.Add(this.lbl_subtotal);
            this.panel1.Controls.Add(this.btnGerar55);
            this.panel1.Controls.Add(this.ctl_pecentual_desconto);
            this.panel1.Controls.Add(this.btnExcluirItem);
            this.panel1.Controls.Add(this.btnNovoItem);
            this.panel1.Controls.Add(this.lblTotalRegistro);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.ctl_peso);
            this.panel1.Controls.Add(this.ctl_acrescimos);
            this.panel1.Controls.Add(this.ctl_descontos);
            this.panel1.Controls.Add(this.ctl_total_pre_venda);
            this.panel1.Controls.Add(this.ctl_subtotal);
            this.panel1.Location = new System.Drawing.Point(1, 476);
            this.panel1.Size = new System.Drawing.Size(981, 103);
            this.panel1.Controls.SetChildIndex(this.ctl_subtotal, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_total_pre_venda, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_descontos, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_acrescimos, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_peso, 0);
            this.panel1.Controls.SetChildIndex(this.button1, 0);
            this.panel1.Controls.SetChildIndex(this.lblTotalRegistro, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovoItem, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluirItem, 0);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.ctl_pecentual_desconto, 0);
            this.panel1.Controls.SetChildIndex(this.btnGerar55, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_subtotal, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_total_orcamento, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_descontos, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_acrescimos, 0);
            this.panel1.Controls.SetChildIndex(this.lbl_peso, 0);
            this.panel1.Controls.SetChildIndex(this.label4, 0);
            this.panel1.Controls.SetChildIndex(this.btnCancelarVenda, 0);
            this.panel1.Controls.SetChildIndex(this.gbCartaoFidelidade, 0);
            this.panel1.Controls.SetChildIndex(this.label13, 0);
            this.panel1.Controls.SetChildIndex(this.btnGerarEntrega, 0);
            this.panel1.Controls.SetChildIndex(this.btnImportarColetor, 0);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSair.Location = new System.Drawing.Point(912, 59);
            this.btnSair.Size = new System.Drawing.Size(69, 40);
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // btnExcluir
            // 
            this.btnExcluir.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnExcluir.Location = new System.Drawing.Point(226, 59);
            this.btnExcluir.Size = new System.Drawing.Size(69, 40);
            this.btnExcluir.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnAuditoria.Location = new System.Drawing.Point(374, 59);
            this.btnAuditoria.Size = new System.Drawing.Size(69, 40);
            this.btnAuditoria.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // gridPreVendaItem
            // 
            this.gridPreVendaItem.AllowUserToAddRows = false;
            this.gridPreVendaItem.AllowUserToDeleteRows = false;
            this.gridPreVendaItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPreVendaItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreVendaItem.ContextMenuStrip = this.contextMenuStrip1;
            this.gridPreVendaItem.Location = new System.Drawing.Point(3, 213);
            this.gridPreVendaItem.Name = "gridPreVendaItem";
            this.gridPreVendaItem.Size = new System.Drawing.Size(978, 257);
            this.gridPreVendaItem.TabIndex = 13;
            this.gridPreVendaItem.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPreVendaItem_CellDoubleClick);
            this.gridPreVendaItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPreVendaItem_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAssociarProduto});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 26);
            // 
            // tsmAssociarProduto
            // 
            this.tsmAssociarProduto.Name = "tsmAssociarProduto";
            this.tsmAssociarProduto.Size = new System.Drawing.Size(136, 22);
            this.tsmAssociarProduto.Text = "Excluir Ítem";
            this.tsmAssociarProduto.Click += new System.EventHandler(this.tsmAssociarProduto_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(2, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(903, 22);
            this.label2.TabIndex = 334;
            this.label2.Text = "Obs:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtObservacaoItem
            // 
            this.txtObservacaoItem.Location = new System.Drawing.Point(0, 28);
            this.txtObservacaoItem.Name = "txtObservacaoItem";
            this.txtObservacaoItem.Size = new System.Drawing.Size(905, 19);
            this.txtObservacaoItem.TabIndex = 18;
            this.txtObservacaoItem.Text = "";
            this.txtObservacaoItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtObservacaoItem_KeyDown);
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(2, 25);
            this.ctl_ean.MaxLength = 14;
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(95, 20);
            this.ctl_ean.TabIndex = 9;
            this.ctl_ean.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_KeyDown);
            this.ctl_ean.Leave += new System.EventHandler(this.ctl_ean_Leave);
            // 
            // ctl_entrega
            // 
            this.ctl_entrega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_entrega.Enabled = false;
            this.ctl_entrega.FormattingEnabled = true;
            this.ctl_entrega.Items.AddRange(new object[] {
            "Entrega Imediata",
            "Retirar no Local",
            "Entrega a Domicílio"});
            this.ctl_entrega.Location = new System.Drawing.Point(528, 0);
            this.ctl_entrega.Name = "ctl_entrega";
            this.ctl_entrega.Size = new System.Drawing.Size(180, 21);
            this.ctl_entrega.TabIndex = 333;
            this.ctl_entrega.Visible = false;
            // 
            // txtPrecoVenda
            // 
            this.txtPrecoVenda.CustomFormat = "0:0";
            this.txtPrecoVenda.Enabled = false;
            this.txtPrecoVenda.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtPrecoVenda.Location = new System.Drawing.Point(873, 17);
            this.txtPrecoVenda.Name = "txtPrecoVenda";
            this.txtPrecoVenda.Size = new System.Drawing.Size(75, 20);
            this.txtPrecoVenda.TabIndex = 4;
            this.txtPrecoVenda.Text = "0,00";
            this.txtPrecoVenda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecoVenda.Visible = false;
            // 
            // txtEstoque
            // 
            this.txtEstoque.CustomFormat = "0:0";
            this.txtEstoque.Enabled = false;
            this.txtEstoque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEstoque.ForeColor = System.Drawing.Color.Red;
            this.txtEstoque.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtEstoque.Location = new System.Drawing.Point(566, 24);
            this.txtEstoque.Name = "txtEstoque";
            this.txtEstoque.Size = new System.Drawing.Size(49, 20);
            this.txtEstoque.TabIndex = 13;
            this.txtEstoque.Text = "0,00";
            this.txtEstoque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_pre_venda_item_id
            // 
            this.ctl_pre_venda_item_id.Enabled = false;
            this.ctl_pre_venda_item_id.Location = new System.Drawing.Point(914, 4);
            this.ctl_pre_venda_item_id.Name = "ctl_pre_venda_item_id";
            this.ctl_pre_venda_item_id.Size = new System.Drawing.Size(37, 20);
            this.ctl_pre_venda_item_id.TabIndex = 319;
            this.ctl_pre_venda_item_id.Visible = false;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(566, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 19);
            this.label8.TabIndex = 321;
            this.label8.Text = "Estoque";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPerDescAcre
            // 
            this.txtPerDescAcre.CustomFormat = "0:0";
            this.txtPerDescAcre.Format = MaskedNumber.MaskedNumberFormat.DecimalSeparation;
            this.txtPerDescAcre.Location = new System.Drawing.Point(98, 1);
            this.txtPerDescAcre.Name = "txtPerDescAcre";
            this.txtPerDescAcre.Size = new System.Drawing.Size(66, 20);
            this.txtPerDescAcre.TabIndex = 15;
            this.txtPerDescAcre.Text = "0,000000";
            this.txtPerDescAcre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPerDescAcre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPerDescAcre_KeyDown);
            this.txtPerDescAcre.Leave += new System.EventHandler(this.txtPerDescAcre_Leave);
            // 
            // txtDescAcres
            // 
            this.txtDescAcres.CustomFormat = "0:0";
            this.txtDescAcres.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtDescAcres.Location = new System.Drawing.Point(98, 21);
            this.txtDescAcres.Name = "txtDescAcres";
            this.txtDescAcres.Size = new System.Drawing.Size(66, 20);
            this.txtDescAcres.TabIndex = 16;
            this.txtDescAcres.Text = "0,00";
            this.txtDescAcres.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDescAcres.Leave += new System.EventHandler(this.txtDescAcres_Leave);
            // 
            // txtAcrescimo
            // 
            this.txtAcrescimo.AutoSize = true;
            this.txtAcrescimo.Location = new System.Drawing.Point(21, 18);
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
            this.txtDesconto.Location = new System.Drawing.Point(21, 2);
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
            this.ctl_total_item.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_total_item.Location = new System.Drawing.Point(859, 25);
            this.ctl_total_item.Name = "ctl_total_item";
            this.ctl_total_item.ReadOnly = true;
            this.ctl_total_item.Size = new System.Drawing.Size(87, 20);
            this.ctl_total_item.TabIndex = 17;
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
            this.lbl_total_item2.Location = new System.Drawing.Point(859, 4);
            this.lbl_total_item2.Name = "lbl_total_item2";
            this.lbl_total_item2.Size = new System.Drawing.Size(87, 19);
            this.lbl_total_item2.TabIndex = 312;
            this.lbl_total_item2.Text = "Total";
            this.lbl_total_item2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.Average;
            this.ctl_quantidade.Location = new System.Drawing.Point(507, 24);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(55, 20);
            this.ctl_quantidade.TabIndex = 12;
            this.ctl_quantidade.Text = "1,0000";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
            this.ctl_quantidade.Leave += new System.EventHandler(this.txtQuantidade_Leave);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(508, 4);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(54, 19);
            this.label26.TabIndex = 309;
            this.label26.Text = "Quant.";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.CustomFormat = "0:0";
            this.ctl_preco_venda.Enabled = false;
            this.ctl_preco_venda.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_preco_venda.Location = new System.Drawing.Point(621, 24);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.Size = new System.Drawing.Size(66, 20);
            this.ctl_preco_venda.TabIndex = 14;
            this.ctl_preco_venda.Text = "0,00";
            this.ctl_preco_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_venda.Leave += new System.EventHandler(this.txtPrecoVendido_Leave);
            // 
            // lbl_preco_venda
            // 
            this.lbl_preco_venda.BackColor = System.Drawing.Color.Transparent;
            this.lbl_preco_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_venda.Location = new System.Drawing.Point(621, 4);
            this.lbl_preco_venda.Name = "lbl_preco_venda";
            this.lbl_preco_venda.Size = new System.Drawing.Size(66, 19);
            this.lbl_preco_venda.TabIndex = 307;
            this.lbl_preco_venda.Text = "Pr. Venda";
            this.lbl_preco_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProduto
            // 
            this.txtProduto.ForeColor = System.Drawing.Color.Black;
            this.txtProduto.Location = new System.Drawing.Point(103, 25);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new System.Drawing.Size(347, 20);
            this.txtProduto.TabIndex = 10;
            this.txtProduto.TextChanged += new System.EventHandler(this.txtProduto_TextChanged);
            this.txtProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtProduto_KeyDown);
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.Location = new System.Drawing.Point(3, 3);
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
            this.lbl_produto_id.Location = new System.Drawing.Point(3, 4);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(447, 20);
            this.lbl_produto_id.TabIndex = 129;
            this.lbl_produto_id.Text = "Produto        -                      (F11 - Selecionar Local de Estoque)";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(832, 547);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 19);
            this.label3.TabIndex = 305;
            this.label3.Text = "Preço Venda";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Visible = false;
            // 
            // txtPrecoCusto
            // 
            this.txtPrecoCusto.CustomFormat = "0:0";
            this.txtPrecoCusto.Enabled = false;
            this.txtPrecoCusto.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtPrecoCusto.Location = new System.Drawing.Point(746, 547);
            this.txtPrecoCusto.Name = "txtPrecoCusto";
            this.txtPrecoCusto.Size = new System.Drawing.Size(75, 20);
            this.txtPrecoCusto.TabIndex = 3;
            this.txtPrecoCusto.Text = "0,00";
            this.txtPrecoCusto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecoCusto.Visible = false;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label33.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(655, 548);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(85, 19);
            this.label33.TabIndex = 303;
            this.label33.Text = "Preço Custo";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label33.Visible = false;
            // 
            // Dados
            // 
            this.Dados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Dados.Controls.Add(this.tabDadosPreVenda);
            this.Dados.Controls.Add(this.tabFormaPagamento);
            this.Dados.Controls.Add(this.tabDadosEntrega);
            this.Dados.Controls.Add(this.tabLocalEstoque);
            this.Dados.Location = new System.Drawing.Point(5, 2);
            this.Dados.Name = "Dados";
            this.Dados.SelectedIndex = 0;
            this.Dados.Size = new System.Drawing.Size(976, 214);
            this.Dados.TabIndex = 0;
            this.Dados.TabStop = false;
            // 
            // tabDadosPreVenda
            // 
            this.tabDadosPreVenda.Controls.Add(this.label29);
            this.tabDadosPreVenda.Controls.Add(this.ctl_entrega_domicilio);
            this.tabDadosPreVenda.Controls.Add(this.label22);
            this.tabDadosPreVenda.Controls.Add(this.ctl_romaneio_id);
            this.tabDadosPreVenda.Controls.Add(this.ctl_operacao_presencial);
            this.tabDadosPreVenda.Controls.Add(this.ctl_natureza_operacao);
            this.tabDadosPreVenda.Controls.Add(this.label21);
            this.tabDadosPreVenda.Controls.Add(this.button4);
            this.tabDadosPreVenda.Controls.Add(this.tabLancamentoItem);
            this.tabDadosPreVenda.Controls.Add(this.ctl_pre_venda_id2);
            this.tabDadosPreVenda.Controls.Add(this.label1);
            this.tabDadosPreVenda.Controls.Add(this.ctl_nf_saida_id);
            this.tabDadosPreVenda.Controls.Add(this.pictureBox2);
            this.tabDadosPreVenda.Controls.Add(this.ctl_tipo_documento_fiscal_id);
            this.tabDadosPreVenda.Controls.Add(this.lbl_tipo_documento_fiscal_id);
            this.tabDadosPreVenda.Controls.Add(this.lbl_codigo_pre_venda);
            this.tabDadosPreVenda.Controls.Add(this.ctl_codigo_pre_venda);
            this.tabDadosPreVenda.Controls.Add(this.lblSituacaoPreVenda);
            this.tabDadosPreVenda.Controls.Add(this.label49);
            this.tabDadosPreVenda.Controls.Add(this.ctl_tipo_venda_id);
            this.tabDadosPreVenda.Controls.Add(this.lbl_tipo_venda_id);
            this.tabDadosPreVenda.Controls.Add(this.gbInformacao);
            this.tabDadosPreVenda.Controls.Add(this.txtVendedor);
            this.tabDadosPreVenda.Controls.Add(this.lbl_data_emissao);
            this.tabDadosPreVenda.Controls.Add(this.ctl_data_emissao);
            this.tabDadosPreVenda.Controls.Add(this.ctl_vendedor_id);
            this.tabDadosPreVenda.Controls.Add(this.lbl_vendedor_id);
            this.tabDadosPreVenda.Controls.Add(this.txtPessoa);
            this.tabDadosPreVenda.Controls.Add(this.ctl_pessoa_id);
            this.tabDadosPreVenda.Controls.Add(this.lbl_pessoa_id);
            this.tabDadosPreVenda.Controls.Add(this.ctl_pre_venda_id);
            this.tabDadosPreVenda.Controls.Add(this.lbl_pre_venda_id);
            this.tabDadosPreVenda.Location = new System.Drawing.Point(4, 22);
            this.tabDadosPreVenda.Name = "tabDadosPreVenda";
            this.tabDadosPreVenda.Padding = new System.Windows.Forms.Padding(3);
            this.tabDadosPreVenda.Size = new System.Drawing.Size(968, 188);
            this.tabDadosPreVenda.TabIndex = 0;
            this.tabDadosPreVenda.Text = "Dados da Pré Venda";
            this.tabDadosPreVenda.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(396, 60);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(73, 20);
            this.label29.TabIndex = 1630;
            this.label29.Text = "Entrega";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_entrega_domicilio
            // 
            this.ctl_entrega_domicilio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_entrega_domicilio.FormattingEnabled = true;
            this.ctl_entrega_domicilio.Items.AddRange(new object[] {
            "Imediata",
            "Retirar",
            "Domicílio"});
            this.ctl_entrega_domicilio.Location = new System.Drawing.Point(396, 83);
            this.ctl_entrega_domicilio.Name = "ctl_entrega_domicilio";
            this.ctl_entrega_domicilio.Size = new System.Drawing.Size(73, 21);
            this.ctl_entrega_domicilio.TabIndex = 1629;
            this.ctl_entrega_domicilio.SelectedIndexChanged += new System.EventHandler(this.ctl_entrega_domicilio_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(842, 12);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(43, 20);
            this.label22.TabIndex = 1628;
            this.label22.Text = "Rom.";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_romaneio_id
            // 
            this.ctl_romaneio_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_romaneio_id.Location = new System.Drawing.Point(842, 35);
            this.ctl_romaneio_id.Name = "ctl_romaneio_id";
            this.ctl_romaneio_id.ReadOnly = true;
            this.ctl_romaneio_id.Size = new System.Drawing.Size(43, 20);
            this.ctl_romaneio_id.TabIndex = 1627;
            this.ctl_romaneio_id.TabStop = false;
            // 
            // ctl_operacao_presencial
            // 
            this.ctl_operacao_presencial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_operacao_presencial.AutoSize = true;
            this.ctl_operacao_presencial.Checked = true;
            this.ctl_operacao_presencial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctl_operacao_presencial.Location = new System.Drawing.Point(904, 60);
            this.ctl_operacao_presencial.Name = "ctl_operacao_presencial";
            this.ctl_operacao_presencial.Size = new System.Drawing.Size(67, 17);
            this.ctl_operacao_presencial.TabIndex = 1626;
            this.ctl_operacao_presencial.Text = "Op.Pres.";
            this.ctl_operacao_presencial.UseVisualStyleBackColor = true;
            // 
            // ctl_natureza_operacao
            // 
            this.ctl_natureza_operacao.FormattingEnabled = true;
            this.ctl_natureza_operacao.Location = new System.Drawing.Point(219, 83);
            this.ctl_natureza_operacao.Name = "ctl_natureza_operacao";
            this.ctl_natureza_operacao.Size = new System.Drawing.Size(171, 21);
            this.ctl_natureza_operacao.TabIndex = 1570;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(218, 60);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(172, 20);
            this.label21.TabIndex = 1569;
            this.label21.Text = "Operação";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button4
            // 
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(949, 36);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(13, 16);
            this.button4.TabIndex = 306;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabLancamentoItem
            // 
            this.tabLancamentoItem.Controls.Add(this.tabPageLancamento1);
            this.tabLancamentoItem.Controls.Add(this.tabLocalEstoqueLancamento);
            this.tabLancamentoItem.Controls.Add(this.tabResevarEstoque);
            this.tabLancamentoItem.Controls.Add(this.tabPageLancamento2);
            this.tabLancamentoItem.Location = new System.Drawing.Point(3, 110);
            this.tabLancamentoItem.Name = "tabLancamentoItem";
            this.tabLancamentoItem.SelectedIndex = 0;
            this.tabLancamentoItem.Size = new System.Drawing.Size(973, 77);
            this.tabLancamentoItem.TabIndex = 1568;
            // 
            // tabPageLancamento1
            // 
            this.tabPageLancamento1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tabPageLancamento1.Controls.Add(this.label30);
            this.tabPageLancamento1.Controls.Add(this.lbl_unidade_medida);
            this.tabPageLancamento1.Controls.Add(this.label28);
            this.tabPageLancamento1.Controls.Add(this.ctl_entrega);
            this.tabPageLancamento1.Controls.Add(this.ctl_tipo_entrega);
            this.tabPageLancamento1.Controls.Add(this.ctl_produto_id);
            this.tabPageLancamento1.Controls.Add(this.lbl_produto_id);
            this.tabPageLancamento1.Controls.Add(this.ctl_ean);
            this.tabPageLancamento1.Controls.Add(this.txtProduto);
            this.tabPageLancamento1.Controls.Add(this.lbl_preco_venda);
            this.tabPageLancamento1.Controls.Add(this.ctl_preco_venda);
            this.tabPageLancamento1.Controls.Add(this.label26);
            this.tabPageLancamento1.Controls.Add(this.ctl_quantidade);
            this.tabPageLancamento1.Controls.Add(this.lbl_total_item2);
            this.tabPageLancamento1.Controls.Add(this.ctl_total_item);
            this.tabPageLancamento1.Controls.Add(this.txtEstoque);
            this.tabPageLancamento1.Controls.Add(this.gbDescontoItem);
            this.tabPageLancamento1.Controls.Add(this.label8);
            this.tabPageLancamento1.Location = new System.Drawing.Point(4, 22);
            this.tabPageLancamento1.Name = "tabPageLancamento1";
            this.tabPageLancamento1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLancamento1.Size = new System.Drawing.Size(965, 51);
            this.tabPageLancamento1.TabIndex = 0;
            this.tabPageLancamento1.Text = "Lançamento";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(454, 4);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(25, 19);
            this.label30.TabIndex = 335;
            this.label30.Text = "Un";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_unidade_medida
            // 
            this.lbl_unidade_medida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_unidade_medida.AutoSize = true;
            this.lbl_unidade_medida.BackColor = System.Drawing.Color.White;
            this.lbl_unidade_medida.ForeColor = System.Drawing.Color.Black;
            this.lbl_unidade_medida.Location = new System.Drawing.Point(456, 27);
            this.lbl_unidade_medida.Name = "lbl_unidade_medida";
            this.lbl_unidade_medida.Padding = new System.Windows.Forms.Padding(1);
            this.lbl_unidade_medida.Size = new System.Drawing.Size(25, 15);
            this.lbl_unidade_medida.TabIndex = 335;
            this.lbl_unidade_medida.Text = "UN";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(485, 4);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(25, 19);
            this.label28.TabIndex = 334;
            this.label28.Text = "Ent";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_entrega
            // 
            this.ctl_tipo_entrega.ForeColor = System.Drawing.Color.Black;
            this.ctl_tipo_entrega.Location = new System.Drawing.Point(485, 24);
            this.ctl_tipo_entrega.Name = "ctl_tipo_entrega";
            this.ctl_tipo_entrega.Size = new System.Drawing.Size(22, 20);
            this.ctl_tipo_entrega.TabIndex = 12;
            this.ctl_tipo_entrega.Text = "I";
            this.ctl_tipo_entrega.TextChanged += new System.EventHandler(this.ctl_tipo_entrega_TextChanged);
            this.ctl_tipo_entrega.Enter += new System.EventHandler(this.ctl_tipo_entrega_Enter);
            this.ctl_tipo_entrega.Leave += new System.EventHandler(this.ctl_tipo_entrega_Leave);
            // 
            // gbDescontoItem
            // 
            this.gbDescontoItem.Controls.Add(this.label20);
            this.gbDescontoItem.Controls.Add(this.txtPerDescAcre);
            this.gbDescontoItem.Controls.Add(this.txtDescAcres);
            this.gbDescontoItem.Controls.Add(this.txtAcrescimo);
            this.gbDescontoItem.Controls.Add(this.txtDesconto);
            this.gbDescontoItem.Location = new System.Drawing.Point(672, 4);
            this.gbDescontoItem.Name = "gbDescontoItem";
            this.gbDescontoItem.Size = new System.Drawing.Size(181, 41);
            this.gbDescontoItem.TabIndex = 15;
            this.gbDescontoItem.TabStop = false;
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(167, 2);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(15, 13);
            this.label20.TabIndex = 335;
            this.label20.Text = "%";
            // 
            // tabLocalEstoqueLancamento
            // 
            this.tabLocalEstoqueLancamento.Controls.Add(this.txtLocalEstoque);
            this.tabLocalEstoqueLancamento.Controls.Add(this.label11);
            this.tabLocalEstoqueLancamento.Location = new System.Drawing.Point(4, 22);
            this.tabLocalEstoqueLancamento.Name = "tabLocalEstoqueLancamento";
            this.tabLocalEstoqueLancamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocalEstoqueLancamento.Size = new System.Drawing.Size(965, 51);
            this.tabLocalEstoqueLancamento.TabIndex = 2;
            this.tabLocalEstoqueLancamento.Text = "Local de Estoque";
            this.tabLocalEstoqueLancamento.UseVisualStyleBackColor = true;
            // 
            // txtLocalEstoque
            // 
            this.txtLocalEstoque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoque.FormattingEnabled = true;
            this.txtLocalEstoque.Location = new System.Drawing.Point(141, 15);
            this.txtLocalEstoque.Name = "txtLocalEstoque";
            this.txtLocalEstoque.Size = new System.Drawing.Size(458, 21);
            this.txtLocalEstoque.TabIndex = 195;
            this.txtLocalEstoque.SelectedIndexChanged += new System.EventHandler(this.txtLocalEstoque_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(9, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(126, 20);
            this.label11.TabIndex = 196;
            this.label11.Text = "Local Estoque p/Venda:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabResevarEstoque
            // 
            this.tabResevarEstoque.Controls.Add(this.ctl_reservar_estoque);
            this.tabResevarEstoque.Location = new System.Drawing.Point(4, 22);
            this.tabResevarEstoque.Name = "tabResevarEstoque";
            this.tabResevarEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabResevarEstoque.Size = new System.Drawing.Size(965, 51);
            this.tabResevarEstoque.TabIndex = 4;
            this.tabResevarEstoque.Text = "Reservar Estoque";
            this.tabResevarEstoque.UseVisualStyleBackColor = true;
            // 
            // ctl_reservar_estoque
            // 
            this.ctl_reservar_estoque.AutoSize = true;
            this.ctl_reservar_estoque.Location = new System.Drawing.Point(6, 19);
            this.ctl_reservar_estoque.Name = "ctl_reservar_estoque";
            this.ctl_reservar_estoque.Size = new System.Drawing.Size(111, 17);
            this.ctl_reservar_estoque.TabIndex = 329;
            this.ctl_reservar_estoque.Text = "Reservar Estoque";
            this.ctl_reservar_estoque.UseVisualStyleBackColor = true;
            // 
            // tabPageLancamento2
            // 
            this.tabPageLancamento2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tabPageLancamento2.Controls.Add(this.ctl_pre_venda_item_id);
            this.tabPageLancamento2.Controls.Add(this.txtPrecoVenda);
            this.tabPageLancamento2.Controls.Add(this.txtObservacaoItem);
            this.tabPageLancamento2.Controls.Add(this.label2);
            this.tabPageLancamento2.Location = new System.Drawing.Point(4, 22);
            this.tabPageLancamento2.Name = "tabPageLancamento2";
            this.tabPageLancamento2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLancamento2.Size = new System.Drawing.Size(965, 51);
            this.tabPageLancamento2.TabIndex = 1;
            this.tabPageLancamento2.Text = "Observações";
            // 
            // ctl_pre_venda_id2
            // 
            this.ctl_pre_venda_id2.Location = new System.Drawing.Point(6, 34);
            this.ctl_pre_venda_id2.Name = "ctl_pre_venda_id2";
            this.ctl_pre_venda_id2.Size = new System.Drawing.Size(63, 20);
            this.ctl_pre_venda_id2.TabIndex = 1567;
            this.ctl_pre_venda_id2.Visible = false;
            this.ctl_pre_venda_id2.Leave += new System.EventHandler(this.ctl_pre_venda_id2_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(891, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 20);
            this.label1.TabIndex = 1566;
            this.label1.Text = "Nf. Saída";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nf_saida_id
            // 
            this.ctl_nf_saida_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_nf_saida_id.Enabled = false;
            this.ctl_nf_saida_id.Location = new System.Drawing.Point(891, 35);
            this.ctl_nf_saida_id.Name = "ctl_nf_saida_id";
            this.ctl_nf_saida_id.ReadOnly = true;
            this.ctl_nf_saida_id.Size = new System.Drawing.Size(55, 20);
            this.ctl_nf_saida_id.TabIndex = 1565;
            this.ctl_nf_saida_id.TabStop = false;
            this.ctl_nf_saida_id.TextChanged += new System.EventHandler(this.ctl_nf_saida_id_TextChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(75, 35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 17);
            this.pictureBox2.TabIndex = 1564;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // ctl_tipo_documento_fiscal_id
            // 
            this.ctl_tipo_documento_fiscal_id.FormattingEnabled = true;
            this.ctl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(144, 83);
            this.ctl_tipo_documento_fiscal_id.Name = "ctl_tipo_documento_fiscal_id";
            this.ctl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(69, 21);
            this.ctl_tipo_documento_fiscal_id.TabIndex = 6;
            this.ctl_tipo_documento_fiscal_id.SelectedIndexChanged += new System.EventHandler(this.ctl_tipo_documento_fiscal_id_SelectedIndexChanged);
            // 
            // lbl_tipo_documento_fiscal_id
            // 
            this.lbl_tipo_documento_fiscal_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_documento_fiscal_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_documento_fiscal_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_documento_fiscal_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_documento_fiscal_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_documento_fiscal_id.Location = new System.Drawing.Point(144, 60);
            this.lbl_tipo_documento_fiscal_id.Name = "lbl_tipo_documento_fiscal_id";
            this.lbl_tipo_documento_fiscal_id.Size = new System.Drawing.Size(69, 20);
            this.lbl_tipo_documento_fiscal_id.TabIndex = 335;
            this.lbl_tipo_documento_fiscal_id.Text = "Modelo NF";
            this.lbl_tipo_documento_fiscal_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_codigo_pre_venda
            // 
            this.lbl_codigo_pre_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_codigo_pre_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_codigo_pre_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_codigo_pre_venda.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_codigo_pre_venda.Location = new System.Drawing.Point(173, 12);
            this.lbl_codigo_pre_venda.Name = "lbl_codigo_pre_venda";
            this.lbl_codigo_pre_venda.Size = new System.Drawing.Size(80, 20);
            this.lbl_codigo_pre_venda.TabIndex = 333;
            this.lbl_codigo_pre_venda.Text = "Cód. Rápido";
            this.lbl_codigo_pre_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_codigo_pre_venda
            // 
            this.ctl_codigo_pre_venda.Location = new System.Drawing.Point(173, 35);
            this.ctl_codigo_pre_venda.Name = "ctl_codigo_pre_venda";
            this.ctl_codigo_pre_venda.Size = new System.Drawing.Size(80, 20);
            this.ctl_codigo_pre_venda.TabIndex = 0;
            this.ctl_codigo_pre_venda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_codigo_pre_venda_KeyDown);
            // 
            // lblSituacaoPreVenda
            // 
            this.lblSituacaoPreVenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSituacaoPreVenda.AutoSize = true;
            this.lblSituacaoPreVenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSituacaoPreVenda.ForeColor = System.Drawing.Color.Red;
            this.lblSituacaoPreVenda.Location = new System.Drawing.Point(909, 98);
            this.lblSituacaoPreVenda.Name = "lblSituacaoPreVenda";
            this.lblSituacaoPreVenda.Size = new System.Drawing.Size(44, 13);
            this.lblSituacaoPreVenda.TabIndex = 329;
            this.lblSituacaoPreVenda.Text = "Aberto";
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(910, 83);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(55, 13);
            this.label49.TabIndex = 328;
            this.label49.Text = "Situação: ";
            // 
            // ctl_tipo_venda_id
            // 
            this.ctl_tipo_venda_id.FormattingEnabled = true;
            this.ctl_tipo_venda_id.Location = new System.Drawing.Point(3, 83);
            this.ctl_tipo_venda_id.Name = "ctl_tipo_venda_id";
            this.ctl_tipo_venda_id.Size = new System.Drawing.Size(136, 21);
            this.ctl_tipo_venda_id.TabIndex = 5;
            this.ctl_tipo_venda_id.SelectedIndexChanged += new System.EventHandler(this.ctl_tipo_venda_id_SelectedIndexChanged);
            // 
            // lbl_tipo_venda_id
            // 
            this.lbl_tipo_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_venda_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_venda_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_venda_id.Location = new System.Drawing.Point(3, 60);
            this.lbl_tipo_venda_id.Name = "lbl_tipo_venda_id";
            this.lbl_tipo_venda_id.Size = new System.Drawing.Size(136, 20);
            this.lbl_tipo_venda_id.TabIndex = 321;
            this.lbl_tipo_venda_id.Text = "Tipo de Venda";
            this.lbl_tipo_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbInformacao
            // 
            this.gbInformacao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInformacao.Controls.Add(this.ctl_observacao);
            this.gbInformacao.Location = new System.Drawing.Point(472, 56);
            this.gbInformacao.Name = "gbInformacao";
            this.gbInformacao.Size = new System.Drawing.Size(429, 55);
            this.gbInformacao.TabIndex = 7;
            this.gbInformacao.TabStop = false;
            this.gbInformacao.Text = "Observação";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_observacao.Location = new System.Drawing.Point(3, 16);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(423, 36);
            this.ctl_observacao.TabIndex = 8;
            this.ctl_observacao.Text = "";
            this.ctl_observacao.Leave += new System.EventHandler(this.ctl_observacao_Leave);
            // 
            // txtVendedor
            // 
            this.txtVendedor.ForeColor = System.Drawing.Color.Black;
            this.txtVendedor.Location = new System.Drawing.Point(309, 35);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(222, 20);
            this.txtVendedor.TabIndex = 2;
            this.txtVendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVendedor_KeyDown);
            // 
            // lbl_data_emissao
            // 
            this.lbl_data_emissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_emissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_emissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_emissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_emissao.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_emissao.Location = new System.Drawing.Point(100, 12);
            this.lbl_data_emissao.Name = "lbl_data_emissao";
            this.lbl_data_emissao.Size = new System.Drawing.Size(69, 20);
            this.lbl_data_emissao.TabIndex = 129;
            this.lbl_data_emissao.Text = "Emissão";
            this.lbl_data_emissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_emissao
            // 
            this.ctl_data_emissao.Location = new System.Drawing.Point(100, 34);
            this.ctl_data_emissao.Mask = "00/00/0000";
            this.ctl_data_emissao.Name = "ctl_data_emissao";
            this.ctl_data_emissao.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_emissao.TabIndex = 0;
            this.ctl_data_emissao.TabStop = false;
            this.ctl_data_emissao.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(259, 35);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(44, 20);
            this.ctl_vendedor_id.TabIndex = 1;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.txtCodVendedor_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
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
            this.lbl_vendedor_id.Location = new System.Drawing.Point(259, 12);
            this.lbl_vendedor_id.Name = "lbl_vendedor_id";
            this.lbl_vendedor_id.Size = new System.Drawing.Size(272, 20);
            this.lbl_vendedor_id.TabIndex = 125;
            this.lbl_vendedor_id.Text = "Vendedor";
            this.lbl_vendedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPessoa
            // 
            this.txtPessoa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPessoa.ForeColor = System.Drawing.Color.Black;
            this.txtPessoa.Location = new System.Drawing.Point(588, 35);
            this.txtPessoa.Name = "txtPessoa";
            this.txtPessoa.Size = new System.Drawing.Size(253, 20);
            this.txtPessoa.TabIndex = 4;
            this.txtPessoa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPessoa_KeyDown);
            this.txtPessoa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPessoa_KeyPress);
            this.txtPessoa.Leave += new System.EventHandler(this.txtPessoa_Leave);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(535, 35);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id.TabIndex = 3;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.txtCodPessoa_TextChanged);
            this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            this.ctl_pessoa_id.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ctl_pessoa_id_KeyUp);
            this.ctl_pessoa_id.Leave += new System.EventHandler(this.ctl_pessoa_id_Leave);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pessoa_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(535, 12);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(306, 20);
            this.lbl_pessoa_id.TabIndex = 120;
            this.lbl_pessoa_id.Text = "Cliente";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_pre_venda_id
            // 
            this.ctl_pre_venda_id.Enabled = false;
            this.ctl_pre_venda_id.Location = new System.Drawing.Point(6, 35);
            this.ctl_pre_venda_id.Name = "ctl_pre_venda_id";
            this.ctl_pre_venda_id.Size = new System.Drawing.Size(63, 20);
            this.ctl_pre_venda_id.TabIndex = 0;
            this.ctl_pre_venda_id.TextChanged += new System.EventHandler(this.ctl_pre_venda_id_TextChanged);
            this.ctl_pre_venda_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pre_venda_id_KeyPress);
            // 
            // lbl_pre_venda_id
            // 
            this.lbl_pre_venda_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pre_venda_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pre_venda_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pre_venda_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_pre_venda_id.Location = new System.Drawing.Point(3, 12);
            this.lbl_pre_venda_id.Name = "lbl_pre_venda_id";
            this.lbl_pre_venda_id.Size = new System.Drawing.Size(88, 20);
            this.lbl_pre_venda_id.TabIndex = 119;
            this.lbl_pre_venda_id.Text = "Id. Pré Venda";
            this.lbl_pre_venda_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabFormaPagamento
            // 
            this.tabFormaPagamento.Controls.Add(this.FormaPagamento);
            this.tabFormaPagamento.Controls.Add(this.label32);
            this.tabFormaPagamento.Location = new System.Drawing.Point(4, 22);
            this.tabFormaPagamento.Name = "tabFormaPagamento";
            this.tabFormaPagamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabFormaPagamento.Size = new System.Drawing.Size(968, 188);
            this.tabFormaPagamento.TabIndex = 5;
            this.tabFormaPagamento.Text = "Dados do Pagamento";
            this.tabFormaPagamento.UseVisualStyleBackColor = true;
            this.tabFormaPagamento.Enter += new System.EventHandler(this.tabDadosPagamento_Enter);
            // 
            // FormaPagamento
            // 
            this.FormaPagamento.Controls.Add(this.tabForma);
            this.FormaPagamento.Controls.Add(this.tabFatura);
            this.FormaPagamento.Controls.Add(this.tabChequeProrio);
            this.FormaPagamento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FormaPagamento.Location = new System.Drawing.Point(3, 3);
            this.FormaPagamento.Name = "FormaPagamento";
            this.FormaPagamento.SelectedIndex = 0;
            this.FormaPagamento.Size = new System.Drawing.Size(962, 182);
            this.FormaPagamento.TabIndex = 188;
            // 
            // tabForma
            // 
            this.tabForma.Controls.Add(this.label5);
            this.tabForma.Controls.Add(this.lblTroco);
            this.tabForma.Controls.Add(this.groupBox3);
            this.tabForma.Controls.Add(this.gridPreVendaPagamento);
            this.tabForma.Controls.Add(this.label6);
            this.tabForma.Controls.Add(this.btnConfirmarPagamento);
            this.tabForma.Controls.Add(this.txtValorPago);
            this.tabForma.Controls.Add(this.ctl_forma_pagamento_id);
            this.tabForma.Controls.Add(this.lblForma1);
            this.tabForma.Location = new System.Drawing.Point(4, 22);
            this.tabForma.Name = "tabForma";
            this.tabForma.Padding = new System.Windows.Forms.Padding(3);
            this.tabForma.Size = new System.Drawing.Size(954, 156);
            this.tabForma.TabIndex = 0;
            this.tabForma.Text = "Forma de Pagamento";
            this.tabForma.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(420, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 20);
            this.label5.TabIndex = 195;
            this.label5.Text = "Troco :";
            // 
            // lblTroco
            // 
            this.lblTroco.BackColor = System.Drawing.Color.Transparent;
            this.lblTroco.Font = new System.Drawing.Font("Tahoma", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTroco.ForeColor = System.Drawing.Color.Red;
            this.lblTroco.Location = new System.Drawing.Point(415, 51);
            this.lblTroco.Name = "lblTroco";
            this.lblTroco.Size = new System.Drawing.Size(132, 40);
            this.lblTroco.TabIndex = 194;
            this.lblTroco.Text = "0.00";
            this.lblTroco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtRestante);
            this.groupBox3.Controls.Add(this.txtTotal);
            this.groupBox3.Controls.Add(this.txtTotalPagar);
            this.groupBox3.Controls.Add(this.label75);
            this.groupBox3.Controls.Add(this.label74);
            this.groupBox3.Controls.Add(this.label73);
            this.groupBox3.Location = new System.Drawing.Point(553, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 134);
            this.groupBox3.TabIndex = 182;
            this.groupBox3.TabStop = false;
            // 
            // txtRestante
            // 
            this.txtRestante.CustomFormat = "0:0";
            this.txtRestante.Enabled = false;
            this.txtRestante.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRestante.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtRestante.Location = new System.Drawing.Point(100, 81);
            this.txtRestante.Name = "txtRestante";
            this.txtRestante.Size = new System.Drawing.Size(134, 26);
            this.txtRestante.TabIndex = 147;
            this.txtRestante.Text = "0,00";
            this.txtRestante.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotal
            // 
            this.txtTotal.CustomFormat = "0:0";
            this.txtTotal.Enabled = false;
            this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtTotal.Location = new System.Drawing.Point(100, 49);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(134, 26);
            this.txtTotal.TabIndex = 146;
            this.txtTotal.Text = "0,00";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            // 
            // txtTotalPagar
            // 
            this.txtTotalPagar.CustomFormat = "0:0";
            this.txtTotalPagar.Enabled = false;
            this.txtTotalPagar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPagar.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtTotalPagar.Location = new System.Drawing.Point(100, 12);
            this.txtTotalPagar.Name = "txtTotalPagar";
            this.txtTotalPagar.Size = new System.Drawing.Size(134, 26);
            this.txtTotalPagar.TabIndex = 145;
            this.txtTotalPagar.Text = "0,00";
            this.txtTotalPagar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label75
            // 
            this.label75.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label75.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label75.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label75.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label75.ForeColor = System.Drawing.Color.Black;
            this.label75.Location = new System.Drawing.Point(6, 86);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(88, 20);
            this.label75.TabIndex = 144;
            this.label75.Text = "Restante";
            this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label74
            // 
            this.label74.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label74.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label74.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.ForeColor = System.Drawing.Color.Black;
            this.label74.Location = new System.Drawing.Point(6, 49);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(88, 20);
            this.label74.TabIndex = 143;
            this.label74.Text = "Total Pago";
            this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label73
            // 
            this.label73.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label73.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label73.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.ForeColor = System.Drawing.Color.Black;
            this.label73.Location = new System.Drawing.Point(6, 16);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(88, 20);
            this.label73.TabIndex = 142;
            this.label73.Text = "Total a pagar";
            this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridPreVendaPagamento
            // 
            this.gridPreVendaPagamento.AllowUserToAddRows = false;
            this.gridPreVendaPagamento.AllowUserToDeleteRows = false;
            this.gridPreVendaPagamento.AllowUserToResizeColumns = false;
            this.gridPreVendaPagamento.AllowUserToResizeRows = false;
            this.gridPreVendaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreVendaPagamento.Location = new System.Drawing.Point(10, 29);
            this.gridPreVendaPagamento.Name = "gridPreVendaPagamento";
            this.gridPreVendaPagamento.Size = new System.Drawing.Size(399, 105);
            this.gridPreVendaPagamento.TabIndex = 157;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(415, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 156;
            this.label6.Text = "F3 - REFAZER";
            // 
            // btnConfirmarPagamento
            // 
            this.btnConfirmarPagamento.Location = new System.Drawing.Point(415, 95);
            this.btnConfirmarPagamento.Name = "btnConfirmarPagamento";
            this.btnConfirmarPagamento.Size = new System.Drawing.Size(117, 23);
            this.btnConfirmarPagamento.TabIndex = 153;
            this.btnConfirmarPagamento.Text = "Confirmar Pagamento";
            this.btnConfirmarPagamento.UseVisualStyleBackColor = true;
            this.btnConfirmarPagamento.Visible = false;
            // 
            // txtValorPago
            // 
            this.txtValorPago.CustomFormat = "0:0";
            this.txtValorPago.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtValorPago.Location = new System.Drawing.Point(335, 6);
            this.txtValorPago.Name = "txtValorPago";
            this.txtValorPago.Size = new System.Drawing.Size(74, 20);
            this.txtValorPago.TabIndex = 149;
            this.txtValorPago.Text = "0,00";
            this.txtValorPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorPago.TextChanged += new System.EventHandler(this.txtValorPago_TextChanged);
            this.txtValorPago.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValorPago_KeyDown);
            // 
            // ctl_forma_pagamento_id
            // 
            this.ctl_forma_pagamento_id.FormattingEnabled = true;
            this.ctl_forma_pagamento_id.Location = new System.Drawing.Point(85, 6);
            this.ctl_forma_pagamento_id.Name = "ctl_forma_pagamento_id";
            this.ctl_forma_pagamento_id.Size = new System.Drawing.Size(244, 21);
            this.ctl_forma_pagamento_id.TabIndex = 142;
            // 
            // lblForma1
            // 
            this.lblForma1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblForma1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblForma1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblForma1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblForma1.ForeColor = System.Drawing.Color.Black;
            this.lblForma1.Location = new System.Drawing.Point(10, 6);
            this.lblForma1.Name = "lblForma1";
            this.lblForma1.Size = new System.Drawing.Size(69, 20);
            this.lblForma1.TabIndex = 141;
            this.lblForma1.Text = "Forma Pgto.";
            this.lblForma1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabFatura
            // 
            this.tabFatura.Controls.Add(this.btnImprimirCarne);
            this.tabFatura.Controls.Add(this.label24);
            this.tabFatura.Controls.Add(this.ctl_centro_receita);
            this.tabFatura.Controls.Add(this.lbl_data_vencimento);
            this.tabFatura.Controls.Add(this.ctl_data_vencimento);
            this.tabFatura.Controls.Add(this.ctl_repetir_dia);
            this.tabFatura.Controls.Add(this.label23);
            this.tabFatura.Controls.Add(this.ctl_prazo);
            this.tabFatura.Controls.Add(this.txtValorFatura);
            this.tabFatura.Controls.Add(this.gridFatura);
            this.tabFatura.Controls.Add(this.btnGerar);
            this.tabFatura.Controls.Add(this.txtQuantidadeParcelas);
            this.tabFatura.Controls.Add(this.label7);
            this.tabFatura.Controls.Add(this.txtCondicaoPagamento);
            this.tabFatura.Controls.Add(this.label60);
            this.tabFatura.Location = new System.Drawing.Point(4, 22);
            this.tabFatura.Name = "tabFatura";
            this.tabFatura.Padding = new System.Windows.Forms.Padding(3);
            this.tabFatura.Size = new System.Drawing.Size(954, 156);
            this.tabFatura.TabIndex = 1;
            this.tabFatura.Text = "Fatura";
            this.tabFatura.UseVisualStyleBackColor = true;
            // 
            // btnImprimirCarne
            // 
            this.btnImprimirCarne.Location = new System.Drawing.Point(908, 4);
            this.btnImprimirCarne.Name = "btnImprimirCarne";
            this.btnImprimirCarne.Size = new System.Drawing.Size(43, 24);
            this.btnImprimirCarne.TabIndex = 231;
            this.btnImprimirCarne.Text = "Carnê";
            this.btnImprimirCarne.UseVisualStyleBackColor = true;
            this.btnImprimirCarne.Click += new System.EventHandler(this.btnImprimirCarne_Click);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(185, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(47, 20);
            this.label24.TabIndex = 230;
            this.label24.Text = "C.Rec";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_receita
            // 
            this.ctl_centro_receita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_centro_receita.FormattingEnabled = true;
            this.ctl_centro_receita.Location = new System.Drawing.Point(235, 7);
            this.ctl_centro_receita.Name = "ctl_centro_receita";
            this.ctl_centro_receita.Size = new System.Drawing.Size(177, 21);
            this.ctl_centro_receita.TabIndex = 134;
            // 
            // lbl_data_vencimento
            // 
            this.lbl_data_vencimento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_vencimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_vencimento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_vencimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_vencimento.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_vencimento.Location = new System.Drawing.Point(693, 7);
            this.lbl_data_vencimento.Name = "lbl_data_vencimento";
            this.lbl_data_vencimento.Size = new System.Drawing.Size(69, 20);
            this.lbl_data_vencimento.TabIndex = 228;
            this.lbl_data_vencimento.Text = "Venc. inicial";
            this.lbl_data_vencimento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_vencimento
            // 
            this.ctl_data_vencimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_vencimento.Location = new System.Drawing.Point(768, 7);
            this.ctl_data_vencimento.Mask = "00/00/0000";
            this.ctl_data_vencimento.Name = "ctl_data_vencimento";
            this.ctl_data_vencimento.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_vencimento.TabIndex = 137;
            this.ctl_data_vencimento.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_repetir_dia
            // 
            this.ctl_repetir_dia.AutoSize = true;
            this.ctl_repetir_dia.Location = new System.Drawing.Point(606, 7);
            this.ctl_repetir_dia.Name = "ctl_repetir_dia";
            this.ctl_repetir_dia.Size = new System.Drawing.Size(88, 17);
            this.ctl_repetir_dia.TabIndex = 224;
            this.ctl_repetir_dia.Text = "Repetir (Dia )";
            this.ctl_repetir_dia.UseVisualStyleBackColor = true;
            this.ctl_repetir_dia.CheckedChanged += new System.EventHandler(this.ctl_repetir_dia_CheckedChanged);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label23.Location = new System.Drawing.Point(523, 7);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(42, 20);
            this.label23.TabIndex = 226;
            this.label23.Text = "Prazo";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_prazo
            // 
            this.ctl_prazo.Location = new System.Drawing.Point(571, 7);
            this.ctl_prazo.Name = "ctl_prazo";
            this.ctl_prazo.Size = new System.Drawing.Size(29, 20);
            this.ctl_prazo.TabIndex = 136;
            this.ctl_prazo.Text = "30";
            this.ctl_prazo.Leave += new System.EventHandler(this.ctl_prazo_Leave);
            // 
            // txtValorFatura
            // 
            this.txtValorFatura.CustomFormat = "0:0";
            this.txtValorFatura.Enabled = false;
            this.txtValorFatura.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtValorFatura.Location = new System.Drawing.Point(3, 43);
            this.txtValorFatura.Name = "txtValorFatura";
            this.txtValorFatura.Size = new System.Drawing.Size(55, 20);
            this.txtValorFatura.TabIndex = 221;
            this.txtValorFatura.Text = "0,00";
            this.txtValorFatura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorFatura.Visible = false;
            // 
            // gridFatura
            // 
            this.gridFatura.AllowUserToAddRows = false;
            this.gridFatura.AllowUserToDeleteRows = false;
            this.gridFatura.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFatura.ContextMenuStrip = this.contextMenuStrip3;
            this.gridFatura.Location = new System.Drawing.Point(1, 30);
            this.gridFatura.Name = "gridFatura";
            this.gridFatura.Size = new System.Drawing.Size(955, 132);
            this.gridFatura.TabIndex = 137;
            this.gridFatura.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridFatura_DataError);
            this.gridFatura.Click += new System.EventHandler(this.gridFatura_Click);
            this.gridFatura.Validating += new System.ComponentModel.CancelEventHandler(this.gridFatura_Validating);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excluirFaturaToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(146, 26);
            // 
            // excluirFaturaToolStripMenuItem
            // 
            this.excluirFaturaToolStripMenuItem.Name = "excluirFaturaToolStripMenuItem";
            this.excluirFaturaToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.excluirFaturaToolStripMenuItem.Text = "Excluir Fatura";
            this.excluirFaturaToolStripMenuItem.Click += new System.EventHandler(this.excluirFaturaToolStripMenuItem_Click);
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(843, 5);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(59, 23);
            this.btnGerar.TabIndex = 138;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // txtQuantidadeParcelas
            // 
            this.txtQuantidadeParcelas.Location = new System.Drawing.Point(486, 7);
            this.txtQuantidadeParcelas.Name = "txtQuantidadeParcelas";
            this.txtQuantidadeParcelas.Size = new System.Drawing.Size(31, 20);
            this.txtQuantidadeParcelas.TabIndex = 135;
            this.txtQuantidadeParcelas.Text = "0";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(415, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 20);
            this.label7.TabIndex = 134;
            this.label7.Text = "Qtde Parc.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCondicaoPagamento
            // 
            this.txtCondicaoPagamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtCondicaoPagamento.FormattingEnabled = true;
            this.txtCondicaoPagamento.Location = new System.Drawing.Point(79, 7);
            this.txtCondicaoPagamento.Name = "txtCondicaoPagamento";
            this.txtCondicaoPagamento.Size = new System.Drawing.Size(100, 21);
            this.txtCondicaoPagamento.TabIndex = 133;
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label60.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label60.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(7, 7);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(66, 20);
            this.label60.TabIndex = 132;
            this.label60.Text = "CondPagto";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabChequeProrio
            // 
            this.tabChequeProrio.Controls.Add(this.groupBox1);
            this.tabChequeProrio.Controls.Add(this.gridCheque);
            this.tabChequeProrio.Controls.Add(this.btnLimparCheques);
            this.tabChequeProrio.Controls.Add(this.button3);
            this.tabChequeProrio.Location = new System.Drawing.Point(4, 22);
            this.tabChequeProrio.Name = "tabChequeProrio";
            this.tabChequeProrio.Padding = new System.Windows.Forms.Padding(3);
            this.tabChequeProrio.Size = new System.Drawing.Size(954, 156);
            this.tabChequeProrio.TabIndex = 2;
            this.tabChequeProrio.Text = "Cheque";
            this.tabChequeProrio.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNumeroCheque);
            this.groupBox1.Controls.Add(this.txtCondicaoCheque);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtCodBanco);
            this.groupBox1.Controls.Add(this.label76);
            this.groupBox1.Controls.Add(this.txtValorCheque);
            this.groupBox1.Controls.Add(this.txtQuantidadeCheque);
            this.groupBox1.Controls.Add(this.label61);
            this.groupBox1.Controls.Add(this.txtAgencia);
            this.groupBox1.Controls.Add(this.txtContaEmitente);
            this.groupBox1.Controls.Add(this.label71);
            this.groupBox1.Controls.Add(this.txtEmitente);
            this.groupBox1.Controls.Add(this.txtBanco);
            this.groupBox1.Controls.Add(this.label70);
            this.groupBox1.Controls.Add(this.label72);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.Controls.Add(this.txtCodEmitente);
            this.groupBox1.Location = new System.Drawing.Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(953, 61);
            this.groupBox1.TabIndex = 221;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Emitente";
            // 
            // txtNumeroCheque
            // 
            this.txtNumeroCheque.Location = new System.Drawing.Point(661, 36);
            this.txtNumeroCheque.Name = "txtNumeroCheque";
            this.txtNumeroCheque.Size = new System.Drawing.Size(58, 20);
            this.txtNumeroCheque.TabIndex = 47;
            // 
            // txtCondicaoCheque
            // 
            this.txtCondicaoCheque.FormattingEnabled = true;
            this.txtCondicaoCheque.Location = new System.Drawing.Point(839, 38);
            this.txtCondicaoCheque.Name = "txtCondicaoCheque";
            this.txtCondicaoCheque.Size = new System.Drawing.Size(109, 21);
            this.txtCondicaoCheque.TabIndex = 50;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label19.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label19.Location = new System.Drawing.Point(660, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(58, 20);
            this.label19.TabIndex = 232;
            this.label19.Text = "Número";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label18.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label18.Location = new System.Drawing.Point(729, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(70, 20);
            this.label18.TabIndex = 230;
            this.label18.Text = "Valor";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCodBanco
            // 
            this.txtCodBanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodBanco.Location = new System.Drawing.Point(296, 37);
            this.txtCodBanco.Name = "txtCodBanco";
            this.txtCodBanco.Size = new System.Drawing.Size(40, 20);
            this.txtCodBanco.TabIndex = 43;
            this.txtCodBanco.TextChanged += new System.EventHandler(this.txtCodBanco_TextChanged);
            // 
            // label76
            // 
            this.label76.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label76.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label76.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.ForeColor = System.Drawing.Color.Black;
            this.label76.Location = new System.Drawing.Point(839, 16);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(108, 20);
            this.label76.TabIndex = 228;
            this.label76.Text = "Condição Pgto.";
            this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtValorCheque
            // 
            this.txtValorCheque.CustomFormat = "0:0";
            this.txtValorCheque.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.txtValorCheque.Location = new System.Drawing.Point(729, 37);
            this.txtValorCheque.Name = "txtValorCheque";
            this.txtValorCheque.Size = new System.Drawing.Size(70, 20);
            this.txtValorCheque.TabIndex = 48;
            this.txtValorCheque.Text = "0,00";
            this.txtValorCheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtQuantidadeCheque
            // 
            this.txtQuantidadeCheque.Location = new System.Drawing.Point(810, 38);
            this.txtQuantidadeCheque.Name = "txtQuantidadeCheque";
            this.txtQuantidadeCheque.Size = new System.Drawing.Size(25, 20);
            this.txtQuantidadeCheque.TabIndex = 49;
            this.txtQuantidadeCheque.Text = "0";
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label61.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label61.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.ForeColor = System.Drawing.Color.Black;
            this.label61.Location = new System.Drawing.Point(800, 16);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(35, 20);
            this.label61.TabIndex = 217;
            this.label61.Text = "Qtde Parcelas";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAgencia
            // 
            this.txtAgencia.Location = new System.Drawing.Point(535, 36);
            this.txtAgencia.Name = "txtAgencia";
            this.txtAgencia.Size = new System.Drawing.Size(57, 20);
            this.txtAgencia.TabIndex = 45;
            // 
            // txtContaEmitente
            // 
            this.txtContaEmitente.Location = new System.Drawing.Point(598, 37);
            this.txtContaEmitente.Name = "txtContaEmitente";
            this.txtContaEmitente.Size = new System.Drawing.Size(58, 20);
            this.txtContaEmitente.TabIndex = 46;
            // 
            // label71
            // 
            this.label71.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label71.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label71.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label71.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label71.Location = new System.Drawing.Point(535, 16);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(57, 20);
            this.label71.TabIndex = 225;
            this.label71.Text = "Agência";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmitente
            // 
            this.txtEmitente.BackColor = System.Drawing.Color.White;
            this.txtEmitente.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEmitente.Location = new System.Drawing.Point(53, 38);
            this.txtEmitente.MaxLength = 60;
            this.txtEmitente.Name = "txtEmitente";
            this.txtEmitente.Size = new System.Drawing.Size(237, 20);
            this.txtEmitente.TabIndex = 42;
            this.txtEmitente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEmitente_KeyDown);
            // 
            // txtBanco
            // 
            this.txtBanco.FormattingEnabled = true;
            this.txtBanco.Location = new System.Drawing.Point(337, 36);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(192, 21);
            this.txtBanco.TabIndex = 44;
            // 
            // label70
            // 
            this.label70.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label70.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label70.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label70.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label70.Location = new System.Drawing.Point(598, 16);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(58, 20);
            this.label70.TabIndex = 227;
            this.label70.Text = "Conta";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label72
            // 
            this.label72.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label72.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label72.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.ForeColor = System.Drawing.Color.Black;
            this.label72.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label72.Location = new System.Drawing.Point(296, 16);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(233, 20);
            this.label72.TabIndex = 223;
            this.label72.Text = "Banco";
            this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label68
            // 
            this.label68.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label68.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label68.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.ForeColor = System.Drawing.Color.Black;
            this.label68.Location = new System.Drawing.Point(3, 16);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(287, 20);
            this.label68.TabIndex = 44;
            this.label68.Text = "Nome do Emitente";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCodEmitente
            // 
            this.txtCodEmitente.Location = new System.Drawing.Point(3, 38);
            this.txtCodEmitente.Name = "txtCodEmitente";
            this.txtCodEmitente.Size = new System.Drawing.Size(46, 20);
            this.txtCodEmitente.TabIndex = 41;
            this.txtCodEmitente.TextChanged += new System.EventHandler(this.txtCodEmitente_TextChanged);
            // 
            // gridCheque
            // 
            this.gridCheque.AllowUserToAddRows = false;
            this.gridCheque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCheque.Location = new System.Drawing.Point(7, 61);
            this.gridCheque.Name = "gridCheque";
            this.gridCheque.Size = new System.Drawing.Size(834, 89);
            this.gridCheque.TabIndex = 49;
            this.gridCheque.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridCheque_DataError);
            // 
            // btnLimparCheques
            // 
            this.btnLimparCheques.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLimparCheques.Location = new System.Drawing.Point(847, 111);
            this.btnLimparCheques.Name = "btnLimparCheques";
            this.btnLimparCheques.Size = new System.Drawing.Size(104, 39);
            this.btnLimparCheques.TabIndex = 52;
            this.btnLimparCheques.Text = "Limpar";
            this.btnLimparCheques.UseVisualStyleBackColor = true;
            this.btnLimparCheques.Click += new System.EventHandler(this.btnLimparCheques_Click);
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(847, 69);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(104, 36);
            this.button3.TabIndex = 51;
            this.button3.Text = "Gerar";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.Red;
            this.label32.Location = new System.Drawing.Point(752, 98);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(90, 13);
            this.label32.TabIndex = 187;
            this.label32.Text = "F3 - REFAZER";
            // 
            // tabDadosEntrega
            // 
            this.tabDadosEntrega.Controls.Add(this.ctl_razao_social);
            this.tabDadosEntrega.Controls.Add(this.label31);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_email);
            this.tabDadosEntrega.Controls.Add(this.label27);
            this.tabDadosEntrega.Controls.Add(this.ctl_entrega_telefone);
            this.tabDadosEntrega.Controls.Add(this.label25);
            this.tabDadosEntrega.Controls.Add(this.ctl_cpfcnpj);
            this.tabDadosEntrega.Controls.Add(this.lbl_cpfcnpj);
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
            this.tabDadosEntrega.Controls.Add(this.label17);
            this.tabDadosEntrega.Location = new System.Drawing.Point(4, 22);
            this.tabDadosEntrega.Name = "tabDadosEntrega";
            this.tabDadosEntrega.Padding = new System.Windows.Forms.Padding(3);
            this.tabDadosEntrega.Size = new System.Drawing.Size(968, 188);
            this.tabDadosEntrega.TabIndex = 1;
            this.tabDadosEntrega.Text = "Dados da Entrega";
            this.tabDadosEntrega.UseVisualStyleBackColor = true;
            // 
            // ctl_razao_social
            // 
            this.ctl_razao_social.BackColor = System.Drawing.Color.White;
            this.ctl_razao_social.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_razao_social.Location = new System.Drawing.Point(506, 86);
            this.ctl_razao_social.MaxLength = 18;
            this.ctl_razao_social.Name = "ctl_razao_social";
            this.ctl_razao_social.ReadOnly = true;
            this.ctl_razao_social.Size = new System.Drawing.Size(384, 20);
            this.ctl_razao_social.TabIndex = 79;
            this.ctl_razao_social.TabStop = false;
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(453, 87);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(50, 20);
            this.label31.TabIndex = 78;
            this.label31.Text = "R.Social:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_email
            // 
            this.ctl_entrega_email.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_email.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_email.Location = new System.Drawing.Point(504, 111);
            this.ctl_entrega_email.MaxLength = 18;
            this.ctl_entrega_email.Name = "ctl_entrega_email";
            this.ctl_entrega_email.Size = new System.Drawing.Size(386, 20);
            this.ctl_entrega_email.TabIndex = 76;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(453, 111);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(50, 20);
            this.label27.TabIndex = 77;
            this.label27.Text = "Email";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_telefone
            // 
            this.ctl_entrega_telefone.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_telefone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_telefone.Location = new System.Drawing.Point(77, 111);
            this.ctl_entrega_telefone.MaxLength = 18;
            this.ctl_entrega_telefone.Name = "ctl_entrega_telefone";
            this.ctl_entrega_telefone.Size = new System.Drawing.Size(170, 20);
            this.ctl_entrega_telefone.TabIndex = 74;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(7, 111);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(69, 20);
            this.label25.TabIndex = 75;
            this.label25.Text = "Telefone";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cpfcnpj
            // 
            this.ctl_cpfcnpj.BackColor = System.Drawing.Color.White;
            this.ctl_cpfcnpj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cpfcnpj.Location = new System.Drawing.Point(77, 88);
            this.ctl_cpfcnpj.MaxLength = 18;
            this.ctl_cpfcnpj.Name = "ctl_cpfcnpj";
            this.ctl_cpfcnpj.Size = new System.Drawing.Size(170, 20);
            this.ctl_cpfcnpj.TabIndex = 9;
            this.ctl_cpfcnpj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cpfcnpj_KeyPress);
            this.ctl_cpfcnpj.Leave += new System.EventHandler(this.ctl_cpfcnpj_Leave);
            // 
            // lbl_cpfcnpj
            // 
            this.lbl_cpfcnpj.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cpfcnpj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cpfcnpj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cpfcnpj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cpfcnpj.ForeColor = System.Drawing.Color.Black;
            this.lbl_cpfcnpj.Location = new System.Drawing.Point(7, 88);
            this.lbl_cpfcnpj.Name = "lbl_cpfcnpj";
            this.lbl_cpfcnpj.Size = new System.Drawing.Size(69, 20);
            this.lbl_cpfcnpj.TabIndex = 73;
            this.lbl_cpfcnpj.Text = "CPF | CNPJ";
            this.lbl_cpfcnpj.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_codibge
            // 
            this.ctl_entrega_codibge.Enabled = false;
            this.ctl_entrega_codibge.Location = new System.Drawing.Point(822, 60);
            this.ctl_entrega_codibge.MaxLength = 8;
            this.ctl_entrega_codibge.Name = "ctl_entrega_codibge";
            this.ctl_entrega_codibge.Size = new System.Drawing.Size(68, 20);
            this.ctl_entrega_codibge.TabIndex = 8;
            // 
            // lbl_entrega_codibge
            // 
            this.lbl_entrega_codibge.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_codibge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_codibge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_codibge.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_codibge.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_entrega_codibge.Location = new System.Drawing.Point(732, 60);
            this.lbl_entrega_codibge.Name = "lbl_entrega_codibge";
            this.lbl_entrega_codibge.Size = new System.Drawing.Size(84, 20);
            this.lbl_entrega_codibge.TabIndex = 70;
            this.lbl_entrega_codibge.Text = "Código IBGE";
            this.lbl_entrega_codibge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_referencia
            // 
            this.ctl_entrega_referencia.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_referencia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_referencia.Location = new System.Drawing.Point(77, 62);
            this.ctl_entrega_referencia.MaxLength = 60;
            this.ctl_entrega_referencia.Name = "ctl_entrega_referencia";
            this.ctl_entrega_referencia.Size = new System.Drawing.Size(370, 20);
            this.ctl_entrega_referencia.TabIndex = 6;
            // 
            // lbl_entrega_referencia
            // 
            this.lbl_entrega_referencia.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_referencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_referencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_referencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_referencia.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_referencia.Location = new System.Drawing.Point(6, 62);
            this.lbl_entrega_referencia.Name = "lbl_entrega_referencia";
            this.lbl_entrega_referencia.Size = new System.Drawing.Size(70, 19);
            this.lbl_entrega_referencia.TabIndex = 69;
            this.lbl_entrega_referencia.Text = "Referência";
            this.lbl_entrega_referencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_complemento
            // 
            this.ctl_entrega_complemento.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_complemento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_complemento.Location = new System.Drawing.Point(650, 34);
            this.ctl_entrega_complemento.MaxLength = 60;
            this.ctl_entrega_complemento.Name = "ctl_entrega_complemento";
            this.ctl_entrega_complemento.Size = new System.Drawing.Size(240, 20);
            this.ctl_entrega_complemento.TabIndex = 5;
            // 
            // lbl_entrega_complemento
            // 
            this.lbl_entrega_complemento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_complemento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_complemento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_complemento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_complemento.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_complemento.Location = new System.Drawing.Point(564, 34);
            this.lbl_entrega_complemento.Name = "lbl_entrega_complemento";
            this.lbl_entrega_complemento.Size = new System.Drawing.Size(80, 20);
            this.lbl_entrega_complemento.TabIndex = 68;
            this.lbl_entrega_complemento.Text = "Complemento";
            this.lbl_entrega_complemento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_numero
            // 
            this.ctl_entrega_numero.Location = new System.Drawing.Point(506, 35);
            this.ctl_entrega_numero.Name = "ctl_entrega_numero";
            this.ctl_entrega_numero.Size = new System.Drawing.Size(48, 20);
            this.ctl_entrega_numero.TabIndex = 4;
            // 
            // lbl_entrega_numero
            // 
            this.lbl_entrega_numero.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_numero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_numero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_numero.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_numero.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_entrega_numero.Location = new System.Drawing.Point(453, 35);
            this.lbl_entrega_numero.Name = "lbl_entrega_numero";
            this.lbl_entrega_numero.Size = new System.Drawing.Size(50, 20);
            this.lbl_entrega_numero.TabIndex = 67;
            this.lbl_entrega_numero.Text = "Número";
            this.lbl_entrega_numero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_bairro
            // 
            this.ctl_entrega_bairro.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_bairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_bairro.Location = new System.Drawing.Point(506, 61);
            this.ctl_entrega_bairro.MaxLength = 60;
            this.ctl_entrega_bairro.Name = "ctl_entrega_bairro";
            this.ctl_entrega_bairro.Size = new System.Drawing.Size(220, 20);
            this.ctl_entrega_bairro.TabIndex = 7;
            // 
            // lbl_entrega_bairro
            // 
            this.lbl_entrega_bairro.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_bairro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_bairro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_bairro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_bairro.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_bairro.Location = new System.Drawing.Point(453, 61);
            this.lbl_entrega_bairro.Name = "lbl_entrega_bairro";
            this.lbl_entrega_bairro.Size = new System.Drawing.Size(50, 20);
            this.lbl_entrega_bairro.TabIndex = 62;
            this.lbl_entrega_bairro.Text = "Bairro";
            this.lbl_entrega_bairro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_logradouro
            // 
            this.ctl_entrega_logradouro.BackColor = System.Drawing.Color.White;
            this.ctl_entrega_logradouro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_entrega_logradouro.Location = new System.Drawing.Point(77, 36);
            this.ctl_entrega_logradouro.MaxLength = 60;
            this.ctl_entrega_logradouro.Name = "ctl_entrega_logradouro";
            this.ctl_entrega_logradouro.Size = new System.Drawing.Size(370, 20);
            this.ctl_entrega_logradouro.TabIndex = 3;
            // 
            // lbl_entrega_logradouro
            // 
            this.lbl_entrega_logradouro.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_entrega_logradouro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_entrega_logradouro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_entrega_logradouro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_entrega_logradouro.ForeColor = System.Drawing.Color.Black;
            this.lbl_entrega_logradouro.Location = new System.Drawing.Point(6, 36);
            this.lbl_entrega_logradouro.Name = "lbl_entrega_logradouro";
            this.lbl_entrega_logradouro.Size = new System.Drawing.Size(70, 20);
            this.lbl_entrega_logradouro.TabIndex = 61;
            this.lbl_entrega_logradouro.Text = "Logradouro";
            this.lbl_entrega_logradouro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCidade
            // 
            this.txtCidade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtCidade.FormattingEnabled = true;
            this.txtCidade.Location = new System.Drawing.Point(506, 10);
            this.txtCidade.Name = "txtCidade";
            this.txtCidade.Size = new System.Drawing.Size(384, 21);
            this.txtCidade.TabIndex = 2;
            this.txtCidade.Leave += new System.EventHandler(this.txtCidade_Leave);
            // 
            // txtEstado
            // 
            this.txtEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtEstado.FormattingEnabled = true;
            this.txtEstado.Location = new System.Drawing.Point(386, 10);
            this.txtEstado.Name = "txtEstado";
            this.txtEstado.Size = new System.Drawing.Size(61, 21);
            this.txtEstado.TabIndex = 1;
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
            this.label15.Location = new System.Drawing.Point(331, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 20);
            this.label15.TabIndex = 58;
            this.label15.Text = "Estado";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buscaCep
            // 
            this.buscaCep.Location = new System.Drawing.Point(144, 10);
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
            this.label16.Location = new System.Drawing.Point(453, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 20);
            this.label16.TabIndex = 56;
            this.label16.Text = "Cidade";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_entrega_cep
            // 
            this.ctl_entrega_cep.Location = new System.Drawing.Point(78, 10);
            this.ctl_entrega_cep.MaxLength = 8;
            this.ctl_entrega_cep.Name = "ctl_entrega_cep";
            this.ctl_entrega_cep.Size = new System.Drawing.Size(64, 20);
            this.ctl_entrega_cep.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label17.Location = new System.Drawing.Point(6, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(70, 20);
            this.label17.TabIndex = 55;
            this.label17.Text = "Cep";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabLocalEstoque
            // 
            this.tabLocalEstoque.Controls.Add(this.labelNomeEmpresa);
            this.tabLocalEstoque.Controls.Add(this.label12);
            this.tabLocalEstoque.Controls.Add(this.btnPesquisarEstoque);
            this.tabLocalEstoque.Controls.Add(this.gridLocalEstoque);
            this.tabLocalEstoque.Location = new System.Drawing.Point(4, 22);
            this.tabLocalEstoque.Name = "tabLocalEstoque";
            this.tabLocalEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocalEstoque.Size = new System.Drawing.Size(968, 188);
            this.tabLocalEstoque.TabIndex = 3;
            this.tabLocalEstoque.Text = "Estoque Produto";
            this.tabLocalEstoque.UseVisualStyleBackColor = true;
            // 
            // labelNomeEmpresa
            // 
            this.labelNomeEmpresa.AutoSize = true;
            this.labelNomeEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNomeEmpresa.Location = new System.Drawing.Point(71, 13);
            this.labelNomeEmpresa.Name = "labelNomeEmpresa";
            this.labelNomeEmpresa.Size = new System.Drawing.Size(59, 13);
            this.labelNomeEmpresa.TabIndex = 7;
            this.labelNomeEmpresa.Text = "Empresa:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 13);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(51, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Empresa:";
            // 
            // btnPesquisarEstoque
            // 
            this.btnPesquisarEstoque.Location = new System.Drawing.Point(650, 3);
            this.btnPesquisarEstoque.Name = "btnPesquisarEstoque";
            this.btnPesquisarEstoque.Size = new System.Drawing.Size(312, 33);
            this.btnPesquisarEstoque.TabIndex = 5;
            this.btnPesquisarEstoque.Text = "Todas as Empresas";
            this.btnPesquisarEstoque.UseVisualStyleBackColor = true;
            this.btnPesquisarEstoque.Click += new System.EventHandler(this.btnPesquisarEstoque_Click);
            // 
            // gridLocalEstoque
            // 
            this.gridLocalEstoque.AllowUserToAddRows = false;
            this.gridLocalEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLocalEstoque.Location = new System.Drawing.Point(6, 36);
            this.gridLocalEstoque.Name = "gridLocalEstoque";
            this.gridLocalEstoque.Size = new System.Drawing.Size(956, 147);
            this.gridLocalEstoque.TabIndex = 0;
            // 
            // ctl_peso
            // 
            this.ctl_peso.CustomFormat = "0:0";
            this.ctl_peso.Format = MaskedNumber.MaskedNumberFormat.Average;
            this.ctl_peso.Location = new System.Drawing.Point(436, 25);
            this.ctl_peso.Name = "ctl_peso";
            this.ctl_peso.ReadOnly = true;
            this.ctl_peso.Size = new System.Drawing.Size(61, 20);
            this.ctl_peso.TabIndex = 8;
            this.ctl_peso.Text = "0,0000";
            this.ctl_peso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_acrescimos
            // 
            this.ctl_acrescimos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_acrescimos.CustomFormat = "0:0";
            this.ctl_acrescimos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_acrescimos.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_acrescimos.Location = new System.Drawing.Point(783, 27);
            this.ctl_acrescimos.Name = "ctl_acrescimos";
            this.ctl_acrescimos.Size = new System.Drawing.Size(66, 23);
            this.ctl_acrescimos.TabIndex = 12;
            this.ctl_acrescimos.Text = "0,00";
            this.ctl_acrescimos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_acrescimos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_acrescimos_KeyDown);
            // 
            // ctl_descontos
            // 
            this.ctl_descontos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_descontos.CustomFormat = "0:0";
            this.ctl_descontos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_descontos.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_descontos.Location = new System.Drawing.Point(700, 27);
            this.ctl_descontos.Name = "ctl_descontos";
            this.ctl_descontos.Size = new System.Drawing.Size(75, 23);
            this.ctl_descontos.TabIndex = 11;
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
            this.ctl_subtotal.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_subtotal.Location = new System.Drawing.Point(503, 27);
            this.ctl_subtotal.Name = "ctl_subtotal";
            this.ctl_subtotal.ReadOnly = true;
            this.ctl_subtotal.Size = new System.Drawing.Size(103, 26);
            this.ctl_subtotal.TabIndex = 9;
            this.ctl_subtotal.Text = "0,00";
            this.ctl_subtotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalRegistro
            // 
            this.lblTotalRegistro.AutoSize = true;
            this.lblTotalRegistro.BackColor = System.Drawing.SystemColors.Control;
            this.lblTotalRegistro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistro.Location = new System.Drawing.Point(416, 30);
            this.lblTotalRegistro.Name = "lblTotalRegistro";
            this.lblTotalRegistro.Size = new System.Drawing.Size(14, 13);
            this.lblTotalRegistro.TabIndex = 307;
            this.lblTotalRegistro.Text = "0";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button1.Location = new System.Drawing.Point(448, 59);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 40);
            this.button1.TabIndex = 42;
            this.button1.TabStop = false;
            this.button1.Text = "Imprimir";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editarPréVendaToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(162, 26);
            // 
            // editarPréVendaToolStripMenuItem
            // 
            this.editarPréVendaToolStripMenuItem.Name = "editarPréVendaToolStripMenuItem";
            this.editarPréVendaToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.editarPréVendaToolStripMenuItem.Text = "Editar Pré-Venda";
            this.editarPréVendaToolStripMenuItem.Click += new System.EventHandler(this.editarPréVendaToolStripMenuItem_Click);
            // 
            // btnNovoItem
            // 
            this.btnNovoItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNovoItem.Image = ((System.Drawing.Image)(resources.GetObject("btnNovoItem.Image")));
            this.btnNovoItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnNovoItem.Location = new System.Drawing.Point(522, 59);
            this.btnNovoItem.Name = "btnNovoItem";
            this.btnNovoItem.Size = new System.Drawing.Size(69, 40);
            this.btnNovoItem.TabIndex = 308;
            this.btnNovoItem.TabStop = false;
            this.btnNovoItem.Text = "Item (Novo)";
            this.btnNovoItem.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnNovoItem.UseVisualStyleBackColor = true;
            this.btnNovoItem.Click += new System.EventHandler(this.btnNovoItem_Click);
            // 
            // btnExcluirItem
            // 
            this.btnExcluirItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExcluirItem.Image = ((System.Drawing.Image)(resources.GetObject("btnExcluirItem.Image")));
            this.btnExcluirItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnExcluirItem.Location = new System.Drawing.Point(596, 59);
            this.btnExcluirItem.Name = "btnExcluirItem";
            this.btnExcluirItem.Size = new System.Drawing.Size(69, 40);
            this.btnExcluirItem.TabIndex = 309;
            this.btnExcluirItem.TabStop = false;
            this.btnExcluirItem.Text = "Item (Excluir)";
            this.btnExcluirItem.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnExcluirItem.UseVisualStyleBackColor = true;
            this.btnExcluirItem.Click += new System.EventHandler(this.btnExcluirItem_Click);
            // 
            // ctl_total_pre_venda
            // 
            this.ctl_total_pre_venda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_total_pre_venda.CustomFormat = "0:0";
            this.ctl_total_pre_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_pre_venda.ForeColor = System.Drawing.Color.Blue;
            this.ctl_total_pre_venda.Format = MaskedNumber.MaskedNumberFormat.Number;
            this.ctl_total_pre_venda.Location = new System.Drawing.Point(857, 27);
            this.ctl_total_pre_venda.Name = "ctl_total_pre_venda";
            this.ctl_total_pre_venda.ReadOnly = true;
            this.ctl_total_pre_venda.Size = new System.Drawing.Size(119, 26);
            this.ctl_total_pre_venda.TabIndex = 14;
            this.ctl_total_pre_venda.Text = "0,00";
            this.ctl_total_pre_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_pecentual_desconto
            // 
            this.ctl_pecentual_desconto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_pecentual_desconto.CustomFormat = "0:0";
            this.ctl_pecentual_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_pecentual_desconto.Format = MaskedNumber.MaskedNumberFormat.DecimalSeparation;
            this.ctl_pecentual_desconto.Location = new System.Drawing.Point(612, 27);
            this.ctl_pecentual_desconto.Name = "ctl_pecentual_desconto";
            this.ctl_pecentual_desconto.Size = new System.Drawing.Size(70, 23);
            this.ctl_pecentual_desconto.TabIndex = 10;
            this.ctl_pecentual_desconto.Text = "0,000000";
            this.ctl_pecentual_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_pecentual_desconto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_pecentual_desconto_KeyDown);
            this.ctl_pecentual_desconto.Leave += new System.EventHandler(this.ctl_pecentual_desconto_Leave);
            // 
            // btnGerar55
            // 
            this.btnGerar55.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGerar55.Enabled = false;
            this.btnGerar55.Image = ((System.Drawing.Image)(resources.GetObject("btnGerar55.Image")));
            this.btnGerar55.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnGerar55.Location = new System.Drawing.Point(671, 60);
            this.btnGerar55.Name = "btnGerar55";
            this.btnGerar55.Size = new System.Drawing.Size(69, 40);
            this.btnGerar55.TabIndex = 311;
            this.btnGerar55.Text = "Gerar NFe";
            this.btnGerar55.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnGerar55.UseVisualStyleBackColor = true;
            this.btnGerar55.Click += new System.EventHandler(this.btnGerar55_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(348, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 19);
            this.label4.TabIndex = 318;
            this.label4.Text = "Qte de Itens";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_peso
            // 
            this.lbl_peso.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_peso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_peso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_peso.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_peso.ForeColor = System.Drawing.Color.Black;
            this.lbl_peso.Location = new System.Drawing.Point(436, 3);
            this.lbl_peso.Name = "lbl_peso";
            this.lbl_peso.Size = new System.Drawing.Size(61, 19);
            this.lbl_peso.TabIndex = 317;
            this.lbl_peso.Text = "Peso";
            this.lbl_peso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_acrescimos
            // 
            this.lbl_acrescimos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_acrescimos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_acrescimos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_acrescimos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_acrescimos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_acrescimos.ForeColor = System.Drawing.Color.Black;
            this.lbl_acrescimos.Location = new System.Drawing.Point(783, 3);
            this.lbl_acrescimos.Name = "lbl_acrescimos";
            this.lbl_acrescimos.Size = new System.Drawing.Size(68, 23);
            this.lbl_acrescimos.TabIndex = 316;
            this.lbl_acrescimos.Text = "Acrésc.";
            this.lbl_acrescimos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_descontos
            // 
            this.lbl_descontos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_descontos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descontos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descontos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descontos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descontos.ForeColor = System.Drawing.Color.Black;
            this.lbl_descontos.Location = new System.Drawing.Point(612, 3);
            this.lbl_descontos.Name = "lbl_descontos";
            this.lbl_descontos.Size = new System.Drawing.Size(163, 23);
            this.lbl_descontos.TabIndex = 315;
            this.lbl_descontos.Text = "Descontos";
            this.lbl_descontos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_total_orcamento
            // 
            this.lbl_total_orcamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_total_orcamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_total_orcamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_total_orcamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_total_orcamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_orcamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_total_orcamento.Location = new System.Drawing.Point(857, 3);
            this.lbl_total_orcamento.Name = "lbl_total_orcamento";
            this.lbl_total_orcamento.Size = new System.Drawing.Size(119, 24);
            this.lbl_total_orcamento.TabIndex = 313;
            this.lbl_total_orcamento.Text = "TOTAL R$";
            this.lbl_total_orcamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_subtotal
            // 
            this.lbl_subtotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_subtotal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_subtotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_subtotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_subtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_subtotal.ForeColor = System.Drawing.Color.Black;
            this.lbl_subtotal.Location = new System.Drawing.Point(503, 3);
            this.lbl_subtotal.Name = "lbl_subtotal";
            this.lbl_subtotal.Size = new System.Drawing.Size(103, 23);
            this.lbl_subtotal.TabIndex = 314;
            this.lbl_subtotal.Text = "SUB TOTAL";
            this.lbl_subtotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancelarVenda
            // 
            this.btnCancelarVenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelarVenda.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelarVenda.Image")));
            this.btnCancelarVenda.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCancelarVenda.Location = new System.Drawing.Point(300, 59);
            this.btnCancelarVenda.Name = "btnCancelarVenda";
            this.btnCancelarVenda.Size = new System.Drawing.Size(69, 40);
            this.btnCancelarVenda.TabIndex = 320;
            this.btnCancelarVenda.TabStop = false;
            this.btnCancelarVenda.Text = "Cancelar Venda";
            this.btnCancelarVenda.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnCancelarVenda.UseVisualStyleBackColor = true;
            this.btnCancelarVenda.Click += new System.EventHandler(this.btnCancelarVenda_Click);
            // 
            // gbCartaoFidelidade
            // 
            this.gbCartaoFidelidade.Controls.Add(this.ctl_cartao_fidelidade_pontos);
            this.gbCartaoFidelidade.Controls.Add(this.label14);
            this.gbCartaoFidelidade.Controls.Add(this.ctl_saldo_cartao_fidelidade);
            this.gbCartaoFidelidade.Controls.Add(this.label10);
            this.gbCartaoFidelidade.Controls.Add(this.ctl_saldo_vale_credito);
            this.gbCartaoFidelidade.Controls.Add(this.label9);
            this.gbCartaoFidelidade.Location = new System.Drawing.Point(4, 3);
            this.gbCartaoFidelidade.Name = "gbCartaoFidelidade";
            this.gbCartaoFidelidade.Size = new System.Drawing.Size(322, 52);
            this.gbCartaoFidelidade.TabIndex = 321;
            this.gbCartaoFidelidade.TabStop = false;
            // 
            // ctl_cartao_fidelidade_pontos
            // 
            this.ctl_cartao_fidelidade_pontos.AutoSize = true;
            this.ctl_cartao_fidelidade_pontos.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_cartao_fidelidade_pontos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_cartao_fidelidade_pontos.ForeColor = System.Drawing.Color.Blue;
            this.ctl_cartao_fidelidade_pontos.Location = new System.Drawing.Point(239, 29);
            this.ctl_cartao_fidelidade_pontos.Name = "ctl_cartao_fidelidade_pontos";
            this.ctl_cartao_fidelidade_pontos.Size = new System.Drawing.Size(14, 13);
            this.ctl_cartao_fidelidade_pontos.TabIndex = 334;
            this.ctl_cartao_fidelidade_pontos.Text = "0";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Blue;
            this.label14.Location = new System.Drawing.Point(263, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.TabIndex = 333;
            this.label14.Text = "Pontos";
            // 
            // ctl_saldo_cartao_fidelidade
            // 
            this.ctl_saldo_cartao_fidelidade.AutoSize = true;
            this.ctl_saldo_cartao_fidelidade.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_saldo_cartao_fidelidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_saldo_cartao_fidelidade.ForeColor = System.Drawing.Color.Blue;
            this.ctl_saldo_cartao_fidelidade.Location = new System.Drawing.Point(154, 29);
            this.ctl_saldo_cartao_fidelidade.Name = "ctl_saldo_cartao_fidelidade";
            this.ctl_saldo_cartao_fidelidade.Size = new System.Drawing.Size(32, 13);
            this.ctl_saldo_cartao_fidelidade.TabIndex = 332;
            this.ctl_saldo_cartao_fidelidade.Text = "0,00";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Location = new System.Drawing.Point(4, 29);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(122, 13);
            this.label10.TabIndex = 331;
            this.label10.Text = "Saldo Cartão Fidelidade:";
            // 
            // ctl_saldo_vale_credito
            // 
            this.ctl_saldo_vale_credito.AutoSize = true;
            this.ctl_saldo_vale_credito.BackColor = System.Drawing.SystemColors.Control;
            this.ctl_saldo_vale_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_saldo_vale_credito.ForeColor = System.Drawing.Color.Blue;
            this.ctl_saldo_vale_credito.Location = new System.Drawing.Point(154, 11);
            this.ctl_saldo_vale_credito.Name = "ctl_saldo_vale_credito";
            this.ctl_saldo_vale_credito.Size = new System.Drawing.Size(32, 13);
            this.ctl_saldo_vale_credito.TabIndex = 330;
            this.ctl_saldo_vale_credito.Text = "0,00";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(29, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(97, 13);
            this.label9.TabIndex = 329;
            this.label9.Text = "Saldo Vale Crédito:";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(684, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 13);
            this.label13.TabIndex = 334;
            this.label13.Text = "%";
            // 
            // btnGerarEntrega
            // 
            this.btnGerarEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGerarEntrega.Image = ((System.Drawing.Image)(resources.GetObject("btnGerarEntrega.Image")));
            this.btnGerarEntrega.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnGerarEntrega.Location = new System.Drawing.Point(745, 60);
            this.btnGerarEntrega.Name = "btnGerarEntrega";
            this.btnGerarEntrega.Size = new System.Drawing.Size(69, 40);
            this.btnGerarEntrega.TabIndex = 336;
            this.btnGerarEntrega.Text = "Gerar Entrega";
            this.btnGerarEntrega.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnGerarEntrega.UseVisualStyleBackColor = true;
            this.btnGerarEntrega.Click += new System.EventHandler(this.btnGerarEntrega_Click);
            // 
            // btnImportarColetor
            // 
            this.btnImportarColetor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportarColetor.Image = global::PDV.Properties.Resources.wizard;
            this.btnImportarColetor.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnImportarColetor.Location = new System.Drawing.Point(817, 61);
            this.btnImportarColetor.Name = "btnImportarColetor";
            this.btnImportarColetor.Size = new System.Drawing.Size(69, 40);
            this.btnImportarColetor.TabIndex = 337;
            this.btnImportarColetor.Text = "Coletor";
            this.btnImportarColetor.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnImportarColetor.UseVisualStyleBackColor = true;
            this.btnImportarColetor.Click += new System.EventHandler(this.btnImportarColetor_Click);
            // 
            // FrmPreVendaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 577);
            this.Controls.Add(this.gridPreVendaItem);
            this.Controls.Add(this.Dados);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPrecoCusto);
            this.Controls.Add(this.label33);
            this.Name = "FrmPreVendaDetalhe";
            this.Text = "Pré Venda";
            this.Activated += new System.EventHandler(this.FrmPreVendaDetalhe_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPreVendaDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmPreVendaDetalhe_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPreVendaDetalhe_KeyDown);
            this.Controls.SetChildIndex(this.label33, 0);
            this.Controls.SetChildIndex(this.txtPrecoCusto, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.Dados, 0);
            this.Controls.SetChildIndex(this.gridPreVendaItem, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVendaItem)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.Dados.ResumeLayout(false);
            this.tabDadosPreVenda.ResumeLayout(false);
            this.tabDadosPreVenda.PerformLayout();
            this.tabLancamentoItem.ResumeLayout(false);
            this.tabPageLancamento1.ResumeLayout(false);
            this.tabPageLancamento1.PerformLayout();
            this.gbDescontoItem.ResumeLayout(false);
            this.gbDescontoItem.PerformLayout();
            this.tabLocalEstoqueLancamento.ResumeLayout(false);
            this.tabResevarEstoque.ResumeLayout(false);
            this.tabResevarEstoque.PerformLayout();
            this.tabPageLancamento2.ResumeLayout(false);
            this.tabPageLancamento2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbInformacao.ResumeLayout(false);
            this.tabFormaPagamento.ResumeLayout(false);
            this.tabFormaPagamento.PerformLayout();
            this.FormaPagamento.ResumeLayout(false);
            this.tabForma.ResumeLayout(false);
            this.tabForma.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVendaPagamento)).EndInit();
            this.tabFatura.ResumeLayout(false);
            this.tabFatura.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFatura)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            this.tabChequeProrio.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCheque)).EndInit();
            this.tabDadosEntrega.ResumeLayout(false);
            this.tabDadosEntrega.PerformLayout();
            this.tabLocalEstoque.ResumeLayout(false);
            this.tabLocalEstoque.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocalEstoque)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.gbCartaoFidelidade.ResumeLayout(false);
            this.gbCartaoFidelidade.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
