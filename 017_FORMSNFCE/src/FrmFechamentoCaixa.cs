/*
 * Runs the cash-register closing screen, in which a supervisor confirms and closes the currently
 * open movement. On load it fills the labels from the static POJOS.ConfigFrenteCaixa settings and
 * lists active logins in the supervisor combo. Pressing Enter in the supervisor password box calls
 * verificaSenhaSupervisor, which checks the password and the "Fechamento do Caixa" permission and
 * then asks for confirmation. After a Yes, fechaMovimento stamps the closing record, auditoria
 * logs the action, and the shared ConfigFrenteCaixa ids are reset before the form closes. Several
 * steps read or write static state (ConfigFrenteCaixa, DB.ConexaoSql.SetarConexao), so their order
 * matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSNFCE 
{
    public class FrmFechamentoCaixa : Form
    {
        /// <summary>
        /// Reused as scratch: formataTurno creates a new instance for each column spec before
        /// adding it to al_colunasTurno.
        /// </summary>
        private UTEIS.FormataColunaDataGrid formataColunaDataGrid;
        private List<UTEIS.FormataColunaDataGrid> al_colunasTurno = new List<UTEIS.FormataColunaDataGrid>();
        /// <summary>
        /// Folder under the executable's startup path where txtSenhaSupervisor_KeyDown writes its
        /// FCX_ log file.
        /// </summary>
        string VendaTemp = Application.StartupPath + "\\venda_temp\\";
        /// <summary>
        /// Holds the result of the most recent verificaAcesso call, overwritten by both password
        /// checks.
        /// </summary>
        POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();
        /// <summary>
        /// Set from the looked-up login's IdPessoa before the password is compared, and later
        /// passed to auditoria as the acting user.
        /// </summary>
        int IdSupervisor;
        int IdOperador;

        private System.ComponentModel.IContainer components = null;
        private MaskedNumber.MaskedNumber txtTotalMovimento;
        internal System.Windows.Forms.Label lblHoraAbertura;
        internal System.Windows.Forms.Label lblTerminal;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        private System.Windows.Forms.DataGridView gridTurnos;
        private System.Windows.Forms.TextBox txtLoginOperador;
        private System.Windows.Forms.TextBox txtSenhaSupervisor;
        internal System.Windows.Forms.Label lblTurno;
        private System.Windows.Forms.TextBox txtSenhaOperador;
        private System.Windows.Forms.ComboBox txtLoginSupervisor;

        public FrmFechamentoCaixa()
        {
            InitializeComponent();
            // Both walks run after InitializeComponent so that the controls exist; a TextBox ends
            // up with both the highlight handlers and the select-all handler.
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);
        }
     
        /// <summary>
        /// Walks the control tree depth-first, so inputs inside nested containers also get the
        /// Enter/Leave colour handlers.
        /// </summary>
        private void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox || c is RichTextBox || c is ComboBox || c is MaskedTextBox)
                {
                    c.Enter += new EventHandler(controlFocus_Enter);
                    c.Leave += new EventHandler(controlFocus_Leave);
                }

                this.RegisterFocusEvents(c.Controls); // recursive call
            }
        }

        /// <summary>
        /// Attaches Select to every TextBox at any depth, so tabbing into a box selects its whole
        /// content for overtyping.
        /// </summary>
        private void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox)
                {
                    c.Enter += new EventHandler(Select);
                }
                this.selecionaTexto(c.Controls); // recursive call
            }
        }
           
        /// <summary>
        /// The cast is valid only because selecionaTexto attaches this handler to TextBoxes alone.
        /// </summary>
        private void Select(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
    
        private void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.White;
        }

        /// <summary>
        /// Paints the focused input pale yellow; controlFocus_Leave sets it back to white.
        /// </summary>
        private void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.FromArgb(255, 255, 192);
        }  
 
        /// <summary>
        /// Display values come from the static frente-de-caixa config, not from the database. A
        /// config value whose string form is shorter than 10 or 8 characters makes Substring throw,
        /// and the catch below shows that error as a warning.
        /// </summary>
        private void FrmFechamentoCaixa_Load(object sender, EventArgs e)
        {
            try
            {
                carregaCombo();
                lblTerminal.Text = POJOS.ConfigFrenteCaixa.IdTerminal.ToString();
                // Keeps only the first 10 characters of the movement date's string form; the same
                // approach keeps 8 characters of the opening time on the next line.
                lblDataMovimentacao.Text = POJOS.ConfigFrenteCaixa.DataMovimento.ToString().Substring(0, 10);
                lblHoraAbertura.Text = POJOS.ConfigFrenteCaixa.HoraAbertura.ToString().Substring(0, 8);
                lblTurno.Text = POJOS.ConfigFrenteCaixa.Turno;

                // The operator comes from the current session and cannot be edited; only the
                // supervisor logs in on this screen.
                txtLoginOperador.Text = POJOS.ConfigFrenteCaixa.NomeOperador;
                txtLoginOperador.Enabled = false;
                txtLoginSupervisor.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void carregaCombo()
        {
            try
            {
                // The helper fills the combo from this query, using login_id and nome_login as the
                // value and display columns, and the returned combo is stored back in the field.
                // Only rows with inativo = 'N' are listed, ordered by name.
                this.txtLoginSupervisor = UTEIS.UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' ORDER BY nome_login ", txtLoginSupervisor, "login_id", "nome_login");
                // Leaves no supervisor preselected, so the user must pick one.
                this.txtLoginSupervisor.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control's own KeyDown. Enter moves to
        /// the next tab stop and Shift+Enter to the previous one, wrapping at the ends. Escape is
        /// the way out, since ControlBox is off.
        /// </summary>
        private void FrmFechamentoCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }                     

        /// <summary>
        /// Sums column 1 (the value column from carregaTurno) over all rows. For example, rows of
        /// 10.50 and 4.50 give 15.00, which is written to the total box as text.
        /// </summary>
        private void Totais()
        {
            decimal _TotalEntrada;
            _TotalEntrada = 0;

            if (gridTurnos.Rows.Count > 0)
            {
                for (int i = 0; i <= gridTurnos.Rows.Count - 1; i++)
                {
                    _TotalEntrada += Convert.ToDecimal(gridTurnos.Rows[i].Cells[1].Value);
                }
            }

            txtTotalMovimento.Text = _TotalEntrada.ToString();
        }

        private void carregaTurno()
        {
            string strSql="";

            // Returns one row per shift of the current opening/closing record: the caixa_turnos_id
            // and the summed valor_movimento. That column order is what Totais and formataTurno
            // expect.
            strSql = "select CM.caixa_turnos_id , sum(CM.valor_movimento) as valor from caixa_movimento CM " +
            " INNER JOIN caixa_turnos CT (NOLOCK) ON (CT.caixa_turnos_id = CM.caixa_turnos_id) " +
            " WHERE CT.caixa_abertura_fechamento_id =  " + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + " " +
            " group by CM.caixa_turnos_id ";

            using (SqlConnection vSqlConnection2 = new DB.ConexaoSql().Open())
            {
                DAO.CaixaTurnosDAO vCaixaTurnosDAOz = new DAO.CaixaTurnosDAO( vSqlConnection2);
                gridTurnos.DataSource = vCaixaTurnosDAOz.getDataTable(strSql);
            }
        }

        private void formataTurno()
        { 
            // Cleared first so that repeated calls don't keep piling up column specs.
            al_colunasTurno.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Turno";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTurno.Add(formataColunaDataGrid);

            // The second spec lines up with the summed value column of the query.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTurno.Add(formataColunaDataGrid);

            UTEIS.UteisForms.formataGrade1(gridTurnos, al_colunasTurno);
        }             

        private void txtSenhaOperador_KeyDown(object sender, KeyEventArgs e)
        {
        }
   
        /// <summary>
        /// On Return, an empty operator login keeps focus here; otherwise focus moves to the
        /// operator password.
        /// </summary>
        private void txtLoginOperador_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtLoginOperador.Text == "")
                {
                    MessageBox.Show("Login do Operador tem que existir.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtLoginOperador.Focus();
                    return;
                }
                txtSenhaOperador.Focus();
            }
        }
   
        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // This checks the combo's text, so typed text that matches no item still passes to
                // the password step.
                if (txtLoginSupervisor.Text == "")
                {
                    MessageBox.Show("Login do Supervisor tem que existir.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtLoginSupervisor.Focus();
                    return;
                }
                txtSenhaSupervisor.Focus();
            }
        }
  
        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            // An empty password is ignored here. The form-level handler has already moved focus
            // for Enter.
            if (e.KeyCode == Keys.Return && txtSenhaSupervisor.Text != "")
            {
                verificaSenhaSupervisor(txtLoginSupervisor.Text, txtSenhaSupervisor.Text, UTEIS.UteisEmpresa.IdEmpresa);
                
                // Runs after the check whatever its outcome, writing the fixed text. When the
                // close succeeded, IdCaixaAberturaFechamento is already 0 at this point, so the
                // file is named FCX_0.txt.
                UTEIS.UteisForms.ArquivoLog(VendaTemp + "FCX_" + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + ".txt" , "xxxx");
            }
        }

        /// <summary>
        /// Only the closing time, closing date and id are filled in before AtualizarRegistro, with
        /// both time and date taken from the server helpers rather than the local clock. Errors are
        /// shown here and not rethrown, so verificaSenhaSupervisor goes on to audit and report
        /// success afterwards.
        /// </summary>
        private void fechaMovimento()
        {
            try
            {
                using (SqlConnection vSqlConnection2 = new DB.ConexaoSql().Open())
                {
                    DAO.CaixaAberturaFechamentoDAO vCaixaAberturaFechamentoDAO = new DAO.CaixaAberturaFechamentoDAO(vSqlConnection2);

                    POJOS.CaixaAberturaFechamento vCaixaAberturaFechamento = new POJOS.CaixaAberturaFechamento();
                    
                    vCaixaAberturaFechamento.HoraFechamento = UTEIS.UteisForms.HoraServidor();
                    vCaixaAberturaFechamento.DataFechamento = UTEIS.UteisForms.DataServidor();
                    vCaixaAberturaFechamento.IdCaixaAberturaFechamento = POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento;

                    // A connection type of 1 marks the record as sincronizado "S"; any other type
                    // marks it "N".
                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    {
                        vCaixaAberturaFechamento.sincronizado = "S";
                    }
                    else
                    {
                        vCaixaAberturaFechamento.sincronizado = "N";
                    }

                    vCaixaAberturaFechamentoDAO.AtualizarRegistro(vCaixaAberturaFechamento, null);

                    // Cleared right after the update; later code that reads this id sees 0.
                    POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;

                    // With the local DB enabled, the helper is called with (0, 0). Only for
                    // connection type 1 is the same object also written through
                    // gravAbertura_localDb.
                    if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S")
                    {
                        UTEIS.UteisLocalDB.EnviarFechamentoServidor(0, 0);

                        if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                        {
                            this.gravAbertura_localDb(vCaixaAberturaFechamento);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Switches the static connection selector to "2" so that the new ConexaoSql opens with
        /// that setting, writes the record there, then sets it back to "1" for connection type 1.
        /// The reset is repeated in try, catch and finally, and this method is only called when the
        /// type is 1, so "1" is restored even after a failure.
        /// </summary>
        private void gravAbertura_localDb(POJOS.CaixaAberturaFechamento obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                using (SqlConnection vSqlConnection2 = new DB.ConexaoSql().Open())
                {
                    new DAO.CaixaAberturaFechamentoDAO(vSqlConnection2).AtualizarRegistro(obj, null);
                }

                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    DB.ConexaoSql.SetarConexao = "1";
                }
            }
            catch (Exception ex)
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    DB.ConexaoSql.SetarConexao = "1";
                }

                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    {
                        DB.ConexaoSql.SetarConexao = "1";
                    }
                }
            }                                             
        }

        /// <summary>
        /// Inserts one audit row with the user id, the server date, this form's Name, the operation
        /// and the description. Failures are shown with an " Erro :: " prefix and otherwise
        /// ignored.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (SqlConnection vSqlConnection2 = new DB.ConexaoSql().Open())
                {
                    DAO.AuditoriaDAO vAuditoriaDAO = new DAO.AuditoriaDAO(vSqlConnection2);
                
                    POJOS.Auditoria vAuditoria = new POJOS.Auditoria();
                    vAuditoria.usuario_id = IdUsuario;
                    vAuditoria.data_cadastro = UTEIS.UteisForms.DataServidor();
                    vAuditoria.nome_form = this.Name;
                    vAuditoria.operacao = Operacao;
                    vAuditoria.descricao = Descricao;
                
                    vAuditoria = vAuditoriaDAO.InserirRegistro(vAuditoria, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
 
        /// <summary>
        /// Looks the login up by login, company and typed password, then also compares the
        /// decrypted stored password with the typed one. A null result and a mismatch both show
        /// "Senha inválida."
        /// </summary>
        private void verificaSenhaOperador(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection vSqlConnection2 = new DB.ConexaoSql().Open())
                {
                    DAO.LoginDAO vLoginDAO = new DAO.LoginDAO(vSqlConnection2);
                    POJOS.LoginPessoa vLoginPessoa = null;
                
                    vLoginPessoa = vLoginDAO.verificasenha(Login, Empresa, Senha);
                
                    if (vLoginPessoa != null)
                    {
                        IdOperador = vLoginPessoa.IdPessoa;
                
                        if (UTEIS.Criptografia.DescriptografaTexto(vLoginPessoa.Senha.ToString()) != Senha)
                        {
                            MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtSenhaOperador.Focus();
                            return;
                        }
                        else
                        {    
                            // On a match, the permission is looked up by the operator's IdPessoa
                            // with an empty form name, and focus moves to the supervisor login.
                            rmPemissao = DAO.LoginDAO.verificaAcesso(IdOperador, "", 2, POJOS.ConfigFrenteCaixa.Modulo);

                            txtLoginSupervisor.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// This is the step that actually closes the movement. A valid password with a denied
        /// permission resets the login fields; a valid and permitted login then needs explicit
        /// confirmation.
        /// </summary>
        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection vSqlConnection2 = new DB.ConexaoSql().Open())
                {
                    DAO.LoginDAO vLoginDAO = new DAO.LoginDAO(vSqlConnection2);
                    POJOS.LoginPessoa vLoginPessoa = null;
                    vLoginPessoa = vLoginDAO.verificasenha(Login, Empresa, Senha);
                    if (vLoginPessoa != null)
                    {
                        IdSupervisor = vLoginPessoa.IdPessoa;
                        int IdLogin = vLoginPessoa.IdLogin;

                        if (UTEIS.Criptografia.DescriptografaTexto(vLoginPessoa.Senha.ToString()) != Senha)
                        {
                            MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtSenhaSupervisor.Focus();
                            return;
                        }
                        else
                        {
                            // The permission lookup uses IdLogin, not the IdPessoa stored in
                            // IdSupervisor. A null result is treated as allowed.
                            rmPemissao = DAO.LoginDAO.verificaAcesso(IdLogin, "Fechamento do Caixa" , 1, POJOS.ConfigFrenteCaixa.Modulo);

                            if (rmPemissao != null)
                            {
                                if (rmPemissao.Permitir == "N")
                                {
                                    MessageBox.Show("Usuário sem acesso a: " + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // Clears the selection and the password and refocuses the
                                    // combo so that another supervisor can try.
                                    txtLoginSupervisor.SelectedValue = -1;
                                    txtSenhaSupervisor.Clear();
                                    txtLoginSupervisor.Focus();
                                    return;
                                }
                            }

                            // The id is read for the prompt before fechaMovimento sets it to 0.
                            // For example, movement 57 shows "Deseja realmente fechar o Movimento
                            // 57 - " followed by the date label.
                            if (MessageBox.Show("Deseja realmente fechar o Movimento " + POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento.ToString() + " - " + lblDataMovimentacao.Text + "? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                this.fechaMovimento();
                                // The audit records the supervisor as the user and puts the
                                // terminal label and the operator name in the description.
                                this.auditoria(this.IdSupervisor, "Fechamento do Caixa" , "Terminal : " +lblTerminal.Text + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);
                                MessageBox.Show("Movimento fechado com sucesso.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Clears the shared shift and movement state so that other screens
                                // see no open movement. The IdCaixaAberturaFechamento reset
                                // repeats the one in fechaMovimento.
                                POJOS.ConfigFrenteCaixa.IdCaixaTurnos = 0;
                                POJOS.ConfigFrenteCaixa.Turno = "";
                                POJOS.ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;
                                this.Close();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }


        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid, the operator login and password boxes, and the total box are created hidden;
        /// the only visible inputs are the supervisor combo (tab index 0) and the supervisor
        /// password (tab index 1).
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFechamentoCaixa));
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblDataMovimentacao = new System.Windows.Forms.Label();
            this.gridTurnos = new System.Windows.Forms.DataGridView();
            this.txtLoginOperador = new System.Windows.Forms.TextBox();
            this.txtSenhaSupervisor = new System.Windows.Forms.TextBox();
            this.lblTurno = new System.Windows.Forms.Label();
            this.txtSenhaOperador = new System.Windows.Forms.TextBox();
            this.txtLoginSupervisor = new System.Windows.Forms.ComboBox();
            this.txtTotalMovimento = new MaskedNumber.MaskedNumber();
            ((System.ComponentModel.ISupportInitialize)(this.gridTurnos)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHoraAbertura
            // 
            this.lblHoraAbertura.AutoSize = true;
            this.lblHoraAbertura.BackColor = System.Drawing.Color.Transparent;
            this.lblHoraAbertura.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.Gray;
            this.lblHoraAbertura.Location = new System.Drawing.Point(518, 129);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(34, 13);
            this.lblHoraAbertura.TabIndex = 22;
            this.lblHoraAbertura.Text = "Hora";
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.Gray;
            this.lblTerminal.Location = new System.Drawing.Point(191, 95);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(60, 13);
            this.lblTerminal.TabIndex = 316;
            this.lblTerminal.Text = "Terminal:";
            // 
            // lblDataMovimentacao
            // 
            this.lblDataMovimentacao.AutoSize = true;
            this.lblDataMovimentacao.BackColor = System.Drawing.Color.Transparent;
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.Gray;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(191, 129);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(37, 13);
            this.lblDataMovimentacao.TabIndex = 201;
            this.lblDataMovimentacao.Text = "Data:";
            // 
            // gridTurnos
            // 
            this.gridTurnos.AllowUserToAddRows = false;
            this.gridTurnos.BackgroundColor = System.Drawing.Color.White;
            this.gridTurnos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTurnos.GridColor = System.Drawing.Color.White;
            this.gridTurnos.Location = new System.Drawing.Point(542, 276);
            this.gridTurnos.Name = "gridTurnos";
            this.gridTurnos.Size = new System.Drawing.Size(98, 95);
            this.gridTurnos.TabIndex = 317;
            this.gridTurnos.TabStop = false;
            this.gridTurnos.Visible = false;
            // 
            // txtLoginOperador
            // 
            this.txtLoginOperador.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginOperador.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginOperador.Location = new System.Drawing.Point(41, 414);
            this.txtLoginOperador.Name = "txtLoginOperador";
            this.txtLoginOperador.Size = new System.Drawing.Size(182, 19);
            this.txtLoginOperador.TabIndex = 318;
            this.txtLoginOperador.TabStop = false;
            this.txtLoginOperador.Visible = false;
            this.txtLoginOperador.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLoginOperador_KeyDown);
            // 
            // txtSenhaSupervisor
            // 
            this.txtSenhaSupervisor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSenhaSupervisor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenhaSupervisor.Location = new System.Drawing.Point(236, 288);
            this.txtSenhaSupervisor.Name = "txtSenhaSupervisor";
            this.txtSenhaSupervisor.PasswordChar = '*';
            this.txtSenhaSupervisor.Size = new System.Drawing.Size(212, 19);
            this.txtSenhaSupervisor.TabIndex = 1;
            this.txtSenhaSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtSenhaSupervisor_KeyDown);
            // 
            // lblTurno
            // 
            this.lblTurno.AutoSize = true;
            this.lblTurno.BackColor = System.Drawing.Color.Transparent;
            this.lblTurno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.Gray;
            this.lblTurno.Location = new System.Drawing.Point(518, 90);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(34, 13);
            this.lblTurno.TabIndex = 321;
            this.lblTurno.Text = "Hora";
            // 
            // txtSenhaOperador
            // 
            this.txtSenhaOperador.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSenhaOperador.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSenhaOperador.Location = new System.Drawing.Point(370, 405);
            this.txtSenhaOperador.Name = "txtSenhaOperador";
            this.txtSenhaOperador.PasswordChar = '*';
            this.txtSenhaOperador.Size = new System.Drawing.Size(182, 19);
            this.txtSenhaOperador.TabIndex = 319;
            this.txtSenhaOperador.Visible = false;
            this.txtSenhaOperador.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenhaOperador_KeyDown);
            // 
            // txtLoginSupervisor
            // 
            this.txtLoginSupervisor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtLoginSupervisor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoginSupervisor.FormattingEnabled = true;
            this.txtLoginSupervisor.Location = new System.Drawing.Point(236, 247);
            this.txtLoginSupervisor.Name = "txtLoginSupervisor";
            this.txtLoginSupervisor.Size = new System.Drawing.Size(225, 23);
            this.txtLoginSupervisor.TabIndex = 0;
            this.txtLoginSupervisor.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtLoginSupervisor_KeyDown);
            // 
            // txtTotalMovimento
            // 
            this.txtTotalMovimento.BackColor = System.Drawing.Color.White;
            this.txtTotalMovimento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalMovimento.CustomFormat = "0:0";
            this.txtTotalMovimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalMovimento.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.txtTotalMovimento.Location = new System.Drawing.Point(266, 388);
            this.txtTotalMovimento.Name = "txtTotalMovimento";
            this.txtTotalMovimento.ReadOnly = true;
            this.txtTotalMovimento.Size = new System.Drawing.Size(61, 19);
            this.txtTotalMovimento.TabIndex = 313;
            this.txtTotalMovimento.TabStop = false;
            this.txtTotalMovimento.Text = "0,00";
            this.txtTotalMovimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalMovimento.Visible = false;
            // 
            // FrmFechamentoCaixa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(671, 432);
            this.ControlBox = false;
            this.Controls.Add(this.txtLoginSupervisor);
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.txtSenhaSupervisor);
            this.Controls.Add(this.txtSenhaOperador);
            this.Controls.Add(this.txtLoginOperador);
            this.Controls.Add(this.lblHoraAbertura);
            this.Controls.Add(this.lblDataMovimentacao);
            this.Controls.Add(this.lblTerminal);
            this.Controls.Add(this.txtTotalMovimento);
            this.Controls.Add(this.gridTurnos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmFechamentoCaixa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmFechamentoCaixa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFechamentoCaixa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridTurnos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
