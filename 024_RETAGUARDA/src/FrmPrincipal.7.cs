/*
 * Menu and toolbar click handlers of the main MDI window, each checking access to one screen or
 * report before opening it. Most handlers follow one sequence. They call Permissoes with a key
 * kind ("C" with a form name, or "R" with a report area), that name, ConfigRetaguarda.IdLogin and
 * "R". On a false result they show a warning box and return. Otherwise they store a namespace
 * prefix in FormPadrao and pass the qualified form name to MenuSistema.menuPrincipal. Some
 * handlers run a configuration or module check ahead of the permission check, and toolbar buttons
 * only forward to menu handlers.
 */
using System;
using System.Windows.Forms;
using POJOS;
using ESTOQUE;
using BLL;
using UTEIS;
using static UTEIS.UteisForms;
using static UTEIS.UteisEmpresa;
using UTEIS.ACBrNFe;
using UTEIS.ACBrCTe;
using UTEIS.ACBrSNGPC;
using Newtonsoft.Json;
using System.Xml.Serialization;
using UTEIS.ACBrNFCe;
using UTEIS.BardCodeEtiqueta_32x15;
using UTEIS.ServicoXMLNFeDistribuicao;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Opens the pre-sale report. Access uses the "R" kind with the "Gerencial" area rather
        /// than a form-specific key, the same arguments the commission report uses, so a user who
        /// passes one check passes the other.
        /// </summary>
        private void préVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // FormPadrao holds the same prefix as the qualified name passed to menuPrincipal on
            // the next line; when a form moves to another namespace, change both values together.
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioPreVenda", "", "RETAGUARDA");
        }

        private void formaPagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void grupoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the XML archiving screen from the FORMS namespace. Its permission key is the bare
        /// form name without the namespace, like the other "C" checks in this class.
        /// </summary>
        private void arquivarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmArquivarXML", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmArquivarXML", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the freight document screen. Unlike most handlers here, the module argument comes
        /// from UteisForms.ModuloSistema instead of the "RETAGUARDA" literal.
        /// </summary>
        private void conhecimentoDeFreteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmConhecimentoFrete", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmConhecimentoFrete", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the romaneio registration form using the "C" kind and its form-name key. The
        /// romaneio report further down uses the "R" kind and the "Romaneio" area instead.
        /// </summary>
        private void romaneioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmRomaneio", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneio", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the video lessons screen with no permission check, so any logged-in user reaches
        /// it from this menu.
        /// </summary>
        private void videoAulasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmVideoAula", "", "RETAGUARDA");
        }

        /// <summary>
        /// Toolbar shortcut that reuses the NFC-e menu handler. Both arguments are null, so the
        /// target handler receives no real sender or event data.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            nFCeToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Toolbar shortcut that reuses the NF-e menu handler, with null sender and event
        /// arguments.
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            nfeToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Opens the discount card registration screen from FORMS, with the module taken from
        /// UteisForms.ModuloSistema.
        /// </summary>
        private void cartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmPessoaCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaCartao", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the weekly promotion screen in ESTOQUE after the form-name permission check.
        /// </summary>
        private void promoçãoSemanalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmPromocao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmPromocao", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the combo promotion screen only when the feature is enabled and the user has
        /// access, in that order.
        /// </summary>
        private void promoçãoComboToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only the exact value "N" blocks the screen. For example, "S", an empty string or any
            // other text falls through to the permission check. Because this check runs first, the
            // disabled-feature message appears even for users who lack access.
            if (ConfiguracaoSistema.PromocaoCombo == "N")
            {
                MessageBox.Show("Funçaõ não está habilitada nas configurações do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!Permissoes("C", "FrmProdutoPromocaoCombo", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoPromocaoCombo", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the screen that links products to discount cards, with the module taken from
        /// UteisForms.ModuloSistema.
        /// </summary>
        private void produtosCartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmProdutoCartaoDesconto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoCartaoDesconto", "", UteisForms.ModuloSistema);
        }

        private void departamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the card-sales register screen, which lives in the FINANCEIRO namespace, so
        /// FormPadrao is set to that prefix instead of ESTOQUE.
        /// </summary>
        private void vendaCartõesRegistro1600ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmRegistroSpedVendaCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmRegistroSpedVendaCartao", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the sale type registration screen in ESTOQUE after a form-name permission check.
        /// </summary>
        private void tipoDeVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmTipoVenda", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoVenda", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the screen that lists non-taxed NCM codes, with the module taken from
        /// UteisForms.ModuloSistema.
        /// </summary>
        private void nCMsNãoTributadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmNcmNaoTributado", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNcmNaoTributado", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the romaneio report. The permission area "Romaneio" differs from the form name
        /// FrmRomaneioRelatorio, so renaming the form does not change who can open it.
        /// </summary>
        private void romaneioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Permissoes("R", "Romaneio", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneioRelatorio", "","RETAGUARDA");
        }

        /// <summary>
        /// Opens the outgoing note emission screen after two gates.
        /// </summary>
        private void emissãoDeNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When MensagemNotasContingencias returns true, the handler stops here, before the
            // permission check and without opening the form.
            if (UteisForms.MensagemNotasContingencias())
                return;
            if (!Permissoes("C", "FrmNfSaida", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaida", "","RETAGUARDA");
        }

        private void conhecimentoDeFreteToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void cTeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void medicosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void inventárioToolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        private void movimentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the XML import screen. It is gated by the same "C"/"FrmNfSaida" key as note
        /// emission but skips the MensagemNotasContingencias gate that emission runs first.
        /// </summary>
        private void importarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmNfSaida", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaImportarXML", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the vehicle registration screen from the FORMS namespace after a form-name
        /// permission check.
        /// </summary>
        private void veículoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmVeiculo", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmVeiculo", "","RETAGUARDA");
        }

        /// <summary>
        /// Opens the driver registration screen from the FORMS namespace, using the same gate as
        /// the vehicle handler above.
        /// </summary>
        private void motoristaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmMotorista", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMotorista", "","RETAGUARDA");
        }

        /// <summary>
        /// Opens the freight document screen built on outgoing notes. Its permission key
        /// FrmNfSaidaConhecimentoFrete is separate from the FrmConhecimentoFrete key used earlier.
        /// </summary>
        private void conhecimentoDeFreteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmNfSaidaConhecimentoFrete", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaConhecimentoFrete", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the MDF-e manager screen in ESTOQUE after the form-name permission check.
        /// </summary>
        private void mDFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmGerenciadorMdfe", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorMdfe", "","RETAGUARDA");
        }

        /// <summary>
        /// Opens the CT-e manager screen in ESTOQUE with the same gating pattern as the MDF-e
        /// manager.
        /// </summary>
        private void cteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmGerenciadorCte", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorCte", "","RETAGUARDA");
        }

        private void remessaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the document manifest screen based on outgoing notes, keyed by its own form name.
        /// </summary>
        private void manifestoEletrônicoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmNfSaidaManifestoDocumento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaManifestoDocumento", "", "RETAGUARDA");
        }

        private void transmitirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the boleto manager, which lives in FINANCEIRO, so FormPadrao is set to that
        /// prefix.
        /// </summary>
        private void gerenciadorDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmGerenciadorBoleto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmGerenciadorBoleto", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the doctor registration screen from FORMS. This handler is the one with checks;
        /// the similarly named medicosToolStripMenuItem_Click above has an empty body.
        /// </summary>
        private void médicosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmMedico", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMedico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the SNGPC inventory screen in FARMACIA, gated first by the module flag and then by
        /// permission.
        /// </summary>
        private void inventárioToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // The module counts as active only when Informativo.modulo_sngpc is exactly "1". Any
            // other value, including empty, shows the message with the current Cnpj value appended
            // and returns before the permission check.
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + Cnpj+"\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!Permissoes("C", "FrmSNGPCInventario", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCInventario", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the SNGPC movement screen with the same two gates as the inventory handler: the
        /// module flag, then permission.
        /// </summary>
        private void movimentoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!Permissoes("C", "FrmSNGPCMovimento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCMovimento", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the SNGPC remittance screen. Unlike the inventory and movement handlers, only the
        /// permission check runs here, not the Informativo.modulo_sngpc check.
        /// </summary>
        private void remessaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmSNGPCRemessa", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCRemessa", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the Farmácia Popular screen. It is gated by the same SNGPC module flag as the
        /// inventory and movement handlers before its own permission key is checked.
        /// </summary>
        private void farmáciaPopularToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!Permissoes("C", "FrmFarmaciaPopular", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmFarmaciaPopular", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the financial summary. It shares the "R"/"Financeiro" area with the cash flow
        /// report below, so access to one implies access to the other.
        /// </summary>
        private void resumoFinanceiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmResumoFinanceiro", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the cash flow report with the same "R"/"Financeiro" check as the financial
        /// summary.
        /// </summary>
        private void fluxoDeCaixaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmFluxoCaixa", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens the purchase suggestion screen. It is gated by the "R"/"Produtos" area shared with
        /// the stock movement and validity reports.
        /// </summary>
        private void sugestãoDeComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmSugestaoCompras", "", UteisForms.ModuloSistema);
        }

        private void sNGPCToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Click on the SNGPC parent menu. When the module flag is "1" the handler does nothing
        /// further.
        /// </summary>
        private void sNGPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After the warning, the menu item is disabled, so later clicks in this session
                // cannot raise the same message again.
                sNGPCToolStripMenuItem.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Opens the stock transfer screen, with the module taken from UteisForms.ModuloSistema.
        /// </summary>
        private void transferênciasEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmTransferencia", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTransferencia", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Shows the informativo window with no permission check.
        /// </summary>
        private void informativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click builds a new instance, with this window set directly as MDI parent
            // instead of going through MenuSistema, so repeated clicks can open several copies.
            var f = new FrmInformativo { MdiParent = this };
            f.Show();
        }

        /// <summary>
        /// Opens the salesperson commission report under the "R"/"Gerencial" area, the same check
        /// the pre-sale report uses.
        /// </summary>
        private void comissãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedor", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the price readjustment screen in ESTOQUE after the form-name permission check.
        /// </summary>
        private void reajusteDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmReajustePrecos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmReajustePrecos", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the product report in stock-movement mode. This path builds the form instance
        /// itself rather than passing a name to menuPrincipal.
        /// </summary>
        private void movimentaçãoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared report title is assigned before the permission check, so it is
            // overwritten even when the user is then denied.
            UteisForms.TituloRelatorio = "Relatório Movimentação de Estoque";

            if (!Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The form needs a constructor argument, so it is created here with the
            // "MovimentacaoEstoqueProduto" text and passed to AbreFormParametrizado. FormPadrao is
            // not set on this path.
            var f = new FrmProdutoRelatorio("MovimentacaoEstoqueProduto");
            // The MDI parent is looked up through MenuSistema.RetornaFormularioPai("RETAGUARDA")
            // instead of using this window directly.
            f.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", f);
        }

        /// <summary>
        /// Opens the ANP table screen in ESTOQUE after the form-name permission check.
        /// </summary>
        private void tabelaANPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmANP", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmANP", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the cattle registration screen from FORMS after the form-name permission check.
        /// </summary>
        private void gadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmGado", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGado", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the text-file product import/export screen in ESTOQUE, keyed by
        /// FrmImportacaoProdutos.
        /// </summary>
        private void importaçãoExportaçãoDeProdutostxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmImportacaoProdutos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmImportacaoProdutos", "", "RETAGUARDA");
        }

        /// <summary>
        /// Toolbar shortcut that reuses the mobile load menu handler, passing null for both sender
        /// and event arguments.
        /// </summary>
        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            cargaMobileToolStripMenuItem_Click(null, null);
        }

        private void validadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As in the stock movement handler, the title is set before the permission check and
            // stays changed when access is denied.
            UteisForms.TituloRelatorio = "Relatório de Produtos";
            if (!Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "ESTOQUE";
            string FormInicial = "ESTOQUE.FrmRelatorioProdutoValidade";
            // The configuration picks the report variant. For example, ValidadeProduto "S" opens
            // FrmRelatorioProdutoValidade2, while "N", empty or any other value keeps
            // FrmRelatorioProdutoValidade.
            if (ConfiguracaoSistema.ValidadeProduto == "S")
                FormInicial = "ESTOQUE.FrmRelatorioProdutoValidade2";
            MenuSistema.menuPrincipal(FormInicial, "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens the brand registration screen from the FORMS namespace after the form-name
        /// permission check.
        /// </summary>
        private void marcaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Permissoes("C", "FrmMarca", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMarca", "", "RETAGUARDA");
        }

        private void migraçãoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }
    }
}
