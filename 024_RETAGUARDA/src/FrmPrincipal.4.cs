/*
 * Handles the main window's menu and toolbar clicks for the back-office module, and each handler
 * gates access before opening a child form by its type name. Most handlers follow one sequence.
 * They ask UteisForms.Permissoes about the current ConfigRetaguarda.IdLogin, and if it returns
 * false they show an access-denied box and stop. Otherwise they set UteisForms.FormPadrao and pass
 * the fully qualified form name, with the "RETAGUARDA" parent key, to MenuSistema.menuPrincipal.
 * Report handlers first write shared static values such as TituloRelatorio, TipoContaReceberPagar
 * or TipoPessoaRelatorio, which let one report form serve several menu entries. Toolbar buttons
 * run no checks of their own and forward to the matching menu handler.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using FORMS;
using DB;
using BLL;
using UTEIS;
using Microsoft.VisualBasic;
using AutoUpdaterDotNET;


namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        #region Eventos
        //IMPORTAÇÃO DE DADOSTABELAS
        private void importarTabeLasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first argument is "C" here, as in the other handlers that check a single form by
            // its own name (FrmImportacaoTabelas). Report handlers pass "R" with an area name such
            // as "Gerencial" or "Financeiro" instead. The check runs before anything is written or
            // opened, so a false result leaves FormPadrao as it was.
            if (!UteisForms.Permissoes("C", "FrmImportacaoTabelas", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // FormPadrao is set to the namespace prefix of the type name on the next line: "FORMS"
            // for "FORMS.FrmImportacaoTabelas". It is a shared static, so keep it next to the
            // menuPrincipal call when copying this pattern. Otherwise the value left by whichever
            // handler ran before stays in place.
            UteisForms.FormPadrao = "FORMS";
            // Every menuPrincipal call in this file passes an empty second argument; only the type
            // name changes between handlers. "RETAGUARDA" is the same parent key that the
            // inventory handlers give to RetornaFormularioPai.
            MenuSistema.menuPrincipal("FORMS.FrmImportacaoTabelas", "", "RETAGUARDA");
        }

        private void migraçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same gate-then-open sequence as the import entry, keyed on FrmMigracao. The user
            // needs this form's own permission, not a shared area permission.
            if (!UteisForms.Permissoes("C", "FrmMigracao", ConfigRetaguarda.IdLogin, "R"))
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
        /// Toolbar shortcut that reuses the menu item's handler, so the toolbar and the menu share
        /// one code path. Null is passed for sender and args, so the called handler must not read
        /// them.
        /// </summary>
        private void tool_produto_Click(object sender, EventArgs e)
        {
            produtoToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Forwards to the client register handler further down, which never reads its arguments,
        /// so the nulls are harmless there. Its logging and its exception catch also apply to this
        /// button.
        /// </summary>
        private void tool_cliente_Click(object sender, EventArgs e)
        {
            clientesToolStripMenuItem1_Click(null, null);
        }

        /// <summary>
        /// Same forwarding pattern for the invoice entry, so any rule added to that menu handler
        /// applies to this button as well.
        /// </summary>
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
            parametrosDoSistemaToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// The power-off button reuses the exit menu handler, so whatever that menu item does when
        /// leaving also happens here.
        /// </summary>
        private void tool_desligar_Click(object sender, EventArgs e)
        {
            sairDoSistemaToolStripMenuItem_Click(null, null);
        }

        private void vendasPFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sales and purchase reports check the "Gerencial" area with "R" instead of their
            // own form names. Whatever that one area permission allows therefore applies to every
            // report of this group.
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // "ESTOQUE" matches the namespace of "ESTOQUE.FrmVendasFormaPagamento"; the sales and
            // purchase report forms are named under ESTOQUE, not FORMS.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasFormaPagamento", "", "RETAGUARDA");
        }

        private void vendasPSeçãoGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasSecaoGrupo", "", "RETAGUARDA");
        }

        private void vendasPProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TipoRelatorioVenda is reset to 0 before the permission check, so it is written even
            // when access is then refused. No other handler in this file sets it, so 0 is the
            // value this entry leaves for FrmVendasProduto.
            ConfigRetaguarda.TipoRelatorioVenda = 0;
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasProduto", "", "RETAGUARDA");

        }

        private void fechamentoDeTurnoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Unlike the report entries that use the "Gerencial" area, this one passes "C" with it
            // and opens a FORMS form instead of an ESTOQUE one.
            if (!UteisForms.Permissoes("C", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFechamentoTurno", "", "RETAGUARDA");
        }

        private void vendasNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasNotasFiscais", "", "RETAGUARDA");
        }

        private void vendasCFOPCSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasCfopCst", "", "RETAGUARDA");
        }

        /// <summary>
        /// The purchase reports mirror the sales ones: same Gerencial check and same ESTOQUE
        /// prefix. Only the form name differs, for example FrmComprasCfopCst against
        /// FrmVendasCfopCst.
        /// </summary>
        private void comprasCFOPCSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasCfopCst", "", "RETAGUARDA");
        }

        private void comprasSeçãoGrupoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasSecaoGrupo", "", "RETAGUARDA");
        }

        private void comprasProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasProduto", "", "RETAGUARDA");
        }

        private void comprasFormaDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasFormaPagamento", "", "RETAGUARDA");
        }

        private void comprasNotasFiscaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("R", "Gerencial", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasNotasFiscais", "", "RETAGUARDA");
        }

        private void rotinasInternasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Access here does not go through Permissoes at all. Only the login whose id is
            // exactly 1 may open FrmRotinasInternas; every other id, 0 included, gets the denial
            // message. Changing permission records has no effect on this entry.
            if (ConfigRetaguarda.IdLogin == 1)
            {
                UteisForms.FormPadrao = "FORMS";
                MenuSistema.menuPrincipal("FORMS.FrmRotinasInternas", "", "RETAGUARDA");
            }
            else
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        #endregion

        #region Relatörios Financeiro

        private void contasAPagarAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The title and account type are written to shared statics before the permission
            // check, so they change even when the user is then refused. "CP" here and "CR" in the
            // receivable handlers are what separate payable from receivable entries that open the
            // same form.
            UteisForms.TituloRelatorio = "Contas a Pagar - Analítico"; UteisForms.TipoContaReceberPagar = "CP";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarAnalitico", "", "RETAGUARDA");
        }

        private void contasAPagarSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Contas a Pagar - Sintético"; UteisForms.TipoContaReceberPagar = "CP";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarSintetico", "", "RETAGUARDA");
        }

        private void contasAReceberAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens FrmContaPagarAnalitico, the same form as the payable analytic entry. The only
            // thing that separates the two is the "CR" type and the title set just before, so both
            // statics must be written before menuPrincipal runs.
            UteisForms.TituloRelatorio = "Contas a Receber - Analítico"; UteisForms.TipoContaReceberPagar = "CR";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarAnalitico", "", "RETAGUARDA");
        }

        private void contasAReceberSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Receivable summary likewise reuses FrmContaPagarSintetico and relies on "CR" and
            // this title to tell it apart from the payable summary.
            UteisForms.TituloRelatorio = "Contas a Receber - Sintético"; UteisForms.TipoContaReceberPagar = "CR";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarSintetico", "", "RETAGUARDA");
        }

        private void chequesRecebidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cheques have their own forms but still write "CHR" (and "CHE" below) into
            // TipoContaReceberPagar, the static the account reports also read. The handler that
            // ran last decides its value.
            UteisForms.TituloRelatorio = "Cheques Recebidos - Analítico"; UteisForms.TipoContaReceberPagar = "CHR";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidosAnalitico", "", "RETAGUARDA");
        }

        private void chequesRecebidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Cheques Recebidos - Sintético"; UteisForms.TipoContaReceberPagar = "CHR";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidosSintetico", "", "RETAGUARDA");
        }

        private void fERRAMENTASToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void chequesEmitidosAnalíticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Emitted cheques pair "CHE" with their own analytic and summary forms, the same way
            // the received-cheque entries do.
            UteisForms.TituloRelatorio = "Cheques Emitidos - Analítico"; UteisForms.TipoContaReceberPagar = "CHE";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidosAnalitico", "", "RETAGUARDA");
        }

        private void chequesEmitidosSintéticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Cheques Emitidos - Sintético"; UteisForms.TipoContaReceberPagar = "CHE";
            if (!UteisForms.Permissoes("R", "Financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidosSintetico", "", "RETAGUARDA");
        }

        private void configuraçãoDeBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Backup configuration is checked against its own form name with "C", like the
            // register entries, even though it sits among the financial reports.
            if (!UteisForms.Permissoes("C", "FrmConfigBackup", ConfigRetaguarda.IdLogin, "R"))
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

        #region  Relatórios Pessoas

        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TipoPessoaRelatorio takes a value such as "tipo_cliente". All six person reports
            // below open the same FrmPessoaRelatorio, so this static and the title are what make
            // them differ.
            UteisForms.TituloRelatorio = "Clientes"; UteisForms.TipoPessoaRelatorio = "tipo_cliente";
            // Each person report checks a different area ("Clientes", "Fornecedores",
            // "Funcionarios" and so on). A user can therefore be allowed one person report and
            // refused another, even though they open the same form.
            if (!UteisForms.Permissoes("R", "Clientes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void fornecedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Fornecedores"; UteisForms.TipoPessoaRelatorio = "tipo_fornecedor";
            if (!UteisForms.Permissoes("R", "Fornecedores", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void funcionáriosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Funcionários"; UteisForms.TipoPessoaRelatorio = "tipo_funcionario";
            if (!UteisForms.Permissoes("R", "Funcionarios", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void fabricanteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Fabricante"; UteisForms.TipoPessoaRelatorio = "tipo_fabricante";
            if (!UteisForms.Permissoes("R", "Fabricantes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void transportadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Transportador"; UteisForms.TipoPessoaRelatorio = "tipo_transportador";
            if (!UteisForms.Permissoes("R", "Transportadores", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void emitenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Emitente"; UteisForms.TipoPessoaRelatorio = "tipo_emitente";
            if (!UteisForms.Permissoes("R", "Emitentes", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        #endregion

        #region Relatório Produtos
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

        private void atualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The inventory reports set only the title through a static; the report mode travels
            // in the constructor argument instead.
            UteisForms.TituloRelatorio = "Relatório Inventário Atual";
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The form is built here rather than through menuPrincipal because its constructor
            // takes a mode string. "InventarioAtual" and "InventarioRetroativo" select the two
            // variants of the one FrmProdutoRelatorio type.
            ESTOQUE.FrmProdutoRelatorio form = new ESTOQUE.FrmProdutoRelatorio("InventarioAtual");
            // MdiParent is assigned before the form is handed over. It comes from the window that
            // RetornaFormularioPai returns for the "RETAGUARDA" key, the same key the other
            // handlers pass to menuPrincipal.
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            // AbreFormParametrizado receives both the type name and the instance already built.
            // FormPadrao is not set on this path, so it keeps whatever value an earlier handler
            // left.
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        private void retroativoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Relatório Inventário Retroativo";
            if (!UteisForms.Permissoes("R", "Produtos", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Same sequence as the current-inventory entry, with the retroactive mode string; both
            // check the "Produtos" area.
            ESTOQUE.FrmProdutoRelatorio form = new ESTOQUE.FrmProdutoRelatorio("InventarioRetroativo");
            form.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("ESTOQUE.FrmProdutoRelatorio", form);
        }

        #endregion

        #region Cadastros do Financeiro

        private void formasDePagamentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Each financial register checks its own form name. The prefix varies per form
            // ("FORMS" here, "FINANCEIRO" for FrmCondicaoPagamento), so FormPadrao follows the
            // namespace in the type name, not the menu the entry sits under.
            if (!UteisForms.Permissoes("C", "FrmFormaPagamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmFormaPagamento", "", "RETAGUARDA");

        }

        private void condiçãoDePagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmCondicaoPagamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Condição de pagamento, convênios and bandeira de cartão use the FINANCEIRO prefix,
            // matching their type names, while formas and locais de pagamento use FORMS.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCondicaoPagamento", "", "RETAGUARDA");
        }

        private void locaisDePagamentoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmLocalPagamento", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmLocalPagamento", "", "RETAGUARDA");

        }

        private void convêniosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmConvenio", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmConvenio", "", "RETAGUARDA");
        }

        private void bandeiraDeCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UteisForms.Permissoes("C", "FrmBandeiraCartao", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmBandeiraCartao", "", "RETAGUARDA");
        }

        #endregion

        #region Cadastros de Pessoas

        private void clientesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This is the only handler wrapped in try/catch. An exception from the permission
            // lookup, the logging or the form opening is shown in an error box instead of leaving
            // the click handler.
            try
            {
                // Log lines bracket each call. A log that holds an "antes" entry without its
                // matching "depois" shows which call failed or did not return.
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: antes UteisForms.Permissoes");
                // The result is stored first so the permission call can be logged on both sides
                // before the branch acts on it.
                Boolean xx = UteisForms.Permissoes("C", "FrmCliente", ConfigRetaguarda.IdLogin, "R");
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois UteisForms.Permissoes");
                if (!xx)
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // "FORMSPADRAO" does not match the "FORMS" prefix of the type name, unlike most
                // handlers here. The supplier register uses the same pairing.
                UteisForms.FormPadrao = "FORMSPADRAO";
                string sRotina = "FORMS.FrmCliente";
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: antes  MenuSistema.menuPrincipal");
                MenuSistema.menuPrincipal(sRotina, "", "RETAGUARDA");
                UteisForms.ArquivoLog(ArquivoMensagem, "Cliente: depois  MenuSistema.menuPrincipal");
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The stack trace is dropped, and nothing is
                // written to ArquivoMensagem from this branch.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void fornecedoresToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same check and FORMSPADRAO pairing as the client register, but without the logging
            // or the catch, so an exception here leaves the click handler.
            if (!UteisForms.Permissoes("C", "FrmFornecedor", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMS.FrmFornecedor", "", "RETAGUARDA");

        }

        #endregion


    }
}
