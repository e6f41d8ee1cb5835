/*
 * Menu click handlers for the main window that open other screens, most of them after an access
 * check. The usual path asks UteisForms.Permissoes whether the login in ConfigRetaguarda.IdLogin
 * may reach a screen or a group. If not, it shows a notice and returns. If so, it stores a
 * namespace prefix in UteisForms.FormPadrao and passes a "PREFIX.FormName" string and a module
 * name to MenuSistema.menuPrincipal. Product report entries instead write the shared
 * UteisForms.TituloRelatorio, build ESTOQUE.FrmProdutoRelatorio with a mode string, and hand it to
 * MenuSistema.AbreFormParametrizado. Some entries skip the check: the remote-access launchers, the
 * update history dialog, the consolidated-stock screen and the terminal load screen.
 */
using ACBrConfig;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;
using static POJOS.ClassBalanca;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;
using BLL;
using System.Diagnostics.Eventing.Reader;
using RETAGUARDA;
using AutoUpdaterDotNET;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// The denied branch returns before FormPadrao is assigned, so a refused click leaves
        /// whatever prefix an earlier handler stored.
        /// </summary>
        private void inventárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmInventario", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FormPadrao is written before menuPrincipal runs, and in most handlers it equals the
            // prefix of the screen string passed next (here "ESTOQUE" with
            // "ESTOQUE.FrmInventario"). New handlers should keep that order.
            UteisForms.FormPadrao = "ESTOQUE";
            // The module argument here is UteisForms.ModuloSistema. The FORMS screens further
            // down, and some ESTOQUE and FINANCEIRO ones, pass the literal "RETAGUARDA" instead.
            MenuSistema.menuPrincipal("ESTOQUE.FrmInventario", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Permission key and screen name are the same string, "FrmAjusteApuracao". This matches
        /// the pattern most handlers in this file follow.
        /// </summary>
        private void ajusteDeAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAjusteApuracao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The FISCAL screens in this file all pair the "FISCAL" prefix with ModuloSistema as
            // the module argument.
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmAjusteApuracao", "", UteisForms.ModuloSistema);           
        }

        /// <summary>
        /// Same check-then-open sequence, keyed on "FrmLancamentoInicialSaldoCreditoIcms" for both
        /// the permission and the screen.
        /// </summary>
        private void lançamentoSaldoInicialDeCréditoDeICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLancamentoInicialSaldoCreditoIcms", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmLancamentoInicialSaldoCreditoIcms", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// This handler and livroDeApuraçãoPÍSCOFINS share the permission key and open the same
        /// screen string, so the two menu entries behave identically. A change to one should be
        /// made to both.
        /// </summary>
        private void apuraçãoPISCPFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmApuracaoPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmApuracaoPisCofins", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// The try/catch covers both the permission query and form creation, and any exception
        /// appears as an error box. Without it, the exception would leave the click event
        /// unhandled.
        /// </summary>
        private void auditoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The first argument here is "AU", while most screen handlers in this file pass
                // "C". Both keys are used as they stand.
                if (!UteisForms.Permissoes("AU", "FrmAuditoriaPadrao", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // This screen bypasses MenuSistema. It receives this window's Name in its
                // constructor, is attached directly to this form as MDI parent, and is shown
                // modelessly.
                new FORMSPADRAO.FrmAuditoriaPadrao(Name) {MdiParent = this}.Show();
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void planoContaAntigoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same behavior as apuraçãoPISCPFINS: same permission key "FrmApuracaoPisCofins" and same
        /// target screen.
        /// </summary>
        private void livroDeApuraçãoPÍSCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmApuracaoPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmApuracaoPisCofins", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Starting here, the FORMS screens pass the literal module "RETAGUARDA" to menuPrincipal
        /// rather than ModuloSistema.
        /// </summary>
        private void mesasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMesa", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FormPadrao gets "FORMS", matching the "FORMS." prefix of the screen string on the
            // next line.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMesa", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmSetor" for both the permission check and the screen.
        /// </summary>
        private void setorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmSetor", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmSetor", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmImpressora" for both the permission check and the screen.
        /// </summary>
        private void impressorasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmImpressora", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmImpressora", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmAcompanhamento" for both the permission check and the screen.
        /// </summary>
        private void acompanhamentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAcompanhamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAcompanhamento", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmGuia" for both the permission check and the screen.
        /// </summary>
        private void guiasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGuia", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGuia", "", "RETAGUARDA");
        }

        private void contaCorrenteExtratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TituloRelatorio is set before the permission check, so it changes even when the user
            // is refused. Any later reader of that shared value sees this title.
            UteisForms.TituloRelatorio = "Conta Corrente - Extrato";

            // Access is checked against the group key "Financeiro" with "R" as the first argument,
            // not against the screen's own name.
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaMovimentoExtrato", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmCardapio" and opened under the FORMS prefix with module "RETAGUARDA".
        /// </summary>
        private void cardápioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCardapio", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmCardapio", "", "RETAGUARDA");
        }

        /// <summary>
        /// The log write on the success path runs only after menuPrincipal returns without
        /// throwing. An exception from the check or the menu call goes to the catch and skips the
        /// log line.
        /// </summary>
        private void entregadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.Permissoes("C", "FrmEntregador", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The value stored in FormPadrao here is "FORMSPADRAO", while the screen string
                // passed next starts with "FORMS.".
                UteisForms.FormPadrao = "FORMSPADRAO";
                MenuSistema.menuPrincipal("FORMS.FrmEntregador", "", "RETAGUARDA");

                // Writes a fixed text to the file named by ArquivoMensagem through
                // UteisForms.ArquivoLog. It records only that menuPrincipal completed.
                UteisForms.ArquivoLog(ArquivoMensagem,"Cliente: depois  MenuSistema.menuPrincipal");
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Access uses the "Gerencial" group with first argument "R", the same key the DRE handler
        /// checks. Granting or removing that group affects both entries.
        /// </summary>
        private void vendasCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmVendasCartao", "", "RETAGUARDA");

                // Same fixed log text as the entregadores handler, so log lines alone do not show
                // which of the two menus ran.
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois  MenuSistema.menuPrincipal");
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// No permission check. AbrePrograma receives a display name and an executable file name.
        /// </summary>
        private void teamViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("TeamViewer", "teamviewer.exe");
        }

        /// <summary>
        /// Like the TeamViewer entry: no check, only a display name and an executable file name
        /// passed to AbrePrograma.
        /// </summary>
        private void showMyPcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("ShowMyPC", "ShowMyPC3515.exe");
        }

        /// <summary>
        /// This FINANCEIRO screen passes "RETAGUARDA" as module, unlike the DRE handler, which
        /// passes ModuloSistema.
        /// </summary>
        private void conciliaçãoCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConciliacaoVendaCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmConciliacaoVendaCartao", "", "RETAGUARDA");
        }
        
        /// <summary>
        /// Keyed on "FrmCreditoPisCofins" for both the permission and the FISCAL screen.
        /// </summary>
        private void tipoDeCréditoPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCreditoPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmCreditoPisCofins", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// First argument "R", and the permission key is spelled exactly like the screen name
        /// "FrmVendasComissaoPoduto". Both strings must keep that spelling for the check and the
        /// screen lookup to line up.
        /// </summary>
        private void produtoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "FrmVendasComissaoPoduto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasComissaoPoduto", "", "RETAGUARDA");
        }

        /// <summary>
        /// No permission check. FormPadrao is set before the target screen is chosen, and the
        /// prefix is "ESTOQUE" for either outcome.
        /// </summary>
        private void cargaDeProdutosTerminalDeConsultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";

            string Tela = "ESTOQUE.FrmCargaTerminalConsulta";
            // Plain string equality: the screen switches only when UteisEmpresa.Cnpj holds exactly
            // these digits, with no punctuation. Traced: Cnpj "11222333000181" gives Tela
            // "ESTOQUE.FrmCargaSite". Any other value, including null, leaves
            // "ESTOQUE.FrmCargaTerminalConsulta".
            if (UteisEmpresa.Cnpj == "11222333000181")
                Tela = "ESTOQUE.FrmCargaSite";

            MenuSistema.menuPrincipal(Tela, "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Keyed on "FrmComissaoVendedor". Its sibling vendedorPedido uses a separate key, so the
        /// two commission screens can be granted independently.
        /// </summary>
        private void vendedorToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmComissaoVendedor", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedor", "", "RETAGUARDA");
        }

        /// <summary>
        /// Opens directly with no permission check, so every logged-in user reaching this menu item
        /// gets the screen.
        /// </summary>
        private void estoqueNãoConsolidadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEstoqueNaoConsolidado", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Keyed on "FrmImportaArquivoFilialSpedPisCofins" for both the permission and the screen.
        /// </summary>
        private void importaçãoSpedPisCofinsFilialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmImportaArquivoFilialSpedPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmImportaArquivoFilialSpedPisCofins", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Shown modally with ShowDialog and an empty string argument. It blocks this window until
        /// closed, has no MDI parent and is not permission-checked.
        /// </summary>
        private void históricosDeAtualizaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FORMS.FrmHistoricoAtualizacoes frm = new FORMS.FrmHistoricoAtualizacoes("");
            frm.ShowDialog();
        }

        /// <summary>
        /// Permission key and screen name share the spelling "FrmCreditoPressumidoEstoque", which
        /// must stay identical in both places.
        /// </summary>
        private void créditoPressumidoEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCreditoPressumidoEstoque", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmCreditoPressumidoEstoque", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Keyed on "FrmReprocessaSped" and opened under FISCAL with ModuloSistema.
        /// </summary>
        private void reprocessaSpedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmReprocessaSped", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmReprocessaSped", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Access is decided by user name alone, not by Permissoes. C# string == is case-sensitive,
        /// so only NomeUsuario exactly "ADMIN" passes, and "admin" is refused.
        /// </summary>
        private void consultasAvançadasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ConfigRetaguarda.NomeUsuario == "ADMIN")
            {
                UteisForms.FormPadrao = "FORMS";
                MenuSistema.menuPrincipal("FORMS.FrmConsultaSql", "", UteisForms.ModuloSistema);
                // This return keeps the refusal message below from showing after the screen opens.
                // Without it, the allowed user would see both.
                return;
            }

            MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same "Gerencial" report group as vendasCartão, but opened under the FINANCEIRO prefix
        /// with ModuloSistema.
        /// </summary>
        private void dREToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmDRE", "", UteisForms.ModuloSistema);
        }
        
        /// <summary>
        /// Keyed on "FrmAgendadorTarefa" and opened under FORMS with ModuloSistema, unlike the
        /// earlier FORMS screens that pass "RETAGUARDA".
        /// </summary>
        private void agendadorDeTarefasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAgendadorTarefa", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmAgendadorTarefa", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Third remote-access launcher. Like the other two, it has no permission check and passes
        /// only a display name and an executable name.
        /// </summary>
        private void anyDeskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("AnyDesk", "AnyDesk.exe");
        }

        /// <summary>
        /// Permission key "FrmZeraEstoqueBalanco" and FORMS prefix, although the screen concerns
        /// stock.
        /// </summary>
        private void zerarEstoqueBalançoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmZeraEstoqueBalanco", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmZeraEstoqueBalanco", "", UteisForms.ModuloSistema);
        }
        
        /// <summary>
        /// Keyed on "FrmProdutoRecontagemEstoque" for both the permission and the ESTOQUE screen.
        /// </summary>
        private void recontagemDeEstoqueManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmProdutoRecontagemEstoque", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoRecontagemEstoque", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// The permission key "remarcacao_preco" with first argument "A" is not the screen name.
        /// Access to FrmAlteracaoPreco therefore follows that key, not a form-named entry.
        /// </summary>
        private void alteraçãoDePreçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("A", "remarcacao_preco", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAlteracaoPreco", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Keyed on "FrmImportarVendasTxt" and opened under FORMS with ModuloSistema.
        /// </summary>
        private void importarVendasTXTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmImportarVendasTxt", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmImportarVendasTxt", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Keyed on "FrmReservaEstoqueOrcamento". This ESTOQUE screen passes "RETAGUARDA" as
        /// module.
        /// </summary>
        private void reservaDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmReservaEstoqueOrcamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmReservaEstoqueOrcamento", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmProducao" and opened under ESTOQUE with module "RETAGUARDA".
        /// </summary>
        private void produçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmProducao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProducao", "", "RETAGUARDA");
        }

        private void fluxoDeCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// First of five product-report handlers. All check the "Produtos" group with "R", and they
        /// differ only in the title text and the mode string given to FrmProdutoRelatorio.
        /// </summary>
        private void com4PreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As in the extract handler, the title is written before the permission check and
            // stays changed after a refusal.
            UteisForms.TituloRelatorio = "Relatório c/ 4 preços";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The constructor argument selects the report variant. All five handlers pass the same
            // key "ESTOQUE.FrmProdutoRelatorio" to AbreFormParametrizado, so only this string
            // tells the variants apart.
            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("4Precos");
            // The MDI parent comes from MenuSistema for module "RETAGUARDA" rather than from this.
            // The parent must be set before AbreFormParametrizado receives the instance.
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }

        /// <summary>
        /// Same report pattern, with mode "TabelaPreco" and its own title.
        /// </summary>
        private void padrãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Tabela de Preço";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("TabelaPreco");
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }

        /// <summary>
        /// Same report pattern, with mode "TipoPreco" and its own title.
        /// </summary>
        private void porTipoDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Tipo de Preço";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("TipoPreco");
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }

        /// <summary>
        /// Same report pattern, with mode "ProdutoTributacao" and its own title.
        /// </summary>
        private void tributaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Produtos p/ Tributação";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("ProdutoTributacao");
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }

        /// <summary>
        /// Same report pattern, with mode "Produto" and the plain products title.
        /// </summary>
        private void geralToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Produtos";

            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("Produto");
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }

        /// <summary>
        /// Keyed on "FrmConcentradorMobile" and opened under FORMS with module "RETAGUARDA".
        /// </summary>
        private void cargaMobileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConcentradorMobile", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmConcentradorMobile", "", "RETAGUARDA");
        }

        /// <summary>
        /// Keyed on "FrmComissaoVendedorPedido", separate from the key vendedor uses, and opened
        /// under ESTOQUE with "RETAGUARDA".
        /// </summary>
        private void vendedorPedidoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmComissaoVendedorPedido", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComissaoVendedorPedido", "", "RETAGUARDA");
        }
    }

    
}
