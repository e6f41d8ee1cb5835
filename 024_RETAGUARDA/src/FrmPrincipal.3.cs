/*
 * Menu click handlers of the main form that open other forms by passing a dotted "PREFIX.FormName"
 * path and "RETAGUARDA" to MenuSistema.menuPrincipal. Before opening, most handlers ask
 * UteisForms.Permissoes with the target class name and ConfigRetaguarda.IdLogin, and on false show
 * an information box and return. Some also stop first when Informativo.bloqueado is "1", and the
 * NFC-e entry further requires Informativo.modulo_nfce to be "1". On success the shared static
 * UteisForms.FormPadrao is written just before the open call. The exit and log-off handlers record
 * an audit entry through UteisForms.auditoria before ending the session.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {

      

        #region Estoque
        /// <summary>
        /// Opens FrmPlanoConta under the FORMS prefix; the permission gate runs first, so a refused
        /// user changes no shared state and FormPadrao keeps whatever the previous click left in
        /// it.
        /// </summary>
        private void planoDeContasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The permission key is the bare class name while menuPrincipal below receives the
            // prefixed path, so renaming or moving a form means editing both strings in the
            // handler.
            if (!UteisForms.Permissoes("C", "FrmPlanoConta", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FormPadrao is one static shared by every handler in this class, so each handler
            // writes it on every click right before opening instead of relying on the value left
            // by an earlier click.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPlanoConta", "", "RETAGUARDA");
        }
        /// <summary>
        /// Same gate-then-open flow as the handler above, but this form lives under FINANCEIRO, so
        /// both FormPadrao and the path prefix change to FINANCEIRO.
        /// </summary>
        private void centroDeCustoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCentroCusto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroCusto", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmCentroReceita under FINANCEIRO with the same permission check; no
        /// blocked-system check is made here.
        /// </summary>
        private void centroDeReceitasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCentroReceita", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroReceita", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmHistorico under FINANCEIRO; a refused user only sees the information box and
        /// the method returns early.
        /// </summary>
        private void históricoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmHistorico", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmHistorico", "", "RETAGUARDA");

        }
        /// <summary>
        /// Opens FrmTipoDocumento under FINANCEIRO; this is a different class from
        /// FrmTipoDocumentoFiscal, which is opened under FORMS further down.
        /// </summary>
        private void tipoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTipoDocumento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmTipoDocumento", "", "RETAGUARDA");

        }
        private void formasDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void condiçõesDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void locaisDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void bandeirasDeCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void convêniosToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens FrmRota under the FORMS prefix, gated only by the permission check.
        /// </summary>
        private void rotasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmRota", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmRota", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmRamoAtividade under FORMS after the permission check.
        /// </summary>
        private void ramosDeAtividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmRamoAtividade", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmRamoAtividade", "", "RETAGUARDA");
        }
        private void departamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens FrmCargo under FORMS after the permission check.
        /// </summary>
        private void cargosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCargo", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmCargo", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmTerminal under FORMS; the permission key and the last segment of the path are
        /// the same class name.
        /// </summary>
        private void terminaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTerminal", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmTerminal", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmEmpresa under FORMS after the permission check.
        /// </summary>
        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmEmpresa", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmEmpresa", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmAliquotaEcf; from here on most tax-table handlers use the ESTOQUE prefix for
        /// both FormPadrao and the path.
        /// </summary>
        private void alíquotaDeICMSECFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmAliquotaEcf", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmAliquotaEcf", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmNcm under ESTOQUE after the permission check.
        /// </summary>
        private void nCMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmNcm", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNcm", "", "RETAGUARDA");
        }
        /// <summary>
        /// The menu item and the opened form have different names: this handler checks and opens
        /// FrmNaturezaOperacao, and the permission key follows the form, not the menu item.
        /// </summary>
        private void cFOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmNaturezaOperacao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FormPadrao is set to FORMSPADRAO here while the path keeps the ESTOQUE prefix, so
            // the two values are not the same string in this handler.
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNaturezaOperacao", "", "RETAGUARDA");
        }
        /// <summary>
        /// Checks and opens FrmCfop under ESTOQUE; the menu item name does not match the form name,
        /// so search by the form string when tracing it.
        /// </summary>
        private void cFOPDevoluçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCfop", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCfop", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmCst; like the handler at FrmNaturezaOperacao it sets FORMSPADRAO while the path
        /// uses the ESTOQUE prefix.
        /// </summary>
        private void cSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCst", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCst", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmCest under ESTOQUE after the permission check.
        /// </summary>
        private void cESTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCest", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCest", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmIbpt under ESTOQUE after the permission check.
        /// </summary>
        private void iBPTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmIbpt", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmIbpt", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmTipoPisCofins; FormPadrao is FORMSPADRAO while the path prefix is ESTOQUE.
        /// </summary>
        private void pISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTipoPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoPisCofins", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmCstPisCofins under ESTOQUE, with both FormPadrao and the prefix set to ESTOQUE.
        /// </summary>
        private void cSTPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCstPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCstPisCofins", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmGeneroSped under ESTOQUE after the permission check.
        /// </summary>
        private void sPEDGênerosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGeneroSped", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGeneroSped", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmTipoProdutoSped under ESTOQUE after the permission check.
        /// </summary>
        private void sPEDTiposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTipoProdutoSped", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoProdutoSped", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmTipoDocumentoFiscal under FORMS, separate from FrmTipoDocumento opened under
        /// FINANCEIRO.
        /// </summary>
        private void tiposDeDoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTipoDocumentoFiscal", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmTipoDocumentoFiscal", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmBanco under FINANCEIRO after the permission check.
        /// </summary>
        private void bancosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmBanco", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmBanco", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmCstIpi under ESTOQUE after the permission check.
        /// </summary>
        private void cSTIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCstIpi", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCstIpi", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmEnquadramentoIpi under ESTOQUE after the permission check.
        /// </summary>
        private void enquadramentoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmEnquadramentoIpi", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEnquadramentoIpi", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmTipoIpi under ESTOQUE; same gate-then-open order as the other IPI handlers.
        /// </summary>
        private void tipoIPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTipoIpi", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoIpi", "", "RETAGUARDA");
        }
        private void entradaDeNotasFiscaisdToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void devoluçãoDeNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens FrmPedidoCompra under ESTOQUE; only the permission check gates it, with no
        /// blocked-system check.
        /// </summary>
        private void pedidosDeCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPedidoCompra", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmPedidoCompra", "", "RETAGUARDA");


        }
        /// <summary>
        /// Opens FrmEntrega under ESTOQUE after the permission check.
        /// </summary>
        private void entregasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmEntrega", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEntrega", "", "RETAGUARDA");
        }
        /// <summary>
        /// Three gates run in order, module enabled, system not blocked, then user permission, and
        /// the first one that fails shows its message and stops, so a user who fails several sees
        /// only one message.
        /// </summary>
        private void nFCeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is compared as a string, so any value other than exactly "1", including
            // null or an empty string, refuses access; the message includes UteisEmpresa.Cnpj so
            // the user can see which company registration was checked.
            if (Informativo.modulo_nfce != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Lorbemex Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Checked only after the module test passes; "1" blocks, and any other value lets
            // control reach the permission check. The Stop icon sets this message apart from the
            // information boxes.
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The permission key here is FrmGerenciadorNfec, matching the class opened below.
            if (!UteisForms.Permissoes("C", "FrmGerenciadorNfec", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfec", "", "RETAGUARDA");

        }
        #endregion
        #region Caixa
        /// <summary>
        /// Opens FrmReimprimeFechamentoTurno under FORMS after the permission check.
        /// </summary>
        private void fechamentoDeTurnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmReimprimeFechamentoTurno", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmReimprimeFechamentoTurno", "", "RETAGUARDA");
        }
        #endregion
        #region Financeiro

        /// <summary>
        /// Checks the blocked flag before permissions, so a blocked system refuses even a user with
        /// access; only the exact string "1" blocks.
        /// </summary>
        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!UteisForms.Permissoes("C", "FrmContasPagar", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContasPagar", "", "RETAGUARDA");
        }
        /// <summary>
        /// Same order as the payables handler: blocked flag first, then permission for
        /// FrmContasReceber, then open under FINANCEIRO.
        /// </summary>
        private void contasARecebeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!UteisForms.Permissoes("C", "FrmContasReceber", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContasReceber", "", "RETAGUARDA");
        }
        /// <summary>
        /// Blocked flag first, then permission for FrmChequesRecebidos, then open under FINANCEIRO.
        /// </summary>
        private void chequesRecebidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!UteisForms.Permissoes("C", "FrmChequesRecebidos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidos", "", "RETAGUARDA");
        }
        /// <summary>
        /// Unlike the received-cheques handler, this one has no blocked-system check; only the
        /// permission for FrmChequesEmitidos gates it.
        /// </summary>
        private void chequesEmitidosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmChequesEmitidos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidos", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmMovimentacaoContaCorrente under FINANCEIRO after the permission check.
        /// </summary>
        private void caixaContaCorrenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMovimentacaoContaCorrente", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmMovimentacaoContaCorrente", "", "RETAGUARDA");
        }
        /// <summary>
        /// The menu item and the opened class differ: both the permission key and the path use
        /// FrmPagamento.
        /// </summary>
        private void estornosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPagamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmPagamento", "", "RETAGUARDA");
        }

        #endregion
        #region Sair
        /// <summary>
        /// Asks for confirmation, writes an audit record and ends the application; any exception
        /// along the way is caught and written to the error log instead of escaping the click
        /// handler.
        /// </summary>
        private void sairDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No closes the dialog and nothing else happens, so no audit record is
                // written and the application keeps running.
                DialogResult p = MessageBox.Show("Deseja encerrar a aplicação ? ", "A T E N Ç Ã O", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (p == DialogResult.Yes)
                {
                    // The audit entry is written before Application.Exit so it is recorded while
                    // the application still runs; it uses ConfigRetaguarda.IdUsuario, not the
                    // IdLogin used for the permission checks, and appends the machine name.
                    UteisForms.auditoria(ConfigRetaguarda.IdUsuario, "Sistema", "Usuário saiu do sistema. Estação:" + Environment.MachineName, Name);
                    // Application.Exit asks every open form of the application to close and then
                    // ends the message loops.
                    Application.Exit();
                }
            }
            catch (Exception err)
            {
                // The exception is logged with the handler name, the tag "sair" and its message,
                // then swallowed, so the user sees no error and the application stays open.
                UteisForms.ArquivoLogErros("sairDoSistemaToolStripMenuItem_Click", "sair", err.Message);
            }

        }
        /// <summary>
        /// Unlike the exit handler, log-off asks for no confirmation and has no try/catch; it
        /// writes the audit entry, sets the log-off flag and brings back the login form.
        /// </summary>
        private void fazerLogOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current process id is stored in ConfigRetaguarda.ProcessoCorrenteId before
            // anything else, so it is already set by the time the login form is shown.
            Process currentProcess = Process.GetCurrentProcess();
            POJOS.ConfigRetaguarda.ProcessoCorrenteId = currentProcess.Id;
            // The audit text is the same as on exit, so log-off and exit leave the same
            // description in the audit record.
            UteisForms.auditoria(POJOS.ConfigRetaguarda.IdUsuario, "Sistema", "Usuário saiu do sistema. Estação:" + Environment.MachineName, Name);
            // logOff is set to true before the login form is shown, so that form can already read
            // the flag when it becomes visible.
            POJOS.ConfigRetaguarda.logOff = true;
            // An already open FrmLoginAcesso is looked up in Application.OpenForms instead of
            // creating a new one; the main form is neither closed nor hidden by this handler.
            FrmLoginAcesso frmLoginAcesso = Application.OpenForms.OfType<FrmLoginAcesso>().FirstOrDefault();
            frmLoginAcesso.Show();
        }
        #endregion
        #region Configurações

        /// <summary>
        /// Three gates run in order: blocked flag, then UteisForms.MensagemNotasContingencias, then
        /// permission; the first that stops ends the handler.
        /// </summary>
        private void produtoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // When MensagemNotasContingencias returns true the handler returns without showing a
            // message of its own and before the permission check runs.
            if (UteisForms.MensagemNotasContingencias())
            {
                return;
            }
            if (!UteisForms.Permissoes("C", "FrmProduto", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reached only after all three gates pass; FrmProduto opens under ESTOQUE.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProduto", "", "RETAGUARDA");
        }
        /// <summary>
        /// Opens FrmConfiguracaoSistema under FORMS, gated only by the permission check with no
        /// blocked-system test.
        /// </summary>
        private void parametrosDoSistemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConfiguracaoSistema", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmConfiguracaoSistema", "", "RETAGUARDA");
        }

        #endregion
        #region SPED


        /// <summary>
        /// Opens FrmAtualizarTabelasPisCofins under ESTOQUE after the permission check; the
        /// permission key and the last path segment match.
        /// </summary>
        private void atualizarTabelasSPEDToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!UteisForms.Permissoes("C", "FrmAtualizarTabelasPisCofins", ConfigRetaguarda.IdLogin, "R"))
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

        #endregion

    }
}
