// Designer of FrmTerminalConfigLocal, written plainly: one tab per section of the settings files that LoadConfig
// (FrmTerminalConfigLocal.Designer.cs) reads and SalvarConfig (FrmTerminalConfigLocal.cs) writes, each control
// beside a label naming the key it holds; the control types follow how that code uses each one.
using System.Windows.Forms;

namespace FORMS
{
    partial class FrmTerminalConfigLocal
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabConfig;
        private Button btnSalvar, btnSair;
        private CheckBox chkNFCeImprimeDescAcr_nfe, chkNFCeImprimeDuasLinhas_nfe, chkNFCeImprimeItens_nfe, chkNFCeImprimeUmaLinha_nfe, chkNFCeLogoLateral_nfe, chkNFCePreview_nfe,
            chkNFCeQrCodeLateral_nfe, chkNFCeSetup_nfe, ckbAdicionaLiteral_nfe, ckbAjustarAut_NFe, ckbAtualizarXML_NFe, ckbEmissaoPathNFe_nfe,
            ckbExibirErroSchema_NFe, ckbPastaMensal_nfe, ckbRetirarAcentos_NFe, ckbSalvaPathEvento_nfe, ckbSalvarArqs_nfe, ckbSalvarSOAP_NFe,
            ckbSalvar_NFe, ckbSepararPorCNPJ_nfe, ckbSepararPorModelo_nfe, ckbVisualizar_NFe, ctl_imprime_codigo_ean, ckbAdicionaLiteral_cte,
            ckbEmissaoPathCTe, ckbPastaMensal_cte, ckbSalvaPathEvento_cte, ckbSalvarArqs_cte, ckbSepararPorCNPJ_cte, ckbSepararPorModelo_cte,
            ckbAdicionaLiteral_mdfe, ckbAjustarAut_mdfe, ckbEmissaoPathNFe_mdfe, ckbExibirErroSchema_mdfe, ckbPastaMensal_mdfe, ckbRetirarAcentos_mdfe,
            ckbSalvaPathEvento_mdfe, ckbSalvarArqs_mdfe, ckbSalvarSOAP_mdfe, ckbSepararPorCNPJ_mdfe, ckbSepararPorModelo_mdfe, ckbVisualizar_mdfe,
            ckbSSL, ckbTLS, cbxCodbarExibeNumeros, cbxControlePorta, cbxCortarPapel, cbxGVInvertido,
            cbxIgnorarTags, cbxTraduzirTags, chkPosHardFlow, chkPosSoftFlow, chkPreview, chkProgresso,
            chkSetup, ckbCedenteRetorno, ctl_remove_acentos;
        private ComboBox cmbDANFCeImpressora_nfe, cmbEventoDANFCe_nfe, cmbFormaEmissao_NFe, cmbModeloDocumento_NFe, cmbSSlType_NFe, cmbTipoDANFCe_nfe,
            cmbVersaoDF_NFe, cmbModeloDocumento_cte, cmbSSlType_cte, cmbUfDestino_cte, cmbVersao_cte, cmbFormaEmissao_mdfe,
            cmbSSlType_mdfe, cmbUfDestino_mdfe, cmbVersaoDF_mdfe, cmbCrypt, cmbHttp, cmbUfDestino_NFe,
            cmbXmlSign, cbbModelo, cbbPaginaCodigo, cbbPortas, cmbPosBaud, cmbPosDatabits,
            cmbPosHandshaking, cmbPosParity, cmbPosStopbits, cmbBanco, cmbImpressora, cmbLayoutCNAB,
            cmbModeloImpressao, cmbRespEmissao, cmbTipoCarteira, cmbTipoDocumento, cmbTipoInscricao, cmbUF;
        private NumericUpDown nudAguardar_NFe, nudDANFCeBobina_nfe, nudDANFCeCopias_nfe, nudIntervalos_NFe, nudNFCeMDireita_nfe, nudNFCeMEsquerda_nfe,
            nudNFCeMInferior_nfe, nudNFCeMSuperior_nfe, nudTentativas_NFe, nudTimeOut_NFe, nudTimeOut_cte, nudAguardar_mdfe,
            nudIntervalos_mdfe, nudTentativas_mdfe, nudTimeOut_mdfe, nudProxyPorta, nudPorta, nudBuffer,
            nudCodbarAltura, nudCodbarLargura, nudColunas, nudEspacos, nudGVOFF, nudGVON,
            nudLinhasPular, nudLogoFatorX, nudLogoFatorY, nudLogoKC1, nudLogoKC2, nudPosBytesCount,
            nudPosIntervalo, nudPosMaxBand, nudQRErrorLevel, nudQRLargura, nudQRTipo, nudCopias;
        private RadioButton rdbHomologacao_NFe, rdbProducao_NFe, rdbHomologacao_cte, rdbProducao_cte, rdbRetrato_cte, rdbPaisagem_cte,
            rdbHomologacao_mdfe, rdbProducao_mdfe, rdbRetrato_mdfe, rdbPaisagem_mdfe;
        private TextBox txtArqEvento_nfe, txtArqInu_nfe, txtArqNFe, txtCSC_NFe, txtFormatoAlerta_NFe, txtIdCSC_NFe,
            txtLogomarca_nfe, txtLogs_NFe, txtSchemaPath_NFe, txtArqCTe, txtArqEvento_cte, txtArqInu_cte,
            txtLogomarca_cte, txtSchemaPath_cte, txtArqEvento_mdfe, txtArqMDFe, txtFormatoAlerta_mdfe, txtLogomarca_mdfe,
            txtLogs_mdfe, txtSchemaPath_mdfe, txtCertNumero, txtCertPassword, txtCertPath, txtDadosPFX,
            txtProxySenha, txtProxyServidor, txtProxyUsuario, txtEmail, txtHost, txtNome,
            txtSenha, txtUsuario, txtArqLog, txtAgencia, txtBairro, txtCEP,
            txtCNPJCPF, txtCidade, txtCodCedente, txtCodTransmissao, txtComplemento, txtConta,
            txtConvenio, txtDigAgencia, txtDigConta, txtDirLogo, txtDirRemessa, txtDirRetorno,
            txtLogradouro, txtModalidade, txtNomeArquivo, txtNomeRemessa, txtNomeRes, txtNomeRetorno,
            txtNumeroRes, txtTelefone;
        private Button btnObterCertificados, button3, button2, button10, button5, btnLogomarca,
            BtnDirLogo, BtnDirRetorno, BtnDirRemessa;
        private DataGridView gridCertificados;

        /// <summary>Adds a control to a tab page panel, after its label when one is given, and starts a new line.</summary>
        private static void Campo(FlowLayoutPanel painel, string rotulo, Control controle)
        {
            if (rotulo != null)
                painel.Controls.Add(new Label { Text = rotulo, AutoSize = false, Width = 170, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            if (controle is ComboBox || controle is TextBox || controle is NumericUpDown) controle.Width = 220;
            if (controle is NumericUpDown) ((NumericUpDown)controle).Maximum = 999999;
            painel.Controls.Add(controle);
            painel.SetFlowBreak(controle, true);
        }

        private static FlowLayoutPanel Pagina(TabControl abas, string titulo)
        {
            TabPage pagina = new TabPage(titulo);
            FlowLayoutPanel painel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            pagina.Controls.Add(painel);
            abas.TabPages.Add(pagina);
            return painel;
        }

        private static T Texto<T>(T controle, string texto) where T : Control
        {
            controle.Text = texto;
            if (controle is ButtonBase) controle.AutoSize = true;
            return controle;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabConfig = new TabControl { Dock = DockStyle.Fill };
            this.SuspendLayout();
            // NF-e / NFC-e
            FlowLayoutPanel painel1 = Pagina(this.tabConfig, "NF-e / NFC-e");
            Campo(painel1, null, Texto(this.chkNFCeImprimeDescAcr_nfe = new CheckBox(), "ImprimeDescAcrescItem"));
            Campo(painel1, null, Texto(this.chkNFCeImprimeDuasLinhas_nfe = new CheckBox(), "ImprimeEmDuasLinhas"));
            Campo(painel1, null, Texto(this.chkNFCeImprimeItens_nfe = new CheckBox(), "ImprimeItens"));
            Campo(painel1, null, Texto(this.chkNFCeImprimeUmaLinha_nfe = new CheckBox(), "ImprimeEmUmaLinha"));
            Campo(painel1, null, Texto(this.chkNFCeLogoLateral_nfe = new CheckBox(), "ImprimeLogoLateral"));
            Campo(painel1, null, Texto(this.chkNFCePreview_nfe = new CheckBox(), "MostraPreview"));
            Campo(painel1, null, Texto(this.chkNFCeQrCodeLateral_nfe = new CheckBox(), "ImprimeQRCodeLateral"));
            Campo(painel1, null, Texto(this.chkNFCeSetup_nfe = new CheckBox(), "MostraSetup"));
            Campo(painel1, null, Texto(this.ckbAdicionaLiteral_nfe = new CheckBox(), "AdicionarLiteral"));
            Campo(painel1, null, Texto(this.ckbAjustarAut_NFe = new CheckBox(), "AjustaAguardaConsultaRet"));
            Campo(painel1, null, Texto(this.ckbAtualizarXML_NFe = new CheckBox(), "AtualizarXMLCancelado"));
            Campo(painel1, null, Texto(this.ckbEmissaoPathNFe_nfe = new CheckBox(), "EmissaoPathNFe"));
            Campo(painel1, null, Texto(this.ckbExibirErroSchema_NFe = new CheckBox(), "ExibirErroSchema"));
            Campo(painel1, null, Texto(this.ckbPastaMensal_nfe = new CheckBox(), "SepararPorMes"));
            Campo(painel1, null, Texto(this.ckbRetirarAcentos_NFe = new CheckBox(), "RetirarAcentos"));
            Campo(painel1, null, Texto(this.ckbSalvaPathEvento_nfe = new CheckBox(), "SalvarArq"));
            Campo(painel1, null, Texto(this.ckbSalvarArqs_nfe = new CheckBox(), "SalvarGer"));
            Campo(painel1, null, Texto(this.ckbSalvarSOAP_NFe = new CheckBox(), "SalvarWS"));
            Campo(painel1, null, Texto(this.ckbSalvar_NFe = new CheckBox(), "SalvarWS"));
            Campo(painel1, null, Texto(this.ckbSepararPorCNPJ_nfe = new CheckBox(), "SepararPorCNPJ"));
            Campo(painel1, null, Texto(this.ckbSepararPorModelo_nfe = new CheckBox(), "SepararPorModelo"));
            Campo(painel1, null, Texto(this.ckbVisualizar_NFe = new CheckBox(), "Visualizar"));
            Campo(painel1, "Impressora", this.cmbDANFCeImpressora_nfe = new ComboBox());
            Campo(painel1, "TipoRelatorioEvento", this.cmbEventoDANFCe_nfe = new ComboBox());
            Campo(painel1, "FormaEmissao", this.cmbFormaEmissao_NFe = new ComboBox());
            Campo(painel1, "ModeloDF", this.cmbModeloDocumento_NFe = new ComboBox());
            Campo(painel1, "SSLType", this.cmbSSlType_NFe = new ComboBox());
            Campo(painel1, "TipoRelatorioBobina", this.cmbTipoDANFCe_nfe = new ComboBox());
            Campo(painel1, "VersaoDF", this.cmbVersaoDF_NFe = new ComboBox());
            Campo(painel1, null, Texto(this.ctl_imprime_codigo_ean = new CheckBox(), "ImprimeCodigoEan"));
            Campo(painel1, "AguardarConsultaRet", this.nudAguardar_NFe = new NumericUpDown());
            Campo(painel1, "LarguraBobina", this.nudDANFCeBobina_nfe = new NumericUpDown());
            Campo(painel1, "Copias", this.nudDANFCeCopias_nfe = new NumericUpDown());
            Campo(painel1, "IntervaloTentativas", this.nudIntervalos_NFe = new NumericUpDown());
            Campo(painel1, "MargemDireita", this.nudNFCeMDireita_nfe = new NumericUpDown());
            Campo(painel1, "MargemEsquerda", this.nudNFCeMEsquerda_nfe = new NumericUpDown());
            Campo(painel1, "MargemInferior", this.nudNFCeMInferior_nfe = new NumericUpDown());
            Campo(painel1, "MargemSuperior", this.nudNFCeMSuperior_nfe = new NumericUpDown());
            Campo(painel1, "Tentativas", this.nudTentativas_NFe = new NumericUpDown());
            Campo(painel1, "Timeout", this.nudTimeOut_NFe = new NumericUpDown());
            FlowLayoutPanel grupoHomologacao_NFe = new FlowLayoutPanel { AutoSize = true };
            grupoHomologacao_NFe.Controls.Add(Texto(this.rdbHomologacao_NFe = new RadioButton(), "Homologacao"));
            grupoHomologacao_NFe.Controls.Add(Texto(this.rdbProducao_NFe = new RadioButton(), "Producao"));
            Campo(painel1, "Ambiente", grupoHomologacao_NFe);
            Campo(painel1, "PathEvento", this.txtArqEvento_nfe = new TextBox());
            Campo(painel1, "PathInu", this.txtArqInu_nfe = new TextBox());
            Campo(painel1, "PathNFe", this.txtArqNFe = new TextBox());
            Campo(painel1, "CSC", this.txtCSC_NFe = new TextBox());
            Campo(painel1, "FormatoAlerta", this.txtFormatoAlerta_NFe = new TextBox());
            Campo(painel1, "IdCSC", this.txtIdCSC_NFe = new TextBox());
            Campo(painel1, "PathLogo", this.txtLogomarca_nfe = new TextBox());
            Campo(painel1, "PathSalvar", this.txtLogs_NFe = new TextBox());
            Campo(painel1, "PathSchemas", this.txtSchemaPath_NFe = new TextBox());
            Campo(painel1, null, Texto(this.button10 = new Button(), "Logomarca..."));
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // CT-e
            FlowLayoutPanel painel2 = Pagina(this.tabConfig, "CT-e");
            Campo(painel2, null, Texto(this.ckbAdicionaLiteral_cte = new CheckBox(), "AdicionarLiteral"));
            Campo(painel2, null, Texto(this.ckbEmissaoPathCTe = new CheckBox(), "EmissaoPathCTe"));
            Campo(painel2, null, Texto(this.ckbPastaMensal_cte = new CheckBox(), "SepararPorMes"));
            Campo(painel2, null, Texto(this.ckbSalvaPathEvento_cte = new CheckBox(), "SalvarArq"));
            Campo(painel2, null, Texto(this.ckbSalvarArqs_cte = new CheckBox(), "SalvarGer"));
            Campo(painel2, null, Texto(this.ckbSepararPorCNPJ_cte = new CheckBox(), "SepararPorCNPJ"));
            Campo(painel2, null, Texto(this.ckbSepararPorModelo_cte = new CheckBox(), "SepararPorModelo"));
            Campo(painel2, "ModeloDF", this.cmbModeloDocumento_cte = new ComboBox());
            Campo(painel2, "SSLType", this.cmbSSlType_cte = new ComboBox());
            Campo(painel2, "UF", this.cmbUfDestino_cte = new ComboBox());
            Campo(painel2, "VersaoDF", this.cmbVersao_cte = new ComboBox());
            Campo(painel2, "Timeout", this.nudTimeOut_cte = new NumericUpDown());
            FlowLayoutPanel grupoHomologacao_cte = new FlowLayoutPanel { AutoSize = true };
            grupoHomologacao_cte.Controls.Add(Texto(this.rdbHomologacao_cte = new RadioButton(), "Homologacao"));
            grupoHomologacao_cte.Controls.Add(Texto(this.rdbProducao_cte = new RadioButton(), "Producao"));
            Campo(painel2, "Ambiente", grupoHomologacao_cte);
            FlowLayoutPanel grupoRetrato_cte = new FlowLayoutPanel { AutoSize = true };
            grupoRetrato_cte.Controls.Add(Texto(this.rdbRetrato_cte = new RadioButton(), "Retrato"));
            grupoRetrato_cte.Controls.Add(Texto(this.rdbPaisagem_cte = new RadioButton(), "Paisagem"));
            Campo(painel2, "TipoDACTe", grupoRetrato_cte);
            Campo(painel2, "PathCTe", this.txtArqCTe = new TextBox());
            Campo(painel2, "PathEvento", this.txtArqEvento_cte = new TextBox());
            Campo(painel2, "PathInu", this.txtArqInu_cte = new TextBox());
            Campo(painel2, "PathLogo", this.txtLogomarca_cte = new TextBox());
            Campo(painel2, "PathSchemas", this.txtSchemaPath_cte = new TextBox());
            Campo(painel2, null, Texto(this.btnLogomarca = new Button(), "Logomarca..."));
            this.btnLogomarca.Click += new System.EventHandler(this.btnLogomarca_Click);
            // MDF-e
            FlowLayoutPanel painel3 = Pagina(this.tabConfig, "MDF-e");
            Campo(painel3, null, Texto(this.ckbAdicionaLiteral_mdfe = new CheckBox(), "AdicionarLiteral"));
            Campo(painel3, null, Texto(this.ckbAjustarAut_mdfe = new CheckBox(), "AjustaAguardaConsultaRet"));
            Campo(painel3, null, Texto(this.ckbEmissaoPathNFe_mdfe = new CheckBox(), "EmissaoPathMDFe"));
            Campo(painel3, null, Texto(this.ckbExibirErroSchema_mdfe = new CheckBox(), "ExibirErroSchema"));
            Campo(painel3, null, Texto(this.ckbPastaMensal_mdfe = new CheckBox(), "SepararPorMes"));
            Campo(painel3, null, Texto(this.ckbRetirarAcentos_mdfe = new CheckBox(), "RetirarAcentos"));
            Campo(painel3, null, Texto(this.ckbSalvaPathEvento_mdfe = new CheckBox(), "SalvarArq"));
            Campo(painel3, null, Texto(this.ckbSalvarArqs_mdfe = new CheckBox(), "SalvarWS"));
            Campo(painel3, null, Texto(this.ckbSalvarSOAP_mdfe = new CheckBox(), "SalvarWS"));
            Campo(painel3, null, Texto(this.ckbSepararPorCNPJ_mdfe = new CheckBox(), "SepararPorCNPJ"));
            Campo(painel3, null, Texto(this.ckbSepararPorModelo_mdfe = new CheckBox(), "SepararPorModelo"));
            Campo(painel3, null, Texto(this.ckbVisualizar_mdfe = new CheckBox(), "Visualizar"));
            Campo(painel3, "FormaEmissao", this.cmbFormaEmissao_mdfe = new ComboBox());
            Campo(painel3, "SSLType", this.cmbSSlType_mdfe = new ComboBox());
            Campo(painel3, "UF", this.cmbUfDestino_mdfe = new ComboBox());
            Campo(painel3, "VersaoDF", this.cmbVersaoDF_mdfe = new ComboBox());
            Campo(painel3, "AguardarConsultaRet", this.nudAguardar_mdfe = new NumericUpDown());
            Campo(painel3, "IntervaloTentativas", this.nudIntervalos_mdfe = new NumericUpDown());
            Campo(painel3, "Tentativas", this.nudTentativas_mdfe = new NumericUpDown());
            Campo(painel3, "Timeout", this.nudTimeOut_mdfe = new NumericUpDown());
            FlowLayoutPanel grupoHomologacao_mdfe = new FlowLayoutPanel { AutoSize = true };
            grupoHomologacao_mdfe.Controls.Add(Texto(this.rdbHomologacao_mdfe = new RadioButton(), "Homologacao"));
            grupoHomologacao_mdfe.Controls.Add(Texto(this.rdbProducao_mdfe = new RadioButton(), "Producao"));
            Campo(painel3, "Ambiente", grupoHomologacao_mdfe);
            FlowLayoutPanel grupoRetrato_mdfe = new FlowLayoutPanel { AutoSize = true };
            grupoRetrato_mdfe.Controls.Add(Texto(this.rdbRetrato_mdfe = new RadioButton(), "Retrato"));
            grupoRetrato_mdfe.Controls.Add(Texto(this.rdbPaisagem_mdfe = new RadioButton(), "Paisagem"));
            Campo(painel3, "TipoDAMDFe", grupoRetrato_mdfe);
            Campo(painel3, "PathEvento", this.txtArqEvento_mdfe = new TextBox());
            Campo(painel3, "PathMDFe", this.txtArqMDFe = new TextBox());
            Campo(painel3, "FormatoAlerta", this.txtFormatoAlerta_mdfe = new TextBox());
            Campo(painel3, "PathLogo", this.txtLogomarca_mdfe = new TextBox());
            Campo(painel3, "PathSalvar", this.txtLogs_mdfe = new TextBox());
            Campo(painel3, "PathSchemas", this.txtSchemaPath_mdfe = new TextBox());
            Campo(painel3, null, Texto(this.button5 = new Button(), "Logomarca..."));
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // Certificado
            FlowLayoutPanel painel4 = Pagina(this.tabConfig, "Certificado");
            Campo(painel4, "SSLCryptLib", this.cmbCrypt = new ComboBox());
            Campo(painel4, "SSLHttpLib", this.cmbHttp = new ComboBox());
            Campo(painel4, "UF", this.cmbUfDestino_NFe = new ComboBox());
            Campo(painel4, "SSLXmlSignLib", this.cmbXmlSign = new ComboBox());
            Campo(painel4, "NumeroSerie", this.txtCertNumero = new TextBox());
            Campo(painel4, "Senha", this.txtCertPassword = new TextBox());
            Campo(painel4, "ArquivoPFX", this.txtCertPath = new TextBox());
            Campo(painel4, "DadosPFX", this.txtDadosPFX = new TextBox());
            Campo(painel4, null, Texto(this.btnObterCertificados = new Button(), "Obter Certificados"));
            this.btnObterCertificados.Click += new System.EventHandler(this.btnObterCertificados_Click);
            Campo(painel4, null, Texto(this.button3 = new Button(), "Arquivo PFX..."));
            this.button3.Click += new System.EventHandler(this.button3_Click);
            Campo(painel4, null, Texto(this.button2 = new Button(), "Dados PFX..."));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            Campo(painel4, null, this.gridCertificados = new DataGridView { Width = 600, Height = 150, Visible = false, ReadOnly = true, AllowUserToAddRows = false });
            this.gridCertificados.CellDoubleClick += new DataGridViewCellEventHandler(this.gridCertificados_CellDoubleClick);
            // Proxy
            FlowLayoutPanel painel5 = Pagina(this.tabConfig, "Proxy");
            Campo(painel5, "Porta", this.nudProxyPorta = new NumericUpDown());
            Campo(painel5, "Senha", this.txtProxySenha = new TextBox());
            Campo(painel5, "Servidor", this.txtProxyServidor = new TextBox());
            Campo(painel5, "Usuario", this.txtProxyUsuario = new TextBox());
            // E-mail
            FlowLayoutPanel painel6 = Pagina(this.tabConfig, "E-mail");
            Campo(painel6, null, Texto(this.ckbSSL = new CheckBox(), "SSL"));
            Campo(painel6, null, Texto(this.ckbTLS = new CheckBox(), "TLS"));
            Campo(painel6, "Porta", this.nudPorta = new NumericUpDown());
            Campo(painel6, "Conta", this.txtEmail = new TextBox());
            Campo(painel6, "Servidor", this.txtHost = new TextBox());
            Campo(painel6, "Nome", this.txtNome = new TextBox());
            Campo(painel6, "Senha", this.txtSenha = new TextBox());
            Campo(painel6, "Usuario", this.txtUsuario = new TextBox());
            // Impressora
            FlowLayoutPanel painel7 = Pagina(this.tabConfig, "Impressora");
            Campo(painel7, "Modelo", this.cbbModelo = new ComboBox());
            Campo(painel7, "PaginaDeCodigo", this.cbbPaginaCodigo = new ComboBox());
            Campo(painel7, "Porta", this.cbbPortas = new ComboBox());
            Campo(painel7, null, Texto(this.cbxCodbarExibeNumeros = new CheckBox(), "MostrarCodigo"));
            Campo(painel7, null, Texto(this.cbxControlePorta = new CheckBox(), "ControlePorta"));
            Campo(painel7, null, Texto(this.cbxCortarPapel = new CheckBox(), "CortaPapel"));
            Campo(painel7, null, Texto(this.cbxGVInvertido = new CheckBox(), "SinalInvertido"));
            Campo(painel7, null, Texto(this.cbxIgnorarTags = new CheckBox(), "IgnorarTags"));
            Campo(painel7, null, Texto(this.cbxTraduzirTags = new CheckBox(), "TraduzirTags"));
            Campo(painel7, null, Texto(this.chkPosHardFlow = new CheckBox(), "HardFlow"));
            Campo(painel7, null, Texto(this.chkPosSoftFlow = new CheckBox(), "SoftFlow"));
            Campo(painel7, "Baud", this.cmbPosBaud = new ComboBox());
            Campo(painel7, "Data", this.cmbPosDatabits = new ComboBox());
            Campo(painel7, "HandShake", this.cmbPosHandshaking = new ComboBox());
            Campo(painel7, "Parity", this.cmbPosParity = new ComboBox());
            Campo(painel7, "Stop", this.cmbPosStopbits = new ComboBox());
            Campo(painel7, "LinhasBuffer", this.nudBuffer = new NumericUpDown());
            Campo(painel7, "Altura", this.nudCodbarAltura = new NumericUpDown());
            Campo(painel7, "LarguraLinha", this.nudCodbarLargura = new NumericUpDown());
            Campo(painel7, "ColunasFonteNormal", this.nudColunas = new NumericUpDown());
            Campo(painel7, "EspacoEntreLinhas", this.nudEspacos = new NumericUpDown());
            Campo(painel7, "TempoOFF", this.nudGVOFF = new NumericUpDown());
            Campo(painel7, "TempoON", this.nudGVON = new NumericUpDown());
            Campo(painel7, "LinhasEntreCupons", this.nudLinhasPular = new NumericUpDown());
            Campo(painel7, "FatorX", this.nudLogoFatorX = new NumericUpDown());
            Campo(painel7, "FatorY", this.nudLogoFatorY = new NumericUpDown());
            Campo(painel7, "KeyCode1", this.nudLogoKC1 = new NumericUpDown());
            Campo(painel7, "KeyCode2", this.nudLogoKC2 = new NumericUpDown());
            Campo(painel7, "SendBytesCount", this.nudPosBytesCount = new NumericUpDown());
            Campo(painel7, "SendBytesInterval", this.nudPosIntervalo = new NumericUpDown());
            Campo(painel7, "MaxBandwidth", this.nudPosMaxBand = new NumericUpDown());
            Campo(painel7, "ErrorLevel", this.nudQRErrorLevel = new NumericUpDown());
            Campo(painel7, "LarguraModulo", this.nudQRLargura = new NumericUpDown());
            Campo(painel7, "Tipo", this.nudQRTipo = new NumericUpDown());
            Campo(painel7, "ArqLog", this.txtArqLog = new TextBox());
            // Boleto
            FlowLayoutPanel painel8 = Pagina(this.tabConfig, "Boleto");
            Campo(painel8, null, Texto(this.chkPreview = new CheckBox(), "MostrarPreview"));
            Campo(painel8, null, Texto(this.chkProgresso = new CheckBox(), "MostrarProgresso"));
            Campo(painel8, null, Texto(this.chkSetup = new CheckBox(), "MostrarSetup"));
            Campo(painel8, null, Texto(this.ckbCedenteRetorno = new CheckBox(), "LeCedenteRetorno"));
            Campo(painel8, "TipoCobranca", this.cmbBanco = new ComboBox());
            Campo(painel8, "PrinterName", this.cmbImpressora = new ComboBox());
            Campo(painel8, "LayoutRemessa", this.cmbLayoutCNAB = new ComboBox());
            Campo(painel8, "Layout", this.cmbModeloImpressao = new ComboBox());
            Campo(painel8, "ResponEmissao", this.cmbRespEmissao = new ComboBox());
            Campo(painel8, "TipoCarteira", this.cmbTipoCarteira = new ComboBox());
            Campo(painel8, "TipoDocumento", this.cmbTipoDocumento = new ComboBox());
            Campo(painel8, "TipoInscricao", this.cmbTipoInscricao = new ComboBox());
            Campo(painel8, "UF", this.cmbUF = new ComboBox());
            Campo(painel8, null, Texto(this.ctl_remove_acentos = new CheckBox(), "RemoveAcentosArqRemessa"));
            Campo(painel8, "NumeroCopias", this.nudCopias = new NumericUpDown());
            Campo(painel8, "Agencia", this.txtAgencia = new TextBox());
            Campo(painel8, "Bairro", this.txtBairro = new TextBox());
            Campo(painel8, "CEP", this.txtCEP = new TextBox());
            Campo(painel8, "CNPJCPF", this.txtCNPJCPF = new TextBox());
            Campo(painel8, "Cidade", this.txtCidade = new TextBox());
            Campo(painel8, "CodigoCedente", this.txtCodCedente = new TextBox());
            Campo(painel8, "CodigoTransmissao", this.txtCodTransmissao = new TextBox());
            Campo(painel8, "Complemento", this.txtComplemento = new TextBox());
            Campo(painel8, "Conta", this.txtConta = new TextBox());
            Campo(painel8, "Convenio", this.txtConvenio = new TextBox());
            Campo(painel8, "AgenciaDigito", this.txtDigAgencia = new TextBox());
            Campo(painel8, "ContaDigito", this.txtDigConta = new TextBox());
            Campo(painel8, "DirLogo", this.txtDirLogo = new TextBox());
            Campo(painel8, "DirArqRemessa", this.txtDirRemessa = new TextBox());
            Campo(painel8, "DirArqRetorno", this.txtDirRetorno = new TextBox());
            Campo(painel8, "Logradouro", this.txtLogradouro = new TextBox());
            Campo(painel8, "Modalidade", this.txtModalidade = new TextBox());
            Campo(painel8, "NomeArquivo", this.txtNomeArquivo = new TextBox());
            Campo(painel8, "NomeArqRemessa", this.txtNomeRemessa = new TextBox());
            Campo(painel8, "Nome", this.txtNomeRes = new TextBox());
            Campo(painel8, "NomeArqRetorno", this.txtNomeRetorno = new TextBox());
            Campo(painel8, "NumeroRes", this.txtNumeroRes = new TextBox());
            Campo(painel8, "Telefone", this.txtTelefone = new TextBox());
            Campo(painel8, null, Texto(this.BtnDirLogo = new Button(), "Diretório Logo..."));
            this.BtnDirLogo.Click += new System.EventHandler(this.BtnDirLogo_Click);
            Campo(painel8, null, Texto(this.BtnDirRetorno = new Button(), "Diretório Retorno..."));
            this.BtnDirRetorno.Click += new System.EventHandler(this.BtnDirRetorno_Click);
            Campo(painel8, null, Texto(this.BtnDirRemessa = new Button(), "Diretório Remessa..."));
            this.BtnDirRemessa.Click += new System.EventHandler(this.BtnDirRemessa_Click);
            FlowLayoutPanel botoes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            botoes.Controls.Add(this.btnSair = new Button { Text = "Sair" });
            botoes.Controls.Add(this.btnSalvar = new Button { Text = "Salvar" });
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            this.Controls.Add(this.tabConfig);
            this.Controls.Add(botoes);
            this.ClientSize = new System.Drawing.Size(860, 600);
            this.Name = "FrmTerminalConfigLocal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configuração Local do Terminal";
            this.Load += new System.EventHandler(this.FrmTerminalConfigLocal_Load);
            this.ResumeLayout(false);
        }
    }
}
