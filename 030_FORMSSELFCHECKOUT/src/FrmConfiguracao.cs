/*
 * Loads the terminal's settings into a tabbed form and writes them back to three stores. The
 * stores are the terminal_configuracao record through ConfigFrenteCaixa and the DAO, the exe's
 * appSettings, and the ACBrLib BAL scale configuration. Loading has a fixed order: the combo item
 * lists are filled before saved values are selected in them by index or IndexOf, then the BAL
 * configuration is read and overrides the scale model, port and baud taken from ConfigFrenteCaixa.
 * The shared bal field serves loading, saving and the scale test buttons, and every method that
 * uses it returns early when it is null. Saving writes the database record first, then the
 * appSettings and the BAL configuration, and then reloads the terminal settings.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.Core.Serial;
using System.Configuration;
using POJOS;
using UTEIS;
using DB;
using DAO;
using ACBrLib.Core;
using ACBrLib.Core.BAL;
using ACBrLib.BAL;
using ACBrConfig;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Globalization;
using INTEGRACOES;

namespace FORMSSELFCHECKOUT
{
    public partial class FrmConfiguracao : Form
    {
        /// <summary>
        /// Created on Load. It stays null if the ACBrBAL constructor throws, and every scale method
        /// checks for null and returns without doing anything.
        /// </summary>
        private ACBrBAL bal;

        public FrmConfiguracao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evento de inicio do formulario
        /// </summary>
        private void FrmConfiguracao_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);
            try
            {
                // If this constructor fails, the error is only written to the log file. The form
                // still opens, but the scale controls are not filled from the BAL config and the
                // scale buttons do nothing.
                bal = new ACBrBAL("", "");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(Application.StartupPath + "\\log_dia\\LogConfiguracao.txt",
                    "[FrmConfiguracao] Erro ao inicializar ACBrBAL: " + ex.Message);
            }

            lblTitulo.Text = "Configuracoes - Terminal " + ConfigFrenteCaixa.IdTerminal;

            // The picture is loaded on its own, so a missing or unreadable example image does not
            // affect the rest of the load sequence.
            CarregarImagemEtiqueta();
            // This must run before CarregarConfiguracoes, which selects saved values by position
            // or by IndexOf in these item lists. On empty lists those lookups would find nothing.
            CarregarCombos();
            CarregarConfiguracoes();
            // This runs after CarregarConfiguracoes, so the model, port, baud and serial details
            // read from the ACBrLib BAL config replace the values set from ConfigFrenteCaixa.
            CarregarConfigACBrBAL();
            // This runs last, so controls that it hides or removes already hold their loaded
            // values, and btnSalvar writes those values back unchanged.
            SimplificarParaSelfCheckout();
        }

        /// <summary>
        /// Carrega a imagem de exemplo da etiqueta
        /// </summary>
        private void CarregarImagemEtiqueta()
        {
            try
            {
                // Looked up next to the executable. If the file is absent the picture box stays
                // empty, and any load error is swallowed by the empty catch.
                string caminho = Path.Combine(Application.StartupPath, "etiqueta_exemplo.jpg");
                if (File.Exists(caminho))
                {
                    picEtiquetaExemplo.Image = Image.FromFile(caminho);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Remove campos nao essenciais e adiciona IP Servidor TEF
        /// </summary>
        private void SimplificarParaSelfCheckout()
        {
            // Removing the tab only takes it out of the TabControl. Its text boxes and combo still
            // exist and still supply the NFC-e fields that AtualizaTerminalConfiguracao writes to
            // the database.
            tabControl.TabPages.Remove(tabNfce);

            // This hides every control on the Geral tab, including the designer labels. The code
            // below then makes a few controls visible again at new positions and adds fresh labels
            // for them. The loop only changes Visible, and nothing is added to the collection
            // until the loop ends.
            foreach (Control ctrl in tabGeral.Controls)
                ctrl.Visible = false;

            // This is a new label rather than the designer's lblIpServidorTef, which stays hidden.
            // The text box next to it is made visible again and moved to line up with this label.
            Label lblIpTef = new Label();
            lblIpTef.Text = "IP Servidor TEF:";
            lblIpTef.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblIpTef.ForeColor = Color.FromArgb(30, 60, 120);
            lblIpTef.Location = new Point(30, 30);
            lblIpTef.Size = new Size(200, 30);
            tabGeral.Controls.Add(lblIpTef);
            txtIpServidorTef.Visible = true;
            txtIpServidorTef.Font = new Font("Segoe UI", 12F);
            txtIpServidorTef.Location = new Point(240, 28);
            txtIpServidorTef.Size = new Size(350, 32);
            // Brings the re-shown text box above any hidden or newly added control that overlaps
            // its new position.
            txtIpServidorTef.BringToFront();

            // This row follows the same pattern as the TEF IP row, placed 50 pixels lower.
            // txtTempoOcioso is one of the two fields Validacoes requires.
            Label lblTempo = new Label();
            lblTempo.Text = "Tempo Ocioso (seg):";
            lblTempo.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblTempo.ForeColor = Color.FromArgb(30, 60, 120);
            lblTempo.Location = new Point(30, 80);
            lblTempo.Size = new Size(200, 30);
            tabGeral.Controls.Add(lblTempo);
            txtTempoOcioso.Visible = true;
            txtTempoOcioso.Font = new Font("Segoe UI", 12F);
            txtTempoOcioso.Location = new Point(240, 78);
            txtTempoOcioso.Size = new Size(120, 32);
            txtTempoOcioso.BringToFront();

            // The checkbox was hidden by the loop above. The following lines show it again and
            // place it at y=120 under the two text fields.
            tabHardware.Controls.Remove(chkPagamentoParcial);
            chkPagamentoParcial.Visible = true;
            chkPagamentoParcial.Text = "Permitir Pagamento Parcial (2 formas)";
            chkPagamentoParcial.Font = new Font("Segoe UI", 12F);
            chkPagamentoParcial.Location = new Point(30, 120);
            chkPagamentoParcial.Size = new Size(400, 30);
            tabGeral.Controls.Add(chkPagamentoParcial);
            chkPagamentoParcial.BringToFront();

            // This button is built in code and exists only after the simplification. It opens a
            // separate settings dialog modally.
            Button btnAcbrLib = new Button();
            btnAcbrLib.Text = "Configurações ACBrLib (NFe / Impressora / SAT)";
            btnAcbrLib.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnAcbrLib.BackColor = Color.FromArgb(41, 128, 185);
            btnAcbrLib.ForeColor = Color.White;
            btnAcbrLib.FlatStyle = FlatStyle.Flat;
            btnAcbrLib.FlatAppearance.BorderSize = 0;
            btnAcbrLib.Cursor = Cursors.Hand;
            btnAcbrLib.Location = new Point(30, 170);
            btnAcbrLib.Size = new Size(560, 50);
            // Any exception raised while creating or showing FrmTerminalConfigLocal is shown to
            // the user instead of escaping the click handler.
            btnAcbrLib.Click += (s, ev) =>
            {
                try
                {
                    FORMS.FrmTerminalConfigLocal objfrm = new FORMS.FrmTerminalConfigLocal();
                    objfrm.ShowDialog();
                }
                catch (Exception ex)
                {
                    FrmMensagem.Erro("Erro ao abrir configurações ACBrLib: " + ex.Message, "Erro");
                }
            };
            tabGeral.Controls.Add(btnAcbrLib);
            btnAcbrLib.BringToFront();
        }

        /// <summary>
        /// Teclas de atalho do formulario
        /// </summary>
        private void FrmConfiguracao_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form without saving, just like the VOLTAR button. Any edits not
            // yet saved are discarded.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// Popula os combos com as opcoes disponiveis
        /// </summary>
        private void CarregarCombos()
        {
            cmbTipoEmissao.Items.Clear();
            cmbTipoEmissao.Items.Add("Normal");
            cmbTipoEmissao.Items.Add("Contingencia");
            // Index 0 means Normal and index 1 means Contingencia. AtualizaTerminalConfiguracao
            // turns index 0 into tipo_emissao "1" and any other index into "9".
            cmbTipoEmissao.SelectedIndex = 0;

            cmbTipoPapel.Items.Clear();
            cmbTipoPapel.Items.Add("80mm");
            cmbTipoPapel.Items.Add("A4");
            // The selected index is stored as tipo_papel: 0 for 80mm and 1 for A4.
            // CarregarConfiguracoes parses the saved value back into this index.
            cmbTipoPapel.SelectedIndex = 0;

            cmbModeloBalanca.Items.Clear();
            // The code uses the position in this list as the numeric scale model. It is saved as
            // balanca_modelo and as the BAL "Modelo" value, and read back by index, so reordering
            // these items changes what every stored number means.
            cmbModeloBalanca.Items.Add("Nenhum");
            cmbModeloBalanca.Items.Add("Filizola");
            cmbModeloBalanca.Items.Add("Toledo");
            cmbModeloBalanca.Items.Add("Toledo Prix 3");
            cmbModeloBalanca.Items.Add("Urano");
            cmbModeloBalanca.Items.Add("LucasTec");
            cmbModeloBalanca.Items.Add("Magna");
            cmbModeloBalanca.Items.Add("Digitron");
            cmbModeloBalanca.Items.Add("Magellan");
            cmbModeloBalanca.SelectedIndex = 0;

            cmbPortaBalanca.Items.Clear();
            try
            {
                // Fills the list with the serial ports present now. cmbPortaBalanca is not a
                // DropDownList, so a saved port that is not currently present can still be shown
                // through Text. A failure leaves the list empty.
                cmbPortaBalanca.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            }
            catch
            {
            }

            cmbImpressoraPadrao.Items.Clear();
            try
            {
                // Printer names come from the installed Windows printers. An exception while
                // listing them leaves the combo empty and the rest of the load continues.
                foreach (string impressora in PrinterSettings.InstalledPrinters)
                    cmbImpressoraPadrao.Items.Add(impressora);
            }
            catch
            {
            }

            cmbBaudBalanca.Items.Clear();
            cmbBaudBalanca.Items.Add("1200");
            cmbBaudBalanca.Items.Add("2400");
            cmbBaudBalanca.Items.Add("4800");
            cmbBaudBalanca.Items.Add("9600");
            cmbBaudBalanca.Items.Add("19200");
            cmbBaudBalanca.Items.Add("38400");
            cmbBaudBalanca.Items.Add("57600");
            cmbBaudBalanca.Items.Add("115200");
            // The items are strings, so lookups must use strings. Index 3 selects "9600" as the
            // default until a saved baud rate replaces it.
            cmbBaudBalanca.SelectedIndex = 3;

            cmbDataBitsBalanca.Items.Clear();
            cmbDataBitsBalanca.Items.Add(5);
            cmbDataBitsBalanca.Items.Add(6);
            cmbDataBitsBalanca.Items.Add(7);
            cmbDataBitsBalanca.Items.Add(8);
            // The items are boxed ints, not strings, so CarregarConfigACBrBAL can match them with
            // an int from ConfigLerValor<int>. Index 3 is the default of 8 data bits.
            cmbDataBitsBalanca.SelectedIndex = 3;

            cmbStopBitsBalanca.Items.Clear();
            // The stop bits, parity and handshake lists are filled from their ACBrLib enums
            // through EnumDataSource. The BAL methods later read and write them as typed enum
            // values with GetSelectedValue and SetSelectedValue.
            cmbStopBitsBalanca.EnumDataSource(SerialStopBytes.One);

            cmbParityBalanca.Items.Clear();
            cmbParityBalanca.EnumDataSource(SerialParity.Even);
            // Only parity gets an explicit selection here, and only when the enum fill produced
            // items.
            if (cmbParityBalanca.Items.Count > 0)
                cmbParityBalanca.SelectedIndex = 0;

            cmbHandshakingBalanca.Items.Clear();
            cmbHandshakingBalanca.EnumDataSource(SerialHandShake.Nenhum);
        }

        /// <summary>
        /// Carrega os dados salvos do terminal_configuracao e do App.config
        /// </summary>
        private void CarregarConfiguracoes()
        {
            try
            {
                // Flags stored as "S" become checked boxes, and any other value, including null,
                // leaves them unchecked. Null strings show as empty text.
                txtIpServidorTef.Text = ConfigFrenteCaixa.IpSevidorTef ?? "";
                chkTef.Checked = ConfigFrenteCaixa.Tef == "S";
                chkHabilitarLocalDB.Checked = ConfigFrenteCaixa.HabilitarLocalDB == "S";
                chkHabilitarGaveta.Checked = ConfigFrenteCaixa.HabilitarGaveta == "S";
                chkEmitirNotaPreVenda.Checked = ConfigFrenteCaixa.permitir_emissao_nota_pre_venda == "S";
                txtResolucao.Text = ConfigFrenteCaixa.Resolucao ?? "";
                txtPortaImpressoraMatricial.Text = ConfigFrenteCaixa.porta_impressora_matricial ?? "";
                txtClientIdPix.Text = ConfigFrenteCaixa.Client_id_pix ?? "";
                txtChaveFarmaciaPopular.Text = ConfigFrenteCaixa.chave_farmacia_popular ?? "";
                // This value comes from appSettings, not from ConfigFrenteCaixa. It defaults to
                // "60" when the key is absent.
                txtTempoOcioso.Text = LerChaveAppConfig("TempoOcioso", "60");

                // Only "1" loads as Normal. Any other value, including null or "", selects
                // Contingencia, and saving that then writes "9". For example, "" becomes index 1,
                // which is saved as "9".
                if (ConfigFrenteCaixa.TpEmis == "1")
                    cmbTipoEmissao.SelectedIndex = 0;
                else
                    cmbTipoEmissao.SelectedIndex = 1;

                txtMotivoContingencia.Text = ConfiguracaoSistema.MotivoContingencia ?? "";
                txtSerie.Text = ConfigFrenteCaixa.SerieNfce ?? "";
                txtNumeroNota.Text = ConfigFrenteCaixa.NumeracaoNota.ToString();
                txtCertificado.Text = ConfigFrenteCaixa.Certificado ?? "";
                txtTipoCertificado.Text = ConfigFrenteCaixa.TipoCerticado ?? "";
                txtSenhaCertificado.Text = ConfigFrenteCaixa.senha_certificado ?? "";
                txtPortaImpressora.Text = ConfigFrenteCaixa.PortaImpressora ?? "";
                txtModeloImpressora.Text = ConfigFrenteCaixa.ModeloImpressora ?? "";
                txtAvancarLinhas.Text = ConfigFrenteCaixa.AvancaLinhas.ToString();
                txtNomeLogo.Text = ConfigFrenteCaixa.Logo ?? "";

                // The saved name must match an installed printer exactly for IndexOf to select it.
                // Otherwise the name is assigned as Text.
                if (!string.IsNullOrEmpty(ConfigFrenteCaixa.ImpressoraPadrao))
                {
                    int idx = cmbImpressoraPadrao.Items.IndexOf(ConfigFrenteCaixa.ImpressoraPadrao);
                    if (idx >= 0) cmbImpressoraPadrao.SelectedIndex = idx;
                    else cmbImpressoraPadrao.Text = ConfigFrenteCaixa.ImpressoraPadrao;
                }

                // The stored paper type is a string holding the index. "1" selects A4. An
                // unparsable value makes TryParse return 0, which selects 80mm. An out-of-range
                // value such as "5" keeps the default of 80mm set in CarregarCombos.
                if (ConfigFrenteCaixa.TipoPapel != null)
                {
                    int idx = 0;
                    int.TryParse(ConfigFrenteCaixa.TipoPapel, out idx);
                    if (idx >= 0 && idx < cmbTipoPapel.Items.Count) cmbTipoPapel.SelectedIndex = idx;
                }

                txtTamanhoCodigoEtiqueta.Text = ConfigFrenteCaixa.EtiquetaTamanhoCodigo ?? "";

                // If the value is neither "Total" nor "Peso", both radios stay unchecked, and
                // AtualizaTerminalConfiguracao then saves etiqueta_tipo as "".
                if (ConfigFrenteCaixa.EtiquetaTotalPeso == "Total") rdoEtiquetaTotal.Checked = true;
                else if (ConfigFrenteCaixa.EtiquetaTotalPeso == "Peso") rdoEtiquetaPeso.Checked = true;

                // The scale model is parsed and range-checked the same way as the paper type.
                // CarregarConfigACBrBAL may later replace this selection.
                if (ConfigFrenteCaixa.BalancaModelo != null)
                {
                    int idx = 0;
                    int.TryParse(ConfigFrenteCaixa.BalancaModelo, out idx);
                    if (idx >= 0 && idx < cmbModeloBalanca.Items.Count) cmbModeloBalanca.SelectedIndex = idx;
                }

                if (!string.IsNullOrEmpty(ConfigFrenteCaixa.BalancaPorta))
                {
                    int idx = cmbPortaBalanca.Items.IndexOf(ConfigFrenteCaixa.BalancaPorta);
                    if (idx >= 0) cmbPortaBalanca.SelectedIndex = idx;
                    else cmbPortaBalanca.Text = ConfigFrenteCaixa.BalancaPorta;
                }

                // IndexOf compares against the string items added in CarregarCombos, so only a
                // value equal to one of those strings is selected.
                if (ConfigFrenteCaixa.BalancaVelocidade != null)
                {
                    int idx = cmbBaudBalanca.Items.IndexOf(ConfigFrenteCaixa.BalancaVelocidade);
                    if (idx >= 0) cmbBaudBalanca.SelectedIndex = idx;
                }

                chkAtivarBalancaF2.Checked = ConfigFrenteCaixa.ativar_balanca_F2 == "S";

                // The scanner, signal light, training mode, partial payment and weight-check
                // settings exist only in appSettings, with these literal defaults when a key is
                // missing.
                txtPortaScanner.Text = LerChaveAppConfig("PortaScanner", "");
                chkScannerAtivo.Checked = LerChaveAppConfig("ScannerAtivo", "N") == "S";
                txtPortaSinaleiro.Text = LerChaveAppConfig("PortaSinaleiro", "");

                chkModoTreinamento.Checked = LerChaveAppConfig("ModoTreinamento", "N") == "S";
                chkPagamentoParcial.Checked = LerChaveAppConfig("PagamentoParcial", "N") == "S";
                // The default tolerance is kept as text with a comma decimal separator, and saving
                // writes it back exactly as typed.
                txtToleranciaPeso.Text = LerChaveAppConfig("ToleranciaPeso", "0,050");
                chkConferenciaPeso.Checked = LerChaveAppConfig("ConferenciaPeso", "N") == "S";
            }
            catch (Exception ex)
            {
                // One exception skips every assignment after it, so the later controls keep the
                // defaults from the designer and CarregarCombos.
                FrmMensagem.Erro("Erro ao carregar configuracoes: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Le uma chave do App.config com valor padrao
        /// </summary>
        private string LerChaveAppConfig(string chave, string padrao)
        {
            try
            {
                // Reads from the cached appSettings section. SalvarAppConfig refreshes that
                // section after saving, so values written there are returned here afterwards.
                string valor = ConfigurationManager.AppSettings[chave];
                return valor ?? padrao;
            }
            catch
            {
                return padrao;
            }
        }

        /// <summary>
        /// Validacoes de campos obrigatorios antes de salvar
        /// </summary>
        private bool Validacoes()
        {
            // Only the TEF IP and the idle time are required. The idle time is checked for blank
            // text only, not for being a number.
            if (string.IsNullOrWhiteSpace(txtIpServidorTef.Text))
            {
                FrmMensagem.Info("Informe o IP do Servidor TEF.", "Atencao");
                txtIpServidorTef.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtTempoOcioso.Text))
            {
                FrmMensagem.Info("Informe o Tempo Ocioso.", "Atencao");
                txtTempoOcioso.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Valida se a serie ja esta em uso por outro terminal
        /// </summary>
        private bool ValidaSerie()
        {
            // Returns false only when the series belongs to a different terminal. It returns true
            // when no record is found or when the query fails, and the failure is shown as a
            // message. For example, series "1" owned by terminal 3 while this is terminal 2 gives
            // false.
            try
            {
                ConexaoSql objconn = new ConexaoSql();
                using (SqlConnection con = objconn.Open())
                {
                    TerminalConfiguracaoDAO daotc = new TerminalConfiguracaoDAO(con);
                    TerminalConfiguracao objtc = daotc.LocalizaRegistroSerie(txtSerie.Text, UteisEmpresa.IdEmpresa);
                    if (objtc != null)
                        return objtc.terminal_id == ConfigFrenteCaixa.IdTerminal;
                }
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro: " + ex.Message, "Atencao");
            }
            return true;
        }

        /// <summary>
        /// Salva as configuracoes e fecha o formulario
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // If validation fails the form stays open and nothing is written.
            if (!Validacoes()) return;

            try
            {
                // The database update runs first. If it throws, for example on a non-numeric
                // Avancar Linhas, the catch below shows the error, the appSettings and BAL
                // configuration are not written, and the form stays open.
                AtualizaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);
                // SalvarAppConfig and SalvarConfigACBrBAL log their own exceptions and do not
                // rethrow them. A failure in either one still ends with the success message.
                SalvarAppConfig();
                SalvarConfigACBrBAL();
                // Reloads the terminal settings from the database so that code reading
                // ConfigFrenteCaixa sees the values just saved.
                UteisNFCe.carregaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);
                FrmMensagem.Info("Terminal " + ConfigFrenteCaixa.IdTerminal + " atualizado com sucesso.", "Sucesso");
                Close();
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro ao salvar: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Atualiza o registro do terminal_configuracao no banco
        /// </summary>
        private void AtualizaTerminalConfiguracao(int IdTerminal)
        {
            // Builds a new TerminalConfiguracao from the controls, including the fields on the
            // removed NFC-e tab and the hidden Geral controls, and passes it to AtualizarRegistro.
            using (SqlConnection con = new ConexaoSql().Open())
            {
                TerminalConfiguracaoDAO dao = new TerminalConfiguracaoDAO(con);
                TerminalConfiguracao objtc = new TerminalConfiguracao();
                objtc.terminal_id = IdTerminal;
                objtc.motivo_contingencia = txtMotivoContingencia.Text;
                // Index 0 (Normal) is saved as "1", and any other index is saved as "9".
                objtc.tipo_emissao = cmbTipoEmissao.SelectedIndex == 0 ? "1" : "9";
                objtc.balanca_modelo = cmbModeloBalanca.SelectedIndex;
                objtc.balanca_porta = cmbPortaBalanca.Text;
                objtc.ip_servidor_tef = txtIpServidorTef.Text;
                objtc.chave_farmacia_popular = txtChaveFarmaciaPopular.Text;
                objtc.client_id_pix = txtClientIdPix.Text;
                int baud = 0;
                // Text that is empty or not a number gives TryParse 0, so the baud rate and the
                // label code size are saved as 0 instead of failing.
                int.TryParse(cmbBaudBalanca.Text, out baud);
                objtc.balanca_velocidade = baud;
                int tamcod = 0;
                int.TryParse(txtTamanhoCodigoEtiqueta.Text, out tamcod);
                objtc.etiqueta_tamanho_codigo = tamcod;
                objtc.etiqueta_tipo = rdoEtiquetaTotal.Checked ? "Total" : (rdoEtiquetaPeso.Checked ? "Peso" : "");
                objtc.tef = chkTef.Checked ? "S" : "N";
                // Unlike the TryParse calls above, Convert.ToInt32 throws on empty or non-numeric
                // text, such as "" or "2a". That exception aborts the whole save.
                objtc.avancar_linhas = Convert.ToInt32(txtAvancarLinhas.Text);
                objtc.nome_log = txtNomeLogo.Text;
                objtc.serie_nfec = txtSerie.Text;
                objtc.numero_nota_nfec = txtNumeroNota.Text;
                objtc.tipo_papel = cmbTipoPapel.SelectedIndex;
                objtc.impressora_padrao = cmbImpressoraPadrao.Text;
                objtc.certicado = txtCertificado.Text;
                objtc.ativar_balanca_F2 = chkAtivarBalancaF2.Checked ? "S" : "N";
                objtc.gaveta = chkHabilitarGaveta.Checked ? "S" : "N";
                objtc.portaimpressora = txtPortaImpressora.Text;
                objtc.modeloimpressora = txtModeloImpressora.Text;
                objtc.resolucao = txtResolucao.Text;
                objtc.senha_certificado = txtSenhaCertificado.Text;
                objtc.tipo_certificado = txtTipoCertificado.Text;
                objtc.habilitar_localdb = chkHabilitarLocalDB.Checked ? "S" : "N";
                objtc.permitir_emissao_nota_pre_venda = chkEmitirNotaPreVenda.Checked ? "S" : "N";
                objtc.porta_impressora_matricial = txtPortaImpressoraMatricial.Text;
                dao.AtualizarRegistro(objtc, null);
            }
        }

        /// <summary>
        /// Salva configuracoes no App.config
        /// </summary>
        private void SalvarAppConfig()
        {
            try
            {
                // Opens the executable's own .config file for writing.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                SalvarChave(config, "PortaImpressora", txtPortaImpressora.Text);
                SalvarChave(config, "ModeloImpressora", txtModeloImpressora.Text);
                SalvarChave(config, "PortaBalanca", cmbPortaBalanca.Text);
                SalvarChave(config, "ModeloBalanca", cmbModeloBalanca.Text);
                SalvarChave(config, "PortaScanner", txtPortaScanner.Text);
                SalvarChave(config, "ScannerAtivo", chkScannerAtivo.Checked ? "S" : "N");
                // The TEF IP is also written as EnderecoSitef, and the terminal id as
                // TerminalSitef. These keys are saved alongside the database record.
                SalvarChave(config, "EnderecoSitef", txtIpServidorTef.Text);
                SalvarChave(config, "TerminalSitef", ConfigFrenteCaixa.IdTerminal.ToString());
                SalvarChave(config, "ModoTreinamento", chkModoTreinamento.Checked ? "S" : "N");
                SalvarChave(config, "TempoOcioso", txtTempoOcioso.Text);
                SalvarChave(config, "PortaSinaleiro", txtPortaSinaleiro.Text);
                SalvarChave(config, "PagamentoParcial", chkPagamentoParcial.Checked ? "S" : "N");
                SalvarChave(config, "ToleranciaPeso", txtToleranciaPeso.Text);
                SalvarChave(config, "ConferenciaPeso", chkConferenciaPeso.Checked ? "S" : "N");

                // Modified mode writes only the changed settings. RefreshSection drops the cached
                // appSettings so that later reads in this process see the new values.
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(Application.StartupPath + "\\log_dia\\LogConfiguracao.txt",
                    "[FrmConfiguracao] SalvarAppConfig ERRO: " + ex.Message);
            }
        }

        /// <summary>
        /// Adiciona ou atualiza uma chave no App.config
        /// </summary>
        private void SalvarChave(Configuration config, string chave, string valor)
        {
            // Updates the key if it exists and adds it otherwise, so the first save creates any
            // missing keys.
            if (config.AppSettings.Settings[chave] != null)
                config.AppSettings.Settings[chave].Value = valor;
            else
                config.AppSettings.Settings.Add(chave, valor);
        }

        /// <summary>
        /// Carrega configuracoes da balanca via ACBrLib BAL
        /// </summary>
        private void CarregarConfigACBrBAL()
        {
            try
            {
                if (bal == null) return;

                // Loads the BAL configuration before reading values. Without bal nothing here
                // runs, and the combos keep the values set from ConfigFrenteCaixa.
                bal.ConfigLer("");
                // The model enum is read as its integer value and used as the combo index,
                // matching the order of the list built in CarregarCombos.
                int modelo = (int)bal.ConfigLerValor<ACBrBALModelo>(ACBrSessao.BAL, "Modelo");
                if (modelo >= 0 && modelo < cmbModeloBalanca.Items.Count)
                    cmbModeloBalanca.SelectedIndex = modelo;

                string porta = bal.ConfigLerValor<string>(ACBrSessao.BAL, "Porta");
                if (!string.IsNullOrEmpty(porta))
                {
                    int portaIdx = cmbPortaBalanca.Items.IndexOf(porta);
                    if (portaIdx >= 0) cmbPortaBalanca.SelectedIndex = portaIdx;
                    else cmbPortaBalanca.Text = porta;
                }

                // The baud rate is read as an int and converted to a string because the combo
                // items are strings, so 9600 matches "9600".
                int baud = bal.ConfigLerValor<int>(ACBrSessao.BAL_DEVICE, "Baud");
                if (baud > 0)
                {
                    int idx = cmbBaudBalanca.Items.IndexOf(baud.ToString());
                    if (idx >= 0) cmbBaudBalanca.SelectedIndex = idx;
                }

                // Each setting is read in its own try, so a missing or invalid key leaves only
                // that control unchanged. An int matches the boxed int items of the data bits
                // combo.
                try { cmbDataBitsBalanca.SelectedItem = bal.ConfigLerValor<int>(ACBrSessao.BAL_DEVICE, "Data"); } catch { }
                // If setting the parity fails and nothing is selected, the first parity item is
                // chosen so the later GetSelectedValue has a value to read.
                try { cmbParityBalanca.SetSelectedValue(bal.Config.Device.Parity); } catch { if (cmbParityBalanca.SelectedIndex == -1 && cmbParityBalanca.Items.Count > 0) cmbParityBalanca.SelectedIndex = 0; }
                try { cmbStopBitsBalanca.SetSelectedValue(bal.Config.Device.Stop); } catch { }
                try { cmbHandshakingBalanca.SetSelectedValue(bal.Config.Device.HandShake); } catch { }
                // The NumericUpDown minimum is the default 0 and the maximum is 99999. A value
                // outside that range throws, the exception is swallowed, and the control keeps its
                // value.
                try { nudMaxBandBalanca.Value = bal.ConfigLerValor<decimal>(ACBrSessao.BAL_DEVICE, "MaxBandwidth"); } catch { }
                try { nudBytesCountBalanca.Value = bal.ConfigLerValor<decimal>(ACBrSessao.BAL_DEVICE, "SendBytesCount"); } catch { }
                try { nudIntervaloBalanca.Value = bal.ConfigLerValor<decimal>(ACBrSessao.BAL_DEVICE, "SendBytesInterval"); } catch { }
                try { chkSoftFlowBalanca.Checked = bal.ConfigLerValor<bool>(ACBrSessao.BAL_DEVICE, "SoftFlow"); } catch { }
                try { chkHardFlowBalanca.Checked = bal.ConfigLerValor<bool>(ACBrSessao.BAL_DEVICE, "HardFlow"); } catch { }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(Application.StartupPath + "\\log_dia\\LogConfiguracao.txt",
                    "[FrmConfiguracao] CarregarConfigACBrBAL ERRO: " + ex.Message);
            }
        }

        /// <summary>
        /// Salva configuracoes da balanca via ACBrLib BAL
        /// </summary>
        private void SalvarConfigACBrBAL()
        {
            try
            {
                if (bal == null) return;

                // The model is saved as the combo index. The baud rate and data bits below are
                // written as the combo text, such as "9600" and "8".
                bal.ConfigGravarValor(ACBrSessao.BAL, "Modelo", cmbModeloBalanca.SelectedIndex);
                bal.ConfigGravarValor(ACBrSessao.BAL, "Porta", cmbPortaBalanca.Text);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "Baud", cmbBaudBalanca.Text);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "Data", cmbDataBitsBalanca.Text);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "Parity", cmbParityBalanca.GetSelectedValue<SerialParity>());
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "Stop", cmbStopBitsBalanca.GetSelectedValue<SerialStopBytes>());
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "HandShake", cmbHandshakingBalanca.GetSelectedValue<SerialHandShake>());
                // The decimal values of the NumericUpDown controls are cast to int before they are
                // written.
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "MaxBandwidth", (int)nudMaxBandBalanca.Value);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "SendBytesCount", (int)nudBytesCountBalanca.Value);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "SendBytesInterval", (int)nudIntervaloBalanca.Value);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "SoftFlow", chkSoftFlowBalanca.Checked);
                bal.ConfigGravarValor(ACBrSessao.BAL_DEVICE, "HardFlow", chkHardFlowBalanca.Checked);
                // Persists all the values set above. A failure at any step is logged and not
                // raised, so btnSalvar still reports success.
                bal.ConfigGravar("");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(Application.StartupPath + "\\log_dia\\LogConfiguracao.txt",
                    "[FrmConfiguracao] SalvarConfigACBrBAL ERRO: " + ex.Message);
            }
        }

        /// <summary>
        /// Fecha o formulario
        /// </summary>
        private void btnVoltar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Ativa/desativa a balanca
        /// </summary>
        private void btnAtivarBalanca_Click(object sender, EventArgs e)
        {
            try
            {
                if (bal == null) return;

                // The button text is the only record of whether the scale is active. "Ativar"
                // means it is currently off.
                if (btnAtivarBalanca.Text == "Ativar")
                {
                    // Writes the on-screen serial settings to the BAL configuration first, so
                    // activation uses what is shown, even if the form is never saved.
                    SalvarConfigACBrBAL();
                    bal.Ativar();
                    btnAtivarBalanca.Text = "Desativar";
                    btnAtivarBalanca.BackColor = Color.FromArgb(180, 0, 0);
                }
                else
                {
                    bal.Desativar();
                    btnAtivarBalanca.Text = "Ativar";
                    btnAtivarBalanca.BackColor = Color.FromArgb(46, 139, 87);
                }
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro ao ativar/desativar balanca: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Le o peso da balanca (bloqueante, ate 1s)
        /// </summary>
        private void btnLerPeso_Click(object sender, EventArgs e)
        {
            try
            {
                if (bal == null) return;
                // Invariant culture formats the weight with a dot as the decimal separator
                // whatever the Windows locale is, so 1.25 kg is shown as "1.25".
                decimal peso = bal.LePeso(1000);
                txtPesoLido.Text = peso.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro ao ler peso: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Solicita peso a balanca
        /// </summary>
        private void btnSolicitarPeso_Click(object sender, EventArgs e)
        {
            try
            {
                if (bal == null) return;
                // Nothing is displayed after this call. The reading is seen by pressing Ultimo
                // Peso Lido, which shows it through UltimoPesoLido.
                bal.SolicitarPeso();
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro ao solicitar peso: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Retorna o ultimo peso lido
        /// </summary>
        private void btnUltimoPeso_Click(object sender, EventArgs e)
        {
            try
            {
                if (bal == null) return;
                // Shows the last weight the library reported, formatted the same way as Ler Peso.
                decimal peso = bal.UltimoPesoLido();
                txtPesoLido.Text = peso.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro ao obter ultimo peso: " + ex.Message, "Erro");
            }
        }
    }
}
