/*
 * Copies the settings entered on this form into five ACBr library configurations, written in this
 * order: CT-e, MDF-e, POS printer, NF-e and boleto. SalvarConfig does the whole save while a wait
 * splash is shown. For each library it writes one key at a time with ConfigGravarValor(session,
 * key, value), then calls that library's ConfigGravar before moving on to the next. The
 * certificate, SSL library, proxy and e-mail controls are shared, so the same control values are
 * written into several libraries' sessions. The splash is closed in a finally block, and any
 * exception from a library call goes on to the caller.
 */
using ACBrConfig;
using ACBrLib.Core;
using ACBrLib.Core.Boleto;
using ACBrLib.Core.CTe;
using ACBrLib.Core.DFe;
using ACBrLib.Core.MDFe;
using ACBrLib.Core.NFe;
using ACBrLib.Core.PosPrinter;
using DAO;
using FORMSPADRAO;
using FORMSPADRAO.Config.DFe;
using System.Windows.Forms;
using UTEIS;
using TMessageBox = ACBrConfig.TMessageBox;

namespace FORMS {
    public partial class FrmTerminalConfigLocal : Form {
        #region METODOS

        /// <summary>
        /// Runs on the calling thread and checks no value first, so each library gets values
        /// exactly as the controls hold them. Each library is committed right after its own block,
        /// so a failure part-way keeps the earlier saves and skips the later ones. For example, an
        /// exception in the NF-e block leaves CT-e, MDF-e and POS printer saved but never reaches
        /// boleto.
        /// </summary>
        private void SalvarConfig() {
            // The splash is shown before the try, so the finally below closes it on every path
            // that gets past this call; if Show itself throws, that finally is never entered.
            ACBrConfig.SplashScreenManager.Show<FrmWait>(false);
            // The caption is set after Show, so it can only be set once the splash exists; the
            // user reads it while the writes below run.
            ACBrConfig.SplashScreenManager.Default.ShowInfo(SplashInfo.WaitCaption, "Salvando...");
            // There is no catch here: an exception from any ConfigGravarValor or ConfigGravar call
            // leaves the method once the finally has closed the splash.
            try {

                #region CTE

                #region CONFIGURAÇÕES

                // Version and model are written as typed enum values, read through
                // UIExtensions.GetSelectedValue, not as the combo text; the generic argument names
                // the enum type used for each key.
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "VersaoDF", UIExtensions.GetSelectedValue<VersaoCTe>(cmbVersao_cte));
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "ModeloDF", UIExtensions.GetSelectedValue<ModeloCTe>(cmbModeloDocumento_cte));
                // The SSL library choices, certificate path, PFX data, password and serial number
                // go into the DFe session. The MDF-e and NF-e blocks write the same controls into
                // their own libraries, so a new certificate field must be added in all three
                // places to keep them in step.
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "SSLCryptLib", UIExtensions.GetSelectedValue<SSLCryptLib>(cmbCrypt));
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "SSLHttpLib", UIExtensions.GetSelectedValue<SSLHttpLib>(cmbHttp));
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "SSLXmlSignLib", UIExtensions.GetSelectedValue<SSLXmlSignLib>(cmbXmlSign));
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "ArquivoPFX", txtCertPath.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "DadosPFX", txtDadosPFX.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "Senha", txtCertPassword.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "NumeroSerie", txtCertNumero.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "PathSchemas", txtSchemaPath_cte.Text);
                // UF goes into the DFe session from the displayed Text of the CT-e UF combo, not
                // from a selected value; the MDF-e and NF-e blocks each read their own UF combo.
                ACBrCTe.ConfigGravarValor(ACBrSessao.DFe, "UF", cmbUfDestino_cte.Text);
                // The environment depends only on the homologation radio button: when it is
                // unchecked, including when no radio in the group is checked, Producao is written.
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "Ambiente", rdbHomologacao_cte.Checked ? TipoAmbiente.Homologacao : TipoAmbiente.Producao);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "SSLType", UIExtensions.GetSelectedValue<SSLType>(cmbSSlType_cte));
                // Timeout is passed as the control's displayed Text string, not its numeric Value.
                // A control that shows decimal places would therefore pass text such as 30.00 or
                // 30,00, depending on culture.
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "Timeout", nudTimeOut_cte.Text);
                // The proxy server, port, user and password come from one set of controls and are
                // repeated in the MDF-e and NF-e blocks, so the three libraries receive the same
                // values.
                ACBrCTe.ConfigGravarValor(ACBrSessao.Proxy, "Servidor", txtProxyServidor.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.Proxy, "Porta", nudProxyPorta.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.Proxy, "Usuario", txtProxyUsuario.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.Proxy, "Senha", txtProxySenha.Text);
                // From here to PathEvento the values come from CT-e-only controls. Each check box
                // is written as a bool and each path as the raw text box string, so an empty box
                // saves an empty path.
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "SalvarGer", ckbSalvarArqs_cte.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "SepararPorMes", ckbPastaMensal_cte.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "AdicionarLiteral", ckbAdicionaLiteral_cte.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "EmissaoPathCTe", ckbEmissaoPathCTe.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "SalvarArq", ckbSalvaPathEvento_cte.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "SepararPorCNPJ", ckbSepararPorCNPJ_cte.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "SepararPorModelo", ckbSepararPorModelo_cte.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "PathCTe", txtArqCTe.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "PathInu", txtArqInu_cte.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.CTe, "PathEvento", txtArqEvento_cte.Text);
                // DACTE
                ACBrCTe.ConfigGravarValor(ACBrSessao.DACTE, "PathLogo", txtLogomarca_cte.Text);
                // Orientation follows the same two-way rule as Ambiente: Retrato only when its
                // radio is checked, otherwise Paisagem.
                ACBrCTe.ConfigGravarValor(ACBrSessao.DACTE, "TipoDACTe", rdbRetrato_cte.Checked ? TipoDACTE.Retrato : TipoDACTE.Paisagem);
                // These eight e-mail keys, Nome through TLS, are repeated unchanged in the MDF-e,
                // NF-e and boleto blocks, so an SMTP change on the form reaches all four of those
                // libraries. Porta is taken from the Text of nudPorta.
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "Nome", txtNome.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "Conta", txtEmail.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "Usuario", txtUsuario.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "Senha", txtSenha.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "Servidor", txtHost.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "Porta", nudPorta.Text);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "SSL", ckbSSL.Checked);
                ACBrCTe.ConfigGravarValor(ACBrSessao.EMail, "TLS", ckbTLS.Checked);

                #endregion CONFIGURAÇÕES

                // Commits the CT-e values set above in one call; if it throws, none of the later
                // libraries are written during this save.
                ACBrCTe.ConfigGravar("");
                #endregion CTE

                #region MDFE

                // The MDF-e block runs in this order: library options, then the shared DFe, proxy
                // and certificate values, then file paths, DAMDFE and e-mail, and finally its own
                // ConfigGravar.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "ExibirErroSchema", ckbExibirErroSchema_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "FormatoAlerta", txtFormatoAlerta_mdfe.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "FormaEmissao", UIExtensions.GetSelectedValue<TipoEmissao>(cmbFormaEmissao_mdfe));
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "VersaoDF", UIExtensions.GetSelectedValue<VersaoMDFe>(cmbVersaoDF_mdfe));
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "RetirarAcentos", ckbRetirarAcentos_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SalvarWS", ckbSalvarArqs_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "PathSalvar", txtLogs_mdfe.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "PathSchemas", txtSchemaPath_mdfe.Text);
                // As in the CT-e block, UF goes into the DFe session, here taken from the text of
                // the MDF-e UF combo.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "UF", cmbUfDestino_mdfe.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SSLType", UIExtensions.GetSelectedValue<SSLType>(cmbSSlType_mdfe));
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "Timeout", nudTimeOut_mdfe.Text);
                // Homologacao only when the MDF-e homologation radio is checked; in every other
                // case Producao.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "Ambiente", rdbHomologacao_mdfe.Checked ? TipoAmbiente.Homologacao : TipoAmbiente.Producao);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "Visualizar", ckbVisualizar_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SalvarWS", ckbSalvarSOAP_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "AjustaAguardaConsultaRet", ckbAjustarAut_mdfe.Checked);
                // The three retry values are cast from the decimal Value to int, which drops any
                // fraction toward zero, so 2.9 becomes 2. Each NumericUpDown's Minimum and Maximum
                // bound what reaches the library.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "AguardarConsultaRet", (int)nudAguardar_mdfe.Value);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "Tentativas", (int)nudTentativas_mdfe.Value);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "IntervaloTentativas", (int)nudIntervalos_mdfe.Value);
                // Same proxy controls as the CT-e block, so both libraries hold matching proxy
                // settings after a save.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.Proxy, "Servidor", txtProxyServidor.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.Proxy, "Porta", nudProxyPorta.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.Proxy, "Usuario", txtProxyUsuario.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.Proxy, "Senha", txtProxySenha.Text);
                // The shared SSL and certificate controls are written again, this time through the
                // MDF-e library, so its DFe session matches the one written for CT-e.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "SSLCryptLib", UIExtensions.GetSelectedValue<SSLCryptLib>(cmbCrypt));
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "SSLHttpLib", UIExtensions.GetSelectedValue<SSLHttpLib>(cmbHttp));
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "SSLXmlSignLib", UIExtensions.GetSelectedValue<SSLXmlSignLib>(cmbXmlSign));
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "ArquivoPFX", txtCertPath.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "DadosPFX", txtDadosPFX.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "Senha", txtCertPassword.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DFe, "NumeroSerie", txtCertNumero.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SalvarGer", ckbSalvarArqs_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SepararPorMes", ckbPastaMensal_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "AdicionarLiteral", ckbAdicionaLiteral_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "EmissaoPathMDFe", ckbEmissaoPathNFe_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SalvarArq", ckbSalvaPathEvento_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SepararPorCNPJ", ckbSepararPorCNPJ_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "SepararPorModelo", ckbSepararPorModelo_mdfe.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "PathMDFe", txtArqMDFe.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.MDFe, "PathEvento", txtArqEvento_mdfe.Text);
                // DAMDFE
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DAMDFE, "PathLogo", txtLogomarca_mdfe.Text);
                // The DAMDFE layout follows the same two-way rule: Paisagem whenever the portrait
                // radio is unchecked.
                ACBrMDFe.ConfigGravarValor(ACBrSessao.DAMDFE, "TipoDAMDFe", rdbRetrato_mdfe.Checked ? TipoDAMDFe.Retrato : TipoDAMDFe.Paisagem);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "Nome", txtNome.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "Conta", txtEmail.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "Usuario", txtUsuario.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "Senha", txtSenha.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "Servidor", txtHost.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "Porta", nudPorta.Text);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "SSL", ckbSSL.Checked);
                ACBrMDFe.ConfigGravarValor(ACBrSessao.EMail, "TLS", ckbTLS.Checked);

                // Commits the MDF-e values. CT-e is already committed at this point, so a failure
                // here leaves CT-e saved and the remaining three libraries unsaved.
                ACBrMDFe.ConfigGravar("");
                #endregion MDFE

                #region POSPRINTER
                // The Sistema name and the Emissor website are fixed literals, not form values, so
                // each save writes the same text again.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.Sistema, "Nome", "Empresa Exemplo");
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.Emissor, "WebSite", "www.empresa-exemplo.example");
                // Model and code page are enum values from their combos. The port is the combo's
                // Text, so whatever text the combo shows is saved.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "Modelo", UIExtensions.GetSelectedValue<ACBrPosPrinterModelo>(cbbModelo));
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "Porta", cbbPortas.Text);
                // Columns, line spacing, buffer lines and lines between receipts are cast to int
                // from the NumericUpDown controls, which truncates any fraction.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "ColunasFonteNormal", (int)nudColunas.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "EspacoEntreLinhas", (int)nudEspacos.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "LinhasBuffer", (int)nudBuffer.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "LinhasEntreCupons", (int)nudLinhasPular.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "ControlePorta", cbxControlePorta.Checked);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "CortaPapel", cbxCortarPapel.Checked);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "TraduzirTags", cbxTraduzirTags.Checked);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "IgnorarTags", cbxIgnorarTags.Checked);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "ArqLog", txtArqLog.Text);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinter, "PaginaDeCodigo", UIExtensions.GetSelectedValue<PosPaginaCodigo>(cbbPaginaCodigo));
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterBarCode, "LarguraLinha", (int)nudCodbarLargura.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterBarCode, "Altura", (int)nudCodbarAltura.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterBarCode, "MostrarCodigo", cbxCodbarExibeNumeros.Checked);
                // QR code type, module width and error level are passed as the raw numbers in the
                // controls, not as enum values, bounded only by each control's Minimum and
                // Maximum.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterQrCode, "Tipo", (int)nudQRTipo.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterQrCode, "LarguraModulo", (int)nudQRLargura.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterQrCode, "ErrorLevel", (int)nudQRErrorLevel.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterLogo, "KeyCode1", (int)nudLogoKC1.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterLogo, "KeyCode2", (int)nudLogoKC2.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterLogo, "FatorX", (int)nudLogoFatorX.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterLogo, "FatorY", (int)nudLogoFatorY.Value);
                // The drawer timings and inverted-signal flag, like the barcode, QR and logo
                // settings above, are written only to the POS printer library; the NF-e block
                // copies only the core PosPrinter keys.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterGaveta, "TempoON", (int)nudGVON.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterGaveta, "TempoOFF", (int)nudGVOFF.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterGaveta, "SinalInvertido", cbxGVInvertido.Checked);
                // The serial settings pass each combo's SelectedItem object as it is, so the
                // library receives whatever item type the combo holds. When nothing is selected,
                // SelectedItem is null and that null is passed on.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "Baud", cmbPosBaud.SelectedItem);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "Data", cmbPosDatabits.SelectedItem);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "Parity", cmbPosParity.SelectedItem);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "Stop", cmbPosStopbits.SelectedItem);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "HandShake", cmbPosHandshaking.SelectedItem);
                // Unlike the other numeric settings in this block, these three pass the decimal
                // Value with no int cast.
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "MaxBandwidth", nudPosMaxBand.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "SendBytesCount", nudPosBytesCount.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "SendBytesInterval", nudPosIntervalo.Value);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "SoftFlow", chkPosSoftFlow.Checked);
                ACBrPosPrinter.ConfigGravarValor(ACBrSessao.PosPrinterArqSerial, "HardFlow", chkPosHardFlow.Checked);
                // Commits the POS printer configuration. The NF-e block below writes a subset of
                // the same keys into the NF-e library, which is committed separately.
                ACBrPosPrinter.ConfigGravar("");
                #endregion POSPRINTER

                #region NFE
                // The NF-e block also covers the NFCe, DANFE and DANFCE sessions, so besides the
                // NF-e options it repeats part of the POS printer configuration inside the NF-e
                // library.
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "AtualizarXMLCancelado", ckbAtualizarXML_NFe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "ExibirErroSchema", ckbExibirErroSchema_NFe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "FormatoAlerta", txtFormatoAlerta_NFe.Text);

                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "FormaEmissao", UIExtensions.GetSelectedValue<TipoEmissao>(cmbFormaEmissao_NFe));
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "ModeloDF", UIExtensions.GetSelectedValue<ModeloNFe>(cmbModeloDocumento_NFe));
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "VersaoDF", UIExtensions.GetSelectedValue<VersaoNFe>(cmbVersaoDF_NFe));
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "RetirarAcentos", ckbRetirarAcentos_NFe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SalvarWS", ckbSalvar_NFe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "PathSalvar", txtLogs_NFe.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "PathSchemas", txtSchemaPath_NFe.Text);
                // IdCSC and CSC are written from plain text boxes with no trimming, so any leading
                // or trailing spaces are stored as well.
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "IdCSC", txtIdCSC_NFe.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "CSC", txtCSC_NFe.Text);
                // UF is read from the NF-e UF combo's text and stored in the NF-e library's DFe
                // session.
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "UF", cmbUfDestino_NFe.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SSLType", UIExtensions.GetSelectedValue<SSLType>(cmbSSlType_NFe));
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "Timeout", nudTimeOut_NFe.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "Ambiente", rdbHomologacao_NFe.Checked ? TipoAmbiente.Homologacao : TipoAmbiente.Producao);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "Visualizar", ckbVisualizar_NFe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SalvarWS", ckbSalvarSOAP_NFe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "AjustaAguardaConsultaRet", ckbAjustarAut_NFe.Checked);
                // Same int truncation as the MDF-e retry values.
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "AguardarConsultaRet", (int)nudAguardar_NFe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "Tentativas", (int)nudTentativas_NFe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "IntervaloTentativas", (int)nudIntervalos_NFe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.Proxy, "Servidor", txtProxyServidor.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.Proxy, "Porta", nudProxyPorta.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.Proxy, "Usuario", txtProxyUsuario.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.Proxy, "Senha", txtProxySenha.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "SSLCryptLib", UIExtensions.GetSelectedValue<SSLCryptLib>(cmbCrypt));
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "SSLHttpLib", UIExtensions.GetSelectedValue<SSLHttpLib>(cmbHttp));
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "SSLXmlSignLib", UIExtensions.GetSelectedValue<SSLXmlSignLib>(cmbXmlSign));
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "ArquivoPFX", txtCertPath.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "DadosPFX", txtDadosPFX.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "Senha", txtCertPassword.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DFe, "NumeroSerie", txtCertNumero.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SalvarGer", ckbSalvarArqs_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SepararPorMes", ckbPastaMensal_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "AdicionarLiteral", ckbAdicionaLiteral_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "EmissaoPathNFe", ckbEmissaoPathNFe_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SalvarArq", ckbSalvaPathEvento_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SepararPorCNPJ", ckbSepararPorCNPJ_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "SepararPorModelo", ckbSepararPorModelo_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "PathNFe", txtArqNFe.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "PathInu", txtArqInu_nfe.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFe, "PathEvento", txtArqEvento_nfe.Text);
                // DANFE
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "PathLogo", txtLogomarca_nfe.Text);
                // One check box, ctl_imprime_codigo_ean, feeds both the DANFE ImprimeCodigoEan key
                // and the NFCe ExibeEAN key, so this form cannot give the two different values.
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "ImprimeCodigoEan", ctl_imprime_codigo_ean.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.NFCe, "ExibeEAN", ctl_imprime_codigo_ean.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "Impressora", cmbDANFCeImpressora_nfe.Text);
                // Copias passes the decimal Value directly, while the DANFCE width and margins
                // below are cast to int.
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "Copias", nudDANFCeCopias_nfe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "MostraPreview", chkNFCePreview_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "MostraSetup", chkNFCeSetup_nfe.Checked);
                // MostraStatus is a fixed false tied to no control, so each save sets it back to
                // false.
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "MostraStatus", false);
                // DANFCE
                ACBrNFe.ConfigGravarValor(ACBrSessao.Sistema, "Nome", "Empresa Exemplo");
                // The DANFCE receipt and event report types are enum values taken from their
                // combos.
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "TipoRelatorioBobina", UIExtensions.GetSelectedValue<TipoRelatorioBobina>(cmbTipoDANFCe_nfe));
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "TipoRelatorioEvento", UIExtensions.GetSelectedValue<TipoRelatorioEvento>(cmbEventoDANFCe_nfe));
                // Roll width and the four margins are cast to int, so a fraction in a control is
                // truncated; 80.6 is saved as 80.
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "LarguraBobina", (int)nudDANFCeBobina_nfe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "ImprimeDescAcrescItem", chkNFCeImprimeDescAcr_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "ImprimeItens", chkNFCeImprimeItens_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "ImprimeQRCodeLateral", chkNFCeQrCodeLateral_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "ImprimeLogoLateral", chkNFCeLogoLateral_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "ImprimeEmUmaLinha", chkNFCeImprimeUmaLinha_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "ImprimeEmDuasLinhas", chkNFCeImprimeDuasLinhas_nfe.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "MargemSuperior", (int)nudNFCeMSuperior_nfe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "MargemInferior", (int)nudNFCeMInferior_nfe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "MargemEsquerda", (int)nudNFCeMEsquerda_nfe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFCE, "MargemDireita", (int)nudNFCeMDireita_nfe.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.DANFE, "ImprimeCodigoEan", ctl_imprime_codigo_ean.Checked);
                // These PosPrinter keys repeat values already saved to the POS printer library, so
                // the NF-e library's PosPrinter session holds the same model, port, columns,
                // spacing, tag handling and code page. ArqLog and the barcode, QR, logo, drawer
                // and serial sections are not repeated here.
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "Modelo", UIExtensions.GetSelectedValue<ACBrPosPrinterModelo>(cbbModelo));
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "Porta", cbbPortas.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "ColunasFonteNormal", (int)nudColunas.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "EspacoEntreLinhas", (int)nudEspacos.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "LinhasBuffer", (int)nudBuffer.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "LinhasEntreCupons", (int)nudLinhasPular.Value);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "ControlePorta", cbxControlePorta.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "CortaPapel", cbxCortarPapel.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "TraduzirTags", cbxTraduzirTags.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "IgnorarTags", cbxIgnorarTags.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.PosPrinter, "PaginaDeCodigo", UIExtensions.GetSelectedValue<PosPaginaCodigo>(cbbPaginaCodigo));
                // The same e-mail values as the CT-e and MDF-e blocks.
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "Nome", txtNome.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "Conta", txtEmail.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "Usuario", txtUsuario.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "Senha", txtSenha.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "Servidor", txtHost.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "Porta", nudPorta.Text);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "SSL", ckbSSL.Checked);
                ACBrNFe.ConfigGravarValor(ACBrSessao.EMail, "TLS", ckbTLS.Checked);

                // Commits the NF-e values, including the copied POS printer keys and the e-mail
                // keys.
                ACBrNFe.ConfigGravar("");
                #endregion NFE

                #region BOLETO

                #region CONFIGURAÇÕES
                // The boleto block goes through boleto but keeps the same set-then-commit pattern,
                // with print, bank, Cedente, file and e-mail sections in turn.
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "Layout", UIExtensions.GetSelectedValue<ACBrBolLayOut>(cmbModeloImpressao));
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "MostrarPreview", chkPreview.Checked);
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "MostrarProgresso", chkProgresso.Checked);
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "MostrarSetup", chkSetup.Checked);
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "NomeArquivo", txtNomeArquivo.Text);
                // NumeroCopias is saved from the numeric control's Text, whereas the NF-e Copias
                // key passes the decimal Value.
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "NumeroCopias", nudCopias.Text);
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "PrinterName", cmbImpressora.Text);
                boleto.ConfigGravarValor(ACBrSessao.Boleto, "DirLogo", txtDirLogo.Text);
                // Bank, wallet type and document type are enum values. TipoCobranca is stored in
                // the Banco session, while the account data below goes under Cedente.
                boleto.ConfigGravarValor(ACBrSessao.Banco, "TipoCobranca", UIExtensions.GetSelectedValue<ACBrTipoCobranca>(cmbBanco));
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "TipoCarteira", UIExtensions.GetSelectedValue<ACBrTipoCarteira>(cmbTipoCarteira));
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "TipoDocumento", UIExtensions.GetSelectedValue<ACBrTipoDocumento>(cmbTipoDocumento));
                // TipoInscricao depends on the company CNPJ from UteisEmpresa, not on the form. A
                // value shorter than 14 characters, such as an 11-character one, forces 0 whatever
                // cmbTipoInscricao shows; 14 or more characters uses the combo. Length counts
                // every character, separators included. A null Cnpj makes .Length throw, ending
                // the save with CT-e, MDF-e, POS printer and NF-e already committed.
                if (UteisEmpresa.Cnpj.Length < 14) {
                    boleto.ConfigGravarValor(ACBrSessao.Cedente, "TipoInscricao", 0);
                }
                else {
                    boleto.ConfigGravarValor(ACBrSessao.Cedente, "TipoInscricao", UIExtensions.GetSelectedValue<ACBrPessoa>(cmbTipoInscricao));
                }
                // Agency, account, their check digits and the bank codes are saved as raw text, so
                // leading zeros the user typed are kept.
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Agencia", txtAgencia.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "AgenciaDigito", txtDigAgencia.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Conta", txtConta.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "ContaDigito", txtDigConta.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "CodigoTransmissao", txtCodTransmissao.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Convenio", txtConvenio.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Modalidade", txtModalidade.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "CodigoCedente", txtCodCedente.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "ResponEmissao", UIExtensions.GetSelectedValue<ACBrResponEmissao>(cmbRespEmissao));
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Bairro", txtBairro.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "CEP", txtCEP.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Cidade", txtCidade.Text);
                // CNPJCPF comes from txtCNPJCPF, a different source from the UteisEmpresa.Cnpj
                // value tested above.
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "CNPJCPF", txtCNPJCPF.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Complemento", txtComplemento.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Logradouro", txtLogradouro.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Nome", txtNomeRes.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "NumeroRes", txtNumeroRes.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "Telefone", txtTelefone.Text);
                boleto.ConfigGravarValor(ACBrSessao.Cedente, "UF", cmbUF.Text);
                // Remittance and return directories and file names are raw text; LayoutRemessa is
                // an enum value from cmbLayoutCNAB.
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "DirArqRemessa", txtDirRemessa.Text);
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "DirArqRetorno", txtDirRetorno.Text);
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "LayoutRemessa", UIExtensions.GetSelectedValue<ACBrLayoutRemessa>(cmbLayoutCNAB));
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "NomeArqRemessa", txtNomeRemessa.Text);
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "NomeArqRetorno", txtNomeRetorno.Text);
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "LeCedenteRetorno", ckbCedenteRetorno.Checked);
                boleto.ConfigGravarValor(ACBrSessao.Arquivos, "RemoveAcentosArqRemessa", ctl_remove_acentos.Checked);
                // The e-mail keys are written a fourth time, here into the boleto configuration.
                boleto.ConfigGravarValor(ACBrSessao.EMail, "Nome", txtNome.Text);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "Conta", txtEmail.Text);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "Usuario", txtUsuario.Text);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "Senha", txtSenha.Text);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "Servidor", txtHost.Text);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "Porta", nudPorta.Text);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "SSL", ckbSSL.Checked);
                boleto.ConfigGravarValor(ACBrSessao.EMail, "TLS", ckbTLS.Checked);
                #endregion CONFIGURAÇÕES

                // Commits the boleto configuration, the last library in the sequence.
                boleto.ConfigGravar("");
                #endregion BOLETO
                // Processes pending window messages so queued repaints and input are handled
                // before the splash closes; any event handler that runs here executes in the
                // middle of SalvarConfig.
                Application.DoEvents();
            }
            finally {
                // Closed in finally, so the wait screen goes away whether the save finishes or an
                // exception is on its way out.
                ACBrConfig.SplashScreenManager.Close(false);
            }
        }

        #endregion METODOS
    }
}
