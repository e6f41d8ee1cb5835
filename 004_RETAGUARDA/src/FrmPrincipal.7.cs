/*
 * Handles clicks from the back-office main window's menus and toolbar, where each handler guards
 * one child form and then opens it. The usual path is a permission check through
 * UteisForms.Permissoes for the user in ConfigRetaguarda.IdLogin, sometimes followed by a module
 * or configuration flag check. The handler then sets the static UteisForms.FormPadrao to the
 * form's namespace and calls MenuSistema.menuPrincipal with the namespace-qualified form name. The
 * product report handlers instead build FrmProdutoRelatorio themselves, passing a report key, and
 * open it through MenuSistema.AbreFormParametrizado. A failed check shows a message box and
 * returns before FormPadrao is touched, but the report title is set before its check.
 */
using ESTOQUE;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Opens the product report with the key "TipoPreco". The next two handlers repeat this
        /// flow and differ only in the key and the title.
        /// </summary>
        private void porTipoDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TituloRelatorio is shared static state. It is assigned before the permission check,
            // so it changes even when access is then refused, and the last report handler run
            // decides its value.
            UteisForms.TituloRelatorio = "Relatório de Tipo de Preço";

            // Report handlers pass "R" plus a group name ("Produtos" here), while the form
            // handlers in this file pass "C" plus the target form's class name. The last two
            // arguments are the same in every call in this file.
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                // On refusal only the message is shown, and no form is created.
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The form is constructed here with its report key, instead of being opened by name
            // through menuPrincipal like the other handlers in this file.
            FrmProdutoRelatorio f = new FrmProdutoRelatorio("TipoPreco");

            // MdiParent is assigned before the instance is handed over, so the form belongs to the
            // window that RetornaFormularioPai returns for "RETAGUARDA".
            f.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            // Both the namespace-qualified type name and the ready instance are passed, and the
            // name matches the class created above.
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", f);
        }

        private void tributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the price-type report, with the title for the taxation listing.
            UteisForms.TituloRelatorio = "Relatório de Produtos p/ Tributação";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The report key "ProdutoTributacao" is the only thing, besides the title, that sets
            // this handler apart from its two siblings.
            FrmProdutoRelatorio f = new FrmProdutoRelatorio("ProdutoTributacao");

            f.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", f);
        }

        private void geralToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same flow again for the general product report, with the key "Produto".
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            FrmProdutoRelatorio f = new FrmProdutoRelatorio("Produto");

            f.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", f);
        }

        private void cargaMobileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The permission is checked against the target form's own class name,
            // "FrmConcentradorMobile", with "C".
            if (!UteisForms.Permissoes("C", "FrmConcentradorMobile", ConfigRetaguarda.IdLogin, "R"))
            {
                // Returning here leaves UteisForms.FormPadrao unchanged, so a refused click does
                // not overwrite the value left by the last successful one.
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FormPadrao is set to the first segment of the qualified name passed on the next
            // line, "FORMS" for "FORMS.FrmConcentradorMobile". Every menuPrincipal call in this
            // file keeps the two in step, so changing one means changing the other.
            UteisForms.FormPadrao = "FORMS";
            // The empty second argument and the literal module name "RETAGUARDA" follow the
            // pattern most handlers here use. Some handlers pass UteisForms.ModuloSistema instead.
            MenuSistema.menuPrincipal("FORMS.FrmConcentradorMobile", "", "RETAGUARDA");
        }

        private void vendedorPedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The commission-by-order form is guarded by its own class name and lives in the
            // ESTOQUE namespace.
            if (!UteisForms.Permissoes("C", "FrmComissaoVendedorPedido", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedorPedido", "", "RETAGUARDA");
        }

        private void préVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access to the pre-sale report comes from the "Gerencial" group with "R", not from a
            // per-form "C" check.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioPreVenda", "", "RETAGUARDA");
        }

        private void formaPagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void grupoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void arquivarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same "C"-plus-class-name check as the other form handlers, here for archiving
            // XML.
            if (!UteisForms.Permissoes("C", "FrmArquivarXML", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FrmArquivarXML is in FORMS, so FormPadrao is "FORMS" and not "ESTOQUE".
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmArquivarXML", "", "RETAGUARDA");
        }

        private void conhecimentoDeFreteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConhecimentoFrete", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // This call passes the current UteisForms.ModuloSistema as the third argument instead
            // of the literal "RETAGUARDA".
            MenuSistema.menuPrincipal("ESTOQUE.FrmConhecimentoFrete", "", UteisForms.ModuloSistema);
        }

        private void romaneioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The romaneio entry form is guarded by "C" on "FrmRomaneio". The romaneio report
            // further down uses an "R" group check instead.
            if (!UteisForms.Permissoes("C", "FrmRomaneio", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneio", "", "RETAGUARDA");
        }

        private void videoAulasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the video lessons form without any permission check, unlike the other handlers
            // in this file.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmVideoAula", "", "RETAGUARDA");
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // Delegates to the NFC-e menu handler so the toolbar button and the menu item share
            // one path. Because sender and e are passed as null, that handler must not read them.
            nFCeToolStripMenuItem_Click(null, null);
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // Same delegation for the NF-e toolbar button, with the same null-argument rule.
            nfeToolStripMenuItem_Click(null, null);
        }

        private void cartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPessoaCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            // The discount-card form is opened under UteisForms.ModuloSistema rather than a fixed
            // module name.
            MenuSistema.menuPrincipal("FORMS.FrmPessoaCartao", "", UteisForms.ModuloSistema);
        }

        private void promoçãoSemanalToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void promoçãoComboToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only the exact value "N" blocks; null, empty or any other value lets the handler
            // continue. The feature flag is checked before the permission, so a disabled feature
            // is reported even to users without access.
            if (ConfiguracaoSistema.PromocaoCombo == "N")
            {
                MessageBox.Show("Função não está habilitada nas configurações do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Reached only when the combo promotion is enabled, and then checked like any other
            // form.
            if (!UteisForms.Permissoes("C", "FrmProdutoPromocaoCombo", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // FrmProdutoPromocaoCombo is in ESTOQUE, and this call also uses ModuloSistema as the
            // module argument.
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoPromocaoCombo", "", UteisForms.ModuloSistema);
        }

        private void produtosCartãoDeDescontoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The products-for-discount-card form has its own permission entry, separate from the
            // discount-card form above.
            if (!UteisForms.Permissoes("C", "FrmProdutoCartaoDesconto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoCartaoDesconto", "", UteisForms.ModuloSistema);
        }

        private void departamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void vendaCartõesRegistro1600ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmRegistroSpedVendaCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FrmRegistroSpedVendaCartao lives in the FINANCEIRO namespace, so FormPadrao is
            // "FINANCEIRO" to match the qualified name below.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmRegistroSpedVendaCartao", "", UteisForms.ModuloSistema);
        }

        private void tipoDeVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sale-type form follows the plain permission-then-open flow.
            if (!UteisForms.Permissoes("C", "FrmTipoVenda", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoVenda", "", UteisForms.ModuloSistema);
        }

        private void nCMsNãoTributadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The non-taxed NCM form follows the same flow under ESTOQUE.
            if (!UteisForms.Permissoes("C", "FrmNcmNaoTributado", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNcmNaoTributado", "", UteisForms.ModuloSistema);
        }

        private void romaneioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The romaneio report uses the "R" group check on "Romaneio", while the romaneio entry
            // form above checks "C" on "FrmRomaneio".
            if (!UteisForms.Permissoes("R", "Romaneio", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRomaneioRelatorio", "", "RETAGUARDA");
        }

        private void emissãoDeNotaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If MensagemNotasContingencias returns true, the handler stops here, before the
            // permission check, so no access message is shown in that case.
            if (UteisForms.MensagemNotasContingencias())
            {
                return;
            }

            // This check runs only after the contingency step has returned false.
            if (!UteisForms.Permissoes("C", "FrmNfSaida", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaida", "", "RETAGUARDA");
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

        private void importarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access to XML import is decided by the "FrmNfSaida" permission, the same entry that
            // guards note emission, while the form opened is FrmNfSaidaImportarXML.
            if (!UteisForms.Permissoes("C", "FrmNfSaida", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaImportarXML", "", "RETAGUARDA");
        }

        private void veículoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Permission comes first in the CT-e group of handlers. A user without access sees the
            // access message, even when the module is also inactive.
            if (!UteisForms.Permissoes("C", "FrmVeiculo", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The modulo_cte flag must equal the string "1". Any other value, including null,
            // blocks the form.
            if (Informativo.modulo_cte != "1")
            {
                // The message includes UteisEmpresa.Cnpj so the user can see which CNPJ the
                // inactive module applies to.
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // FrmVeiculo is in FORMS even though it is gated by the CT-e module flag.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmVeiculo", "", "RETAGUARDA");
        }

        private void motoristaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMotorista", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The same modulo_cte gate as the vehicle form, after the driver-form permission.
            if (Informativo.modulo_cte != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMotorista", "", "RETAGUARDA");
        }

        private void conhecimentoDeFreteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The freight-bill note form combines its own permission with the modulo_cte gate.
            if (!UteisForms.Permissoes("C", "FrmNfSaidaConhecimentoFrete", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The same "1" rule on modulo_cte, so a missing flag value also blocks this form.
            if (Informativo.modulo_cte != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaConhecimentoFrete", "", "RETAGUARDA");
        }

        private void mDFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The MDF-e manager is gated by modulo_cte as well; there is no separate MDF-e flag in
            // this code.
            if (!UteisForms.Permissoes("C", "FrmGerenciadorMdfe", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (Informativo.modulo_cte != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorMdfe", "", "RETAGUARDA");
        }

        private void cteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The CT-e manager follows the same permission-then-module order.
            if (!UteisForms.Permissoes("C", "FrmGerenciadorCte", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (Informativo.modulo_cte != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorCte", "", "RETAGUARDA");
        }

        private void remessaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void manifestoEletrônicoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The electronic document manifest form is likewise guarded by modulo_cte after its
            // permission check.
            if (!UteisForms.Permissoes("C", "FrmNfSaidaManifestoDocumento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (Informativo.modulo_cte != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaManifestoDocumento", "", "RETAGUARDA");
        }

        private void transmitirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void gerenciadorDeBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGerenciadorBoleto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Boleto management is gated by modulo_boleto rather than modulo_cte, with the same
            // rule that only "1" passes.
            if (Informativo.modulo_boleto != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // FrmGerenciadorBoleto is in FINANCEIRO, so FormPadrao is "FINANCEIRO".
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmGerenciadorBoleto", "", "RETAGUARDA");
        }

        private void médicosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The doctor form follows the plain permission-then-open flow under FORMS.
            if (!UteisForms.Permissoes("C", "FrmMedico", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMedico", "", "RETAGUARDA");
        }

        private void inventárioToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // The SNGPC handlers check the module flag before the permission, the reverse of the
            // CT-e handlers, so an inactive module is reported even to users who lack access.
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // Reached only when modulo_sngpc is "1".
            if (!UteisForms.Permissoes("C", "FrmSNGPCInventario", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The pharmacy forms live in the FARMACIA namespace, and FormPadrao matches it.
            UteisForms.FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCInventario", "", "RETAGUARDA");
        }

        private void movimentoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The same module-first order as the inventory handler.
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            if (!UteisForms.Permissoes("C", "FrmSNGPCMovimento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCMovimento", "", "RETAGUARDA");
        }

        private void remessaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only the permission is checked before the SNGPC remittance form opens.
            if (!UteisForms.Permissoes("C", "FrmSNGPCRemessa", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmSNGPCRemessa", "", "RETAGUARDA");
        }

        private void farmáciaPopularToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Farmácia Popular form is also gated by modulo_sngpc, checked before the
            // permission.
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            if (!UteisForms.Permissoes("C", "FrmFarmaciaPopular", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FARMACIA";
            MenuSistema.menuPrincipal("FARMACIA.FrmFarmaciaPopular", "", "RETAGUARDA");
        }

        private void resumoFinanceiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both financial screens below share the "Financeiro" group permission with "R".
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            // The financial summary is opened under UteisForms.ModuloSistema.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmResumoFinanceiro", "", UteisForms.ModuloSistema);
        }

        private void fluxoDeCaixaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The same group check as the financial summary, so one grant covers both screens.
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmFluxoCaixa", "", UteisForms.ModuloSistema);
        }

        private void sugestãoDeComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchase suggestion uses the "Produtos" group permission, the same one the three
            // product reports check.
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmSugestaoCompras", "", UteisForms.ModuloSistema);
        }

        private void sNGPCToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void sNGPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clicking the SNGPC menu while the module is inactive shows the message. When the
            // module is active, the handler does nothing.
            if (Informativo.modulo_sngpc != "1")
            {
                MessageBox.Show(
                    $"O Módulo não está ativo para este CNPJ: {UteisEmpresa.Cnpj}\nVerifique a conexão com a Internet !\nReinicie o Diamante Retaguarda e tente novamente !",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                // The item is then disabled, and a disabled ToolStripMenuItem raises no Click, so
                // the message is not shown again while it stays disabled. Nothing in this file
                // enables it again.
                sNGPCToolStripMenuItem.Enabled = false;

                return;
            }
        }
    }
}
