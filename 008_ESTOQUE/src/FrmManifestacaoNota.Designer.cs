using System.Drawing;
using System.Windows.Forms;
using MaskedNumber;

namespace ESTOQUE
{
    partial class FrmManifestacaoNota
    {
        private static T Pos<T>(T c, string nome, int x, int y, int w, int h) where T : Control
        {
            c.Name = nome;
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            return c;
        }

        private static Label Rotulo(string nome, string texto, int x, int y)
        {
            return new Label { Name = nome, Text = texto, Location = new Point(x, y), AutoSize = true };
        }

        private static GroupBox Grupo(string nome, string texto, int x, int y, int w, int h, params Control[] filhos)
        {
            var g = Pos(new GroupBox { Text = texto }, nome, x, y, w, h);
            g.Controls.AddRange(filhos);
            return g;
        }

        private static global::MaskedNumber.MaskedNumber Valor(string nome, int x, int y)
        {
            return Pos(new global::MaskedNumber.MaskedNumber { Format = MaskedNumberFormat.Currency, TextAlign = HorizontalAlignment.Right, Text = "0,00" }, nome, x, y, 110, 20);
        }

        private void InitializeComponent()
        {
            // Contêineres já com o tamanho final antes de receberem os filhos, para as âncoras valerem.
            this.ClientSize = new Size(1228, 628);
            this.components = new System.ComponentModel.Container();
            this.openFileDialog1 = new OpenFileDialog { Filter = "XML (*.xml)|*.xml|Todos (*.*)|*.*" };

            // menu da grade de manifestação
            this.carregarNotaFiscalToolStripMenuItem = new ToolStripMenuItem("Carregar nota fiscal", null, carregarNotaFiscalToolStripMenuItem_Click, "carregarNotaFiscalToolStripMenuItem");
            this.préLançamentoNFeToolStripMenuItem = new ToolStripMenuItem("Pré-lançamento NF-e", null, préLançamentoNFeToolStripMenuItem_Click, "préLançamentoNFeToolStripMenuItem");
            this.ciênciaDaOperaçãoToolStripMenuItem = new ToolStripMenuItem("Ciência da operação", null, ciênciaDaOperaçãoToolStripMenuItem_Click, "ciênciaDaOperaçãoToolStripMenuItem");
            this.aprovarToolStripMenuItem = new ToolStripMenuItem("Aprovar", null, aprovarToolStripMenuItem_Click, "aprovarToolStripMenuItem");
            this.downloadToolStripMenuItem = new ToolStripMenuItem("Download", null, downloadToolStripMenuItem_Click, "downloadToolStripMenuItem");
            this.downloadToolStripMenuItem1 = new ToolStripMenuItem("Download XML (distribuição)", null, downloadToolStripMenuItem1_Click, "downloadToolStripMenuItem1");
            this.toolStripMenuItem1 = new ToolStripSeparator { Name = "toolStripMenuItem1" };
            this.imprimirDanfeToolStripMenuItem = new ToolStripMenuItem("Imprimir DANFE", null, imprimirDanfeToolStripMenuItem_Click, "imprimirDanfeToolStripMenuItem");
            this.visualizarDanfeToolStripMenuItem = new ToolStripMenuItem("Visualizar DANFE", null, visualizarDanfeToolStripMenuItem_Click, "visualizarDanfeToolStripMenuItem");
            this.carregaXMLToolStripMenuItem = new ToolStripMenuItem("Carregar XML", null, carregaXMLToolStripMenuItem_Click, "carregaXMLToolStripMenuItem");
            this.importarXMLToolStripMenuItem = new ToolStripMenuItem("Importar XML", null, importarXMLToolStripMenuItem_Click, "importarXMLToolStripMenuItem");
            this.exportarXMLsToolStripMenuItem = new ToolStripMenuItem("Exportar XMLs", null, exportarXMLsToolStripMenuItem_Click, "exportarXMLsToolStripMenuItem");
            this.toolStripMenuItem2 = new ToolStripSeparator { Name = "toolStripMenuItem2" };
            this.cadastrarProdutoAutomáticoToolStripMenuItem = new ToolStripMenuItem("Cadastrar produtos automaticamente", null, cadastrarProdutoAutomáticoToolStripMenuItem_Click, "cadastrarProdutoAutomáticoToolStripMenuItem");
            this.contextMenuStrip1 = new ContextMenuStrip(this.components) { Name = "contextMenuStrip1" };
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                carregarNotaFiscalToolStripMenuItem, préLançamentoNFeToolStripMenuItem, ciênciaDaOperaçãoToolStripMenuItem, aprovarToolStripMenuItem,
                downloadToolStripMenuItem, downloadToolStripMenuItem1, toolStripMenuItem1, imprimirDanfeToolStripMenuItem, visualizarDanfeToolStripMenuItem,
                carregaXMLToolStripMenuItem, importarXMLToolStripMenuItem, exportarXMLsToolStripMenuItem, toolStripMenuItem2, cadastrarProdutoAutomáticoToolStripMenuItem });

            // menu da grade de itens
            this.tsmCadastrarProduto = new ToolStripMenuItem("Cadastrar produto", null, tsmCadastrarProduto_Click, "tsmCadastrarProduto");
            this.removerAssociaçãoToolStripMenuItem = new ToolStripMenuItem("Remover associação", null, removerAssociaçãoToolStripMenuItem_Click, "removerAssociaçãoToolStripMenuItem");
            this.contextMenuStrip2 = new ContextMenuStrip(this.components) { Name = "contextMenuStrip2" };
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] { tsmCadastrarProduto, removerAssociaçãoToolStripMenuItem });

            // aba Manifestação
            this.ctl_data_inicial = Pos(new MaskedTextBox { Mask = "00/00/0000", ValidatingType = typeof(System.DateTime) }, "ctl_data_inicial", 8, 18, 80, 20);
            this.ctl_data_final = Pos(new MaskedTextBox { Mask = "00/00/0000", ValidatingType = typeof(System.DateTime) }, "ctl_data_final", 94, 18, 80, 20);
            this.groupBox2 = Grupo("groupBox2", "Período de emissão", 6, 14, 184, 48, ctl_data_inicial, ctl_data_final);
            this.ctl_nota_inicial = Pos(new TextBox(), "ctl_nota_inicial", 8, 18, 70, 20);
            this.ctl_nota_final = Pos(new TextBox(), "ctl_nota_final", 84, 18, 70, 20);
            this.groupBox1 = Grupo("groupBox1", "Número da nota", 196, 14, 164, 48, ctl_nota_inicial, ctl_nota_final);
            this.ctl_cnpj = Pos(new TextBox(), "ctl_cnpj", 8, 18, 130, 20);
            this.groupBox3 = Grupo("groupBox3", "CNPJ emitente", 366, 14, 148, 48, ctl_cnpj);
            this.ctl_chave_nfe = Pos(new TextBox(), "ctl_chave_nfe", 8, 18, 300, 20);
            this.groupBox4 = Grupo("groupBox4", "Chave NF-e", 520, 14, 318, 48, ctl_chave_nfe);
            this.btnPesquisar = Pos(new Button { Text = "Pesquisar" }, "btnPesquisar", 846, 22, 90, 30);
            this.btnPesquisar.Click += btnPesquisar_Click;
            this.btnNovaPesquisa = Pos(new Button { Text = "Nova pesquisa" }, "btnNovaPesquisa", 942, 22, 100, 30);
            this.btnNovaPesquisa.Click += btnNovaPesquisa_Click;
            this.ctl_pendente = Pos(new RadioButton { Text = "Pendentes" }, "ctl_pendente", 8, 18, 85, 20);
            this.ctl_pendente.Click += ctl_pendente_Click;
            this.ctl_aprovado = Pos(new RadioButton { Text = "Aprovadas" }, "ctl_aprovado", 96, 18, 85, 20);
            this.ctl_aprovado.Click += ctl_aprovado_Click;
            this.ctl_reprovado = Pos(new RadioButton { Text = "Reprovadas" }, "ctl_reprovado", 184, 18, 90, 20);
            this.ctl_reprovado.Click += ctl_reprovado_Click;
            this.ctl_lancada = Pos(new RadioButton { Text = "Lançadas" }, "ctl_lancada", 278, 18, 80, 20);
            this.ctl_lancada.Click += ctl_lancada_Click;
            this.ctl_lancada2 = Pos(new RadioButton { Text = "Não lançadas" }, "ctl_lancada2", 362, 18, 100, 20);
            this.ctl_lancada2.Click += ctl_lancada2_Click;
            this.ctl_todas = Pos(new RadioButton { Text = "Todas", Checked = true }, "ctl_todas", 466, 18, 70, 20);
            this.ctl_todas.CheckedChanged += ctl_todas_CheckedChanged;
            this.gbLegenda = Grupo("gbLegenda", "Situação", 6, 64, 544, 44, ctl_pendente, ctl_aprovado, ctl_reprovado, ctl_lancada, ctl_lancada2, ctl_todas);
            this.gbLegenda.Enter += gbLegenda_Enter;
            this.ctl_cfop_xml_nota = Pos(new RadioButton { Text = "CFOP do XML", Checked = true }, "ctl_cfop_xml_nota", 8, 18, 110, 20);
            this.ctl_cfop_tab_produtos = Pos(new RadioButton { Text = "CFOP do produto" }, "ctl_cfop_tab_produtos", 122, 18, 120, 20);
            this.groupBox6 = Grupo("groupBox6", "CFOP no lançamento", 556, 64, 250, 44, ctl_cfop_xml_nota, ctl_cfop_tab_produtos);
            this.gbFiltro = Grupo("gbFiltro", "Filtro", 6, 6, 1050, 114, groupBox2, groupBox1, groupBox3, groupBox4, btnPesquisar, btnNovaPesquisa, gbLegenda, groupBox6);
            this.lblUltimoNsu = Pos(new Label(), "lblUltimoNsu", 8, 20, 130, 18);
            this.groupBox5 = Grupo("groupBox5", "Último NSU", 1062, 6, 150, 48, lblUltimoNsu);
            this.clt_nsu = Pos(new TextBox(), "clt_nsu", 8, 18, 70, 20);
            this.btnBuscarNotasNSU0 = Pos(new Button { Text = "Buscar" }, "btnBuscarNotasNSU0", 82, 15, 60, 25);
            this.btnBuscarNotasNSU0.Click += btnBuscarNotasNSU0_Click;
            this.gpNSU = Grupo("gpNSU", "Buscar desde o NSU 0", 1062, 60, 150, 48, clt_nsu, btnBuscarNotasNSU0);
            this.gridManifestacao = Pos(new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, ContextMenuStrip = contextMenuStrip1, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right }, "gridManifestacao", 6, 126, 1206, 430);
            this.gridManifestacao.RowPrePaint += gridManifestacao_RowPrePaint;
            this.button2 = Pos(new Button { Text = "Buscar notas na SEFAZ", Anchor = AnchorStyles.Bottom | AnchorStyles.Left }, "button2", 6, 564, 150, 32);
            this.button2.Click += button2_Click_1;
            this.btnImportarXml = Pos(new Button { Text = "Importar XML", Anchor = AnchorStyles.Bottom | AnchorStyles.Left }, "btnImportarXml", 162, 564, 110, 32);
            this.btnImportarXml.Click += btnImportarXml_Click;
            this.btnCadastroAutomatico = Pos(new Button { Text = "Cadastro automático", Anchor = AnchorStyles.Bottom | AnchorStyles.Left }, "btnCadastroAutomatico", 278, 564, 140, 32);
            this.btnCadastroAutomatico.Click += btnCadastroAutomatico_Click;
            this.btnRelatorio = Pos(new Button { Text = "Relatório", Anchor = AnchorStyles.Bottom | AnchorStyles.Left }, "btnRelatorio", 424, 564, 90, 32);
            this.btnRelatorio.Click += btnRelatorio_Click;
            this.btnDownload = Pos(new Button { Text = "Download", Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Visible = false }, "btnDownload", 520, 564, 90, 32);
            this.btnDownload.Click += btnDownload_Click;
            this.button1 = Pos(new Button { Text = "Somar", Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Visible = false }, "button1", 616, 564, 70, 32);
            this.button1.Click += button1_Click_1;
            this.label32 = new Label { Name = "label32", Text = "Registros:", AutoSize = true, Location = new Point(900, 574), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.lblTotalReg = Pos(new Label { Text = "0", Anchor = AnchorStyles.Bottom | AnchorStyles.Right }, "lblTotalReg", 964, 574, 60, 18);
            this.label33 = new Label { Name = "label33", Text = "Valor total:", AutoSize = true, Location = new Point(1030, 574), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.lblValorTotal = Pos(new Label { Text = "0,00", Anchor = AnchorStyles.Bottom | AnchorStyles.Right }, "lblValorTotal", 1100, 574, 110, 18);
            this.tabManifestacao = new TabPage { Size = new Size(1220, 602), Name = "tabManifestacao", Text = "Manifestação" };
            this.tabManifestacao.Controls.AddRange(new Control[] { gbFiltro, groupBox5, gpNSU, gridManifestacao, button2, btnImportarXml, btnCadastroAutomatico, btnRelatorio, btnDownload, button1, label32, lblTotalReg, label33, lblValorTotal });

            // aba Pré-lançamento: cabeçalho
            this.label2 = Rotulo("label2", "Fornecedor", 8, 18);
            this.txtCodFornecedor = Pos(new TextBox { ReadOnly = true }, "txtCodFornecedor", 8, 34, 60, 20);
            this.txtFornecedor = Pos(new TextBox { ReadOnly = true }, "txtFornecedor", 72, 34, 330, 20);
            this.label30 = Rotulo("label30", "CNPJ / IE / UF", 408, 18);
            this.txtCnpj = Pos(new TextBox { ReadOnly = true }, "txtCnpj", 408, 34, 130, 20);
            this.txtIe = Pos(new TextBox { ReadOnly = true }, "txtIe", 542, 34, 110, 20);
            this.txtEstado = Pos(new TextBox { ReadOnly = true }, "txtEstado", 656, 34, 36, 20);
            this.label7 = Rotulo("label7", "Modelo", 700, 18);
            this.txtModelo = Pos(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "txtModelo", 700, 34, 180, 21);
            this.label8 = Rotulo("label8", "Série", 8, 62);
            this.txtSerie = Pos(new TextBox(), "txtSerie", 8, 78, 50, 20);
            this.label9 = Rotulo("label9", "Subsérie", 62, 62);
            this.txtSubSerie = Pos(new TextBox(), "txtSubSerie", 62, 78, 50, 20);
            this.label6 = Rotulo("label6", "Número", 116, 62);
            this.txtNumNota = Pos(new TextBox(), "txtNumNota", 116, 78, 90, 20);
            this.label4 = Rotulo("label4", "Emissão", 210, 62);
            this.txtEmissao = Pos(new MaskedTextBox { Mask = "00/00/0000" }, "txtEmissao", 210, 78, 80, 20);
            this.label3 = Rotulo("label3", "Entrada", 294, 62);
            this.txtEntrada = Pos(new MaskedTextBox { Mask = "00/00/0000" }, "txtEntrada", 294, 78, 80, 20);
            this.label23 = Rotulo("label23", "Natureza da operação", 378, 62);
            this.txtNaturezaOperacao = Pos(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "txtNaturezaOperacao", 378, 78, 300, 21);
            this.txtChaveNfe = Pos(new TextBox { ReadOnly = true }, "txtChaveNfe", 8, 18, 300, 20);
            this.gbChaveNfe = Grupo("gbChaveNfe", "Chave NF-e", 686, 58, 318, 46, txtChaveNfe);
            this.gbCabecalho = Grupo("gbCabecalho", "Cabeçalho da nota", 6, 6, 1206, 110, label2, txtCodFornecedor, txtFornecedor, label30, txtCnpj, txtIe, txtEstado, label7, txtModelo,
                label8, txtSerie, label9, txtSubSerie, label6, txtNumNota, label4, txtEmissao, label3, txtEntrada, label23, txtNaturezaOperacao, gbChaveNfe);

            // itens
            this.gridItensNota = Pos(new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, ContextMenuStrip = contextMenuStrip2, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right }, "gridItensNota", 6, 18, 1194, 220);
            this.gridItensNota.RowPrePaint += gridItensNota_RowPrePaint;
            this.gridItensNota.DoubleClick += gridItensNota_DoubleClick;
            this.gridItensNota.KeyDown += gridItensNota_KeyDown;
            this.label34 = new Label { Name = "label34", Text = "Itens:", AutoSize = true, Location = new Point(6, 242), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.lblTotReg = Pos(new Label { Text = "0", Anchor = AnchorStyles.Bottom | AnchorStyles.Left }, "lblTotReg", 46, 242, 60, 16);
            this.gbItensNota = Grupo("gbItensNota", "Itens da nota", 6, 120, 1206, 262, gridItensNota, label34, lblTotReg);
            this.gbItensNota.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // totais
            this.label26 = Rotulo("label26", "Base ICMS", 8, 8); this.txtBaseIcms = Valor("txtBaseIcms", 8, 24);
            this.label14 = Rotulo("label14", "ICMS", 124, 8); this.txtIcms = Valor("txtIcms", 124, 24);
            this.label27 = Rotulo("label27", "Base ICMS ST", 240, 8); this.txtBaseIcmsSt = Valor("txtBaseIcmsSt", 240, 24);
            this.label15 = Rotulo("label15", "ICMS ST", 356, 8); this.txtIcmsSt = Valor("txtIcmsSt", 356, 24);
            this.label31 = Rotulo("label31", "ICMS desonerado", 472, 8); this.txtValorICMSDesonerado = Valor("txtValorICMSDesonerado", 472, 24);
            this.label57 = Rotulo("label57", "FCP", 588, 8); this.txtValorFCP = Valor("txtValorFCP", 588, 24);
            this.label61 = Rotulo("label61", "FCP ST", 704, 8); this.txtValorFCP_ST = Valor("txtValorFCP_ST", 704, 24);
            this.label22 = Rotulo("label22", "Total produtos", 820, 8); this.txtTotalProduto = Valor("txtTotalProduto", 820, 24);
            this.label28 = Rotulo("label28", "Base PIS", 8, 50); this.txtBasePis = Valor("txtBasePis", 8, 66);
            this.label48 = Rotulo("label48", "PIS", 124, 50); this.txtPis = Valor("txtPis", 124, 66);
            this.label29 = Rotulo("label29", "Base COFINS", 240, 50); this.txtBaseCofins = Valor("txtBaseCofins", 240, 66);
            this.label17 = Rotulo("label17", "COFINS", 356, 50); this.txtCofins = Valor("txtCofins", 356, 66);
            this.label10 = Rotulo("label10", "IPI", 472, 50); this.txtIpi = Valor("txtIpi", 472, 66);
            this.label16 = Rotulo("label16", "ISS", 588, 50); this.txtIss = Valor("txtIss", 588, 66);
            this.label18 = Rotulo("label18", "INSS", 704, 50); this.txtInss = Valor("txtInss", 704, 66);
            this.label19 = Rotulo("label19", "Bonificação", 820, 50); this.txtBonificacao = Valor("txtBonificacao", 820, 66);
            this.label5 = Rotulo("label5", "Frete", 8, 92); this.txtFrete = Valor("txtFrete", 8, 108);
            this.label12 = Rotulo("label12", "Seguro", 124, 92); this.txtSeguro = Valor("txtSeguro", 124, 108);
            this.label11 = Rotulo("label11", "Outras despesas", 240, 92); this.txtDespesas = Valor("txtDespesas", 240, 108);
            this.label24 = Rotulo("label24", "Despesa financeira", 356, 92); this.txtDespesaFinanceira = Valor("txtDespesaFinanceira", 356, 108);
            this.label13 = Rotulo("label13", "Desconto", 472, 92); this.txtDesconto = Valor("txtDesconto", 472, 108);
            this.label66 = Rotulo("label66", "Total da nota", 820, 92); this.txtTotalNota = Valor("txtTotalNota", 820, 108);
            this.tabTotais = new TabPage { Name = "tabTotais", Text = "Totais" };
            this.tabTotais.Controls.AddRange(new Control[] { label26, txtBaseIcms, label14, txtIcms, label27, txtBaseIcmsSt, label15, txtIcmsSt, label31, txtValorICMSDesonerado,
                label57, txtValorFCP, label61, txtValorFCP_ST, label22, txtTotalProduto, label28, txtBasePis, label48, txtPis, label29, txtBaseCofins, label17, txtCofins,
                label10, txtIpi, label16, txtIss, label18, txtInss, label19, txtBonificacao, label5, txtFrete, label12, txtSeguro, label11, txtDespesas,
                label24, txtDespesaFinanceira, label13, txtDesconto, label66, txtTotalNota });
            this.txtInfoNf = new RichTextBox { Name = "txtInfoNf", Dock = DockStyle.Fill };
            this.tabObservacao = new TabPage { Name = "tabObservacao", Text = "Informações complementares" };
            this.tabObservacao.Controls.Add(txtInfoNf);

            // associação de produto e coletor
            this.label1 = Rotulo("label1", "EAN", 8, 8);
            this.ctl_ean = Pos(new TextBox(), "ctl_ean", 8, 24, 120, 20);
            this.ctl_ean.Leave += ctl_ean_Leave;
            this.label20 = Rotulo("label20", "Referência", 134, 8);
            this.ctl_referencia = Pos(new TextBox(), "ctl_referencia", 134, 24, 100, 20);
            this.ctl_referencia.KeyDown += ctl_referencia_KeyDown;
            this.label25 = Rotulo("label25", "Código", 240, 8);
            this.ctl_produto_id = Pos(new TextBox(), "ctl_produto_id", 240, 24, 70, 20);
            this.ctl_produto_id.TextChanged += ctl_produto_id_TextChanged;
            this.label21 = Rotulo("label21", "Descrição (F2 pesquisa)", 316, 8);
            this.ctl_descricao = Pos(new TextBox(), "ctl_descricao", 316, 24, 360, 20);
            this.ctl_descricao.KeyDown += ctl_descricao_KeyDown;
            this.btncoletor = Pos(new Button { Text = "Baixar coletor" }, "btncoletor", 8, 54, 110, 28);
            this.btncoletor.Click += btncoletor_Click;
            this.button4 = Pos(new Button { Text = "Imprimir coleta" }, "button4", 124, 54, 110, 28);
            this.button4.Click += button4_Click;
            this.btnConferenciaCega = Pos(new Button { Text = "Conferência cega" }, "btnConferenciaCega", 240, 54, 120, 28);
            this.btnConferenciaCega.Click += btnConferenciaCega_Click;
            this.ctl_resultado_coleta = Pos(new RichTextBox { ReadOnly = true }, "ctl_resultado_coleta", 690, 8, 490, 120);
            this.tabAssociacao = new TabPage { Name = "tabAssociacao", Text = "Associação / coletor" };
            this.tabAssociacao.Controls.AddRange(new Control[] { label1, ctl_ean, label20, ctl_referencia, label25, ctl_produto_id, label21, ctl_descricao, btncoletor, button4, btnConferenciaCega, ctl_resultado_coleta });

            this.pgNotaEntrada = Pos(new TabControl { Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right }, "pgNotaEntrada", 6, 386, 1206, 166);
            this.pgNotaEntrada.TabPages.AddRange(new TabPage[] { tabTotais, tabObservacao, tabAssociacao });
            this.btnSalvar = Pos(new Button { Text = "Salvar (F5)", Anchor = AnchorStyles.Bottom | AnchorStyles.Right }, "btnSalvar", 1102, 560, 110, 34);
            this.btnSalvar.Click += btnSalvar_Click;
            this.button3 = Pos(new Button { Text = "Limpar", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Visible = false }, "button3", 986, 560, 110, 34);
            this.button3.Click += button3_Click;
            this.tabPreLancamento = new TabPage { Size = new Size(1220, 602), Name = "tabPreLancamento", Text = "Pré-lançamento" };
            this.tabPreLancamento.Controls.AddRange(new Control[] { gbCabecalho, gbItensNota, pgNotaEntrada, btnSalvar, button3 });

            // erros e XML
            this.gridErros = new DataGridView { Name = "gridErros", Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            this.gridErros.DoubleClick += gridErros_DoubleClick;
            this.tabErros = new TabPage { Name = "tabErros", Text = "Erros" };
            this.tabErros.Controls.Add(gridErros);
            this.txtXml = new RichTextBox { Name = "txtXml", Dock = DockStyle.Fill };
            this.tabXml = new TabPage { Name = "tabXml", Text = "XML" };
            this.tabXml.Controls.Add(txtXml);

            this.Dados = new TabControl { Name = "Dados", Size = new Size(1228, 628), Dock = DockStyle.Fill };
            this.Dados.TabPages.AddRange(new TabPage[] { tabManifestacao, tabPreLancamento, tabErros, tabXml });

            this.Controls.Add(Dados);
            this.KeyPreview = true;
            this.Name = "FrmManifestacaoNota";
            this.Text = "Manifestação de notas fiscais";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += FrmManifestacaoNota_Load;
            this.KeyDown += FrmManifestacaoNota_KeyDown;
        }
    }
}
