/*
 * Opens a cash-register shift. On load the form shows the terminal, date, time and next shift
 * number, then the user enters an opening float and a note, and picks a supervisor whose password
 * and permission are checked. After a confirmation, abreTurno opens one connection and one
 * transaction, inserts the shift row, an optional cash-entry row and an audit row through fields
 * shared with gravaCaixaTurno, gravaCaixaMovimento and auditoria, and commits. After the commit it
 * prints a slip through pdRelatorios_PrintPage and, when configured, opens the cash drawer. The
 * shift number and opening time travel through label text, so the format written in
 * FrmAberturaTurno_Load must stay parseable by gravaCaixaTurno.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using DAO;
using POJOS;
using UTEIS;
using System.Data.SqlClient;

namespace FORMSNFCE
{
    public partial class FrmAberturaTurno : System.Windows.Forms.Form
    {

        /// <summary>
        /// Transaction and connection of the current abreTurno call; gravaCaixaTurno,
        /// gravaCaixaMovimento and auditoria write through them, so they are usable only inside
        /// abreTurno's using block.
        /// </summary>
        SqlTransaction tran;
        SqlConnection conn;
        /// <summary>
        /// DAOs created by abreTurno on its connection; they stay null until then, so the write
        /// helpers must not run before abreTurno.
        /// </summary>
        DAO.CaixaTurnosDAO rmCaixaTurnosDAO = null;
        /// <summary>
        /// Shift record built by gravaCaixaTurno; gravaCaixaMovimento reads its IdCaixaTurnos,
        /// which is why the shift is written first.
        /// </summary>
        POJOS.CaixaTurnos rmCaixaTurnos = null;

        DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO = null;
        POJOS.CaixaMovimento rmCaixaMovimento = null;

        DAO.AuditoriaDAO rmAuditoriaDAO = null;
        POJOS.Auditoria rmAuditoria = null;


        /// <summary>
        /// Handlers are attached once, after the designer has created the controls; a TextBox gets
        /// both the highlight pair and the select-all handler, so entering it colors it and selects
        /// its text.
        /// </summary>
        public FrmAberturaTurno()
        {
            InitializeComponent();

            RegisterFocusEvents(this.Controls);

            selecionaTexto(this.Controls);
        }

        /// <summary>
        /// Walks the control tree depth first, so nested input controls also turn light yellow on
        /// entry and white on exit.
        /// </summary>
        void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox || c is RichTextBox || c is ComboBox || c is MaskedTextBox)
                {
                    c.Enter += new EventHandler(controlFocus_Enter);
                    c.Leave += new EventHandler(controlFocus_Leave);
                }

                RegisterFocusEvents(c.Controls);
            }
        }

        /// <summary>
        /// Only TextBox controls get select-all; RichTextBox and ComboBox are colored but keep
        /// their caret.
        /// </summary>
        private void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox)
                {
                    c.Enter += new EventHandler(Select);
                }
                selecionaTexto(c.Controls);
            }
        }
        /// <summary>
        /// The direct cast holds because selecionaTexto attaches this handler only to TextBox
        /// controls.
        /// </summary>
        private void Select(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            t.SelectAll();

        }

        void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.White;
        }

        void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// Replaced with a fresh instance in abreTurno before each opening.
        /// </summary>
        DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();

        /// <summary>
        /// Holds the last permission result from verificaSenhaOperador or verificaSenhaSupervisor;
        /// each call overwrites it.
        /// </summary>
        POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();

        /// <summary>
        /// One print document per form; ImprimeFechamento attaches the page handler and prints it.
        /// </summary>
        System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();

        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it even while an input control has
        /// focus.
        /// </summary>
        private void FrmAberturaTurno_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

        }

        private void FrmAberturaTurno_Load(object sender, EventArgs e)
        {

            lblTerminal.Text = ConfigFrenteCaixa.IdTerminal.ToString();
            // Substring keeps the leading characters of the culture's date and time text. The time
            // must stay in a form TimeSpan.Parse accepts, such as 14:05:30, because
            // gravaCaixaTurno parses lblHoraAbertura.Text. lblTurno must hold digits for
            // Convert.ToInt32.
            lblDataMovimentacao.Text = ConfigFrenteCaixa.DataMovimento.ToString().Substring(0, 10);
            lblHoraAbertura.Text = UteisForms.HoraServidor().ToString().Substring(0, 8);
            lblTurno.Text = geraTurno();

            txtFundoCaixa.Focus();

            txtLoginOperador.Text = ConfigFrenteCaixa.NomeOperador;

            // The operator comes from the configured session and cannot be edited here.
            txtLoginOperador.Enabled = false;
            carregaCombo();
        }

        private void carregaCombo()
        {
            try
            {
                // Only logins with inativo = 'N' are listed, sorted by name; NOLOCK reads without
                // waiting on row locks.
                string st1 = " SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' "
                              + " ORDER BY nome_login ";

                txtLoginSupervisor = UteisForms.carregaCombo(st1, txtLoginSupervisor, "login_id", "nome_login");

                // No supervisor is preselected, so one must be chosen before the password step.
                txtLoginSupervisor.SelectedIndex = -1;

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks the shift DAO for the shift number of the current opening/closing record. On any
        /// failure the error is shown and an empty string is returned. That leaves lblTurno blank
        /// and makes Convert.ToInt32 in gravaCaixaTurno throw, so abreTurno reports an error and
        /// does not commit.
        /// </summary>
        private string geraTurno()
        {
            string Turno_id = "";
            try
            {
                using (SqlConnection connection = new DB.ConexaoSql().Open())
                {
                    Turno_id = new DAO.CaixaTurnosDAO(connection).retornaTurno(ConfigFrenteCaixa.IdCaixaAberturaFechamento).ToString();

                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

            return Turno_id;
        }

        /// <summary>
        /// An empty password is ignored; the login passed is the combo's displayed text, not its
        /// selected value.
        /// </summary>
        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtSenhaSupervisor.Text != "")
                {
                    
                    verificaSenhaSupervisor(txtLoginSupervisor.Text, txtSenhaSupervisor.Text, UteisEmpresa.IdEmpresa);

                }
            }
        }

        /// <summary>
        /// Set by verificaSenhaSupervisor and written as the supervisor into the shift, the cash
        /// entry and the audit row.
        /// </summary>
        private int IdSupervisor;

        /// <summary>
        /// Builds the opening-float entry with payment form 1 and type 2 (cash entry), with no
        /// fiscal series, model or note number, and with the amount and note taken from the form.
        /// The row is inserted inside tran. With local DB enabled and connection type 1, it is also
        /// copied to the local database outside the transaction.
        /// </summary>
        private void gravaCaixaMovimento()
        {

            rmCaixaMovimento = new POJOS.CaixaMovimento();

            rmCaixaMovimento.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;

            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = IdSupervisor;
            rmCaixaMovimento.IdFormaPagamento = 1;

            rmCaixaMovimento.Valor = txtFundoCaixa.Value;

            rmCaixaMovimento.Observacao = txtObservacao.Text;

            rmCaixaMovimento.Tipo = 2; //Tipo Entrada de Caixa

            rmCaixaMovimento.serie = "";
            rmCaixaMovimento.modelo = "";
            rmCaixaMovimento.numero_nota = 0;

            // Connection type 1 marks the row as already synchronized ('S'); any other type leaves
            // it 'N'.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else
            {
                rmCaixaMovimento.sincronizado = "N";
            }

            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);

            if (ConfigFrenteCaixa.HabilitarLocalDB == "S")
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);
                }
            }
        }

        /// <summary>
        /// For connection type 2, the id comes from UteisNFCe.RetornaIDTurnoLocal before the
        /// insert; otherwise the id read afterwards is whatever the DAO leaves on the object.
        /// </summary>
        private void gravaCaixaTurno()
        {
            rmCaixaTurnos = new POJOS.CaixaTurnos();

            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                rmCaixaTurnos.IdCaixaTurnos = UteisNFCe.RetornaIDTurnoLocal();
            }

            // A new shift has no closing time yet.
            rmCaixaTurnos.HoraFechamento = null;

            rmCaixaTurnos.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);

            rmCaixaTurnos.IdCaixaAberturaFechamento = ConfigFrenteCaixa.IdCaixaAberturaFechamento;
            rmCaixaTurnos.IdOperador = POJOS.ConfigFrenteCaixa.IdOperador;
            rmCaixaTurnos.IdSupervisor = IdSupervisor;
            rmCaixaTurnos.Turno = Convert.ToInt32(lblTurno.Text);

            rmCaixaTurnosDAO.InserirRegistro(rmCaixaTurnos, tran);

            // Publishes the new shift id in the global configuration for later screens. This
            // happens before the commit, so it is already set if a later step fails.
            ConfigFrenteCaixa.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;

            // The local mirror insert runs only with local DB enabled and connection type 1,
            // through its own connection outside tran.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S")
	            {
                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
	                {
                        gravaTurno_localDb(rmCaixaTurnos);
	                }
	            }

        }
        


        /// <summary>
        /// All three inserts share one transaction: the shift first, then the cash entry only when
        /// the float is above zero (a float of 0,00 writes no movement row), then the audit row. An
        /// exception before Commit skips it, and the connection is disposed with the transaction
        /// uncommitted. An exception after Commit, such as one raised while printing, is reported,
        /// but the data stays saved.
        /// </summary>
        private void abreTurno()
        {
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {


                    rmCaixaTurnosDAO = new DAO.CaixaTurnosDAO(conn);
                    rmCaixaMovimentoDAO = new DAO.CaixaMovimentoDAO(conn);
                    rmAuditoriaDAO = new DAO.AuditoriaDAO(conn);

                    tran = conn.BeginTransaction();

                    gravaCaixaTurno();

                    if (txtFundoCaixa.Value > 0)
                    {
                        gravaCaixaMovimento();

                    }

                    auditoria(IdSupervisor, "Abertura de Turno",
                        " Turno : " + lblTurno.Text +
                        " Terminal : " + lblTerminal.Text +
                        " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                    tran.Commit();

                    MessageBox.Show("Turno aberto com sucesso.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Printing and the drawer come after the commit and its message, so a printer
                    // problem cannot undo the opening.
                    ImprimeFechamento();

                    // The drawer is opened only when HabilitarGaveta is 'S', using the configured
                    // printer port and model.
                    if (ConfigFrenteCaixa.HabilitarGaveta == "S")
                    {
                        UteisNFCe.Abrir_Gaveta(ConfigFrenteCaixa.PortaImpressora, ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    this.Close();
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + err.Message);
            }

        }






        /// <summary>
        /// Enter on the operator login moves focus to the password and refuses an empty login.
        /// </summary>
        private void txtLoginOperador_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtLoginOperador.Text == "")
                {
                    MessageBox.Show("Login do Operador tem que existir.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtLoginOperador.Focus();
                    return;
                }
                else
                {
                    txtSenhaOperador.Focus();
                }
            }
        }

        /// <summary>
        /// Enter with a non-empty password validates the operator.
        /// </summary>
        private void txtSenhaOperador_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtSenhaOperador.Text != "")
                {
                    verificaSenhaOperador(txtLoginOperador.Text, txtSenhaOperador.Text, UteisEmpresa.IdEmpresa);

                }
            }
        }

        /// <summary>
        /// Filled by verificaSenhaOperador with the person id of the checked login.
        /// </summary>
        private int IdOperador;

        /// <summary>
        /// The DAO looks up the login by name, company and password, and a null result means it was
        /// not found. The stored password is then decrypted and compared with the typed one. Only
        /// on a match is the permission fetched and focus moved to the supervisor list; a wrong
        /// password shows a message and leaves the form open for another try.
        /// </summary>
        private void verificaSenhaOperador(string Login, string Senha, int Empresa)
        {

            try
            {
                using (SqlConnection connection = new DB.ConexaoSql().Open())
                {
                    LoginDAO dao = new DAO.LoginDAO(connection);
                    POJOS.LoginPessoa rPojoLoginPessoa = null;

                    rPojoLoginPessoa = dao.verificasenha(Login, Empresa, Senha);


                    if (rPojoLoginPessoa != null)
                    {
                        IdOperador = rPojoLoginPessoa.IdPessoa;

                        if (Criptografia.DescriptografaTexto(rPojoLoginPessoa.Senha.ToString()) != Senha)
                        {
                            MessageBox.Show("Senha inválida.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtSenhaOperador.Focus();
                            return;
                        }
                        else
                        {
                            rmPemissao = DAO.LoginDAO.verificaAcesso(this.IdOperador, "",2, POJOS.ConfigFrenteCaixa.Modulo);

                            txtLoginSupervisor.Focus();
                            
                        }

                    }
                    else
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;

                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Runs the same lookup and decrypted-password check as verificaSenhaOperador, then checks
        /// permission for 'Abertura de Turno'. A null permission result lets the user continue, and
        /// only Permitir 'N' blocks. After a Yes on the confirmation dialog, the shift is opened.
        /// </summary>
        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa)
        {

            try
            {
                using (SqlConnection connection = new DB.ConexaoSql().Open())
                {
                    LoginDAO dao = new DAO.LoginDAO(connection);
                    POJOS.LoginPessoa rPojoLoginPessoa = null;

                    rPojoLoginPessoa = dao.verificasenha(Login, Empresa, Senha);


                    if (rPojoLoginPessoa != null)
                    {
                        IdSupervisor = rPojoLoginPessoa.IdPessoa;

                        // The permission lookup uses the login id, while IdSupervisor keeps the
                        // person id.
                        int vIdUsuario = rPojoLoginPessoa.IdLogin;

                        if (Criptografia.DescriptografaTexto(rPojoLoginPessoa.Senha.ToString()) != Senha)
                        {
                            MessageBox.Show("Senha inválida.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtSenhaSupervisor.Focus();
                            return;
                        }
                        else
                        {
                            rmPemissao = DAO.LoginDAO.verificaAcesso(vIdUsuario,"Abertura de Turno",1, POJOS.ConfigFrenteCaixa.Modulo);

                            if (rmPemissao != null)
                            {
                                if (rmPemissao.Permitir == "N")
                                {
                                    MessageBox.Show("Usuário sem acesso a: " + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    // Clears the choice and the password so a different supervisor
                                    // must be picked.
                                    txtLoginSupervisor.SelectedValue = -1;
                                    txtSenhaSupervisor.Clear();
                                    txtLoginSupervisor.Focus();
                                    return;
                                }

                            }


                            // Answering No leaves the form open with everything already typed
                            // still in place.
                            if (MessageBox.Show("Deseja relamente abrir o turno " + lblTurno.Text + "? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {

                                abreTurno();
                                this.Close();
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;

                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Writes the shift to the local database by setting the static SetarConexao to '2' before
        /// opening, so any connection opened elsewhere meanwhile also targets the local store. It
        /// switches back to '1' after the insert for connection type 1. On error it always switches
        /// back, shows the message and does not pass the exception on, so abreTurno continues.
        /// </summary>
        void gravaTurno_localDb(POJOS.CaixaTurnos obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "2";

                using (SqlConnection connection = new DB.ConexaoSql().Open())
                {
                    new DAO.CaixaTurnosDAO(connection).InserirRegistro(obj, null);
                    
                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    {
                        DB.ConexaoSql.SetarConexao = "1";
                    }

                }
            }
            catch (Exception er)
            {
                DB.ConexaoSql.SetarConexao = "1";

                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Adds an audit row inside the open transaction with the server date and this form's Name,
        /// so it is committed or discarded together with the shift.
        /// </summary>
        void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            rmAuditoria = new POJOS.Auditoria();

            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UteisForms.DataServidor();
            rmAuditoria.nome_form = this.Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;

            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

        /// <summary>
        /// Enter on the supervisor list refuses an empty choice and otherwise moves focus to the
        /// password.
        /// </summary>
        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtLoginSupervisor.Text == "")
                {
                    MessageBox.Show("Login do Supervisor tem que existir.", "Atenção",
                        System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtLoginSupervisor.Focus();
                    return;
                }
                else
                {
                    txtSenhaSupervisor.Focus();
                }
            }
        }

        /// <summary>
        /// Enter walks the fields in order: float, note, supervisor, supervisor password.
        /// </summary>
        private void txtFundoCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtObservacao.Focus();
            }
        }

        private void txtLoginOperador_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtLoginSupervisor_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtObservacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtLoginSupervisor.Focus();
            }
        }

        private void txtSenhaSupervisor_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Draws the opening slip at fixed positions. Each line moves yPos down by 20, with 30
        /// around the title and the value and larger gaps before the two signature lines. Centered
        /// text uses x = 5 + 125 = 130 as its center point.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float yPos = 0;
            float yPosx = 0;
            int linesPerPage = 0;
            float leftMargin = 5;

            Font Fonte1 = null;
            Font FonteTit = null; // Titulo
            Font BoldFonteTit = null; // Titulo

            FonteTit = new System.Drawing.Font("Consolas", 13, System.Drawing.FontStyle.Bold);
            BoldFonteTit = new System.Drawing.Font("Consolas", 12, System.Drawing.FontStyle.Bold);
            Fonte1 = new System.Drawing.Font("Consolas", 9);

            System.Drawing.StringFormat AlinhamentoCentro = new System.Drawing.StringFormat();

            AlinhamentoCentro.Alignment = StringAlignment.Center;
            AlinhamentoCentro.LineAlignment = StringAlignment.Center;

            linesPerPage = 0;
            yPos = 20;

            e.Graphics.DrawString(new string('=', 47), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, BoldFonteTit, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.Bairro, Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(new string('=', 47), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 30;
            e.Graphics.DrawString("ABERTURA DE TURNO", FonteTit, Brushes.Black, leftMargin + 125, yPos, AlinhamentoCentro);
            yPos += 30;
            e.Graphics.DrawString("TERMINAL : " + ConfigFrenteCaixa.IdTerminal.ToString(), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("OPERADOR : " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("DATA.... : " + UteisForms.DataServidor().ToString().Substring(0, 10), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString("HORA.....: " + UteisForms.HoraServidor().ToString().Substring(0, 8), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(new string('=', 47), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 30;
            e.Graphics.DrawString("VALOR : " + txtFundoCaixa.Value.ToString(), FonteTit, Brushes.Black, leftMargin + 125, yPos, AlinhamentoCentro);
            yPos += 20;
            e.Graphics.DrawString("Observacao: " + txtObservacao.Text, Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 20;
            e.Graphics.DrawString(new string('=', 47), Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos += 100;
            e.Graphics.DrawString("________________________________________", Fonte1, Brushes.Black, leftMargin + 125, yPos, AlinhamentoCentro);
            yPos += 20;
            e.Graphics.DrawString("VISTO DO CAIXA", Fonte1, Brushes.Black, leftMargin + 125, yPos, AlinhamentoCentro);
            yPos += 60;
            e.Graphics.DrawString("________________________________________", Fonte1, Brushes.Black, leftMargin + 125, yPos, AlinhamentoCentro);
            yPos += 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", Fonte1, Brushes.Black, leftMargin + 125, yPos, AlinhamentoCentro);

            // AvancaLinhas extra dot lines feed paper past the signatures; for example, 3 adds
            // three dots and moves yPos down 60.
            for (int iavanca = 0; iavanca < ConfigFrenteCaixa.AvancaLinhas; iavanca++)
            {
                yPos += 20;
                e.Graphics.DrawString(".", Fonte1, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            }




            // Compares a line count derived from the margin height with one font line. With a
            // margin height of 1000 and a font line of 14, yPosx = 1000 / 14 - 9 ≈ 62.4, rounded
            // to 62, and linesPerPage = 14 + 1 = 15, so HasMorePages is false.
            yPosx = Convert.ToInt32(e.MarginBounds.Height / Fonte1.GetHeight(e.Graphics) - 9);
            linesPerPage += Convert.ToInt32(Fonte1.GetHeight(e.Graphics));
            linesPerPage++;


            if (linesPerPage > yPosx)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }


        }

        /// <summary>
        /// Attaches the page handler, selects the printer named in
        /// ConfigFrenteCaixa.ImpressoraPadrao, then prints the slip.
        /// </summary>
        private void ImprimeFechamento()
        {
            oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdRelatorios_PrintPage);
            oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;

            oPrintDocument.Print();

        }
    }
}
