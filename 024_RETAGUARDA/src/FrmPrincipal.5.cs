/*
 * Partial main-window code that wires menu items and toolbar buttons to the program's screens,
 * gating each screen behind access and licence checks. Almost every handler follows one path: ask
 * UteisForms.Permissoes whether the logged-in user (POJOS.ConfigRetaguarda.IdLogin) may open the
 * screen, show a warning and stop if not, then set the static UteisForms.FormPadrao and hand a
 * namespace-qualified form name to MenuSistema.menuPrincipal. Fiscal and note screens add earlier
 * gates: a module flag in POJOS.Informativo, the blocked-system flag, and
 * UteisForms.MensagemNotasContingencias. Toolbar buttons reuse the menu handlers, and the
 * Activated handler refreshes the status bar and which menus are enabled or visible.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using DAO;
using FORMS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {


        #region Menu Cadastro
        /// <summary>
        /// Opens the issuer registration screen. The permission check runs first, so a user without
        /// rights never changes FormPadrao or reaches menuPrincipal.
        /// </summary>
        private void emitentesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Arguments are an access-type flag, the form name looked up in the permission data,
            // the current login id and a final flag. A false result means no access.
            if (!UteisForms.Permissoes("C", "FrmEmitente", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // FormPadrao is static state written by every launch handler. It is set just before
            // each menuPrincipal call so the launch carries this handler's value, not whatever the
            // previous handler left.
            UteisForms.FormPadrao = "FORMSPADRAO";
            // The first argument is the form's type name with its namespace prefix. The empty
            // second argument and the module name ("RETAGUARDA" here, UteisForms.ModuloSistema
            // elsewhere) are passed through unchanged.
            MenuSistema.menuPrincipal("FORMS.FrmEmitente", "", "RETAGUARDA");
        }


        /// <summary>
        /// Carrier registration; the same check-then-launch pattern as the issuer screen.
        /// </summary>
        private void transportadoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTransportador", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmTransportador", "", "RETAGUARDA");
        }

        /// <summary>
        /// The permission key is "FrmFabricante", but the form launched is in the ESTOQUE namespace
        /// while FormPadrao is "FORMSPADRAO". These three strings are independent, so changing one
        /// does not change the others.
        /// </summary>
        private void fabricantesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmFabricante", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmFabricante", "", "RETAGUARDA");
        }


        /// <summary>
        /// Employee registration; the same pattern, with a fixed "RETAGUARDA" module argument.
        /// </summary>
        private void funcionárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmFuncionario", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmFuncionario", "", "RETAGUARDA");
        }

        /// <summary>
        /// User login maintenance. FormPadrao is "FORMS" here rather than "FORMSPADRAO", which the
        /// registration screens above use. toolStripButton3 also calls this handler.
        /// </summary>
        private void loginDeAcessoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLogin", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmLogin", "", "RETAGUARDA");
        }

        /// <summary>
        /// User group maintenance; it uses the same "FORMS" FormPadrao value as the login screen.
        /// </summary>
        private void grupoDeUsuáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGrupoUsuario", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGrupoUsuario", "", "RETAGUARDA");
        }

        /// <summary>
        /// From here on most handlers pass UteisForms.ModuloSistema as the module argument instead
        /// of the literal "RETAGUARDA".
        /// </summary>
        private void vendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmVendedor", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmVendedor", "", UteisForms.ModuloSistema);
        }

        private void funcionáriosToolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Technician registration; the same permission-then-launch flow as the salesperson screen.
        /// </summary>
        private void técnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTecnico", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmTecnico", "", UteisForms.ModuloSistema);
        }
        #endregion


        #region Menu Financeiro
        /// <summary>
        /// Opens the remittance/return generation screen under the FINANCEIRO FormPadrao and
        /// namespace, after the usual permission check.
        /// </summary>
        private void gerarRemessaRetornoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmGeraRemessaRetorno", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmGeraRemessaRetorno", "", UteisForms.ModuloSistema);
        }
        #endregion


        #region Menu Fiscal
        /// <summary>
        /// Three gates run in order before the SPED Fiscal screen opens: user permission, then the
        /// licence flag, then the contingency-notes prompt. Any one of them can stop the launch.
        /// </summary>
        private void gerarSPEDFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmSpedFiscal", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Only the exact string "1" counts as active; null, empty or any other value shows the
            // inactive-module message with the company CNPJ.
            if (POJOS.Informativo.modulo_spedfiscal != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Zenite Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // MensagemNotasContingencias returning true aborts the launch. It runs after both
            // earlier gates, so it is only reached for a permitted, licensed user.
            if (UteisForms.MensagemNotasContingencias()) return;

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmSpedFiscal", "", UteisForms.ModuloSistema);
        }
        #endregion


        #region Menu Gerencial
        private void promoçãoComboToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The permission check uses the "R" flag and the shared key "Gerencial" rather than a
        /// per-form name. Every handler that checks ("R", "Gerencial") is therefore allowed or
        /// denied together.
        /// </summary>
        private void vendasTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasTerminal", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// NFC-e sales monitor; this check uses the form's own name, "FrmMonitorVendas", as the
        /// permission key.
        /// </summary>
        private void monitoramentoDeVendasNFCEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMonitorVendas", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmMonitorVendas", "", UteisForms.ModuloSistema);
        }
        

        /// <summary>
        /// Logging off closes all open child windows first, then runs the log-off handler, then
        /// recounts contingency notes so the next session starts with a fresh
        /// POJOS.ConfigRetaguarda.TotalNotasContingencia.
        /// </summary>
        private void tool_logoff_Click(object sender, EventArgs e)
        {
            // Both handlers are called directly with null arguments. The order matters: open
            // screens are closed before the log-off flow runs.
            fecharTodosToolStripMenuItem_Click(null, null);
            fazerLogOFFToolStripMenuItem_Click(null, null);
            // The count is reset to zero before recounting, so a value from the previous session
            // never survives when no notes or too few notes are found.
            POJOS.ConfigRetaguarda.TotalNotasContingencia = 0;
            // When NotasNaoEmitidas returns zero or less, no dialog is shown and the stored total
            // stays at zero.
            int totalNotas = NotasNaoEmitidas();
            if (totalNotas > 0)
            {
                // The dialog is modal: the recount result is only stored after the user closes the
                // warning.
                FrmMensagemProduto frmMensagem = new FrmMensagemProduto("ATENÇÃO!\n Existem " + totalNotas.ToString() + " notas fiscais em Contigência que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar possíveis MULTAS c/ o FISCO.", "R");
                frmMensagem.ShowDialog();
                // The total is stored only when it strictly exceeds the configured threshold. For
                // example, 5 pending notes with aviso_contingencia 3 stores 5; with a threshold of
                // 5 the total stays 0.
                if (totalNotas > Convert.ToInt32(POJOS.ConfiguracaoSistema.aviso_contingencia))
                {
                    POJOS.ConfigRetaguarda.TotalNotasContingencia = totalNotas;
                }
            }
        }

        private void gerencialToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shift closing by operation; it shares the "R"/"Gerencial" permission with the other
        /// management reports.
        /// </summary>
        private void fechamentoDeTurnoOperaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurnoOperacao", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Summary map report; this check passes "C" with the shared "Gerencial" key rather than
        /// "R".
        /// </summary>
        private void mapaResumoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmMapaResumo", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// TEF transactions screen, gated by its own form-name permission.
        /// </summary>
        private void transaçõesTEFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmTransacaoTef", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTransacaoTef", "", UteisForms.ModuloSistema);
        }
        #endregion

        #region PIS COFINS
        /// <summary>
        /// PIS/COFINS sales report; it uses the same "R"/"Gerencial" check as the other management
        /// reports.
        /// </summary>
        private void vendasPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasPisCofins", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// PIS/COFINS purchases report, with the same permission key and flags as the sales report.
        /// </summary>
        private void comprasPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasPisCofins", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Product load screen; toolStripButton5 also calls this handler.
        /// </summary>
        private void cargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmProdutoCarga", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoCarga", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// The checks here run in this order: licence flag, contingency prompt, then user
        /// permission. A user without rights still sees the module message or the contingency
        /// prompt before the access denial.
        /// </summary>
        private void gerarSPEDPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same "1"-only rule as the SPED Fiscal gate, but it reads modulo_spedpiscofins.
            if (POJOS.Informativo.modulo_spedpiscofins != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Zenite Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (UteisForms.MensagemNotasContingencias()) return;
            if (!UteisForms.Permissoes("C", "FrmSpedPisCofins", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmSpedPisCofins", "", UteisForms.ModuloSistema);

        }


        #endregion

        #region Manifestação Notas
        private void manifestaçãoDeNotasToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the inbound invoice screen; toolStripButton1 also calls this handler. A blocked
        /// system is rejected with a stop icon before any other check runs.
        /// </summary>
        private void emissãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the exact string "1" means blocked. Any other value lets the handler continue.
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zenite Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The contingency prompt runs before the permission check, so users see it even when
            // they will then be denied.
            if (UteisForms.MensagemNotasContingencias()) return;

            if (!UteisForms.Permissoes("C", "FrmNfEntrada", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            // This launch passes the literal "RETAGUARDA" as the module, unlike the manifestation
            // screen below, which passes ModuloSistema.
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfEntrada", "", "RETAGUARDA");
        }

        /// <summary>
        /// Note manifestation screen, with the same order of gates as the inbound invoice handler:
        /// blocked flag, contingency prompt, permission. toolStripButton2 calls this handler.
        /// </summary>
        private void manifestaçãoDeNotasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (POJOS.Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zenite Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (UteisForms.MensagemNotasContingencias()) return;

            if (!UteisForms.Permissoes("C", "FrmManifestacaoNota", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmManifestacaoNota", "", UteisForms.ModuloSistema);
        }


        #endregion

        #region SPEDPISCOFINS
        private void validaçãoSpedPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// M105 record validation screen; it uses the ESTOQUE FormPadrao and namespace after a
        /// per-form permission check.
        /// </summary>
        private void validaçãoSpedPISCOFINSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmValidaRegistroM105", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmValidaRegistroM105", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Toolbar shortcut. The target handler does not read sender or e, so passing null behaves
        /// the same as clicking the menu item, including every gate.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            emissãoToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Shortcut to note manifestation, which keeps the blocked-system and contingency checks of
        /// the menu path.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            manifestaçãoDeNotasToolStripMenuItem1_Click(null, null);
        }

        /// <summary>
        /// Purchases/price-remarking report, gated by the shared "R"/"Gerencial" permission.
        /// </summary>
        private void comprasRemarcaçãoDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasRemarcacaoPreco", "", UteisForms.ModuloSistema);

        }

        /// <summary>
        /// Shortcut to login maintenance; it runs the same permission check as the menu item.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            loginDeAcessoToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Shift closing by period; it mirrors the operation variant except for the form launched.
        /// </summary>
        private void fechamentoDeTurnoPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurnoPeriodo", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Scale load screen; toolStripButton4 reuses this handler.
        /// </summary>
        private void cargaBalançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCargaBalanca", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaBalanca", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Shortcut to the scale load handler, with its permission check.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            cargaBalançaToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Label printing screen; toolStripButton6 reuses this handler.
        /// </summary>
        private void etiquetasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmEtiqueta", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEtiqueta", "", UteisForms.ModuloSistema);
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            cargaToolStripMenuItem_Click(null, null);
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            etiquetasToolStripMenuItem_Click(null, null);
        }
        /// <summary>
        /// Runs each time the main window gains focus, so the status bar and menu visibility follow
        /// the current login, company and configuration after dialogs close or the user logs off.
        /// </summary>
        private void FrmPrincipal_Activated(object sender, EventArgs e)
        {
            // When blocked, the registration and movement menus, the financial menus and several
            // toolbar buttons are disabled. This handler only ever sets them to false, never back
            // to true.
            if (POJOS.Informativo.bloqueado == "1")
            {
                cadastroToolStripMenuItem.Enabled = false;
                movimentoToolStripMenuItem.Enabled = false;
                toolStripButton1.Enabled = false;
                toolStripButton2.Enabled = false;
                tool_contasreceber.Enabled = false;
                tool_contaspagar.Enabled = false;
                tool_produto.Enabled = false;                
                toolStripButton8.Enabled = false;
                toolStripButton7.Enabled = false;
                tool_nfe.Enabled = false;
                financeiroToolStripMenuItem1.Enabled = false;
                fINANCEIROToolStripMenuItem.Enabled = false;
                this.Refresh();
            }
            // The status labels are rewritten on every activation, so a change of user or company
            // after log-off shows up the next time the window is focused.
            toolStripStatusLabel1.Text = "Empresa:" + UteisEmpresa.RazaoSocial;
            toolStripStatusLabel2.Text = "Usuario:" + POJOS.ConfigRetaguarda.NomeUsuario;
            toolStripStatusLabel3.Text = POJOS.ConfigRetaguarda.Versao + " - " + POJOS.ConfigRetaguarda.UltimaAlteracao;
            toolStripStatusLabel4.Text = "CNPJ:" + UteisEmpresa.Cnpj;
            toolStripStatusLabel5.Text = "Servidor:" + DB.ConexaoSql.NomeServidor;

            // The pharmacy-only SNGPC menu is shown only when ModuloFarmacia is exactly "S". Any
            // other value, including null, hides it.
            if (POJOS.ConfiguracaoSistema.ModuloFarmacia == "S")
            {
                sNGPCToolStripMenuItem.Visible = true;
            }
            else
            {
                sNGPCToolStripMenuItem.Visible = false;
            }

            // The CT-e menu item follows the same rule with the cte setting: only "S" shows it.
            if (POJOS.ConfiguracaoSistema.cte == "S")
            {
                toolStripMenuItem19.Visible = true;
            }
            else
            {
                toolStripMenuItem19.Visible = false;
            }


            // Repaints after all visibility and label changes, so the window reflects the updated
            // state at once.
            this.Refresh();
        }

        #region Menu Movimento
        /// <summary>
        /// Stock count/recount screen, gated by its own form-name permission.
        /// </summary>
        private void balançoRecontagemDeEstoquuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmBalanco", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmBalanco", "", UteisForms.ModuloSistema);
        }
        #endregion

        #region Menu Fiscal
        /// <summary>
        /// ICMS assessment book; it uses the FISCAL FormPadrao and namespace like the other tax
        /// books below.
        /// </summary>
        private void livroDeApuraçãoICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLivroApuracaoIcms", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmLivroApuracaoIcms", "", UteisForms.ModuloSistema);
        }
        #endregion

        /// <summary>
        /// Synchronization screen launched under ESTOQUE, after a per-form permission check.
        /// </summary>
        private void sincronizaçãoFENRETECConsultoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmSincronizacaoFENRETEC", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmSincronizacaoFENRETEC", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// ICMS output book, with the same permission-then-launch flow as the assessment book.
        /// </summary>
        private void livroDeSaidaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLivroSaidaIcms", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmLivroSaidaIcms", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// ICMS input book, which completes the three fiscal book handlers sharing the FISCAL
        /// settings.
        /// </summary>
        private void livroDeEntradaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLivroEntradaIcms", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmLivroEntradaIcms", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Accounting chart of accounts, opened under FISCAL after its form-name permission check.
        /// </summary>
        private void planoDeContasContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmPlanoContaContabil", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmPlanoContaContabil", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Accounting cost centre screen, with the same FISCAL pattern.
        /// </summary>
        private void centroDeCustoContábilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCentroCustoContabil", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmCentroCustoContabil", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// ABC curve report; the check uses "C" with the shared "Gerencial" key and a fixed
        /// "RETAGUARDA" module argument.
        /// </summary>
        private void curvaABCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "Gerencial", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCurvaABC", "", "RETAGUARDA");
        }

        private void sintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Sintegra licence flag is checked before user permission, and there is no contingency
        /// prompt on this path.
        /// </summary>
        private void gerarSintegraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only "1" in modulo_sintegra lets the launch continue; otherwise the inactive-module
            // message with the CNPJ is shown.
            if (POJOS.Informativo.modulo_sintegra != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Zenite Retaguarda e tente novamente !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!UteisForms.Permissoes("C", "FrmSintegra", POJOS.ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmSintegra", "", UteisForms.ModuloSistema);

        }
    }
}
