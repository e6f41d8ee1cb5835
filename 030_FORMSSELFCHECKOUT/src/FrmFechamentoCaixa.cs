/*
 * Closes the open cash-register session for this terminal, using the session data held in the
 * static ConfigFrenteCaixa. On load the form fills the grid with one summed amount per shift from
 * the database, then adds those amounts into the total box. Closing runs fechaMovimento, which
 * stamps the server date and time on the session record and may also write the closure to a local
 * database. It then writes an audit row and zeroes the session ids in ConfigFrenteCaixa before
 * closing the form. Two entry points lead there: the FECHAR CAIXA button, which records the
 * operator's own id, and the supervisor login and password fields, which check credentials and
 * form permission first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;
using DB;
using DAO;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    public partial class FrmFechamentoCaixa : Form
    {
        UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        /// <summary>
        /// formataTurno clears this list before refilling it, so repeated calls do not pile up
        /// duplicate column settings.
        /// </summary>
        List<UTEIS.FormataColunaDataGrid> al_colunasTurno = new List<UTEIS.FormataColunaDataGrid>();

        /// <summary>
        /// The path is built once, when the form is constructed. It keeps the first ten characters
        /// of the server date's text and drops the slashes, so a date rendered as dd/MM/yyyy gives
        /// a file name ending in ddMMyyyy.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + @"\log_dia\LogFechaVenda-" + UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        /// <summary>
        /// Folder for the FCX_&lt;session id&gt;.txt files written after a close.
        /// </summary>
        string VendaTemp = Application.StartupPath + @"\venda_temp\";

        PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Holds the id that auditoria records. The supervisor check sets it to the supervisor's
        /// person id, and the button sets it to the operator id.
        /// </summary>
        int IdSupervisor;

        public FrmFechamentoCaixa()
        {
            InitializeComponent();
        }

        private void FrmFechamentoCaixa_Load(object sender, EventArgs e)
        {
            // Runs outside the try, so the theme is applied even if reading the session data
            // fails.
            TemaVisual.AplicarTemaCores(this);

            try
            {
                lblTerminal.Text = ConfigFrenteCaixa.IdTerminal.ToString();

                // Both values are nullable and become empty text when absent. The date keeps its
                // first ten characters. The hour label is set only when the text has at least
                // eight characters, so a value starting hh:mm:ss shows just that part; otherwise
                // the label stays empty.
                string dataMovimento = ConfigFrenteCaixa.DataMovimento.HasValue ? ConfigFrenteCaixa.DataMovimento.ToString() : "";
                string horaAbertura = ConfigFrenteCaixa.HoraAbertura.HasValue ? ConfigFrenteCaixa.HoraAbertura.ToString() : "";
                lblDataMovimentacao.Text = dataMovimento.Length >= 10 ? dataMovimento.Substring(0, 10) : dataMovimento;
                if (horaAbertura.Length >= 8)
                {
                    lblHoraAbertura.Text = horaAbertura.Substring(0, 8);
                }

                lblTurno.Text = ConfigFrenteCaixa.Turno;

                txtLoginOperador.Text = ConfigFrenteCaixa.NomeOperador;
                txtLoginOperador.Enabled = false;

                // The order matters: Totais reads cell index 1 of the grid rows, so the grid must
                // be filled and formatted first. An exception from the query lands in the catch
                // below.
                carregaTurno();
                formataTurno();
                Totais();

                // The supervisor fields start hidden, so at load only the FECHAR CAIXA button path
                // is offered.
                lblSupervisorLabel.Visible = false;
                txtLoginSupervisor.Visible = false;
                lblSenhaLabel.Visible = false;
                txtSenhaSupervisor.Visible = false;
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Aviso");
            }
        }

        private void carregaCombo()
        {
            try
            {
                // Fills the combo with active logins ordered by name, using login_id as the value
                // and nome_login as the shown text. The returned combo replaces the field, and
                // index -1 leaves nothing selected.
                txtLoginSupervisor = UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' ORDER BY nome_login ",
                    txtLoginSupervisor, "login_id", "nome_login");
                txtLoginSupervisor.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                FrmMensagem.Erro(erro.Message, "Aviso");
            }
        }

        private void carregaTurno()
        {
            // Sums valor_movimento per caixa_turnos_id for every shift of the current session. The
            // result has the shift id in column 0 and the sum in column 1.
            string strSql = "select CM.caixa_turnos_id , sum(CM.valor_movimento) as valor from caixa_movimento CM "
                          + " INNER JOIN caixa_turnos CT (NOLOCK) ON (CT.caixa_turnos_id = CM.caixa_turnos_id) "
                          + " WHERE CT.caixa_abertura_fechamento_id = " + ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString()
                          + " group by CM.caixa_turnos_id ";
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                CaixaTurnosDAO dao = new CaixaTurnosDAO(conn);
                gridTurnos.DataSource = dao.getDataTable(strSql);
            }
        }

        private void formataTurno()
        {
            // Builds two column settings, "Turno" and "Valor", each 100 wide, matching the query's
            // two columns in order, and hands them to formataGrade1.
            al_colunasTurno.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Turno";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTurno.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTurno.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridTurnos, al_colunasTurno);
        }

        private void Totais()
        {
            decimal valortotal;
            valortotal = 0;
            // Adds column 1 of every row. Because AllowUserToAddRows is off, there is no blank
            // new-row line to count. Rows of 150.00 and 49.90 give "199.90" in the current
            // culture's format, and an empty grid gives "0". A database null in a cell makes
            // Convert.ToDecimal throw, which Load's catch reports.
            if (gridTurnos.Rows.Count > 0)
            {
                for (int I = 0; I <= gridTurnos.Rows.Count - 1; I++)
                {
                    valortotal = valortotal + Convert.ToDecimal(gridTurnos.Rows[I].Cells[1].Value);
                }
            }
            txtTotalMovimento.Text = valortotal.ToString();
        }

        private void FrmFechamentoCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus forward and Shift+Enter moves it back through tab-stop controls.
            // Escape closes without closing the session. Since KeyPreview is on, this runs before
            // the control handlers below, which also react to Enter.
            if (e.KeyCode == Keys.Return) { this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true); }
            if (e.KeyCode == Keys.Escape) { Close(); }
        }

        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The combo is a DropDownList, so Text is the selected item's shown name and is
                // empty when nothing is selected. Enter then stays on the combo with an error.
                if (txtLoginSupervisor.Text == "")
                {
                    FrmMensagem.Erro("Login do Supervisor tem que existir.", "Atenção");
                    txtLoginSupervisor.Focus();
                    return;
                }
                else
                {
                    txtSenhaSupervisor.Focus();
                }
            }
        }

        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtSenhaSupervisor.Text != "")
                {
                    // The login passed is the combo's shown text, the nome_login column, and not
                    // its login_id value. The FCX_ file is written after the check.
                    verificaSenhaSupervisor(txtLoginSupervisor.Text, txtSenhaSupervisor.Text, UTEIS.UteisEmpresa.IdEmpresa);
                    UTEIS.UteisForms.ArquivoLog(VendaTemp + "FCX_" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + ".txt", "xxxx");
                }
            }
        }

        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    LoginDAO dao = new LoginDAO(conn);
                    LoginPessoa rm = null;

                    // Looks up the login for the given name, company and password. A null result
                    // goes to the "Senha inválida" branch at the end.
                    rm = dao.verificasenha(Login, Empresa, Senha);

                    if (rm != null)
                    {
                        IdSupervisor = rm.IdPessoa;
                        int idLogin = rm.IdLogin;

                        // The stored password is decrypted and compared with the typed one. A
                        // mismatch stops here, before any permission check or close.
                        if (Criptografia.DescriptografaTexto(rm.Senha.ToString()) != Senha)
                        {
                            FrmMensagem.Erro("Senha inválida.", "Atenção");
                            txtSenhaSupervisor.Focus();
                            return;
                        }

                        rmPemissao = LoginDAO.verificaAcesso(idLogin, "Fechamento do Caixa", 1, POJOS.ConfigFrenteCaixa.Modulo);
                        // A null permission record lets the close go on. Only an explicit "N"
                        // blocks it, clearing the password and returning focus to the login.
                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "N")
                            {
                                FrmMensagem.Info("Usuário sem acesso a: " + rmPemissao.NomeForm, "Atenção!");
                                txtLoginSupervisor.SelectedValue = -1;
                                txtSenhaSupervisor.Clear();
                                txtLoginSupervisor.Focus();
                                return;
                            }
                        }

                        // Answering no leaves the form open with nothing written.
                        if (FrmMensagem.Pergunta("Deseja realmente fechar o Movimento " + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString()
                            + " - " + lblDataMovimentacao.Text + "?", "Salvar informações!"))
                        {
                            fechaMovimento();
                            auditoria(IdSupervisor, "Fechamento do Caixa", "Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);
                            FrmMensagem.Info("Movimento fechado com sucesso.", "Atenção");

                            // Reset after the update and audit. fechaMovimento has already zeroed
                            // IdCaixaAberturaFechamento when its update ran.
                            POJOS.ConfigFrenteCaixa.IdCaixaTurnos = 0;
                            POJOS.ConfigFrenteCaixa.Turno = "";
                            POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;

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
            catch (Exception erro)
            {
                FrmMensagem.Erro(erro.Message, "Erro");
            }
        }

        private void fechaMovimento()
        {
            try
            {
                // The log line is written before the database work, so the attempt is recorded
                // even if the update fails.
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCaixa] - fechaMovimento() : ConfigFrenteCaixa.IdCaixaAberturaFechamento =" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString()
                    + " Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaAberturaFechamentoDAO dao = new CaixaAberturaFechamentoDAO(conn);
                    // Only the close time, close date, session id and sincronizado are set here.
                    // sincronizado is "S" when Tipo_ConexaoBanco is 1 and "N" for any other value.
                    CaixaAberturaFechamento rm = new CaixaAberturaFechamento();

                    rm.HoraFechamento = UteisForms.HoraServidor();
                    rm.DataFechamento = UteisForms.DataServidor();
                    rm.IdCaixaAberturaFechamento = POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento;
                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    {
                        rm.sincronizado = "S";
                    }
                    else
                    {
                        rm.sincronizado = "N";
                    }

                    dao.AtualizarRegistro(rm, null);

                    // Zeroed straight after the update, so later code that reads this id, such as
                    // the FCX_ file name in the button handler, sees 0 once the update has run.
                    POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;

                    if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S")
                    {
                        // A failure sending the closure is only logged, so the local-database
                        // write below is still attempted.
                        try
                        {
                            UTEIS.UteisLocalDB.EnviarFechamentoServidor(0, 0);
                        }
                        catch (Exception erro)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCaixa] - fechaMovimento() erro (UteisLocalDB.EnviarFechamentoServidor) = " + erro.Message);
                        }
                        if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                        {
                            gravAbertura_localDb(rm);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                // Errors are logged and shown here and not rethrown, so callers go on to the audit
                // and the success message.
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCaixa] - fechaMovimento() erro = " + erro.Message);
                FrmMensagem.Erro(erro.Message, "Erro");
            }
        }

        private void gravAbertura_localDb(CaixaAberturaFechamento obj)
        {
            try
            {
                // The connection setting is static. Setting it to "2" makes this ConexaoSql open
                // the local database, and every later open in the program uses "2" until it is
                // switched back. The finally block puts back "1" in every path when
                // Tipo_ConexaoBanco is 1, the only case in which fechaMovimento calls this method.
                DB.ConexaoSql.SetarConexao = "2";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CaixaAberturaFechamentoDAO dao = new CaixaAberturaFechamentoDAO(conn);
                    dao.AtualizarRegistro(obj, null);
                }

                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    DB.ConexaoSql.SetarConexao = "1";
                }
            }
            catch (Exception erro)
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    DB.ConexaoSql.SetarConexao = "1";
                }
                FrmMensagem.Erro(erro.Message, "Erro");
            }
            finally
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    DB.ConexaoSql.SetarConexao = "1";
                }
            }
        }

        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                // The row stores the user id, the server date, this form's Name, the operation,
                // the description and the company id. Errors are shown and not rethrown.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    AuditoriaDAO dao = new AuditoriaDAO(conn);
                    Auditoria l = new Auditoria();
                    l.usuario_id = IdUsuario;
                    l.data_cadastro = UteisForms.DataServidor();
                    l.nome_form = this.Name;
                    l.operacao = Operacao;
                    l.descricao = Descricao;
                    l.empresa_id = UTEIS.UteisEmpresa.IdEmpresa;
                    l = dao.InserirRegistro(l, null);
                }
            }
            catch (Exception erro)
            {
                FrmMensagem.Erro(" Erro :: " + erro.Message, "Erro");
            }
        }

        // Botões de ação
        private void btnFecharCaixa_Click(object sender, EventArgs e)
        {
            // This path asks only for confirmation, with no supervisor credentials, and records
            // the operator's IdOperador as the auditing user.
            if (FrmMensagem.Pergunta("Deseja realmente fechar o Movimento " + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString()
                + " - " + lblDataMovimentacao.Text + "?", "Diamante-SelfCheckout"))
            {

                IdSupervisor = POJOS.ConfigFrenteCaixa.IdOperador;
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCaixa] - btnFecharCaixa_Click - IdCaixaAberturaFechamento="
                    + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + " Terminal=" + lblTerminal.Text + " Operador=" + POJOS.ConfigFrenteCaixa.NomeOperador);

                fechaMovimento();
                auditoria(IdSupervisor, "Fechamento do Caixa", "Terminal : " + lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);
                UteisForms.ArquivoLog(VendaTemp + "FCX_" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + ".txt", "xxxx");
                FrmMensagem.Info("Movimento fechado com sucesso.", "Atencao");

                POJOS.ConfigFrenteCaixa.IdCaixaTurnos = 0;
                POJOS.ConfigFrenteCaixa.Turno = "";
                POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;

                this.Close();
            }
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            // Closes without writing anything, as Escape does.
            this.Close();
        }
    }
}
