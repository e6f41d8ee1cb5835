/*
 * Menu click handlers for the main window. Most handlers follow one path: ask
 * UteisForms.Permissoes whether the logged-in user may open an entry, show an information box and
 * return if not, then set the static UteisForms.FormPadrao to a group name and call
 * MenuSistema.menuPrincipal with a "GROUP.FormName" string. The module argument is either the
 * literal "RETAGUARDA" or the current UteisForms.ModuloSistema, depending on the handler. Some
 * handlers work differently: they check a module flag or the user name instead, build the form
 * themselves and show it as an MDI child or modal dialog, or start an external program through
 * UteisForms.AbrePrograma.
 */
using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using Utilitario;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Net.Mail;
using DB;
using DAO;
using BLL;
using System.Diagnostics.Eventing.Reader;
using Newtonsoft.Json;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// The permission check runs before FormPadrao is assigned, so a denied click returns
        /// without touching any shared static value.
        /// </summary>
        private void livroDeEntradaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The second argument names the permission entry, here the form name without its group
            // prefix. Every check in this file passes ConfigRetaguarda.IdLogin and "R" as the last
            // two arguments.
            if (!UteisForms.Permissoes("C", "FrmLivroEntradaIcms", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Assigned just before the call, so the stored group ("FISCAL") matches the prefix of
            // the form string passed to menuPrincipal on the next line.
            UteisForms.FormPadrao = "FISCAL";

            // The module comes from UteisForms.ModuloSistema rather than a literal, so it follows
            // whatever module value is current when the click happens.
            MenuSistema.menuPrincipal("FISCAL.FrmLivroEntradaIcms", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Same check-then-open sequence, for the FISCAL form FrmPlanoContaContabil.
        /// </summary>
        private void planoDeContasContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPlanoContaContabil", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmPlanoContaContabil", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Same sequence for FISCAL.FrmCentroCustoContabil, with the form name as the permission
        /// entry.
        /// </summary>
        private void centroDeCustoContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCentroCustoContabil", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmCentroCustoContabil", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Access here depends on the "Gerencial" permission entry, not on an entry named after the
        /// form.
        /// </summary>
        private void curvaABCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            // Uses the literal module "RETAGUARDA" instead of ModuloSistema.
            MenuSistema.menuPrincipal("ESTOQUE.FrmCurvaABC", "", "RETAGUARDA");
        }

        private void sintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Two gates, checked in this order. The module flag is tested first, and only then the
        /// user permission.
        /// </summary>
        private void gerarSintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag must equal the string "1" exactly. Any other value, including null or "0",
            // shows the message and returns before Permissoes is called.
            if (Informativo.modulo_sintegra != "1")
            {
                // The message includes the current UteisEmpresa.Cnpj and asks the user to check
                // the internet connection and restart.
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\n" +
                                       "Verifique a conexão com a Internet !\n" +
                                       "Reinicie o Diamante Retaguarda e tente novamente !"
                    , "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reached only when the module flag is "1".
            if (!UteisForms.Permissoes("C", "FrmSintegra", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmSintegra", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// ESTOQUE group, opened with the current ModuloSistema.
        /// </summary>
        private void inventárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmInventario", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmInventario", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// FISCAL.FrmAjusteApuracao, opened through the usual check-then-open sequence.
        /// </summary>
        private void ajusteDeAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAjusteApuracao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmAjusteApuracao", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// The permission entry name matches the form name exactly,
        /// FrmLancamentoInicialSaldoCreditoIcms.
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
        /// Opens the same form, with the same permission entry and module, as
        /// livroDeApuraçãoPÍSCOFINSToolStripMenuItem_Click, so both menu items behave the same.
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
        /// Unlike most handlers here, this one creates the form itself instead of going through
        /// MenuSistema.menuPrincipal.
        /// </summary>
        private void auditoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses "AU" as the first argument, unlike the "C", "R" and "A" values used by the
                // other checks in this file.
                if (!UteisForms.Permissoes("AU", "FrmAuditoriaPadrao", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Passes this window's Name property to the constructor. Each click creates a new
                // instance.
                FrmAuditoriaPadrao frm = new FrmAuditoriaPadrao(Name);
                // Parented to this window directly, not to the form returned by
                // MenuSistema.RetornaFormularioPai.
                frm.MdiParent = this;
                // Shown modelessly, so the handler returns as soon as the form is displayed.
                frm.Show();
            }
            catch (Exception ex)
            {
                // Any exception from the permission check, the constructor or Show ends up here
                // and is shown as an error box with the exception message.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void planoContaAntigoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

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
        /// The FORMS group handlers from here on pass the literal module "RETAGUARDA".
        /// </summary>
        private void mesasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMesa", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMesa", "", "RETAGUARDA");
        }

        /// <summary>
        /// FORMS.FrmSetor, gated by the FrmSetor permission entry.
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
        /// FORMS.FrmImpressora, gated by the FrmImpressora permission entry.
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
        /// FORMS.FrmAcompanhamento, same check-then-open sequence.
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
        /// FORMS.FrmGuia, same check-then-open sequence.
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

        /// <summary>
        /// The report title is set before the permission check, so UteisForms.TituloRelatorio
        /// changes even when access is denied.
        /// </summary>
        private void contaCorrenteExtratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Conta Corrente - Extrato";

            // Checks the "Financeiro" entry with "R" as the first argument, rather than an entry
            // named after the form.
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaMovimentoExtrato", "", "RETAGUARDA");
        }

        /// <summary>
        /// FORMS.FrmCardapio, gated by its own permission entry and opened under "RETAGUARDA".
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
        /// Wrapped in try/catch, so an exception from menuPrincipal is shown to the user instead of
        /// escaping the click handler.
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
                // The group value stored here is "FORMSPADRAO", while the form string below keeps
                // the "FORMS." prefix.
                UteisForms.FormPadrao = "FORMSPADRAO";
                MenuSistema.menuPrincipal("FORMS.FrmEntregador", "", "RETAGUARDA");
                // Writes a fixed trace line to ArquivoMensagem. It runs only if menuPrincipal
                // returned without throwing.
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois  MenuSistema.menuPrincipal");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gated by the "Gerencial" entry with "R" as the first argument, the same check used by
        /// the DRE handler.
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
                // The same fixed trace text as the entregadores handler, also written only after a
                // successful menuPrincipal call.
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois  MenuSistema.menuPrincipal");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// Same call pattern as the handler above, with a different display name and executable.
        /// </summary>
        private void showMyPcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("ShowMyPC", "ShowMyPC3515.exe");
        }

        /// <summary>
        /// FINANCEIRO group, opened under the literal "RETAGUARDA" module.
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
        /// FISCAL.FrmCreditoPisCofins, opened with the current ModuloSistema.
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
        /// The permission entry and the form string both use the spelling
        /// "FrmVendasComissaoPoduto", so any rename must change both.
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
        /// No permission check: any logged-in user can reach one of the two forms below.
        /// </summary>
        private void cargaDeProdutosTerminalDeConsultaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            var frm = "ESTOQUE.FrmCargaTerminalConsulta";
            // The company CNPJ is compared as an exact string against one literal. Only that value
            // switches the target to ESTOQUE.FrmCargaSite; every other CNPJ opens
            // FrmCargaTerminalConsulta. FormPadrao stays "ESTOQUE" in both cases.
            if (UteisEmpresa.Cnpj == "17033675000130")
            {
                frm = "ESTOQUE.FrmCargaSite";
            }
            MenuSistema.menuPrincipal(frm, "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// ESTOQUE.FrmComissaoVendedor, gated by the FrmComissaoVendedor entry.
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
        /// Opens the form with no permission check.
        /// </summary>
        private void estoqueNãoConsolidadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEstoqueNaoConsolidado", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// FISCAL.FrmImportaArquivoFilialSpedPisCofins, same check-then-open sequence.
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
        /// No permission check and no MDI parent. ShowDialog blocks this window until the history
        /// form is closed.
        /// </summary>
        private void históricosDeAtualizaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FORMS.FrmHistoricoAtualizacoes visfrm = new FORMS.FrmHistoricoAtualizacoes("");
            visfrm.ShowDialog();
        }

        /// <summary>
        /// The permission entry and the form string share the spelling
        /// "FrmCreditoPressumidoEstoque".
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
        /// FISCAL.FrmReprocessaSped, opened with the current ModuloSistema.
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

        private void consultasAvançadasToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Access depends only on an exact, case-sensitive match of the user name with "ADMIN";
            // Permissoes is not consulted. A user named "admin" or "Admin" is denied.
            if (POJOS.ConfigRetaguarda.NomeUsuario == "ADMIN")
            {
                UteisForms.FormPadrao = "FORMS";
                MenuSistema.menuPrincipal("FORMS.FrmConsultaSql", "", UteisForms.ModuloSistema);
            }
            else
            {
                // Denial shows the same message as the permission-based handlers.
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// Gated by the "Gerencial" entry with "R", like vendasCartão, but opened with
        /// ModuloSistema instead of the literal module.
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
        /// FORMS.FrmAgendadorTarefa, opened with the current ModuloSistema.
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
        /// Starts another external executable through AbrePrograma, again with no permission check.
        /// </summary>
        private void anyDeskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.AbrePrograma("AnyDesk", "AnyDesk.exe");
        }

        /// <summary>
        /// FORMS.FrmZeraEstoqueBalanco, gated by its own permission entry.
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
        /// ESTOQUE.FrmProdutoRecontagemEstoque, same check-then-open sequence.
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
        /// Uses "A" as the first argument and the "remarcacao_preco" entry, so access follows that
        /// right rather than an entry named after FrmAlteracaoPreco.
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
        /// FORMS.FrmImportarVendasTxt, opened with the current ModuloSistema.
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
        /// ESTOQUE.FrmReservaEstoqueOrcamento, opened under the literal "RETAGUARDA" module.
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
        /// ESTOQUE.FrmProducao, gated by the FrmProducao entry.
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
        /// Builds the report form itself so it can pass a mode string, then hands the instance to
        /// MenuSistema. FormPadrao is not assigned on this path.
        /// </summary>
        private void com4PreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The title is set before the permission check, so it changes even when access is
            // denied.
            UteisForms.TituloRelatorio = "Relatório c/ 4 preços";
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // "4Precos" selects this report's mode. The padrão handler builds the same form class
            // with "TabelaPreco".
            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("4Precos");
            // The MDI parent is looked up through MenuSistema.RetornaFormularioPai with
            // "RETAGUARDA", not taken from this window.
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            // Passes the already-built instance together with its "GROUP.FormName" string.
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);

        }

        /// <summary>
        /// Same sequence as com4Preços, differing only in the title and the "TabelaPreco" mode
        /// string.
        /// </summary>
        private void padrãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório de Tabela de Preço";
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A new instance per click, built with the "TabelaPreco" mode.
            ESTOQUE.FrmProdutoRelatorio frm = new ESTOQUE.FrmProdutoRelatorio("TabelaPreco");
            frm.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", frm);
        }
    }
}
