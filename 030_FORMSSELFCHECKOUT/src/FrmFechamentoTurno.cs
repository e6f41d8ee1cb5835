/*
 * Shows the totals of the current cash-register shift and closes that shift. On Load, carregaDados
 * reads the open shift from the static ConfigFrenteCaixa settings, binds two read-only grids from
 * the business layer, sums them in Totais and preloads the DataTables the closing receipt needs. A
 * close can run from the touch button, where it is credited to the operator, or from the
 * supervisor login and password fields after a credential and permission check. Both paths refuse
 * to close while any file sits under the arquivar_venda folder. A close writes a log line, updates
 * the shift record, inserts an audit row, may print and open the drawer, then clears the shared
 * shift id and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;
using BLL;

namespace FORMSSELFCHECKOUT
{
    public partial class FrmFechamentoTurno : Form
    {
        // Campos
        private ReimprimeFechamentoTurnoBll bll = new ReimprimeFechamentoTurnoBll();
        /// <summary>
        /// Tables loaded at Load time and handed unchanged to the receipt printer; any table that
        /// is not loaded, or whose load fails, stays null and is passed as null.
        /// </summary>
        private DataTable LeitorOperacaoSangria;
        private DataTable LeitorOperacaoRecebimento;
        private DataTable LeitorVendasContas;
        private DataTable LeitorVendasGarcom;
        private DataTable LeitorVendasGrupo;
        private DataTable LeitorVendasProduto;
        private DataTable LeitorCancelamentos;
        private DataTable LeitorConferenciaFechamento;
        /// <summary>
        /// Folder whose files, at any depth, count as archived sales; Listar scans it, and a close
        /// is refused while it holds any file.
        /// </summary>
        private string strPathFileImporta = Application.StartupPath + @"\arquivar_venda";
        /// <summary>
        /// Column descriptors for the two grids; each formatting method clears and refills its
        /// list, so reloading never stacks duplicate entries.
        /// </summary>
        private List<UTEIS.FormataColunaDataGrid> al_colunascaixa = new List<UTEIS.FormataColunaDataGrid>();
        private List<UTEIS.FormataColunaDataGrid> al_colunasCaixaFormaPagamento = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Scratch descriptor shared by both formatting methods; each Add stores the current
        /// instance, which is why a new one is created before every column.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// Permission returned by verificaAcesso; only a non-null result with Permitir "N" blocks
        /// the supervisor path.
        /// </summary>
        private POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();
        /// <summary>
        /// File names found by Listar; null until the first successful scan.
        /// </summary>
        private System.Collections.ArrayList listaArquivarVenda;
        /// <summary>
        /// Id written to the audit row: the supervisor's person id on the password path, the
        /// operator id on the touch path.
        /// </summary>
        private int IdSupervisor;
        /// <summary>
        /// Totals set by Totais and passed to the printer; both close paths reset them to zero
        /// before the form closes.
        /// </summary>
        private decimal TotalCaixa = 0;
        private decimal TotalCaixaForma = 0;
        private decimal TotalCancelamento = 0;
        private decimal TotalDesconto = 0;
        private decimal TotalAcrescimo = 0;
        /// <summary>
        /// Log file path, fixed when the form is built from the first ten characters of the server
        /// date text with the slashes removed; a dd/MM/yyyy date gives eight digits in the name, so
        /// there is one log file per day.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + @"\log_dia\LogFechaVenda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        // Propriedade
        private decimal ValorSangriaDecimal
        {
            // Parses the hidden txtValorSangria box with the current culture; empty or non-numeric
            // text gives 0 instead of an exception, and the result goes to the printer as is.
            get { decimal val = 0; decimal.TryParse(txtValorSangria.Text, out val); return val; }
        }

        // Construtor
        public FrmFechamentoTurno()
        {
            InitializeComponent();
        }

        private void FrmFechamentoTurno_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);
            carregaDados();

            // The operator name is shown read-only and disabled; nothing on this form changes it.
            txtLoginOperador.Text = POJOS.ConfigFrenteCaixa.NomeOperadorTurno;
            txtLoginOperador.Enabled = false;

            // Garantir estado inicial
            lblSupervisorLabel.Visible = false;
            // The supervisor login and password fields start hidden whatever the designer set,
            // which leaves the touch button as the visible way to close.
            txtLoginSupervisor.Visible = false;
            lblSenhaLabel.Visible = false;
            txtSenhaSupervisor.Visible = false;
        }

        private void carregaDados()
        {
            // Header labels mirror the static ConfigFrenteCaixa values; ImprimeFechamento later
            // reads these label texts back, so they must be filled first.
            lblTerminal.Text = POJOS.ConfigFrenteCaixa.IdTerminal.ToString();

            // A null date or hour becomes an empty string, so the length checks below show nothing
            // instead of throwing.
            string DataMovimentacao = POJOS.ConfigFrenteCaixa.DataMovimento.HasValue
                ? POJOS.ConfigFrenteCaixa.DataMovimento.ToString() : "";
            string HoraAbertura = POJOS.ConfigFrenteCaixa.HoraAbertura.HasValue
                ? POJOS.ConfigFrenteCaixa.HoraAbertura.ToString() : "";

            // Keeps the first 10 characters, for example the date part of a dd/MM/yyyy hh:mm:ss
            // text; shorter text is shown whole so Substring cannot run past its end.
            if (DataMovimentacao.Length >= 10)
                lblDataMovimentacao.Text = DataMovimentacao.Substring(0, 10);
            else
                lblDataMovimentacao.Text = DataMovimentacao;

            // Likewise trims the hour to 8 characters, so "08:15:30.1234567" shows as "08:15:30".
            if (HoraAbertura.Length >= 8)
                lblHoraAbertura.Text = HoraAbertura.Substring(0, 8);
            else
                lblHoraAbertura.Text = HoraAbertura;

            lblTurno.Text = POJOS.ConfigFrenteCaixa.Turno;

            // Both grids must be bound before Totais, which sums their rows; the tables from
            // CarregaMovimentoOperacao are used only later, for printing.
            carregaCaixa(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
            carregaCaixaForma(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
            CarregaMovimentoOperacao(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);

            Totais();

            // With "N" the totals are still computed into the fields, but the boxes show "0" and
            // the grids and cancellation total are hidden; printing happens only with "S", so
            // these values never leave the form.
            if (POJOS.ConfiguracaoSistema.ExibeValoresFechamentoTurno == "N")
            {
                txtTotalCaixaForma.Text = "0";
                txtTotal.Text = "0";
                txtTotalCancelamento.Text = "0";
                gridCaixa.Visible = false;
                gridFormaPagamento.Visible = false;
                txtTotalCancelamento.Visible = false;
                lblTotalCancelamentos.Visible = false;
            }

            // Terminal type 4 also loads the account, group, product and waiter sales tables for
            // the FechamentoEscPos receipt; a failure here is swallowed and leaves those tables as
            // they were, null on the first load.
            if (POJOS.ConfigFrenteCaixa.TipoTerminal == 4)
            {
                try
                {
                    LeitorVendasContas = bll.CarregaVendasContas(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
                    LeitorVendasGrupo = bll.CarregaVendasGrupo(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
                    LeitorVendasProduto = bll.CarregaVendasProduto(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
                    LeitorVendasGarcom = bll.CarregaVendasGarcom(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
                }
                catch (Exception) { }
            }
        }

        private void CarregaMovimentoOperacao(int IdTurno)
        {
            // Errors are shown to the user and the load continues, so a failed query leaves the
            // remaining tables null but the form still opens.
            try
            {
                LeitorOperacaoSangria = bll.CarregaMovimentoPorOperacao(IdTurno, 3);
                LeitorOperacaoRecebimento = bll.CarregaMovimentoPorOperacao(IdTurno, 4);
                // Cancellations are loaded only when the system flag is "S"; otherwise
                // LeitorCancelamentos stays null for the printer.
                if (POJOS.ConfiguracaoSistema.imprimir_cancelamento_fechamento == "S")
                    LeitorCancelamentos = bll.CarregaCancelamentos(IdTurno, POJOS.ConfigFrenteCaixa.TipoTerminal);
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Sums column 1 of each grid into its text box and field, then derives the cancellation
        /// total; it must run after both grids are bound, and an empty grid gives 0.
        /// </summary>
        private void Totais()
        {
            decimal ValorCanc = 0;
            decimal Valor = 0;
            decimal ValorRedutor = 0;
            if (gridCaixa.Rows.Count > 0)
            {
                for (int i = 0; i <= gridCaixa.Rows.Count - 1; i++)
                {
                    Valor = Valor + Convert.ToDecimal(gridCaixa.Rows[i].Cells[1].Value);
                    // Rows whose column 0 text starts with "CANCELAMENTONF" are also collected
                    // with their sign flipped; the length check guards Substring(0, 14), and a row
                    // of -50 adds 50 to ValorCanc.
                    if (gridCaixa.Rows[i].Cells[0].Value.ToString().Length > 13 &&
                        gridCaixa.Rows[i].Cells[0].Value.ToString().Substring(0, 14) == "CANCELAMENTONF")
                    {
                        var Tt = Convert.ToDecimal(gridCaixa.Rows[i].Cells[1].Value);
                        ValorCanc = ValorCanc + (-Tt);
                    }
                }
            }
            txtTotal.Text = Valor.ToString();
            TotalCaixa = Valor;
            Valor = 0;

            if (gridFormaPagamento.Rows.Count > 0)
            {
                for (int i = 0; i <= gridFormaPagamento.Rows.Count - 1; i++)
                    Valor = Valor + Convert.ToDecimal(gridFormaPagamento.Rows[i].Cells[1].Value);
            }
            txtTotalCaixaForma.Text = Valor.ToString();
            TotalCaixaForma = Valor;
            Valor = 0;

            // Cancellation total is the DAO total for the shift minus the flipped grid
            // cancellations; for a DAO total of 200 and grid rows of -50 and -30 it is 200 - 80 =
            // 120.
            Valor = CaixaTurnosCancelamentoNfceAbertaDAO.TotalCancelamento(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
            ValorRedutor = Valor - ValorCanc;
            txtTotalCancelamento.Text = ValorRedutor.ToString();
            TotalCancelamento = ValorRedutor;

            // Discount and surcharge totals come straight from the DAO and are used only for
            // printing.
            TotalDesconto = CaixaTurnosCancelamentoNfceAbertaDAO.TotalDesconto(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
            TotalAcrescimo = CaixaTurnosCancelamentoNfceAbertaDAO.TotalAcrescimo(POJOS.ConfigFrenteCaixa.IdCaixaTurnos);
        }

        private void carregaCaixa(int IdTurno)
        {
            // This call is not wrapped in a try here or in carregaDados, unlike carregaCaixaForma.
            gridCaixa.DataSource = bll.CarregaCaixa(IdTurno);
            formataCaixa();
        }

        /// <summary>
        /// Builds one descriptor per column, in the order formataGrade1 receives them; the string
        /// fields are passed to that helper as they are.
        /// </summary>
        private void formataCaixa()
        {
            // Clearing first keeps repeated calls from growing the list.
            al_colunascaixa.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunascaixa.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "n";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            al_colunascaixa.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridCaixa, al_colunascaixa);
        }

        private void carregaCaixaForma(int IdTurno)
        {
            try
            {
                // Binding and formatting share one try, so a failed load is shown as a warning and
                // leaves the grid unbound and its descriptor list unchanged.
                gridFormaPagamento.DataSource = bll.CarregaCaixaForma(IdTurno);
                formataCaixaFormaPagamento();
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Aviso");
            }
        }

        /// <summary>
        /// Four descriptors, a name column followed by three "N2" amount columns, handed to the
        /// helper in this order.
        /// </summary>
        private void formataCaixaFormaPagamento()
        {
            al_colunasCaixaFormaPagamento.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "110";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Venda";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Receb.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Devol.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "S";
            al_colunasCaixaFormaPagamento.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridFormaPagamento, al_colunasCaixaFormaPagamento);
        }

        private void FrmFechamentoTurno_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it from any focused control and
            // leaves the shift open.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on an empty supervisor choice shows an error and keeps focus there;
                // otherwise focus moves to the password box.
                if (txtLoginSupervisor.Text == "")
                {
                    FrmMensagem.Erro("Login do Supervisor tem que existir.", "Atenção");
                    txtLoginSupervisor.Focus();
                    return;
                }
                else
                    txtSenhaSupervisor.Focus();
            }
        }

        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The archived-sale check runs before any credential check, so a pending file
                // blocks the close even with a valid password.
                Listar();
                if (listaArquivarVenda != null && listaArquivarVenda.Count > 0)
                {
                    FrmMensagem.Erro("Existem VENDAS ARQUIVADAS pendentes de cancelamento!\nNão é permitido fechar o turno com VENDAS ARQUIVADAS!", "Atenção");
                    return;
                }

                // An empty password does nothing: there is no message and no verification.
                if (txtSenhaSupervisor.Text != "")
                    verificaSenhaSupervisor(txtLoginSupervisor.Text, txtSenhaSupervisor.Text, UTEIS.UteisEmpresa.IdEmpresa);
            }
        }

        /// <summary>
        /// Checks the supervisor, the permission and the confirmation, then runs the same close
        /// sequence as the touch button; any exception that the called methods do not catch is
        /// shown as an error.
        /// </summary>
        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    LoginDAO DaoLogin = new LoginDAO(cn);
                    LoginPessoa rm = null;

                    // verificasenha returns null when nothing matches; that case gets the same
                    // "Senha inválida" message as a wrong password.
                    rm = DaoLogin.verificasenha(Login, Empresa, Senha);
                    if (rm != null)
                    {
                        // IdSupervisor is set before the password comparison.
                        IdSupervisor = rm.IdPessoa;
                        int IdUsuario = rm.IdLogin;
                        // The stored password is decrypted and compared with the typed text by
                        // exact, case-sensitive string equality.
                        if (Criptografia.DescriptografaTexto(rm.Senha.ToString()) != Senha)
                        {
                            FrmMensagem.Erro("Senha inválida.", "Atenção");
                            txtSenhaSupervisor.Focus();
                            return;
                        }

                        // A null permission result counts as allowed; only an explicit "N" resets
                        // the combo box and the password and stops.
                        rmPemissao = DAO.LoginDAO.verificaAcesso(IdUsuario, "Fechamento de Turno", 1, POJOS.ConfigFrenteCaixa.Modulo);
                        if (rmPemissao != null && rmPemissao.Permitir == "N")
                        {
                            FrmMensagem.Info("Usuário sem acesso a: " + rmPemissao.NomeForm, "Atenção!");
                            txtLoginSupervisor.SelectedValue = -1;
                            txtSenhaSupervisor.Clear();
                            txtLoginSupervisor.Focus();
                            return;
                        }

                        // Declining the confirmation leaves the form open with nothing changed.
                        if (FrmMensagem.Pergunta("Deseja realmente fechar o turno " + POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString() + "?", "Diamante-SelfCheckout"))
                        {
                            // Closing order is log, shift update, audit, print, then reset;
                            // fecharTurno and auditoria show their own errors instead of throwing,
                            // so the later steps run even if one of them fails.
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoTurno] - ConfigFrenteCaixa.IdCaixaAberturaFechamento =" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + " Turno : " + lblTurno.Text + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);
                            fecharTurno();
                            auditoria(IdSupervisor, "Fechamento de Turno", " Turno : " + lblTurno.Text + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                            if (POJOS.ConfiguracaoSistema.ExibeValoresFechamentoTurno == "S")
                                ImprimeFechamento();

                            // Raises and activates the form before the success message box.
                            this.BringToFront();
                            this.Activate();
                            FrmMensagem.Info("Turno fechado com sucesso.", "Atenção");

                            if (POJOS.ConfigFrenteCaixa.HabilitarGaveta == "S")
                            {
                                UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);
                                FrmMensagem.Info("Gaveta Aberta!", "Atenção!");
                            }

                            // Clears the totals and the shared shift id and name in
                            // ConfigFrenteCaixa; carregaDados and fecharTurno read those values,
                            // so a later load of this form sees shift id 0.
                            TotalCaixa = 0;
                            TotalCaixaForma = 0;
                            TotalCancelamento = 0;
                            TotalAcrescimo = 0;
                            TotalDesconto = 0;
                            POJOS.ConfigFrenteCaixa.IdCaixaTurnos = 0;
                            POJOS.ConfigFrenteCaixa.Turno = "";
                            this.Close();
                        }
                    }
                    else
                    {
                        FrmMensagem.Erro("Senha inválida.", "Atenção");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Marks the open shift as closed by updating its CaixaTurnos row with the server hour and
        /// the shift and opening/closing ids from ConfigFrenteCaixa.
        /// </summary>
        private void fecharTurno()
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    CaixaTurnosDAO dao = new CaixaTurnosDAO(cn);
                    POJOS.CaixaTurnos rm = new POJOS.CaixaTurnos();
                    rm.HoraFechamento = UteisForms.HoraServidor();
                    rm.IdCaixaTurnos = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
                    rm.IdCaixaAberturaFechamento = POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento;

                    // The sync flag is "N" when Tipo_ConexaoBanco is 2 and "S" for any other
                    // value.
                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                        rm.sincronizado = "N";
                    else
                        rm.sincronizado = "S";

                    // Logged before the update so the attempt is on record even if the update
                    // fails; a failure is logged separately in the catch.
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoTurno] - fecharTurno() ConfigFrenteCaixa.IdCaixaAberturaFechamento =" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + " ConfigFrenteCaixa.IdCaixaTurnos : " + POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString() + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                    dao.AtualizarRegistro(rm, null);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoTurno] - erro = " + ex.Message);
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Inserts one audit row stamped with the server date, this form's Name and the current
        /// company id; errors are shown with an " Erro :: " prefix and not rethrown.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    AuditoriaDAO dao = new AuditoriaDAO(cn);
                    POJOS.Auditoria rm = new POJOS.Auditoria();
                    rm.usuario_id = IdUsuario;
                    rm.data_cadastro = UteisForms.DataServidor();
                    rm.nome_form = this.Name;
                    rm.operacao = Operacao;
                    rm.descricao = Descricao;
                    rm.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;
                    rm = dao.InserirRegistro(rm, null);
                }
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(" Erro :: " + ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Both branches pass the same arguments; terminal type 4 uses FechamentoEscPos and every
        /// other type uses ImprimeFechamentoTurno. The closing date and hour are the first 10 and 8
        /// characters of the server values' text.
        /// </summary>
        private void ImprimeFechamento()
        {
            try
            {
                if (POJOS.ConfigFrenteCaixa.TipoTerminal == 4)
                {
                    UTEIS.FechamentoEscPos.ImprimeFechamento(
                        POJOS.ConfigFrenteCaixa.ImpressoraPadrao,
                        lblTerminal.Text,
                        lblDataMovimentacao.Text,
                        lblHoraAbertura.Text,
                        POJOS.ConfigFrenteCaixa.IdOperadorTurno.ToString(),
                        POJOS.ConfigFrenteCaixa.NomeOperadorTurno,
                        POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString(),
                        lblTurno.Text,
                        UteisForms.DataServidor().ToString().Substring(0, 10),
                        UteisForms.HoraServidor().ToString().Substring(0, 8),
                        gridCaixa,
                        gridFormaPagamento,
                        LeitorOperacaoRecebimento,
                        LeitorOperacaoSangria,
                        TotalCaixa,
                        TotalCaixaForma,
                        TotalCancelamento,
                        TotalDesconto,
                        TotalAcrescimo,
                        ValorSangriaDecimal,
                        LeitorCancelamentos,
                        LeitorConferenciaFechamento,
                        LeitorVendasContas,
                        LeitorVendasGarcom,
                        LeitorVendasGrupo,
                        LeitorVendasProduto);
                }
                else
                {
                    UTEIS.ImprimeFechamentoTurno.ImprimeFechamento(
                        POJOS.ConfigFrenteCaixa.ImpressoraPadrao,
                        lblTerminal.Text,
                        lblDataMovimentacao.Text,
                        lblHoraAbertura.Text,
                        POJOS.ConfigFrenteCaixa.IdOperadorTurno.ToString(),
                        POJOS.ConfigFrenteCaixa.NomeOperadorTurno,
                        POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString(),
                        lblTurno.Text,
                        UteisForms.DataServidor().ToString().Substring(0, 10),
                        UteisForms.HoraServidor().ToString().Substring(0, 8),
                        gridCaixa,
                        gridFormaPagamento,
                        LeitorOperacaoRecebimento,
                        LeitorOperacaoSangria,
                        TotalCaixa,
                        TotalCaixaForma,
                        TotalCancelamento,
                        TotalDesconto,
                        TotalAcrescimo,
                        ValorSangriaDecimal,
                        LeitorCancelamentos,
                        LeitorConferenciaFechamento,
                        LeitorVendasContas,
                        LeitorVendasGarcom,
                        LeitorVendasGrupo,
                        LeitorVendasProduto);
                }
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Collects the file names from the whole tree under arquivar_venda.
        /// </summary>
        private void Listar()
        {
            try
            {
                // If the folder is missing or unreadable, GetFiles throws before the list is
                // replaced and the error is swallowed; listaArquivarVenda then keeps its earlier
                // value, null on the first call, and the close goes ahead.
                DirectoryInfo dirinfo = new DirectoryInfo(strPathFileImporta);
                FileInfo[] files = dirinfo.GetFiles("*", SearchOption.AllDirectories);
                listaArquivarVenda = new System.Collections.ArrayList();
                foreach (FileInfo file in files)
                    listaArquivarVenda.Add(file.Name);
            }
            catch (Exception) { }
        }

        // Botoes touch
        private void btnFecharTurno_Click(object sender, EventArgs e)
        {
            // Touch path: the same archived-sale check and close sequence as the supervisor path,
            // but with no credential or permission check; the audit row takes the operator id
            // through IdSupervisor.
            Listar();
            if (listaArquivarVenda != null && listaArquivarVenda.Count > 0)
            {
                FrmMensagem.Erro("Existem VENDAS ARQUIVADAS pendentes de cancelamento!\nNao e permitido fechar o turno com VENDAS ARQUIVADAS!", "Atencao");
                return;
            }

            if (FrmMensagem.Pergunta("Deseja realmente fechar o turno " + POJOS.ConfigFrenteCaixa.IdCaixaTurnos.ToString() + "?", "Diamante-SelfCheckout"))
            {
                IdSupervisor = POJOS.ConfigFrenteCaixa.IdOperador;

                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoTurno] - ConfigFrenteCaixa.IdCaixaAberturaFechamento =" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + " Turno : " + lblTurno.Text + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);
                fecharTurno();
                auditoria(IdSupervisor, "Fechamento de Turno", " Turno : " + lblTurno.Text + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                if (POJOS.ConfiguracaoSistema.ExibeValoresFechamentoTurno == "S")
                    ImprimeFechamento();

                this.BringToFront();
                this.Activate();
                FrmMensagem.Info("Turno fechado com sucesso.", "Atencao");

                if (POJOS.ConfigFrenteCaixa.HabilitarGaveta == "S")
                {
                    UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);
                    FrmMensagem.Info("Gaveta Aberta!", "Atencao!");
                }

                TotalCaixa = 0;
                TotalCaixaForma = 0;
                TotalCancelamento = 0;
                TotalAcrescimo = 0;
                TotalDesconto = 0;
                POJOS.ConfigFrenteCaixa.IdCaixaTurnos = 0;
                POJOS.ConfigFrenteCaixa.Turno = "";
                this.Close();
            }
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            // Leaves without closing the shift; nothing is saved.
            this.Close();
        }
    }
}
