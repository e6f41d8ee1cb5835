/*
 * Opens a cash drawer session. At load the form shows the terminal, server date, server time and
 * turn, then takes an opening float and a note, and checks a supervisor's password and permission.
 * A successful supervisor check is what starts the save in aberturaCaixa. The save writes an
 * opening record, a turn record, an opening cash movement and an audit row inside one SQL
 * transaction, with each step reading the ID left by the step before it. The label texts set at
 * load time are parsed back into the saved values. In connection mode 2 it first runs a table sync
 * and a local cleanup, and around the commit it may print a receipt, shrink the database, download
 * ScanTech tables and open the drawer.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;
using FORMS;
using DB;
using System.Drawing.Printing;
using LormeViov2_2.Properties;
using CRESCEVENDAS;
using GERENCIADOR_LORMEVIO;
using LINQ;
using LORMEVIO;

namespace FORMSNFCE
{
    public partial class FrmCaixaAbertura : Form
    {
        /// <summary>
        /// Connection and transaction opened in aberturaCaixa and shared by the gravar methods and
        /// auditoria; they are only usable while that method's using block runs.
        /// </summary>
        private SqlTransaction tran;
        private SqlConnection conn;
        private CaixaAberturaFechamentoDAO rmCaixaAberturaFechamentoDAO;
        /// <summary>
        /// Holds the opening record after gravaAbertura so gravaCaixaTurno can read its ID;
        /// rmCaixaTurnos plays the same role for gravaCaixaMovimento.
        /// </summary>
        private CaixaAberturaFechamento rmCaixaAberturaFechamento;
        private CaixaTurnosDAO rmCaixaTurnosDAO;
        private CaixaTurnos rmCaixaTurnos;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private CaixaMovimento rmCaixaMovimento;
        private AuditoriaDAO rmAuditoriaDAO;
        private Auditoria rmAuditoria;
        ConexaoSql conexaoSQL = new ConexaoSql();

        /// <summary>
        /// -1 means no successful password lookup yet; ValidacoesAbertura refuses to save while
        /// IdSupervisor is still -1.
        /// </summary>
        private int IdOperador =-1;
        private int IdSupervisor =-1;
        PermissaoNFEC rmPemissao = new PermissaoNFEC();
        /// <summary>
        /// Reused by ImprimeFundoCaixa; its PrintPage handler draws the opening receipt.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();

        public FrmCaixaAbertura()//abertura automatica com inicio do caixa
        {
            InitializeComponent();
            
            // Both hooks walk the control tree after InitializeComponent, so they only reach
            // controls that exist at this point.
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
            
        }

        /// <summary>
        /// Attaches highlight handlers to every text-entry control at any depth; the recursion into
        /// c.Controls covers controls placed inside panels or group boxes.
        /// </summary>
        private void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox || c is RichTextBox || c is ComboBox || c is MaskedTextBox)
                {
                    // Register for enter + exit events of texts boxes
                    c.Enter += controlFocus_Enter;
                    c.Leave += controlFocus_Leave;
                }
                RegisterFocusEvents(c.Controls);
            }
        }

        void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                // Only plain TextBox controls get select-all, because the Select handler casts the
                // sender to TextBox.
                if (c is TextBox)
                {
                    c.Enter += Select;
                }
                selecionaTexto(c.Controls);
            }
        }

        void Select(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Leaving always sets white rather than the control's earlier color.
        /// </summary>
        void controlFocus_Leave(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.White;
        }

        /// <summary>
        /// Light yellow marks the control that has focus.
        /// </summary>
        void controlFocus_Enter(object sender, EventArgs e)
        {
            (sender as Control).BackColor = Color.FromArgb(255, 255, 192);
        }

        private void FrmCaixaAbertura_Load(object sender, EventArgs e)
        {
            carregaCombo();

            // These labels are the source of the saved values: gravaAbertura and gravaCaixaTurno
            // parse the terminal, date, time and turn texts back, so each must stay in a form that
            // can be parsed.
            lblTerminal.Text = ConfigFrenteCaixa.IdTerminal.ToString();
            // Keeps the first 10 characters of the server date text, which is the date part when
            // the culture prints a two-digit day and month and a four-digit year;
            // Convert.ToDateTime reads it back in gravaAbertura.
            lblDataMovimentacao.Text = UteisForms.DataServidor().ToString().Substring(0, 10);
            // Keeps the first 8 characters of the server time text, so a text such as 14:05:09.5
            // becomes 14:05:09, which TimeSpan.Parse reads back in both gravar methods.
            lblHoraAbertura.Text = UteisForms.HoraServidor().ToString().Substring(0, 8);
            // The turn is set to 1 here, and gravaCaixaTurno converts this text into the saved
            // Turno.
            lblTurno.Text = "1";

            txtFundoCaixa.Focus();

            // The operator comes from the session configuration and cannot be edited on this
            // screen.
            txtLoginOperador.Text = ConfigFrenteCaixa.NomeOperador;
            txtLoginOperador.Enabled = false;
        }

        private void carregaCombo()
        {
            try
            {
                // Fills the supervisor list with active logins sorted by name, using login_id as
                // the value and nome_login as the display text; the helper returns the combo,
                // which is assigned back to the field.
                txtLoginSupervisor = UteisForms.carregaCombo(" SELECT login_id , nome_login FROM login (NOLOCK) WHERE inativo = 'N' ORDER BY nome_login",
                    txtLoginSupervisor, "login_id", "nome_login");

                // No supervisor starts selected, so the user has to pick one.
                txtLoginSupervisor.SelectedIndex = -1;
            }
            catch (Exception e)
            {
                // A load failure only shows the message, and the form stays open with whatever the
                // list holds.
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so this runs before the focused control's own
        /// KeyDown. Enter moves forward through tab order and Shift+Enter moves backward; a control
        /// handler that calls Focus afterward decides where focus finally lands.
        /// </summary>
        private void FrmCaixaAbertura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);

            // Escape closes the form without saving.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void txtFundoCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtObservacao.Focus();
            }
        }

        private void txtLoginSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the supervisor list goes to its password box.
                txtSenhaSupervisor.Focus();
            }
        }

        private void txtSenhaOperador_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Only a non-empty password is checked; an empty one leaves focus where the
                // form-level Enter handling put it.
                if (txtSenhaOperador.Text != "")
                {
                    verificaSenhaOperador(
                     txtLoginOperador.Text,
                     txtSenhaOperador.Text,
                     UteisEmpresa.IdEmpresa);
                }
            }
        }

        private void txtSenhaSupervisor_KeyDown(object sender, KeyEventArgs e)
        {
            // The supervisor password starts the whole save, because a successful check calls
            // aberturaCaixa. The combo's displayed text, the login name, is what gets passed as
            // the login.
            if (e.KeyCode == Keys.Enter)
            {
                if (txtSenhaSupervisor.Text != "")
                {
                    verificaSenhaSupervisor(
                     txtLoginSupervisor.Text,
                     txtSenhaSupervisor.Text,
                     UteisEmpresa.IdEmpresa);
                }
            }
        }

        private void aberturaCaixa()
        {
            // Nothing is written unless validation passes and the user answers Yes to the
            // confirmation.
            if (ValidacoesAbertura())
            {
                DialogResult dr = MessageBox.Show("Deseja confirmar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    try
                    {
                        // Only in mode 2, and only when the system setting is S and the connection
                        // test succeeds, the static connection selector is set to 1 for the sync
                        // form and the cleanup; it is set back further down.
                        if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                            if (ConfiguracaoSistema.atualizar_tabela_abertura_turno == "S" && UteisNFCe.TestarConexao())
                            {
                                DB.ConexaoSql.SetarConexao = "1";

                                //atualiza as tabelas do servidor, para enviar movimentacao pendentes
                                FrmAtualizaTabelas tela = new FrmAtualizaTabelas(1);
                                // The form is modal, so the cleanup and the save wait until the
                                // sync form closes.
                                tela.ShowDialog();

                                //Atualizar banco, para excluir dados antigos
                                string dt_incio;
                                string dt_final;
                                // Deletes movement dated between 120 and 90 days before the server
                                // date: for a server day D the window runs from D-120 to D-90, and
                                // the most recent 90 days are kept.
                                dt_incio = (UteisForms.DataServidor().AddDays(-120)).ToString();
                                dt_final = (UteisForms.DataServidor().AddDays(-90)).ToString();
                                this.Cursor = Cursors.WaitCursor;
                                UteisLocalDB.excluirMovimento(dt_incio, dt_final);
                                this.Cursor = Cursors.Default;
                            }

                        // Mode 2 writes the opening through connection 2, the same selector value
                        // the local-DB helpers switch to.
                        if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                            DB.ConexaoSql.SetarConexao = "2";

                        conexaoSQL = new ConexaoSql();
                        this.conn = conexaoSQL.Open();

                        // Disposing the connection at the end of this block also ends the
                        // transaction. If an exception is thrown before Commit, the three records
                        // and the audit row are not kept.
                        using (this.conn)
                        {
                            //instancia os objetos DAOs                            
                            rmCaixaAberturaFechamentoDAO = new CaixaAberturaFechamentoDAO(this.conn);
                            rmCaixaTurnosDAO = new CaixaTurnosDAO(this.conn);
                            rmCaixaMovimentoDAO = new CaixaMovimentoDAO(this.conn);
                            rmAuditoriaDAO = new AuditoriaDAO(this.conn);

                            // The order of these calls matters: the turn needs the opening's ID
                            // and the movement needs the turn's ID, each read from the object
                            // after its insert.
                            tran = this.conn.BeginTransaction();
                            gravaAbertura();
                            gravaCaixaTurno();
                            gravaCaixaMovimento();

                            // The audit row is credited to the supervisor and records the float
                            // exactly as it is typed in the field.
                            auditoria(IdSupervisor, "Abertura do Caixa","Terminal : " + lblTerminal.Text + " Operador : " + ConfigFrenteCaixa.NomeOperador + " Fundo de Caixa : R$ " + txtFundoCaixa.Text);

                            // A zero float prints no receipt. Printing runs before Commit, so a
                            // receipt can come out even when Commit then fails.
                            if (txtFundoCaixa.Value > 0)
                            {
                                ImprimeFundoCaixa();
                                // Brings the form back to the front after printing, so the message
                                // boxes that follow appear over it.
                                this.BringToFront();
                                this.Activate();
                            }
                            tran.Commit();

                            // This runs after Commit, and ReduzirBanco swallows its own errors, so
                            // it cannot undo the opening.
                            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                                ReduzirBanco();

                            // The ScanTech download runs only when both the login and the password
                            // are configured.
                            if (ConfiguracaoSistema.scantech_login != "" && ConfiguracaoSistema.scantech_senha != "")
                            {
                                AtualizarPromocaoScannTech(); 
                            }

                            MessageBox.Show("Caixa Aberto com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The drawer is opened only when the setting is S, using the
                            // configured printer port and model.
                            if (ConfigFrenteCaixa.HabilitarGaveta == "S") {     
                                UteisNFCe.Abrir_Gaveta(ConfigFrenteCaixa.PortaImpressora, ConfigFrenteCaixa.ModeloImpressora);
                                MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            this.Close();
                        }


                    }
                    catch (System.Exception ex)
                    {
                        // Failures after Commit are also reported here, even though the opening
                        // has already been saved.
                        MessageBox.Show(" Erro :: " + ex.Message);
                        
                    }
                }               
            }
        }

        /// <summary>
        /// Sends the receipt to the configured printer; Print raises PrintPage, which draws the
        /// content. Any error is shown and does not stop the save.
        /// </summary>
        private void ImprimeFundoCaixa()
        {
            try
            {
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Draws the receipt from top to bottom, moving yPos by fixed steps rather than by font
        /// height: header lines at 20, 40, 60 and 80, the separator at 100, the title at 130, the
        /// terminal at 160, then mostly 20 per line.
        /// </summary>
        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            // Left-aligned text starts at x 9 (leftMargin 5 plus 4); centered items use x 130 with
            // cntStr, which centers the text on that point.
            float leftMargin = 5;
            float rightMargin = e.MarginBounds.Right;
            float bottomMargin = e.MarginBounds.Bottom;

            Pen blackPen = new Pen(Color.Black, 1);
            Font fonte_cabecalho_negrito = null;
            Font fonte_cabecalho_negrito_maior = null;
            Font fonte_cabecalho_maior = null;
            fonte_cabecalho_negrito = new Font("Consolas", 9, FontStyle.Bold);
            fonte_cabecalho_negrito_maior = new Font("Consolas", 13, FontStyle.Bold);
            fonte_cabecalho_maior = new Font("Consolas", 12, FontStyle.Bold);
            Font fonte_cabecalho = null;
            fonte_cabecalho = new Font("Consolas", 8);
            Font fonte_itens = null;
            fonte_itens = new Font("Consolas", 9);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;
            strFormat.LineAlignment = StringAlignment.Far;
            StringFormat cntStr = new StringFormat();
            cntStr.Alignment = StringAlignment.Center;
            cntStr.LineAlignment = StringAlignment.Center;

            count = 0;
            yPos = 20;

            e.Graphics.DrawString((UteisEmpresa.NomeEmpresa), fonte_cabecalho_maior, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString((UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString(UteisEmpresa.Bairro, fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            // 47 equals signs make up the separator line.
            e.Graphics.DrawString(new String('=', 47), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 30;
            e.Graphics.DrawString("ABERTURA DE CAIXA", fonte_cabecalho_negrito_maior, Brushes.Black, leftMargin + 125, yPos, cntStr);

            yPos = yPos + 30;
            e.Graphics.DrawString("TERMINAL..... : " + lblTerminal.Text, fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            // The operator printed here comes from the session configuration, not from the form's
            // own operator check.
            e.Graphics.DrawString("OPERADOR..... : " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            // Date and time are read from the server again at print time, so they can differ from
            // the values shown in the labels and saved.
            e.Graphics.DrawString("DATA......: " + UteisForms.DataServidor().ToString().Substring(0, 10), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            e.Graphics.DrawString("HORA......: " + UteisForms.HoraServidor().ToString().Substring(0, 8), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString("TURNO... .... : " + lblTurno.Text, fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            e.Graphics.DrawString(new String('=', 47), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            e.Graphics.DrawString("VALOR", fonte_cabecalho_negrito_maior, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            // Formats with thousands grouping and two decimals using the current culture's
            // separators; for example, 1234.5 prints as 1,234.50 in an English culture.
            e.Graphics.DrawString(txtFundoCaixa.Value.ToString("###,##0.00"), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            e.Graphics.DrawString("OBS.:", fonte_cabecalho_negrito_maior, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            // Drawn from a single point with no layout width, so the note is not wrapped, and only
            // 20 units are left below it.
            e.Graphics.DrawString(txtObservacao.Text, fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 20;
            e.Graphics.DrawString(new String('=', 47), fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 100;
            e.Graphics.DrawString("________________________________________", fonte_itens, Brushes.Black, leftMargin + 125, yPos, cntStr);

            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", fonte_itens, Brushes.Black, leftMargin + 125, yPos, cntStr);

            yPos = yPos + 60;
            e.Graphics.DrawString("________________________________________", fonte_itens, Brushes.Black, leftMargin + 125, yPos, cntStr);

            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", fonte_itens, Brushes.Black, leftMargin + 125, yPos, cntStr);

            int i;

            // Draws AvancaLinhas extra dots, 20 units apart, to feed paper past the signature
            // lines; zero or a negative value adds none.
            for (i = 0; i < ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                yPos = yPos + 20;
                e.Graphics.DrawString(".", fonte_itens, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            }

            // HasMorePages ends up false on both branches, so the receipt is always one page
            // whatever this count is.
            linesPerPage = Convert.ToInt32((e.MarginBounds.Height / fonte_itens.GetHeight(e.Graphics)) - 9);
            count += (int)(fonte_itens.GetHeight(e.Graphics));

            count++;

            if (count > linesPerPage)
            {
                e.HasMorePages = false;
            }
            else
                e.HasMorePages = false;
        }

        /// <summary>
        /// Inserts within the open transaction, so it must run between BeginTransaction and Commit
        /// in aberturaCaixa; the form's Name identifies the screen in the audit row.
        /// </summary>
        private void auditoria(int IdUsuario, String Operacao, string Descricao)
        {
            rmAuditoria = new Auditoria();
            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UteisForms.DataServidor();
            rmAuditoria.nome_form = this.Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;

            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

        /// <summary>
        /// Records the float as a movement of type 2 with payment form 1, linked to the turn just
        /// created, so gravaCaixaTurno must run first.
        /// </summary>
        private void gravaCaixaMovimento()
        {
            rmCaixaMovimento = new CaixaMovimento();
            rmCaixaMovimento.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = IdSupervisor;
            rmCaixaMovimento.IdFormaPagamento = 1;
            rmCaixaMovimento.Valor = txtFundoCaixa.Value;
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.serie = "";
            rmCaixaMovimento.modelo = "";
            rmCaixaMovimento.numero_nota = 0;
            rmCaixaMovimento.Tipo = 2;//Abertura Caixa
            rmCaixaMovimento.serie = "";
            rmCaixaMovimento.modelo = "";
            rmCaixaMovimento.numero_nota = 0;
            // Mode 1 marks the row as already synced (S); any other mode marks it N.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                rmCaixaMovimento.sincronizado = "S";
            else
                rmCaixaMovimento.sincronizado = "N";
            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
            // In mode 1 with the local DB enabled, UteisNFCe also writes a copy, outside the main
            // transaction.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);

        }

        private void gravaCaixaTurno()
        {            
            rmCaixaTurnos = new CaixaTurnos();

            // In mode 2 the turn ID comes from the helper before the insert; in other modes the
            // object keeps whatever ID the insert leaves on it.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                rmCaixaTurnos.IdCaixaTurnos = UteisNFCe.RetornaIDTurnoLocal();

            // An open turn has no closing time.
            rmCaixaTurnos.HoraFechamento = null;
            rmCaixaTurnos.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
            rmCaixaTurnos.IdCaixaAberturaFechamento = rmCaixaAberturaFechamento.IdCaixaAberturaFechamento;
            rmCaixaTurnos.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaTurnos.IdSupervisor = IdSupervisor;
            rmCaixaTurnos.Turno = Convert.ToInt32(lblTurno.Text);

            rmCaixaTurnosDAO.InserirRegistro(rmCaixaTurnos, tran);

            // Publishes the turn ID in shared configuration for later screens. It is set before
            // Commit, so it stays set even if the transaction later fails.
            ConfigFrenteCaixa.IdCaixaTurnos = rmCaixaTurnos.IdCaixaTurnos;

            // The local copy goes through its own connection with no transaction, so it is not
            // undone if the main commit fails.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                gravaTurno_localDb(rmCaixaTurnos);

        }

        private void gravaAbertura()
        {
            try
            {
                rmCaixaAberturaFechamento = new CaixaAberturaFechamento();

                // Same ID rule as the turn: mode 2 takes the ID from the local helper.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    rmCaixaAberturaFechamento.IdCaixaAberturaFechamento = UteisNFCe.RetornaIDCaixaAberturaLocal();

                rmCaixaAberturaFechamento.DataMovimento = Convert.ToDateTime(lblDataMovimentacao.Text);
                // The closing date and time stay null until the drawer is closed.
                rmCaixaAberturaFechamento.DataFechamento = null;
                rmCaixaAberturaFechamento.Observacao = txtObservacao.Text;
                rmCaixaAberturaFechamento.IdTerminal = Convert.ToInt32(lblTerminal.Text);
                rmCaixaAberturaFechamento.HoraAbertura = TimeSpan.Parse(lblHoraAbertura.Text);
                rmCaixaAberturaFechamento.HoraFechamento = null;
                rmCaixaAberturaFechamento.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmCaixaAberturaFechamento.IdOperador = ConfigFrenteCaixa.IdOperador;
                rmCaixaAberturaFechamento.IdSupervisor = IdSupervisor;

                rmCaixaAberturaFechamentoDAO.InserirRegistro(rmCaixaAberturaFechamento, tran);
                // Shared configuration receives the opening ID right after the insert, before
                // Commit.
                ConfigFrenteCaixa.IdCaixaAberturaFechamento = rmCaixaAberturaFechamento.IdCaixaAberturaFechamento;
                if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    gravAbertura_localDb(rmCaixaAberturaFechamento);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Switches the static connection selector to 2 to write the copy, then back to 1; the
        /// catch also restores 1, so a failure does not leave later connections on 2. Because the
        /// selector is static, any ConexaoSql opened in between also uses connection 2.
        /// </summary>
        private void gravAbertura_localDb(CaixaAberturaFechamento obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                using (var conn = new ConexaoSql().Open())
                {
                    new CaixaAberturaFechamentoDAO(conn).InserirRegistro(obj, null);
                }

                DB.ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "1";
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same switching as gravAbertura_localDb, but restores 1 only in mode 1, which is
        /// the only mode its caller runs in.
        /// </summary>
        private void gravaTurno_localDb(CaixaTurnos obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                using (var conn = new ConexaoSql().Open())
                {
                    new CaixaTurnosDAO(conn).InserirRegistro(obj, null);

                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                        DB.ConexaoSql.SetarConexao = "1";
                }
            }
            catch (Exception ex)
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                    DB.ConexaoSql.SetarConexao = "1";
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A zero float passes; only a negative float and a missing supervisor are rejected, and no
        /// operator check is required.
        /// </summary>
        private Boolean ValidacoesAbertura()
        {
            if (txtFundoCaixa.Value < 0)
            {
                MessageBox.Show("Fundo de Caixa não pode ser negativo!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtFundoCaixa.Focus();
                return false;
            }
            if (IdSupervisor == -1)
            {
                MessageBox.Show("Necessário Supervisor!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSenhaSupervisor.Focus();
                return false;
            }
            return true;
        }

        private void txtObservacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtLoginOperador.Focus();
            }
        }

        private void txtLoginOperador_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // An empty login keeps focus on the field; otherwise Enter moves to the operator
                // password.
                if (txtLoginOperador.Text == "")
                {
                    MessageBox.Show("Login do Operador tem que existir.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtLoginOperador.Focus();
                }
                else
                    txtSenhaOperador.Focus();
            }
        }

        private void txtSenhaOperador_KeyDown_1(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Looks up the login through LoginDAO, stores the person ID in IdOperador, then checks the
        /// password; on success it loads the permission record and sends focus to the supervisor
        /// list.
        /// </summary>
        private void verificaSenhaOperador(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    LoginDAO rmDAO = new LoginDAO(conn);
                    LoginPessoa rm = null;

                    rm = rmDAO.verificasenha(Login, Empresa, Senha);
                    if (rm != null)
                    {
                        IdOperador = rm.IdPessoa;
                        int idLogin = rm.IdLogin;

                        // Compares the decrypted stored password with the typed one; on a
                        // mismatch, focus stays on the password box.
                        if (Criptografia.DescriptografaTexto(rm.Senha.ToString()) != Senha)
                        {
                            MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtSenhaOperador.Focus();
                            return;
                        }
                        else
                        {
                            rmPemissao = LoginDAO.verificaAcesso(idLogin, "", 2, ConfigFrenteCaixa.Modulo);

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
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Runs the same lookup and password comparison as the operator check, storing
        /// IdSupervisor, then checks the supervisor's permission for the opening screen before
        /// saving.
        /// </summary>
        private void verificaSenhaSupervisor(string Login, string Senha, int Empresa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    LoginDAO rmDAO = new LoginDAO(conn);
                    LoginPessoa rm = null;

                    rm = rmDAO.verificasenha(Login, Empresa, Senha);
                    if (rm != null)
                    {
                        IdSupervisor = rm.IdPessoa;
                        int idLogin = rm.IdLogin;

                        if (Criptografia.DescriptografaTexto(rm.Senha.ToString()) != Senha)
                        {
                            MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtSenhaSupervisor.Focus();
                            return;
                        }
                        else
                        {                           

                            rmPemissao = LoginDAO.verificaAcesso(idLogin, "Abertura do Caixa", 1, ConfigFrenteCaixa.Modulo);
                            // Only an explicit Permitir of N blocks the save; a null result goes
                            // to the else branch and starts aberturaCaixa.
                            if (rmPemissao != null && rmPemissao.Permitir == "N")
                            {//SE NÃO TIVER PERMISSAO RECEBE NULL E NÃO PERMITE ACESSO
                                MessageBox.Show("Usuário sem acesso a: " + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Clears the selection and the password so another supervisor can
                                // be picked.
                                txtLoginSupervisor.SelectedValue = -1;
                                txtSenhaSupervisor.Clear();
                                txtLoginSupervisor.Focus();                           
                            }         
                            else  
                                aberturaCaixa();

                        }

                    }
                    else
                    {
                        MessageBox.Show("Senha inválida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }


        }

        /// <summary>
        /// Switches the database to simple recovery and shrinks its log and data files toward a 1
        /// MB target; any error is ignored, so the caller is never interrupted.
        /// </summary>
        private void ReduzirBanco()
        {
            try
            {
                UTEIS.UteisDB.ExecutaComandoSQl(@"  ALTER DATABASE diamante SET RECOVERY SIMPLE ");
                UTEIS.UteisDB.ExecutaComandoSQl(@"  DBCC SHRINKFILE (diamante_log, 1) ");
                UTEIS.UteisDB.ExecutaComandoSQl(@"  DBCC SHRINKFILE (diamante, 1) ");
            }
            catch (Exception ex) { return; }
        }

        private void txtFundoCaixa_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Wired in the designer: Enter in the float field moves to the note.
            if (e.KeyCode == Keys.Enter)
            {
                txtObservacao.Focus();
            }
        }
        private void txtObservacao_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Wired in the designer: Enter in the note moves to the operator password box.
            if (e.KeyCode == Keys.Enter)
            {
                txtSenhaOperador.Focus();
            }
        }

        private void AtualizarPromocaoScannTech()
        {
            UteisScanTech u = new UteisScanTech();

            string login = ConfiguracaoSistema.scantech_login;
            string senha = ConfiguracaoSistema.scantech_senha;
            // These conversions run before the try, so a non-numeric company or location code
            // throws to aberturaCaixa instead of showing the ScanTech message.
            int codigo_empresa = Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_empresa);
            int codigo_local = Convert.ToInt32(ConfiguracaoSistema.scantech_codigo_local);

            try
            {
                // Download errors are shown here and do not affect the opening, which is already
                // committed.
                u.BaixarTabelas(login, senha, codigo_empresa, codigo_local);
            }
            catch (Exception ex)
            {                
                MessageBox.Show("Erro ao Baixar Tabelas ScannTech\n" + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
          
    }
}
