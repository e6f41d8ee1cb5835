/*
 * Builds the person register screen in code. InitializeComponent creates the control fields of
 * this class by reflection and places each one with small static helpers that set text, bounds and
 * tab order and add it to a parent. It lays out the header, the seventeen tabs and their contents,
 * runs InitializeComponentPart2 and then wires the events to their handlers. Call order matters,
 * because Poe numbers tab stops by how many children the parent already holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FORMSPADRAO
{
    /// <summary>
    /// Montagem da tela de pessoas: cria os controles declarados em FrmPessoaDetalhe.cs, dispõe os
    /// que InitializeComponentPart2 (FrmPessoaDetalhe.Designer.cs) não trata e liga os eventos aos
    /// métodos das outras partes. InitializeComponentPart2 cuida das abas Contato, Informação, parte
    /// de Documentos e de Vale Crédito.
    /// </summary>
    public partial class FrmPessoaDetalhe
    {
        /// <summary>
        /// The loop skips fields already set, abstract types and non-components, and a field typed
        /// DateTimePicker gets a UTEIS.DataPicker. Controls and menu items take the field name as
        /// their Name. The vale crédito date and value are sized after InitializeComponentPart2, so
        /// those sizes are the final ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            // Cada campo de controle desta classe (não os da base) recebe uma instância com o
            // próprio nome; as datas usam UTEIS.DataPicker.
            foreach (FieldInfo f in typeof(FrmPessoaDetalhe).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract || f.GetValue(this) != null) continue;
                Component c = (Component)Activator.CreateInstance(f.FieldType == typeof(DateTimePicker) ? typeof(UTEIS.DataPicker) : f.FieldType);
                if (c is Control) ((Control)c).Name = f.Name;
                if (c is ToolStripItem) ((ToolStripItem)c).Name = f.Name;
                f.SetValue(this, c);
            }
            this.SuspendLayout();

            // === Cabeçalho ===
            Campo(this, lbl_pessoa_id, "Código", ctl_pessoa_id, 10, 8, 80);
            Poe(this, pictureBox3, null, 228, 8, 20, 20);
            pictureBox3.BorderStyle = BorderStyle.FixedSingle;
            pictureBox3.Cursor = Cursors.Hand;
            Campo(this, lbl_cpfcnpj, "CPF/CNPJ", ctl_cpfcnpj, 252, 8, 130, 80);
            Poe(this, btnConsultarCNPJ, "Consultar CNPJ", 472, 7, 100, 22);
            Poe(this, ctl_inativo, "Inativo", 578, 8, 60, 20);
            Campo(this, lbl_nome_pessoa, "Nome", ctl_nome_pessoa, 10, 34, 486);
            Campo(this, lbl_razao_social, "Razão Social", ctl_razao_social, 10, 60, 486);
            Poe(this, gbTipoPessoa, "Tipo", 10, 84, 628, 66);
            CheckBox[] tipos = { ctl_cliente, ctl_fornecedor, ctl_funcionario, ctl_vendedor, ctl_tecnico, ctl_fabricante, ctl_transportador, ctl_emitente, ctl_tipo_entregador };
            string[] nomesTipos = { "Cliente", "Fornecedor", "Funcionário", "Vendedor", "Técnico", "Fabricante", "Transportador", "Emitente", "Entregador" };
            for (int i = 0; i < tipos.Length; i++)
                Poe(gbTipoPessoa, tipos[i], nomesTipos[i], 10 + (i % 5) * 122, 18 + (i / 5) * 22, 118, 20);
            ctl_tipo_entregador.Visible = false;
            Poe(this, gbFoto, "Foto", 646, 2, 306, 148);
            Poe(gbFoto, ctl_foto, null, 8, 16, 110, 124);
            ctl_foto.BorderStyle = BorderStyle.FixedSingle;
            ctl_foto.SizeMode = PictureBoxSizeMode.Zoom;
            Poe(gbFoto, cbDispositivos, null, 124, 16, 174, 21);
            cbDispositivos.DropDownStyle = ComboBoxStyle.DropDownList;
            // O texto do botão guarda o estado da câmera ("" parada, "C" capturando).
            Poe(gbFoto, btIniciar, "", 124, 42, 84, 23);
            Poe(gbFoto, btnCarregarFoto, "Carregar", 214, 42, 84, 23);
            Poe(gbFoto, btnLimparaFoto, "Limpar", 124, 70, 84, 23);
            Poe(gbFoto, btnImprmir, "Ficha", 214, 70, 84, 23);
            Poe(gbFoto, lbEstado, "", 124, 100, 174, 36);

            // === Abas ===
            Poe(this, tabDados, null, 4, 156, 949, 401);
            tabDados.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabPage[] abas = { tabEndereco, tabDocumento, tabContato, tabInformacao, tabVendas, tabRepresentantes, tabDadosBancarios, tabHistoricoCompra, tabEstatisticaFornecedor, tabHistoricoVendas, tabEstatisticasVendas, tabHistoricoVendedor, tabEstatisticaVendedor, tabCartaoFidelidade, tabValeCredito, tabPageGrupoComissao, tabUltimaAlteracao };
            string[] nomesAbas = { "Endereço", "Documentos", "Contato", "Informação", "Vendas", "Representantes", "Dados Bancários", "Histórico Compras", "Estatística Compras", "Histórico Vendas", "Estatística Vendas", "Histórico Vendedor", "Estatística Vendedor", "Cartão Fidelidade", "Vale Crédito", "Grupo Comissão", "Última Alteração" };
            for (int i = 0; i < abas.Length; i++)
            {
                abas[i].Text = nomesAbas[i];
                abas[i].UseVisualStyleBackColor = true;
                tabDados.TabPages.Add(abas[i]);
            }

            // Endereço
            Campo(tabEndereco, lbl_cep, "CEP", ctl_cep, 39, 18, 100);
            Poe(tabEndereco, buscaCep, "Buscar CEP", 280, 17, 90, 22);
            Campo(tabEndereco, lbl_logradouro, "Logradouro", ctl_logradouro, 39, 44, 500);
            Campo(tabEndereco, lbl_numero, "Número", ctl_numero, 39, 70, 100);
            Campo(tabEndereco, lbl_complemento, "Complemento", ctl_complemento, 308, 70, 231);
            Campo(tabEndereco, lbl_bairro, "Bairro", ctl_bairro, 39, 96, 300);
            Campo(tabEndereco, lbl_estado, "Estado", ctl_estado, 39, 122, 70);
            Campo(tabEndereco, lbl_cidade, "Cidade", ctl_cidade, 39, 148, 300);
            Poe(tabEndereco, button16, "X", 480, 147, 24, 22);
            Campo(tabEndereco, lbl_codibge, "Código IBGE", ctl_codibge, 39, 174, 100);
            Campo(tabEndereco, lbl_codigo_pais, "País", ctl_codigo_pais, 39, 200, 300);
            Campo(tabEndereco, lbl_referencia, "Referência", ctl_referencia, 39, 226, 500);

            // Documentos (IE, IM, RG e órgão emissor vêm de InitializeComponentPart2)
            foreach (Control c in new Control[] { lbl_ie, ctl_ie, lbl_im, ctl_im, lbl_rg, ctl_rg, lbl_orgao_emissor_rg, ctl_orgao_emissor_rg })
                tabDocumento.Controls.Add(c);
            Campo(tabDocumento, lbl_data_emissao_rg, "Data Emissão RG", ctl_data_emissao_rg, 39, 82, 80);
            Data(ctl_data_emissao_rg);
            Campo(tabDocumento, lbl_cnh, "CNH", ctl_cnh, 39, 114, 126);
            Campo(tabDocumento, lbl_pis, "Pis", ctl_pis, 308, 114, 126);
            Campo(tabDocumento, lbl_titulo_eleitor, "Título Eleitor", ctl_titulo_eleitor, 39, 146, 126);
            Campo(tabDocumento, lbl_titulo_zona, "Zona", ctl_titulo_zona, 308, 146, 60);
            Campo(tabDocumento, lbl_titulo_secao, "Seção", ctl_titulo_secao, 39, 178, 60);
            Campo(tabDocumento, lbl_ctps, "CTPS", ctl_ctps, 308, 178, 126);

            // Vendas
            Campo(tabVendas, lbl_limitecredito, "Limite Crédito", ctl_limitecredito, 39, 18, 100);
            Campo(tabVendas, lbl_saldo_devedor, "Saldo Devedor", ctl_saldo_devedor, 39, 44, 100);
            Campo(tabVendas, lbl_saldo_credor, "Saldo Credor", ctl_saldo_credor, 39, 70, 100);
            Campo(tabVendas, lbl_descontomaximo, "Desconto Máximo %", ctl_descontomaximo, 39, 96, 100);
            foreach (MaskedNumber.MaskedNumber n in new[] { ctl_limitecredito, ctl_saldo_devedor, ctl_saldo_credor, ctl_descontomaximo })
                Valor(n);
            Poe(tabVendas, ctl_permitir_venda_limite_ultrapassado, "Permitir venda com limite ultrapassado", 174, 122, 260, 20);
            Campo(tabVendas, lbl_tipo_venda_id, "Tabela de Preço", ctl_tipo_venda_id, 300, 18, 280);
            Poe(tabVendas, btnLimpaTabPreco, "X", 745, 17, 24, 22);
            Campo(tabVendas, lbl_planoconta_id, "Plano de Contas", ctl_planoconta_id, 300, 44, 280);
            Poe(tabVendas, btnPlanoContas, "...", 718, 43, 24, 22);
            Poe(tabVendas, btnLimpaPlano, "X", 745, 43, 24, 22);
            Campo(tabVendas, lbl_vendedor_id, "Vendedor", ctl_vendedor_id, 300, 70, 280);
            Poe(tabVendas, btnLimpaVendedor, "X", 745, 69, 24, 22);
            Campo(tabVendas, lbl_rota_id, "Rota", ctl_rota_id, 300, 96, 280);
            Poe(tabVendas, btnLimpaRota, "X", 745, 95, 24, 22);
            Campo(tabVendas, lbl_forma_pagamento_id, "Forma Pagamento", ctl_forma_pagamento_id, 300, 122, 280);
            Poe(tabVendas, btnLimpaFormapg, "X", 745, 121, 24, 22);
            Campo(tabVendas, lbl_condicao_pagamento_id, "Condição Pagamento", ctl_condicao_pagamento_id, 300, 148, 280);
            Poe(tabVendas, btnLimpaCondPg, "X", 745, 147, 24, 22);
            Campo(tabVendas, label2, "Convênio", ctl_convenio_id, 300, 174, 280);
            Poe(tabVendas, button17, "X", 745, 173, 24, 22);
            Poe(tabVendas, gbBloqueio, "Bloqueio", 39, 206, 500, 160);
            Poe(gbBloqueio, ctl_bloqueio, "Bloqueado", 10, 18, 100, 20);
            Campo(gbBloqueio, lbl_tipo_bloqueio, "Tipo Bloqueio", ctl_tipo_bloqueio, 10, 42, 200, 100);
            // O índice do item é o tipo gravado: 0 nenhum, 1 parcial, 2 total.
            ctl_tipo_bloqueio.DropDownStyle = ComboBoxStyle.DropDownList;
            ctl_tipo_bloqueio.Items.AddRange(new object[] { "", "Parcial", "Total" });
            Poe(gbBloqueio, button13, "X", 322, 41, 24, 22);
            Poe(gbBloqueio, gbMotivoBloqueio, "Motivo", 10, 68, 480, 84);
            Poe(gbMotivoBloqueio, ctl_motivo_bloqueio, null, 0, 0, 0, 0);
            ctl_motivo_bloqueio.Dock = DockStyle.Fill;
            Poe(tabVendas, gbLinkAapp, "Link App", 560, 206, 370, 56);
            gbLinkAapp.Visible = false;
            Poe(gbLinkAapp, btnGerarLink, "Gerar Link", 10, 20, 90, 23);
            Poe(gbLinkAapp, ctl_link_app, null, 106, 21, 254, 20);

            // Representantes
            Campo(tabRepresentantes, lbl_pessoa_representante_id, "Código", ctl_pessoa_representante_id, 39, 18, 80);
            Campo(tabRepresentantes, lbl_nome_representante, "Nome", ctl_nome_representante, 39, 44, 400);
            Campo(tabRepresentantes, lbl_telefone_representante, "Telefone", ctl_telefone_representante, 39, 70, 150);
            Campo(tabRepresentantes, lbl_email_representante, "E-mail", ctl_email_representante, 39, 96, 400);
            Grade(tabRepresentantes, gridPessoaRepresentante, 39, 128, 860, 236);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { tsmAssociarProduto, localEstoqueToolStripMenuItem });
            tsmAssociarProduto.Text = "Excluir";
            localEstoqueToolStripMenuItem.Text = "Alterar";
            gridPessoaRepresentante.ContextMenuStrip = contextMenuStrip1;

            // Dados bancários
            Campo(tabDadosBancarios, lbl_banco_id, "Banco", ctl_banco_id, 39, 18, 300);
            Campo(tabDadosBancarios, lbl_agencia, "Agência", ctl_agencia, 39, 44, 100);
            Campo(tabDadosBancarios, lbl_conta_bancaria, "Conta", ctl_conta_bancaria, 39, 70, 150);
            Poe(tabDadosBancarios, button2, "Salvar", 174, 96, 90, 23);
            Poe(tabDadosBancarios, button1, "Excluir", 270, 96, 90, 23);
            Poe(tabDadosBancarios, btnLimparDadosBancario, "Limpar", 366, 96, 90, 23);
            Grade(tabDadosBancarios, gridDadosBancarios, 39, 128, 860, 236);

            // Históricos e estatísticas: período, pesquisa e grades
            Periodo(tabHistoricoCompra, groupBox11, ctl_Historico_compra_data_inicial, ctl_Historico_compra_data_final, btnPesquisarHistoricoCompra);
            Caixa(tabHistoricoCompra, gbNotasFornecedor, "Notas", gridNotasFornecedor, 54, 150);
            Caixa(tabHistoricoCompra, gbItensFornecedor, "Itens", gridItensFornecedor, 206, 140);
            Total(tabHistoricoCompra, label19, lbl_total_notas_compras);
            Periodo(tabEstatisticaFornecedor, groupBox1, ctl_estatistica_fornecedor_data_inicial, ctl_estatistica_fornecedor_data_final, btnPesquisaEstatisticaCompra);
            Poe(tabEstatisticaFornecedor, btnGerarGrafico, "Gráfico", 348, 20, 90, 23);
            Grade(tabEstatisticaFornecedor, gridEstatisticaFornecedor, 6, 56, 929, 312);
            Periodo(tabHistoricoVendas, groupBox4, ctl_Historico_venda_data_inicial, ctl_Historico_venda_data_final, btnPesquisaHistoricoVenda);
            Caixa(tabHistoricoVendas, groupBox3, "Notas", gridNotasCliente, 54, 150);
            Caixa(tabHistoricoVendas, groupBox2, "Itens", gridItensCliente, 206, 140);
            Total(tabHistoricoVendas, label1, lbl_total_notas_vendas);
            Periodo(tabEstatisticasVendas, groupBox5, ctl_estatistica_cliente_data_inicial, ctl_estatistica_cliente_data_final, btnPesquisaEstatisticaVenda);
            Poe(tabEstatisticasVendas, button3, "Gráfico", 348, 20, 90, 23);
            Grade(tabEstatisticasVendas, gridEstatisticaCliente, 6, 56, 929, 312);
            Periodo(tabHistoricoVendedor, groupBox9, ctl_Historico_vendedor_data_inicial, ctl_Historico_vendedor_data_final, btnHistoricoVendaVendedor);
            Caixa(tabHistoricoVendedor, groupBox7, "Notas", gridNotasFuncionario, 54, 150);
            Caixa(tabHistoricoVendedor, groupBox6, "Itens", gridItensFuncionario, 206, 140);
            Total(tabHistoricoVendedor, label20, lbl_total_notas_vendedor);
            Periodo(tabEstatisticaVendedor, groupBox8, ctl_estatistica_funcionario_data_inicial, ctl_estatistica_funcionario_data_final, btnPesquisaEstatisticaVendedor);
            Poe(tabEstatisticaVendedor, btnGerarGraficoFuncionario, "Gráfico", 348, 20, 90, 23);
            Grade(tabEstatisticaVendedor, gridEstatisticaFuncionario, 6, 56, 929, 312);

            // Cartão fidelidade
            Poe(tabCartaoFidelidade, groupBox12, "Período", 6, 3, 164, 44);
            Poe(groupBox12, ctl_filtro_cartao_fidelidade_inicial, null, 6, 18, 69, 20);
            Poe(groupBox12, ctl_filtro_cartao_fidelidade_final, null, 81, 18, 69, 20);
            Data(ctl_filtro_cartao_fidelidade_inicial);
            Data(ctl_filtro_cartao_fidelidade_final);
            Poe(tabCartaoFidelidade, button20, "Pesquisar", 176, 20, 90, 23);
            Campo(tabCartaoFidelidade, label111, "Mínimo Pontos Resgate", ctl_cartao_fidelidade_quantidade_minima_pontos_resgate, 280, 4, 80);
            Campo(tabCartaoFidelidade, label110, "Valor Compra", ctl_cartao_fidelidade_valor_compra, 280, 28, 80);
            Campo(tabCartaoFidelidade, label109, "Valor Ponto", ctl_cartao_fidelidade_valor_ponto, 500, 4, 80);
            Campo(tabCartaoFidelidade, label6, "Quantidade Pontos", ctl_quantidade_pontos, 500, 28, 80);
            foreach (MaskedNumber.MaskedNumber n in new[] { ctl_cartao_fidelidade_valor_compra, ctl_cartao_fidelidade_valor_ponto, ctl_quantidade_pontos })
                Valor(n);
            Poe(tabCartaoFidelidade, button7, "Gerar Pontos", 720, 27, 100, 23);
            Grade(tabCartaoFidelidade, GridCartaoFidelidade, 6, 56, 929, 280);
            Poe(tabCartaoFidelidade, label14, "Pontos:", 480, 343, 70, 20);
            Poe(tabCartaoFidelidade, ctl_cartao_fidelidade_pontos, "0", 550, 343, 100, 20);
            Poe(tabCartaoFidelidade, label10, "Saldo:", 680, 343, 70, 20);
            Poe(tabCartaoFidelidade, ctl_saldo_cartao_fidelidade, "0,00", 750, 343, 100, 20);

            // Vale crédito (o resto da aba vem de InitializeComponentPart2)
            Poe(tabValeCredito, label3, "Data", 13, 18, 132, 20);
            Rotulo(label3);
            Poe(tabValeCredito, label5, "Valor", 240, 18, 100, 20);
            Rotulo(label5);
            Poe(tabValeCredito, button19, "Salvar", 450, 16, 90, 23);
            Poe(tabValeCredito, button18, "Excluir", 546, 16, 90, 23);
            Grade(tabValeCredito, gridValeCredito, 13, 90, 913, 245);

            // Grupo comissão
            Campo(tabPageGrupoComissao, lbl_grupo_id, "Grupo", ctl_grupo_id, 39, 18, 300);
            Poe(tabPageGrupoComissao, btnAdicionarGrupo, "Adicionar", 480, 17, 100, 23);
            Poe(tabPageGrupoComissao, btnAdicionarTodosGrupos, "Adicionar Todos", 586, 17, 110, 23);
            Grade(tabPageGrupoComissao, gridGrupoComissao, 39, 50, 860, 314);
            contextMenuStrip2.Items.Add(excluirGrupoToolStripMenuItem);
            excluirGrupoToolStripMenuItem.Text = "Excluir";
            gridGrupoComissao.ContextMenuStrip = contextMenuStrip2;

            // Última alteração
            Campo(tabUltimaAlteracao, label38, "Cadastro", lbl_dados_cadastro, 39, 18, 600);
            Campo(tabUltimaAlteracao, label40, "Última Alteração", lbl_dados_alteracoes, 39, 44, 600);

            foreach (TextBox t in new[] { ctl_nome_pessoa, ctl_razao_social, ctl_logradouro, ctl_complemento, ctl_bairro, ctl_referencia, ctl_nome_representante })
                t.CharacterCasing = CharacterCasing.Upper;
            openFileDialog1.Filter = "Imagens|*.jpg;*.jpeg;*.png;*.bmp;*.gif|Todos|*.*";
            errorProvider1.ContainerControl = this;

            InitializeComponentPart2();
            Data(ctl_data_vale_credito);
            ctl_data_vale_credito.Size = new Size(80, 20);
            Valor(ctl_valor_valor_credito);
            ctl_valor_valor_credito.SetBounds(345, 18, 100, 20);

            // === Eventos ===
            this.Load += new EventHandler(this.FrmPessoaDetalhe_Load);
            this.Activated += new EventHandler(this.FrmPessoaDetalhe_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmPessoaDetalhe_FormClosing);
            this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            this.ctl_pessoa_id.KeyPress += new KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            this.ctl_pessoa_id.TextChanged += new EventHandler(this.ctl_pessoa_id_TextChanged);
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            this.ctl_cpfcnpj.Enter += new EventHandler(this.txtCpfCnpj_Enter_1);
            this.ctl_cpfcnpj.KeyDown += new KeyEventHandler(this.txtCpfCnpj_KeyDown);
            this.ctl_cpfcnpj.Leave += new EventHandler(this.txtCpfCnpj_Leave_1);
            this.btnConsultarCNPJ.Click += new EventHandler(this.btnConsultarCNPJ_Click);
            this.ctl_nome_pessoa.KeyDown += new KeyEventHandler(this.txtNome_KeyDown);
            this.ctl_nome_pessoa.Leave += new EventHandler(this.txtNome_Leave);
            this.ctl_razao_social.KeyDown += new KeyEventHandler(this.txtRazaoSocial_KeyDown);
            this.btIniciar.Click += new EventHandler(this.btIniciar_Click_1);
            this.btnCarregarFoto.Click += new EventHandler(this.btnCarregarFoto_Click_1);
            this.btnLimparaFoto.Click += new EventHandler(this.btnLimparaFoto_Click);
            this.btnImprmir.Click += new EventHandler(this.btnImprmir_Click);
            this.ctl_cep.KeyPress += new KeyPressEventHandler(this.ctl_cep_KeyPress);
            this.buscaCep.Click += new EventHandler(this.button2_Click);
            this.ctl_estado.SelectedIndexChanged += new EventHandler(this.ctl_estado_SelectedIndexChanged);
            this.ctl_estado.Leave += new EventHandler(this.txtEstado_Leave);
            this.ctl_cidade.SelectedIndexChanged += new EventHandler(this.ctl_cidade_SelectedIndexChanged);
            this.ctl_cidade.Leave += new EventHandler(this.txtCidade_Leave_2);
            this.button16.Click += new EventHandler(this.button16_Click);
            this.btnLimpaTabPreco.Click += new EventHandler(this.button8_Click);
            this.btnPlanoContas.Click += new EventHandler(this.btnPlanoContas_Click);
            this.btnLimpaPlano.Click += new EventHandler(this.button10_Click);
            this.btnLimpaVendedor.Click += new EventHandler(this.button7_Click);
            this.btnLimpaRota.Click += new EventHandler(this.button6_Click);
            this.btnLimpaFormapg.Click += new EventHandler(this.button11_Click);
            this.btnLimpaCondPg.Click += new EventHandler(this.button12_Click);
            this.button17.Click += new EventHandler(this.button17_Click);
            this.button13.Click += new EventHandler(this.button13_Click);
            this.btnGerarLink.Click += new EventHandler(this.btnGerarLink_Click);
            this.ctl_pessoa_representante_id.TextChanged += new EventHandler(this.ctl_pessoa_representante_id_TextChanged);
            this.ctl_email_representante.KeyDown += new KeyEventHandler(this.txtEmailRepresentante_KeyDown);
            this.tsmAssociarProduto.Click += new EventHandler(this.tsmAssociarProduto_Click);
            this.localEstoqueToolStripMenuItem.Click += new EventHandler(this.localEstoqueToolStripMenuItem_Click);
            this.button2.Click += new EventHandler(this.button2_Click_1);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.btnLimparDadosBancario.Click += new EventHandler(this.btnLimparDadosBancario_Click);
            this.gridDadosBancarios.CellDoubleClick += new DataGridViewCellEventHandler(this.gridDadosBancarios_CellDoubleClick);
            this.tabHistoricoCompra.Enter += new EventHandler(this.tabHistoricoCompra_Enter);
            this.ctl_Historico_compra_data_inicial.KeyDown += new KeyEventHandler(this.ctl_Historico_compra_data_inicial_KeyDown);
            this.ctl_Historico_compra_data_final.KeyDown += new KeyEventHandler(this.ctl_Historico_compra_data_final_KeyDown);
            this.btnPesquisarHistoricoCompra.Click += new EventHandler(this.btnPesquisarHistoricoCompra_Click);
            this.gridNotasFornecedor.CellClick += new DataGridViewCellEventHandler(this.gridNotasFornecedor_CellClick);
            this.ctl_estatistica_fornecedor_data_inicial.KeyDown += new KeyEventHandler(this.ctl_estatistica_fornecedor_data_inicial_KeyDown);
            this.ctl_estatistica_fornecedor_data_final.KeyDown += new KeyEventHandler(this.ctl_estatistica_fornecedor_data_final_KeyDown);
            this.btnPesquisaEstatisticaCompra.Click += new EventHandler(this.btnPesquisaEstatisticaCompra_Click);
            this.btnGerarGrafico.Click += new EventHandler(this.btnGerarGrafico_Click);
            this.ctl_Historico_venda_data_inicial.KeyDown += new KeyEventHandler(this.ctl_Historico_venda_data_inicial_KeyDown);
            this.ctl_Historico_venda_data_final.KeyDown += new KeyEventHandler(this.ctl_Historico_venda_data_final_KeyDown);
            this.btnPesquisaHistoricoVenda.Click += new EventHandler(this.btnPesquisaHistoricoVenda_Click);
            this.gridNotasCliente.CellClick += new DataGridViewCellEventHandler(this.gridNotasCliente_CellClick);
            this.ctl_estatistica_cliente_data_inicial.KeyDown += new KeyEventHandler(this.ctl_estatistica_cliente_data_inicial_KeyDown);
            this.ctl_estatistica_cliente_data_final.KeyDown += new KeyEventHandler(this.ctl_estatistica_cliente_data_final_KeyDown);
            this.btnPesquisaEstatisticaVenda.Click += new EventHandler(this.btnPesquisaEstatisticaVenda_Click);
            this.button3.Click += new EventHandler(this.button3_Click);
            this.ctl_Historico_vendedor_data_inicial.KeyDown += new KeyEventHandler(this.ctl_vendedor_data_inicial_KeyDown);
            this.ctl_Historico_vendedor_data_final.KeyDown += new KeyEventHandler(this.ctl_Historico_vendedor_data_final_KeyDown);
            this.btnHistoricoVendaVendedor.Click += new EventHandler(this.btnHistoricoVendaVendedor_Click);
            this.gridNotasFuncionario.CellClick += new DataGridViewCellEventHandler(this.gridNotasVendedor_CellClick);
            this.btnPesquisaEstatisticaVendedor.Click += new EventHandler(this.btnPesquisaEstatisticaVendedor_Click);
            this.btnGerarGraficoFuncionario.Click += new EventHandler(this.btnGerarGraficoFuncionario_Click);
            this.button20.Click += new EventHandler(this.button20_Click);
            this.button7.Click += new EventHandler(this.button7_Click_1);
            this.button19.Click += new EventHandler(this.button19_Click);
            this.button18.Click += new EventHandler(this.button18_Click);
            this.gridValeCredito.DoubleClick += new EventHandler(this.gridValeCredito_DoubleClick);
            this.btnAdicionarGrupo.Click += new EventHandler(this.btnAdicionarGrupo_Click);
            this.btnAdicionarTodosGrupos.Click += new EventHandler(this.btnAdicionarTodosGrupos_Click);
            this.excluirGrupoToolStripMenuItem.Click += new EventHandler(this.excluirGrupoToolStripMenuItem_Click);

            // === Formulário ===
            this.ClientSize = new Size(957, 611);
            this.panel1.SetBounds(0, 561, 957, 50);
            this.Name = "FrmPessoaDetalhe";
            this.Text = "Cadastro de Pessoas";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void Poe(Control pai, Control ctl, string texto, int x, int y, int largura, int altura)
        {
            if (texto != null) ctl.Text = texto;
            ctl.SetBounds(x, y, largura, altura);
            // Tab order follows call order: the first child of a parent gets 0 and the next 1. In
            // Documentos the eight controls added directly come first, so lbl_data_emissao_rg gets
            // 8.
            ctl.TabIndex = pai.Controls.Count;
            pai.Controls.Add(ctl);
        }

        private static void Rotulo(Label lbl)
        {
            lbl.BackColor = SystemColors.ControlLight;
            lbl.BorderStyle = BorderStyle.FixedSingle;
            lbl.FlatStyle = FlatStyle.Flat;
            lbl.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>Rótulo à esquerda (no estilo dos rótulos do designer) e o campo logo à direita.</summary>
        private static void Campo(Control pai, Label lbl, string texto, Control ctl, int x, int y, int largura, int larguraRotulo = 129)
        {
            Poe(pai, lbl, texto, x, y, larguraRotulo, 20);
            Rotulo(lbl);
            // The field starts 6 pixels right of the label. For the code box, the label with the
            // default width 129 spans 10 to 139, so the field sits at 145.
            Poe(pai, ctl, null, x + larguraRotulo + 6, y, largura, 20);
        }

        private static void Data(MaskedTextBox ctl)
        {
            // The mask takes two, two and four digits separated by slashes, and ValidatingType
            // makes the box parse its text as a DateTime when it is validated.
            ctl.Mask = "00/00/0000";
            ctl.ValidatingType = typeof(DateTime);
        }

        private static void Valor(MaskedNumber.MaskedNumber ctl)
        {
            ctl.Format = MaskedNumber.MaskedNumberFormat.Currency;
            ctl.TextAlign = HorizontalAlignment.Right;
            ctl.Text = "0,00";
        }

        private static void Grade(Control pai, DataGridView grade, int x, int y, int largura, int altura)
        {
            Poe(pai, grade, null, x, y, largura, altura);
            grade.AllowUserToAddRows = false;
            grade.AllowUserToDeleteRows = false;
            grade.ReadOnly = true;
            grade.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grade.BackgroundColor = SystemColors.Window;
        }

        /// <summary>Grade ocupando uma caixa da largura da aba.</summary>
        private static void Caixa(TabPage aba, GroupBox caixa, string titulo, DataGridView grade, int y, int altura)
        {
            Poe(aba, caixa, titulo, 6, y, 929, altura);
            // Zero bounds are placeholders; Dock Fill then sizes the grid to the group box.
            Grade(caixa, grade, 0, 0, 0, 0);
            grade.Dock = DockStyle.Fill;
        }

        /// <summary>Período (data inicial e final) e o botão que pesquisa nele.</summary>
        private static void Periodo(TabPage aba, GroupBox caixa, DateTimePicker inicial, DateTimePicker final, Button pesquisa)
        {
            Poe(aba, caixa, "Período", 6, 3, 226, 48);
            Poe(caixa, inicial, null, 6, 19, 100, 20);
            Poe(caixa, final, null, 114, 19, 100, 20);
            inicial.Format = final.Format = DateTimePickerFormat.Short;
            Poe(aba, pesquisa, "Pesquisar", 240, 20, 100, 23);
        }

        private static void Total(TabPage aba, Label rotulo, Label total)
        {
            Poe(aba, rotulo, "Total:", 700, 350, 80, 20);
            Poe(aba, total, "0,00", 780, 350, 150, 20);
            rotulo.TextAlign = ContentAlignment.MiddleRight;
        }
    }
}
