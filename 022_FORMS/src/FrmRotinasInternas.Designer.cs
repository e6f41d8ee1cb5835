namespace FORMS
{
    partial class FrmRotinasInternas
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRotinasInternas));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.ctl_reprocessar_produto_medicamento = new System.Windows.Forms.RadioButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnIniciar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnCancelar = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeral = new System.Windows.Forms.TabPage();
            this.RefazerPermissoes = new System.Windows.Forms.GroupBox();
            this.ctl_refazer_permissoes = new System.Windows.Forms.ComboBox();
            this.ctl_marcar_notas_scantech = new System.Windows.Forms.RadioButton();
            this.ctl_refazer_auditoria_cheques_recebidos = new System.Windows.Forms.RadioButton();
            this.ctl_refazer_auditoria_contas_receber = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_formata_grade = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_pessoas_tabelas = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_razao_social = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_venda_cartao_empresa = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_unidade_medida = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_venda_cartao = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_bandeira = new System.Windows.Forms.RadioButton();
            this.ctl_generators = new System.Windows.Forms.RadioButton();
            this.tabNotasSaida = new System.Windows.Forms.TabPage();
            this.ctL_reprocessar_rateio_despesas = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_custo_fornecedor_venda = new System.Windows.Forms.RadioButton();
            this.ctl_limpar_nf_saida_xml_notas_arquivadas = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_reducao_base_calculo = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_custo_final_venda = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_custo_liquido_venda = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_aliquota_icms = new System.Windows.Forms.RadioButton();
            this.ctl_sincronizar_pessao_nf_saida_conta_receber = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_tipo_venda_preco_padrao = new System.Windows.Forms.RadioButton();
            this.ctl_limpar_xml_nf_saida = new System.Windows.Forms.RadioButton();
            this.ctl_compara_valor_nota_xml = new System.Windows.Forms.RadioButton();
            this.ctl_compara_nfsaida_nfsaidapagamentos = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_rejeicao_865_869 = new System.Windows.Forms.RadioButton();
            this.ctl_calcula_pis_cofins = new System.Windows.Forms.RadioButton();
            this.ctl_gerar_txt_vendas = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_nf_saida_xml = new System.Windows.Forms.RadioButton();
            this.clt_compara_arqtxt_sefaz = new System.Windows.Forms.RadioButton();
            this.ctl_compara_nfsaida_nfsaidaitens = new System.Windows.Forms.RadioButton();
            this.ctl_gera_numero_itens = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_devolucao_saida = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_chave_nfe_xml_retorno = new System.Windows.Forms.RadioButton();
            this.ctl_excluir_itens_errado_nf_saida = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_dataemissao_xmlretorno = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_bases_icms = new System.Windows.Forms.RadioButton();
            this.ctl_acerta_cst_cfop = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_icms_st = new System.Windows.Forms.RadioButton();
            this.ctl_chavenfe_duplicada = new System.Windows.Forms.RadioButton();
            this.tabNotaEntrada = new System.Windows.Forms.TabPage();
            this.ctl_corrigir_valor_nf_manifestacao = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_base_icms_nf_entrada = new System.Windows.Forms.RadioButton();
            this.ctl_compara_nfentrada_nfentradaitens = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_data_alteracao_produto = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_fornecedores_produtos = new System.Windows.Forms.RadioButton();
            this.tabProdutos = new System.Windows.Forms.TabPage();
            this.ctl_sincronizar_movimenta_estoque_produto_estoque = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_movimenta_estoque = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_estoque_pedido = new System.Windows.Forms.RadioButton();
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime = new System.Windows.Forms.RadioButton();
            this.ctl_gerar_estoque_retroativo = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_margem_lucro = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_cfop_cst_produtos = new System.Windows.Forms.RadioButton();
            this.ctl_inativar_produtos_estoque_zerado = new System.Windows.Forms.RadioButton();
            this.ctl_inativar_produtos_sem_vendas = new System.Windows.Forms.RadioButton();
            this.ctl_sincronizar_produto_fenretec = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_preco_venda_nf_entrada = new System.Windows.Forms.RadioButton();
            this.ctl_produto_localizacao = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_movimenta_estoque_preco_custo = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_preco_venda = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_preco_custo_entrada = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_produto_custo = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessarestoque = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_local_estoque = new System.Windows.Forms.RadioButton();
            this.ctl_gerar_tabela_ean = new System.Windows.Forms.RadioButton();
            this.tabSped = new System.Windows.Forms.TabPage();
            this.ctl_registro_0205 = new System.Windows.Forms.RadioButton();
            this.ctl_corrigir_registro_0220 = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessar_natureza_receita = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_M105 = new System.Windows.Forms.RadioButton();
            this.ctl_reprocessa_cest_sped = new System.Windows.Forms.RadioButton();
            this.tabReajustePreco = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_aplicar_margem_categoria = new System.Windows.Forms.RadioButton();
            this.ctl_aplicar_margem_subgrupo = new System.Windows.Forms.RadioButton();
            this.ctl_aplicar_margem_grupo = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeral.SuspendLayout();
            this.RefazerPermissoes.SuspendLayout();
            this.tabNotasSaida.SuspendLayout();
            this.tabNotaEntrada.SuspendLayout();
            this.tabProdutos.SuspendLayout();
            this.tabSped.SuspendLayout();
            this.tabReajustePreco.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_data_final);
            this.groupBox2.Controls.Add(this.ctl_data_inicial);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(167, 65);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(81, 31);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_final.TabIndex = 3;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(6, 31);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inicial.TabIndex = 2;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_reprocessar_produto_medicamento
            // 
            this.ctl_reprocessar_produto_medicamento.AutoSize = true;
            this.ctl_reprocessar_produto_medicamento.Location = new System.Drawing.Point(15, 94);
            this.ctl_reprocessar_produto_medicamento.Name = "ctl_reprocessar_produto_medicamento";
            this.ctl_reprocessar_produto_medicamento.Size = new System.Drawing.Size(198, 17);
            this.ctl_reprocessar_produto_medicamento.TabIndex = 34;
            this.ctl_reprocessar_produto_medicamento.TabStop = true;
            this.ctl_reprocessar_produto_medicamento.Text = "Reprocessar Produto (Medicamento)";
            this.ctl_reprocessar_produto_medicamento.UseVisualStyleBackColor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnIniciar
            // 
            this.btnIniciar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnIniciar.Location = new System.Drawing.Point(92, 454);
            this.btnIniciar.Name = "btnIniciar";
            this.btnIniciar.Size = new System.Drawing.Size(105, 40);
            this.btnIniciar.TabIndex = 20;
            this.btnIniciar.Text = "Iniciar";
            this.btnIniciar.UseVisualStyleBackColor = true;
            this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 500);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(816, 22);
            this.statusStrip1.TabIndex = 22;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Location = new System.Drawing.Point(685, 456);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 41);
            this.btnCancelar.TabIndex = 23;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeral);
            this.tabControl.Controls.Add(this.tabNotasSaida);
            this.tabControl.Controls.Add(this.tabNotaEntrada);
            this.tabControl.Controls.Add(this.tabProdutos);
            this.tabControl.Controls.Add(this.tabSped);
            this.tabControl.Controls.Add(this.tabReajustePreco);
            this.tabControl.Location = new System.Drawing.Point(16, 83);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(788, 364);
            this.tabControl.TabIndex = 24;
            // 
            // tabGeral
            // 
            this.tabGeral.Controls.Add(this.RefazerPermissoes);
            this.tabGeral.Controls.Add(this.ctl_marcar_notas_scantech);
            this.tabGeral.Controls.Add(this.ctl_refazer_auditoria_cheques_recebidos);
            this.tabGeral.Controls.Add(this.ctl_refazer_auditoria_contas_receber);
            this.tabGeral.Controls.Add(this.ctl_reprocessa_formata_grade);
            this.tabGeral.Controls.Add(this.ctl_corrigir_pessoas_tabelas);
            this.tabGeral.Controls.Add(this.ctl_reprocessa_razao_social);
            this.tabGeral.Controls.Add(this.ctl_reprocessar_venda_cartao_empresa);
            this.tabGeral.Controls.Add(this.ctl_reprocessar_unidade_medida);
            this.tabGeral.Controls.Add(this.ctl_reprocessa_venda_cartao);
            this.tabGeral.Controls.Add(this.ctl_reprocessa_bandeira);
            this.tabGeral.Controls.Add(this.ctl_generators);
            this.tabGeral.Location = new System.Drawing.Point(4, 22);
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeral.Size = new System.Drawing.Size(780, 338);
            this.tabGeral.TabIndex = 0;
            this.tabGeral.Text = "Geral";
            this.tabGeral.UseVisualStyleBackColor = true;
            // 
            // RefazerPermissoes
            // 
            this.RefazerPermissoes.Controls.Add(this.ctl_refazer_permissoes);
            this.RefazerPermissoes.Location = new System.Drawing.Point(555, 22);
            this.RefazerPermissoes.Name = "RefazerPermissoes";
            this.RefazerPermissoes.Size = new System.Drawing.Size(166, 49);
            this.RefazerPermissoes.TabIndex = 65;
            this.RefazerPermissoes.TabStop = false;
            this.RefazerPermissoes.Text = "Refazer Permissões (Modelo)";
            // 
            // ctl_refazer_permissoes
            // 
            this.ctl_refazer_permissoes.FormattingEnabled = true;
            this.ctl_refazer_permissoes.Items.AddRange(new object[] {
            "",
            "PDV",
            "Restaurante",
            "NFCe"});
            this.ctl_refazer_permissoes.Location = new System.Drawing.Point(6, 19);
            this.ctl_refazer_permissoes.Name = "ctl_refazer_permissoes";
            this.ctl_refazer_permissoes.Size = new System.Drawing.Size(154, 21);
            this.ctl_refazer_permissoes.TabIndex = 64;
            this.ctl_refazer_permissoes.SelectedIndexChanged += new System.EventHandler(this.ctl_refazer_permissoes_SelectedIndexChanged);
            // 
            // ctl_marcar_notas_scantech
            // 
            this.ctl_marcar_notas_scantech.AutoSize = true;
            this.ctl_marcar_notas_scantech.Location = new System.Drawing.Point(15, 252);
            this.ctl_marcar_notas_scantech.Name = "ctl_marcar_notas_scantech";
            this.ctl_marcar_notas_scantech.Size = new System.Drawing.Size(534, 17);
            this.ctl_marcar_notas_scantech.TabIndex = 62;
            this.ctl_marcar_notas_scantech.TabStop = true;
            this.ctl_marcar_notas_scantech.Text = "Marcar Notas de de Saida ( EXECUTAR ROTINA SOMENTE NO DIA DA INSTALAÇÃO DA SCANNT" +
    "ECH)";
            this.ctl_marcar_notas_scantech.UseVisualStyleBackColor = true;
            // 
            // ctl_refazer_auditoria_cheques_recebidos
            // 
            this.ctl_refazer_auditoria_cheques_recebidos.AutoSize = true;
            this.ctl_refazer_auditoria_cheques_recebidos.Location = new System.Drawing.Point(15, 229);
            this.ctl_refazer_auditoria_cheques_recebidos.Name = "ctl_refazer_auditoria_cheques_recebidos";
            this.ctl_refazer_auditoria_cheques_recebidos.Size = new System.Drawing.Size(425, 17);
            this.ctl_refazer_auditoria_cheques_recebidos.TabIndex = 61;
            this.ctl_refazer_auditoria_cheques_recebidos.TabStop = true;
            this.ctl_refazer_auditoria_cheques_recebidos.Text = "Refazer Auditoria(Cheques Recebidos - Exclusão) - Com base em Arquivo BD auxiliar";
            this.ctl_refazer_auditoria_cheques_recebidos.UseVisualStyleBackColor = true;
            // 
            // ctl_refazer_auditoria_contas_receber
            // 
            this.ctl_refazer_auditoria_contas_receber.AutoSize = true;
            this.ctl_refazer_auditoria_contas_receber.Location = new System.Drawing.Point(15, 206);
            this.ctl_refazer_auditoria_contas_receber.Name = "ctl_refazer_auditoria_contas_receber";
            this.ctl_refazer_auditoria_contas_receber.Size = new System.Drawing.Size(415, 17);
            this.ctl_refazer_auditoria_contas_receber.TabIndex = 60;
            this.ctl_refazer_auditoria_contas_receber.TabStop = true;
            this.ctl_refazer_auditoria_contas_receber.Text = "Refazer Auditoria(Contas a Receber - Exclusão) - Com base em Arquivo BD auxiliar";
            this.ctl_refazer_auditoria_contas_receber.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_formata_grade
            // 
            this.ctl_reprocessa_formata_grade.AutoSize = true;
            this.ctl_reprocessa_formata_grade.Location = new System.Drawing.Point(15, 183);
            this.ctl_reprocessa_formata_grade.Name = "ctl_reprocessa_formata_grade";
            this.ctl_reprocessa_formata_grade.Size = new System.Drawing.Size(155, 17);
            this.ctl_reprocessa_formata_grade.TabIndex = 58;
            this.ctl_reprocessa_formata_grade.TabStop = true;
            this.ctl_reprocessa_formata_grade.Text = "Reprocessar Fomata Grade";
            this.ctl_reprocessa_formata_grade.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_pessoas_tabelas
            // 
            this.ctl_corrigir_pessoas_tabelas.AutoSize = true;
            this.ctl_corrigir_pessoas_tabelas.Location = new System.Drawing.Point(15, 160);
            this.ctl_corrigir_pessoas_tabelas.Name = "ctl_corrigir_pessoas_tabelas";
            this.ctl_corrigir_pessoas_tabelas.Size = new System.Drawing.Size(331, 17);
            this.ctl_corrigir_pessoas_tabelas.TabIndex = 57;
            this.ctl_corrigir_pessoas_tabelas.TabStop = true;
            this.ctl_corrigir_pessoas_tabelas.Text = "Reprocessar Pessoas(Corrigir Tabelas dependentes incompletas)";
            this.ctl_corrigir_pessoas_tabelas.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_razao_social
            // 
            this.ctl_reprocessa_razao_social.AutoSize = true;
            this.ctl_reprocessa_razao_social.Location = new System.Drawing.Point(15, 137);
            this.ctl_reprocessa_razao_social.Name = "ctl_reprocessa_razao_social";
            this.ctl_reprocessa_razao_social.Size = new System.Drawing.Size(151, 17);
            this.ctl_reprocessa_razao_social.TabIndex = 56;
            this.ctl_reprocessa_razao_social.TabStop = true;
            this.ctl_reprocessa_razao_social.Text = "Reprocessar Razão Social";
            this.ctl_reprocessa_razao_social.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_venda_cartao_empresa
            // 
            this.ctl_reprocessar_venda_cartao_empresa.AutoSize = true;
            this.ctl_reprocessar_venda_cartao_empresa.Location = new System.Drawing.Point(15, 68);
            this.ctl_reprocessar_venda_cartao_empresa.Name = "ctl_reprocessar_venda_cartao_empresa";
            this.ctl_reprocessar_venda_cartao_empresa.Size = new System.Drawing.Size(208, 17);
            this.ctl_reprocessar_venda_cartao_empresa.TabIndex = 55;
            this.ctl_reprocessar_venda_cartao_empresa.TabStop = true;
            this.ctl_reprocessar_venda_cartao_empresa.Text = "Reprocessar Venda Cartão (Empresas)";
            this.ctl_reprocessar_venda_cartao_empresa.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_unidade_medida
            // 
            this.ctl_reprocessar_unidade_medida.AutoSize = true;
            this.ctl_reprocessar_unidade_medida.Location = new System.Drawing.Point(15, 114);
            this.ctl_reprocessar_unidade_medida.Name = "ctl_reprocessar_unidade_medida";
            this.ctl_reprocessar_unidade_medida.Size = new System.Drawing.Size(181, 17);
            this.ctl_reprocessar_unidade_medida.TabIndex = 54;
            this.ctl_reprocessar_unidade_medida.TabStop = true;
            this.ctl_reprocessar_unidade_medida.Text = "Reprocessar Unidade de Medida";
            this.ctl_reprocessar_unidade_medida.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_venda_cartao
            // 
            this.ctl_reprocessa_venda_cartao.AutoSize = true;
            this.ctl_reprocessa_venda_cartao.Location = new System.Drawing.Point(15, 91);
            this.ctl_reprocessa_venda_cartao.Name = "ctl_reprocessa_venda_cartao";
            this.ctl_reprocessa_venda_cartao.Size = new System.Drawing.Size(153, 17);
            this.ctl_reprocessa_venda_cartao.TabIndex = 53;
            this.ctl_reprocessa_venda_cartao.TabStop = true;
            this.ctl_reprocessa_venda_cartao.Text = "Reprocessar Venda Cartão";
            this.ctl_reprocessa_venda_cartao.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_bandeira
            // 
            this.ctl_reprocessa_bandeira.AutoSize = true;
            this.ctl_reprocessa_bandeira.Location = new System.Drawing.Point(15, 45);
            this.ctl_reprocessa_bandeira.Name = "ctl_reprocessa_bandeira";
            this.ctl_reprocessa_bandeira.Size = new System.Drawing.Size(179, 17);
            this.ctl_reprocessa_bandeira.TabIndex = 52;
            this.ctl_reprocessa_bandeira.TabStop = true;
            this.ctl_reprocessa_bandeira.Text = "Reprocessar Bandeira de Cartão";
            this.ctl_reprocessa_bandeira.UseVisualStyleBackColor = true;
            // 
            // ctl_generators
            // 
            this.ctl_generators.AutoSize = true;
            this.ctl_generators.Location = new System.Drawing.Point(15, 22);
            this.ctl_generators.Name = "ctl_generators";
            this.ctl_generators.Size = new System.Drawing.Size(114, 17);
            this.ctl_generators.TabIndex = 51;
            this.ctl_generators.TabStop = true;
            this.ctl_generators.Text = "Recriar Genarators";
            this.ctl_generators.UseVisualStyleBackColor = true;
            this.ctl_generators.CheckedChanged += new System.EventHandler(this.ctl_generators_CheckedChanged);
            // 
            // tabNotasSaida
            // 
            this.tabNotasSaida.Controls.Add(this.ctL_reprocessar_rateio_despesas);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessar_custo_fornecedor_venda);
            this.tabNotasSaida.Controls.Add(this.ctl_limpar_nf_saida_xml_notas_arquivadas);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessar_reducao_base_calculo);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessar_custo_final_venda);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessar_custo_liquido_venda);
            this.tabNotasSaida.Controls.Add(this.ctl_corrigir_aliquota_icms);
            this.tabNotasSaida.Controls.Add(this.ctl_sincronizar_pessao_nf_saida_conta_receber);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessa_tipo_venda_preco_padrao);
            this.tabNotasSaida.Controls.Add(this.ctl_limpar_xml_nf_saida);
            this.tabNotasSaida.Controls.Add(this.ctl_compara_valor_nota_xml);
            this.tabNotasSaida.Controls.Add(this.ctl_compara_nfsaida_nfsaidapagamentos);
            this.tabNotasSaida.Controls.Add(this.ctl_corrigir_rejeicao_865_869);
            this.tabNotasSaida.Controls.Add(this.ctl_calcula_pis_cofins);
            this.tabNotasSaida.Controls.Add(this.ctl_gerar_txt_vendas);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessa_nf_saida_xml);
            this.tabNotasSaida.Controls.Add(this.clt_compara_arqtxt_sefaz);
            this.tabNotasSaida.Controls.Add(this.ctl_compara_nfsaida_nfsaidaitens);
            this.tabNotasSaida.Controls.Add(this.ctl_gera_numero_itens);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessa_devolucao_saida);
            this.tabNotasSaida.Controls.Add(this.ctl_corrigir_chave_nfe_xml_retorno);
            this.tabNotasSaida.Controls.Add(this.ctl_excluir_itens_errado_nf_saida);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessa_dataemissao_xmlretorno);
            this.tabNotasSaida.Controls.Add(this.ctl_corrigir_bases_icms);
            this.tabNotasSaida.Controls.Add(this.ctl_acerta_cst_cfop);
            this.tabNotasSaida.Controls.Add(this.ctl_reprocessar_icms_st);
            this.tabNotasSaida.Controls.Add(this.ctl_chavenfe_duplicada);
            this.tabNotasSaida.Location = new System.Drawing.Point(4, 22);
            this.tabNotasSaida.Name = "tabNotasSaida";
            this.tabNotasSaida.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotasSaida.Size = new System.Drawing.Size(780, 338);
            this.tabNotasSaida.TabIndex = 1;
            this.tabNotasSaida.Text = "Notas de Saida";
            this.tabNotasSaida.UseVisualStyleBackColor = true;
            // 
            // ctL_reprocessar_rateio_despesas
            // 
            this.ctL_reprocessar_rateio_despesas.AutoSize = true;
            this.ctL_reprocessar_rateio_despesas.Location = new System.Drawing.Point(344, 269);
            this.ctL_reprocessar_rateio_despesas.Name = "ctL_reprocessar_rateio_despesas";
            this.ctL_reprocessar_rateio_despesas.Size = new System.Drawing.Size(194, 17);
            this.ctL_reprocessar_rateio_despesas.TabIndex = 56;
            this.ctL_reprocessar_rateio_despesas.TabStop = true;
            this.ctL_reprocessar_rateio_despesas.Text = "Reprocessar Valor Despesas (Itens)";
            this.ctL_reprocessar_rateio_despesas.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_custo_fornecedor_venda
            // 
            this.ctl_reprocessar_custo_fornecedor_venda.AutoSize = true;
            this.ctl_reprocessar_custo_fornecedor_venda.Location = new System.Drawing.Point(344, 249);
            this.ctl_reprocessar_custo_fornecedor_venda.Name = "ctl_reprocessar_custo_fornecedor_venda";
            this.ctl_reprocessar_custo_fornecedor_venda.Size = new System.Drawing.Size(236, 17);
            this.ctl_reprocessar_custo_fornecedor_venda.TabIndex = 55;
            this.ctl_reprocessar_custo_fornecedor_venda.TabStop = true;
            this.ctl_reprocessar_custo_fornecedor_venda.Text = "Reprocessar Preço Custo(Custo Fornecedor)";
            this.ctl_reprocessar_custo_fornecedor_venda.UseVisualStyleBackColor = true;
            // 
            // ctl_limpar_nf_saida_xml_notas_arquivadas
            // 
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.AutoSize = true;
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.Location = new System.Drawing.Point(344, 226);
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.Name = "ctl_limpar_nf_saida_xml_notas_arquivadas";
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.Size = new System.Drawing.Size(219, 17);
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.TabIndex = 54;
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.TabStop = true;
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.Text = "Limpar Nf_Saida_Xml (Notas Arquivadas)";
            this.ctl_limpar_nf_saida_xml_notas_arquivadas.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_reducao_base_calculo
            // 
            this.ctl_reprocessar_reducao_base_calculo.AutoSize = true;
            this.ctl_reprocessar_reducao_base_calculo.Location = new System.Drawing.Point(344, 203);
            this.ctl_reprocessar_reducao_base_calculo.Name = "ctl_reprocessar_reducao_base_calculo";
            this.ctl_reprocessar_reducao_base_calculo.Size = new System.Drawing.Size(269, 17);
            this.ctl_reprocessar_reducao_base_calculo.TabIndex = 53;
            this.ctl_reprocessar_reducao_base_calculo.TabStop = true;
            this.ctl_reprocessar_reducao_base_calculo.Text = "Reprocessar Redução Base Calc. (p/Distribuidoras)";
            this.ctl_reprocessar_reducao_base_calculo.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_custo_final_venda
            // 
            this.ctl_reprocessar_custo_final_venda.AutoSize = true;
            this.ctl_reprocessar_custo_final_venda.Location = new System.Drawing.Point(344, 180);
            this.ctl_reprocessar_custo_final_venda.Name = "ctl_reprocessar_custo_final_venda";
            this.ctl_reprocessar_custo_final_venda.Size = new System.Drawing.Size(204, 17);
            this.ctl_reprocessar_custo_final_venda.TabIndex = 52;
            this.ctl_reprocessar_custo_final_venda.TabStop = true;
            this.ctl_reprocessar_custo_final_venda.Text = "Reprocessar Preço Custo(Custo Final)";
            this.ctl_reprocessar_custo_final_venda.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_custo_liquido_venda
            // 
            this.ctl_reprocessar_custo_liquido_venda.AutoSize = true;
            this.ctl_reprocessar_custo_liquido_venda.Location = new System.Drawing.Point(344, 157);
            this.ctl_reprocessar_custo_liquido_venda.Name = "ctl_reprocessar_custo_liquido_venda";
            this.ctl_reprocessar_custo_liquido_venda.Size = new System.Drawing.Size(216, 17);
            this.ctl_reprocessar_custo_liquido_venda.TabIndex = 51;
            this.ctl_reprocessar_custo_liquido_venda.TabStop = true;
            this.ctl_reprocessar_custo_liquido_venda.Text = "Reprocessar Preço Custo(Custo Liquido)";
            this.ctl_reprocessar_custo_liquido_venda.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_aliquota_icms
            // 
            this.ctl_corrigir_aliquota_icms.AutoSize = true;
            this.ctl_corrigir_aliquota_icms.Location = new System.Drawing.Point(344, 134);
            this.ctl_corrigir_aliquota_icms.Name = "ctl_corrigir_aliquota_icms";
            this.ctl_corrigir_aliquota_icms.Size = new System.Drawing.Size(208, 17);
            this.ctl_corrigir_aliquota_icms.TabIndex = 50;
            this.ctl_corrigir_aliquota_icms.Text = "Corrigir Aliquota de ICMS (Aliq. Zerada)";
            this.ctl_corrigir_aliquota_icms.UseVisualStyleBackColor = true;
            // 
            // ctl_sincronizar_pessao_nf_saida_conta_receber
            // 
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.AutoSize = true;
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.Location = new System.Drawing.Point(344, 111);
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.Name = "ctl_sincronizar_pessao_nf_saida_conta_receber";
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.Size = new System.Drawing.Size(241, 17);
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.TabIndex = 49;
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.Text = "Sincronizar Pessoa NfSaida X Conta Receber";
            this.ctl_sincronizar_pessao_nf_saida_conta_receber.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_tipo_venda_preco_padrao
            // 
            this.ctl_reprocessa_tipo_venda_preco_padrao.AutoSize = true;
            this.ctl_reprocessa_tipo_venda_preco_padrao.Location = new System.Drawing.Point(344, 88);
            this.ctl_reprocessa_tipo_venda_preco_padrao.Name = "ctl_reprocessa_tipo_venda_preco_padrao";
            this.ctl_reprocessa_tipo_venda_preco_padrao.Size = new System.Drawing.Size(257, 17);
            this.ctl_reprocessa_tipo_venda_preco_padrao.TabIndex = 48;
            this.ctl_reprocessa_tipo_venda_preco_padrao.Text = "Reprocessar Preço Tab. Padrão (Tipo de Venda)";
            this.ctl_reprocessa_tipo_venda_preco_padrao.UseVisualStyleBackColor = true;
            // 
            // ctl_limpar_xml_nf_saida
            // 
            this.ctl_limpar_xml_nf_saida.AutoSize = true;
            this.ctl_limpar_xml_nf_saida.Location = new System.Drawing.Point(344, 65);
            this.ctl_limpar_xml_nf_saida.Name = "ctl_limpar_xml_nf_saida";
            this.ctl_limpar_xml_nf_saida.Size = new System.Drawing.Size(240, 17);
            this.ctl_limpar_xml_nf_saida.TabIndex = 47;
            this.ctl_limpar_xml_nf_saida.Text = "Reprocessar Xml (Limpar XML Tab. Nf_saida)";
            this.ctl_limpar_xml_nf_saida.UseVisualStyleBackColor = true;
            // 
            // ctl_compara_valor_nota_xml
            // 
            this.ctl_compara_valor_nota_xml.AutoSize = true;
            this.ctl_compara_valor_nota_xml.Location = new System.Drawing.Point(344, 42);
            this.ctl_compara_valor_nota_xml.Name = "ctl_compara_valor_nota_xml";
            this.ctl_compara_valor_nota_xml.Size = new System.Drawing.Size(236, 17);
            this.ctl_compara_valor_nota_xml.TabIndex = 46;
            this.ctl_compara_valor_nota_xml.Text = "Comparar NFSaida x XmlRetorno(Valor Nota)";
            this.ctl_compara_valor_nota_xml.UseVisualStyleBackColor = true;
            // 
            // ctl_compara_nfsaida_nfsaidapagamentos
            // 
            this.ctl_compara_nfsaida_nfsaidapagamentos.AutoSize = true;
            this.ctl_compara_nfsaida_nfsaidapagamentos.Location = new System.Drawing.Point(8, 272);
            this.ctl_compara_nfsaida_nfsaidapagamentos.Name = "ctl_compara_nfsaida_nfsaidapagamentos";
            this.ctl_compara_nfsaida_nfsaidapagamentos.Size = new System.Drawing.Size(259, 17);
            this.ctl_compara_nfsaida_nfsaidapagamentos.TabIndex = 45;
            this.ctl_compara_nfsaida_nfsaidapagamentos.Text = "Comparar Valores NfSaida X NfSaidaPagamentos";
            this.ctl_compara_nfsaida_nfsaidapagamentos.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_rejeicao_865_869
            // 
            this.ctl_corrigir_rejeicao_865_869.AutoSize = true;
            this.ctl_corrigir_rejeicao_865_869.Location = new System.Drawing.Point(362, 292);
            this.ctl_corrigir_rejeicao_865_869.Name = "ctl_corrigir_rejeicao_865_869";
            this.ctl_corrigir_rejeicao_865_869.Size = new System.Drawing.Size(223, 17);
            this.ctl_corrigir_rejeicao_865_869.TabIndex = 44;
            this.ctl_corrigir_rejeicao_865_869.Text = "Corrigir rejeição 865 869 (dif. pagamentos)";
            this.ctl_corrigir_rejeicao_865_869.UseVisualStyleBackColor = true;
            this.ctl_corrigir_rejeicao_865_869.Visible = false;
            // 
            // ctl_calcula_pis_cofins
            // 
            this.ctl_calcula_pis_cofins.AutoSize = true;
            this.ctl_calcula_pis_cofins.Location = new System.Drawing.Point(7, 88);
            this.ctl_calcula_pis_cofins.Name = "ctl_calcula_pis_cofins";
            this.ctl_calcula_pis_cofins.Size = new System.Drawing.Size(155, 17);
            this.ctl_calcula_pis_cofins.TabIndex = 43;
            this.ctl_calcula_pis_cofins.Text = "Corrige Base (PIS/COFINS)";
            this.ctl_calcula_pis_cofins.UseVisualStyleBackColor = true;
            // 
            // ctl_gerar_txt_vendas
            // 
            this.ctl_gerar_txt_vendas.AutoSize = true;
            this.ctl_gerar_txt_vendas.Location = new System.Drawing.Point(344, 19);
            this.ctl_gerar_txt_vendas.Name = "ctl_gerar_txt_vendas";
            this.ctl_gerar_txt_vendas.Size = new System.Drawing.Size(120, 17);
            this.ctl_gerar_txt_vendas.TabIndex = 42;
            this.ctl_gerar_txt_vendas.Text = "Gerar Vendas (TXT)";
            this.ctl_gerar_txt_vendas.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_nf_saida_xml
            // 
            this.ctl_reprocessa_nf_saida_xml.AutoSize = true;
            this.ctl_reprocessa_nf_saida_xml.Location = new System.Drawing.Point(8, 315);
            this.ctl_reprocessa_nf_saida_xml.Name = "ctl_reprocessa_nf_saida_xml";
            this.ctl_reprocessa_nf_saida_xml.Size = new System.Drawing.Size(294, 17);
            this.ctl_reprocessa_nf_saida_xml.TabIndex = 41;
            this.ctl_reprocessa_nf_saida_xml.Text = "Reprocessar Xml (Gravar XML na Tab. NF_SAIDA_XML)";
            this.ctl_reprocessa_nf_saida_xml.UseVisualStyleBackColor = true;
            // 
            // clt_compara_arqtxt_sefaz
            // 
            this.clt_compara_arqtxt_sefaz.AutoSize = true;
            this.clt_compara_arqtxt_sefaz.Location = new System.Drawing.Point(8, 292);
            this.clt_compara_arqtxt_sefaz.Name = "clt_compara_arqtxt_sefaz";
            this.clt_compara_arqtxt_sefaz.Size = new System.Drawing.Size(187, 17);
            this.clt_compara_arqtxt_sefaz.TabIndex = 40;
            this.clt_compara_arqtxt_sefaz.Text = "Comparar NF_Saida x Arq. SEFAZ";
            this.clt_compara_arqtxt_sefaz.UseVisualStyleBackColor = true;
            // 
            // ctl_compara_nfsaida_nfsaidaitens
            // 
            this.ctl_compara_nfsaida_nfsaidaitens.AutoSize = true;
            this.ctl_compara_nfsaida_nfsaidaitens.Location = new System.Drawing.Point(8, 249);
            this.ctl_compara_nfsaida_nfsaidaitens.Name = "ctl_compara_nfsaida_nfsaidaitens";
            this.ctl_compara_nfsaida_nfsaidaitens.Size = new System.Drawing.Size(223, 17);
            this.ctl_compara_nfsaida_nfsaidaitens.TabIndex = 39;
            this.ctl_compara_nfsaida_nfsaidaitens.Text = "Comparar Valores NfSaida X NfSaidaItens";
            this.ctl_compara_nfsaida_nfsaidaitens.UseVisualStyleBackColor = true;
            // 
            // ctl_gera_numero_itens
            // 
            this.ctl_gera_numero_itens.AutoSize = true;
            this.ctl_gera_numero_itens.Location = new System.Drawing.Point(8, 226);
            this.ctl_gera_numero_itens.Name = "ctl_gera_numero_itens";
            this.ctl_gera_numero_itens.Size = new System.Drawing.Size(265, 17);
            this.ctl_gera_numero_itens.TabIndex = 38;
            this.ctl_gera_numero_itens.Text = "Gerar Número de Itens - Notas de Entrada e Saída";
            this.ctl_gera_numero_itens.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_devolucao_saida
            // 
            this.ctl_reprocessa_devolucao_saida.AutoSize = true;
            this.ctl_reprocessa_devolucao_saida.Location = new System.Drawing.Point(8, 203);
            this.ctl_reprocessa_devolucao_saida.Name = "ctl_reprocessa_devolucao_saida";
            this.ctl_reprocessa_devolucao_saida.Size = new System.Drawing.Size(178, 17);
            this.ctl_reprocessa_devolucao_saida.TabIndex = 37;
            this.ctl_reprocessa_devolucao_saida.Text = "Reprocessar Devolução (Saída)";
            this.ctl_reprocessa_devolucao_saida.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_chave_nfe_xml_retorno
            // 
            this.ctl_corrigir_chave_nfe_xml_retorno.AutoSize = true;
            this.ctl_corrigir_chave_nfe_xml_retorno.Location = new System.Drawing.Point(7, 157);
            this.ctl_corrigir_chave_nfe_xml_retorno.Name = "ctl_corrigir_chave_nfe_xml_retorno";
            this.ctl_corrigir_chave_nfe_xml_retorno.Size = new System.Drawing.Size(203, 17);
            this.ctl_corrigir_chave_nfe_xml_retorno.TabIndex = 36;
            this.ctl_corrigir_chave_nfe_xml_retorno.Text = "Corrigir ChaveNFe pelo XML_Retorno";
            this.ctl_corrigir_chave_nfe_xml_retorno.UseVisualStyleBackColor = true;
            // 
            // ctl_excluir_itens_errado_nf_saida
            // 
            this.ctl_excluir_itens_errado_nf_saida.AutoSize = true;
            this.ctl_excluir_itens_errado_nf_saida.Location = new System.Drawing.Point(7, 134);
            this.ctl_excluir_itens_errado_nf_saida.Name = "ctl_excluir_itens_errado_nf_saida";
            this.ctl_excluir_itens_errado_nf_saida.Size = new System.Drawing.Size(177, 17);
            this.ctl_excluir_itens_errado_nf_saida.TabIndex = 35;
            this.ctl_excluir_itens_errado_nf_saida.Text = "Excluir Itens Errados (NF_Saida)";
            this.ctl_excluir_itens_errado_nf_saida.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_dataemissao_xmlretorno
            // 
            this.ctl_reprocessa_dataemissao_xmlretorno.AutoSize = true;
            this.ctl_reprocessa_dataemissao_xmlretorno.Location = new System.Drawing.Point(7, 180);
            this.ctl_reprocessa_dataemissao_xmlretorno.Name = "ctl_reprocessa_dataemissao_xmlretorno";
            this.ctl_reprocessa_dataemissao_xmlretorno.Size = new System.Drawing.Size(271, 17);
            this.ctl_reprocessa_dataemissao_xmlretorno.TabIndex = 34;
            this.ctl_reprocessa_dataemissao_xmlretorno.Text = "Reprocessa Data Emissao X XmlRetorno (NF Saida)";
            this.ctl_reprocessa_dataemissao_xmlretorno.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_bases_icms
            // 
            this.ctl_corrigir_bases_icms.AutoSize = true;
            this.ctl_corrigir_bases_icms.Location = new System.Drawing.Point(7, 111);
            this.ctl_corrigir_bases_icms.Name = "ctl_corrigir_bases_icms";
            this.ctl_corrigir_bases_icms.Size = new System.Drawing.Size(119, 17);
            this.ctl_corrigir_bases_icms.TabIndex = 30;
            this.ctl_corrigir_bases_icms.Text = "Corrigir Base (ICMS)";
            this.ctl_corrigir_bases_icms.UseVisualStyleBackColor = true;
            // 
            // ctl_acerta_cst_cfop
            // 
            this.ctl_acerta_cst_cfop.AutoSize = true;
            this.ctl_acerta_cst_cfop.Location = new System.Drawing.Point(6, 65);
            this.ctl_acerta_cst_cfop.Name = "ctl_acerta_cst_cfop";
            this.ctl_acerta_cst_cfop.Size = new System.Drawing.Size(180, 17);
            this.ctl_acerta_cst_cfop.TabIndex = 28;
            this.ctl_acerta_cst_cfop.Text = "Acerta CFOP/CST (Notas Saida)";
            this.ctl_acerta_cst_cfop.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_icms_st
            // 
            this.ctl_reprocessar_icms_st.AutoSize = true;
            this.ctl_reprocessar_icms_st.Location = new System.Drawing.Point(6, 42);
            this.ctl_reprocessar_icms_st.Name = "ctl_reprocessar_icms_st";
            this.ctl_reprocessar_icms_st.Size = new System.Drawing.Size(223, 17);
            this.ctl_reprocessar_icms_st.TabIndex = 27;
            this.ctl_reprocessar_icms_st.Text = "Reprocessar CST ICMS (ST) - Base ICMS";
            this.ctl_reprocessar_icms_st.UseVisualStyleBackColor = true;
            // 
            // ctl_chavenfe_duplicada
            // 
            this.ctl_chavenfe_duplicada.AutoSize = true;
            this.ctl_chavenfe_duplicada.Location = new System.Drawing.Point(6, 19);
            this.ctl_chavenfe_duplicada.Name = "ctl_chavenfe_duplicada";
            this.ctl_chavenfe_duplicada.Size = new System.Drawing.Size(198, 17);
            this.ctl_chavenfe_duplicada.TabIndex = 26;
            this.ctl_chavenfe_duplicada.Text = "Reprocessar  ChaveNFe Duplicadas";
            this.ctl_chavenfe_duplicada.UseVisualStyleBackColor = true;
            // 
            // tabNotaEntrada
            // 
            this.tabNotaEntrada.Controls.Add(this.ctl_corrigir_valor_nf_manifestacao);
            this.tabNotaEntrada.Controls.Add(this.ctl_corrigir_base_icms_nf_entrada);
            this.tabNotaEntrada.Controls.Add(this.ctl_compara_nfentrada_nfentradaitens);
            this.tabNotaEntrada.Controls.Add(this.ctl_reprocessa_data_alteracao_produto);
            this.tabNotaEntrada.Controls.Add(this.ctl_reprocessa_fornecedores_produtos);
            this.tabNotaEntrada.Location = new System.Drawing.Point(4, 22);
            this.tabNotaEntrada.Name = "tabNotaEntrada";
            this.tabNotaEntrada.Size = new System.Drawing.Size(780, 338);
            this.tabNotaEntrada.TabIndex = 2;
            this.tabNotaEntrada.Text = "Notas de Entrada";
            this.tabNotaEntrada.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_valor_nf_manifestacao
            // 
            this.ctl_corrigir_valor_nf_manifestacao.AutoSize = true;
            this.ctl_corrigir_valor_nf_manifestacao.Location = new System.Drawing.Point(20, 108);
            this.ctl_corrigir_valor_nf_manifestacao.Name = "ctl_corrigir_valor_nf_manifestacao";
            this.ctl_corrigir_valor_nf_manifestacao.Size = new System.Drawing.Size(225, 17);
            this.ctl_corrigir_valor_nf_manifestacao.TabIndex = 42;
            this.ctl_corrigir_valor_nf_manifestacao.Text = "Corrigir Valor NF - Manisfestação de Notas";
            this.ctl_corrigir_valor_nf_manifestacao.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_base_icms_nf_entrada
            // 
            this.ctl_corrigir_base_icms_nf_entrada.AutoSize = true;
            this.ctl_corrigir_base_icms_nf_entrada.Location = new System.Drawing.Point(20, 85);
            this.ctl_corrigir_base_icms_nf_entrada.Name = "ctl_corrigir_base_icms_nf_entrada";
            this.ctl_corrigir_base_icms_nf_entrada.Size = new System.Drawing.Size(142, 17);
            this.ctl_corrigir_base_icms_nf_entrada.TabIndex = 41;
            this.ctl_corrigir_base_icms_nf_entrada.Text = "Corrigir Base/Valor ICMS";
            this.ctl_corrigir_base_icms_nf_entrada.UseVisualStyleBackColor = true;
            // 
            // ctl_compara_nfentrada_nfentradaitens
            // 
            this.ctl_compara_nfentrada_nfentradaitens.AutoSize = true;
            this.ctl_compara_nfentrada_nfentradaitens.Location = new System.Drawing.Point(20, 62);
            this.ctl_compara_nfentrada_nfentradaitens.Name = "ctl_compara_nfentrada_nfentradaitens";
            this.ctl_compara_nfentrada_nfentradaitens.Size = new System.Drawing.Size(243, 17);
            this.ctl_compara_nfentrada_nfentradaitens.TabIndex = 40;
            this.ctl_compara_nfentrada_nfentradaitens.Text = "Comparar Valores NfEntrada X NfEntradaItens";
            this.ctl_compara_nfentrada_nfentradaitens.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_data_alteracao_produto
            // 
            this.ctl_reprocessa_data_alteracao_produto.AutoSize = true;
            this.ctl_reprocessa_data_alteracao_produto.Location = new System.Drawing.Point(20, 39);
            this.ctl_reprocessa_data_alteracao_produto.Name = "ctl_reprocessa_data_alteracao_produto";
            this.ctl_reprocessa_data_alteracao_produto.Size = new System.Drawing.Size(271, 17);
            this.ctl_reprocessa_data_alteracao_produto.TabIndex = 31;
            this.ctl_reprocessa_data_alteracao_produto.TabStop = true;
            this.ctl_reprocessa_data_alteracao_produto.Text = "Reprocessar Data Alteração Produto (Nota Entrada)";
            this.ctl_reprocessa_data_alteracao_produto.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_fornecedores_produtos
            // 
            this.ctl_reprocessa_fornecedores_produtos.AutoSize = true;
            this.ctl_reprocessa_fornecedores_produtos.Location = new System.Drawing.Point(20, 16);
            this.ctl_reprocessa_fornecedores_produtos.Name = "ctl_reprocessa_fornecedores_produtos";
            this.ctl_reprocessa_fornecedores_produtos.Size = new System.Drawing.Size(282, 17);
            this.ctl_reprocessa_fornecedores_produtos.TabIndex = 16;
            this.ctl_reprocessa_fornecedores_produtos.TabStop = true;
            this.ctl_reprocessa_fornecedores_produtos.Text = "Reprocessar Fornecedores de Produtos  - NF_Entrada";
            this.ctl_reprocessa_fornecedores_produtos.UseVisualStyleBackColor = true;
            // 
            // tabProdutos
            // 
            this.tabProdutos.Controls.Add(this.ctl_sincronizar_movimenta_estoque_produto_estoque);
            this.tabProdutos.Controls.Add(this.ctl_reprocessa_movimenta_estoque);
            this.tabProdutos.Controls.Add(this.ctl_reprocessa_estoque_pedido);
            this.tabProdutos.Controls.Add(this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime);
            this.tabProdutos.Controls.Add(this.ctl_gerar_estoque_retroativo);
            this.tabProdutos.Controls.Add(this.ctl_reprocessar_margem_lucro);
            this.tabProdutos.Controls.Add(this.ctl_reprocessa_cfop_cst_produtos);
            this.tabProdutos.Controls.Add(this.ctl_inativar_produtos_estoque_zerado);
            this.tabProdutos.Controls.Add(this.ctl_inativar_produtos_sem_vendas);
            this.tabProdutos.Controls.Add(this.ctl_sincronizar_produto_fenretec);
            this.tabProdutos.Controls.Add(this.ctl_reprocessa_preco_venda_nf_entrada);
            this.tabProdutos.Controls.Add(this.ctl_produto_localizacao);
            this.tabProdutos.Controls.Add(this.ctl_reprocessar_movimenta_estoque_preco_custo);
            this.tabProdutos.Controls.Add(this.ctl_reprocessar_preco_venda);
            this.tabProdutos.Controls.Add(this.ctl_reprocessar_produto_medicamento);
            this.tabProdutos.Controls.Add(this.ctl_reprocessa_preco_custo_entrada);
            this.tabProdutos.Controls.Add(this.ctl_reprocessar_produto_custo);
            this.tabProdutos.Controls.Add(this.ctl_reprocessarestoque);
            this.tabProdutos.Controls.Add(this.ctl_reprocessar_local_estoque);
            this.tabProdutos.Controls.Add(this.ctl_gerar_tabela_ean);
            this.tabProdutos.Location = new System.Drawing.Point(4, 22);
            this.tabProdutos.Name = "tabProdutos";
            this.tabProdutos.Size = new System.Drawing.Size(780, 338);
            this.tabProdutos.TabIndex = 3;
            this.tabProdutos.Text = "Produtos";
            this.tabProdutos.UseVisualStyleBackColor = true;
            // 
            // ctl_sincronizar_movimenta_estoque_produto_estoque
            // 
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.AutoSize = true;
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.Location = new System.Drawing.Point(380, 163);
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.Name = "ctl_sincronizar_movimenta_estoque_produto_estoque";
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.Size = new System.Drawing.Size(323, 17);
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.TabIndex = 52;
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.TabStop = true;
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.Text = "Sincronizar Estoque  (Movimenta_Estoque X Produto_Estoque)";
            this.ctl_sincronizar_movimenta_estoque_produto_estoque.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_movimenta_estoque
            // 
            this.ctl_reprocessa_movimenta_estoque.AutoSize = true;
            this.ctl_reprocessa_movimenta_estoque.Location = new System.Drawing.Point(380, 140);
            this.ctl_reprocessa_movimenta_estoque.Name = "ctl_reprocessa_movimenta_estoque";
            this.ctl_reprocessa_movimenta_estoque.Size = new System.Drawing.Size(316, 17);
            this.ctl_reprocessa_movimenta_estoque.TabIndex = 51;
            this.ctl_reprocessa_movimenta_estoque.TabStop = true;
            this.ctl_reprocessa_movimenta_estoque.Text = "Reprocessar Tabela ((Movimenta_Estoque (Estoque_anterior)";
            this.ctl_reprocessa_movimenta_estoque.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_estoque_pedido
            // 
            this.ctl_reprocessa_estoque_pedido.AutoSize = true;
            this.ctl_reprocessa_estoque_pedido.Location = new System.Drawing.Point(380, 117);
            this.ctl_reprocessa_estoque_pedido.Name = "ctl_reprocessa_estoque_pedido";
            this.ctl_reprocessa_estoque_pedido.Size = new System.Drawing.Size(225, 17);
            this.ctl_reprocessa_estoque_pedido.TabIndex = 50;
            this.ctl_reprocessa_estoque_pedido.TabStop = true;
            this.ctl_reprocessa_estoque_pedido.Text = "Reprocessa Estoque (Pedido de Compras)";
            this.ctl_reprocessa_estoque_pedido.UseVisualStyleBackColor = true;
            // 
            // ctl_recalcular_custo_liquido_custo_final_mudanca_regime
            // 
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.AutoSize = true;
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.Location = new System.Drawing.Point(380, 94);
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.Name = "ctl_recalcular_custo_liquido_custo_final_mudanca_regime";
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.Size = new System.Drawing.Size(240, 17);
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.TabIndex = 49;
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.TabStop = true;
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.Text = "Recalcular CustoLiq/Final (Mudança Regime)";
            this.ctl_recalcular_custo_liquido_custo_final_mudanca_regime.UseVisualStyleBackColor = true;
            // 
            // ctl_gerar_estoque_retroativo
            // 
            this.ctl_gerar_estoque_retroativo.AutoSize = true;
            this.ctl_gerar_estoque_retroativo.Location = new System.Drawing.Point(380, 71);
            this.ctl_gerar_estoque_retroativo.Name = "ctl_gerar_estoque_retroativo";
            this.ctl_gerar_estoque_retroativo.Size = new System.Drawing.Size(212, 17);
            this.ctl_gerar_estoque_retroativo.TabIndex = 48;
            this.ctl_gerar_estoque_retroativo.TabStop = true;
            this.ctl_gerar_estoque_retroativo.Text = "Gerar Estoque Retroativo (txt - balanço)";
            this.ctl_gerar_estoque_retroativo.UseVisualStyleBackColor = true;
            this.ctl_gerar_estoque_retroativo.CheckedChanged += new System.EventHandler(this.ctl_gerar_estoque_retroativo_CheckedChanged);
            // 
            // ctl_reprocessar_margem_lucro
            // 
            this.ctl_reprocessar_margem_lucro.AutoSize = true;
            this.ctl_reprocessar_margem_lucro.Location = new System.Drawing.Point(380, 48);
            this.ctl_reprocessar_margem_lucro.Name = "ctl_reprocessar_margem_lucro";
            this.ctl_reprocessar_margem_lucro.Size = new System.Drawing.Size(200, 17);
            this.ctl_reprocessar_margem_lucro.TabIndex = 47;
            this.ctl_reprocessar_margem_lucro.TabStop = true;
            this.ctl_reprocessar_margem_lucro.Text = "Reprocessar Margens de Lucro (1/2)";
            this.ctl_reprocessar_margem_lucro.UseVisualStyleBackColor = true;
            this.ctl_reprocessar_margem_lucro.CheckedChanged += new System.EventHandler(this.ctl_reprocessar_margem_lucro_CheckedChanged);
            // 
            // ctl_reprocessa_cfop_cst_produtos
            // 
            this.ctl_reprocessa_cfop_cst_produtos.AutoSize = true;
            this.ctl_reprocessa_cfop_cst_produtos.Location = new System.Drawing.Point(380, 25);
            this.ctl_reprocessa_cfop_cst_produtos.Name = "ctl_reprocessa_cfop_cst_produtos";
            this.ctl_reprocessa_cfop_cst_produtos.Size = new System.Drawing.Size(193, 17);
            this.ctl_reprocessa_cfop_cst_produtos.TabIndex = 46;
            this.ctl_reprocessa_cfop_cst_produtos.TabStop = true;
            this.ctl_reprocessa_cfop_cst_produtos.Text = "Reprocessar CFOP/CST (Produtos)";
            this.ctl_reprocessa_cfop_cst_produtos.UseVisualStyleBackColor = true;
            // 
            // ctl_inativar_produtos_estoque_zerado
            // 
            this.ctl_inativar_produtos_estoque_zerado.AutoSize = true;
            this.ctl_inativar_produtos_estoque_zerado.Location = new System.Drawing.Point(15, 301);
            this.ctl_inativar_produtos_estoque_zerado.Name = "ctl_inativar_produtos_estoque_zerado";
            this.ctl_inativar_produtos_estoque_zerado.Size = new System.Drawing.Size(198, 17);
            this.ctl_inativar_produtos_estoque_zerado.TabIndex = 45;
            this.ctl_inativar_produtos_estoque_zerado.TabStop = true;
            this.ctl_inativar_produtos_estoque_zerado.Text = "Inativar Produtos c/ Estoque Zerado";
            this.ctl_inativar_produtos_estoque_zerado.UseVisualStyleBackColor = true;
            // 
            // ctl_inativar_produtos_sem_vendas
            // 
            this.ctl_inativar_produtos_sem_vendas.AutoSize = true;
            this.ctl_inativar_produtos_sem_vendas.Location = new System.Drawing.Point(15, 278);
            this.ctl_inativar_produtos_sem_vendas.Name = "ctl_inativar_produtos_sem_vendas";
            this.ctl_inativar_produtos_sem_vendas.Size = new System.Drawing.Size(266, 17);
            this.ctl_inativar_produtos_sem_vendas.TabIndex = 44;
            this.ctl_inativar_produtos_sem_vendas.TabStop = true;
            this.ctl_inativar_produtos_sem_vendas.Text = "Inativar Produtos sem Vendas/Compras no Periodo";
            this.ctl_inativar_produtos_sem_vendas.UseVisualStyleBackColor = true;
            // 
            // ctl_sincronizar_produto_fenretec
            // 
            this.ctl_sincronizar_produto_fenretec.AutoSize = true;
            this.ctl_sincronizar_produto_fenretec.Location = new System.Drawing.Point(15, 255);
            this.ctl_sincronizar_produto_fenretec.Name = "ctl_sincronizar_produto_fenretec";
            this.ctl_sincronizar_produto_fenretec.Size = new System.Drawing.Size(252, 17);
            this.ctl_sincronizar_produto_fenretec.TabIndex = 43;
            this.ctl_sincronizar_produto_fenretec.TabStop = true;
            this.ctl_sincronizar_produto_fenretec.Text = "Reprocessar Produto  - Natureza Receita  (FENRETEC)";
            this.ctl_sincronizar_produto_fenretec.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_preco_venda_nf_entrada
            // 
            this.ctl_reprocessa_preco_venda_nf_entrada.AutoSize = true;
            this.ctl_reprocessa_preco_venda_nf_entrada.Location = new System.Drawing.Point(15, 232);
            this.ctl_reprocessa_preco_venda_nf_entrada.Name = "ctl_reprocessa_preco_venda_nf_entrada";
            this.ctl_reprocessa_preco_venda_nf_entrada.Size = new System.Drawing.Size(343, 17);
            this.ctl_reprocessa_preco_venda_nf_entrada.TabIndex = 42;
            this.ctl_reprocessa_preco_venda_nf_entrada.TabStop = true;
            this.ctl_reprocessa_preco_venda_nf_entrada.Text = "Reprocessar Produto  (Preço de Venda / Notas Fiscais de Entrada)";
            this.ctl_reprocessa_preco_venda_nf_entrada.UseVisualStyleBackColor = true;
            // 
            // ctl_produto_localizacao
            // 
            this.ctl_produto_localizacao.AutoSize = true;
            this.ctl_produto_localizacao.Location = new System.Drawing.Point(15, 209);
            this.ctl_produto_localizacao.Name = "ctl_produto_localizacao";
            this.ctl_produto_localizacao.Size = new System.Drawing.Size(191, 17);
            this.ctl_produto_localizacao.TabIndex = 41;
            this.ctl_produto_localizacao.TabStop = true;
            this.ctl_produto_localizacao.Text = "Reprocessar Produto (Localização)";
            this.ctl_produto_localizacao.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_movimenta_estoque_preco_custo
            // 
            this.ctl_reprocessar_movimenta_estoque_preco_custo.AutoSize = true;
            this.ctl_reprocessar_movimenta_estoque_preco_custo.Location = new System.Drawing.Point(15, 186);
            this.ctl_reprocessar_movimenta_estoque_preco_custo.Name = "ctl_reprocessar_movimenta_estoque_preco_custo";
            this.ctl_reprocessar_movimenta_estoque_preco_custo.Size = new System.Drawing.Size(310, 17);
            this.ctl_reprocessar_movimenta_estoque_preco_custo.TabIndex = 40;
            this.ctl_reprocessar_movimenta_estoque_preco_custo.TabStop = true;
            this.ctl_reprocessar_movimenta_estoque_preco_custo.Text = "Reprocessar Preço de Custo na Tabela movimenta_estoque";
            this.ctl_reprocessar_movimenta_estoque_preco_custo.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_preco_venda
            // 
            this.ctl_reprocessar_preco_venda.AutoSize = true;
            this.ctl_reprocessar_preco_venda.Location = new System.Drawing.Point(15, 163);
            this.ctl_reprocessar_preco_venda.Name = "ctl_reprocessar_preco_venda";
            this.ctl_reprocessar_preco_venda.Size = new System.Drawing.Size(333, 17);
            this.ctl_reprocessar_preco_venda.TabIndex = 39;
            this.ctl_reprocessar_preco_venda.TabStop = true;
            this.ctl_reprocessar_preco_venda.Text = "Reprocessar Produto  (Preço de Venda / Notas Fiscais de Saida)";
            this.ctl_reprocessar_preco_venda.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_preco_custo_entrada
            // 
            this.ctl_reprocessa_preco_custo_entrada.AutoSize = true;
            this.ctl_reprocessa_preco_custo_entrada.Location = new System.Drawing.Point(15, 140);
            this.ctl_reprocessa_preco_custo_entrada.Name = "ctl_reprocessa_preco_custo_entrada";
            this.ctl_reprocessa_preco_custo_entrada.Size = new System.Drawing.Size(339, 17);
            this.ctl_reprocessa_preco_custo_entrada.TabIndex = 32;
            this.ctl_reprocessa_preco_custo_entrada.TabStop = true;
            this.ctl_reprocessa_preco_custo_entrada.Text = "Reprocessar Produto  (Preço de Custo / Notas Fiscais de Entrada)";
            this.ctl_reprocessa_preco_custo_entrada.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_produto_custo
            // 
            this.ctl_reprocessar_produto_custo.AutoSize = true;
            this.ctl_reprocessar_produto_custo.Location = new System.Drawing.Point(15, 117);
            this.ctl_reprocessar_produto_custo.Name = "ctl_reprocessar_produto_custo";
            this.ctl_reprocessar_produto_custo.Size = new System.Drawing.Size(201, 17);
            this.ctl_reprocessar_produto_custo.TabIndex = 38;
            this.ctl_reprocessar_produto_custo.TabStop = true;
            this.ctl_reprocessar_produto_custo.Text = "Reprocessar Produto (Produto Custo)";
            this.ctl_reprocessar_produto_custo.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessarestoque
            // 
            this.ctl_reprocessarestoque.AutoSize = true;
            this.ctl_reprocessarestoque.Location = new System.Drawing.Point(15, 48);
            this.ctl_reprocessarestoque.Name = "ctl_reprocessarestoque";
            this.ctl_reprocessarestoque.Size = new System.Drawing.Size(127, 17);
            this.ctl_reprocessarestoque.TabIndex = 37;
            this.ctl_reprocessarestoque.TabStop = true;
            this.ctl_reprocessarestoque.Text = "Reprocessar Estoque";
            this.ctl_reprocessarestoque.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_local_estoque
            // 
            this.ctl_reprocessar_local_estoque.AutoSize = true;
            this.ctl_reprocessar_local_estoque.Location = new System.Drawing.Point(15, 71);
            this.ctl_reprocessar_local_estoque.Name = "ctl_reprocessar_local_estoque";
            this.ctl_reprocessar_local_estoque.Size = new System.Drawing.Size(316, 17);
            this.ctl_reprocessar_local_estoque.TabIndex = 36;
            this.ctl_reprocessar_local_estoque.TabStop = true;
            this.ctl_reprocessar_local_estoque.Text = "Reprocessar Produto  (Produto_Estoque / Local de Estoque )";
            this.ctl_reprocessar_local_estoque.UseVisualStyleBackColor = true;
            // 
            // ctl_gerar_tabela_ean
            // 
            this.ctl_gerar_tabela_ean.AutoSize = true;
            this.ctl_gerar_tabela_ean.Location = new System.Drawing.Point(15, 24);
            this.ctl_gerar_tabela_ean.Name = "ctl_gerar_tabela_ean";
            this.ctl_gerar_tabela_ean.Size = new System.Drawing.Size(112, 17);
            this.ctl_gerar_tabela_ean.TabIndex = 9;
            this.ctl_gerar_tabela_ean.TabStop = true;
            this.ctl_gerar_tabela_ean.Text = "Gerar Tabela EAN";
            this.ctl_gerar_tabela_ean.UseVisualStyleBackColor = true;
            // 
            // tabSped
            // 
            this.tabSped.Controls.Add(this.ctl_registro_0205);
            this.tabSped.Controls.Add(this.ctl_corrigir_registro_0220);
            this.tabSped.Controls.Add(this.ctl_reprocessar_natureza_receita);
            this.tabSped.Controls.Add(this.ctl_reprocessa_M105);
            this.tabSped.Controls.Add(this.ctl_reprocessa_cest_sped);
            this.tabSped.Location = new System.Drawing.Point(4, 22);
            this.tabSped.Name = "tabSped";
            this.tabSped.Size = new System.Drawing.Size(780, 338);
            this.tabSped.TabIndex = 4;
            this.tabSped.Text = "SPED";
            this.tabSped.UseVisualStyleBackColor = true;
            // 
            // ctl_registro_0205
            // 
            this.ctl_registro_0205.AutoSize = true;
            this.ctl_registro_0205.Location = new System.Drawing.Point(13, 109);
            this.ctl_registro_0205.Name = "ctl_registro_0205";
            this.ctl_registro_0205.Size = new System.Drawing.Size(216, 17);
            this.ctl_registro_0205.TabIndex = 51;
            this.ctl_registro_0205.TabStop = true;
            this.ctl_registro_0205.Text = "Gerar Regristro0205 (Pegar da Auditoria)";
            this.ctl_registro_0205.UseVisualStyleBackColor = true;
            // 
            // ctl_corrigir_registro_0220
            // 
            this.ctl_corrigir_registro_0220.AutoSize = true;
            this.ctl_corrigir_registro_0220.Location = new System.Drawing.Point(13, 86);
            this.ctl_corrigir_registro_0220.Name = "ctl_corrigir_registro_0220";
            this.ctl_corrigir_registro_0220.Size = new System.Drawing.Size(268, 17);
            this.ctl_corrigir_registro_0220.TabIndex = 42;
            this.ctl_corrigir_registro_0220.TabStop = true;
            this.ctl_corrigir_registro_0220.Text = "Reprocessar Produto / Un.Medidas (Registro 0220)";
            this.ctl_corrigir_registro_0220.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessar_natureza_receita
            // 
            this.ctl_reprocessar_natureza_receita.AutoSize = true;
            this.ctl_reprocessar_natureza_receita.Location = new System.Drawing.Point(13, 63);
            this.ctl_reprocessar_natureza_receita.Name = "ctl_reprocessar_natureza_receita";
            this.ctl_reprocessar_natureza_receita.Size = new System.Drawing.Size(174, 17);
            this.ctl_reprocessar_natureza_receita.TabIndex = 21;
            this.ctl_reprocessar_natureza_receita.TabStop = true;
            this.ctl_reprocessar_natureza_receita.Text = "Reprocessar Natureza Receita ";
            this.ctl_reprocessar_natureza_receita.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_M105
            // 
            this.ctl_reprocessa_M105.AutoSize = true;
            this.ctl_reprocessa_M105.Location = new System.Drawing.Point(13, 17);
            this.ctl_reprocessa_M105.Name = "ctl_reprocessa_M105";
            this.ctl_reprocessa_M105.Size = new System.Drawing.Size(165, 17);
            this.ctl_reprocessa_M105.TabIndex = 20;
            this.ctl_reprocessa_M105.TabStop = true;
            this.ctl_reprocessa_M105.Text = "Reprocessar  Registros M105";
            this.ctl_reprocessa_M105.UseVisualStyleBackColor = true;
            // 
            // ctl_reprocessa_cest_sped
            // 
            this.ctl_reprocessa_cest_sped.AutoSize = true;
            this.ctl_reprocessa_cest_sped.Location = new System.Drawing.Point(13, 40);
            this.ctl_reprocessa_cest_sped.Name = "ctl_reprocessa_cest_sped";
            this.ctl_reprocessa_cest_sped.Size = new System.Drawing.Size(215, 17);
            this.ctl_reprocessa_cest_sped.TabIndex = 19;
            this.ctl_reprocessa_cest_sped.TabStop = true;
            this.ctl_reprocessa_cest_sped.Text = "Reprocessar  Tab. CEST SPED FISCAL";
            this.ctl_reprocessa_cest_sped.UseVisualStyleBackColor = true;
            // 
            // tabReajustePreco
            // 
            this.tabReajustePreco.Controls.Add(this.label1);
            this.tabReajustePreco.Controls.Add(this.ctl_aplicar_margem_categoria);
            this.tabReajustePreco.Controls.Add(this.ctl_aplicar_margem_subgrupo);
            this.tabReajustePreco.Controls.Add(this.ctl_aplicar_margem_grupo);
            this.tabReajustePreco.Location = new System.Drawing.Point(4, 22);
            this.tabReajustePreco.Name = "tabReajustePreco";
            this.tabReajustePreco.Padding = new System.Windows.Forms.Padding(3);
            this.tabReajustePreco.Size = new System.Drawing.Size(780, 338);
            this.tabReajustePreco.TabIndex = 5;
            this.tabReajustePreco.Text = "Reajuste de Preços";
            this.tabReajustePreco.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(58, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(463, 166);
            this.label1.TabIndex = 55;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_aplicar_margem_categoria
            // 
            this.ctl_aplicar_margem_categoria.AutoSize = true;
            this.ctl_aplicar_margem_categoria.Location = new System.Drawing.Point(24, 71);
            this.ctl_aplicar_margem_categoria.Name = "ctl_aplicar_margem_categoria";
            this.ctl_aplicar_margem_categoria.Size = new System.Drawing.Size(161, 17);
            this.ctl_aplicar_margem_categoria.TabIndex = 28;
            this.ctl_aplicar_margem_categoria.TabStop = true;
            this.ctl_aplicar_margem_categoria.Text = "Aplicar Margem da Categoria";
            this.ctl_aplicar_margem_categoria.UseVisualStyleBackColor = true;
            // 
            // ctl_aplicar_margem_subgrupo
            // 
            this.ctl_aplicar_margem_subgrupo.AutoSize = true;
            this.ctl_aplicar_margem_subgrupo.Location = new System.Drawing.Point(24, 48);
            this.ctl_aplicar_margem_subgrupo.Name = "ctl_aplicar_margem_subgrupo";
            this.ctl_aplicar_margem_subgrupo.Size = new System.Drawing.Size(164, 17);
            this.ctl_aplicar_margem_subgrupo.TabIndex = 27;
            this.ctl_aplicar_margem_subgrupo.TabStop = true;
            this.ctl_aplicar_margem_subgrupo.Text = "Aplicar Margem do SubGrupo";
            this.ctl_aplicar_margem_subgrupo.UseVisualStyleBackColor = true;
            // 
            // ctl_aplicar_margem_grupo
            // 
            this.ctl_aplicar_margem_grupo.AutoSize = true;
            this.ctl_aplicar_margem_grupo.Location = new System.Drawing.Point(24, 25);
            this.ctl_aplicar_margem_grupo.Name = "ctl_aplicar_margem_grupo";
            this.ctl_aplicar_margem_grupo.Size = new System.Drawing.Size(145, 17);
            this.ctl_aplicar_margem_grupo.TabIndex = 26;
            this.ctl_aplicar_margem_grupo.TabStop = true;
            this.ctl_aplicar_margem_grupo.Text = "Aplicar Margem do Grupo";
            this.ctl_aplicar_margem_grupo.UseVisualStyleBackColor = true;
            // 
            // FrmRotinasInternas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 522);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnIniciar);
            this.Controls.Add(this.groupBox2);
            this.Name = "FrmRotinasInternas";
            this.Text = "Rotinas Internas";
            this.Load += new System.EventHandler(this.FrmRotinasInternas_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabGeral.ResumeLayout(false);
            this.tabGeral.PerformLayout();
            this.RefazerPermissoes.ResumeLayout(false);
            this.tabNotasSaida.ResumeLayout(false);
            this.tabNotasSaida.PerformLayout();
            this.tabNotaEntrada.ResumeLayout(false);
            this.tabNotaEntrada.PerformLayout();
            this.tabProdutos.ResumeLayout(false);
            this.tabProdutos.PerformLayout();
            this.tabSped.ResumeLayout(false);
            this.tabSped.PerformLayout();
            this.tabReajustePreco.ResumeLayout(false);
            this.tabReajustePreco.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
