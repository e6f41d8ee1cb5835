/*
 * Code behind the main window's menu: most click handlers check a permission through
 * UteisForms.Permissoes, set UteisForms.FormPadrao and pass a form name to
 * MenuSistema.menuPrincipal. The menu strip is mirrored into a side tree, where each node's Tag
 * holds a menu item's Name. Selecting, searching or double-clicking a node turns that Tag into a
 * handler name ending in "_Click", which RaiseEventByName finds by reflection and calls, so the
 * tree reuses the menu's handlers. The form also holds a web notification panel loaded from a
 * per-company address, which is hidden on the first top-level menu click and toggled by a button.
 */
using BLL;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Opens the tax update form with no permission check, unlike most handlers below.
        /// </summary>
        private void receberDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizaTributacaoMixFiscal", "", "RETAGUARDA");
        }

        /// <summary>
        /// Clears and rebuilds treeView1 from the given strip, with one root node per top-level
        /// item; each top-level item is cast to ToolStripMenuItem by the foreach.
        /// </summary>
        private void MontarTreeViewComEventos(MenuStrip menuStrip)
        {
            treeView1.ImageList = imageList2;
            treeView1.Nodes.Clear();
            // Iterar sobre os itens do MenuStrip e carregar os eventos nos nós
            foreach (ToolStripMenuItem menuItem in menuStrip.Items)
            {
                TreeNode node = MontarNodeComEventos(menuItem);
                treeView1.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Builds the node for one menu item and recurses into its drop-down, adding only
        /// ToolStripMenuItem children, so separators and other item types get no node. Tag stores
        /// the item's Name, which later becomes the handler name, e.g. "ctl_dashboard" leads to
        /// ctl_dashboard_Click.
        /// </summary>
        private TreeNode MontarNodeComEventos(ToolStripMenuItem menuItem)
        {
            TreeNode node = new TreeNode(menuItem.Text);
            node.Tag = menuItem.Name; // Salvar o nome do menu para referência posterior

            // Percorrer itens do menu (recursivo para submenus)
            if (menuItem.HasDropDownItems)
            {
                foreach (var subItem in menuItem.DropDownItems)
                {
                    if (subItem is ToolStripMenuItem subMenuItem)
                    {
                        TreeNode subNode = MontarNodeComEventos(subMenuItem);
                        // The recursive call has already set this same Tag.
                        subNode.Tag = subMenuItem.Name; // Salvar o nome do submenu para referência
                        node.Nodes.Add(subNode);
                    }
                }
            }

            return node;
        }

        /// <summary>
        /// Depth-first search for the sub-item whose Name equals valor, using the shared achouMenu
        /// field as a stop flag: once a match sets it, no further subtrees are searched. The
        /// top-level item itself is never compared, only its descendants. achouMenu is never reset
        /// here, so it must be false before a new search or the search skips every recursive call.
        /// </summary>
        private ToolStripItem VarreMenu(ToolStripMenuItem menuItem, string valor)
        {
            ToolStripItem itemRetorno = null;
            if (menuItem.HasDropDownItems)
            {
                foreach (var subItem in menuItem.DropDownItems)
                {
                    if (subItem is ToolStripMenuItem subMenuItem)
                    {
                        if (valor == subMenuItem.Name)
                        {
                            achouMenu = true;
                            return subMenuItem;
                        }
                        else
                        {
                            if (!achouMenu)
                            {
                                // Before any match, itemRetorno is still null, so being
                                // overwritten by a failed recursion loses nothing; once a match is
                                // found, the flag stops further recursion and the value found is
                                // returned.
                                itemRetorno = VarreMenu(subMenuItem, valor);
                            }
                        }
                    }
                }
            }
            return itemRetorno;
        }



        /// <summary>
        /// Remembers the handler name of the selected node for the EventArgs double-click handler;
        /// e.g. Tag "comprasCurvaABCToolStripMenuItem" becomes
        /// "comprasCurvaABCToolStripMenuItem_Click". Nodes without a Tag leave the previous name in
        /// place.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                NomeEventoSelecionado = e.Node.Tag.ToString();
                NomeEventoSelecionado = NomeEventoSelecionado + "_Click";
            }
        }

        /// <summary>
        /// Looks up a non-public instance method of this form by exact name and, if found, wraps it
        /// in an EventHandler and calls it with the given arguments. A missing name does nothing; a
        /// method whose signature does not match EventHandler makes Delegate.CreateDelegate throw.
        /// </summary>
        public void RaiseEventByName(string eventName, object sender, EventArgs e)
        {
            // Usar reflexão para buscar o evento pelo nome
            MethodInfo eventInfo = this.GetType().GetMethod(eventName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (eventInfo != null)
            {
                // Chamar o método privado (considera-se como um evento)
                EventHandler handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, eventInfo);
                handler?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Toggles the side search panel, using the button's Tag as the state marker: "&lt;&lt;"
        /// means open, so it shrinks to 1x1 and the marker becomes "&gt;&gt;"; otherwise it is
        /// restored to size_panel_lateral_origenal and the search box gets focus.
        /// </summary>
        private void btnAbreFechaPesquisaLateral_Click(object sender, EventArgs e)
        {

            if (btnAbreFechaPesquisaLateral.Tag == "<<")
            {
                // Parent is set to the form again on both branches before resizing.
                this.pnl_pesquisa_lateral.Parent = this;
                this.pnl_pesquisa_lateral.Size = new System.Drawing.Size(1, 1);
                btnAbreFechaPesquisaLateral.Tag = ">>";
            }
            else
            {
                int l = this.size_panel_lateral_origenal.Height;
                int w = this.size_panel_lateral_origenal.Width;
                this.pnl_pesquisa_lateral.Parent = this;
                this.pnl_pesquisa_lateral.Size = new System.Drawing.Size(w, l);
                btnAbreFechaPesquisaLateral.Tag = "<<";
                txtPesqTreeView.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the tree from menuStrip1; any exception is only written to the log file, which
        /// leaves the tree with whatever nodes were added after it was cleared.
        /// </summary>
        private void CarregaArvore()
        {
            try
            {
                MontarTreeViewComEventos(this.menuStrip1);
            }
            catch (Exception exCarreARvore)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaArvore:  err : " + exCarreARvore.Message);
            }
        }

        /// <summary>
        /// Takes the handler name straight from the double-clicked node, appends "_Click" and calls
        /// it with null sender and null arguments, so the target handlers must not use either.
        /// </summary>
        private void treeView1_DoubleClick(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                string nomeEvento = e.Node.Tag.ToString(); // Nome do ControlName salvo na Tag
                nomeEvento = nomeEvento + "_Click";
                RaiseEventByName(nomeEvento, null, null);
            }
        }

        /// <summary>
        /// Enter in the search box runs the same search as the Buscar button.
        /// </summary>
        private void txtPesqTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                BuscaTextoNaAarvore();
            }
        }

        /// <summary>
        /// Searches the tree for the typed text and reveals matches; empty text only shows a
        /// warning.
        /// </summary>
        private void BuscaTextoNaAarvore()
        {

            if (txtPesqTreeView.Text == "")
            {
                MessageBox.Show("Informe o texto a ser pesquisado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Rebuilding first collapses nodes expanded by an earlier search, so only the current
            // matches are left expanded.
            CarregaArvore();

            // Encontrar nós que correspondem ao texto
            List<TreeNode> nodesFound = treeView1.FindNodesByText(txtPesqTreeView.Text);
            if (nodesFound.Count > 0)
            {
                // Each match is selected and expanded in turn, so all matches end up expanded and
                // the last one stays selected.
                foreach (TreeNode node in nodesFound)
                {
                    treeView1.SelectedNode = node;
                    treeView1.SelectedNode.Expand();
                }
            }

            // Clearing the box means the next Enter needs new text, or the empty-text warning
            // appears.
            txtPesqTreeView.Clear();
        }

        /// <summary>
        /// Highlights the search box while it has focus; Leave restores white.
        /// </summary>
        private void txtPesqTreeView_Enter(object sender, EventArgs e)
        {
            txtPesqTreeView.BackColor = System.Drawing.Color.LightYellow;

        }

        private void txtPesqTreeView_Leave(object sender, EventArgs e)
        {
            txtPesqTreeView.BackColor = System.Drawing.Color.White;

        }

        /// <summary>
        /// Opens the item remembered by treeView1_AfterSelect: the side panel is shrunk to 33x33
        /// and the tree rebuilt before the handler runs. An empty NomeEventoSelecionado does
        /// nothing.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (NomeEventoSelecionado != "")
            {
                this.pnl_pesquisa_lateral.Parent = this;
                this.pnl_pesquisa_lateral.Size = new System.Drawing.Size(33, 33);
                // This sets the button's Text, while btnAbreFechaPesquisaLateral_Click reads and
                // writes its Tag.
                btnAbreFechaPesquisaLateral.Text = ">>";
                CarregaArvore();
                RaiseEventByName(NomeEventoSelecionado, null, null);
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            BuscaTextoNaAarvore();
        }

        /// <summary>
        /// Sets tooltips on two buttons, logs the step and points webView21 at the notification
        /// page for this company, built by appending UteisEmpresa.Cnpj to the base address.
        /// </summary>
        private void CarregaDadosWeb()
        {
            try
            {
                ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
                toolTip1.SetToolTip(this.btn_baixar_boleto, "Baixar Boletos");
                toolTip1.SetToolTip(this.btnEsconder, "Abrir ou Fechar Notificações");

                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaDadosWeb : Inicio ");
                ArrayList clientesDados = new ArrayList();

                string uriString = "https://portal.example/api/historico_retaguarda/" + UteisEmpresa.Cnpj;
                
                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaDadosWeb : String Uri : " + uriString);
                webView21.Source = new Uri(uriString);
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so callers such as backgroundWorker1_DoWork
                // see the failure.
                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaDadosWeb() - erro: " + ex.Message.ToString());
                throw;
            }
        }

        /// <summary>
        /// Toggles the web notification panel, using a width above 40 as the open state. Closing
        /// shrinks it to 0x0, hides this button and sets AcionouEventoClickEsconderPainelWeb, so
        /// MenuItem_Click will not close it again; opening reloads the page and restores
        /// size_panel_DadosWeb.
        /// </summary>
        private void btnEsconder_Click(object sender, EventArgs e)
        {
            System.Drawing.Size size_panel_DadosWeb_Atual = pnlDadosWeb.Size;
            if (size_panel_DadosWeb_Atual.Width > 40)
            {
                this.AcionouEventoClickEsconderPainelWeb = true;
                this.pnlDadosWeb.Parent = this;
                this.pnlDadosWeb.Size = new System.Drawing.Size(0, 0);
                btnEsconder.Visible = false;
            }
            else
            {
                try
                {
                    // A failed reload is only logged, so the panel is still restored.
                    webView21.Reload();
                }
                catch (Exception eg)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "btnEsconder_Click() - erro: " + eg.Message.ToString());
                }
                int l = this.size_panel_DadosWeb.Height;
                int w = this.size_panel_DadosWeb.Width;
                this.pnlDadosWeb.Parent = this;
                this.pnlDadosWeb.Size = new System.Drawing.Size(w, l);
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker: loads the web panel and then calls UteisForms.LeRetorno.
        /// If CarregaDadosWeb throws, LeRetorno is skipped and the BackgroundWorker passes the
        /// exception to its completion event.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CarregaDadosWeb();
            UteisForms.LeRetorno();
        }

        private void btn_baixar_boleto_Click(object sender, EventArgs e)
        {
            FrmBaixarBoleto f = new FrmBaixarBoleto();
            f.ShowDialog();
        }

        /// <summary>
        /// Adds MenuItem_Click to each top-level menu item, alongside any handlers those items
        /// already have; calling it twice would attach it twice.
        /// </summary>
        private void CarregaAcionamentoMenu()
        {
            foreach (ToolStripMenuItem menuItem in this.menuStrip1.Items)
            {
                if (menuItem != null)
                {
                    ToolStripMenuItem menuPrincipal = menuItem;
                    menuPrincipal.Click += MenuItem_Click;
                }
            }
        }

        /// <summary>
        /// The first top-level menu click hides the web panel by calling btnEsconder_Click, unless
        /// the user already hid it; the flag is then set so later clicks leave the panel alone.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem menuItem)
            {
                if (!this.AcionouEventoClickEsconderPainelWeb)
                {
                    btnEsconder_Click(null, null);
                }
                this.AcionouEventoClickEsconderPainelWeb = true;
            }
        }

        /// <summary>
        /// Permission is checked before FormPadrao is set; on denial a message is shown and nothing
        /// else changes.
        /// </summary>
        private void comprasCurvaABCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            // Passes UteisForms.ModuloSistema as the last argument, where most handlers here pass
            // the literal "RETAGUARDA".
            MenuSistema.menuPrincipal("ESTOQUE.FrmCurvaABCCompra", "", UteisForms.ModuloSistema);
        }

        private void comprasXVendasXPerdasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasVendasPerdasProduto", "", "RETAGUARDA");
        }

        private void toolStripStatusLabel3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the company's Cnpj to the clipboard.
        /// </summary>
        private void toolStripStatusLabel4_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(UteisEmpresa.Cnpj);
        }

        /// <summary>
        /// Uses the FrmBaixarTabelasScanTech permission key, the same as
        /// promoçãoScantechToolStripMenuItem_Click.
        /// </summary>
        private void mercadappToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaMercadapp", "", "RETAGUARDA");
        }

        private void promoçãoProdutosEmPromoçãoDoDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the FrmPromocao permission key, the same as
        /// produtosEmPromoçãoDoDiaToolStripMenuItem_Click, but opens a different form.
        /// </summary>
        private void lançamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPromocao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmPromocao", "", "RETAGUARDA");
        }

        private void produtosEmPromoçãoDoDiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPromocao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoPromocaoDia", "", "RETAGUARDA");
        }

        /// <summary>
        /// The PIX transactions and bank reconciliation handlers share the FrmTransacaoTef
        /// permission key but set different FormPadrao values, each matching the prefix of the form
        /// name passed.
        /// </summary>
        private void transaçõesPIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTransacaoTef", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMSNFCE";
            MenuSistema.menuPrincipal("FORMSNFCE.FrmTransacoesGradePix", "", UteisForms.ModuloSistema);
        }

        private void conciliaçãoBancáriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTransacaoTef", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmConciliacaoBancaria", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// TipoRelatorioCompra is set to 2 before the permission check, so it keeps that value even
        /// when access is denied.
        /// </summary>
        private void comprasTributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigRetaguarda.TipoRelatorioCompra = 2;
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasProduto", "", "RETAGUARDA");
        }

        /// <summary>
        /// Report title and person type are set before the permission check and stay set on denial.
        /// The same FrmPessoaRelatorio form is opened by valeCrédito and cartãoFidelidade, with
        /// only TituloRelatorio different.
        /// </summary>
        private void listaDeClientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Clientes";
            UteisForms.TipoPessoaRelatorio = "tipo_cliente";
            if (!UteisForms.Permissoes("R", "Clientes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");

        }

        private void clientesSemComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!UteisForms.Permissoes("R", "Clientes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelCLientesSemCompra", "", "RETAGUARDA");
        }

        /// <summary>
        /// Also sets TipoRelatorioCompra to 2 before checking permission, like
        /// comprasTributaçãoToolStripMenuItem_Click.
        /// </summary>
        private void ordemDeServiçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigRetaguarda.TipoRelatorioCompra = 2;
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioOrdemServico", "", "RETAGUARDA");
            // FormPadrao is assigned again after menuPrincipal returns, so it is "ESTOQUE"
            // afterwards whatever that call left in it.
            UteisForms.FormPadrao = "ESTOQUE";
        }

        private void orçamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelatorioOrcamento", "", "RETAGUARDA");
        }

        private void porFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedor", "", "RETAGUARDA");
        }

        private void porProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void porVendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void porGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void promoçãoScantechToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmBaixarTabelasScanTech", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmScantechProdutosAtivos", "", "RETAGUARDA");
        }

        private void agendaDeContatosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAgendaTelefonica", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAgendaTelefonica", "", "RETAGUARDA");
        }

        /// <summary>
        /// Uses the DashBoard permission key and "Dashboard" as both FormPadrao and the name
        /// prefix.
        /// </summary>
        private void ctl_dashboard_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "DashBoard", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "Dashboard";
            MenuSistema.menuPrincipal("Dashboard.Dashboard", "", "RETAGUARDA");
        }

        /// <summary>
        /// Ctrl+L toggles the side search panel through its button handler, called with null
        /// arguments.
        /// </summary>
        private void FrmPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if( e.KeyCode.ToString() == "L")
                {
                    btnAbreFechaPesquisaLateral_Click(null, null);
                }

            }
        }

        /// <summary>
        /// Same report form as listaDeClientesToolStripMenuItem_Click; the title "VALE_CREDITO" is
        /// set before the permission check and stays set on denial.
        /// </summary>
        private void valeCréditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "VALE_CREDITO";
            UteisForms.TipoPessoaRelatorio = "tipo_cliente";
            if (!UteisForms.Permissoes("R", "Clientes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        /// <summary>
        /// Same pattern with the title "CARTAO_FIDELIDADE".
        /// </summary>
        private void cartãoFidelidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "CARTAO_FIDELIDADE";
            UteisForms.TipoPessoaRelatorio = "tipo_cliente";
            if (!UteisForms.Permissoes("R", "Clientes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void transferenciasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmRelTransferencia", "", "RETAGUARDA");
        }

        /// <summary>
        /// Builds FrmProdutoRelatorio directly, since its constructor takes the report kind
        /// ("ProdutoGrade"), sets the MDI parent from RetornaFormularioPai and opens the instance
        /// through AbreFormParametrizado rather than menuPrincipal. TituloRelatorio is set before
        /// the permission check and stays set on denial.
        /// </summary>
        private void gradeDeProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Grade de Produtos";
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ESTOQUE.FrmProdutoRelatorio f = new ESTOQUE.FrmProdutoRelatorio("ProdutoGrade");
            f.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", f);
        }

        /// <summary>
        /// Opens without a permission check and passes ModuloSistema as the module.
        /// </summary>
        private void cadastroViaAppToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmCadastroViaApp", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Opens without a permission check, like the other tax update entry in
        /// receberDadosToolStripMenuItem_Click.
        /// </summary>
        private void iMendesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizaTributacaoiMendes", "", UteisForms.ModuloSistema);
        }

        private void vendasModeloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasModelo", "", "RETAGUARDA");
        }

        private void vendasAnualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendaAnual", "", "RETAGUARDA");
        }

        /// <summary>
        /// Checks the FrmImportacaoTabelas key and opens the classification table form; FormPadrao
        /// is not set here, and any exception is swallowed with no message or log.
        /// </summary>
        private void reformaTributáriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.Permissoes("C", "FrmImportacaoTabelas", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                MenuSistema.menuPrincipal("ESTOQUE.FrmAtualizarTabelaCclassTrib", "", "RETAGUARDA");
            }
            catch
            {
            }
        }


        /// <summary>
        /// Opens a SQL connection and hands it to the import form, shown modally. The using block
        /// disposes the connection only after the dialog closes, so the form can use it for its
        /// whole lifetime; any failure, including in opening, is swallowed.
        /// </summary>
        private void ChamaImportarTabelacClassTrib()
        {
            try
            {

                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    ESTOQUE.FrmImportaTabelaCclassTrib frm = new ESTOQUE.FrmImportaTabelaCclassTrib(conn);
                    frm.ShowDialog();

                }
            }
            catch
            { }
        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose() rather than
        /// a finalizer, then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
