namespace FORMSSELFCHECKOUT
{
    partial class FrmConfiguracao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeral = new System.Windows.Forms.TabPage();
            this.lblIpServidorTef = new System.Windows.Forms.Label();
            this.txtIpServidorTef = new System.Windows.Forms.TextBox();
            this.chkTef = new System.Windows.Forms.CheckBox();
            this.chkHabilitarLocalDB = new System.Windows.Forms.CheckBox();
            this.chkHabilitarGaveta = new System.Windows.Forms.CheckBox();
            this.chkEmitirNotaPreVenda = new System.Windows.Forms.CheckBox();
            this.lblResolucao = new System.Windows.Forms.Label();
            this.txtResolucao = new System.Windows.Forms.TextBox();
            this.lblPortaImpressoraMatricial = new System.Windows.Forms.Label();
            this.txtPortaImpressoraMatricial = new System.Windows.Forms.TextBox();
            this.lblClientIdPix = new System.Windows.Forms.Label();
            this.txtClientIdPix = new System.Windows.Forms.TextBox();
            this.lblChaveFarmaciaPopular = new System.Windows.Forms.Label();
            this.txtChaveFarmaciaPopular = new System.Windows.Forms.TextBox();
            this.lblTempoOcioso = new System.Windows.Forms.Label();
            this.txtTempoOcioso = new System.Windows.Forms.TextBox();
            this.tabNfce = new System.Windows.Forms.TabPage();
            this.lblTipoEmissao = new System.Windows.Forms.Label();
            this.cmbTipoEmissao = new System.Windows.Forms.ComboBox();
            this.lblMotivoContingencia = new System.Windows.Forms.Label();
            this.txtMotivoContingencia = new System.Windows.Forms.TextBox();
            this.lblSerie = new System.Windows.Forms.Label();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.lblNumeroNota = new System.Windows.Forms.Label();
            this.txtNumeroNota = new System.Windows.Forms.TextBox();
            this.lblCertificado = new System.Windows.Forms.Label();
            this.txtCertificado = new System.Windows.Forms.TextBox();
            this.lblTipoCertificado = new System.Windows.Forms.Label();
            this.txtTipoCertificado = new System.Windows.Forms.TextBox();
            this.lblSenhaCertificado = new System.Windows.Forms.Label();
            this.txtSenhaCertificado = new System.Windows.Forms.TextBox();
            this.tabImpressora = new System.Windows.Forms.TabPage();
            this.lblPortaImpressora = new System.Windows.Forms.Label();
            this.txtPortaImpressora = new System.Windows.Forms.TextBox();
            this.lblModeloImpressora = new System.Windows.Forms.Label();
            this.txtModeloImpressora = new System.Windows.Forms.TextBox();
            this.lblAvancarLinhas = new System.Windows.Forms.Label();
            this.txtAvancarLinhas = new System.Windows.Forms.TextBox();
            this.lblNomeLogo = new System.Windows.Forms.Label();
            this.txtNomeLogo = new System.Windows.Forms.TextBox();
            this.lblTipoPapel = new System.Windows.Forms.Label();
            this.cmbTipoPapel = new System.Windows.Forms.ComboBox();
            this.lblImpressoraPadrao = new System.Windows.Forms.Label();
            this.cmbImpressoraPadrao = new System.Windows.Forms.ComboBox();
            this.tabEtiqueta = new System.Windows.Forms.TabPage();
            this.lblTamanhoCodigoEtiqueta = new System.Windows.Forms.Label();
            this.txtTamanhoCodigoEtiqueta = new System.Windows.Forms.TextBox();
            this.lblTipoEtiqueta = new System.Windows.Forms.Label();
            this.rdoEtiquetaTotal = new System.Windows.Forms.RadioButton();
            this.rdoEtiquetaPeso = new System.Windows.Forms.RadioButton();
            this.picEtiquetaExemplo = new System.Windows.Forms.PictureBox();
            this.tabBalanca = new System.Windows.Forms.TabPage();
            this.lblModeloBalanca = new System.Windows.Forms.Label();
            this.cmbModeloBalanca = new System.Windows.Forms.ComboBox();
            this.lblPortaBalanca = new System.Windows.Forms.Label();
            this.cmbPortaBalanca = new System.Windows.Forms.ComboBox();
            this.lblBaudBalanca = new System.Windows.Forms.Label();
            this.cmbBaudBalanca = new System.Windows.Forms.ComboBox();
            this.lblDataBitsBalanca = new System.Windows.Forms.Label();
            this.cmbDataBitsBalanca = new System.Windows.Forms.ComboBox();
            this.lblParityBalanca = new System.Windows.Forms.Label();
            this.cmbParityBalanca = new System.Windows.Forms.ComboBox();
            this.lblStopBitsBalanca = new System.Windows.Forms.Label();
            this.cmbStopBitsBalanca = new System.Windows.Forms.ComboBox();
            this.lblMaxBandBalanca = new System.Windows.Forms.Label();
            this.nudMaxBandBalanca = new System.Windows.Forms.NumericUpDown();
            this.lblBytesCountBalanca = new System.Windows.Forms.Label();
            this.nudBytesCountBalanca = new System.Windows.Forms.NumericUpDown();
            this.lblIntervaloBalanca = new System.Windows.Forms.Label();
            this.nudIntervaloBalanca = new System.Windows.Forms.NumericUpDown();
            this.lblHandshakingBalanca = new System.Windows.Forms.Label();
            this.cmbHandshakingBalanca = new System.Windows.Forms.ComboBox();
            this.chkSoftFlowBalanca = new System.Windows.Forms.CheckBox();
            this.chkHardFlowBalanca = new System.Windows.Forms.CheckBox();
            this.chkAtivarBalancaF2 = new System.Windows.Forms.CheckBox();
            this.chkConferenciaPeso = new System.Windows.Forms.CheckBox();
            this.lblToleranciaPeso = new System.Windows.Forms.Label();
            this.txtToleranciaPeso = new System.Windows.Forms.TextBox();
            this.btnAtivarBalanca = new System.Windows.Forms.Button();
            this.btnLerPeso = new System.Windows.Forms.Button();
            this.btnSolicitarPeso = new System.Windows.Forms.Button();
            this.btnUltimoPeso = new System.Windows.Forms.Button();
            this.lblPesoLido = new System.Windows.Forms.Label();
            this.txtPesoLido = new System.Windows.Forms.TextBox();
            this.tabHardware = new System.Windows.Forms.TabPage();
            this.lblPortaScanner = new System.Windows.Forms.Label();
            this.txtPortaScanner = new System.Windows.Forms.TextBox();
            this.chkScannerAtivo = new System.Windows.Forms.CheckBox();
            this.lblPortaSinaleiro = new System.Windows.Forms.Label();
            this.txtPortaSinaleiro = new System.Windows.Forms.TextBox();
            this.chkModoTreinamento = new System.Windows.Forms.CheckBox();
            this.chkPagamentoParcial = new System.Windows.Forms.CheckBox();
            this.panelTopo = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabGeral.SuspendLayout();
            this.tabNfce.SuspendLayout();
            this.tabImpressora.SuspendLayout();
            this.tabEtiqueta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEtiquetaExemplo)).BeginInit();
            this.tabBalanca.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxBandBalanca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBytesCountBalanca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervaloBalanca)).BeginInit();
            this.tabHardware.SuspendLayout();
            this.panelTopo.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeral);
            this.tabControl.Controls.Add(this.tabNfce);
            this.tabControl.Controls.Add(this.tabImpressora);
            this.tabControl.Controls.Add(this.tabEtiqueta);
            this.tabControl.Controls.Add(this.tabBalanca);
            this.tabControl.Controls.Add(this.tabHardware);
            this.tabControl.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.tabControl.Location = new System.Drawing.Point(10, 70);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(880, 500);
            this.tabControl.TabIndex = 1;
            // 
            // tabGeral
            // 
            this.tabGeral.AutoScroll = true;
            this.tabGeral.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabGeral.Controls.Add(this.lblIpServidorTef);
            this.tabGeral.Controls.Add(this.txtIpServidorTef);
            this.tabGeral.Controls.Add(this.chkPagamentoParcial);
            this.tabGeral.Controls.Add(this.chkTef);
            this.tabGeral.Controls.Add(this.chkHabilitarLocalDB);
            this.tabGeral.Controls.Add(this.chkHabilitarGaveta);
            this.tabGeral.Controls.Add(this.chkEmitirNotaPreVenda);
            this.tabGeral.Controls.Add(this.lblResolucao);
            this.tabGeral.Controls.Add(this.txtResolucao);
            this.tabGeral.Controls.Add(this.lblPortaImpressoraMatricial);
            this.tabGeral.Controls.Add(this.txtPortaImpressoraMatricial);
            this.tabGeral.Controls.Add(this.lblClientIdPix);
            this.tabGeral.Controls.Add(this.txtClientIdPix);
            this.tabGeral.Controls.Add(this.lblChaveFarmaciaPopular);
            this.tabGeral.Controls.Add(this.txtChaveFarmaciaPopular);
            this.tabGeral.Controls.Add(this.lblTempoOcioso);
            this.tabGeral.Controls.Add(this.txtTempoOcioso);
            this.tabGeral.Location = new System.Drawing.Point(4, 30);
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Size = new System.Drawing.Size(872, 466);
            this.tabGeral.TabIndex = 0;
            this.tabGeral.Text = "Geral";
            // 
            // lblIpServidorTef
            // 
            this.lblIpServidorTef.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblIpServidorTef.Location = new System.Drawing.Point(20, 20);
            this.lblIpServidorTef.Name = "lblIpServidorTef";
            this.lblIpServidorTef.Size = new System.Drawing.Size(200, 30);
            this.lblIpServidorTef.TabIndex = 0;
            this.lblIpServidorTef.Text = "IP Servidor TEF:";
            // 
            // txtIpServidorTef
            // 
            this.txtIpServidorTef.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtIpServidorTef.Location = new System.Drawing.Point(230, 20);
            this.txtIpServidorTef.Name = "txtIpServidorTef";
            this.txtIpServidorTef.Size = new System.Drawing.Size(400, 27);
            this.txtIpServidorTef.TabIndex = 1;
            // 
            // chkTef
            // 
            this.chkTef.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkTef.Location = new System.Drawing.Point(230, 60);
            this.chkTef.Name = "chkTef";
            this.chkTef.Size = new System.Drawing.Size(400, 30);
            this.chkTef.TabIndex = 2;
            this.chkTef.Text = "Habilitar TEF";
            // 
            // chkHabilitarLocalDB
            // 
            this.chkHabilitarLocalDB.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkHabilitarLocalDB.Location = new System.Drawing.Point(230, 95);
            this.chkHabilitarLocalDB.Name = "chkHabilitarLocalDB";
            this.chkHabilitarLocalDB.Size = new System.Drawing.Size(400, 30);
            this.chkHabilitarLocalDB.TabIndex = 3;
            this.chkHabilitarLocalDB.Text = "Habilitar LocalDB";
            // 
            // chkHabilitarGaveta
            // 
            this.chkHabilitarGaveta.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkHabilitarGaveta.Location = new System.Drawing.Point(230, 130);
            this.chkHabilitarGaveta.Name = "chkHabilitarGaveta";
            this.chkHabilitarGaveta.Size = new System.Drawing.Size(400, 30);
            this.chkHabilitarGaveta.TabIndex = 4;
            this.chkHabilitarGaveta.Text = "Habilitar Gaveta";
            // 
            // chkEmitirNotaPreVenda
            // 
            this.chkEmitirNotaPreVenda.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkEmitirNotaPreVenda.Location = new System.Drawing.Point(230, 165);
            this.chkEmitirNotaPreVenda.Name = "chkEmitirNotaPreVenda";
            this.chkEmitirNotaPreVenda.Size = new System.Drawing.Size(400, 30);
            this.chkEmitirNotaPreVenda.TabIndex = 5;
            this.chkEmitirNotaPreVenda.Text = "Emitir nota (Pre-Venda)";
            // 
            // lblResolucao
            // 
            this.lblResolucao.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblResolucao.Location = new System.Drawing.Point(20, 200);
            this.lblResolucao.Name = "lblResolucao";
            this.lblResolucao.Size = new System.Drawing.Size(200, 30);
            this.lblResolucao.TabIndex = 6;
            this.lblResolucao.Text = "Resolucao:";
            // 
            // txtResolucao
            // 
            this.txtResolucao.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtResolucao.Location = new System.Drawing.Point(230, 200);
            this.txtResolucao.Name = "txtResolucao";
            this.txtResolucao.Size = new System.Drawing.Size(200, 27);
            this.txtResolucao.TabIndex = 7;
            // 
            // lblPortaImpressoraMatricial
            // 
            this.lblPortaImpressoraMatricial.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblPortaImpressoraMatricial.Location = new System.Drawing.Point(20, 240);
            this.lblPortaImpressoraMatricial.Name = "lblPortaImpressoraMatricial";
            this.lblPortaImpressoraMatricial.Size = new System.Drawing.Size(200, 30);
            this.lblPortaImpressoraMatricial.TabIndex = 8;
            this.lblPortaImpressoraMatricial.Text = "Porta Impr. Matricial:";
            // 
            // txtPortaImpressoraMatricial
            // 
            this.txtPortaImpressoraMatricial.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtPortaImpressoraMatricial.Location = new System.Drawing.Point(230, 240);
            this.txtPortaImpressoraMatricial.Name = "txtPortaImpressoraMatricial";
            this.txtPortaImpressoraMatricial.Size = new System.Drawing.Size(200, 27);
            this.txtPortaImpressoraMatricial.TabIndex = 9;
            // 
            // lblClientIdPix
            // 
            this.lblClientIdPix.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblClientIdPix.Location = new System.Drawing.Point(20, 280);
            this.lblClientIdPix.Name = "lblClientIdPix";
            this.lblClientIdPix.Size = new System.Drawing.Size(200, 30);
            this.lblClientIdPix.TabIndex = 10;
            this.lblClientIdPix.Text = "Client ID PIX:";
            // 
            // txtClientIdPix
            // 
            this.txtClientIdPix.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtClientIdPix.Location = new System.Drawing.Point(230, 280);
            this.txtClientIdPix.Name = "txtClientIdPix";
            this.txtClientIdPix.Size = new System.Drawing.Size(400, 27);
            this.txtClientIdPix.TabIndex = 11;
            // 
            // lblChaveFarmaciaPopular
            // 
            this.lblChaveFarmaciaPopular.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblChaveFarmaciaPopular.Location = new System.Drawing.Point(20, 320);
            this.lblChaveFarmaciaPopular.Name = "lblChaveFarmaciaPopular";
            this.lblChaveFarmaciaPopular.Size = new System.Drawing.Size(200, 30);
            this.lblChaveFarmaciaPopular.TabIndex = 12;
            this.lblChaveFarmaciaPopular.Text = "Chave Farmacia Popular:";
            // 
            // txtChaveFarmaciaPopular
            // 
            this.txtChaveFarmaciaPopular.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtChaveFarmaciaPopular.Location = new System.Drawing.Point(230, 320);
            this.txtChaveFarmaciaPopular.Name = "txtChaveFarmaciaPopular";
            this.txtChaveFarmaciaPopular.Size = new System.Drawing.Size(400, 27);
            this.txtChaveFarmaciaPopular.TabIndex = 13;
            // 
            // lblTempoOcioso
            // 
            this.lblTempoOcioso.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblTempoOcioso.Location = new System.Drawing.Point(20, 360);
            this.lblTempoOcioso.Name = "lblTempoOcioso";
            this.lblTempoOcioso.Size = new System.Drawing.Size(200, 30);
            this.lblTempoOcioso.TabIndex = 14;
            this.lblTempoOcioso.Text = "Tempo Ocioso (seg):";
            // 
            // txtTempoOcioso
            // 
            this.txtTempoOcioso.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtTempoOcioso.Location = new System.Drawing.Point(230, 360);
            this.txtTempoOcioso.Name = "txtTempoOcioso";
            this.txtTempoOcioso.Size = new System.Drawing.Size(100, 27);
            this.txtTempoOcioso.TabIndex = 15;
            // 
            // tabNfce
            // 
            this.tabNfce.AutoScroll = true;
            this.tabNfce.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabNfce.Controls.Add(this.lblTipoEmissao);
            this.tabNfce.Controls.Add(this.cmbTipoEmissao);
            this.tabNfce.Controls.Add(this.lblMotivoContingencia);
            this.tabNfce.Controls.Add(this.txtMotivoContingencia);
            this.tabNfce.Controls.Add(this.lblSerie);
            this.tabNfce.Controls.Add(this.txtSerie);
            this.tabNfce.Controls.Add(this.lblNumeroNota);
            this.tabNfce.Controls.Add(this.txtNumeroNota);
            this.tabNfce.Controls.Add(this.lblCertificado);
            this.tabNfce.Controls.Add(this.txtCertificado);
            this.tabNfce.Controls.Add(this.lblTipoCertificado);
            this.tabNfce.Controls.Add(this.txtTipoCertificado);
            this.tabNfce.Controls.Add(this.lblSenhaCertificado);
            this.tabNfce.Controls.Add(this.txtSenhaCertificado);
            this.tabNfce.Location = new System.Drawing.Point(4, 30);
            this.tabNfce.Name = "tabNfce";
            this.tabNfce.Size = new System.Drawing.Size(872, 466);
            this.tabNfce.TabIndex = 1;
            this.tabNfce.Text = "NFC-e";
            // 
            // lblTipoEmissao
            // 
            this.lblTipoEmissao.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblTipoEmissao.Location = new System.Drawing.Point(20, 20);
            this.lblTipoEmissao.Name = "lblTipoEmissao";
            this.lblTipoEmissao.Size = new System.Drawing.Size(200, 30);
            this.lblTipoEmissao.TabIndex = 0;
            this.lblTipoEmissao.Text = "Tipo de Emissao:";
            // 
            // cmbTipoEmissao
            // 
            this.cmbTipoEmissao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoEmissao.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbTipoEmissao.Location = new System.Drawing.Point(230, 20);
            this.cmbTipoEmissao.Name = "cmbTipoEmissao";
            this.cmbTipoEmissao.Size = new System.Drawing.Size(300, 28);
            this.cmbTipoEmissao.TabIndex = 1;
            // 
            // lblMotivoContingencia
            // 
            this.lblMotivoContingencia.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblMotivoContingencia.Location = new System.Drawing.Point(20, 60);
            this.lblMotivoContingencia.Name = "lblMotivoContingencia";
            this.lblMotivoContingencia.Size = new System.Drawing.Size(200, 30);
            this.lblMotivoContingencia.TabIndex = 2;
            this.lblMotivoContingencia.Text = "Motivo Contingencia:";
            // 
            // txtMotivoContingencia
            // 
            this.txtMotivoContingencia.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtMotivoContingencia.Location = new System.Drawing.Point(230, 60);
            this.txtMotivoContingencia.Name = "txtMotivoContingencia";
            this.txtMotivoContingencia.Size = new System.Drawing.Size(500, 27);
            this.txtMotivoContingencia.TabIndex = 3;
            // 
            // lblSerie
            // 
            this.lblSerie.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblSerie.Location = new System.Drawing.Point(20, 100);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(200, 30);
            this.lblSerie.TabIndex = 4;
            this.lblSerie.Text = "Serie:";
            // 
            // txtSerie
            // 
            this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtSerie.Location = new System.Drawing.Point(230, 100);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(100, 27);
            this.txtSerie.TabIndex = 5;
            // 
            // lblNumeroNota
            // 
            this.lblNumeroNota.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblNumeroNota.Location = new System.Drawing.Point(20, 140);
            this.lblNumeroNota.Name = "lblNumeroNota";
            this.lblNumeroNota.Size = new System.Drawing.Size(200, 30);
            this.lblNumeroNota.TabIndex = 6;
            this.lblNumeroNota.Text = "Numero Nota:";
            // 
            // txtNumeroNota
            // 
            this.txtNumeroNota.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtNumeroNota.Location = new System.Drawing.Point(230, 140);
            this.txtNumeroNota.Name = "txtNumeroNota";
            this.txtNumeroNota.Size = new System.Drawing.Size(150, 27);
            this.txtNumeroNota.TabIndex = 7;
            // 
            // lblCertificado
            // 
            this.lblCertificado.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblCertificado.Location = new System.Drawing.Point(20, 180);
            this.lblCertificado.Name = "lblCertificado";
            this.lblCertificado.Size = new System.Drawing.Size(200, 30);
            this.lblCertificado.TabIndex = 8;
            this.lblCertificado.Text = "Certificado:";
            // 
            // txtCertificado
            // 
            this.txtCertificado.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtCertificado.Location = new System.Drawing.Point(230, 180);
            this.txtCertificado.Name = "txtCertificado";
            this.txtCertificado.Size = new System.Drawing.Size(500, 27);
            this.txtCertificado.TabIndex = 9;
            // 
            // lblTipoCertificado
            // 
            this.lblTipoCertificado.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblTipoCertificado.Location = new System.Drawing.Point(20, 220);
            this.lblTipoCertificado.Name = "lblTipoCertificado";
            this.lblTipoCertificado.Size = new System.Drawing.Size(200, 30);
            this.lblTipoCertificado.TabIndex = 10;
            this.lblTipoCertificado.Text = "Tipo Certificado:";
            // 
            // txtTipoCertificado
            // 
            this.txtTipoCertificado.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtTipoCertificado.Location = new System.Drawing.Point(230, 220);
            this.txtTipoCertificado.Name = "txtTipoCertificado";
            this.txtTipoCertificado.Size = new System.Drawing.Size(200, 27);
            this.txtTipoCertificado.TabIndex = 11;
            // 
            // lblSenhaCertificado
            // 
            this.lblSenhaCertificado.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblSenhaCertificado.Location = new System.Drawing.Point(20, 260);
            this.lblSenhaCertificado.Name = "lblSenhaCertificado";
            this.lblSenhaCertificado.Size = new System.Drawing.Size(200, 30);
            this.lblSenhaCertificado.TabIndex = 12;
            this.lblSenhaCertificado.Text = "Senha Certificado:";
            // 
            // txtSenhaCertificado
            // 
            this.txtSenhaCertificado.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtSenhaCertificado.Location = new System.Drawing.Point(230, 260);
            this.txtSenhaCertificado.Name = "txtSenhaCertificado";
            this.txtSenhaCertificado.PasswordChar = '*';
            this.txtSenhaCertificado.Size = new System.Drawing.Size(250, 27);
            this.txtSenhaCertificado.TabIndex = 13;
            // 
            // tabImpressora
            // 
            this.tabImpressora.AutoScroll = true;
            this.tabImpressora.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabImpressora.Controls.Add(this.lblPortaImpressora);
            this.tabImpressora.Controls.Add(this.txtPortaImpressora);
            this.tabImpressora.Controls.Add(this.lblModeloImpressora);
            this.tabImpressora.Controls.Add(this.txtModeloImpressora);
            this.tabImpressora.Controls.Add(this.lblAvancarLinhas);
            this.tabImpressora.Controls.Add(this.txtAvancarLinhas);
            this.tabImpressora.Controls.Add(this.lblNomeLogo);
            this.tabImpressora.Controls.Add(this.txtNomeLogo);
            this.tabImpressora.Controls.Add(this.lblTipoPapel);
            this.tabImpressora.Controls.Add(this.cmbTipoPapel);
            this.tabImpressora.Controls.Add(this.lblImpressoraPadrao);
            this.tabImpressora.Controls.Add(this.cmbImpressoraPadrao);
            this.tabImpressora.Location = new System.Drawing.Point(4, 30);
            this.tabImpressora.Name = "tabImpressora";
            this.tabImpressora.Size = new System.Drawing.Size(872, 466);
            this.tabImpressora.TabIndex = 2;
            this.tabImpressora.Text = "Impressora";
            // 
            // lblPortaImpressora
            // 
            this.lblPortaImpressora.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblPortaImpressora.Location = new System.Drawing.Point(20, 20);
            this.lblPortaImpressora.Name = "lblPortaImpressora";
            this.lblPortaImpressora.Size = new System.Drawing.Size(200, 30);
            this.lblPortaImpressora.TabIndex = 0;
            this.lblPortaImpressora.Text = "Porta Impressora:";
            // 
            // txtPortaImpressora
            // 
            this.txtPortaImpressora.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtPortaImpressora.Location = new System.Drawing.Point(230, 20);
            this.txtPortaImpressora.Name = "txtPortaImpressora";
            this.txtPortaImpressora.Size = new System.Drawing.Size(200, 27);
            this.txtPortaImpressora.TabIndex = 1;
            // 
            // lblModeloImpressora
            // 
            this.lblModeloImpressora.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblModeloImpressora.Location = new System.Drawing.Point(20, 60);
            this.lblModeloImpressora.Name = "lblModeloImpressora";
            this.lblModeloImpressora.Size = new System.Drawing.Size(200, 30);
            this.lblModeloImpressora.TabIndex = 2;
            this.lblModeloImpressora.Text = "Modelo Impressora:";
            // 
            // txtModeloImpressora
            // 
            this.txtModeloImpressora.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtModeloImpressora.Location = new System.Drawing.Point(230, 60);
            this.txtModeloImpressora.Name = "txtModeloImpressora";
            this.txtModeloImpressora.Size = new System.Drawing.Size(300, 27);
            this.txtModeloImpressora.TabIndex = 3;
            // 
            // lblAvancarLinhas
            // 
            this.lblAvancarLinhas.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblAvancarLinhas.Location = new System.Drawing.Point(20, 100);
            this.lblAvancarLinhas.Name = "lblAvancarLinhas";
            this.lblAvancarLinhas.Size = new System.Drawing.Size(200, 30);
            this.lblAvancarLinhas.TabIndex = 4;
            this.lblAvancarLinhas.Text = "Avancar Linhas:";
            // 
            // txtAvancarLinhas
            // 
            this.txtAvancarLinhas.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtAvancarLinhas.Location = new System.Drawing.Point(230, 100);
            this.txtAvancarLinhas.Name = "txtAvancarLinhas";
            this.txtAvancarLinhas.Size = new System.Drawing.Size(100, 27);
            this.txtAvancarLinhas.TabIndex = 5;
            // 
            // lblNomeLogo
            // 
            this.lblNomeLogo.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblNomeLogo.Location = new System.Drawing.Point(20, 140);
            this.lblNomeLogo.Name = "lblNomeLogo";
            this.lblNomeLogo.Size = new System.Drawing.Size(200, 30);
            this.lblNomeLogo.TabIndex = 6;
            this.lblNomeLogo.Text = "Nome Logo:";
            // 
            // txtNomeLogo
            // 
            this.txtNomeLogo.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtNomeLogo.Location = new System.Drawing.Point(230, 140);
            this.txtNomeLogo.Name = "txtNomeLogo";
            this.txtNomeLogo.Size = new System.Drawing.Size(300, 27);
            this.txtNomeLogo.TabIndex = 7;
            // 
            // lblTipoPapel
            // 
            this.lblTipoPapel.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblTipoPapel.Location = new System.Drawing.Point(20, 180);
            this.lblTipoPapel.Name = "lblTipoPapel";
            this.lblTipoPapel.Size = new System.Drawing.Size(200, 30);
            this.lblTipoPapel.TabIndex = 8;
            this.lblTipoPapel.Text = "Tipo Papel:";
            // 
            // cmbTipoPapel
            // 
            this.cmbTipoPapel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoPapel.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbTipoPapel.Location = new System.Drawing.Point(230, 180);
            this.cmbTipoPapel.Name = "cmbTipoPapel";
            this.cmbTipoPapel.Size = new System.Drawing.Size(300, 28);
            this.cmbTipoPapel.TabIndex = 9;
            // 
            // lblImpressoraPadrao
            // 
            this.lblImpressoraPadrao.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblImpressoraPadrao.Location = new System.Drawing.Point(20, 220);
            this.lblImpressoraPadrao.Name = "lblImpressoraPadrao";
            this.lblImpressoraPadrao.Size = new System.Drawing.Size(200, 30);
            this.lblImpressoraPadrao.TabIndex = 10;
            this.lblImpressoraPadrao.Text = "Impressora Padrao:";
            // 
            // cmbImpressoraPadrao
            // 
            this.cmbImpressoraPadrao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImpressoraPadrao.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbImpressoraPadrao.Location = new System.Drawing.Point(230, 220);
            this.cmbImpressoraPadrao.Name = "cmbImpressoraPadrao";
            this.cmbImpressoraPadrao.Size = new System.Drawing.Size(400, 28);
            this.cmbImpressoraPadrao.TabIndex = 11;
            // 
            // tabEtiqueta
            // 
            this.tabEtiqueta.AutoScroll = true;
            this.tabEtiqueta.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabEtiqueta.Controls.Add(this.lblTamanhoCodigoEtiqueta);
            this.tabEtiqueta.Controls.Add(this.txtTamanhoCodigoEtiqueta);
            this.tabEtiqueta.Controls.Add(this.lblTipoEtiqueta);
            this.tabEtiqueta.Controls.Add(this.rdoEtiquetaTotal);
            this.tabEtiqueta.Controls.Add(this.rdoEtiquetaPeso);
            this.tabEtiqueta.Controls.Add(this.picEtiquetaExemplo);
            this.tabEtiqueta.Location = new System.Drawing.Point(4, 30);
            this.tabEtiqueta.Name = "tabEtiqueta";
            this.tabEtiqueta.Size = new System.Drawing.Size(872, 466);
            this.tabEtiqueta.TabIndex = 3;
            this.tabEtiqueta.Text = "Etiqueta";
            // 
            // lblTamanhoCodigoEtiqueta
            // 
            this.lblTamanhoCodigoEtiqueta.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblTamanhoCodigoEtiqueta.Location = new System.Drawing.Point(20, 20);
            this.lblTamanhoCodigoEtiqueta.Name = "lblTamanhoCodigoEtiqueta";
            this.lblTamanhoCodigoEtiqueta.Size = new System.Drawing.Size(200, 30);
            this.lblTamanhoCodigoEtiqueta.TabIndex = 0;
            this.lblTamanhoCodigoEtiqueta.Text = "Tamanho Codigo:";
            // 
            // txtTamanhoCodigoEtiqueta
            // 
            this.txtTamanhoCodigoEtiqueta.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtTamanhoCodigoEtiqueta.Location = new System.Drawing.Point(230, 20);
            this.txtTamanhoCodigoEtiqueta.Name = "txtTamanhoCodigoEtiqueta";
            this.txtTamanhoCodigoEtiqueta.Size = new System.Drawing.Size(100, 27);
            this.txtTamanhoCodigoEtiqueta.TabIndex = 1;
            // 
            // lblTipoEtiqueta
            // 
            this.lblTipoEtiqueta.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblTipoEtiqueta.Location = new System.Drawing.Point(20, 60);
            this.lblTipoEtiqueta.Name = "lblTipoEtiqueta";
            this.lblTipoEtiqueta.Size = new System.Drawing.Size(200, 30);
            this.lblTipoEtiqueta.TabIndex = 2;
            this.lblTipoEtiqueta.Text = "Tipo Etiqueta:";
            // 
            // rdoEtiquetaTotal
            // 
            this.rdoEtiquetaTotal.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.rdoEtiquetaTotal.Location = new System.Drawing.Point(230, 60);
            this.rdoEtiquetaTotal.Name = "rdoEtiquetaTotal";
            this.rdoEtiquetaTotal.Size = new System.Drawing.Size(100, 30);
            this.rdoEtiquetaTotal.TabIndex = 3;
            this.rdoEtiquetaTotal.Text = "Total";
            // 
            // rdoEtiquetaPeso
            // 
            this.rdoEtiquetaPeso.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.rdoEtiquetaPeso.Location = new System.Drawing.Point(340, 60);
            this.rdoEtiquetaPeso.Name = "rdoEtiquetaPeso";
            this.rdoEtiquetaPeso.Size = new System.Drawing.Size(100, 30);
            this.rdoEtiquetaPeso.TabIndex = 4;
            this.rdoEtiquetaPeso.Text = "Peso";
            // 
            // picEtiquetaExemplo
            // 
            this.picEtiquetaExemplo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picEtiquetaExemplo.Location = new System.Drawing.Point(20, 100);
            this.picEtiquetaExemplo.Name = "picEtiquetaExemplo";
            this.picEtiquetaExemplo.Size = new System.Drawing.Size(434, 137);
            this.picEtiquetaExemplo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picEtiquetaExemplo.TabIndex = 5;
            this.picEtiquetaExemplo.TabStop = false;
            // 
            // tabBalanca
            // 
            this.tabBalanca.AutoScroll = true;
            this.tabBalanca.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabBalanca.Controls.Add(this.lblModeloBalanca);
            this.tabBalanca.Controls.Add(this.cmbModeloBalanca);
            this.tabBalanca.Controls.Add(this.lblPortaBalanca);
            this.tabBalanca.Controls.Add(this.cmbPortaBalanca);
            this.tabBalanca.Controls.Add(this.lblBaudBalanca);
            this.tabBalanca.Controls.Add(this.cmbBaudBalanca);
            this.tabBalanca.Controls.Add(this.lblDataBitsBalanca);
            this.tabBalanca.Controls.Add(this.cmbDataBitsBalanca);
            this.tabBalanca.Controls.Add(this.lblParityBalanca);
            this.tabBalanca.Controls.Add(this.cmbParityBalanca);
            this.tabBalanca.Controls.Add(this.lblStopBitsBalanca);
            this.tabBalanca.Controls.Add(this.cmbStopBitsBalanca);
            this.tabBalanca.Controls.Add(this.lblMaxBandBalanca);
            this.tabBalanca.Controls.Add(this.nudMaxBandBalanca);
            this.tabBalanca.Controls.Add(this.lblBytesCountBalanca);
            this.tabBalanca.Controls.Add(this.nudBytesCountBalanca);
            this.tabBalanca.Controls.Add(this.lblIntervaloBalanca);
            this.tabBalanca.Controls.Add(this.nudIntervaloBalanca);
            this.tabBalanca.Controls.Add(this.lblHandshakingBalanca);
            this.tabBalanca.Controls.Add(this.cmbHandshakingBalanca);
            this.tabBalanca.Controls.Add(this.chkSoftFlowBalanca);
            this.tabBalanca.Controls.Add(this.chkHardFlowBalanca);
            this.tabBalanca.Controls.Add(this.chkAtivarBalancaF2);
            this.tabBalanca.Controls.Add(this.chkConferenciaPeso);
            this.tabBalanca.Controls.Add(this.lblToleranciaPeso);
            this.tabBalanca.Controls.Add(this.txtToleranciaPeso);
            this.tabBalanca.Controls.Add(this.btnAtivarBalanca);
            this.tabBalanca.Controls.Add(this.btnLerPeso);
            this.tabBalanca.Controls.Add(this.btnSolicitarPeso);
            this.tabBalanca.Controls.Add(this.btnUltimoPeso);
            this.tabBalanca.Controls.Add(this.lblPesoLido);
            this.tabBalanca.Controls.Add(this.txtPesoLido);
            this.tabBalanca.Location = new System.Drawing.Point(4, 30);
            this.tabBalanca.Name = "tabBalanca";
            this.tabBalanca.Size = new System.Drawing.Size(872, 466);
            this.tabBalanca.TabIndex = 4;
            this.tabBalanca.Text = "Balanca";
            // 
            // lblModeloBalanca
            // 
            this.lblModeloBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblModeloBalanca.Location = new System.Drawing.Point(15, 15);
            this.lblModeloBalanca.Name = "lblModeloBalanca";
            this.lblModeloBalanca.Size = new System.Drawing.Size(65, 20);
            this.lblModeloBalanca.TabIndex = 0;
            this.lblModeloBalanca.Text = "Modelo";
            // 
            // cmbModeloBalanca
            // 
            this.cmbModeloBalanca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModeloBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbModeloBalanca.Location = new System.Drawing.Point(15, 36);
            this.cmbModeloBalanca.Name = "cmbModeloBalanca";
            this.cmbModeloBalanca.Size = new System.Drawing.Size(350, 25);
            this.cmbModeloBalanca.TabIndex = 1;
            // 
            // lblPortaBalanca
            // 
            this.lblPortaBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblPortaBalanca.Location = new System.Drawing.Point(15, 65);
            this.lblPortaBalanca.Name = "lblPortaBalanca";
            this.lblPortaBalanca.Size = new System.Drawing.Size(50, 20);
            this.lblPortaBalanca.TabIndex = 2;
            this.lblPortaBalanca.Text = "Porta";
            // 
            // cmbPortaBalanca
            // 
            this.cmbPortaBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbPortaBalanca.Location = new System.Drawing.Point(15, 86);
            this.cmbPortaBalanca.Name = "cmbPortaBalanca";
            this.cmbPortaBalanca.Size = new System.Drawing.Size(240, 25);
            this.cmbPortaBalanca.TabIndex = 3;
            // 
            // lblBaudBalanca
            // 
            this.lblBaudBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblBaudBalanca.Location = new System.Drawing.Point(15, 115);
            this.lblBaudBalanca.Name = "lblBaudBalanca";
            this.lblBaudBalanca.Size = new System.Drawing.Size(45, 20);
            this.lblBaudBalanca.TabIndex = 4;
            this.lblBaudBalanca.Text = "Baud";
            // 
            // cmbBaudBalanca
            // 
            this.cmbBaudBalanca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbBaudBalanca.Location = new System.Drawing.Point(15, 136);
            this.cmbBaudBalanca.Name = "cmbBaudBalanca";
            this.cmbBaudBalanca.Size = new System.Drawing.Size(120, 25);
            this.cmbBaudBalanca.TabIndex = 5;
            // 
            // lblDataBitsBalanca
            // 
            this.lblDataBitsBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblDataBitsBalanca.Location = new System.Drawing.Point(150, 115);
            this.lblDataBitsBalanca.Name = "lblDataBitsBalanca";
            this.lblDataBitsBalanca.Size = new System.Drawing.Size(80, 20);
            this.lblDataBitsBalanca.TabIndex = 6;
            this.lblDataBitsBalanca.Text = "Data Bits";
            // 
            // cmbDataBitsBalanca
            // 
            this.cmbDataBitsBalanca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBitsBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbDataBitsBalanca.Location = new System.Drawing.Point(150, 136);
            this.cmbDataBitsBalanca.Name = "cmbDataBitsBalanca";
            this.cmbDataBitsBalanca.Size = new System.Drawing.Size(120, 25);
            this.cmbDataBitsBalanca.TabIndex = 7;
            // 
            // lblParityBalanca
            // 
            this.lblParityBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblParityBalanca.Location = new System.Drawing.Point(15, 165);
            this.lblParityBalanca.Name = "lblParityBalanca";
            this.lblParityBalanca.Size = new System.Drawing.Size(55, 20);
            this.lblParityBalanca.TabIndex = 8;
            this.lblParityBalanca.Text = "Parity";
            // 
            // cmbParityBalanca
            // 
            this.cmbParityBalanca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParityBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbParityBalanca.Location = new System.Drawing.Point(15, 186);
            this.cmbParityBalanca.Name = "cmbParityBalanca";
            this.cmbParityBalanca.Size = new System.Drawing.Size(120, 25);
            this.cmbParityBalanca.TabIndex = 9;
            // 
            // lblStopBitsBalanca
            // 
            this.lblStopBitsBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblStopBitsBalanca.Location = new System.Drawing.Point(150, 165);
            this.lblStopBitsBalanca.Name = "lblStopBitsBalanca";
            this.lblStopBitsBalanca.Size = new System.Drawing.Size(80, 20);
            this.lblStopBitsBalanca.TabIndex = 10;
            this.lblStopBitsBalanca.Text = "Stop Bits";
            // 
            // cmbStopBitsBalanca
            // 
            this.cmbStopBitsBalanca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBitsBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbStopBitsBalanca.Location = new System.Drawing.Point(150, 186);
            this.cmbStopBitsBalanca.Name = "cmbStopBitsBalanca";
            this.cmbStopBitsBalanca.Size = new System.Drawing.Size(120, 25);
            this.cmbStopBitsBalanca.TabIndex = 11;
            // 
            // lblMaxBandBalanca
            // 
            this.lblMaxBandBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblMaxBandBalanca.Location = new System.Drawing.Point(15, 215);
            this.lblMaxBandBalanca.Name = "lblMaxBandBalanca";
            this.lblMaxBandBalanca.Size = new System.Drawing.Size(85, 20);
            this.lblMaxBandBalanca.TabIndex = 12;
            this.lblMaxBandBalanca.Text = "Max. Band.";
            // 
            // nudMaxBandBalanca
            // 
            this.nudMaxBandBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nudMaxBandBalanca.Location = new System.Drawing.Point(15, 236);
            this.nudMaxBandBalanca.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudMaxBandBalanca.Name = "nudMaxBandBalanca";
            this.nudMaxBandBalanca.Size = new System.Drawing.Size(75, 25);
            this.nudMaxBandBalanca.TabIndex = 13;
            // 
            // lblBytesCountBalanca
            // 
            this.lblBytesCountBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblBytesCountBalanca.Location = new System.Drawing.Point(100, 215);
            this.lblBytesCountBalanca.Name = "lblBytesCountBalanca";
            this.lblBytesCountBalanca.Size = new System.Drawing.Size(95, 20);
            this.lblBytesCountBalanca.TabIndex = 14;
            this.lblBytesCountBalanca.Text = "Bytes Count";
            // 
            // nudBytesCountBalanca
            // 
            this.nudBytesCountBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nudBytesCountBalanca.Location = new System.Drawing.Point(100, 236);
            this.nudBytesCountBalanca.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudBytesCountBalanca.Name = "nudBytesCountBalanca";
            this.nudBytesCountBalanca.Size = new System.Drawing.Size(80, 25);
            this.nudBytesCountBalanca.TabIndex = 15;
            // 
            // lblIntervaloBalanca
            // 
            this.lblIntervaloBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblIntervaloBalanca.Location = new System.Drawing.Point(190, 215);
            this.lblIntervaloBalanca.Name = "lblIntervaloBalanca";
            this.lblIntervaloBalanca.Size = new System.Drawing.Size(75, 20);
            this.lblIntervaloBalanca.TabIndex = 16;
            this.lblIntervaloBalanca.Text = "Intervalo";
            // 
            // nudIntervaloBalanca
            // 
            this.nudIntervaloBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nudIntervaloBalanca.Location = new System.Drawing.Point(190, 236);
            this.nudIntervaloBalanca.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudIntervaloBalanca.Name = "nudIntervaloBalanca";
            this.nudIntervaloBalanca.Size = new System.Drawing.Size(80, 25);
            this.nudIntervaloBalanca.TabIndex = 17;
            // 
            // lblHandshakingBalanca
            // 
            this.lblHandshakingBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblHandshakingBalanca.Location = new System.Drawing.Point(15, 265);
            this.lblHandshakingBalanca.Name = "lblHandshakingBalanca";
            this.lblHandshakingBalanca.Size = new System.Drawing.Size(100, 20);
            this.lblHandshakingBalanca.TabIndex = 18;
            this.lblHandshakingBalanca.Text = "Handshaking";
            // 
            // cmbHandshakingBalanca
            // 
            this.cmbHandshakingBalanca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHandshakingBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbHandshakingBalanca.Location = new System.Drawing.Point(15, 286);
            this.cmbHandshakingBalanca.Name = "cmbHandshakingBalanca";
            this.cmbHandshakingBalanca.Size = new System.Drawing.Size(120, 25);
            this.cmbHandshakingBalanca.TabIndex = 19;
            // 
            // chkSoftFlowBalanca
            // 
            this.chkSoftFlowBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkSoftFlowBalanca.Location = new System.Drawing.Point(150, 270);
            this.chkSoftFlowBalanca.Name = "chkSoftFlowBalanca";
            this.chkSoftFlowBalanca.Size = new System.Drawing.Size(100, 22);
            this.chkSoftFlowBalanca.TabIndex = 20;
            this.chkSoftFlowBalanca.Text = "SoftFlow";
            // 
            // chkHardFlowBalanca
            // 
            this.chkHardFlowBalanca.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkHardFlowBalanca.Location = new System.Drawing.Point(150, 294);
            this.chkHardFlowBalanca.Name = "chkHardFlowBalanca";
            this.chkHardFlowBalanca.Size = new System.Drawing.Size(100, 22);
            this.chkHardFlowBalanca.TabIndex = 21;
            this.chkHardFlowBalanca.Text = "HardFlow";
            // 
            // chkAtivarBalancaF2
            // 
            this.chkAtivarBalancaF2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkAtivarBalancaF2.Location = new System.Drawing.Point(270, 294);
            this.chkAtivarBalancaF2.Name = "chkAtivarBalancaF2";
            this.chkAtivarBalancaF2.Size = new System.Drawing.Size(170, 22);
            this.chkAtivarBalancaF2.TabIndex = 22;
            this.chkAtivarBalancaF2.Text = "Ativar Balanca F2";
            // 
            // chkConferenciaPeso
            // 
            this.chkConferenciaPeso.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.chkConferenciaPeso.Location = new System.Drawing.Point(15, 325);
            this.chkConferenciaPeso.Name = "chkConferenciaPeso";
            this.chkConferenciaPeso.Size = new System.Drawing.Size(200, 25);
            this.chkConferenciaPeso.TabIndex = 23;
            this.chkConferenciaPeso.Text = "Conferencia de Peso";
            // 
            // lblToleranciaPeso
            // 
            this.lblToleranciaPeso.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblToleranciaPeso.Location = new System.Drawing.Point(230, 325);
            this.lblToleranciaPeso.Name = "lblToleranciaPeso";
            this.lblToleranciaPeso.Size = new System.Drawing.Size(125, 25);
            this.lblToleranciaPeso.TabIndex = 24;
            this.lblToleranciaPeso.Text = "Tolerancia (kg):";
            // 
            // txtToleranciaPeso
            // 
            this.txtToleranciaPeso.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtToleranciaPeso.Location = new System.Drawing.Point(360, 325);
            this.txtToleranciaPeso.Name = "txtToleranciaPeso";
            this.txtToleranciaPeso.Size = new System.Drawing.Size(90, 25);
            this.txtToleranciaPeso.TabIndex = 25;
            // 
            // btnAtivarBalanca
            // 
            this.btnAtivarBalanca.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnAtivarBalanca.FlatAppearance.BorderSize = 0;
            this.btnAtivarBalanca.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtivarBalanca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnAtivarBalanca.ForeColor = System.Drawing.Color.White;
            this.btnAtivarBalanca.Location = new System.Drawing.Point(600, 25);
            this.btnAtivarBalanca.Name = "btnAtivarBalanca";
            this.btnAtivarBalanca.Size = new System.Drawing.Size(150, 36);
            this.btnAtivarBalanca.TabIndex = 26;
            this.btnAtivarBalanca.Text = "Ativar";
            this.btnAtivarBalanca.UseVisualStyleBackColor = false;
            this.btnAtivarBalanca.Click += new System.EventHandler(this.btnAtivarBalanca_Click);
            // 
            // btnLerPeso
            // 
            this.btnLerPeso.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnLerPeso.FlatAppearance.BorderSize = 0;
            this.btnLerPeso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLerPeso.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnLerPeso.ForeColor = System.Drawing.Color.White;
            this.btnLerPeso.Location = new System.Drawing.Point(600, 70);
            this.btnLerPeso.Name = "btnLerPeso";
            this.btnLerPeso.Size = new System.Drawing.Size(150, 36);
            this.btnLerPeso.TabIndex = 27;
            this.btnLerPeso.Text = "Ler Peso";
            this.btnLerPeso.UseVisualStyleBackColor = false;
            this.btnLerPeso.Click += new System.EventHandler(this.btnLerPeso_Click);
            // 
            // btnSolicitarPeso
            // 
            this.btnSolicitarPeso.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnSolicitarPeso.FlatAppearance.BorderSize = 0;
            this.btnSolicitarPeso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSolicitarPeso.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnSolicitarPeso.ForeColor = System.Drawing.Color.White;
            this.btnSolicitarPeso.Location = new System.Drawing.Point(600, 115);
            this.btnSolicitarPeso.Name = "btnSolicitarPeso";
            this.btnSolicitarPeso.Size = new System.Drawing.Size(150, 36);
            this.btnSolicitarPeso.TabIndex = 28;
            this.btnSolicitarPeso.Text = "Solicitar Peso";
            this.btnSolicitarPeso.UseVisualStyleBackColor = false;
            this.btnSolicitarPeso.Click += new System.EventHandler(this.btnSolicitarPeso_Click);
            // 
            // btnUltimoPeso
            // 
            this.btnUltimoPeso.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnUltimoPeso.FlatAppearance.BorderSize = 0;
            this.btnUltimoPeso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUltimoPeso.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnUltimoPeso.ForeColor = System.Drawing.Color.White;
            this.btnUltimoPeso.Location = new System.Drawing.Point(600, 160);
            this.btnUltimoPeso.Name = "btnUltimoPeso";
            this.btnUltimoPeso.Size = new System.Drawing.Size(150, 36);
            this.btnUltimoPeso.TabIndex = 29;
            this.btnUltimoPeso.Text = "Ultimo Peso Lido";
            this.btnUltimoPeso.UseVisualStyleBackColor = false;
            this.btnUltimoPeso.Click += new System.EventHandler(this.btnUltimoPeso_Click);
            // 
            // lblPesoLido
            // 
            this.lblPesoLido.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.lblPesoLido.Location = new System.Drawing.Point(460, 310);
            this.lblPesoLido.Name = "lblPesoLido";
            this.lblPesoLido.Size = new System.Drawing.Size(150, 40);
            this.lblPesoLido.TabIndex = 30;
            this.lblPesoLido.Text = "Peso Lido";
            // 
            // txtPesoLido
            // 
            this.txtPesoLido.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtPesoLido.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.txtPesoLido.Location = new System.Drawing.Point(620, 308);
            this.txtPesoLido.Name = "txtPesoLido";
            this.txtPesoLido.ReadOnly = true;
            this.txtPesoLido.Size = new System.Drawing.Size(140, 36);
            this.txtPesoLido.TabIndex = 31;
            this.txtPesoLido.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabHardware
            // 
            this.tabHardware.AutoScroll = true;
            this.tabHardware.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tabHardware.Controls.Add(this.lblPortaScanner);
            this.tabHardware.Controls.Add(this.txtPortaScanner);
            this.tabHardware.Controls.Add(this.chkScannerAtivo);
            this.tabHardware.Controls.Add(this.lblPortaSinaleiro);
            this.tabHardware.Controls.Add(this.txtPortaSinaleiro);
            this.tabHardware.Controls.Add(this.chkModoTreinamento);
            this.tabHardware.Location = new System.Drawing.Point(4, 30);
            this.tabHardware.Name = "tabHardware";
            this.tabHardware.Size = new System.Drawing.Size(872, 466);
            this.tabHardware.TabIndex = 5;
            this.tabHardware.Text = "Hardware";
            // 
            // lblPortaScanner
            // 
            this.lblPortaScanner.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblPortaScanner.Location = new System.Drawing.Point(20, 20);
            this.lblPortaScanner.Name = "lblPortaScanner";
            this.lblPortaScanner.Size = new System.Drawing.Size(200, 30);
            this.lblPortaScanner.TabIndex = 0;
            this.lblPortaScanner.Text = "Porta Scanner:";
            // 
            // txtPortaScanner
            // 
            this.txtPortaScanner.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtPortaScanner.Location = new System.Drawing.Point(230, 20);
            this.txtPortaScanner.Name = "txtPortaScanner";
            this.txtPortaScanner.Size = new System.Drawing.Size(200, 27);
            this.txtPortaScanner.TabIndex = 1;
            // 
            // chkScannerAtivo
            // 
            this.chkScannerAtivo.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkScannerAtivo.Location = new System.Drawing.Point(230, 60);
            this.chkScannerAtivo.Name = "chkScannerAtivo";
            this.chkScannerAtivo.Size = new System.Drawing.Size(400, 30);
            this.chkScannerAtivo.TabIndex = 2;
            this.chkScannerAtivo.Text = "Scanner Ativo";
            // 
            // lblPortaSinaleiro
            // 
            this.lblPortaSinaleiro.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblPortaSinaleiro.Location = new System.Drawing.Point(20, 95);
            this.lblPortaSinaleiro.Name = "lblPortaSinaleiro";
            this.lblPortaSinaleiro.Size = new System.Drawing.Size(200, 30);
            this.lblPortaSinaleiro.TabIndex = 3;
            this.lblPortaSinaleiro.Text = "Porta Sinaleiro:";
            // 
            // txtPortaSinaleiro
            // 
            this.txtPortaSinaleiro.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtPortaSinaleiro.Location = new System.Drawing.Point(230, 95);
            this.txtPortaSinaleiro.Name = "txtPortaSinaleiro";
            this.txtPortaSinaleiro.Size = new System.Drawing.Size(200, 27);
            this.txtPortaSinaleiro.TabIndex = 4;
            // 
            // chkModoTreinamento
            // 
            this.chkModoTreinamento.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkModoTreinamento.Location = new System.Drawing.Point(230, 135);
            this.chkModoTreinamento.Name = "chkModoTreinamento";
            this.chkModoTreinamento.Size = new System.Drawing.Size(400, 30);
            this.chkModoTreinamento.TabIndex = 5;
            this.chkModoTreinamento.Text = "Modo Treinamento";
            // 
            // chkPagamentoParcial
            // 
            this.chkPagamentoParcial.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.chkPagamentoParcial.Location = new System.Drawing.Point(230, 407);
            this.chkPagamentoParcial.Name = "chkPagamentoParcial";
            this.chkPagamentoParcial.Size = new System.Drawing.Size(400, 30);
            this.chkPagamentoParcial.TabIndex = 6;
            this.chkPagamentoParcial.Text = "Permitir Pagamento Parcial (2 formas)";
            // 
            // panelTopo
            // 
            this.panelTopo.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.panelTopo.Controls.Add(this.lblTitulo);
            this.panelTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopo.Location = new System.Drawing.Point(0, 0);
            this.panelTopo.Name = "panelTopo";
            this.panelTopo.Size = new System.Drawing.Size(900, 60);
            this.panelTopo.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(900, 60);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Configuracoes - Terminal";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btnSalvar);
            this.panelBotoes.Controls.Add(this.btnVoltar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.Location = new System.Drawing.Point(0, 580);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(900, 70);
            this.panelBotoes.TabIndex = 2;
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.btnSalvar.FlatAppearance.BorderSize = 0;
            this.btnSalvar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalvar.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.btnSalvar.ForeColor = System.Drawing.Color.White;
            this.btnSalvar.Location = new System.Drawing.Point(250, 10);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(200, 50);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "SALVAR";
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(180, 0, 0);
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(470, 10);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(200, 50);
            this.btnVoltar.TabIndex = 1;
            this.btnVoltar.Text = "VOLTAR";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // FrmConfiguracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelBotoes);
            this.Controls.Add(this.panelTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmConfiguracao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuracoes";
            this.Load += new System.EventHandler(this.FrmConfiguracao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConfiguracao_KeyDown);
            this.tabControl.ResumeLayout(false);
            this.tabGeral.ResumeLayout(false);
            this.tabGeral.PerformLayout();
            this.tabNfce.ResumeLayout(false);
            this.tabNfce.PerformLayout();
            this.tabImpressora.ResumeLayout(false);
            this.tabImpressora.PerformLayout();
            this.tabEtiqueta.ResumeLayout(false);
            this.tabEtiqueta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEtiquetaExemplo)).EndInit();
            this.tabBalanca.ResumeLayout(false);
            this.tabBalanca.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxBandBalanca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBytesCountBalanca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervaloBalanca)).EndInit();
            this.tabHardware.ResumeLayout(false);
            this.tabHardware.PerformLayout();
            this.panelTopo.ResumeLayout(false);
            this.panelBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabGeral;
        private System.Windows.Forms.TabPage tabNfce;
        private System.Windows.Forms.TabPage tabImpressora;
        private System.Windows.Forms.TabPage tabEtiqueta;
        private System.Windows.Forms.TabPage tabBalanca;
        private System.Windows.Forms.TabPage tabHardware;
        private System.Windows.Forms.Panel panelTopo;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel panelBotoes;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnVoltar;
        private System.Windows.Forms.CheckBox chkTef;
        private System.Windows.Forms.TextBox txtIpServidorTef;
        private System.Windows.Forms.Label lblIpServidorTef;
        private System.Windows.Forms.CheckBox chkHabilitarLocalDB;
        private System.Windows.Forms.CheckBox chkHabilitarGaveta;
        private System.Windows.Forms.TextBox txtResolucao;
        private System.Windows.Forms.Label lblResolucao;
        private System.Windows.Forms.TextBox txtPortaImpressoraMatricial;
        private System.Windows.Forms.Label lblPortaImpressoraMatricial;
        private System.Windows.Forms.CheckBox chkEmitirNotaPreVenda;
        private System.Windows.Forms.TextBox txtClientIdPix;
        private System.Windows.Forms.Label lblClientIdPix;
        private System.Windows.Forms.TextBox txtChaveFarmaciaPopular;
        private System.Windows.Forms.Label lblChaveFarmaciaPopular;
        private System.Windows.Forms.TextBox txtTempoOcioso;
        private System.Windows.Forms.Label lblTempoOcioso;
        private System.Windows.Forms.ComboBox cmbTipoEmissao;
        private System.Windows.Forms.Label lblTipoEmissao;
        private System.Windows.Forms.TextBox txtMotivoContingencia;
        private System.Windows.Forms.Label lblMotivoContingencia;
        private System.Windows.Forms.TextBox txtSerie;
        private System.Windows.Forms.Label lblSerie;
        private System.Windows.Forms.TextBox txtNumeroNota;
        private System.Windows.Forms.Label lblNumeroNota;
        private System.Windows.Forms.TextBox txtCertificado;
        private System.Windows.Forms.Label lblCertificado;
        private System.Windows.Forms.TextBox txtTipoCertificado;
        private System.Windows.Forms.Label lblTipoCertificado;
        private System.Windows.Forms.TextBox txtSenhaCertificado;
        private System.Windows.Forms.Label lblSenhaCertificado;
        private System.Windows.Forms.TextBox txtPortaImpressora;
        private System.Windows.Forms.Label lblPortaImpressora;
        private System.Windows.Forms.TextBox txtModeloImpressora;
        private System.Windows.Forms.Label lblModeloImpressora;
        private System.Windows.Forms.TextBox txtAvancarLinhas;
        private System.Windows.Forms.Label lblAvancarLinhas;
        private System.Windows.Forms.TextBox txtNomeLogo;
        private System.Windows.Forms.Label lblNomeLogo;
        private System.Windows.Forms.ComboBox cmbTipoPapel;
        private System.Windows.Forms.Label lblTipoPapel;
        private System.Windows.Forms.ComboBox cmbImpressoraPadrao;
        private System.Windows.Forms.Label lblImpressoraPadrao;
        private System.Windows.Forms.TextBox txtTamanhoCodigoEtiqueta;
        private System.Windows.Forms.Label lblTamanhoCodigoEtiqueta;
        private System.Windows.Forms.RadioButton rdoEtiquetaTotal;
        private System.Windows.Forms.RadioButton rdoEtiquetaPeso;
        private System.Windows.Forms.Label lblTipoEtiqueta;
        private System.Windows.Forms.PictureBox picEtiquetaExemplo;
        private System.Windows.Forms.ComboBox cmbModeloBalanca;
        private System.Windows.Forms.Label lblModeloBalanca;
        private System.Windows.Forms.ComboBox cmbPortaBalanca;
        private System.Windows.Forms.Label lblPortaBalanca;
        private System.Windows.Forms.ComboBox cmbBaudBalanca;
        private System.Windows.Forms.Label lblBaudBalanca;
        private System.Windows.Forms.ComboBox cmbDataBitsBalanca;
        private System.Windows.Forms.Label lblDataBitsBalanca;
        private System.Windows.Forms.ComboBox cmbParityBalanca;
        private System.Windows.Forms.Label lblParityBalanca;
        private System.Windows.Forms.ComboBox cmbStopBitsBalanca;
        private System.Windows.Forms.Label lblStopBitsBalanca;
        private System.Windows.Forms.NumericUpDown nudMaxBandBalanca;
        private System.Windows.Forms.Label lblMaxBandBalanca;
        private System.Windows.Forms.NumericUpDown nudBytesCountBalanca;
        private System.Windows.Forms.Label lblBytesCountBalanca;
        private System.Windows.Forms.NumericUpDown nudIntervaloBalanca;
        private System.Windows.Forms.Label lblIntervaloBalanca;
        private System.Windows.Forms.ComboBox cmbHandshakingBalanca;
        private System.Windows.Forms.Label lblHandshakingBalanca;
        private System.Windows.Forms.CheckBox chkSoftFlowBalanca;
        private System.Windows.Forms.CheckBox chkHardFlowBalanca;
        private System.Windows.Forms.CheckBox chkAtivarBalancaF2;
        private System.Windows.Forms.CheckBox chkConferenciaPeso;
        private System.Windows.Forms.Label lblToleranciaPeso;
        private System.Windows.Forms.TextBox txtToleranciaPeso;
        private System.Windows.Forms.Button btnAtivarBalanca;
        private System.Windows.Forms.Button btnLerPeso;
        private System.Windows.Forms.Button btnSolicitarPeso;
        private System.Windows.Forms.Button btnUltimoPeso;
        private System.Windows.Forms.Label lblPesoLido;
        private System.Windows.Forms.TextBox txtPesoLido;
        private System.Windows.Forms.TextBox txtPortaScanner;
        private System.Windows.Forms.Label lblPortaScanner;
        private System.Windows.Forms.CheckBox chkScannerAtivo;
        private System.Windows.Forms.TextBox txtPortaSinaleiro;
        private System.Windows.Forms.Label lblPortaSinaleiro;
        private System.Windows.Forms.CheckBox chkModoTreinamento;
        private System.Windows.Forms.CheckBox chkPagamentoParcial;
    }
}
