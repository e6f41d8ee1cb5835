/*
 * Handles the point-of-sale screen's keyboard shortcuts, turning Ctrl, Shift and function-key
 * presses into cashier actions such as closing a sale, cancelling items or whole sales, receiving
 * payments, importing pre-sales and switching online/offline mode. Many actions first require an
 * open cash movement (verficaMovimentoAberto) and an open register and shift
 * (IdCaixaAberturaFechamento and IdCaixaTurnos above zero). Protected actions are checked through
 * LoginDAO.verificaAcesso, and a denied user can have another user authorize through FrmLogin. The
 * shared field rmPemissao holds the result of the latest permission check. The label
 * labelStatusServico doubles as a mode flag: Ctrl+B sets it to "MODO BALANÇO", and F3, F4 and
 * Space read it. InformarVendedor chooses the seller kept in ConfigFrenteCaixa.IdVendedor, which
 * the Space sale-closing path requires when the system demands a seller.
 */
using System;
using System.Data.Sql;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Windows.Forms;
using DAO;
using POJOS;
using System.Data.Common;
using UTEIS;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Threading;
using System.IO;
using System.Net.Mail;
using MercaFacilv2._2.Estoque;
using GERENCIADOR_MERCAFACIL.service;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        #region gerais
        /// <summary>
        /// Every shortcut block below is tested in turn; none sets e.Handled, and a block only ends
        /// the handler early through its own return statements. Letter shortcuts are matched by
        /// comparing KeyCode.ToString() with the letter's name, so "H" matches Keys.H.
        /// </summary>
        private void FrmCaixa_KeyDown(object sender, KeyEventArgs e)
        {


            // Ctrl+H opens the shortcut help window without modality, so the cashier can keep
            // working while it is visible.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "H")
                {
                    FrmTeclasAtalho frmTeclasAtalho = new FrmTeclasAtalho();
                    frmTeclasAtalho.Show();
                }
            }

            // Ctrl+O calls RetornaProximoNumeroNota with no precondition on movement or items.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "O")
                {
                    RetornaProximoNumeroNota();
                }
            }

            // Ctrl+M opens the QR code form only when the client-app registration setting is
            // exactly "S"; any other value shows the module-disabled warning.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "M")
                {

                    if (ConfiguracaoSistema.cadastro_cliente_app == "S")
                    {
                        ESTOQUE.FrmGerarQRCODEValviRia frmQrCodeDash = new ESTOQUE.FrmGerarQRCODEValviRia();
                        frmQrCodeDash.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Módulo não habilitado !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                  
                }
            }

            // Ctrl+W opens returns. VerificarPermissao is asked first for the logged-in user; if
            // it refuses, another user may log in through FrmLogin and is checked in the same way.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "W")
                {

                    if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Devoluções", ConfigFrenteCaixa.Modulo))
                    {
                        FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                        frmLogin.ShowDialog();

                        // An empty txtIdLogin after the dialog closes means nobody logged in, so
                        // the return is abandoned.
                        if (frmLogin.txtIdLogin.Text == "")
                        {
                            return;
                        }

                        if (!UteisForms.VerificarPermissao(Convert.ToInt32(frmLogin.txtIdLogin.Text), "Devoluções", ConfigFrenteCaixa.Modulo))
                        {
                            return;
                        }
                    }

                   
                    // FormPadrao is set to "ESTOQUE" before FrmDevolucaoPreVenda is created, so
                    // the value is already in place when that form is built and shown.
                    UteisForms.FormPadrao = "ESTOQUE";

                    ESTOQUE.FrmDevolucaoPreVenda frmPreVenda = new ESTOQUE.FrmDevolucaoPreVenda();
                    frmPreVenda.ShowDialog();
                }
            }

            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "Q")
                {
                    CalcularCubagem();
                }
            }

            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "K")
                {
                    MostrarSaldosValeCreditoCartaoFidelidade();
                }
            }

            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "G")
                {
                    GerarPreVenda();
                }
            }

            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "I")
                {
                    InformarVendedor();
                }
            }

            // Ctrl+T only acts when the local database is enabled. The info window opens only when
            // Tipo_ConexaoBanco is 2; otherwise a warning says it works only in offline mode.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "T")
                {
                    if (ConfigFrenteCaixa.HabilitarLocalDB == "S")
                    {
                        if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                        {
                            FrmInfoLocalDB frmInfoLocalDB = new FrmInfoLocalDB();
                            frmInfoLocalDB.Show();
                        }
                        else
                        {
                            MessageBox.Show("Acesso somente em MODO OFFLine !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // With connection type 2 the SQL connection selector is also set to "2"
                        // after the info window opens.
                        if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                        {
                            DB.ConexaoSql.SetarConexao = "2";
                        }
                    }
                  
                }
            }

            // Ctrl+N moves focus to the bobina control.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "N")
                {
                    bobina.Focus();
                }
            }

            // Ctrl+D handles discounts and surcharges. It needs an open movement and both a
            // register opening id and a shift id above zero, otherwise nothing happens.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "D")
                {

                    if (!verficaMovimentoAberto())
                    {
                        return;
                    }

                    if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0 && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                    {
                        // verificaAcesso results: null means the user has no entry and gets the
                        // no-access message; Permitir "N" means another user must authorize;
                        // anything else lets DescontoOuAcrescimo run for the current user.
                        rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Desconto/Acréscimo", 1, ConfigFrenteCaixa.Modulo);

                        if (rmPemissao != null)
                        {

                            if (rmPemissao.Permitir == "N")
                            {

                                FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                                frmLogin.ShowDialog();

                                // When the authorizing dialog is dismissed without a login,
                                // txtIdLogin stays empty and the action is abandoned; a non-empty
                                // value is parsed with Convert.ToInt32.
                                if (frmLogin.txtIdLogin.Text == "")
                                {
                                    return;
                                }

                                int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);


                                rmPemissao = LoginDAO.verificaAcesso(idLogin, "Desconto/Acréscimo", 1, ConfigFrenteCaixa.Modulo);

                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {
                                        DescontoOuAcrescimo();

                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }

                                // This return ends the override path, so DescontoOuAcrescimo runs
                                // at most once: either for the authorizing user or, below, for the
                                // original user.
                                return;

                            }

                            DescontoOuAcrescimo();
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lblMensagens.Text = "Usuário sem acesso !";
                        }

                    }
                }
            }


		    // Ctrl+S checks the SEFAZ service status. A terminal certificate is required unless
		    // NFC-e sending goes through the ACBr component setting ("S").
		    if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "S")
                {

                    if (ConfiguracaoSistema.envia_nfce_componente_acbr != "S" && ConfigFrenteCaixa.Certificado == "")
                    {
                        MessageBox.Show("Certificado não instalado para o terminal!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    verficaStatusServico();
                }
            }

            // Ctrl+L loads a customer, only while a cash movement is open.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "L")
                {
                    if (!verficaMovimentoAberto())
                    {
                        return;
                    }

                    carregaCliente();
                }
            }
   

            // F1 opens the access login dialog modally and then re-runs dadosIniciais, so the
            // screen reflects whoever logged in.
            if (e.KeyCode == Keys.F1)
            {

                FrmLoginAcesso frmNovaCrosse = new FrmLoginAcesso(true);
                frmNovaCrosse.ShowDialog();

                dadosIniciais();


            }

            // F2 reads the scale up to two times when the F2 scale option is "S". After the first
            // read, a quantity above zero ends the loop at once; a zero quantity waits one second
            // on the UI thread and reads again. Example: first read gives 0, sleep 1 s, second
            // read gives 0.350, and the loop ends because aux has reached 2.
            if (e.KeyCode == Keys.F2)
            {
                if (ConfigFrenteCaixa.ativar_balanca_F2 == "S")
                {
                    int aux = 0;
                    while (aux < 2)
                    {
                        LepesoF2();
                        aux++;
                        if (Convert.ToDecimal(txtQuantidade.Text) > 0)
                        {
                            aux = 2;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Esta função não está habilitada !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // F3 cancels an item. Items of a loaded pre-sale (IdPreVenda not 0) cannot be removed
            // when adding items to pre-sales is disabled, and nothing is done in stocktake mode or
            // without an open movement.
            if (e.KeyCode == Keys.F3)
            {

                if (ConfiguracaoSistema.permitir_adicionar_itens_pre_venda == "N" && IdPreVenda != 0)
                {
                    MessageBox.Show("não permitido excluir itens de pré-venda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (labelStatusServico.Text == "MODO BALANÇO")
                {
                    return;
                }

                if (!verficaMovimentoAberto())
                {
                    return;
                }

                // The register must be open, and the permission check only runs when a shift is
                // also open; otherwise F3 does nothing.
                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0)
                {

                    int idLogin = 0;

                    if (ConfigFrenteCaixa.IdCaixaTurnos > 0)
                    {
                        rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Cancelamento de Item", 1, ConfigFrenteCaixa.Modulo);
                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "N")
                            {

                                FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                                frmLogin.ShowDialog();

                                if (frmLogin.txtIdLogin.Text == "")
                                {
                                    return;
                                }

                                // Both ids come from the login dialog. idPessoa of the authorizing
                                // user, not the terminal operator, is passed to CancelaItem.
                                idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                                int idPessoa = Convert.ToInt32(frmLogin.txtIdPessoa.Text);

                                rmPemissao = LoginDAO.verificaAcesso(idLogin, "Cancelamento de Item", 1, ConfigFrenteCaixa.Modulo);

                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {

                                        // carregaDados follows each cancellation so the item list
                                        // and totals are reloaded from the data after the item is
                                        // removed.
                                        CancelaItem(idPessoa);
                                        carregaDados();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        lblMensagens.Text = "Usuário sem acesso a: " + rmPemissao.NomeForm;
                                    }
                                }

                                return;

                            }

                            // Without an override the cancellation is recorded with the current
                            // operator's IdOperador.
                            CancelaItem(ConfigFrenteCaixa.IdOperador);
                            carregaDados();
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lblMensagens.Text = "Usuário sem acesso !";
                        }

                    }

                }
            }

            // F4 cancels the sale in progress, with the same stocktake-mode, movement, register
            // and shift preconditions as item cancellation.
            if (e.KeyCode == Keys.F4)
            {
                if (labelStatusServico.Text == "MODO BALANÇO")
                {
                    return;
                }

                if (!verficaMovimentoAberto())
                {
                    return;
                }

                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0 && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                {
                    int idLogin = 0;

                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Cancelar Venda em Aberto", 1, ConfigFrenteCaixa.Modulo);
                    if (rmPemissao != null)
                    {

                        if (rmPemissao.Permitir == "N")
                        {
                            // strPathFile existing is the test for a coupon file in progress. With
                            // such a file and a user without permission, another user must
                            // authorize CancelaCupom, which then receives that user's idPessoa.
                            if (File.Exists(strPathFile))
                            {

                                FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                                frmLogin.ShowDialog();

                                if (frmLogin.txtIdLogin.Text == "")
                                {
                                    return;
                                }

                                idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                                int idPessoa = Convert.ToInt32(frmLogin.txtIdPessoa.Text);


                                rmPemissao = LoginDAO.verificaAcesso(idLogin, "Cancelar Venda em Aberto", 1, ConfigFrenteCaixa.Modulo);

                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {
                                        // The file is checked again after the login dialog, and
                                        // CancelaCupom only runs if it still exists.
                                        if (File.Exists(strPathFile))
                                        {
                                            CancelaCupom(idPessoa);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        lblMensagens.Text = "Usuário sem acesso a: " + rmPemissao.NomeForm;
                                        return;
                                    }

                                }

                                return;

                            }

                                // When the user lacks permission and no coupon file exists, the
                                // open sale is cancelled through cancelaVenda, the customer label
                                // is reset to counter sale and the cancelled-items list is
                                // cleared.
                                cancelaVenda();
                                lblCliente.Text = "Cliente : Venda Balcão";
                                ItensCancelados.Clear();

                        }

                        // For a user whose Permitir is not "N", the coupon is cancelled in the
                        // operator's name when the file exists; with no file this block does
                        // nothing.
                        if (File.Exists(strPathFile))
                        {
                            CancelaCupom(ConfigFrenteCaixa.IdOperador);
                        }

                    }
                    else
                    {
                        MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lblMensagens.Text = "Usuário sem acesso !";
                    }


                }
            }

            // F5 opens the operations menu. The lock flag is only checked on weekdays strictly
            // between 09:00:00 and 18:00:00 server time. Outside that window, or on Saturday or
            // Sunday, the menu opens even when Informativo.bloqueado is "1". Example: Tuesday
            // 10:30 with bloqueado "1" shows the lock message and returns; Tuesday 18:00:00
            // exactly opens the menu.
            if (e.KeyCode == Keys.F5)
            {
                // DayOfWeek.ToString() gives the enum member name, so these English names match
                // regardless of the machine's culture.
                if (UteisForms.DataServidor().DayOfWeek.ToString() != "Sunday")
                {
                    if (UteisForms.DataServidor().DayOfWeek.ToString() != "Saturday")
                    {

                        if (UteisForms.HoraServidor() > TimeSpan.Parse("09:00:00") && UteisForms.HoraServidor() < TimeSpan.Parse("18:00:00"))
                        {
                            if (Informativo.bloqueado == "1")
                            {
                                MessageBox.Show("Sistema Bloqueado , favor entrar em contato com a Exemplo Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }


                    }
                }

                AcionaMenuOperacoes();
            }

            // F6 switches the emission mode. Terminal type 5 (CFe-SAT) is refused before anything
            // else, and the switch only happens for note model "65".
            if (e.KeyCode == Keys.F6)
            {
                if (ConfigFrenteCaixa.TipoTerminal == 5)
                {
                    MessageBox.Show("CFe-SAT só funciona com emissão NORMAL !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ConfigFrenteCaixa.ModeloNota == "65")
                {
                    trocaModoEmissao();
                }

            }

            // F7 opens the quick product search with no preconditions.
            if (e.KeyCode == Keys.F7)
            {
                pesquisaRapidaProduto();
            }

            // Space closes the sale, but only when the product code box is empty or whitespace, so
            // typing a code is not treated as the closing command.
            if (e.KeyCode == Keys.Space)
            {

                if (txtCodigo.Text.Trim() == "")
                {
                    // In stocktake mode Space ends the count instead of selling. Yes writes the
                    // stocktake file and clears sale and screen data; No only clears the screen
                    // data. Either way the sale path is skipped.
                    if (labelStatusServico.Text == "MODO BALANÇO")
                    {

                        if (MessageBox.Show("Deseja encerrar a contagem de mercadoria neste terminal ?", "Pergunta do Sistema", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            gerarArquivoBalanco();
                            LimpaDadosVenda();
                            limpaDados();
                            return;

                        }

                        limpaDados();
                        return;
                    }

                    // When the terminal is online and the local database is enabled, the
                    // connection is tested with "1" before the movement check.
                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 && ConfigFrenteCaixa.HabilitarLocalDB == "S")
                    {
                        TestarConexao("1");
                    }

                    if (!verficaMovimentoAberto())
                    {
                        return;
                    }

                    if (ConfigFrenteCaixa.HabilitarLocalDB == "S")
                    {
                        VerificaCargaRapido();
                    }

                    // The remaining steps only run when the coupon has at least one item. Their
                    // order is: seller required, cashier operator check, "Caixa" permission, note
                    // check, optional stock check, then FechaVenda and limpaDados.
                    if (ItemCupom > 0)
                    {

                        if (ConfiguracaoSistema.informar_vendedor == "S")
                        {
                            // When the system requires a seller, closing is blocked until one is
                            // chosen with Ctrl+I, which sets IdVendedor through InformarVendedor.
                            if (ConfigFrenteCaixa.IdVendedor == 0)
                            {
                                MessageBox.Show("Informe o Vendedor ! \n<CTRL>+I", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }


                        // If the cashier operator check fails, the screen entry data are cleared
                        // and the sale is not closed.
                        if (!verificaOperadorCaixa())
                        {
                            limpaDados();
                            return;
                        }

                        rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Caixa", 1, ConfigFrenteCaixa.Modulo);

                        // There is no supervisor override here: a null result ends the branch
                        // silently, and Permitir "N" shows the no-access message and clears the
                        // entry data.
                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "N")
                            {
                                MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                lblMensagens.Text = "Usuário sem acesso a: " + rmPemissao.NomeForm;
                                limpaDados();
                                return;
                            }

                            // The sale is only closed when VerificaNota returns false. When stock
                            // checking for NFC-e sales is on, a false result from
                            // VarreListaEstoque stops the close before FechaVenda.
                            if (!VerificaNota())
                            {

                                if (ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                                {
                                    if (!VarreListaEstoque())
                                    {
                                        return;
                                    }
                                }

                                    FechaVenda();

                                    limpaDados();

                            }


                        }

                    }
                }

            }

            // F8 imports a sale from a text file, only when the coupon has no items. Afterwards
            // the grand total label is reformatted with the current culture's separators, for
            // example 1234.5 becomes 1.234,50 under pt-BR.
            if (e.KeyCode == Keys.F8)
            {
                if (!verficaMovimentoAberto())
                {
                    return;
                }

                if (ItemCupom == 0)
                {
                    importaVendaTxt();
                    lblTotalGeral.Text = Convert.ToDecimal(lblTotalGeral.Text).ToString("###,##0.00");
                }

            }

            // F9 imports a quote or pre-sale. It needs an open movement, register and shift, and
            // refuses while a sale is in progress (ItemCupom above 0).
            if (e.KeyCode == Keys.F9)
            {
                if (!verficaMovimentoAberto())
                {
                    return;
                }

                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0 && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                {

                    if (ItemCupom == 0)
                    {
                        importaOrcamentoPrevenda();
                    }
                    else
                    {
                        MessageBox.Show("Não é possível importar Pré-Venda com Venda em Andamento !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }

            }


            // F10 opens payment receiving after the movement and cashier operator checks and with
            // an open register and shift. It uses the same permission and override pattern as
            // Ctrl+D.
            if (e.KeyCode == Keys.F10)
            {
                if (!verficaMovimentoAberto())
                {
                    return;
                }

                if (!verificaOperadorCaixa())
                {
                    return;
                }

                if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0 && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                {
                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Recebimento", 1, ConfigFrenteCaixa.Modulo);

                    if (rmPemissao != null)
                    {
                        if (rmPemissao.Permitir == "N")
                        {

                            FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                            frmLogin.ShowDialog();

                            if (frmLogin.txtIdLogin.Text == "")
                            {
                                return;
                            }

                            int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);

                            rmPemissao = LoginDAO.verificaAcesso(idLogin, "Recebimento", 1, ConfigFrenteCaixa.Modulo);

                            if (rmPemissao != null)
                            {
                                if (rmPemissao.Permitir == "S")
                                {

                                    Recebimento();
                                }
                                else
                                {
                                    MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                }
                            }

                            return;
                        }

                        Recebimento();
                    }
                    else
                    {
                        MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lblMensagens.Text = "Usuário sem acesso !";
                    }
                }
            }


            // F11 handles employee vouchers. It needs an open movement and a valid cashier
            // operator, but unlike F10 it does not check the register or shift ids.
            if (e.KeyCode == Keys.F11)
            {
                if (!verficaMovimentoAberto())
                {
                    return;
                }

                if (!verificaOperadorCaixa())
                {
                    return;
                }

                rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Vale Funcionário", 1, ConfigFrenteCaixa.Modulo);

                if (rmPemissao != null)
                {
                    if (rmPemissao.Permitir == "N")
                    {

                        FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                        frmLogin.ShowDialog();

                        if (frmLogin.txtIdLogin.Text == "")
                        {
                            return;
                        }

                        int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);

                        rmPemissao = LoginDAO.verificaAcesso(idLogin, "Vale Funcionário", 1, ConfigFrenteCaixa.Modulo);

                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "S")
                            {
                                ValeFuncionario();
                            }
                            else
                            {
                                MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }
                        }

                        return;
                    }

                    ValeFuncionario();
                }
                else
                {
                    MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lblMensagens.Text = "Usuário sem acesso !";
                }

            }

            // F12 switches between offline and online connection. It needs no open movement, so it
            // can run before the register is opened.
            if (e.KeyCode == Keys.F12)
            {
                rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "OFF Line", 1, ConfigFrenteCaixa.Modulo);

                if (rmPemissao != null)
                {
                    if (rmPemissao.Permitir == "N")
                    {

                        FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                        frmLogin.ShowDialog();

                        if (frmLogin.txtIdLogin.Text == "")
                        {
                            return;
                        }

                        int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);

                        rmPemissao = LoginDAO.verificaAcesso(idLogin, "OFF Line", 1, ConfigFrenteCaixa.Modulo);

                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "S")
                            {
                                MudarOFFLineOnLine();
                            }
                            else
                            {
                                MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }
                        }

                        return;
                    }

                    MudarOFFLineOnLine();
                   
                }
                else
                {
                    MessageBox.Show("Usuário sem Permissão !\nTrocar Conexão (OFF/ON Line)", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }


            // Ctrl+R clears the sale state through LimpaDadosRecarregarVenda and then reloads the
            // initial screen data.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "R")
                {
                    LimpaDadosRecarregarVenda();
                    dadosIniciais();
                }
            }

            // Ctrl+E exports the sale as a pre-sale only on terminal type 2. A loaded pre-sale
            // cannot be exported again while adding items to pre-sales is disabled.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "E")
                {
                    if (ConfigFrenteCaixa.TipoTerminal == 2)
                    {
                        if (ConfiguracaoSistema.permitir_adicionar_itens_pre_venda == "N" && IdPreVenda != 0)
                        {
                            MessageBox.Show("não permitido exportar itens de pré-venda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        ExportaPreVenda();
                    }
                }
            }

            // Ctrl+A archives the sale in progress. It is refused when the coupon has no items,
            // and then uses the permission and override pattern.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "A")
                {

                    if (ItemCupom == 0)
                    {
                        MessageBox.Show("não existe venda a ser arquivda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Arquivar Venda", 1, ConfigFrenteCaixa.Modulo);

                    if (rmPemissao != null)
                    {
                        if (rmPemissao.Permitir == "N")
                        {

                            FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                            frmLogin.ShowDialog();

                            if (frmLogin.txtIdLogin.Text == "")
                            {
                                return;
                            }

                            int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);


                            rmPemissao = LoginDAO.verificaAcesso(idLogin, "Arquivar Venda", 1, ConfigFrenteCaixa.Modulo);

                            if (rmPemissao != null)
                            {
                                if (rmPemissao.Permitir == "S")
                                {
                                    ArquivarVenda();

                                }
                                else
                                {
                                    MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }

                            return;
                        }

                        ArquivarVenda();
                       
                    }
                    else
                    {
                        MessageBox.Show("Usuário sem Permissão !\nArquivar Venda", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
            }

            // Ctrl+X recovers an archived sale only when no sale is in progress. After the
            // recovery dialog closes, the sale state is cleared and the initial data are reloaded
            // so the recovered sale can be loaded.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "X")
                {
                    if (ItemCupom == 0)
                    {
                        FrmRecuperarVenda frmRecuperarVendas = new FrmRecuperarVenda();
                        frmRecuperarVendas.ShowDialog();

                        LimpaDadosRecarregarVenda();
                        dadosIniciais();
                    }
                    else
                    {
                        MessageBox.Show("existe uma venda em andamento !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                   
                }
            }

            // Shift+P starts a CresceVendas transaction, only with an open movement, register and
            // shift.
            if (e.Shift == true)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    if (!verficaMovimentoAberto())
                    {
                        return;
                    }

                    if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0 && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                    {
                        TransacaoCresceVendas();
                    }
                }
            }


            // Ctrl+P imports data from a collector device under the same conditions as F9,
            // including the refusal while a sale is in progress.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    if (!verficaMovimentoAberto())
                    {
                        return;
                    }

                    if (ConfigFrenteCaixa.IdCaixaAberturaFechamento > 0 && ConfigFrenteCaixa.IdCaixaTurnos > 0)
                    {
                        if (ItemCupom == 0)
                        {
                            ImportarDadosColetor();
                        }
                        else
                        {
                            MessageBox.Show("Não é possível importar DADOS DO COLETOR com Venda em Andamento !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                }
            }

            // Ctrl+J opens the discount card feature only when cartao_desconto is "S"; otherwise
            // the key is ignored without a message.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "J")
                {

                    if (ConfiguracaoSistema.cartao_desconto == "S")
                    {
                        CartaoDesconto();
                    }
                }
            }


            // Ctrl+F leaves the screen. In the "REST" module the form closes directly; other
            // modules go through FormCloseQuery.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "F")
                {

                    if (ConfigFrenteCaixa.Modulo == "REST")
                    {
                        Close();
                    }
                    else
                    {
                        FormCloseQuery();
                    }

                }
            }



            // Ctrl+U imports MercaFacil orders only when a MercaFacil secret key is configured;
            // with an empty key nothing happens.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "U")
                {

                    if (ConfiguracaoSistema.secret_key_mercafacil != "")
                    {
                        ImportarPedidoMercaFacil();
                    }

                }
            }

            // Ctrl+B turns on stocktake mode. A network path for the stocktake must be configured
            // first, and the switch itself is only the labelStatusServico text, which F3, F4 and
            // Space then test.
            if (e.Control == true)
            {
                if (e.KeyCode.ToString() == "B")
                {
                    if (ConfiguracaoSistema.caminho_balanco == "")
                    {
                        MessageBox.Show("Favor configurar o caminho de Rede do Balanço nos parâmetros do Sistema!", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Balanço", 1, ConfigFrenteCaixa.Modulo);

                    if (rmPemissao != null)
                    {
                        if (rmPemissao.Permitir == "N")
                        {

                            FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                            frmLogin.ShowDialog();

                            if (frmLogin.txtIdLogin.Text == "")
                            {
                                return;
                            }

                            int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);

                            rmPemissao = LoginDAO.verificaAcesso(idLogin, "Balanço", 1, ConfigFrenteCaixa.Modulo);

                            if (rmPemissao != null)
                            {
                                if (rmPemissao.Permitir == "S")
                                {
                                    // The mode is enabled only after the authorizing user passes
                                    // the check. Pressing Space with an empty code box later ends
                                    // the count.
                                    MessageBox.Show("MODO BALANÇO ATIVADO\npara encerrar a contagem neste terminal pressione barra de Espaço ", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    labelStatusServico.Text = "MODO BALANÇO";
                                }
                                else
                                {
                                    MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                            }

                            return;
                        }

                        MessageBox.Show("MODO BALANÇO ATIVADO\npara encerrar a contagem neste terminal pressione barra de Espaço ", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        labelStatusServico.Text = "MODO BALANÇO";
                    }
                    else
                    {
                        MessageBox.Show("Usuário sem Permissão !\nPara Ativar Modo Balanço", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
            }
           
        }

        /// <summary>
        /// Chooses the seller for the current sale and stores the id in
        /// ConfigFrenteCaixa.IdVendedor, which the Space close path checks when a seller is
        /// required. A seller already set on a loaded pre-sale cannot be replaced.
        /// </summary>
        private void InformarVendedor()
        {
            if (IdPreVenda != 0)
            {
                if (ConfigFrenteCaixa.IdVendedor > 0)
                {
                    MessageBox.Show("Não e possivel selecionar um novo Vendedor !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
                     

            // The search dialog is modal, so the code below only runs after it closes.
            FrmPesquisaVendedor frmPesquisaVendedor = new FrmPesquisaVendedor();
            frmPesquisaVendedor.ShowDialog();

            // The seller is always reset before reading the dialog's result, so closing the search
            // without a choice clears any earlier seller. Example: IdVendedor was 7 and the dialog
            // closes with an empty ctl_vendedor_id, so IdVendedor becomes 0 and the label is
            // empty.
            lblCodVendedor.Text = "";
            ConfigFrenteCaixa.IdVendedor = 0;
            // A non-empty id is parsed with Convert.ToInt32 and shown in lblCodVendedor; an empty
            // one leaves the seller at 0.
            if (frmPesquisaVendedor.ctl_vendedor_id.Text != null && frmPesquisaVendedor.ctl_vendedor_id.Text != "")
            {
                ConfigFrenteCaixa.IdVendedor = Convert.ToInt32(frmPesquisaVendedor.ctl_vendedor_id.Text);
                lblCodVendedor.Text = ConfigFrenteCaixa.IdVendedor.ToString();
            }

        }
        #endregion

    }//final FORM
}//Final NameSpace
