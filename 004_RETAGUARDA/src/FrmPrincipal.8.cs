/*
 * Click handlers for the main window's menu and toolbar items, each opening one child screen after
 * a gate check. Most handlers call UteisForms.Permissoes with the logged-in id from
 * ConfigRetaguarda. On a false result they show the same access-denied box and return. Otherwise
 * they write a namespace prefix into the static UteisForms.FormPadrao and pass a
 * namespace-qualified form name to MenuSistema.menuPrincipal. Product reports instead build
 * ESTOQUE.FrmProdutoRelatorio with a report key, attach it to the MDI parent and hand it to
 * MenuSistema.AbreFormParametrizado. A few handlers add earlier gates, set other shared statics,
 * open a modal dialog directly, or forward to another handler with null arguments.
 */
using BLL;
using Microsoft.Web.WebView2.WinForms;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Button that the informativo handler makes visible before calling btnEsconder_Click
        /// directly, so its visibility is changed from outside its own click path.
        /// </summary>
        Button btnEsconder;

        /// <summary>
        /// Most handlers below follow this pattern. Permissoes receives a kind letter, a permission
        /// key, the logged-in id and "R". A false result ends the handler before any shared static
        /// is touched.
        /// </summary>
        private void transferênciasEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Kind "C" is paired here with a form-style key. Elsewhere kind "R" is paired with
            // area keys such as "Gerencial", "Produtos" or "Financeiro".
            if (!UteisForms.Permissoes("C", "FrmTransferencia", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FormPadrao is written before menuPrincipal. The static therefore already holds
            // "ESTOQUE", the same prefix as the qualified name, when the form is requested.
            UteisForms.FormPadrao = "ESTOQUE";
            // The first argument is namespace plus class name, and the second is an empty string
            // in every call in this file. The module comes from UteisForms.ModuloSistema here,
            // where many siblings pass the literal "RETAGUARDA".
            MenuSistema.menuPrincipal("ESTOQUE.FrmTransferencia", "", UteisForms.ModuloSistema);
        }

        private void informativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The button is shown first and its click handler is then invoked with null sender and
            // args. Code in that handler therefore cannot rely on sender being the button.
            btnEsconder.Visible = true;
            btnEsconder_Click(null, null);
        }

        private void comissãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This gate uses kind "R" with the area key "Gerencial" rather than a form name. The
            // same pair gates most sales and purchase reports in this file, so one grant opens all
            // of them.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedor", "", "RETAGUARDA");
        }

        private void reajusteDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmReajustePrecos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmReajustePrecos", "", "RETAGUARDA");
        }

        private void movimentaçãoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report title is stored in the shared static before the permission check. A
            // denied click still replaces whatever title a previous report left there.
            UteisForms.TituloRelatorio = "Relatório Movimentação de Estoque";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The form is built here instead of going through menuPrincipal, so its constructor
            // can take the report key. Four handlers in this file reuse FrmProdutoRelatorio and
            // differ only in that key string.
            ESTOQUE.FrmProdutoRelatorio form = new ESTOQUE.FrmProdutoRelatorio("MovimentacaoEstoqueProduto");
            // MdiParent is set before the instance is handed over. The form already carries the
            // parent returned for "RETAGUARDA" when AbreFormParametrizado runs.
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            // The type name string and the ready instance travel together, and the string names
            // the type of the object passed.
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }
        private void tabelaANPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmANP", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmANP", "", "RETAGUARDA");

        }

        private void gadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGado", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The FORMS prefix in FormPadrao matches the FORMS namespace of the requested form
            // name.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGado", "", "RETAGUARDA");
        }

        private void importaçãoExportaçãoDeProdutostxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmImportacaoProdutos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmImportacaoProdutos", "", "RETAGUARDA");
        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            // The toolbar button forwards to the cargaMobile menu handler with null sender and
            // args, so toolbar and menu run one code path.
            cargaMobileToolStripMenuItem_Click(null, null);
        }

        private void validadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same title-before-gate order as the movement report: the title changes even when
            // access is then refused.
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            string form = "ESTOQUE.FrmRelatorioProdutoValidade";
            // Only the exact string "S" selects the second validity report. "N", an empty string,
            // null or lower-case "s" all keep the first. Example: ValidadeProduto = "S" makes form
            // "ESTOQUE.FrmRelatorioProdutoValidade2".
            if (ConfiguracaoSistema.ValidadeProduto == "S")
            {
                form = "ESTOQUE.FrmRelatorioProdutoValidade2";
            }
            // Both choices share the ESTOQUE prefix already placed in FormPadrao, so the branch
            // changes only the class name.
            MenuSistema.menuPrincipal(form, "", "RETAGUARDA");

        }

        private void marcaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMarca", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMarca", "", "RETAGUARDA");

        }

        private void migraçãoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void comprasFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gerencial area gate again, this time in front of the supplier purchases report.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasFornecedor", "", "RETAGUARDA");
        }

        private void conferênciaDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The gate uses the Gerencial area key while the form comes from the FINANCEIRO
            // namespace.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FormPadrao follows the namespace of the form being opened, not the area named in the
            // permission check.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmRelConferenciaCaixa", "", "RETAGUARDA");
        }

        private void agendaTelefônicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ctl_agenda_contatos_Click(object sender, EventArgs e)
        {
            // The shortcut control forwards to the menu handler with null arguments, so both
            // routes run the same code.
            agendaTelefônicaToolStripMenuItem_Click(null, null);
        }


        private void enviarMovimentoAtualizarTabelasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Kind "C" with this form key. The key is reused by three more handlers further down
            // that open different forms.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmBaixarTabelasScanTech", "", "RETAGUARDA");
        }

        private void relatórioDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks the same form key as the table-download handler above, not a key named after
            // the report form. A user granted that key also reaches this report.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasScannTech", "", "RETAGUARDA");
        }

        private void vendasLucroLíquidoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Only this handler and the monthly comparison wrap the gate and the open in
            // try/catch. An exception thrown by Permissoes or menuPrincipal becomes an error box
            // showing its message. In the other handlers it leaves the click handler uncaught.
            try
            {
                if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmVendasLucroLiquido", "", "RETAGUARDA");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        private void margemNegativaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Title set before the gate, as in the other product reports sharing
            // FrmProdutoRelatorio.
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Report key "MargemNegativa" selects the mode of the shared product report form.
            ESTOQUE.FrmProdutoRelatorio form = new ESTOQUE.FrmProdutoRelatorio("MargemNegativa");
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        private void produtoSemMovimentaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Report key "ProdutoSemMovimentacao" selects another mode of the same form, opened
            // the same way.
            ESTOQUE.FrmProdutoRelatorio form = new ESTOQUE.FrmProdutoRelatorio("ProdutoSemMovimentacao");
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }
        private void tabelaDePreçosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void enviarNotasPContabilidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The blocked flag is tested before permissions. The exact string "1" stops the
            // handler with an error box. Any other value, null included, falls through to the
            // normal permission gate.
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Exemplo Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The permission key here is not a form class name, unlike most "C" checks in this
            // file.
            if (!UteisForms.Permissoes("C", "EnviarNotasContabilidade", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnviarNotasContabilidade", "", "RETAGUARDA");
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            // The toolbar button reuses the menu handler with null arguments, so the blocked-flag
            // and permission checks apply to both routes.
            enviarNotasPContabilidadeToolStripMenuItem_Click(null, null);
        }

        private void listagemComPreçoDeCustoVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Report key "ProdutoCustoVenda" is the fourth mode of FrmProdutoRelatorio opened from
            // this file.
            ESTOQUE.FrmProdutoRelatorio form = new ESTOQUE.FrmProdutoRelatorio("ProdutoCustoVenda");
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        private void cotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCotacao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCotacao", "", "RETAGUARDA");
        }

        private void gerarRemessaRetornoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void planoDeContasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Kind "R" with the "Financeiro" area key. The collection report below is gated by the
            // same pair.
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmPlanoContaDemonstrativo", "", "RETAGUARDA");
        }

        private void departamentoSetorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmDepartamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            // Module argument comes from ModuloSistema rather than the literal "RETAGUARDA".
            MenuSistema.menuPrincipal("FORMS.FrmDepartamento", "", UteisForms.ModuloSistema);
        }

        private void configACBrLibToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access depends on an exact, case-sensitive comparison of the stored user name with
            // "ADMIN", with no Permissoes lookup. Any other name, including "admin", gets the
            // access-denied box.
            if (ConfigRetaguarda.NomeUsuario == "ADMIN")
            {

                UteisForms.FormPadrao = "FORMS";
                MenuSistema.menuPrincipal("FORMS.FrmTerminalConfigLocal", "", UteisForms.ModuloSistema);
            }
            else
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        private void vendasDepartamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Gerencial area gate in front of the department sales report.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasDepartamento", "", "RETAGUARDA");
        }

        private void comparativoComprasVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                // The gate sits inside the try, so a failure during the permission lookup is also
                // reported through the error box below.
                if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmComprasVendasMensal", "", "RETAGUARDA");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }

        private void devoluçãoDeVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This pre-check runs before the permission lookup. When MensagemNotasContingencias
            // returns true, the handler returns here without showing an access message of its own.
            if (UteisForms.MensagemNotasContingencias())
            {
                return;
            }

            // Reached only when the pre-check returned false.
            if (!UteisForms.Permissoes("C", "FrmDevolucao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmDevolucao", "", "RETAGUARDA");
        }

        private void tabelaFormasDePagamentoNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmFormaPagamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FORMS prefix again matches the namespace of the requested form.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFormaPagamentoNFe", "", "RETAGUARDA");
        }

        private void relátorioDeCobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The collection report title is stored before the Financeiro gate, so it is
            // overwritten even on refusal.
            UteisForms.TituloRelatorio = "Contas a Receber - Cobrança";

            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaReceberCobranca", "", "RETAGUARDA");

        }

        private void baixarBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened with ShowDialog, so it is modal, holds this window until closed and gets no
            // MDI parent. No permission lookup precedes it.
            FrmBaixarBoleto frm = new FrmBaixarBoleto();
            frm.ShowDialog();
        }

        private void neoGridToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The permission name checked is FrmSincronizacaoFENRETEC, not the NeoGrid form's own name.
            if (!UteisForms.Permissoes("C", "FrmSincronizacaoFENRETEC", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Module comes from ModuloSistema, as in the other handlers that pass it instead of
            // "RETAGUARDA".
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnviarMovimentoNeoGrid", "", UteisForms.ModuloSistema);

        }

        private void vendasProdutoTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TipoRelatorioVenda is set to 1 before the check, so the shared value changes even
            // when access is denied. FrmVendasProduto is requested with that value already in
            // place.
            ConfigRetaguarda.TipoRelatorioVenda = 1;

            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasProduto", "", "RETAGUARDA");
        }

        private void validarGTINSEFAZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No permission lookup precedes this open; only FormPadrao is set before
            // menuPrincipal.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizarGTINSefaz", "", "RETAGUARDA");
        }

        private void perdasToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Form-key gate with kind "C", then the ModuloSistema module on open.
            if (!UteisForms.Permissoes("C", "FrmControlePerda", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmControlePerda", "", UteisForms.ModuloSistema);
        }

        private void northToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses kind "C" with the area key "Gerencial", whereas the other Gerencial gates in
            // this file pass "R".
            if (!UteisForms.Permissoes("C", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaNorth", "", UteisForms.ModuloSistema);
        }

        private void gerarQRCodeValviRiaboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cargaAppCalleLixToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cargaInicialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Like the other handlers with no Permissoes call, this one opens the form straight
            // away.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnviarDadosAppCalleLix", "", UteisForms.ModuloSistema);
        }

        private void gerarQRCODEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally with ShowDialog, without an MDI parent and without a permission
            // lookup, the same path as the boleto dialog.
            ESTOQUE.FrmGerarQRCODEValviRia form = new ESTOQUE.FrmGerarQRCODEValviRia();
            form.ShowDialog();
        }

        private void appCalleLixaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void ferramentaDeArrastoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gerencial area gate, followed by an open that passes ModuloSistema as the module.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmFerramentaArrasto", "", UteisForms.ModuloSistema);
        }

        private void vendasClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gerencial gate for the customer sales report, opened under ModuloSistema.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendaCliente", "", UteisForms.ModuloSistema);

        }

        private void atualizarTributacaçãoWebServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The permission key checked here differs from the class name of the form that is
            // opened.
            if (!UteisForms.Permissoes("C", "FrmImportacaoTabelas", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizaTributacaoNuvem", "", "RETAGUARDA");

        }

        private void relatórioDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same table-download form key as the handlers above, now gating a product listing.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmScantechProdutosAtivos", "", "RETAGUARDA");
        }

        private void mercaFácilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Third reuse of that form key, here in front of another export form.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaMercaFacil", "", "RETAGUARDA");
        }

        private void vendasLojasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gerencial area gate, then the store sales form opened under ModuloSistema.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendaLojas", "", UteisForms.ModuloSistema);
        }

        private void movimentaçãoLojasToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void appCalleLixToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void mixFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void enviarDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens directly with no permission lookup, passing the literal "RETAGUARDA" module.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaMixFiscal", "", "RETAGUARDA");
        }

    }
}
