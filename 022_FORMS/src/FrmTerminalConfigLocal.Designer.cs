using ACBrConfig;
using System.Windows.Forms;
namespace FORMS
{
    public partial class FrmTerminalConfigLocal : global::System.Windows.Forms.Form
    {
        private void LoadConfig()
        {
            // NFe
            ACBrNFe.ConfigLer();
            ckbAtualizarXML_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "AtualizarXMLCancelado");
            ckbExibirErroSchema_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "ExibirErroSchema");
            txtFormatoAlerta_NFe.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.NFe, "FormatoAlerta");
            ACBrConfig.UIExtensions.SetSelectedValue(cmbFormaEmissao_NFe, ACBrNFe.ConfigLerValor<ACBrLib.Core.DFe.TipoEmissao>(ACBrLib.Core.ACBrSessao.NFe, "FormaEmissao"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbModeloDocumento_NFe, ACBrNFe.ConfigLerValor<ACBrLib.Core.NFe.ModeloNFe>(ACBrLib.Core.ACBrSessao.NFe, "ModeloDF"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbVersaoDF_NFe, ACBrNFe.ConfigLerValor<ACBrLib.Core.NFe.VersaoNFe>(ACBrLib.Core.ACBrSessao.NFe, "VersaoDF"));

            ckbRetirarAcentos_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "RetirarAcentos");
            ckbSalvar_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "SalvarWS");
            txtLogs_NFe.Text = Application.StartupPath + "\\Logs\\";
            txtSchemaPath_NFe.Text = Application.StartupPath + "\\Schemas\\NFe\\";

            txtIdCSC_NFe.Text = UTEIS.UteisEmpresa.IdToken;
            txtCSC_NFe.Text = UTEIS.UteisEmpresa.Token;
            cmbUfDestino_NFe.SelectedItem = UTEIS.UteisEmpresa.Estado;

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLType>(cmbSSlType_NFe, ACBrNFe.ConfigLerValor<ACBrLib.Core.DFe.SSLType>(ACBrLib.Core.ACBrSessao.NFe, "SSLType"));

            nudTimeOut_NFe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.NFe, "Timeout");

            if (UTEIS.UteisEmpresa.NFEAMBIENTE == "2")
            {
                ACBrLib.Core.DFe.TipoAmbiente tpAmb = ACBrLib.Core.DFe.TipoAmbiente.Homologacao;
                rdbHomologacao_NFe.Checked = tpAmb == ACBrLib.Core.DFe.TipoAmbiente.Homologacao;
            }
            else
            {
                ACBrLib.Core.DFe.TipoAmbiente tpAmb = ACBrLib.Core.DFe.TipoAmbiente.Producao;
                rdbProducao_NFe.Checked = tpAmb == ACBrLib.Core.DFe.TipoAmbiente.Producao;
            }

            ckbVisualizar_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "Visualizar");
            ckbSalvarSOAP_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "SalvarWS");
            ckbAjustarAut_NFe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.NFe, "AjustaAguardaConsultaRet");
            nudAguardar_NFe.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.NFe, "AguardarConsultaRet");
            nudTentativas_NFe.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.NFe, "Tentativas");
            nudIntervalos_NFe.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.NFe, "IntervaloTentativas");

            txtProxyServidor.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Servidor");
            nudProxyPorta.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Porta");
            txtProxyUsuario.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Usuario");
            txtProxySenha.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Senha");

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLCryptLib>(cmbCrypt, ACBrNFe.ConfigLerValor<ACBrLib.Core.DFe.SSLCryptLib>(ACBrLib.Core.ACBrSessao.DFe, "SSLCryptLib"));
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLHttpLib>(cmbHttp, ACBrNFe.ConfigLerValor<ACBrLib.Core.DFe.SSLHttpLib>(ACBrLib.Core.ACBrSessao.DFe, "SSLHttpLib"));
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLXmlSignLib>(cmbXmlSign, ACBrNFe.ConfigLerValor<ACBrLib.Core.DFe.SSLXmlSignLib>(ACBrLib.Core.ACBrSessao.DFe, "SSLXmlSignLib"));

            txtCertPath.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "ArquivoPFX");
            txtDadosPFX.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "DadosPFX");
            txtCertPassword.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "Senha");
            txtCertNumero.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "NumeroSerie");

            ckbSalvarArqs_nfe.Checked = true;
            ckbPastaMensal_nfe.Checked = false;
            ckbAdicionaLiteral_nfe.Checked = false;
            ckbEmissaoPathNFe_nfe.Checked = false;
            ckbSalvaPathEvento_nfe.Checked = true;
            ckbSepararPorCNPJ_nfe.Checked = true;
            ckbSepararPorModelo_nfe.Checked = true;
            txtArqNFe.Text = Application.StartupPath + "\\XML_VENDAS\\NFe\\";
            txtArqInu_nfe.Text = Application.StartupPath + "\\XML_INUT\\NFe\\";
            txtArqEvento_nfe.Text = Application.StartupPath + "\\XML_EVENTOS\\NFe\\";
            txtLogomarca_nfe.Text = POJOS.ConfigRetaguarda.caminhoLogoEmpresa;

            ctl_imprime_codigo_ean.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE, "ImprimeCodigoEan");
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.NFe.TipoRelatorioBobina>(cmbTipoDANFCe_nfe, ACBrNFe.ConfigLerValor<ACBrLib.Core.NFe.TipoRelatorioBobina>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "TipoRelatorioBobina"));
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.NFe.TipoRelatorioEvento>(cmbEventoDANFCe_nfe, ACBrNFe.ConfigLerValor<ACBrLib.Core.NFe.TipoRelatorioEvento>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "TipoRelatorioEvento"));
            nudDANFCeCopias_nfe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.DANFE, "Copias");
            cmbDANFCeImpressora_nfe.Text = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DANFE, "Impressora");
            chkNFCePreview_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE, "MostraPreview");
            chkNFCeSetup_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE, "MostraSetup");
            ACBrConfig.UIExtensions.SetSelectedValue(cmbTipoDANFCe_nfe, ACBrNFe.ConfigLerValor<ACBrLib.Core.NFe.TipoRelatorioBobina>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "TipoRelatorioBobina"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbEventoDANFCe_nfe, ACBrNFe.ConfigLerValor<ACBrLib.Core.NFe.TipoRelatorioEvento>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "TipoRelatorioEvento"));

            nudDANFCeBobina_nfe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "LarguraBobina");

            chkNFCeImprimeDescAcr_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "ImprimeDescAcrescItem");
            chkNFCeImprimeItens_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "ImprimeItens");
            chkNFCeQrCodeLateral_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "ImprimeQRCodeLateral");
            chkNFCeLogoLateral_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "ImprimeLogoLateral");
            chkNFCeImprimeUmaLinha_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "ImprimeEmUmaLinha");
            chkNFCeImprimeDuasLinhas_nfe.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "ImprimeEmDuasLinhas");

            nudNFCeMSuperior_nfe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "MargemSuperior");
            nudNFCeMInferior_nfe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "MargemInferior");
            nudNFCeMEsquerda_nfe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "MargemEsquerda");
            nudNFCeMDireita_nfe.Value = ACBrNFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.DANFE_FASTREPORT, "MargemDireita");

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo>(cbbModelo, ACBrNFe.ConfigLerValor<ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo>(ACBrLib.Core.ACBrSessao.PosPrinter, "Modelo"));
            cbbPortas.SelectedItem = ACBrNFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.PosPrinter, "Porta");
            nudColunas.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "ColunasFonteNormal");
            nudEspacos.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "EspacoEntreLinhas");
            nudBuffer.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "LinhasBuffer");
            nudLinhasPular.Value = ACBrNFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "LinhasEntreCupons");
            cbxControlePorta.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "ControlePorta");
            cbxCortarPapel.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "CortaPapel");
            cbxTraduzirTags.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "TraduzirTags");
            cbxIgnorarTags.Checked = ACBrNFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "IgnorarTags");

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.PosPrinter.PosPaginaCodigo>(cbbPaginaCodigo, ACBrNFe.ConfigLerValor<ACBrLib.Core.PosPrinter.PosPaginaCodigo>(ACBrLib.Core.ACBrSessao.PosPrinter, "PaginaDeCodigo"));

            // CTE
            ACBrCTe.ConfigLer();
            ACBrConfig.UIExtensions.SetSelectedValue(cmbVersao_cte, ACBrCTe.ConfigLerValor<ACBrLib.Core.CTe.VersaoCTe>(ACBrLib.Core.ACBrSessao.CTe, "VersaoDF"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbModeloDocumento_cte, ACBrCTe.ConfigLerValor<ACBrLib.Core.CTe.ModeloCTe>(ACBrLib.Core.ACBrSessao.CTe, "ModeloDF"));

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLCryptLib>(cmbCrypt, ACBrCTe.ConfigLerValor<ACBrLib.Core.DFe.SSLCryptLib>(ACBrLib.Core.ACBrSessao.DFe, "SSLCryptLib"));
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLHttpLib>(cmbHttp, ACBrCTe.ConfigLerValor<ACBrLib.Core.DFe.SSLHttpLib>(ACBrLib.Core.ACBrSessao.DFe, "SSLHttpLib"));
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLXmlSignLib>(cmbXmlSign, ACBrCTe.ConfigLerValor<ACBrLib.Core.DFe.SSLXmlSignLib>(ACBrLib.Core.ACBrSessao.DFe, "SSLXmlSignLib"));

            txtCertPath.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "ArquivoPFX");
            txtDadosPFX.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "DadosPFX");
            txtCertPassword.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "Senha");
            txtCertNumero.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.DFe, "NumeroSerie");

            txtSchemaPath_cte.Text = Application.StartupPath + "\\Schemas\\CTe\\";
            cmbUfDestino_cte.SelectedItem = UTEIS.UteisEmpresa.Estado;

            if (UTEIS.UteisEmpresa.tpAmb_mdfe == 2)
            {
                ACBrLib.Core.DFe.TipoAmbiente tpAmb = ACBrLib.Core.DFe.TipoAmbiente.Homologacao;
                rdbHomologacao_cte.Checked = tpAmb == ACBrLib.Core.DFe.TipoAmbiente.Homologacao;
            }
            else
            {
                ACBrLib.Core.DFe.TipoAmbiente tpAmb = ACBrLib.Core.DFe.TipoAmbiente.Producao;
                rdbProducao_cte.Checked = tpAmb == ACBrLib.Core.DFe.TipoAmbiente.Producao;
            }

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLType>(cmbSSlType_cte, ACBrCTe.ConfigLerValor<ACBrLib.Core.DFe.SSLType>(ACBrLib.Core.ACBrSessao.CTe, "SSLType"));
            nudTimeOut_cte.Value = ACBrCTe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.CTe, "Timeout");

            txtProxyServidor.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Servidor");
            nudProxyPorta.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Porta");
            txtProxyUsuario.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Usuario");
            txtProxySenha.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Senha");

            ckbSalvarArqs_cte.Checked = ACBrCTe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.CTe, "SalvarGer");
            ckbPastaMensal_cte.Checked = false;
            ckbAdicionaLiteral_cte.Checked = ACBrCTe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.CTe, "AdicionarLiteral");
            ckbEmissaoPathCTe.Checked = ACBrCTe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.CTe, "EmissaoPathCTe");
            ckbSalvaPathEvento_cte.Checked = true;
            ckbSepararPorCNPJ_cte.Checked = true;
            ckbSepararPorModelo_cte.Checked = true;
            txtArqCTe.Text = Application.StartupPath + "\\XML_VENDAS\\CTe\\";
            txtArqInu_cte.Text = Application.StartupPath + "\\XML_INUT\\CTe\\";
            txtArqEvento_cte.Text = Application.StartupPath + "\\XML_EVENTOS\\CTe";
            txtLogomarca_cte.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.CTe_FASTREPORT, "PathLogo");
            ACBrLib.Core.CTe.TipoDACTE tipo = ACBrCTe.ConfigLerValor<ACBrLib.Core.CTe.TipoDACTE>(ACBrLib.Core.ACBrSessao.CTe_FASTREPORT, "TipoDACTe");
            rdbRetrato_cte.Checked = tipo == ACBrLib.Core.CTe.TipoDACTE.Retrato;
            rdbPaisagem_cte.Checked = tipo == ACBrLib.Core.CTe.TipoDACTE.Paisagem;

            txtNome.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Nome");
            txtEmail.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Conta");
            txtUsuario.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Usuario");
            txtSenha.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Senha");
            txtHost.Text = ACBrCTe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Servidor");
            nudPorta.Value = ACBrCTe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.EMail, "Porta");
            ckbSSL.Checked = ACBrCTe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.EMail, "SSL");
            ckbTLS.Checked = ACBrCTe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.EMail, "TLS");

            // MDFE
            ACBrMDFe.ConfigLer();

            ckbExibirErroSchema_mdfe.Checked = ACBrMDFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.MDFe, "ExibirErroSchema");
            txtFormatoAlerta_mdfe.Text = ACBrMDFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.MDFe, "FormatoAlerta");
            ACBrConfig.UIExtensions.SetSelectedValue(cmbFormaEmissao_mdfe, ACBrMDFe.ConfigLerValor<ACBrLib.Core.DFe.TipoEmissao>(ACBrLib.Core.ACBrSessao.MDFe, "FormaEmissao"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbVersaoDF_mdfe, ACBrMDFe.ConfigLerValor<ACBrLib.Core.MDFe.VersaoMDFe>(ACBrLib.Core.ACBrSessao.MDFe, "VersaoDF"));

            ckbRetirarAcentos_mdfe.Checked = true;
            ckbSalvarArqs_mdfe.Checked = true;
            txtLogs_mdfe.Text = Application.StartupPath + "\\Logs\\";
            txtSchemaPath_mdfe.Text = Application.StartupPath + "\\Schemas\\MDFe\\";

            cmbUfDestino_mdfe.SelectedItem = UTEIS.UteisEmpresa.Estado;
            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.DFe.SSLType>(cmbSSlType_mdfe, ACBrMDFe.ConfigLerValor<ACBrLib.Core.DFe.SSLType>(ACBrLib.Core.ACBrSessao.MDFe, "SSLType"));

            nudTimeOut_mdfe.Value = ACBrMDFe.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.MDFe, "Timeout");

            if (UTEIS.UteisEmpresa.tpAmb_mdfe == 2)
            {
                ACBrLib.Core.DFe.TipoAmbiente tpAmb = ACBrLib.Core.DFe.TipoAmbiente.Homologacao;
                rdbHomologacao_mdfe.Checked = tpAmb == ACBrLib.Core.DFe.TipoAmbiente.Homologacao;
            }
            else
            {
                ACBrLib.Core.DFe.TipoAmbiente tpAmb = ACBrLib.Core.DFe.TipoAmbiente.Producao;
                rdbProducao_mdfe.Checked = tpAmb == ACBrLib.Core.DFe.TipoAmbiente.Producao;
            }

            ckbVisualizar_mdfe.Checked = ACBrMDFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.MDFe, "Visualizar");
            ckbSalvarSOAP_mdfe.Checked = ACBrMDFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.MDFe, "SalvarWS");
            ckbAjustarAut_mdfe.Checked = ACBrMDFe.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.MDFe, "AjustaAguardaConsultaRet");
            nudAguardar_mdfe.Value = ACBrMDFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.MDFe, "AguardarConsultaRet");
            nudTentativas_mdfe.Value = ACBrMDFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.MDFe, "Tentativas");
            nudIntervalos_mdfe.Value = ACBrMDFe.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.MDFe, "IntervaloTentativas");

            txtProxyServidor.Text = ACBrMDFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Servidor");
            nudProxyPorta.Text = ACBrMDFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Porta");
            txtProxyUsuario.Text = ACBrMDFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Usuario");
            txtProxySenha.Text = ACBrMDFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Proxy, "Senha");

            ckbSalvarArqs_mdfe.Checked = true;
            ckbPastaMensal_mdfe.Checked = false;
            ckbAdicionaLiteral_mdfe.Checked = false;
            ckbEmissaoPathNFe_mdfe.Checked = false;
            ckbSalvaPathEvento_mdfe.Checked = true;
            ckbSepararPorCNPJ_mdfe.Checked = true;
            ckbSepararPorModelo_mdfe.Checked = true;
            txtArqMDFe.Text = Application.StartupPath + "\\XML_VENDAS\\MDFe\\";
            txtArqEvento_mdfe.Text = Application.StartupPath + "\\XML_EVENTOS\\MDFe\\";
            txtLogomarca_mdfe.Text = ACBrMDFe.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.MDFe_FASTREPORT, "PathLogo");
            ACBrLib.Core.MDFe.TipoDAMDFe tipoMDFe = ACBrMDFe.ConfigLerValor<ACBrLib.Core.MDFe.TipoDAMDFe>(ACBrLib.Core.ACBrSessao.MDFe_FASTREPORT, "TipoDAMDFe");
            rdbRetrato_mdfe.Checked = tipoMDFe == ACBrLib.Core.MDFe.TipoDAMDFe.Retrato;
            rdbPaisagem_mdfe.Checked = tipoMDFe == ACBrLib.Core.MDFe.TipoDAMDFe.Paisagem;

            //Impressora 
            ACBrPosPrinter.ConfigLer();

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo>(cbbModelo, ACBrPosPrinter.ConfigLerValor<ACBrLib.Core.PosPrinter.ACBrPosPrinterModelo>(ACBrLib.Core.ACBrSessao.PosPrinter, "Modelo"));
            cbbPortas.SelectedItem = ACBrPosPrinter.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.PosPrinter, "Porta");
            nudColunas.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "ColunasFonteNormal");
            nudEspacos.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "EspacoEntreLinhas");
            nudBuffer.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "LinhasBuffer");
            nudLinhasPular.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinter, "LinhasEntreCupons");
            cbxControlePorta.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "ControlePorta");
            cbxCortarPapel.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "CortaPapel");
            cbxTraduzirTags.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "TraduzirTags");
            cbxIgnorarTags.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinter, "IgnorarTags");
            txtArqLog.Text = ACBrPosPrinter.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.PosPrinter, "ArqLog");

            ACBrConfig.UIExtensions.SetSelectedValue<ACBrLib.Core.PosPrinter.PosPaginaCodigo>(cbbPaginaCodigo, ACBrPosPrinter.ConfigLerValor<ACBrLib.Core.PosPrinter.PosPaginaCodigo>(ACBrLib.Core.ACBrSessao.PosPrinter, "PaginaDeCodigo"));

            nudCodbarLargura.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterCodBar, "LarguraLinha");
            nudCodbarAltura.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterCodBar, "Altura");
            cbxCodbarExibeNumeros.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinterCodBar, "MostrarCodigo");
            nudQRTipo.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterQRCode, "Tipo");
            nudQRLargura.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterQRCode, "LarguraModulo");
            nudQRErrorLevel.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterQRCode, "ErrorLevel");
            nudLogoKC1.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterLogo, "KeyCode1");
            nudLogoKC2.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterLogo, "KeyCode2");
            nudLogoFatorX.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterLogo, "FatorX");
            nudLogoFatorY.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterLogo, "FatorY");
            nudGVON.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.GavetaSinalVonchido, "TempoON");
            nudGVOFF.Value = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.GavetaSinalVonchido, "TempoOFF");
            cbxGVInvertido.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.GavetaSinalVonchido, "SinalInvertido");
            cmbPosBaud.SelectedItem = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "Baud");
            cmbPosDatabits.SelectedItem = ACBrPosPrinter.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "Data");
            cmbPosParity.SelectedItem = ACBrPosPrinter.ConfigLerValor<ACBrLib.Core.Serial.SerialParity>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "Parity");
            cmbPosStopbits.SelectedItem = ACBrPosPrinter.ConfigLerValor<ACBrLib.Core.Serial.SerialStopBytes>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "Stop");
            cmbPosHandshaking.SelectedItem = ACBrPosPrinter.ConfigLerValor<ACBrLib.Core.Serial.SerialHandShake>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "HandShake");
            nudPosMaxBand.Value = ACBrPosPrinter.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "MaxBandwidth");
            nudPosBytesCount.Value = ACBrPosPrinter.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "SendBytesCount");
            nudPosIntervalo.Value = ACBrPosPrinter.ConfigLerValor<decimal>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "SendBytesInterval");
            chkPosSoftFlow.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "SoftFlow");
            chkPosHardFlow.Checked = ACBrPosPrinter.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.PosPrinterSerial, "HardFlow");

            // BOLETO
            boleto.ConfigLer();

            ACBrConfig.UIExtensions.SetSelectedValue(cmbModeloImpressao, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrBolLayOut>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "Layout"));
            chkPreview.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "MostrarPreview");
            chkProgresso.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "MostrarProgresso");
            chkSetup.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "MostrarSetup");
            txtNomeArquivo.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "NomeArquivo");
            nudCopias.Value = boleto.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "NumeroCopias");
            cmbImpressora.SelectedItem = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.BoletoBancoFCFortesConfig, "PrinterName");
            txtDirLogo.Text = Application.StartupPath + "\\LogosBoletos\\Colorido\\";

            //Configuração do Banco
            ACBrConfig.UIExtensions.SetSelectedValue(cmbBanco, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrTipoCobranca>(ACBrLib.Core.ACBrSessao.Boleto, "TipoCobranca"));
            txtAgencia.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "Agencia");
            txtDigAgencia.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "AgenciaDigito");
            txtDigAgencia.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "AgenciaDigito");
            txtConta.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "Conta");
            txtDigConta.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "ContaDigito");
            txtCodTransmissao.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "CodigoTransmissao");
            txtConvenio.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "Convenio");
            txtModalidade.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "Modalidade");
            txtCodCedente.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "CodigoCedente");
            ACBrConfig.UIExtensions.SetSelectedValue(cmbRespEmissao, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrResponEmissao>(ACBrLib.Core.ACBrSessao.Cedente, "ResponEmissao"));

            //CONFIGURAÇÃO DO CEDENTE
            txtBairro.Text = UTEIS.UteisEmpresa.Bairro;
            txtCEP.Text = UTEIS.UteisEmpresa.Cep;
            txtCidade.Text = UTEIS.UteisEmpresa.Cidade;
            txtCNPJCPF.Text = UTEIS.UteisEmpresa.Cnpj;
            txtComplemento.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Cedente, "Complemento");
            txtLogradouro.Text = UTEIS.UteisEmpresa.Logradouro;
            txtNomeRes.Text = UTEIS.UteisEmpresa.RazaoSocial;
            txtNumeroRes.Text = UTEIS.UteisEmpresa.Numero;
            txtTelefone.Text = UTEIS.UteisEmpresa.Telefone;
            cmbUF.SelectedItem = UTEIS.UteisEmpresa.Estado;
            ACBrConfig.UIExtensions.SetSelectedValue(cmbTipoCarteira, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrTipoCarteira>(ACBrLib.Core.ACBrSessao.Cedente, "TipoCarteira"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbTipoDocumento, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrTipoDocumento>(ACBrLib.Core.ACBrSessao.Cedente, "TipoDocumento"));
            ACBrConfig.UIExtensions.SetSelectedValue(cmbTipoInscricao, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrPessoa>(ACBrLib.Core.ACBrSessao.Cedente, "TipoInscricao"));

            //CONFIGURAÇÃO DE ARQUUIVOS CNAB
            txtDirRemessa.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Arquivos, "DirArqRemessa");
            txtDirRetorno.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Arquivos, "DirArqRetorno");
            ACBrConfig.UIExtensions.SetSelectedValue(cmbLayoutCNAB, boleto.ConfigLerValor<ACBrLib.Core.Boleto.ACBrLayoutRemessa>(ACBrLib.Core.ACBrSessao.Arquivos, "LayoutRemessa"));
            txtNomeRemessa.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Arquivos, "NomeArqRemessa");
            txtNomeRetorno.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.Arquivos, "NomeArqRetorno");
            ckbCedenteRetorno.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.Arquivos, "LeCedenteRetorno");
            ctl_remove_acentos.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.Arquivos, "RemoveAcentosArqRemessa");

            //Configuração Email
            txtNome.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Nome");
            txtEmail.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Conta");
            txtUsuario.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Usuario");
            txtSenha.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Senha");
            txtHost.Text = boleto.ConfigLerValor<string>(ACBrLib.Core.ACBrSessao.EMail, "Servidor");
            nudPorta.Value = boleto.ConfigLerValor<int>(ACBrLib.Core.ACBrSessao.EMail, "Porta");
            ckbSSL.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.EMail, "SSL");
            ckbTLS.Checked = boleto.ConfigLerValor<bool>(ACBrLib.Core.ACBrSessao.EMail, "TLS");
        }
    }
}
