/*
 * Menu and toolbar handlers of the main back-office window that check access and then open other
 * forms. Most handlers follow one sequence: optionally write process-wide static values in
 * UteisForms or POJOS.ConfigRetaguarda, ask UteisForms.Permissoes whether the logged-in user
 * (ConfigRetaguarda.IdLogin) may proceed, show the denial message and stop if not, then set
 * UteisForms.FormPadrao to the target's namespace prefix and pass the qualified form name to
 * MenuSistema.menuPrincipal. The two inventory reports instead build the form themselves and hand
 * the instance to MenuSistema.AbreFormParametrizado. Toolbar buttons reuse the menu handlers, and
 * log-off writes an audit entry and brings back the login form. Because the shared values are
 * static, the last handler to run decides what they hold when the next form opens.
 */
using AutoUpdaterDotNET;
using ESTOQUE;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        #region Funções Principais
        /// <summary>
        /// Returns to the login screen without ending the process. It stores the current process
        /// id, audits the exit, raises the logOff flag and shows the first open FrmLoginAcesso;
        /// FrmPrincipal itself is neither hidden nor closed here.
        /// </summary>
        private void fazerLogOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The id is read from the operating system on each call and stored in shared config;
            // this handler never reads it back.
            POJOS.ConfigRetaguarda.ProcessoCorrenteId = Process.GetCurrentProcess().Id;
            // The audit entry records the user id, the category "Sistema", a message ending with
            // the machine name, and this form's Name as the origin.
            UteisForms.auditoria(POJOS.ConfigRetaguarda.IdUsuario, "Sistema", "Usuário saiu do sistema. Estação:" + Environment.MachineName, Name);
            POJOS.ConfigRetaguarda.logOff = true;
            // Looks up an existing login form instance instead of creating one. If several are
            // open, only the first one in Application.OpenForms is shown.
            FrmLoginAcesso frm = Application.OpenForms.OfType<FrmLoginAcesso>().FirstOrDefault();
            frm.Show();
        }
        /// <summary>
        /// Product catalog entry point. Before the permission check it has two extra gates that the
        /// other handlers lack: a system-wide lock flag and pending contingency invoices.
        /// </summary>
        private void produtoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is compared as the string "1". Any other value, including null, lets
            // execution continue to the next gate.
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Nortec Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // When this returns true, the handler stops without a message of its own, so any
                // notice to the user has to come from MensagemNotasContingencias.
                if (UteisForms.MensagemNotasContingencias())
                {
                    return;
                }
                // Form-level checks pass "C" together with the target form's class name. The
                // report handlers further down pass "R" with a group name such as "Gerencial" or
                // "Financeiro" instead.
                if (!UteisForms.Permissoes("C", "FrmProduto", POJOS.ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // In every call in this file, FormPadrao holds the same prefix as the qualified
                // name passed next (here ESTOQUE with ESTOQUE.FrmProduto). Keep the two in step
                // when adding a handler.
                UteisForms.FormPadrao = "ESTOQUE";
                // In every call in this file, the second argument is an empty string and the third
                // is "RETAGUARDA".
                MenuSistema.menuPrincipal("ESTOQUE.FrmProduto", "", "RETAGUARDA");
            }
        }

        /// <summary>
        /// The configuration screen skips the lock and contingency gates and only checks the
        /// permission for its own form name.
        /// </summary>
        private void parametrosDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConfiguracaoSistema", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The FORMS prefix matches the FORMS.FrmConfiguracaoSistema name passed on the next
            // line.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmConfiguracaoSistema", "", "RETAGUARDA");
        }

        /// <summary>
        /// Same permission-then-open sequence as the configuration screen, routed to the ESTOQUE
        /// namespace.
        /// </summary>
        private void atualizarTabelasSPEDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAtualizarTabelasPisCofins", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizarTabelasPisCofins", "", "RETAGUARDA");
        }

        private void importarTabelasSPEDToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// All ten sales and purchase report handlers share one permission pair, "R" with
        /// "Gerencial", so a single grant opens every one of them.
        /// </summary>
        private void vendasPFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasFormaPagamento", "", "RETAGUARDA");
        }

        private void vendasPSeçãoGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasSecaoGrupo", "", "RETAGUARDA");
        }

        /// <summary>
        /// Only the sales-by-product and purchases-by-product handlers write a report type before
        /// opening their form.
        /// </summary>
        private void vendasPProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This is written before the permission check, so the value changes even when access
            // is then denied.
            POJOS.ConfigRetaguarda.TipoRelatorioVenda = 0;

            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasProduto", "", "RETAGUARDA");
        }

        /// <summary>
        /// Same gate and routing as the other sales reports; only the target form name differs.
        /// </summary>
        private void vendasNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasNotasFiscais", "", "RETAGUARDA");
        }

        private void vendasCFOPCSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasCfopCst", "", "RETAGUARDA");
        }

        /// <summary>
        /// Purchase reports mirror the sales set: the same "Gerencial" permission, the ESTOQUE
        /// prefix, and one form per grouping.
        /// </summary>
        private void comprasCFOPCSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasCfopCst", "", "RETAGUARDA");
        }

        private void comprasSeçãoGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasSecaoGrupo", "", "RETAGUARDA");
        }

        private void comprasProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Purchases counterpart of TipoRelatorioVenda, set to 1 instead of 0. It is also
            // written before the permission check.
            POJOS.ConfigRetaguarda.TipoRelatorioCompra = 1;
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasProduto", "", "RETAGUARDA");
        }

        private void comprasFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasFormaPagamento", "", "RETAGUARDA");
        }

        private void comprasNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasNotasFiscais", "", "RETAGUARDA");
        }

        /// <summary>
        /// Access depends only on the login id being exactly 1. No Permissoes lookup is made, so
        /// permission settings neither grant nor remove access to this screen.
        /// </summary>
        private void rotinasInternasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POJOS.ConfigRetaguarda.IdLogin == 1)
            {
                UteisForms.FormPadrao = "FORMS";
                MenuSistema.menuPrincipal("FORMS.FrmRotinasInternas", "", "RETAGUARDA");
            }
            else
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        #endregion
        
        #region Contas a Pagar/Receber
        /// <summary>
        /// Financial report handlers set a title and an account-type code in UteisForms before
        /// checking the "R"/"Financeiro" permission. The codes used are CP, CR, CHR and CHE.
        /// </summary>
        private void contasAPagarAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Contas a Pagar - Analítico";
            // CP goes with the two payables forms. The receivables handlers below open those same
            // forms with CR.
            UteisForms.TipoContaReceberPagar = "CP";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarAnalitico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Differs from the analytic payables handler only in its title and target form; the CP
        /// code is the same.
        /// </summary>
        private void contasAPagarSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Contas a Pagar - Sintético";
            UteisForms.TipoContaReceberPagar = "CP";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarSintetico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens FrmContaPagarAnalitico, the same form as the payables entry. Only the title and
        /// the CR code set above differ, so those two assignments must stay ahead of menuPrincipal.
        /// </summary>
        private void contasAReceberAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Contas a Receber - Analítico";
            UteisForms.TipoContaReceberPagar = "CR";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarAnalitico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Same idea as the analytic receivables handler: it reuses FrmContaPagarSintetico, and CR
        /// with the receivables title is all that separates it from the payables summary.
        /// </summary>
        private void contasAReceberSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Contas a Receber - Sintético";
            UteisForms.TipoContaReceberPagar = "CR";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarSintetico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Cheque reports use a separate form for each direction and level of detail. CHR marks
        /// received cheques and CHE marks issued ones.
        /// </summary>
        private void chequesRecebidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Cheques Recebidos - Analítico";
            UteisForms.TipoContaReceberPagar = "CHR";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidosAnalitico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Shares the CHR code with the analytic received-cheque report and opens the summary form
        /// instead.
        /// </summary>
        private void chequesRecebidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Cheques Recebidos - Sintético";
            UteisForms.TipoContaReceberPagar = "CHR";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidosSintetico", "", "RETAGUARDA");
        }

        /// <summary>
        /// The issued-cheque pair follows the same layout with CHE; the title text is the only
        /// other value set.
        /// </summary>
        private void chequesEmitidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Cheques Emitidos - Analítico";
            UteisForms.TipoContaReceberPagar = "CHE";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidosAnalitico", "", "RETAGUARDA");
        }

        /// <summary>
        /// Last of the financial reports, with the same "Financeiro" permission as the rest of this
        /// group.
        /// </summary>
        private void chequesEmitidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Cheques Emitidos - Sintético";
            UteisForms.TipoContaReceberPagar = "CHE";
            if (!UteisForms.Permissoes("R", "Financeiro", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidosSintetico", "", "RETAGUARDA");
        }
        #endregion

        private void fERRAMENTASToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #region Backup

        /// <summary>
        /// Backup configuration is checked against its own form name with type "C" and opens under
        /// FORMS.
        /// </summary>
        private void configuraçãoDeBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConfigBackup", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmConfigBackup", "", "RETAGUARDA");
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
        #endregion
        
        #region Relatórios Gerais Pessoa
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// All five people reports open the single FrmPessoaRelatorio. The title and
        /// TipoPessoaRelatorio set first are what set them apart, and each passes its own
        /// permission name.
        /// </summary>
        private void fornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Fornecedores";
            // The value follows the tipo_<kind> pattern shared by the funcionário, fabricante,
            // transportador and emitente handlers below.
            UteisForms.TipoPessoaRelatorio = "tipo_fornecedor";
            if (!UteisForms.Permissoes("R", "Fornecedores", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        /// <summary>
        /// The permission key is the unaccented "Funcionarios", while the title keeps the accent;
        /// the key must match exactly what Permissoes looks up.
        /// </summary>
        private void funcionáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Funcionários";
            UteisForms.TipoPessoaRelatorio = "tipo_funcionario";
            if (!UteisForms.Permissoes("R", "Funcionarios", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        /// <summary>
        /// The permission key is the plural "Fabricantes", while the title and type value use the
        /// singular.
        /// </summary>
        private void fabricanteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Fabricante";
            UteisForms.TipoPessoaRelatorio = "tipo_fabricante";
            if (!UteisForms.Permissoes("R", "Fabricantes", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void transportadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Transportador";
            UteisForms.TipoPessoaRelatorio = "tipo_transportador";
            if (!UteisForms.Permissoes("R", "Transportadores", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        /// <summary>
        /// Emitentes close the people reports with the same title, type and permission sequence.
        /// </summary>
        private void emitenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Emitente";
            UteisForms.TipoPessoaRelatorio = "tipo_emitente";
            if (!UteisForms.Permissoes("R", "Emitentes", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }
        #endregion

        #region Relatórios Gerais Estoque
        private void produtosToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void tipoDePreçoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void tabelaDePreçoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void geralToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void tipoDePreçoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void tabelaDePreçoToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void inventárioToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Inventory reports bypass menuPrincipal. The form is built here with a mode string,
        /// parented to the RETAGUARDA container and passed to AbreFormParametrizado, and FormPadrao
        /// is left untouched.
        /// </summary>
        private void atualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The title is set before the permission check, like the financial reports, so it
            // changes even when access is denied.
            UteisForms.TituloRelatorio = "Relatório Inventário Atual";
            if (!UteisForms.Permissoes("R", "Produtos", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Apart from the title, this constructor string is the only difference from the
            // retroactive handler below.
            FrmProdutoRelatorio frm = new FrmProdutoRelatorio("InventarioAtual");
            // The parent is assigned here because this path creates the instance itself instead of
            // naming a form for menuPrincipal to open.
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            // The qualified name is passed along with the already-built instance.
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }

        private void retroativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório Inventário Retroativo";
            if (!UteisForms.Permissoes("R", "Produtos", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Same class as the current-inventory report, built with "InventarioRetroativo".
            FrmProdutoRelatorio frm = new FrmProdutoRelatorio("InventarioRetroativo");
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }
        #endregion

        #region Tabelas
        /// <summary>
        /// Payment tables are split across namespaces: payment methods and locations open under
        /// FORMS, conditions and agreements under FINANCEIRO, each with the matching FormPadrao.
        /// </summary>
        private void formasDePagamentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmFormaPagamento", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFormaPagamento", "", "RETAGUARDA");
        }

        private void condiçãoDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCondicaoPagamento", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The FINANCEIRO prefix pairs with FINANCEIRO.FrmCondicaoPagamento; a mismatch here
            // would break the rule kept by every other call.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCondicaoPagamento", "", "RETAGUARDA");
        }

        private void locaisDePagamentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLocalPagamento", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmLocalPagamento", "", "RETAGUARDA");
        }

        private void convêniosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConvenio", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmConvenio", "", "RETAGUARDA");
        }
        #endregion
        #region Botões
        /// <summary>
        /// Toolbar buttons forward to the menu handlers with a null sender and null event args, so
        /// access checks and routing live in one place. produtoToolStripMenuItem_Click and
        /// parametrosDoSistemaToolStripMenuItem_Click read neither argument.
        /// </summary>
        private void tool_produto_Click(object sender, EventArgs e)
        {
            // Passes through the lock, contingency and permission gates exactly as the menu item
            // does.
            produtoToolStripMenuItem_Click(null, null);
        }

        private void tool_cliente_Click(object sender, EventArgs e)
        {
            clientesToolStripMenuItem1_Click(null, null);
        }

        private void tool_nfe_Click(object sender, EventArgs e)
        {
            emissãoDeNotaToolStripMenuItem_Click(null, null);
        }

        private void tool_contaspagar_Click(object sender, EventArgs e)
        {
            contasAPagarToolStripMenuItem_Click(null, null);
        }

        private void tool_contasreceber_Click(object sender, EventArgs e)
        {
            contasARecebeToolStripMenuItem_Click(null, null);
        }

        private void tool_config_Click(object sender, EventArgs e)
        {
            // Leads to the same single permission check on FrmConfiguracaoSistema as the menu
            // entry.
            parametrosDoSistemaToolStripMenuItem_Click(null, null);
        }

        private void tool_desligar_Click(object sender, EventArgs e)
        {
            sairDoSistemaToolStripMenuItem_Click(null, null);
        }
        #endregion

        /// <summary>
        /// Table import and migration open under FORMS and use their own form names as permission
        /// keys with type "C".
        /// </summary>
        private void importarTabeLasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmImportacaoTabelas", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmImportacaoTabelas", "", "RETAGUARDA");
        }

        private void migraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMigracao", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMigracao", "", "RETAGUARDA");
        }

        private void grupoDeUsuáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shift closing checks type "C" against the group name "Gerencial" instead of its form
        /// name. That is a different pair from the "R"/"Gerencial" key used by the sales and
        /// purchase reports.
        /// </summary>
        private void fechamentoDeTurnoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurno", "", "RETAGUARDA");
        }
    }
}
