/*
 * Menu and toolbar click handlers of the main back-office window, most of which gate and then open
 * another form. The usual path asks UteisForms.Permissoes whether the current login
 * (ConfigRetaguarda.IdLogin) may use a named form. On refusal it shows a no-access notice and
 * stops; otherwise it stores a module string in the static UteisForms.FormPadrao and then passes a
 * namespace-qualified form name to MenuSistema.menuPrincipal. Fiscal and note-entry handlers add
 * gates on the Informativo flags and on UteisForms.MensagemNotasContingencias before opening
 * anything. Toolbar buttons reuse the menu handlers, the Activated handler refreshes the status
 * bar and locks menus when the install is blocked, and logoff counts untransmitted NF-e and NFC-e
 * notes.
 */
using System;
using System.Windows.Forms;
using DB;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using UTEIS;
using POJOS;
using FORMS;
using Newtonsoft.Json.Linq;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Opens the card-brand form. The permission key is the bare form name, while menuPrincipal
        /// receives the name with its namespace prefix, so renaming the form means changing both
        /// strings.
        /// </summary>
        private void bandeiraDeCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check runs on every click with whatever login id ConfigRetaguarda holds at that
            // moment, so after a logoff and new login the same handler answers for the new user.
            if (!UTEIS.UteisForms.Permissoes("C", "FrmBandeiraCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // FormPadrao is shared static state that is written immediately before the launch
            // call. Here it is "FINANCEIRO", matching the namespace of the form being opened.
            UteisForms.FormPadrao = "FINANCEIRO";
            // The third argument is the literal "RETAGUARDA" here, while most later handlers pass
            // UteisForms.ModuloSistema. Keep whichever a handler already uses unless the two are
            // known to hold the same value.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmBandeiraCartao", "", "RETAGUARDA");
        }

        /// <summary>
        /// Same gate-and-launch flow as its neighbours, but wrapped in try/catch and traced into
        /// the ArquivoMensagem log around each external call.
        /// </summary>
        private void clientesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // The before/after log lines bracket the permission check and the launch. If
                // something throws or stalls, the last line written shows which of the two calls
                // was in progress.
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: antes UteisForms.Permissoes");
                bool TemPermissao = UTEIS.UteisForms.Permissoes("C", "FrmCliente", ConfigRetaguarda.IdLogin, "R");
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois UteisForms.Permissoes");

                // On refusal the method returns inside the try block, so the launch log lines are
                // never written for a denied user.
                if (!TemPermissao)
                {            
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // "FORMSPADRAO" is the module string shared by the customer, supplier, issuer,
                // carrier, manufacturer, employee, salesperson and technician handlers.
                UteisForms.FormPadrao = "FORMSPADRAO";
                string formMenu = "FORMS.FrmCliente";
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: antes  MenuSistema.menuPrincipal");
                MenuSistema.menuPrincipal(formMenu, "", "RETAGUARDA");
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois  MenuSistema.menuPrincipal");
            }
            catch (Exception ex)
            {
                // Any exception from logging, the permission check or menuPrincipal ends up here
                // as an error box showing only its message. Nothing is rethrown, so the main
                // window stays open.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void fornecedoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmFornecedor", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmFornecedor", "", "RETAGUARDA");
        }

        private void emitentesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmEmitente", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmEmitente", "", "RETAGUARDA");
        }

        private void transportadoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmTransportador", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmTransportador", "", "RETAGUARDA");
        }

        private void fabricantesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmFabricante", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            // The permission key and FormPadrao follow the register pattern, yet the form name
            // carries the ESTOQUE prefix, so in this handler the module string and the namespace
            // prefix differ.
            MenuSistema.menuPrincipal("ESTOQUE.FrmFabricante", "", "RETAGUARDA");
        }

        private void funcionárioToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmFuncionario", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmFuncionario", "", "RETAGUARDA");
        }

        private void loginDeAcessoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gates the login-access form. The toolbar button toolStripButton3 reaches this same
            // check through a direct call.
            if (!UteisForms.Permissoes("C", "FrmLogin", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The user and user-group forms set "FORMS" instead of "FORMSPADRAO", although they
            // share the FORMS namespace with the register forms.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmLogin", "", "RETAGUARDA");
        }

        private void grupoDeUsuáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmGrupoUsuario", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGrupoUsuario", "", "RETAGUARDA");
        }

        private void vendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmVendedor", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            // From here on most launches pass UteisForms.ModuloSistema as the module argument
            // instead of the "RETAGUARDA" literal.
            MenuSistema.menuPrincipal("FORMS.FrmVendedor", "", UteisForms.ModuloSistema);
        }

        private void funcionáriosToolStripMenuItem2_Click(object sender, EventArgs e)
        {
        }

        private void técnicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmTecnico", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmTecnico", "", UteisForms.ModuloSistema);
        }

        private void gerarRemessaRetornoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmGeraRemessaRetorno", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The remittance/return form follows the same pattern as the card-brand handler:
            // "FINANCEIRO" as FormPadrao and the FINANCEIRO prefix on the form name.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmGeraRemessaRetorno", "", UteisForms.ModuloSistema);
        }

        private void gerarSPEDFiscalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The SPED Fiscal launch has three gates in this order: permission, module flag, then
            // contingency notes. The first one that fails ends the click.
            if (!UTEIS.UteisForms.Permissoes("C", "FrmSpedFiscal", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Verifica se o sistema está liberado para rodar
            if (Informativo.modulo_spedfiscal != "1")
            {
                // Reached for any flag value other than the exact string "1", including null or
                // empty. The message embeds UteisEmpresa.Cnpj so the user can see which
                // registration the flag was read for.
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Lorbemex Retaguarda e tente novamente !",
                               "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Mensagem Notas Contigenci
            if (UteisForms.MensagemNotasContingencias())// 13/11/2023
            {
                // A true result from MensagemNotasContingencias stops the launch. A false result
                // falls through to opening the form.
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmSpedFiscal", "", UteisForms.ModuloSistema);
        }

        private void promoçãoComboToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void vendasTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Permission is checked against the shared key "Gerencial" with "R" as the first
            // argument instead of the form's own name. The PIS/COFINS, repricing and shift-closing
            // handlers pass the same pair, so one Permissoes answer decides all of them.
            if (!UTEIS.UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The terminal-sales report opens under "ESTOQUE", like the other sales and stock
            // reports below.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasTerminal", "", UteisForms.ModuloSistema);
        }

        private void monitoramentoDeVendasNFCEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmMonitorVendas", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmMonitorVendas", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Logoff runs in a fixed order: close the open windows, trigger the login step, then count
        /// pending notes and warn. The counts run only after both calls have returned, and those
        /// calls receive null sender and e, so they must not read them.
        /// </summary>
        private void tool_logoff_Click(object sender, EventArgs e)
        {
            // Fecha todas as janelas abertas
            fecharTodosToolStripMenuItem_Click(null, null);

            // Retorna ao Formulário de Login
            fazerLogOFFToolStripMenuItem_Click(null, null);
      
            // Mensagem de NOTAS em Contigência
            ConfigRetaguarda.TotalNotasContingencia = 0;

            // Counts notes with the model code "65", which the message calls NFC-e. The counter
            // was reset to zero just above, so a count at or below the warning limit leaves no
            // total from the previous session behind.
            int TotalNfceContingencia = NotasNaoEmitidas("65");
            if (TotalNfceContingencia > 0)
            {
                // The dialog appears whenever at least one NFC-e is pending, regardless of the
                // configured limit. Only the stored total depends on the limit.
                FrmMensagemProduto frmMP = new FrmMensagemProduto("ATENÇÃO!\n Existem " + TotalNfceContingencia + " notas fiscais em Contigência que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar possíveis MULTAS c/ o FISCO." , "R");
                frmMP.ShowDialog();

                // Guarda o total de notas em contingência quando ultrapassar o limite configurado para aviso
                if(TotalNfceContingencia > Convert.ToInt32(ConfiguracaoSistema.aviso_contingencia))
                {
                    // The comparison is strictly greater than. With aviso_contingencia 5, a count
                    // of 5 shows the dialog but keeps the total at 0, while a count of 8 shows it
                    // and stores 8. If the setting cannot be converted to an int, the exception
                    // leaves this handler, which has no try/catch.
                    ConfigRetaguarda.TotalNotasContingencia = TotalNfceContingencia;
                }
            }

            // The model-55 text is built before anyone knows whether notes are pending. It is
            // shown only when the count is positive.
            string mensagem = "";
            int TotalNfePendente = NotasNaoEmitidas("55");
            // Only the exact strings "0" and "1" get the wording that mentions SPED and
            // PIS/COFINS. Any other value, null or empty included, falls to the shorter wording.
            if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "1") 
            {// 0 - Normal - Não altera nada
             // 1 - Varejo Emb

                mensagem = "NOTAS MODELO 55 (PENDENTES DE TRANSMISSÃO!) \n\n Existem " + TotalNfePendente + " notas fiscais em Digitação que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar problemas na geração do SPED FISCAL / PIS COFINS e na sequência da Numeração";
            }
            else
            {// 2 - Puramente atacado
             // 3 - Distribuidora
                mensagem = "NOTAS MODELO 55 (PENDENTES DE TRANSMISSÃO!) \n\n Existem " + TotalNfePendente + " notas fiscais em Digitação que não foram transmitidas para a SEFAZ.\nFavor regularizar p/ evitar problemas na sequência da Numeração ";

            }

            // With zero pending notes no second dialog appears. The NFC-e and NF-e warnings are
            // independent and modal, so the user may see none, one, or both in sequence.
            if (TotalNfePendente > 0)
            {
                FrmMensagemProduto frmMP = new FrmMensagemProduto(mensagem , "R");
                frmMP.ShowDialog();
            }
        }

        private void gerencialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Método não utilizado
        }

        /// <summary>
        /// Opens the shift-closing form under "FORMS" while checking the shared "R"/"Gerencial"
        /// pair rather than the form's own name.
        /// </summary>
        private void fechamentoDeTurnoOperaçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurnoOperacao", "", UteisForms.ModuloSistema);
        }

        private void mapaResumoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the other "Gerencial" checks, this one passes "C" as the first argument, so
            // its result for the same user can differ from theirs.
            if (!UTEIS.UteisForms.Permissoes("C", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmMapaResumo", "", UteisForms.ModuloSistema);
        }

        private void transaçõesTEFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The TEF transactions form has its own permission key and opens under "ESTOQUE".
            if (!UTEIS.UteisForms.Permissoes("C", "FrmTransacaoTef", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTransacaoTef", "", UteisForms.ModuloSistema);
        }

        private void vendasPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasPisCofins", "", UteisForms.ModuloSistema);
        }

        private void comprasPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasPisCofins", "", UteisForms.ModuloSistema);
        }

        private void cargaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmProdutoCarga", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The product-load form is also reached from toolStripButton5, which forwards to this
            // handler and its FrmProdutoCarga check.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoCarga", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// The order differs from SPED Fiscal: the module flag and the contingency check run before
        /// the permission check. A user without access therefore still meets the module or
        /// contingency outcome first.
        /// </summary>
        private void gerarSPEDPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Verifica se o sistema está liberado para rodar
            if (Informativo.modulo_spedpiscofins != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj + "\nVerifique a conexão com a Internet !\nReinicie o Lorbemex Retaguarda e tente novamente !",
                               "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Mensagem Notas Contigenci
            if (UteisForms.MensagemNotasContingencias())// 13/11/2023
            {
                return;
            }

            if (!UTEIS.UteisForms.Permissoes("C", "FrmSpedPisCofins", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmSpedPisCofins", "", UteisForms.ModuloSistema);
        }

        private void manifestaçãoDeNotasToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void emissãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A blocked install is refused before any other gate, and only the exact value "1"
            // blocks.
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // 20/12/2023 Bloquear emissão de Doc Fiscal1 no RetagArdia s/ Contigenci ativo
            if (UteisForms.MensagemNotasContingencias())
            {
                return;
            }

            // Permission comes last, after the block flag and the contingency check, so either of
            // those can end the click even for a user who would be refused here.
            if (!UTEIS.UteisForms.Permissoes("C", "FrmNfEntrada", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // Note entry passes the "RETAGUARDA" literal, while the manifestation handler below
            // passes UteisForms.ModuloSistema.
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfEntrada", "", "RETAGUARDA");
        }

        private void manifestaçãoDeNotasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same three gates as note entry, in the same order: block flag, contingency notes,
            // permission.
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (UteisForms.MensagemNotasContingencias())
            {
                return;
            }

            if (!UTEIS.UteisForms.Permissoes("C", "FrmManifestacaoNota", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmManifestacaoNota", "", UteisForms.ModuloSistema);
        }

        private void validaçãoSpedPISCOFINSToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void validaçãoSpedPISCOFINSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The permission key FrmValidaRegistroM105 is the form's own name, unlike the
            // PIS/COFINS reports that share the "Gerencial" key.
            if (!UTEIS.UteisForms.Permissoes("C", "FrmValidaRegistroM105", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmValidaRegistroM105", "", UteisForms.ModuloSistema);
        }

        /// <summary>
        /// Toolbar buttons forward to the menu handlers with null arguments, so any gate added to a
        /// menu handler also applies to its button. The called handlers never read sender or e.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Emissão de Nota Entrada
            emissãoToolStripMenuItem_Click(null, null);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Manifestção de Nota Entrada
            manifestaçãoDeNotasToolStripMenuItem1_Click(null, null);
        }

        private void comprasRemarcaçãoDePreçosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // The repricing report checks the shared "R"/"Gerencial" pair and opens under
            // "ESTOQUE".
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasRemarcacaoPreco", "", UteisForms.ModuloSistema);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Tela de Login
            loginDeAcessoToolStripMenuItem_Click(null, null);
        }

        private void fechamentoDeTurnoPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            // Period shift closing opens under "FORMS", like the operation shift-closing handler,
            // and checks the same "Gerencial" pair.
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurnoPeriodo", "", UteisForms.ModuloSistema);
        }

        private void cargaBalançaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmCargaBalanca", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // The scale-load form is also reached from toolStripButton4, which forwards here
            // without a separate check.
            MenuSistema.menuPrincipal("ESTOQUE.FrmCargaBalanca", "", UteisForms.ModuloSistema);
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Carga Balança
            cargaBalançaToolStripMenuItem_Click(null, null);
        }

        private void etiquetasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmEtiqueta", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // Label printing is also reached from toolStripButton6 through a direct call to this
            // handler.
            MenuSistema.menuPrincipal("ESTOQUE.FrmEtiqueta", "", UteisForms.ModuloSistema);
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Carga Produto
            cargaToolStripMenuItem_Click(null, null);
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // Etiquetas Balanca
            etiquetasToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Runs each time the window becomes active, so the lock state, status texts and SNGPC
        /// visibility are recomputed from the current static values on every activation.
        /// </summary>
        private void FrmPrincipal_Activated(object sender, EventArgs e)
        {
            // A blocked install disables the register, movement and financial menus and several
            // toolbar shortcuts. This handler only sets Enabled to false and has no branch that
            // turns them back on.
            if (Informativo.bloqueado == "1")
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
                // Refresh repaints at once so the disabled items show greyed out. The handler
                // repaints again at its end for the label changes.
                this.Refresh();
            }

            // Each label reads static values at activation time, so after a new login the company,
            // user and server shown are those current at the next activation.
            toolStripStatusLabel1.Text = "Empresa: " + UteisEmpresa.RazaoSocial;
            toolStripStatusLabel2.Text = "Usuario: " + ConfigRetaguarda.NomeUsuario;
            // The version and last-update date are concatenated as stored, with no formatting
            // applied.
            toolStripStatusLabel3.Text = "Versão: " + ConfiguracaoSistema.versao_sistema + " - Última Atualização: " + ConfiguracaoSistema.data_ultima_atualizacao_sistema;
            toolStripStatusLabel4.Text = "CNPJ: " + UteisEmpresa.Cnpj;
            toolStripStatusLabel5.Text = "Servidor: " + DB.ConexaoSql.NomeServidor;

            // Only the exact string "S" shows the SNGPC menu; "s", null or any other value hides
            // it. Because visibility is set on every activation, a configuration change takes
            // effect at the next one.
            if (ConfiguracaoSistema.ModuloFarmacia == "S")
            {
                sNGPCToolStripMenuItem.Visible = true;                
            }
            else
            {
                sNGPCToolStripMenuItem.Visible = false;                
            }
            this.Refresh();
        }

        private void balançoRecontagemDeEstoquuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmBalanco", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // The stock-recount form has its own permission key and opens under "ESTOQUE".
            MenuSistema.menuPrincipal("ESTOQUE.FrmBalanco", "", UteisForms.ModuloSistema);
        }

        private void livroDeApuraçãoICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmLivroApuracaoIcms", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            // The ICMS books set "FISCAL" and use the FISCAL prefix, so FormPadrao and the
            // namespace match here.
            MenuSistema.menuPrincipal("FISCAL.FrmLivroApuracaoIcms", "", UteisForms.ModuloSistema);
        }

        private void sincronizaçãoFENRETECConsultoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmSincronizacaoFENRETEC", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";
            // The sync form opens under "ESTOQUE" with its own permission key, like the other
            // stock-side launches.
            MenuSistema.menuPrincipal("ESTOQUE.FrmSincronizacaoFENRETEC", "", UteisForms.ModuloSistema);
        }

        private void livroDeSaidaICMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UTEIS.UteisForms.Permissoes("C", "FrmLivroSaidaIcms", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UteisForms.FormPadrao = "FISCAL";
            // The outgoing ICMS book follows the same pattern as the assessment book above: its
            // own key, "FISCAL" module string and UteisForms.ModuloSistema.
            MenuSistema.menuPrincipal("FISCAL.FrmLivroSaidaIcms", "", UteisForms.ModuloSistema);
        }
    }
}
