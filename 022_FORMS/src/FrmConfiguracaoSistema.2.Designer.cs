using System;
using UTEIS;
namespace FORMS
{
	public partial class FrmConfiguracaoSistema : System.Windows.Forms.Form
	{
        private void InitializeComponentPart3()
        {
            this.ctl_carregar_gerenciador_backup.Location = new System.Drawing.Point(427, 15);
            this.ctl_carregar_gerenciador_backup.Name = "ctl_carregar_gerenciador_backup";
            this.ctl_carregar_gerenciador_backup.Size = new System.Drawing.Size(167, 17);
            this.ctl_carregar_gerenciador_backup.TabIndex = 247;
            this.ctl_carregar_gerenciador_backup.Text = "Carregar Gerenciador Backup";
            this.ctl_carregar_gerenciador_backup.UseVisualStyleBackColor = true;

            //
            // label137
            //
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(27, 19);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(78, 13);
            this.label137.TabIndex = 77;
            this.label137.Text = "Nome Terminal";
            //
            // groupBox40
            //
            this.groupBox40.Controls.Add(this.ctl_terminal_agendador_tarefas);
            this.groupBox40.Controls.Add(this.ctl_carregar_agendador_tarefas);
            this.groupBox40.Controls.Add(this.label94);
            this.groupBox40.Location = new System.Drawing.Point(32, 286);
            this.groupBox40.Name = "groupBox40";
            this.groupBox40.Size = new System.Drawing.Size(702, 61);
            this.groupBox40.TabIndex = 248;
            this.groupBox40.TabStop = false;
            this.groupBox40.Text = "Agendador de Tarefas";
            //
            // ctl_terminal_agendador_tarefas
            //
            this.ctl_terminal_agendador_tarefas.Location = new System.Drawing.Point(111, 19);
            this.ctl_terminal_agendador_tarefas.Name = "ctl_terminal_agendador_tarefas";
            this.ctl_terminal_agendador_tarefas.Size = new System.Drawing.Size(297, 20);
            this.ctl_terminal_agendador_tarefas.TabIndex = 78;
            //
            // ctl_carregar_agendador_tarefas
            //
            this.ctl_carregar_agendador_tarefas.AutoSize = true;
            this.ctl_carregar_agendador_tarefas.Location = new System.Drawing.Point(427, 15);
            this.ctl_carregar_agendador_tarefas.Name = "ctl_carregar_agendador_tarefas";
            this.ctl_carregar_agendador_tarefas.Size = new System.Drawing.Size(175, 17);
            this.ctl_carregar_agendador_tarefas.TabIndex = 247;
            this.ctl_carregar_agendador_tarefas.Text = "Carregar Agendador de Tarefas";
            this.ctl_carregar_agendador_tarefas.UseVisualStyleBackColor = true;
            //
            // label94
            //
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(27, 19);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(78, 13);
            this.label94.TabIndex = 77;
            this.label94.Text = "Nome Terminal";
            //
            // groupBox38
            //
            this.groupBox38.Controls.Add(this.ctl_carregar_concentrador_pdv);
            this.groupBox38.Controls.Add(this.label87);
            this.groupBox38.Controls.Add(this.ctl_terminal_pdv);
            this.groupBox38.Controls.Add(this.label88);
            this.groupBox38.Controls.Add(this.ctl_tempoconsultaconcentradorpdv);
            this.groupBox38.Controls.Add(this.label89);
            this.groupBox38.Location = new System.Drawing.Point(32, 200);
            this.groupBox38.Name = "groupBox38";
            this.groupBox38.Size = new System.Drawing.Size(702, 80);
            this.groupBox38.TabIndex = 246;
            this.groupBox38.TabStop = false;
            this.groupBox38.Text = "Concentrador PDV";
            //
            // ctl_carregar_concentrador_pdv
            //
            this.ctl_carregar_concentrador_pdv.AutoSize = true;
            this.ctl_carregar_concentrador_pdv.Location = new System.Drawing.Point(427, 41);
            this.ctl_carregar_concentrador_pdv.Name = "ctl_carregar_concentrador_pdv";
            this.ctl_carregar_concentrador_pdv.Size = new System.Drawing.Size(158, 17);
            this.ctl_carregar_concentrador_pdv.TabIndex = 174;
            this.ctl_carregar_concentrador_pdv.Text = "Carregar Concentrador PDV";
            this.ctl_carregar_concentrador_pdv.UseVisualStyleBackColor = true;
            //
            // label87
            //
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(193, 22);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(72, 13);
            this.label87.TabIndex = 79;
            this.label87.Text = "Milesegundos";
            //
            // ctl_terminal_pdv
            //
            this.ctl_terminal_pdv.Location = new System.Drawing.Point(111, 45);
            this.ctl_terminal_pdv.Name = "ctl_terminal_pdv";
            this.ctl_terminal_pdv.Size = new System.Drawing.Size(297, 20);
            this.ctl_terminal_pdv.TabIndex = 78;
            //
            // label88
            //
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(27, 45);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(78, 13);
            this.label88.TabIndex = 77;
            this.label88.Text = "Nome Terminal";
            //
            // ctl_tempoconsultaconcentradorpdv
            //
            this.ctl_tempoconsultaconcentradorpdv.Location = new System.Drawing.Point(111, 19);
            this.ctl_tempoconsultaconcentradorpdv.Name = "ctl_tempoconsultaconcentradorpdv";
            this.ctl_tempoconsultaconcentradorpdv.Size = new System.Drawing.Size(76, 20);
            this.ctl_tempoconsultaconcentradorpdv.TabIndex = 76;
            //
            // label89
            //
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(6, 19);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(99, 13);
            this.label89.TabIndex = 75;
            this.label89.Text = "Tempo de Consulta";
            //
            // groupBox37
            //
            this.groupBox37.Controls.Add(this.ctl_carregar_busca_xml);
            this.groupBox37.Controls.Add(this.label86);
            this.groupBox37.Controls.Add(this.ctl_nome_terminal_buscaxml);
            this.groupBox37.Controls.Add(this.label83);
            this.groupBox37.Controls.Add(this.ctl_tempo_buscaxml);
            this.groupBox37.Controls.Add(this.label84);
            this.groupBox37.Location = new System.Drawing.Point(32, 111);
            this.groupBox37.Name = "groupBox37";
            this.groupBox37.Size = new System.Drawing.Size(695, 83);
            this.groupBox37.TabIndex = 245;
            this.groupBox37.TabStop = false;
            this.groupBox37.Text = "Busca XML";
            //
            // ctl_carregar_busca_xml
            //
            this.ctl_carregar_busca_xml.AutoSize = true;
            this.ctl_carregar_busca_xml.Location = new System.Drawing.Point(427, 48);
            this.ctl_carregar_busca_xml.Name = "ctl_carregar_busca_xml";
            this.ctl_carregar_busca_xml.Size = new System.Drawing.Size(124, 17);
            this.ctl_carregar_busca_xml.TabIndex = 174;
            this.ctl_carregar_busca_xml.Text = "Carregar Busca XML";
            this.ctl_carregar_busca_xml.UseVisualStyleBackColor = true;
            //
            // label86
            //
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(193, 22);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(44, 13);
            this.label86.TabIndex = 80;
            this.label86.Text = "Minutos";
            //
            // ctl_nome_terminal_buscaxml
            //
            this.ctl_nome_terminal_buscaxml.Location = new System.Drawing.Point(111, 45);
            this.ctl_nome_terminal_buscaxml.Name = "ctl_nome_terminal_buscaxml";
            this.ctl_nome_terminal_buscaxml.Size = new System.Drawing.Size(297, 20);
            this.ctl_nome_terminal_buscaxml.TabIndex = 78;
            //
            // label83
            //
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(27, 45);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(78, 13);
            this.label83.TabIndex = 77;
            this.label83.Text = "Nome Terminal";
            //
            // ctl_tempo_buscaxml
            //
            this.ctl_tempo_buscaxml.Location = new System.Drawing.Point(111, 19);
            this.ctl_tempo_buscaxml.Name = "ctl_tempo_buscaxml";
            this.ctl_tempo_buscaxml.Size = new System.Drawing.Size(76, 20);
            this.ctl_tempo_buscaxml.TabIndex = 76;
            //
            // label84
            //
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(6, 19);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(99, 13);
            this.label84.TabIndex = 75;
            this.label84.Text = "Tempo de Consulta";
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.ctl_carregar_concentrador_nfe);
            this.groupBox3.Controls.Add(this.label85);
            this.groupBox3.Controls.Add(this.ctl_nome_terminal_concentrador);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtTempoConsultaConcentrador);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(32, 26);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(695, 79);
            this.groupBox3.TabIndex = 244;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Concentrador NFCe";
            //
            // ctl_carregar_concentrador_nfe
            //
            this.ctl_carregar_concentrador_nfe.AutoSize = true;
            this.ctl_carregar_concentrador_nfe.Location = new System.Drawing.Point(427, 41);
            this.ctl_carregar_concentrador_nfe.Name = "ctl_carregar_concentrador_nfe";
            this.ctl_carregar_concentrador_nfe.Size = new System.Drawing.Size(163, 17);
            this.ctl_carregar_concentrador_nfe.TabIndex = 174;
            this.ctl_carregar_concentrador_nfe.Text = "Carregar Concentrador NFCe";
            this.ctl_carregar_concentrador_nfe.UseVisualStyleBackColor = true;
            //
            // label85
            //
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(193, 22);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(72, 13);
            this.label85.TabIndex = 79;
            this.label85.Text = "Milesegundos";
            //
            // ctl_nome_terminal_concentrador
            //
            this.ctl_nome_terminal_concentrador.Location = new System.Drawing.Point(111, 45);
            this.ctl_nome_terminal_concentrador.Name = "ctl_nome_terminal_concentrador";
            this.ctl_nome_terminal_concentrador.Size = new System.Drawing.Size(297, 20);
            this.ctl_nome_terminal_concentrador.TabIndex = 78;
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 77;
            this.label9.Text = "Nome Terminal";
            //
            // txtTempoConsultaConcentrador
            //
            this.txtTempoConsultaConcentrador.Location = new System.Drawing.Point(111, 19);
            this.txtTempoConsultaConcentrador.Name = "txtTempoConsultaConcentrador";
            this.txtTempoConsultaConcentrador.Size = new System.Drawing.Size(76, 20);
            this.txtTempoConsultaConcentrador.TabIndex = 76;
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 19);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 13);
            this.label10.TabIndex = 75;
            this.label10.Text = "Tempo de Consulta";
            //
            // tabNotaFiscalSaida
            //
            this.tabNotaFiscalSaida.Controls.Add(this.tabControl2);
            this.tabNotaFiscalSaida.Location = new System.Drawing.Point(4, 22);
            this.tabNotaFiscalSaida.Name = "tabNotaFiscalSaida";
            this.tabNotaFiscalSaida.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotaFiscalSaida.Size = new System.Drawing.Size(986, 517);
            this.tabNotaFiscalSaida.TabIndex = 19;
            this.tabNotaFiscalSaida.Text = "Nota Fiscal de Saída";
            this.tabNotaFiscalSaida.UseVisualStyleBackColor = true;
            //
            // tabControl2
            //
            this.tabControl2.Controls.Add(this.tabNfe);
            this.tabControl2.Controls.Add(this.tabNfce);
            this.tabControl2.Controls.Add(this.tabCte);
            this.tabControl2.Controls.Add(this.tabAcbr);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(980, 511);
            this.tabControl2.TabIndex = 1;
            //
            // tabNfe
            //
            this.tabNfe.Controls.Add(this.groupBox69);
            this.tabNfe.Controls.Add(this.groupBox65);
            this.tabNfe.Controls.Add(this.groupBox64);
            this.tabNfe.Controls.Add(this.ctl_embutir_icms_transferencia);
            this.tabNfe.Controls.Add(this.groupBox53);
            this.tabNfe.Controls.Add(this.gbContigencia);
            this.tabNfe.Controls.Add(this.ctl_imprimir_natureza_venda_consumidor);
            this.tabNfe.Controls.Add(this.ctl_imprimir_espelho_nf_saida);
            this.tabNfe.Controls.Add(this.ctl_mudar_regime_devolucao_nota);
            this.tabNfe.Controls.Add(this.ctl_tpEmis);
            this.tabNfe.Controls.Add(this.lbl_tpEmis);
            this.tabNfe.Location = new System.Drawing.Point(4, 22);
            this.tabNfe.Name = "tabNfe";
            this.tabNfe.Padding = new System.Windows.Forms.Padding(3);
            this.tabNfe.Size = new System.Drawing.Size(972, 485);
            this.tabNfe.TabIndex = 0;
            this.tabNfe.Text = "NFe";
            this.tabNfe.UseVisualStyleBackColor = true;
            //
            // groupBox69
            //
            this.groupBox69.Controls.Add(this.ctl_vIPIDevol);
            this.groupBox69.Controls.Add(this.ctl_vIPI);
            this.groupBox69.Location = new System.Drawing.Point(465, 148);
            this.groupBox69.Name = "groupBox69";
            this.groupBox69.Size = new System.Drawing.Size(200, 52);
            this.groupBox69.TabIndex = 253;
            this.groupBox69.TabStop = false;
            this.groupBox69.Text = "Valor IPI - Nota de Devolução (XML)";
            //
            // ctl_vIPIDevol
            //
            this.ctl_vIPIDevol.AutoSize = true;
            this.ctl_vIPIDevol.Location = new System.Drawing.Point(91, 24);
            this.ctl_vIPIDevol.Name = "ctl_vIPIDevol";
            this.ctl_vIPIDevol.Size = new System.Drawing.Size(66, 17);
            this.ctl_vIPIDevol.TabIndex = 1;
            this.ctl_vIPIDevol.TabStop = true;
            this.ctl_vIPIDevol.Text = "IPIDevol";
            this.ctl_vIPIDevol.UseVisualStyleBackColor = true;
            //
            // ctl_vIPI
            //
            this.ctl_vIPI.AutoSize = true;
            this.ctl_vIPI.Location = new System.Drawing.Point(6, 23);
            this.ctl_vIPI.Name = "ctl_vIPI";
            this.ctl_vIPI.Size = new System.Drawing.Size(38, 17);
            this.ctl_vIPI.TabIndex = 0;
            this.ctl_vIPI.TabStop = true;
            this.ctl_vIPI.Text = "IPI";
            this.ctl_vIPI.UseVisualStyleBackColor = true;
            //
            // groupBox65
            //
            this.groupBox65.Controls.Add(this.ctl_cfop_entrada_producao);
            this.groupBox65.Controls.Add(this.label162);
            this.groupBox65.Controls.Add(this.label163);
            this.groupBox65.Controls.Add(this.ctl_natureza_operacao_entrada_producao);
            this.groupBox65.Location = new System.Drawing.Point(503, 366);
            this.groupBox65.Name = "groupBox65";
            this.groupBox65.Size = new System.Drawing.Size(439, 87);
            this.groupBox65.TabIndex = 250;
            this.groupBox65.TabStop = false;
            this.groupBox65.Text = "Nota Produção (Entrada)";
            //
            // ctl_cfop_entrada_producao
            //
            this.ctl_cfop_entrada_producao.ForeColor = System.Drawing.Color.Black;
            this.ctl_cfop_entrada_producao.Location = new System.Drawing.Point(98, 60);
            this.ctl_cfop_entrada_producao.MaxLength = 4;
            this.ctl_cfop_entrada_producao.Name = "ctl_cfop_entrada_producao";
            this.ctl_cfop_entrada_producao.Size = new System.Drawing.Size(64, 20);
            this.ctl_cfop_entrada_producao.TabIndex = 134;
            //
            // label162
            //
            this.label162.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label162.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label162.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label162.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label162.Location = new System.Drawing.Point(10, 59);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(82, 20);
            this.label162.TabIndex = 133;
            this.label162.Text = "CFOP";
            this.label162.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label163
            //
            this.label163.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label163.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label163.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label163.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label163.Location = new System.Drawing.Point(10, 29);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(82, 20);
            this.label163.TabIndex = 131;
            this.label163.Text = "Natureza ";
            this.label163.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_natureza_operacao_entrada_producao
            //
            this.ctl_natureza_operacao_entrada_producao.FormattingEnabled = true;
            this.ctl_natureza_operacao_entrada_producao.Items.AddRange(new object[] {
            "",
            "1 - Emissão normal (não em contingência)",
            "2 - Contingência FS-IA, com impressão do DANFE em formulário de segurança",
            "3 - Contingência SCAN (Sistema de Contingência do Ambiente Nacional)",
            "4 - Contingência DPEC (Declaração Prévia da Emissão em Contingência)",
            "5 - Contingência FS-DA, com impressão do DANFE em formulário de segurança",
            "6 - Contingência SVC-AN (SEFAZ Virtual de Contingência do AN)",
            "7 - Contingência SVC-RS (SEFAZ Virtual de Contingência do RS"});
            this.ctl_natureza_operacao_entrada_producao.Location = new System.Drawing.Point(98, 29);
            this.ctl_natureza_operacao_entrada_producao.Name = "ctl_natureza_operacao_entrada_producao";
            this.ctl_natureza_operacao_entrada_producao.Size = new System.Drawing.Size(320, 21);
            this.ctl_natureza_operacao_entrada_producao.TabIndex = 130;
            //
            // groupBox64
            //
            this.groupBox64.Controls.Add(this.ctl_cfop_baixa_insumos);
            this.groupBox64.Controls.Add(this.label161);
            this.groupBox64.Controls.Add(this.label160);
            this.groupBox64.Controls.Add(this.ctl_natureza_operacao_baixa_insumos);
            this.groupBox64.Location = new System.Drawing.Point(17, 366);
            this.groupBox64.Name = "groupBox64";
            this.groupBox64.Size = new System.Drawing.Size(453, 87);
            this.groupBox64.TabIndex = 249;
            this.groupBox64.TabStop = false;
            this.groupBox64.Text = "Nota de Produção (Baixa Insumos)";
            //
            // ctl_cfop_baixa_insumos
            //
            this.ctl_cfop_baixa_insumos.ForeColor = System.Drawing.Color.Black;
            this.ctl_cfop_baixa_insumos.Location = new System.Drawing.Point(99, 59);
            this.ctl_cfop_baixa_insumos.MaxLength = 4;
            this.ctl_cfop_baixa_insumos.Name = "ctl_cfop_baixa_insumos";
            this.ctl_cfop_baixa_insumos.Size = new System.Drawing.Size(64, 20);
            this.ctl_cfop_baixa_insumos.TabIndex = 134;
            //
            // label161
            //
            this.label161.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label161.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label161.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label161.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label161.Location = new System.Drawing.Point(11, 58);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(82, 20);
            this.label161.TabIndex = 133;
            this.label161.Text = "CFOP";
            this.label161.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // label160
            //
            this.label160.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label160.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label160.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label160.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label160.Location = new System.Drawing.Point(11, 28);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(82, 20);
            this.label160.TabIndex = 131;
            this.label160.Text = "Natureza ";
            this.label160.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // ctl_natureza_operacao_baixa_insumos
            //
            this.ctl_natureza_operacao_baixa_insumos.FormattingEnabled = true;
            this.ctl_natureza_operacao_baixa_insumos.Items.AddRange(new object[] {
            "",
            "1 - Emissão normal (não em contingência)",
            "2 - Contingência FS-IA, com impressão do DANFE em formulário de segurança",
            "3 - Contingência SCAN (Sistema de Contingência do Ambiente Nacional)",
            "4 - Contingência DPEC (Declaração Prévia da Emissão em Contingência)",
            "5 - Contingência FS-DA, com impressão do DANFE em formulário de segurança",
            "6 - Contingência SVC-AN (SEFAZ Virtual de Contingência do AN)",
            "7 - Contingência SVC-RS (SEFAZ Virtual de Contingência do RS"});
            this.ctl_natureza_operacao_baixa_insumos.Location = new System.Drawing.Point(99, 28);
            this.ctl_natureza_operacao_baixa_insumos.Name = "ctl_natureza_operacao_baixa_insumos";
            this.ctl_natureza_operacao_baixa_insumos.Size = new System.Drawing.Size(348, 21);
            this.ctl_natureza_operacao_baixa_insumos.TabIndex = 130;
            //
            // ctl_embutir_icms_transferencia
            //
            this.ctl_embutir_icms_transferencia.AutoSize = true;
            this.ctl_embutir_icms_transferencia.Location = new System.Drawing.Point(18, 217);
            this.ctl_embutir_icms_transferencia.Name = "ctl_embutir_icms_transferencia";
            this.ctl_embutir_icms_transferencia.Size = new System.Drawing.Size(281, 17);
            this.ctl_embutir_icms_transferencia.TabIndex = 248;
            this.ctl_embutir_icms_transferencia.Text = "Embutir ICMS no custo do produto nas Transferências";
            this.ctl_embutir_icms_transferencia.UseVisualStyleBackColor = true;
            //
            // groupBox53
            //
            this.groupBox53.Controls.Add(this.ctl_info_complementar_nfe);
            this.groupBox53.Location = new System.Drawing.Point(18, 265);
            this.groupBox53.Name = "groupBox53";
            this.groupBox53.Size = new System.Drawing.Size(927, 95);
            this.groupBox53.TabIndex = 205;
            this.groupBox53.TabStop = false;
            this.groupBox53.Text = "Informações Complementares (NFe)";
            //
            // ctl_info_complementar_nfe
            //
            this.ctl_info_complementar_nfe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_info_complementar_nfe.Location = new System.Drawing.Point(3, 16);
            this.ctl_info_complementar_nfe.Name = "ctl_info_complementar_nfe";
            this.ctl_info_complementar_nfe.Size = new System.Drawing.Size(921, 76);
            this.ctl_info_complementar_nfe.TabIndex = 15;
            this.ctl_info_complementar_nfe.Text = "";
            //
            // gbContigencia
            //
            this.gbContigencia.Controls.Add(this.label113);
            this.gbContigencia.Controls.Add(this.txtDhCont);
            this.gbContigencia.Controls.Add(this.label114);
            this.gbContigencia.Controls.Add(this.txtXjust);
            this.gbContigencia.Location = new System.Drawing.Point(18, 60);
            this.gbContigencia.Name = "gbContigencia";
            this.gbContigencia.Size = new System.Drawing.Size(631, 70);
            this.gbContigencia.TabIndex = 134;
            this.gbContigencia.TabStop = false;
            this.gbContigencia.Text = "Contigência";
            //
            // label113
            //
            this.label113.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label113.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label113.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label113.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label113.Location = new System.Drawing.Point(482, 16);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(143, 20);
            this.label113.TabIndex = 114;
            this.label113.Text = "Hora|Data";
            this.label113.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtDhCont
            //
            this.txtDhCont.ForeColor = System.Drawing.Color.Black;
            this.txtDhCont.Location = new System.Drawing.Point(482, 39);
            this.txtDhCont.Name = "txtDhCont";
            this.txtDhCont.Size = new System.Drawing.Size(143, 20);
            this.txtDhCont.TabIndex = 113;
            this.txtDhCont.Enter += new System.EventHandler(this.txtDhCont_Enter);
            //
            // label114
            //
            this.label114.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label114.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label114.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label114.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label114.Location = new System.Drawing.Point(7, 16);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(69, 20);
            this.label114.TabIndex = 112;
            this.label114.Text = "Justificativa";
            this.label114.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtXjust
            //
            this.txtXjust.ForeColor = System.Drawing.Color.Black;
            this.txtXjust.Location = new System.Drawing.Point(7, 39);
            this.txtXjust.Name = "txtXjust";
            this.txtXjust.Size = new System.Drawing.Size(469, 20);
            this.txtXjust.TabIndex = 111;
            //
            // ctl_imprimir_natureza_venda_consumidor
            //
            this.ctl_imprimir_natureza_venda_consumidor.AutoSize = true;
            this.ctl_imprimir_natureza_venda_consumidor.Location = new System.Drawing.Point(18, 194);
            this.ctl_imprimir_natureza_venda_consumidor.Name = "ctl_imprimir_natureza_venda_consumidor";
            this.ctl_imprimir_natureza_venda_consumidor.Size = new System.Drawing.Size(270, 17);
            this.ctl_imprimir_natureza_venda_consumidor.TabIndex = 133;
            this.ctl_imprimir_natureza_venda_consumidor.Text = "Imprimir Natureza da Operação (Venda Consumidor)";
            this.ctl_imprimir_natureza_venda_consumidor.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_espelho_nf_saida
            //
            this.ctl_imprimir_espelho_nf_saida.AutoSize = true;
            this.ctl_imprimir_espelho_nf_saida.Location = new System.Drawing.Point(18, 171);
            this.ctl_imprimir_espelho_nf_saida.Name = "ctl_imprimir_espelho_nf_saida";
            this.ctl_imprimir_espelho_nf_saida.Size = new System.Drawing.Size(211, 17);
            this.ctl_imprimir_espelho_nf_saida.TabIndex = 132;
            this.ctl_imprimir_espelho_nf_saida.Text = "Imprimir Espelho da Nota (Fechamento)";
            this.ctl_imprimir_espelho_nf_saida.UseVisualStyleBackColor = true;
            //
            // ctl_mudar_regime_devolucao_nota
            //
            this.ctl_mudar_regime_devolucao_nota.AutoSize = true;
            this.ctl_mudar_regime_devolucao_nota.Location = new System.Drawing.Point(18, 148);
            this.ctl_mudar_regime_devolucao_nota.Name = "ctl_mudar_regime_devolucao_nota";
            this.ctl_mudar_regime_devolucao_nota.Size = new System.Drawing.Size(429, 17);
            this.ctl_mudar_regime_devolucao_nota.TabIndex = 131;
            this.ctl_mudar_regime_devolucao_nota.Text = "Trocar Regime da Empresa na Devolução de Nota (p/ Empresa do Simples Nacional)";
            this.ctl_mudar_regime_devolucao_nota.UseVisualStyleBackColor = true;
            //
            // ctl_tpEmis
            //
            this.ctl_tpEmis.FormattingEnabled = true;
            this.ctl_tpEmis.Items.AddRange(new object[] {
            "",
            "1 - Emissão normal (não em contingência)",
            "2 - Contingência FS-IA, com impressão do DANFE em formulário de segurança",
            "3 - Contingência SCAN (Sistema de Contingência do Ambiente Nacional)",
            "4 - Contingência DPEC (Declaração Prévia da Emissão em Contingência)",
            "5 - Contingência FS-DA, com impressão do DANFE em formulário de segurança",
            "6 - Contingência SVC-AN (SEFAZ Virtual de Contingência do AN)",
            "7 - Contingência SVC-RS (SEFAZ Virtual de Contingência do RS"});
            this.ctl_tpEmis.Location = new System.Drawing.Point(18, 33);
            this.ctl_tpEmis.Name = "ctl_tpEmis";
            this.ctl_tpEmis.Size = new System.Drawing.Size(404, 21);
            this.ctl_tpEmis.TabIndex = 129;
            //
            // lbl_tpEmis
            //
            this.lbl_tpEmis.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tpEmis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tpEmis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tpEmis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbl_tpEmis.ForeColor = System.Drawing.Color.Black;
            this.lbl_tpEmis.Location = new System.Drawing.Point(18, 10);
            this.lbl_tpEmis.Name = "lbl_tpEmis";
            this.lbl_tpEmis.Size = new System.Drawing.Size(159, 20);
            this.lbl_tpEmis.TabIndex = 130;
            this.lbl_tpEmis.Text = "Tipo de Emissão da NF-e ";
            this.lbl_tpEmis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tabNfce
            //
            this.tabNfce.Controls.Add(this.ctl_imprimir_saldo_comprovante_debito);
            this.tabNfce.Controls.Add(this.ctl_imprimir_comprovante_debito_segunda_via);
            this.tabNfce.Controls.Add(this.label159);
            this.tabNfce.Controls.Add(this.ctl_quantidade_via_nota_entrega);
            this.tabNfce.Controls.Add(this.ctl_mostrar_debito_cliente_todas_emrpesas);
            this.tabNfce.Controls.Add(this.ctl_controle_entregas);
            this.tabNfce.Controls.Add(this.ctl_balanca_ler_produto_id);
            this.tabNfce.Controls.Add(this.ctl_ativar_log);
            this.tabNfce.Controls.Add(this.ctl_preco_promocao_direto);
            this.tabNfce.Controls.Add(this.ctl_informar_nome_arquiva_venda);
            this.tabNfce.Controls.Add(this.ctl_conferencia_peso);
            this.tabNfce.Controls.Add(this.label155);
            this.tabNfce.Controls.Add(this.ctl_escolher_impressora_comprovante_debito);
            this.tabNfce.Controls.Add(this.label153);
            this.tabNfce.Controls.Add(this.ctl_teclado_smak);
            this.tabNfce.Controls.Add(this.ctl_lancar_conta_corrente_fechamento_venda);
            this.tabNfce.Controls.Add(this.ctl_tela_caixa_livre);
            this.tabNfce.Controls.Add(this.ctl_cartao_desconto_todos_clientes);
            this.tabNfce.Controls.Add(this.ctl_imprimir_recebimento_fechamento);
            this.tabNfce.Controls.Add(this.ctl_imprimir_sangrias_fechamento);
            this.tabNfce.Controls.Add(this.label133);
            this.tabNfce.Controls.Add(this.ctl_aviso_contingencia);
            this.tabNfce.Controls.Add(this.ctl_prazo_parcelas_nfce);
            this.tabNfce.Controls.Add(this.ctl_qtde_notas_carga_rapida);
            this.tabNfce.Controls.Add(this.ctl_qtde_dias_carga_produtos_alterados);
            this.tabNfce.Controls.Add(this.ctl_tempo_carga_produto);
            this.tabNfce.Controls.Add(this.label131);
            this.tabNfce.Controls.Add(this.ctl_bloquear_desconto_venda_prazo);
            this.tabNfce.Controls.Add(this.ctl_imprimir_pre_venda_modelo_01);
            this.tabNfce.Controls.Add(this.ctl_permitir_adicionar_itens_pre_venda);
            this.tabNfce.Controls.Add(this.ctl_importar_pre_venda_fechada);
            this.tabNfce.Controls.Add(this.ctl_alterar_preco_venda_nfce);
            this.tabNfce.Controls.Add(this.ctl_informar_vendedor);
            this.tabNfce.Controls.Add(this.ctl_cartao_desconto);
            this.tabNfce.Controls.Add(this.groupBox7);
            this.tabNfce.Controls.Add(this.ctl_perguntar_impressao_pre_venda);
            this.tabNfce.Controls.Add(this.ctl_imprimir_segunda_via_pre_venda);
            this.tabNfce.Controls.Add(this.ctl_imprimir_comprovante_debito);
            this.tabNfce.Controls.Add(this.label81);
            this.tabNfce.Controls.Add(this.label78);
            this.tabNfce.Controls.Add(this.ctl_carga_completa_programada);
            this.tabNfce.Controls.Add(this.label57);
            this.tabNfce.Controls.Add(this.label39);
            this.tabNfce.Controls.Add(this.ctl_preco_venda_quatro_casas_decimais);
            this.tabNfce.Controls.Add(this.ctl_autorizar_venda_produto_negativo);
            this.tabNfce.Controls.Add(this.ctl_verificar_estoque_venda_nfce);
            this.tabNfce.Controls.Add(this.groupBox20);
            this.tabNfce.Controls.Add(this.ctl_promocao_combo);
            this.tabNfce.Controls.Add(this.ctl_venda_parcelada);
            this.tabNfce.Controls.Add(this.ctl_tecla_enter_forma_pagamento);
            this.tabNfce.Controls.Add(this.groupBox16);
            this.tabNfce.Controls.Add(this.ctl_pesquisar_produto_venda_nfce);
            this.tabNfce.Controls.Add(this.ctl_digitar_qtde_venda_nfce);
            this.tabNfce.Controls.Add(this.label37);
            this.tabNfce.Controls.Add(this.label36);
            this.tabNfce.Controls.Add(this.ctl_gera_dados_cartao);
            this.tabNfce.Controls.Add(this.groupBox26);
            this.tabNfce.Controls.Add(this.txtGeraLogVenda);
            this.tabNfce.Controls.Add(this.groupBox14);
            this.tabNfce.Controls.Add(this.groupBox13);
            this.tabNfce.Controls.Add(this.txtExibeValoresFechamentoTurno);
            this.tabNfce.Controls.Add(this.txtExibeValoresFechamentoCaixa);
            this.tabNfce.Controls.Add(this.ctl_quantidade_maxima_item);
            this.tabNfce.Controls.Add(this.ctl_aviso_sangria);
            this.tabNfce.Controls.Add(this.ctl_valor_venda_sem_cpf);
            this.tabNfce.Controls.Add(this.ctl_valor_maximo_venda_nfce);
            this.tabNfce.Location = new System.Drawing.Point(4, 22);
            this.tabNfce.Name = "tabNfce";
            this.tabNfce.Padding = new System.Windows.Forms.Padding(3);
            this.tabNfce.Size = new System.Drawing.Size(972, 485);
            this.tabNfce.TabIndex = 1;
            this.tabNfce.Text = "NFCe";
            this.tabNfce.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_saldo_comprovante_debito
            //
            this.ctl_imprimir_saldo_comprovante_debito.AutoSize = true;
            this.ctl_imprimir_saldo_comprovante_debito.Location = new System.Drawing.Point(755, 370);
            this.ctl_imprimir_saldo_comprovante_debito.Name = "ctl_imprimir_saldo_comprovante_debito";
            this.ctl_imprimir_saldo_comprovante_debito.Size = new System.Drawing.Size(212, 17);
            this.ctl_imprimir_saldo_comprovante_debito.TabIndex = 303;
            this.ctl_imprimir_saldo_comprovante_debito.Text = "Imprimir Saldo (Comprovante de Débito)";
            this.ctl_imprimir_saldo_comprovante_debito.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_comprovante_debito_segunda_via
            //
            this.ctl_imprimir_comprovante_debito_segunda_via.AutoSize = true;
            this.ctl_imprimir_comprovante_debito_segunda_via.Location = new System.Drawing.Point(755, 347);
            this.ctl_imprimir_comprovante_debito_segunda_via.Name = "ctl_imprimir_comprovante_debito_segunda_via";
            this.ctl_imprimir_comprovante_debito_segunda_via.Size = new System.Drawing.Size(214, 17);
            this.ctl_imprimir_comprovante_debito_segunda_via.TabIndex = 302;
            this.ctl_imprimir_comprovante_debito_segunda_via.Text = "Imprimir Comprovante de Débito (2 Vias)";
            this.ctl_imprimir_comprovante_debito_segunda_via.UseVisualStyleBackColor = true;
            //
            // label159
            //
            this.label159.AutoSize = true;
            this.label159.Location = new System.Drawing.Point(311, 382);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(122, 13);
            this.label159.TabIndex = 301;
            this.label159.Text = "Qte. Vias (Nota Entrega)";
            //
            // ctl_quantidade_via_nota_entrega
            //
            this.ctl_quantidade_via_nota_entrega.Location = new System.Drawing.Point(439, 379);
            this.ctl_quantidade_via_nota_entrega.Name = "ctl_quantidade_via_nota_entrega";
            this.ctl_quantidade_via_nota_entrega.Size = new System.Drawing.Size(35, 20);
            this.ctl_quantidade_via_nota_entrega.TabIndex = 300;
            this.ctl_quantidade_via_nota_entrega.Text = "1";
            this.ctl_quantidade_via_nota_entrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // ctl_mostrar_debito_cliente_todas_emrpesas
            //
            this.ctl_mostrar_debito_cliente_todas_emrpesas.AutoSize = true;
            this.ctl_mostrar_debito_cliente_todas_emrpesas.Location = new System.Drawing.Point(501, 395);
            this.ctl_mostrar_debito_cliente_todas_emrpesas.Name = "ctl_mostrar_debito_cliente_todas_emrpesas";
            this.ctl_mostrar_debito_cliente_todas_emrpesas.Size = new System.Drawing.Size(243, 17);
            this.ctl_mostrar_debito_cliente_todas_emrpesas.TabIndex = 299;
            this.ctl_mostrar_debito_cliente_todas_emrpesas.Text = "Mostrar débito do cliente (Todas as empresas)";
            this.ctl_mostrar_debito_cliente_todas_emrpesas.UseVisualStyleBackColor = true;
            //
            // ctl_controle_entregas
            //
            this.ctl_controle_entregas.AutoSize = true;
            this.ctl_controle_entregas.Location = new System.Drawing.Point(755, 303);
            this.ctl_controle_entregas.Name = "ctl_controle_entregas";
            this.ctl_controle_entregas.Size = new System.Drawing.Size(125, 17);
            this.ctl_controle_entregas.TabIndex = 298;
            this.ctl_controle_entregas.Text = "Controle de Entregas";
            this.ctl_controle_entregas.UseVisualStyleBackColor = true;
            //
            // ctl_balanca_ler_produto_id
            //
            this.ctl_balanca_ler_produto_id.AutoSize = true;
            this.ctl_balanca_ler_produto_id.Location = new System.Drawing.Point(755, 280);
            this.ctl_balanca_ler_produto_id.Name = "ctl_balanca_ler_produto_id";
            this.ctl_balanca_ler_produto_id.Size = new System.Drawing.Size(173, 17);
            this.ctl_balanca_ler_produto_id.TabIndex = 297;
            this.ctl_balanca_ler_produto_id.Text = "Etiqueta Balança (p/ProdutoId)";
            this.ctl_balanca_ler_produto_id.UseVisualStyleBackColor = true;
            //
            // ctl_ativar_log
            //
            this.ctl_ativar_log.AutoSize = true;
            this.ctl_ativar_log.Location = new System.Drawing.Point(755, 257);
            this.ctl_ativar_log.Name = "ctl_ativar_log";
            this.ctl_ativar_log.Size = new System.Drawing.Size(163, 17);
            this.ctl_ativar_log.TabIndex = 296;
            this.ctl_ativar_log.Text = "Ativar Log (Tef/Fechamento)";
            this.ctl_ativar_log.UseVisualStyleBackColor = true;
            //
            // ctl_preco_promocao_direto
            //
            this.ctl_preco_promocao_direto.AutoSize = true;
            this.ctl_preco_promocao_direto.Location = new System.Drawing.Point(755, 234);
            this.ctl_preco_promocao_direto.Name = "ctl_preco_promocao_direto";
            this.ctl_preco_promocao_direto.Size = new System.Drawing.Size(165, 17);
            this.ctl_preco_promocao_direto.TabIndex = 295;
            this.ctl_preco_promocao_direto.Text = "Preço Promoção(s/desconto)";
            this.ctl_preco_promocao_direto.UseVisualStyleBackColor = true;
            //
            // ctl_informar_nome_arquiva_venda
            //
            this.ctl_informar_nome_arquiva_venda.AutoSize = true;
            this.ctl_informar_nome_arquiva_venda.Location = new System.Drawing.Point(755, 212);
            this.ctl_informar_nome_arquiva_venda.Name = "ctl_informar_nome_arquiva_venda";
            this.ctl_informar_nome_arquiva_venda.Size = new System.Drawing.Size(175, 17);
            this.ctl_informar_nome_arquiva_venda.TabIndex = 294;
            this.ctl_informar_nome_arquiva_venda.Text = "Informar nome (Arquivar Venda)";
            this.ctl_informar_nome_arquiva_venda.UseVisualStyleBackColor = true;
            //
            // ctl_conferencia_peso
            //
            this.ctl_conferencia_peso.AutoSize = true;
            this.ctl_conferencia_peso.Location = new System.Drawing.Point(755, 189);
            this.ctl_conferencia_peso.Name = "ctl_conferencia_peso";
            this.ctl_conferencia_peso.Size = new System.Drawing.Size(125, 17);
            this.ctl_conferencia_peso.TabIndex = 293;
            this.ctl_conferencia_peso.Text = "Conferência de Peso";
            this.ctl_conferencia_peso.UseVisualStyleBackColor = true;
            //
            // label155
            //
            this.label155.AutoSize = true;
            this.label155.Location = new System.Drawing.Point(52, 449);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(140, 13);
            this.label155.TabIndex = 291;
            this.label155.Text = "Quanitidade Máxima p/ Item";
            //
            // ctl_escolher_impressora_comprovante_debito
            //
            this.ctl_escolher_impressora_comprovante_debito.AutoSize = true;
            this.ctl_escolher_impressora_comprovante_debito.Location = new System.Drawing.Point(501, 326);
            this.ctl_escolher_impressora_comprovante_debito.Name = "ctl_escolher_impressora_comprovante_debito";
            this.ctl_escolher_impressora_comprovante_debito.Size = new System.Drawing.Size(242, 17);
            this.ctl_escolher_impressora_comprovante_debito.TabIndex = 290;
            this.ctl_escolher_impressora_comprovante_debito.Text = "Escolher Impressora - Comprovante de Débito";
            this.ctl_escolher_impressora_comprovante_debito.UseVisualStyleBackColor = true;
            //
            // label153
            //
            this.label153.AutoSize = true;
            this.label153.Location = new System.Drawing.Point(24, 423);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(172, 13);
            this.label153.TabIndex = 288;
            this.label153.Text = "Aviso de Sangria (Bloquear Venda)";
            //
            // ctl_teclado_smak
            //
            this.ctl_teclado_smak.AutoSize = true;
            this.ctl_teclado_smak.Location = new System.Drawing.Point(755, 142);
            this.ctl_teclado_smak.Name = "ctl_teclado_smak";
            this.ctl_teclado_smak.Size = new System.Drawing.Size(128, 17);
            this.ctl_teclado_smak.TabIndex = 287;
            this.ctl_teclado_smak.Text = "Ativar Teclado SMAK";
            this.ctl_teclado_smak.UseVisualStyleBackColor = true;
            //
            // ctl_lancar_conta_corrente_fechamento_venda
            //
            this.ctl_lancar_conta_corrente_fechamento_venda.AutoSize = true;
            this.ctl_lancar_conta_corrente_fechamento_venda.Location = new System.Drawing.Point(755, 120);
            this.ctl_lancar_conta_corrente_fechamento_venda.Name = "ctl_lancar_conta_corrente_fechamento_venda";
            this.ctl_lancar_conta_corrente_fechamento_venda.Size = new System.Drawing.Size(204, 17);
            this.ctl_lancar_conta_corrente_fechamento_venda.TabIndex = 286;
            this.ctl_lancar_conta_corrente_fechamento_venda.Text = "Lançamento c/c- Fechamento Venda";
            this.ctl_lancar_conta_corrente_fechamento_venda.UseVisualStyleBackColor = true;
            //
            // ctl_tela_caixa_livre
            //
            this.ctl_tela_caixa_livre.AutoSize = true;
            this.ctl_tela_caixa_livre.Location = new System.Drawing.Point(755, 97);
            this.ctl_tela_caixa_livre.Name = "ctl_tela_caixa_livre";
            this.ctl_tela_caixa_livre.Size = new System.Drawing.Size(171, 17);
            this.ctl_tela_caixa_livre.TabIndex = 285;
            this.ctl_tela_caixa_livre.Text = "Mostrar Tela de CAIXA LIVRE ";
            this.ctl_tela_caixa_livre.UseVisualStyleBackColor = true;
            //
            // ctl_cartao_desconto_todos_clientes
            //
            this.ctl_cartao_desconto_todos_clientes.AutoSize = true;
            this.ctl_cartao_desconto_todos_clientes.Location = new System.Drawing.Point(755, 75);
            this.ctl_cartao_desconto_todos_clientes.Name = "ctl_cartao_desconto_todos_clientes";
            this.ctl_cartao_desconto_todos_clientes.Size = new System.Drawing.Size(211, 17);
            this.ctl_cartao_desconto_todos_clientes.TabIndex = 284;
            this.ctl_cartao_desconto_todos_clientes.Text = "Cartão de Desconto(Todos os Clientes)";
            this.ctl_cartao_desconto_todos_clientes.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_recebimento_fechamento
            //
            this.ctl_imprimir_recebimento_fechamento.AutoSize = true;
            this.ctl_imprimir_recebimento_fechamento.Location = new System.Drawing.Point(755, 29);
            this.ctl_imprimir_recebimento_fechamento.Name = "ctl_imprimir_recebimento_fechamento";
            this.ctl_imprimir_recebimento_fechamento.Size = new System.Drawing.Size(200, 17);
            this.ctl_imprimir_recebimento_fechamento.TabIndex = 283;
            this.ctl_imprimir_recebimento_fechamento.Text = "Imprimir Recebimentos (Fechamento)";
            this.ctl_imprimir_recebimento_fechamento.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_sangrias_fechamento
            //
            this.ctl_imprimir_sangrias_fechamento.AutoSize = true;
            this.ctl_imprimir_sangrias_fechamento.Location = new System.Drawing.Point(755, 6);
            this.ctl_imprimir_sangrias_fechamento.Name = "ctl_imprimir_sangrias_fechamento";
            this.ctl_imprimir_sangrias_fechamento.Size = new System.Drawing.Size(168, 17);
            this.ctl_imprimir_sangrias_fechamento.TabIndex = 282;
            this.ctl_imprimir_sangrias_fechamento.Text = "Imprimir Sangria (Fechamento)";
            this.ctl_imprimir_sangrias_fechamento.UseVisualStyleBackColor = true;
            //
            // label133
            //
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(422, 467);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(35, 13);
            this.label133.TabIndex = 281;
            this.label133.Text = "Notas";
            //
            // ctl_aviso_contingencia
            //
            this.ctl_aviso_contingencia.Location = new System.Drawing.Point(362, 462);
            this.ctl_aviso_contingencia.Name = "ctl_aviso_contingencia";
            this.ctl_aviso_contingencia.Size = new System.Drawing.Size(50, 20);
            this.ctl_aviso_contingencia.TabIndex = 280;
            this.ctl_aviso_contingencia.Text = "0";
            this.ctl_aviso_contingencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // ctl_prazo_parcelas_nfce
            //
            this.ctl_prazo_parcelas_nfce.Location = new System.Drawing.Point(439, 234);
            this.ctl_prazo_parcelas_nfce.Name = "ctl_prazo_parcelas_nfce";
            this.ctl_prazo_parcelas_nfce.Size = new System.Drawing.Size(27, 20);
            this.ctl_prazo_parcelas_nfce.TabIndex = 266;
            this.ctl_prazo_parcelas_nfce.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_prazo_parcelas_nfce_KeyPress);
            //
            // ctl_qtde_notas_carga_rapida
            //
            this.ctl_qtde_notas_carga_rapida.Location = new System.Drawing.Point(390, 190);
            this.ctl_qtde_notas_carga_rapida.Name = "ctl_qtde_notas_carga_rapida";
            this.ctl_qtde_notas_carga_rapida.Size = new System.Drawing.Size(76, 20);
            this.ctl_qtde_notas_carga_rapida.TabIndex = 264;
            this.ctl_qtde_notas_carga_rapida.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_qtde_notas_carga_rapida_KeyPress_1);
            //
            // ctl_qtde_dias_carga_produtos_alterados
            //
            this.ctl_qtde_dias_carga_produtos_alterados.Location = new System.Drawing.Point(147, 190);
            this.ctl_qtde_dias_carga_produtos_alterados.Name = "ctl_qtde_dias_carga_produtos_alterados";
            this.ctl_qtde_dias_carga_produtos_alterados.Size = new System.Drawing.Size(66, 20);
            this.ctl_qtde_dias_carga_produtos_alterados.TabIndex = 260;
            this.ctl_qtde_dias_carga_produtos_alterados.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_qtde_dias_carga_produtos_alterados_KeyPress);
            //
            // ctl_tempo_carga_produto
            //
            this.ctl_tempo_carga_produto.Location = new System.Drawing.Point(10, 189);
            this.ctl_tempo_carga_produto.Name = "ctl_tempo_carga_produto";
            this.ctl_tempo_carga_produto.Size = new System.Drawing.Size(64, 20);
            this.ctl_tempo_carga_produto.TabIndex = 240;
            //
            // label131
            //
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(117, 467);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(239, 13);
            this.label131.TabIndex = 279;
            this.label131.Text = "Bloquear lançamentos  - Contingência a patir de :";
            //
            // ctl_bloquear_desconto_venda_prazo
            //
            this.ctl_bloquear_desconto_venda_prazo.AutoSize = true;
            this.ctl_bloquear_desconto_venda_prazo.Location = new System.Drawing.Point(755, 167);
            this.ctl_bloquear_desconto_venda_prazo.Name = "ctl_bloquear_desconto_venda_prazo";
            this.ctl_bloquear_desconto_venda_prazo.Size = new System.Drawing.Size(185, 17);
            this.ctl_bloquear_desconto_venda_prazo.TabIndex = 278;
            this.ctl_bloquear_desconto_venda_prazo.Text = "bloquear desconto venda a prazo";
            this.ctl_bloquear_desconto_venda_prazo.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_pre_venda_modelo_01
            //
            this.ctl_imprimir_pre_venda_modelo_01.AutoSize = true;
            this.ctl_imprimir_pre_venda_modelo_01.Location = new System.Drawing.Point(501, 372);
            this.ctl_imprimir_pre_venda_modelo_01.Name = "ctl_imprimir_pre_venda_modelo_01";
            this.ctl_imprimir_pre_venda_modelo_01.Size = new System.Drawing.Size(199, 17);
            this.ctl_imprimir_pre_venda_modelo_01.TabIndex = 277;
            this.ctl_imprimir_pre_venda_modelo_01.Text = "Imprimir Pré-Venda (Nota Modelo 01)";
            this.ctl_imprimir_pre_venda_modelo_01.UseVisualStyleBackColor = true;
            //
            // ctl_permitir_adicionar_itens_pre_venda
            //
            this.ctl_permitir_adicionar_itens_pre_venda.AutoSize = true;
            this.ctl_permitir_adicionar_itens_pre_venda.Location = new System.Drawing.Point(501, 459);
            this.ctl_permitir_adicionar_itens_pre_venda.Name = "ctl_permitir_adicionar_itens_pre_venda";
            this.ctl_permitir_adicionar_itens_pre_venda.Size = new System.Drawing.Size(247, 17);
            this.ctl_permitir_adicionar_itens_pre_venda.TabIndex = 276;
            this.ctl_permitir_adicionar_itens_pre_venda.Text = "Permitir Adcionar/Remover Itens de Pré-Venda";
            this.ctl_permitir_adicionar_itens_pre_venda.UseVisualStyleBackColor = true;
            //
            // ctl_importar_pre_venda_fechada
            //
            this.ctl_importar_pre_venda_fechada.AutoSize = true;
            this.ctl_importar_pre_venda_fechada.Location = new System.Drawing.Point(501, 439);
            this.ctl_importar_pre_venda_fechada.Name = "ctl_importar_pre_venda_fechada";
            this.ctl_importar_pre_venda_fechada.Size = new System.Drawing.Size(213, 17);
            this.ctl_importar_pre_venda_fechada.TabIndex = 275;
            this.ctl_importar_pre_venda_fechada.Text = "Permitir Importar Pré-Venda (FECHADA)";
            this.ctl_importar_pre_venda_fechada.UseVisualStyleBackColor = true;
            //
            // ctl_alterar_preco_venda_nfce
            //
            this.ctl_alterar_preco_venda_nfce.AutoSize = true;
            this.ctl_alterar_preco_venda_nfce.Location = new System.Drawing.Point(501, 418);
            this.ctl_alterar_preco_venda_nfce.Name = "ctl_alterar_preco_venda_nfce";
            this.ctl_alterar_preco_venda_nfce.Size = new System.Drawing.Size(121, 17);
            this.ctl_alterar_preco_venda_nfce.TabIndex = 273;
            this.ctl_alterar_preco_venda_nfce.Text = "Alterar Preço Venda";
            this.ctl_alterar_preco_venda_nfce.UseVisualStyleBackColor = true;
            //
            // ctl_informar_vendedor
            //
            this.ctl_informar_vendedor.AutoSize = true;
            this.ctl_informar_vendedor.Location = new System.Drawing.Point(755, 326);
            this.ctl_informar_vendedor.Name = "ctl_informar_vendedor";
            this.ctl_informar_vendedor.Size = new System.Drawing.Size(113, 17);
            this.ctl_informar_vendedor.TabIndex = 272;
            this.ctl_informar_vendedor.Text = "Informar Vendedor";
            this.ctl_informar_vendedor.UseVisualStyleBackColor = true;
            //
            // ctl_cartao_desconto
            //
            this.ctl_cartao_desconto.AutoSize = true;
            this.ctl_cartao_desconto.Location = new System.Drawing.Point(755, 52);
            this.ctl_cartao_desconto.Name = "ctl_cartao_desconto";
            this.ctl_cartao_desconto.Size = new System.Drawing.Size(162, 17);
            this.ctl_cartao_desconto.TabIndex = 271;
            this.ctl_cartao_desconto.Text = "Habilitar Cartão de Desconto";
            this.ctl_cartao_desconto.UseVisualStyleBackColor = true;
            //
            // groupBox7
            //
            this.groupBox7.Controls.Add(this.ctl_caminho_balanco);
            this.groupBox7.Location = new System.Drawing.Point(3, 326);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(470, 44);
            this.groupBox7.TabIndex = 270;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Caminho balanço - TXT - (Servidor)";
            //
            // ctl_caminho_balanco
            //
            this.ctl_caminho_balanco.Location = new System.Drawing.Point(6, 19);
            this.ctl_caminho_balanco.Name = "ctl_caminho_balanco";
            this.ctl_caminho_balanco.Size = new System.Drawing.Size(459, 20);
            this.ctl_caminho_balanco.TabIndex = 184;
            //
            // ctl_perguntar_impressao_pre_venda
            //
            this.ctl_perguntar_impressao_pre_venda.AutoSize = true;
            this.ctl_perguntar_impressao_pre_venda.Location = new System.Drawing.Point(501, 280);
            this.ctl_perguntar_impressao_pre_venda.Name = "ctl_perguntar_impressao_pre_venda";
            this.ctl_perguntar_impressao_pre_venda.Size = new System.Drawing.Size(154, 17);
            this.ctl_perguntar_impressao_pre_venda.TabIndex = 269;
            this.ctl_perguntar_impressao_pre_venda.Text = "Perguntar antes de Imprimir";
            this.ctl_perguntar_impressao_pre_venda.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_segunda_via_pre_venda
            //
            this.ctl_imprimir_segunda_via_pre_venda.AutoSize = true;
            this.ctl_imprimir_segunda_via_pre_venda.Location = new System.Drawing.Point(501, 349);
            this.ctl_imprimir_segunda_via_pre_venda.Name = "ctl_imprimir_segunda_via_pre_venda";
            this.ctl_imprimir_segunda_via_pre_venda.Size = new System.Drawing.Size(184, 17);
            this.ctl_imprimir_segunda_via_pre_venda.TabIndex = 268;
            this.ctl_imprimir_segunda_via_pre_venda.Text = "Imprimir Segunda Via (Modelo 01)";
            this.ctl_imprimir_segunda_via_pre_venda.UseVisualStyleBackColor = true;
            //
            // ctl_imprimir_comprovante_debito
            //
            this.ctl_imprimir_comprovante_debito.AutoSize = true;
            this.ctl_imprimir_comprovante_debito.Location = new System.Drawing.Point(501, 303);
            this.ctl_imprimir_comprovante_debito.Name = "ctl_imprimir_comprovante_debito";
            this.ctl_imprimir_comprovante_debito.Size = new System.Drawing.Size(176, 17);
            this.ctl_imprimir_comprovante_debito.TabIndex = 267;
            this.ctl_imprimir_comprovante_debito.Text = "Imprimir Comprovante de Débito";
            this.ctl_imprimir_comprovante_debito.UseVisualStyleBackColor = true;
            //
            // label81
            //
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(276, 240);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(149, 13);
            this.label81.TabIndex = 265;
            this.label81.Text = "Prazo (Dias) Venda Parcelada";
            //
            // label78
            //
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(347, 173);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(129, 13);
            this.label78.TabIndex = 263;
            this.label78.Text = "Qtde Notas Carga Rápida";
            //
            // ctl_carga_completa_programada
            //
            this.ctl_carga_completa_programada.AutoSize = true;
            this.ctl_carga_completa_programada.Location = new System.Drawing.Point(501, 259);
            this.ctl_carga_completa_programada.Name = "ctl_carga_completa_programada";
            this.ctl_carga_completa_programada.Size = new System.Drawing.Size(197, 17);
            this.ctl_carga_completa_programada.TabIndex = 262;
            this.ctl_carga_completa_programada.Text = "Carga Completa Programada (22:00)";
            this.ctl_carga_completa_programada.UseVisualStyleBackColor = true;
            //
            // label57
            //
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(126, 173);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(197, 13);
            this.label57.TabIndex = 261;
            this.label57.Text = "Qte. Dias  Carga de produtos Alterados :";
            //
            // label39
            //
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 173);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(114, 13);
            this.label39.TabIndex = 239;
            this.label39.Text = "Carga Rápida (Tempo)";
            //
            // ctl_preco_venda_quatro_casas_decimais
            //
            this.ctl_preco_venda_quatro_casas_decimais.AutoSize = true;
            this.ctl_preco_venda_quatro_casas_decimais.Location = new System.Drawing.Point(501, 236);
            this.ctl_preco_venda_quatro_casas_decimais.Name = "ctl_preco_venda_quatro_casas_decimais";
            this.ctl_preco_venda_quatro_casas_decimais.Size = new System.Drawing.Size(213, 17);
            this.ctl_preco_venda_quatro_casas_decimais.TabIndex = 259;
            this.ctl_preco_venda_quatro_casas_decimais.Text = "Preco de Venda com 4 Casas Decimais";
            this.ctl_preco_venda_quatro_casas_decimais.UseVisualStyleBackColor = true;
            //
            // ctl_autorizar_venda_produto_negativo
            //
            this.ctl_autorizar_venda_produto_negativo.AutoSize = true;
            this.ctl_autorizar_venda_produto_negativo.Location = new System.Drawing.Point(501, 213);
            this.ctl_autorizar_venda_produto_negativo.Name = "ctl_autorizar_venda_produto_negativo";
            this.ctl_autorizar_venda_produto_negativo.Size = new System.Drawing.Size(209, 17);
            this.ctl_autorizar_venda_produto_negativo.TabIndex = 258;
            this.ctl_autorizar_venda_produto_negativo.Text = "Autorizar venda com Produto Negativo";
            this.ctl_autorizar_venda_produto_negativo.UseVisualStyleBackColor = true;
            //
            // ctl_verificar_estoque_venda_nfce
            //
            this.ctl_verificar_estoque_venda_nfce.AutoSize = true;
            this.ctl_verificar_estoque_venda_nfce.Location = new System.Drawing.Point(501, 190);
            this.ctl_verificar_estoque_venda_nfce.Name = "ctl_verificar_estoque_venda_nfce";
            this.ctl_verificar_estoque_venda_nfce.Size = new System.Drawing.Size(146, 17);
            this.ctl_verificar_estoque_venda_nfce.TabIndex = 257;
            this.ctl_verificar_estoque_venda_nfce.Text = "Verificar Estoque (Venda)";
            this.ctl_verificar_estoque_venda_nfce.UseVisualStyleBackColor = true;
            //
            // groupBox20
            //
            this.groupBox20.Controls.Add(this.ctl_caminho_server_xml);
            this.groupBox20.Location = new System.Drawing.Point(3, 274);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(473, 44);
            this.groupBox20.TabIndex = 256;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Caminho armazenamento de XML no servidor";
            //
            // ctl_caminho_server_xml
            //
            this.ctl_caminho_server_xml.Location = new System.Drawing.Point(6, 19);
            this.ctl_caminho_server_xml.Name = "ctl_caminho_server_xml";
            this.ctl_caminho_server_xml.Size = new System.Drawing.Size(462, 20);
            this.ctl_caminho_server_xml.TabIndex = 184;
            //
            // ctl_promocao_combo
            //
            this.ctl_promocao_combo.AutoSize = true;
            this.ctl_promocao_combo.Location = new System.Drawing.Point(501, 167);
            this.ctl_promocao_combo.Name = "ctl_promocao_combo";
            this.ctl_promocao_combo.Size = new System.Drawing.Size(110, 17);
            this.ctl_promocao_combo.TabIndex = 255;
            this.ctl_promocao_combo.Text = "Promoção Combo";
            this.ctl_promocao_combo.UseVisualStyleBackColor = true;
            //
            // ctl_venda_parcelada
            //
            this.ctl_venda_parcelada.AutoSize = true;
            this.ctl_venda_parcelada.Location = new System.Drawing.Point(501, 144);
            this.ctl_venda_parcelada.Name = "ctl_venda_parcelada";
            this.ctl_venda_parcelada.Size = new System.Drawing.Size(108, 17);
            this.ctl_venda_parcelada.TabIndex = 254;
            this.ctl_venda_parcelada.Text = "Venda Parcelada";
            this.ctl_venda_parcelada.UseVisualStyleBackColor = true;
            //
            // ctl_tecla_enter_forma_pagamento
            //
            this.ctl_tecla_enter_forma_pagamento.AutoSize = true;
            this.ctl_tecla_enter_forma_pagamento.Location = new System.Drawing.Point(501, 121);
            this.ctl_tecla_enter_forma_pagamento.Name = "ctl_tecla_enter_forma_pagamento";
            this.ctl_tecla_enter_forma_pagamento.Size = new System.Drawing.Size(226, 17);
            this.ctl_tecla_enter_forma_pagamento.TabIndex = 253;
            this.ctl_tecla_enter_forma_pagamento.Text = "Finalizar Pagamento com Tecla <ENTER>";
            this.ctl_tecla_enter_forma_pagamento.UseVisualStyleBackColor = true;
            //
            // groupBox16
            //
            this.groupBox16.Controls.Add(this.ctl_sincrono);
            this.groupBox16.Controls.Add(this.ctl_assincrono);
            this.groupBox16.Location = new System.Drawing.Point(6, 216);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(200, 52);
            this.groupBox16.TabIndex = 252;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Tipo de Envio";
            //
            // ctl_sincrono
            //
            this.ctl_sincrono.AutoSize = true;
            this.ctl_sincrono.Location = new System.Drawing.Point(91, 24);
            this.ctl_sincrono.Name = "ctl_sincrono";
            this.ctl_sincrono.Size = new System.Drawing.Size(69, 17);
            this.ctl_sincrono.TabIndex = 1;
            this.ctl_sincrono.TabStop = true;
            this.ctl_sincrono.Text = "Síncrono";
            this.ctl_sincrono.UseVisualStyleBackColor = true;
            //
            // ctl_assincrono
            //
            this.ctl_assincrono.AutoSize = true;
            this.ctl_assincrono.Location = new System.Drawing.Point(6, 23);
            this.ctl_assincrono.Name = "ctl_assincrono";
            this.ctl_assincrono.Size = new System.Drawing.Size(79, 17);
            this.ctl_assincrono.TabIndex = 0;
            this.ctl_assincrono.TabStop = true;
            this.ctl_assincrono.Text = "Assíncrono";
            this.ctl_assincrono.UseVisualStyleBackColor = true;
            //
            // ctl_pesquisar_produto_venda_nfce
            //
            this.ctl_pesquisar_produto_venda_nfce.AutoSize = true;
            this.ctl_pesquisar_produto_venda_nfce.Location = new System.Drawing.Point(501, 98);
            this.ctl_pesquisar_produto_venda_nfce.Name = "ctl_pesquisar_produto_venda_nfce";
            this.ctl_pesquisar_produto_venda_nfce.Size = new System.Drawing.Size(169, 17);
            this.ctl_pesquisar_produto_venda_nfce.TabIndex = 251;
            this.ctl_pesquisar_produto_venda_nfce.Text = "Pesquisar Produto (Descrição)";
            this.ctl_pesquisar_produto_venda_nfce.UseVisualStyleBackColor = true;
            //
            // ctl_digitar_qtde_venda_nfce
            //
            this.ctl_digitar_qtde_venda_nfce.AutoSize = true;
            this.ctl_digitar_qtde_venda_nfce.Location = new System.Drawing.Point(501, 75);
            this.ctl_digitar_qtde_venda_nfce.Name = "ctl_digitar_qtde_venda_nfce";
            this.ctl_digitar_qtde_venda_nfce.Size = new System.Drawing.Size(163, 17);
            this.ctl_digitar_qtde_venda_nfce.TabIndex = 250;
            this.ctl_digitar_qtde_venda_nfce.Text = "Digitar Quantidade de Venda";
            this.ctl_digitar_qtde_venda_nfce.UseVisualStyleBackColor = true;
            //
            // label37
            //
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(46, 400);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(146, 13);
            this.label37.TabIndex = 248;
            this.label37.Text = "Valor Venda sem  CPF(NFCe)";
            //
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(52, 379);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(140, 13);
            this.label36.TabIndex = 246;
            this.label36.Text = "Valor Máximo Venda (NFCe)";
            //
            // ctl_gera_dados_cartao
            //
            this.ctl_gera_dados_cartao.AutoSize = true;
            this.ctl_gera_dados_cartao.Location = new System.Drawing.Point(501, 52);
            this.ctl_gera_dados_cartao.Name = "ctl_gera_dados_cartao";
            this.ctl_gera_dados_cartao.Size = new System.Drawing.Size(117, 17);
            this.ctl_gera_dados_cartao.TabIndex = 245;
            this.ctl_gera_dados_cartao.Text = "Gera Dados Cartão";
            this.ctl_gera_dados_cartao.UseVisualStyleBackColor = true;
            //
            // groupBox26
            //
            this.groupBox26.Controls.Add(this.button1);
            this.groupBox26.Controls.Add(this.txtCaminhoExportacaoXml);
            this.groupBox26.Location = new System.Drawing.Point(6, 120);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(468, 52);
            this.groupBox26.TabIndex = 244;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "Caminho Exportação XML";
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(407, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(38, 27);
            this.button1.TabIndex = 185;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            //
            // txtCaminhoExportacaoXml
            //
            this.txtCaminhoExportacaoXml.Location = new System.Drawing.Point(6, 19);
            this.txtCaminhoExportacaoXml.Name = "txtCaminhoExportacaoXml";
            this.txtCaminhoExportacaoXml.Size = new System.Drawing.Size(395, 20);
            this.txtCaminhoExportacaoXml.TabIndex = 184;
            //
            // txtGeraLogVenda
            //
            this.txtGeraLogVenda.AutoSize = true;
        }
    }
}
