/*
 * Handles the main window's menu clicks and a side search tree that mirrors the menu. Most
 * handlers follow one pattern. They ask UteisForms.Permissoes about the logged-in user
 * (ConfigRetaguarda.IdLogin) and, on refusal, show an access message and return. Otherwise they
 * set UteisForms.FormPadrao and pass a namespace-qualified form name to MenuSistema.menuPrincipal.
 * The product reports instead build FrmProdutoRelatorio with a mode string and hand the instance
 * to MenuSistema.AbreFormParametrizado. The tree is built from menuStrip1, and each node's Tag
 * keeps its menu item's Name; selecting and double-clicking a node appends "_Click" to that Name
 * and calls the matching private handler through reflection.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using System.Reflection;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using FORMS;
using static UTEIS.TreeViewExtensions;
using System.Drawing;
using Newtonsoft.Json;
using BLL;
using ESTOQUE;
using AutoUpdaterDotNET;

using Form = System.Windows.Forms.Form;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Opens the supplier purchases screen only for users granted the "R"/"Gerencial" pair, the
        /// same pair that guards most sales and management reports below.
        /// </summary>
        private void comprasFornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A false result ends the handler after the message, so FormPadrao keeps whatever
            // value the previous handler left in it.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FormPadrao is a member of UteisForms rather than of this form, so each handler
            // overwrites it right before calling menuPrincipal and the last handler to run decides
            // its value.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasFornecedor", "", "RETAGUARDA");
        }

        /// <summary>
        /// Same guard as the purchases report, but FormPadrao is set to "FINANCEIRO" to match the
        /// "FINANCEIRO." prefix of the form name passed on.
        /// </summary>
        private void conferênciaDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmRelConferenciaCaixa", "", "RETAGUARDA");
        }

        private void agendaTelefônicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For registration screens the permission key is the form's own name with category
            // "C", instead of a shared report group with "R".
            if (!UteisForms.Permissoes("C", "FrmAgendaTelefonica", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAgendaTelefonica", "", "RETAGUARDA");
        }

        /// <summary>
        /// Reuses the menu handler with null sender and args; the target reads neither, so the
        /// permission check still runs exactly as from the menu.
        /// </summary>
        private void ctl_agenda_contatos_Click(object sender, EventArgs e)
        {
            agendaTelefônicaToolStripMenuItem_Click(null, null);
        }

        private void enviarMovimentoAtualizarTabelasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Guarded by the "C"/"FrmBaixarTabelasScanTech" pair, which the sales report, product
            // report and next load handler below also use, so one grant opens all four screens.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmBaixarTabelasScanTech", "", "RETAGUARDA");
        }

        private void relatórioDeVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasScannTech", "", "RETAGUARDA");
        }

        private void vendasLucroLíquidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike most handlers, the check and the open sit inside try/catch, so an exception
            // from Permissoes or menuPrincipal reaches the user as an error box with its message
            // instead of leaving the click event.
            try
            {
                if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmVendasLucroLiquido", "", "RETAGUARDA");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void margemNegativaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TituloRelatorio is assigned before the permission check, so it changes even when the
            // user is refused.
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The constructor string picks the report mode; this class serves three entries here,
            // with "MargemNegativa", "ProdutoSemMovimentacao" and "ProdutoCustoVenda".
            FrmProdutoRelatorio form = new FrmProdutoRelatorio("MargemNegativa");
            // The form is built here and parented to the window returned for "RETAGUARDA" before
            // AbreFormParametrizado receives it, since this path passes a ready instance instead
            // of a name for menuPrincipal to resolve.
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        private void produtoSemMovimentaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FrmProdutoRelatorio form = new FrmProdutoRelatorio("ProdutoSemMovimentacao");
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        private void tabelaDePreçosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void enviarNotasPContabilidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The block flag is tested first, so a blocked install shows the block message to
            // every user, with or without the permission.
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Exemplo Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.Permissoes("C", "EnviarNotasContabilidade", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnviarNotasContabilidade", "", "RETAGUARDA");
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            // Toolbar shortcut that runs the full menu handler, block check and permission check
            // included.
            enviarNotasPContabilidadeToolStripMenuItem_Click(null, null);
        }

        private void listagemComPreçoDeCustoVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FrmProdutoRelatorio form = new FrmProdutoRelatorio("ProdutoCustoVenda");
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        private void cotaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Quotation screen; same "C" plus form-name guard used for the registration screens.
            if (!UteisForms.Permissoes("C", "FrmCotacao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            // The chart-of-accounts statement uses the "R"/"Financeiro" report pair rather than a
            // form-specific key.
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmPlanoContaDemonstrativo", "", "RETAGUARDA");
        }

        private void departamentoSetorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmDepartamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            // Passes UteisForms.ModuloSistema as the module argument instead of the literal
            // "RETAGUARDA", as several handlers below also do.
            MenuSistema.menuPrincipal("FORMS.FrmDepartamento", "", UteisForms.ModuloSistema);
        }

        private void configACBrLibToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access depends only on the user name being exactly "ADMIN" (case-sensitive string
            // comparison); Permissoes is not consulted here.
            if (ConfigRetaguarda.NomeUsuario == "ADMIN")
            {
                UteisForms.FormPadrao = "FORMS";
                MenuSistema.menuPrincipal("FORMS.FrmTerminalConfigLocal", "", UteisForms.ModuloSistema);
            }
            else
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Sales-by-department report, guarded by the shared "R"/"Gerencial" pair.
        /// </summary>
        private void vendasDepartamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasDepartamento", "", "RETAGUARDA");
        }

        private void comparativoComprasVendasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Wrapped in try/catch like the net-profit report, so failures while checking or
            // opening show their message instead of propagating.
            try
            {
                if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmComprasVendasMensal", "", "RETAGUARDA");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void devoluçãoDeVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When MensagemNotasContingencias returns true, the handler stops before the
            // permission check and nothing is opened.
            if (UteisForms.MensagemNotasContingencias())
            {
                return;
            }

            if (!UteisForms.Permissoes("C", "FrmDevolucao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmDevolucao", "", "RETAGUARDA");
        }

        private void tabelaFormasDePagamentoNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Payment-method table, guarded by the "C"/"FrmFormaPagamento" pair; FormPadrao
            // "FORMS" matches the "FORMS." prefix of the form name.
            if (!UteisForms.Permissoes("C", "FrmFormaPagamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFormaPagamentoNFe", "", "RETAGUARDA");
        }

        private void relátorioDeCobrançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report title is set before the check, so it stays changed even when access is
            // refused.
            UteisForms.TituloRelatorio = "Contas a Receber - Cobrança";

            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaReceberCobranca", "", "RETAGUARDA");
        }

        private void baixarBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened modally with ShowDialog, with no permission check and no FormPadrao change;
            // the main window waits until this dialog closes.
            FrmBaixarBoleto form = new FrmBaixarBoleto();
            form.ShowDialog();
        }

        private void neoGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the movement-upload screen behind the "C"/"FrmSincronizacaoFENRETEC" pair,
            // whose key differs from the form name passed to menuPrincipal.
            if (!UteisForms.Permissoes("C", "FrmSincronizacaoFENRETEC", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnviarMovimentoNeoGrid", "", UteisForms.ModuloSistema);
        }

        private void vendasProdutoTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TipoRelatorioVenda is set to 1 before the permission check, so after this handler it
            // holds 1 even when the user was refused.
            ConfigRetaguarda.TipoRelatorioVenda = 1;

            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasProduto", "", "RETAGUARDA");
        }

        private void validarGTINSEFAZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No permission check precedes this open; any logged-in user reaches the GTIN
            // validation screen.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizarGTINSefaz", "", "RETAGUARDA");
        }

        private void perdasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Loss-control screen, opened with ModuloSistema as the module argument.
            if (!UteisForms.Permissoes("C", "FrmControlePerda", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmControlePerda", "", UteisForms.ModuloSistema);
        }

        private void northToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses category "C" with the "Gerencial" key, whereas the report handlers pair
            // "Gerencial" with "R".
            if (!UteisForms.Permissoes("C", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            // Opens the initial data load with no permission check.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnviarDadosAppCalleLix", "", UteisForms.ModuloSistema);

        }

        private void gerarQRCODEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Built and shown modally with no permission check, like the boleto dialog above.
            FrmGerarQRCODEValviRia form = new FrmGerarQRCODEValviRia();
            form.ShowDialog();
        }

        private void appCalleLixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ferramentaDeArrastoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The drag tool shares the "R"/"Gerencial" guard with the sales reports.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmFerramentaArrasto", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Sales-by-customer report, same guard, opened under ModuloSistema.
        /// </summary>
        private void vendasClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendaCliente", "", UteisForms.ModuloSistema);
        }

        private void atualizarTributacaçãoWebServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Guarded by the "C"/"FrmImportacaoTabelas" pair.
            if (!UteisForms.Permissoes("C", "FrmImportacaoTabelas", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizaTributacaoNuvem", "", "RETAGUARDA");
        }

        private void relatórioDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Product report behind the same "C"/"FrmBaixarTabelasScanTech" grant as the movement
            // upload above.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmScantechProdutosAtivos", "", "RETAGUARDA");
        }

        private void mercaFácilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Load screen behind that same grant as well.
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaMercaFacil", "", "RETAGUARDA");
        }

        private void vendasLojasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sales-by-store report; "R"/"Gerencial" guard, opened under ModuloSistema.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            // Opens the data upload with no permission check.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaMixFiscal", "", "RETAGUARDA");
        }

        private void receberDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the tax-data download with no permission check.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizaTributacaoMixFiscal", "", "RETAGUARDA");
        }




        /// <summary>
        /// Rebuilds the side tree from scratch: Clear drops the old nodes, and with them any
        /// expansion or selection, then each top-level menu item becomes a root node in menu order.
        /// </summary>
        private void MontarTreeViewComEventos(MenuStrip menuStrip)
        {
            // Assigned on every rebuild so the tree always uses imageList2 for node icons.
            treeView1.ImageList = imageList2;
            treeView1.Nodes.Clear();

            // The foreach casts every top-level item to ToolStripMenuItem, so any other item type
            // at that level throws InvalidCastException; CarregaArvore logs it, and the tree stays
            // cleared or holds only the roots added so far.
            foreach (ToolStripMenuItem menuItem in menuStrip.Items)
            {
                TreeNode rootNode = MontarNodeComEventos(menuItem);
                treeView1.Nodes.Add(rootNode);
            }
        }

       

        /// <summary>
        /// Builds one node per menu item, depth first: Text becomes the label and Name becomes the
        /// Tag that later selects the handler. Items named "perdasToolStripMenuItem" get Tag
        /// "perdasToolStripMenuItem", which the tree events later turn into
        /// "perdasToolStripMenuItem_Click".
        /// </summary>
        private TreeNode MontarNodeComEventos(ToolStripMenuItem menuItem)
        {
            TreeNode node = new TreeNode(menuItem.Text);
            node.Tag = menuItem.Name;

            if (menuItem.HasDropDownItems)
            {
                foreach (var subMenu in menuItem.DropDownItems)
                {
                    // Dropdown entries that are not menu items, such as separators, fail this
                    // pattern match and get no node, so they never appear in the tree.
                    if (subMenu is ToolStripMenuItem subMenuItem)
                    {
                        TreeNode childNode = MontarNodeComEventos(subMenuItem);
                        childNode.Tag = subMenuItem.Name;
                        node.Nodes.Add(childNode);
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// Searches the dropdown tree under menuItem for an item whose Name equals valor and
        /// returns it, or null when nothing matches or there are no dropdowns. It relies on the
        /// field achouMenu, which it sets but never clears, so a caller must set it to false before
        /// each new search.
        /// </summary>
        ToolStripItem VarreMenu(ToolStripMenuItem menuItem, string valor)
        {
            ToolStripItem EncontrarMenu = null;

            if (menuItem.HasDropDownItems)
            {
                foreach (var subMenu in menuItem.DropDownItems)
                {
                    if (subMenu is ToolStripMenuItem subMenuItem)
                    {
                        if (valor == subMenuItem.Name)
                        {
                            // Setting the flag stops every later sibling and ancestor loop from
                            // recursing, so the match returned from a deeper call stays in
                            // EncontrarMenu instead of being overwritten by another branch's null.
                            achouMenu = true;
                            return subMenuItem;
                        }

                        if (!achouMenu)
                        {
                            EncontrarMenu = VarreMenu(subMenuItem, valor);
                        }

                    }
                }

            }

            return EncontrarMenu;
        }

        /// <summary>
        /// Only records the handler name; nothing runs until the tree is double-clicked. Nodes
        /// without a Tag leave the previous name in place.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                NomeEventoSelecionado = e.Node.Tag.ToString();
                // Turns the menu item Name into its designer handler name, such as
                // "perdasToolStripMenuItem" into "perdasToolStripMenuItem_Click".
                NomeEventoSelecionado += "_Click";
            }

        }

        /// <summary>
        /// Finds a private instance method with exactly this name and calls it. An unknown name
        /// does nothing. A method with that name but a signature other than (object, EventArgs)
        /// makes CreateDelegate throw ArgumentException. Two private methods sharing the name, as
        /// with the treeView1_DoubleClick overloads here, make GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        public void RaiseEventByName(string eventName, object sender, EventArgs e)
        {
            MethodInfo method = GetType().GetMethod(eventName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
            {
                EventHandler eventDelegate = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, method);
                // Handlers called this way receive null sender and args, so a handler that reads
                // either would behave differently than from its menu.
                eventDelegate?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Toggles the side search panel: the "&lt;&lt;" tag marks it open, so it shrinks to 33x33
        /// and is tagged "&gt;&gt;"; any other tag restores the size saved in
        /// size_panel_lateral_origenal, marks it "&lt;&lt;" and puts focus in the search box.
        /// </summary>
        private void btnAbreFechaPesquisaLateral_Click(object sender, EventArgs e)
        {
            if (btnAbreFechaPesquisaLateral.Tag == "<<")
            {
                // Both branches reparent the panel to this form before resizing it.
                pnl_pesquisa_lateral.Parent = this;
                pnl_pesquisa_lateral.Size = new Size(33, 33);
                btnAbreFechaPesquisaLateral.Tag = ">>";
            }
            else
            {
                int Altura = size_panel_lateral_origenal.Height;
                int Largura = size_panel_lateral_origenal.Width;
                pnl_pesquisa_lateral.Parent = this;
                pnl_pesquisa_lateral.Size = new Size(Largura, Altura);
                btnAbreFechaPesquisaLateral.Tag = "<<";
                txtPesqTreeView.Focus();
            }
        }

        /// <summary>
        /// Tree build errors are written to ArquivoMensagem with a "CarregaArvore" prefix instead
        /// of being shown, so a failed build shows up only as a missing or partial tree.
        /// </summary>
        void CarregaArvore()
        {
            try
            {
                MontarTreeViewComEventos(menuStrip1);
            }catch(Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaArvore:  err : " + ex.Message);
            }

        }

        /// <summary>
        /// This overload turns the node's Tag into a handler name and runs it directly, without
        /// collapsing the panel or rebuilding the tree.
        /// </summary>
        private void treeView1_DoubleClick(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                string nomeEvento = e.Node.Tag.ToString();
                nomeEvento += "_Click";
                RaiseEventByName(nomeEvento, null, null);
            }
        }

        private void txtPesqTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the Buscar button.
            if (e.KeyCode == Keys.Return)
            {
                BuscaTextoNaAarvore();
            }
        }

        /// <summary>
        /// Searches the rebuilt tree for nodes matching the typed text and selects and expands each
        /// one in turn, so the last match is the one left selected. Matching rules belong to
        /// FindNodesByText in TreeViewExtensions.
        /// </summary>
        void BuscaTextoNaAarvore()
        {
            // Empty text warns and returns before the tree is touched, so the previous search
            // result stays visible.
            if (txtPesqTreeView.Text == "")
            {
                MessageBox.Show("Informe o texto a ser pesquisado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Rebuilding first discards the expansion left by the previous search, so only this
            // search's matches end up expanded.
            CarregaArvore();

            List<TreeNode> foundNodes = treeView1.FindNodesByText(txtPesqTreeView.Text);
            if (foundNodes.Count > 0)
            {
                foreach (TreeNode node in foundNodes)
                {
                    treeView1.SelectedNode = node;
                    treeView1.SelectedNode.Expand();
                }
            }
            // The box is cleared whether or not anything matched.
            txtPesqTreeView.Clear();
        }

        private void txtPesqTreeView_Enter(object sender, EventArgs e)
        {
            // The light yellow background marks the focused search box and is reset to white on
            // Leave.
            txtPesqTreeView.BackColor = Color.LightYellow;
        }

        private void txtPesqTreeView_Leave(object sender, EventArgs e)
        {
            txtPesqTreeView.BackColor = Color.White;
        }

        /// <summary>
        /// Runs the handler chosen by the last AfterSelect. The name starts empty, so a double
        /// click before any selection does nothing.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (NomeEventoSelecionado != "")
            {
                // The panel shrinks to its 33x33 collapsed size before the screen opens.
                pnl_pesquisa_lateral.Parent = this;
                pnl_pesquisa_lateral.Size = new Size(33, 33);
                btnAbreFechaPesquisaLateral.Text = ">>";

                // The tree is rebuilt before the handler runs, so search expansion is reset while
                // the chosen screen opens.
                CarregaArvore();

                RaiseEventByName(NomeEventoSelecionado, null, null);
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Same search as pressing Enter in the box, including the empty-text warning.
            BuscaTextoNaAarvore();
        }
    }
}
