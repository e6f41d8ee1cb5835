/*
 * Rebuilds stored SPED lines for the current company, either for a whole date range or for one
 * note id. For a range, btnGerar_Click first deletes the period's lines and runs the validators.
 * It then starts backgroundWorker1. DoWork opens a dedicated connection, binds rmRegistroSpedDAO
 * and a transaction to it, and runs RegistroC100SpedFiscal or RegistroC100SpedPisCofins. Each
 * generator turns query rows into pipe-delimited C100 and child lines and stores them through
 * InsereRegistro. For a single note, the stored lines are deleted and rebuilt by UteisSped. While
 * the worker runs, timer1 copies the shared progress text and elapsed time to the status bar, and
 * RunWorkerCompleted restores the form.
 */
using BLL;
using DAO;
using DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    public partial class FrmReprocessaSped : Form
    {
        /// <summary>
        /// Error log kept in the application's start folder. Every catch block in this form appends
        /// to it through UteisForms.ArquivoLog, and ValidaContaContabil writes its findings here
        /// too. That is why btnGerar_Click opens this file when validation has counted problems.
        /// </summary>
        private string LogErros = Application.StartupPath + @"\LogErrosReprocessaSped.txt";
        /// <summary>
        /// Trace file written only when ctl_log_sped is checked. RegistroC100SpedFiscal writes one
        /// entry before and one after each InsereRegistro call, so the last entry without a
        /// matching 'depois' shows which line was being stored when a run stopped.
        /// </summary>
        private string LogReprocessaSped = Application.StartupPath + @"\LogReprocessaSped.txt";

        /// <summary>
        /// Count of validation problems found by ValidaContaContabil. btnGerar_Click sets it to
        /// zero on each click and starts the worker in interactive mode only if it is still zero
        /// after ValidaSped.
        /// </summary>
        private int tErros;
        /// <summary>
        /// Transaction opened in backgroundWorker1_DoWork for a period run and passed by
        /// InsereRegistro to every InserirRegistro call. It belongs to conn_TRAN and is only usable
        /// inside the using block that opened that connection.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// Connection factory whose Open result becomes conn_TRAN. DoWork creates a new one for
        /// each period run, and only the inserts use it; every read in the generators goes through
        /// its own short-lived connection.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;

        /// <summary>
        /// Company id passed to the period queries, deletes and validators. It holds -1 until
        /// btnGerar_Click copies UteisEmpresa.IdEmpresa, and in both paths that copy happens before
        /// ApagaRegistro or ValidaSped runs.
        /// </summary>
        private int IdEmpresa = -1;

        /// <summary>
        /// DAO created on conn_TRAN in DoWork. InsereRegistro relies on it, so it must exist before
        /// a generator method writes its first line.
        /// </summary>
        private RegistroSpedDAO rmRegistroSpedDAO;

        /// <summary>
        /// Note counters. t101 is raised for status 101 notes in both generators; t100 is raised
        /// for the other notes only in the Pis/Cofins generator. Neither is reset between runs of
        /// the same form.
        /// </summary>
        private int t100;
        private int t101;

        /// <summary>
        /// Elapsed-time bookkeeping. vInicio is set when the run starts, vFim is refreshed at every
        /// note, and vTempo is their difference, which timer1_Tick trims to hh:mm:ss.
        /// </summary>
        private TimeSpan? vInicio;
        private TimeSpan? vFim;
        private TimeSpan? vTempo;

        SpedFiscalBll bll = new SpedFiscalBll();

        /// <summary>
        /// Progress text shared between threads. The generators write it after each note, and
        /// timer1_Tick copies it to the status label on the UI thread, so the worker never touches
        /// the label directly.
        /// </summary>
        private string MensagemProcesando = "";

        /// <summary>
        /// Sped kind ('F' or 'P') and note direction ('E', 'S' or empty), both set by
        /// btnGerar_Click before the worker starts. InsereRegistro stamps TipoSped on every stored
        /// line, and the deletes and queries receive TipoNota.
        /// </summary>
        private string TipoSped = "";
        private string TipoNota = "";

        /// <summary>
        /// True only when the scheduled constructor is used. It makes btnGerar_Click skip the
        /// confirmation and ValidaSped, and makes a successful run dispose the form instead of
        /// showing a message.
        /// </summary>
        bool TarefaAgendada = false;

        /// <summary>
        /// Interactive constructor. The user picks dates, kind, direction and an optional note id,
        /// then starts the run with btnGerar.
        /// </summary>
        public FrmReprocessaSped()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scheduled constructor. It fills the controls from its arguments and locks the kind
        /// choice. When tarefaAgendada is true, it also starts the run immediately without showing
        /// the form.
        /// </summary>
        public FrmReprocessaSped(string _TipoSped, string _DataInicial, string _DataFinal, bool tarefaAgendada, bool GerarNotasSemCreddito)
        {
            InitializeComponent();

            // The kind is fixed by the caller, so the group is disabled and the user cannot change
            // it.
            gbTipo.Enabled = false;

            // Only the exact string 'F' selects Sped Fiscal; any other value, including null or an
            // empty string, selects Pis/Cofins.
            if (_TipoSped == "F")
                {
                    ctl_sped_fiscal.Checked = true;
                    ctl_sped_pis_cofins.Checked = false;
                }
            else
                {
                    ctl_sped_fiscal.Checked = false;
                    ctl_sped_pis_cofins.Checked = true;
                    // The 'notes without credit' flag is applied only in the Pis/Cofins branch,
                    // because only RegistroC100SpedPisCofins reads
                    // ctl_gerar_notas_entrada_sem_credito.
                    if(GerarNotasSemCreddito)
                    {
                        ctl_gerar_notas_entrada_sem_credito.Checked = true;
                    }
                }
                 
            // The dates arrive as strings and are assigned to the pickers' Text. All later code
            // reads the dates back through Text, both for validation and for the DAO calls.
            ctl_data_inicial.Text = _DataInicial;
            ctl_data_final.Text = _DataFinal;

            #region [Tarefa Agendada]

            if (tarefaAgendada)
                {
                // Both direction radios are cleared. btnGerar_Click therefore sets neither 'E' nor
                // 'S', and TipoNota keeps its empty initial value for the deletes and the
                // generator queries.
                ctl_nota_entrada.Checked = false;
                ctl_nota_saida.Checked = false;

                // Set before the click handler is called, so the handler takes the unattended
                // branch.
                TarefaAgendada = true;
                // Hides the form so a scheduled run needs no user interaction.
                this.Hide();

                // Runs the whole flow from the constructor, passing null for sender and args
                // because the handler does not use them. RunWorkerAsync returns at once, and
                // RunWorkerCompleted later disposes the form.
                btnGerar_Click(null, null);
                }

            #endregion

        }

        /// <summary>
        /// Starts a run. It reads the direction and kind, checks the dates for a period run or the
        /// note id for a single-note run, and asks for confirmation unless scheduled. For a period
        /// run it then deletes the old lines and validates. Finally it hands generation to
        /// backgroundWorker1.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            // Reset so problems counted on an earlier click do not block this run.
            tErros = 0;

            if (ctl_nota_saida.Checked == true)
            {
                TipoNota = "S";
            }

            // The entry test comes last. If neither radio is checked, TipoNota keeps the value it
            // already held.
            if (ctl_nota_entrada.Checked == true)
            {
                TipoNota = "E";
            }

            // Dates are checked only when no note id is given; a single-note run ignores the
            // period entirely.
            if (ctl_nota_id.Text == "")
            {
                if (UteisForms.IsDate(ctl_data_inicial.Text) == false)
                {
                    MessageBox.Show("Data inicial não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (UteisForms.IsDate(ctl_data_final.Text) == false)
                {
                    MessageBox.Show("Data final não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            #region [Tipo Sped]

            // The two radios share gbTipo, so only one can be checked and TipoSped ends up 'F' or
            // 'P'.
            if (ctl_sped_fiscal.Checked == true)
            {
                TipoSped = "F";
            }
            if (ctl_sped_pis_cofins.Checked == true)
            {
                TipoSped = "P";
            }

            #endregion

            // With a note id, the id must exist in the table for the chosen direction before
            // anything is deleted or generated. An empty TipoNota matches neither branch, so no
            // lookup is done.
            if (ctl_nota_id.Text != "")
            {
                #region [Nota Entrada]

                if (TipoNota == "E")
                {
                    try
                    {
                        // This connection is used only for the existence check; the using block
                        // closes it before the run starts.
                        using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                        {
                            NfEntradaDAO NfEntradaDAO = new NfEntradaDAO(vSqlConnection);
                            POJOS.NfEntrada registroNfEntrada = new POJOS.NfEntrada();

                            // The id text is passed exactly as typed. A null result stops the
                            // click with a message naming the id.
                            registroNfEntrada = NfEntradaDAO.LocalizarRegistro(ctl_nota_id.Text);
                            if (registroNfEntrada == null)
                            {
                                MessageBox.Show("Id.: " + ctl_nota_id.Text + " inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Returning from inside the using block still disposes the
                                // connection.
                                return;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // A lookup failure is logged and shown, but there is no return, so the
                        // click continues to the confirmation step.
                        UteisForms.ArquivoLog(LogErros, "btnGerar_Click:" + ex.Message);
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }
                #endregion

                #region [Nota Saída]

                // Same existence check against output notes. It differs from the entry case only
                // in the DAO used and the warning icon.
                if (TipoNota == "S")
                {
                    try
                    {
                        using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                        {
                            NfSaidaDAO SaidaDAO = new NfSaidaDAO(vSqlConnection);
                            POJOS.NfSaida registroSaida = new POJOS.NfSaida();

                            registroSaida = SaidaDAO.LocalizarRegistro(ctl_nota_id.Text);
                            if (registroSaida == null)
                            {
                                MessageBox.Show("Id.: " + ctl_nota_id.Text + " inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        UteisForms.ArquivoLog(LogErros, "btnGerar_Click:" +  ex.Message);
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                #endregion
            }

            #region [Tarefa Agendada]

            if (TarefaAgendada == false)
            {
                // Interactive path. Nothing is deleted until the user answers Yes.
                if (MessageBox.Show("Confirma a operação? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The company id is captured here on the UI thread, before the worker and the
                    // validators read IdEmpresa.
                    IdEmpresa = UteisEmpresa.IdEmpresa;

                    // The timer starts refreshing the status bar, and the button is disabled so a
                    // second worker cannot be started. RunWorkerCompleted re-enables the button
                    // after success or error.
                    timer1.Enabled = true;
                    btnGerar.Enabled = false;
                    // Both values come from the server clock, so vTempo starts near zero until the
                    // worker refreshes vFim.
                    vInicio = UteisForms.HoraServidor();
                    vFim = UteisForms.HoraServidor();
                    vTempo = vFim - vInicio;

                    try
                    {
                        // For a period run, the period's stored lines are deleted before
                        // validation. A run stopped by validation problems therefore leaves the
                        // period without lines until it is run again.
                        if (ctl_nota_id.Text == "")
                        {
                            ApagaRegistro();
                        }

                        if (ctl_nota_id.Text == "")
                        {
                            // Validation runs only for period runs. Each problem found increments
                            // tErros and is written to LogErros.
                            ValidaSped();
                        }

                        // The worker starts only if no problem was counted; otherwise the user is
                        // told and LogErros is opened.
                        if (tErros == 0)
                        {
                            this.backgroundWorker1.RunWorkerAsync();
                        }
                        else
                        {
                            MessageBox.Show("Erros a serem corrigidos antes de gerar o Sped!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            UteisForms.AbreArquivoLog(LogErros);
                        }
                    }

                    catch (SqlException ex)
                    {
                        // Only SqlException reaches this catch, because ApagaRegistro and the
                        // validators handle their own exceptions.
                        MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else  // tarefa agendada
            {
                // Unattended path. It does the same setup as the interactive branch but has no
                // confirmation and no ValidaSped call, so tErros is never checked here.
                IdEmpresa = UteisEmpresa.IdEmpresa;

                timer1.Enabled = true;
                btnGerar.Enabled = false;
                vInicio = UteisForms.HoraServidor();
                vFim = UteisForms.HoraServidor();
                vTempo = vFim - vInicio;
                // The hidden 'Todas' radio is checked after TipoNota was already derived, so it
                // does not change the direction sent to the queries.
                ctl_nota_entrada_saida.Checked = true;

                try
                {
                    if (ctl_nota_id.Text == "")
                    {
                        // For a period run the old lines are deleted first, just as in the
                        // interactive branch.
                        ApagaRegistro();
                    }

                    // The worker starts whatever ApagaRegistro did, since that method reports its
                    // own errors and does not throw.
                    this.backgroundWorker1.RunWorkerAsync();
                }

                catch (SqlException ex)
                {
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            #endregion

        }

        /// <summary>
        /// Deletes every stored line of the company in the picked period, for the chosen kind and
        /// direction, through RegistroSpedDAO.ExcluirTodosRegistro. Errors are logged and shown but
        /// not rethrown, so the caller continues to validation or generation.
        /// </summary>
        private void ApagaRegistro()
        {
            string TipoNotaSped = "";

            try
            {
                using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                {
                    #region [Tipo Sped]

                    // The kind is derived again from the radios instead of from TipoSped. Both
                    // come from the same controls, so they agree.
                    if (ctl_sped_fiscal.Checked == true)
                    {
                        TipoNotaSped = "F";
                    }
                    if (ctl_sped_pis_cofins.Checked == true)
                    {
                        TipoNotaSped = "P";
                    }
                    #endregion

                    RegistroSpedDAO RegistroDAO = new RegistroSpedDAO(vSqlConnection);

                    // Dates are passed as picker text. IdEmpresa must already be set, otherwise -1
                    // is sent as the company.
                    RegistroDAO.ExcluirTodosRegistro(IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, TipoNotaSped, TipoNota);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErros, "ApagaRegistro:" + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Worker body. For a period run, it opens a dedicated connection, binds rmRegistroSpedDAO
        /// and a transaction to it, runs one generator and commits. For a note id run, it calls the
        /// UteisSped helpers without that transaction. Exceptions are shown and swallowed here, so
        /// RunWorkerCompleted normally reports success.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (ctl_sped_fiscal.Checked == true && ctl_nota_id.Text == "")
                {
                    // A new connection is opened for each run. conn_TRAN is assigned in the using
                    // header so that InsereRegistro can reach it through tran and
                    // rmRegistroSpedDAO.
                    conexaoSQL_TRAN = new ConexaoSql();

                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {

                        // Must be bound to conn_TRAN before the generator starts, because every
                        // stored line goes through this DAO.
                        rmRegistroSpedDAO = new RegistroSpedDAO(conn_TRAN);

                        // Every line inserted in this run shares one transaction opened with
                        // ReadUncommitted isolation.
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                        RegistroC100SpedFiscal();

                        // RegistroC100SpedFiscal catches its own exceptions, so Commit is still
                        // reached after a failure partway through. The commit keeps the lines
                        // inserted before that failure.
                        tran.Commit();
                    }
                }

                // Tested independently of the fiscal branch. The radios are exclusive, so at most
                // one of the two blocks runs.
                if (ctl_sped_pis_cofins.Checked == true && ctl_nota_id.Text == "")
                {
                    conexaoSQL_TRAN = new ConexaoSql();

                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {

                        rmRegistroSpedDAO = new RegistroSpedDAO(conn_TRAN);

                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                        // Same pattern as the fiscal block, with the Pis/Cofins generator inside
                        // the transaction.
                        RegistroC100SpedPisCofins();

                        tran.Commit();
                    }
                }



                // Single-note run. No transaction is opened here; each helper deletes the note's
                // lines and regenerates them through UteisSped.
                if (ctl_nota_id.Text != "")
                {
                    if (ctl_sped_fiscal.Checked == true)
                    {
                        GeraRegistroSpedFiscal();
                    }

                    if (ctl_sped_pis_cofins.Checked == true)
                    {
                        GeraRegistroSpedPisCofins();
                    }

                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Flags a pending cancellation so RunWorkerCompleted takes its cancelled branch. The
            // check happens only after all the work above has finished.
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Deletes the note's stored lines for the current direction and kind, then rebuilds its
        /// Pis/Cofins block through UteisSped.
        /// </summary>
        private void GeraRegistroSpedPisCofins()
        {
            ApagaRegistroSped();

            // Convert.ToInt32 throws on a non-numeric id. ApagaRegistroSped has already shown its
            // own error by then, and this exception goes to DoWork's catch.
            UteisSped.GeraBlocoC100SpedPisCofins(Convert.ToInt32(ctl_nota_id.Text), TipoNota);
        }
        /// <summary>
        /// Fiscal counterpart of GeraRegistroSpedPisCofins. The delete runs first, then UteisSped
        /// generates the fiscal block for the same id and direction.
        /// </summary>
        private void GeraRegistroSpedFiscal()
        {
            ApagaRegistroSped();

            UteisSped.GeraBlocoC100SpedFiscal(Convert.ToInt32(ctl_nota_id.Text), TipoNota);
        }
        /// <summary>
        /// Deletes the stored lines that match the note id, direction and Sped kind. A non-numeric
        /// id or a DAO error is shown and swallowed, so the caller still goes on to generation.
        /// </summary>
        private void ApagaRegistroSped()
        {
            try
            {
                using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                {
                    RegistroSpedDAO rmRegistroDAO = new RegistroSpedDAO(vSqlConnection);
                    POJOS.RegistroSped rmRegistroSped = new POJOS.RegistroSped();

                    // The id is parsed from the text box here; the record's other fields stay at
                    // their defaults.
                    rmRegistroSped.id_nota = Convert.ToInt32(ctl_nota_id.Text);
                    rmRegistroSped.tipo = TipoNota;
                    rmRegistroSped.tipo_sped = TipoSped;

                    rmRegistroDAO.ExcluirRegistro(rmRegistroSped);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Turns a date into compact text. It takes the first ten characters of the date's
        /// current-culture string and removes the slashes. Under a dd/MM/yyyy culture, 05/03/2021
        /// 14:00:00 gives '05032021'. A null date prints as an empty string, on which Substring
        /// throws, so callers must pass a value.
        /// </summary>
        private string FormataData(DateTime? Data)
        {
            string vData = Data.ToString().Substring(0, 10).Replace("/", "");
            return vData;
        }
        /// <summary>
        /// Rounds to two places with UteisForms.ArredonaDecimal and writes the result with a comma
        /// as the decimal separator. For example, 12.345 rounds to 12.35, and if the culture prints
        /// '12.35' the result is '12,35'. A culture that already prints a comma gives the same
        /// text.
        /// </summary>
        private string FormataValor(decimal Valor)
        {
            decimal vValor = UteisForms.ArredonaDecimal(Valor, 2);
            string vValor2 = vValor.ToString().Replace(".", ",");

            decimal vval = Convert.ToDecimal(vValor2);

            return vValor2;
        }


        #region [Sped Pis Cofins ]

        /// <summary>
        /// Pis/Cofins generator. For each C100 row of the period, direction and credit option, it
        /// writes one C100 line, then C170 lines per item for non-65 models or C175 lines for model
        /// 65. Status 101 notes get only their C100. One try wraps the whole loop, so the first
        /// exception logs the current Linha and ends all remaining notes.
        /// </summary>
        private void RegistroC100SpedPisCofins()
        {
            // Date stored with every line of the current note: the emission date when
            // tipo_operacao is '1', the exit date otherwise.
            DateTime? vData = null;

            string Linha = "";
            int IdNota = 0;
            string Tipo = "";
            // Note counter for the progress message, starting at 1 and counting status 101 notes
            // too.
            int Num = 1;

            try
            {
                using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                {
                    SpedFiscalDAO rmSpedFiscalDAO = new SpedFiscalDAO(vSqlConnection);
                    bool GerarNotasSemCredito = false;

                    // The checkbox state is read once and passed to the C100 query as a boolean.
                    if (ctl_gerar_notas_entrada_sem_credito.Checked == true)
                    {
                        GerarNotasSemCredito = true;
                    }

                    // Each row carries one note's header values and flags. nf_saida_id is the note
                    // id stored with all of that note's lines, whatever its direction.
                    foreach (POJOS.NfSaida rmC100 in rmSpedFiscalDAO.RegistroC100_PIS_COFINS(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text, TipoNota, GerarNotasSemCredito))
                    {
                        DateTime dtEmi1 = DateTime.Now;
                        // vFim takes the local time of day, and vTempo is recomputed for
                        // timer1_Tick at each note.
                        vFim = dtEmi1.TimeOfDay;
                        vTempo = vFim - vInicio;

                        if (rmC100.tipo_operacao == "1")
                            vData = rmC100.data_emissao;
                        else
                            vData = rmC100.data_saida;

                        Tipo = rmC100.Tipo;
                        IdNota = rmC100.nf_saida_id;

                        #region [Registro c100]

                        // ind_oper is '0' for an entry ('E') and '1' for any other Tipo, including
                        // an empty one.
                        string ind_oper = "";
                        if (rmC100.Tipo == "E")
                            ind_oper = "0";
                        else
                            ind_oper = "1";

                        // ind_emit is '0' for model 65, '0' for model 55 when ind_oper is '1', and
                        // the row's TipoEmitente in every other case. A model 55 entry, for
                        // example, takes TipoEmitente.
                        string ind_emit = "";
                        if (rmC100.modelo == "65")
                            ind_emit = "0";
                        else if (rmC100.modelo == "55" && ind_oper == "1")
                            ind_emit = "0";
                        else
                            ind_emit = rmC100.TipoEmitente.ToString();

                        // Fields are filled on this object and then joined into a text line. Only
                        // the text is stored, not the object.
                        RegistroC100 rmRegistroC100 = new RegistroC100();

                        rmRegistroC100.REG = "C100";
                        rmRegistroC100.IND_OPER = ind_oper;
                        rmRegistroC100.IND_EMIT = ind_emit;

                        #region [ 65 ]

                        // Model 65 notes carry no participant and blank ST, IPI and PIS/COFINS ST
                        // values. Other models get formatted ST and IPI values and a fixed '0,00'
                        // for both PIS/COFINS ST fields.
                        if (rmC100.modelo == "65")
                        {
                            rmRegistroC100.COD_PART = "";
                            rmRegistroC100.VL_BC_ICMS_ST = "";
                            rmRegistroC100.VL_ICMS_ST = "";
                            rmRegistroC100.VL_IPI = "";
                            rmRegistroC100.VL_PIS_ST = "";
                            rmRegistroC100.VL_COFINS_ST = "";
                        }
                        else
                        {
                            rmRegistroC100.COD_PART = rmC100.pessoa_id.ToString();
                            rmRegistroC100.VL_BC_ICMS_ST = FormataValor(rmC100.base_icms_st);
                            rmRegistroC100.VL_ICMS_ST = FormataValor(rmC100.valor_icms_st);
                            rmRegistroC100.VL_IPI = FormataValor(rmC100.valor_ipi);
                            rmRegistroC100.VL_PIS_ST = "0,00";
                            rmRegistroC100.VL_COFINS_ST = "0,00";
                        }

                        #endregion

                        // ********** [Verifica Notas canceladas] **********
                        if (rmC100.status_sefaz == 101)
                        {
                            // Status 101 notes are written with COD_SIT '02' plus model, series,
                            // number and key. Every date and value is left empty, and no item
                            // lines follow them.
                            t101++;

                            rmRegistroC100.COD_PART = "";
                            // COD_MOD is the raw model here, while the normal branch pads it to
                            // two digits.
                            rmRegistroC100.COD_MOD = rmC100.modelo;
                            rmRegistroC100.COD_SIT = "02";
                            rmRegistroC100.SER = rmC100.serie;
                            rmRegistroC100.NUM_DOC = rmC100.numero_nota.ToString();
                            rmRegistroC100.CHV_NFE = rmC100.chavenfe;
                            rmRegistroC100.DT_DOC = "";
                            rmRegistroC100.DT_E_S = "";
                            rmRegistroC100.VL_DOC = "";
                            rmRegistroC100.IND_PGTO = "";
                            rmRegistroC100.VL_DESC = "";
                            rmRegistroC100.VL_ABAT_NT = "";
                            rmRegistroC100.VL_MERC = "";
                            rmRegistroC100.IND_FRT = "";
                            rmRegistroC100.VL_FRT = "";
                            rmRegistroC100.VL_SEG = "";
                            rmRegistroC100.VL_OUT_DA = "";
                            rmRegistroC100.VL_BC_ICMS = "";
                            rmRegistroC100.VL_ICMS = "";
                            rmRegistroC100.VL_BC_ICMS_ST = "";
                            rmRegistroC100.VL_ICMS_ST = "";
                            rmRegistroC100.VL_IPI = "";
                            rmRegistroC100.VL_PIS = "";
                            rmRegistroC100.VL_COFINS = "";
                            rmRegistroC100.VL_PIS_ST = "";
                            rmRegistroC100.VL_COFINS_ST = "";

                            Linha = "";
                            // 29 fields, each followed by a pipe, with a leading pipe. Field order
                            // is the same as the normal branch, so both kinds of C100 share one
                            // layout.
                            Linha = "|" + rmRegistroC100.REG + "|" + rmRegistroC100.IND_OPER + "|" + rmRegistroC100.IND_EMIT + "|" + rmRegistroC100.COD_PART + "|" + rmRegistroC100.COD_MOD + "|"
                                        + rmRegistroC100.COD_SIT + "|" + rmRegistroC100.SER + "|" + rmRegistroC100.NUM_DOC + "|" + rmRegistroC100.CHV_NFE + "|" + rmRegistroC100.DT_DOC + "|"
                                        + rmRegistroC100.DT_E_S + "|" + rmRegistroC100.VL_DOC + "|" + rmRegistroC100.IND_PGTO + "|" + rmRegistroC100.VL_DESC + "|" + rmRegistroC100.VL_ABAT_NT + "|"
                                        + rmRegistroC100.VL_MERC + "|" + rmRegistroC100.IND_FRT + "|" + rmRegistroC100.VL_FRT + "|" + rmRegistroC100.VL_SEG + "|" + rmRegistroC100.VL_OUT_DA + "|"
                                        + rmRegistroC100.VL_BC_ICMS + "|" + rmRegistroC100.VL_ICMS + "|" + rmRegistroC100.VL_BC_ICMS_ST + "|" + rmRegistroC100.VL_ICMS_ST + "|"
                                        + rmRegistroC100.VL_IPI + "|" + rmRegistroC100.VL_PIS + "|" + rmRegistroC100.VL_COFINS + "|" + rmRegistroC100.VL_PIS_ST + "|" + rmRegistroC100.VL_COFINS_ST + "|";
                            // Stored under record 'C100' with the note's direction, id and vData.
                            InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C100");
                        }
                        else
                        {
                            // Normal note. The model is left-padded with zeros to two characters
                            // (e.g. '1' becomes '01'), COD_SIT is '00', and dates and values are
                            // formatted.
                            t100++;
                            rmRegistroC100.COD_MOD = rmC100.modelo.PadLeft(2, '0');
                            rmRegistroC100.COD_SIT = "00";
                            rmRegistroC100.SER = rmC100.serie;
                            rmRegistroC100.NUM_DOC = rmC100.numero_nota.ToString();
                            rmRegistroC100.CHV_NFE = rmC100.chavenfe;
                            rmRegistroC100.DT_DOC = FormataData(rmC100.data_emissao);

                            // For tipo_operacao '1', both arms print the emission date: if the
                            // dates differ, emission is used; if they match, exit equals emission.
                            // Emission 02/03 with exit 05/03 therefore gives DT_E_S from 02/03.
                            if (rmC100.tipo_operacao == "1")
                            {
                                if (rmC100.data_emissao != rmC100.data_saida)
                                {
                                    rmRegistroC100.DT_E_S = FormataData(rmC100.data_emissao);
                                }
                                else
                                {
                                    rmRegistroC100.DT_E_S = FormataData(rmC100.data_saida);
                                }
                            }
                            else
                            {
                                // Other operations print the exit date as DT_E_S. vData is
                                // reassigned to the exit date, the same value it received at the
                                // top of the loop.
                                rmRegistroC100.DT_E_S = FormataData(rmC100.data_saida);
                                rmRegistroC100.DT_DOC = FormataData(rmC100.data_emissao);
                                vData = rmC100.data_saida;
                            }

                            rmRegistroC100.VL_DOC = FormataValor(rmC100.valor_nf);
                            // In this generator the payment indicator is fixed at '0' and the
                            // abatement at '0,00'.
                            rmRegistroC100.IND_PGTO = "0";
                            rmRegistroC100.VL_DESC = FormataValor(rmC100.valor_desconto);
                            rmRegistroC100.VL_ABAT_NT = "0,00";
                            rmRegistroC100.VL_MERC = FormataValor(rmC100.valor_produtos);
                            rmRegistroC100.IND_FRT = rmC100.tipo_frete;
                            rmRegistroC100.VL_FRT = FormataValor(rmC100.valor_frete);
                            rmRegistroC100.VL_SEG = FormataValor(rmC100.valor_seguro);
                            rmRegistroC100.VL_OUT_DA = FormataValor(rmC100.valor_despesas);
                            rmRegistroC100.VL_BC_ICMS = FormataValor(rmC100.base_icms);
                            rmRegistroC100.VL_ICMS = FormataValor(rmC100.valor_icms);
                            rmRegistroC100.VL_PIS = FormataValor(rmC100.valor_pis);
                            rmRegistroC100.VL_COFINS = FormataValor(rmC100.valor_cofins);

                            Linha = "";
                            // Same 29-field layout as the status 101 line.
                            Linha = "|" + rmRegistroC100.REG + "|" + rmRegistroC100.IND_OPER + "|" + rmRegistroC100.IND_EMIT + "|" + rmRegistroC100.COD_PART + "|" + rmRegistroC100.COD_MOD + "|"
                                        + rmRegistroC100.COD_SIT + "|" + rmRegistroC100.SER + "|" + rmRegistroC100.NUM_DOC + "|" + rmRegistroC100.CHV_NFE + "|" + rmRegistroC100.DT_DOC + "|"
                                        + rmRegistroC100.DT_E_S + "|" + rmRegistroC100.VL_DOC + "|" + rmRegistroC100.IND_PGTO + "|" + rmRegistroC100.VL_DESC + "|" + rmRegistroC100.VL_ABAT_NT + "|"
                                        + rmRegistroC100.VL_MERC + "|" + rmRegistroC100.IND_FRT + "|" + rmRegistroC100.VL_FRT + "|" + rmRegistroC100.VL_SEG + "|" + rmRegistroC100.VL_OUT_DA + "|"
                                        + rmRegistroC100.VL_BC_ICMS + "|" + rmRegistroC100.VL_ICMS + "|" + rmRegistroC100.VL_BC_ICMS_ST + "|" + rmRegistroC100.VL_ICMS_ST + "|"
                                        + rmRegistroC100.VL_IPI + "|" + rmRegistroC100.VL_PIS + "|" + rmRegistroC100.VL_COFINS + "|" + rmRegistroC100.VL_PIS_ST + "|" + rmRegistroC100.VL_COFINS_ST + "|";
                            InsereRegistro(Linha, rmC100.Tipo, IdNota, vData, "C100");
                            #endregion

                            #region [Registro 170]

                            // Item lines are read for every non-65 model, on a second connection
                            // opened for each note. NUM_ITEM restarts at 1 for every note.
                            if (rmRegistroC100.COD_MOD != "65")
                            {
                                using (SqlConnection vSqlConnection2 = new ConexaoSql().Open())
                                {
                                    SpedFiscalDAO rmSpedFiscalDAO2 = new SpedFiscalDAO(vSqlConnection2);
                                    int cont = 0;
                                    foreach (POJOS.NfSaidaItens rmC170 in rmSpedFiscalDAO2.RegistroC170_PIS_COFINS(rmC100.tipo_operacao, IdNota))
                                    {
                                        cont++;

                                        RegistroC170 rmRegistroC170 = new RegistroC170();

                                        rmRegistroC170.REG = "C170";
                                        // The item number is the row's position in the query
                                        // result, so the third item gets '3'.
                                        rmRegistroC170.NUM_ITEM = cont.ToString();
                                        rmRegistroC170.COD_ITEM = rmC170.produto_id.ToString();
                                        rmRegistroC170.DESCR_COMPL = rmC170.NomeProduto;
                                        rmRegistroC170.QTD = FormataValor(rmC170.quantidade);
                                        rmRegistroC170.UNID = rmC170.Unidade;
                                        rmRegistroC170.VL_ITEM = FormataValor(rmC170.valor_total);

                                        rmRegistroC170.VL_DESC = FormataValor(rmC170.valor_desconto);
                                        rmRegistroC170.IND_MOV = "0";
                                        rmRegistroC170.CST_ICMS = rmC170.cod_cst_icms;
                                        rmRegistroC170.CFOP = rmC170.cfop;
                                        rmRegistroC170.COD_NAT = "";
                                        rmRegistroC170.VL_BC_ICMS = FormataValor(rmC170.base_calc_icms);
                                        rmRegistroC170.ALIQ_ICMS = FormataValor(rmC170.aliquota_icms_debito);
                                        rmRegistroC170.VL_ICMS = FormataValor(rmC170.valor_icms);
                                        // ICMS ST base, rate and value are fixed at '0,00'. IPI
                                        // keeps the item's value but writes its base and rate as
                                        // '0,00'.
                                        rmRegistroC170.VL_BC_ICMS_ST = "0,00";
                                        rmRegistroC170.ALIQ_ST = "0,00";
                                        rmRegistroC170.VL_ICMS_ST = "0,00";
                                        rmRegistroC170.IND_APUR = "0";
                                        rmRegistroC170.CST_IPI = "";
                                        rmRegistroC170.COD_ENQ = "";
                                        rmRegistroC170.VL_BC_IPI = "0,00";
                                        rmRegistroC170.ALIQ_IPI = "0,00";
                                        rmRegistroC170.VL_IPI = FormataValor(rmC170.valor_ipi);
                                        // PIS and COFINS share the item's single cst_pis_cofins
                                        // code. Each tax takes its own base, rate and value, and
                                        // the quantity-based fields stay empty.
                                        rmRegistroC170.CST_PIS = rmC170.cst_pis_cofins;
                                        rmRegistroC170.VL_BC_PIS = FormataValor(rmC170.base_pis);
                                        rmRegistroC170.ALIQ_PIS_PER = FormataValor(rmC170.aliquota_pis);
                                        rmRegistroC170.QUANT_BC_PIS = "";
                                        rmRegistroC170.ALIQ_PIS_REAL = "";
                                        rmRegistroC170.VL_PIS = FormataValor(rmC170.valor_pis);
                                        rmRegistroC170.CST_COFINS = rmC170.cst_pis_cofins;
                                        rmRegistroC170.VL_BC_COFINS = FormataValor(rmC170.base_cofins);
                                        rmRegistroC170.ALIQ_COFINS_PER = FormataValor(rmC170.aliquota_cofins);
                                        rmRegistroC170.QUANT_BC_COFINS = "";
                                        rmRegistroC170.ALIQ_COFINS_REAL = "";
                                        rmRegistroC170.VL_COFINS = FormataValor(rmC170.valor_cofins);
                                        // COD_CTA comes straight from the item row, with no
                                        // default when it is empty.
                                        rmRegistroC170.COD_CTA = rmC170.cod_cta;

                                        Linha = "";
                                        // 37 fields ending with COD_CTA. Unlike the fiscal C170,
                                        // this layout has no VL_ABAT_NT field.
                                        Linha = "|" + rmRegistroC170.REG + "|" + rmRegistroC170.NUM_ITEM + "|" + rmRegistroC170.COD_ITEM + "|" + rmRegistroC170.DESCR_COMPL
                                            + "|" + rmRegistroC170.QTD + "|" + rmRegistroC170.UNID + "|" + rmRegistroC170.VL_ITEM + "|" + rmRegistroC170.VL_DESC
                                            + "|" + rmRegistroC170.IND_MOV + "|" + rmRegistroC170.CST_ICMS + "|" + rmRegistroC170.CFOP + "|" + rmRegistroC170.COD_NAT
                                            + "|" + rmRegistroC170.VL_BC_ICMS + "|" + rmRegistroC170.ALIQ_ICMS + "|" + rmRegistroC170.VL_ICMS + "|" + rmRegistroC170.VL_BC_ICMS_ST + "|" + rmRegistroC170.ALIQ_ST
                                            + "|" + rmRegistroC170.VL_ICMS_ST + "|" + rmRegistroC170.IND_APUR
                                            + "|" + rmRegistroC170.CST_IPI + "|" + rmRegistroC170.COD_ENQ + "|" + rmRegistroC170.VL_BC_IPI
                                            + "|" + rmRegistroC170.ALIQ_IPI + "|" + rmRegistroC170.VL_IPI + "|" + rmRegistroC170.CST_PIS + "|" + rmRegistroC170.VL_BC_PIS
                                            + "|" + rmRegistroC170.ALIQ_PIS_PER + "|" + rmRegistroC170.QUANT_BC_PIS + "|" + rmRegistroC170.ALIQ_PIS_REAL + "|" + rmRegistroC170.VL_PIS
                                            + "|" + rmRegistroC170.CST_COFINS + "|" + rmRegistroC170.VL_BC_COFINS + "|" + rmRegistroC170.ALIQ_COFINS_PER + "|" + rmRegistroC170.QUANT_BC_COFINS
                                            + "|" + rmRegistroC170.ALIQ_COFINS_REAL + "|" + rmRegistroC170.VL_COFINS + "|" + rmRegistroC170.COD_CTA + "|";

                                        // Each item line is stored right after its note's C100,
                                        // inside the same transaction.
                                        InsereRegistro(Linha, rmC100.Tipo, IdNota, vData, "C170");

                                    }
                                }
                                #endregion
                            }

                            #region [Registro C175]

                            // Model 65 notes get C175 lines instead of item lines.
                            if (rmRegistroC100.COD_MOD == "65")
                            {
                                RegistroC175(IdNota, Tipo, vData);

                            }
                            #endregion

                        }

                        // The progress text changes only after the note and all its child lines
                        // are stored.
                        MensagemProcesando = "Processando... REGISTRO C100 " + Num;
                        Num++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Linha holds the last line built, which identifies the failing note or item in
                // the log.
                UteisForms.ArquivoLog(LogErros, "RegistroC100SpedPisCofins:" + Linha + " - " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Writes one C175 line per row returned for the note. The method has no try block, so an
        /// error goes up to RegistroC100SpedPisCofins and ends that whole run.
        /// </summary>
        private void RegistroC175(int IdNota, string Tipo, DateTime? Data)
        {
            string Linha = "";

            using (SqlConnection vSqlConnection = new ConexaoSql().Open())
            {
                SpedFiscalDAO rmDAO = new SpedFiscalDAO(vSqlConnection);
                // Rows come from RegistroC175(IdNota) on a connection opened for this note only.
                foreach (POJOS.NfSaidaItens rmC175 in rmDAO.RegistroC175(IdNota))
                {
                    RegistroC175 rmRegistroC175 = new RegistroC175();
                    rmRegistroC175.REG = "C175";
                    rmRegistroC175.CFOP = rmC175.cfop;
                    rmRegistroC175.VL_OPR = FormataValor(rmC175.valor_total);
                    rmRegistroC175.VL_DESC = FormataValor(rmC175.valor_desconto);
                    // One cst value fills both CST_PIS and CST_COFINS. The quantity-based fields
                    // and INFO_COMPL stay empty.
                    rmRegistroC175.CST_PIS = rmC175.cst;
                    rmRegistroC175.VL_BC_PIS = FormataValor(rmC175.base_pis);
                    rmRegistroC175.ALIQ_PIS = FormataValor(rmC175.aliquota_pis);
                    rmRegistroC175.QUANT_BC_PIS = "";
                    rmRegistroC175.ALIQ_PIS_QUANT = "";
                    rmRegistroC175.VL_PIS = FormataValor(rmC175.valor_pis);
                    rmRegistroC175.CST_COFINS = rmC175.cst;
                    rmRegistroC175.VL_BC_COFINS = FormataValor(rmC175.base_cofins);
                    rmRegistroC175.ALIQ_COFINS = FormataValor(rmC175.aliquota_cofins);
                    rmRegistroC175.QUANT_BC_COFINS = "";
                    rmRegistroC175.ALIQ_COFINS_QUANT = "";
                    rmRegistroC175.VL_COFINS = FormataValor(rmC175.valor_cofins);
                    rmRegistroC175.COD_CTA = rmC175.cod_cta;
                    rmRegistroC175.INFO_COMPL = "";

                    Linha = "";
                    // 18 fields from REG to INFO_COMPL, each followed by a pipe, with a leading
                    // pipe.
                    Linha = "|" + rmRegistroC175.REG + "|" + rmRegistroC175.CFOP + "|" + rmRegistroC175.VL_OPR
                                + "|" + rmRegistroC175.VL_DESC + "|" + rmRegistroC175.CST_PIS + "|" + rmRegistroC175.VL_BC_PIS + "|"
                                + rmRegistroC175.ALIQ_PIS + "|" + rmRegistroC175.QUANT_BC_PIS + "|" + rmRegistroC175.ALIQ_PIS_QUANT + "|" + rmRegistroC175.VL_PIS + "|"
                                + rmRegistroC175.CST_COFINS + "|" + rmRegistroC175.VL_BC_COFINS + "|" + rmRegistroC175.ALIQ_COFINS + "|" + rmRegistroC175.QUANT_BC_COFINS + "|"
                                + rmRegistroC175.ALIQ_COFINS_QUANT + "|" + rmRegistroC175.VL_COFINS + "|" + rmRegistroC175.COD_CTA + "|" + rmRegistroC175.INFO_COMPL + "|";
                    // Tipo and Data are the caller's direction and vData, so C175 lines carry the
                    // same direction and date as their C100.
                    InsereRegistro(Linha, Tipo, IdNota, Data, "C175");
                }
            }
        }

        #endregion

        #region [Sped Fiscal ]

        /// <summary>
        /// Sped Fiscal generator. For each C100 row it writes a C100 line, then picks child records
        /// by model and direction. Model 65 gets C190 and C191; model 55 exits get C190; model 01
        /// gets C170, C190 and C191; other notes get C140/C141 and C170 when IND_EMIT is '1', then
        /// C190. One try covers the whole loop.
        /// </summary>
        private void RegistroC100SpedFiscal()
        {
            // Base-reduction amount for the current C190 row, set back to zero for every row.
            decimal Bonificacao = 0;

            int IdNota = 0;
            string Linha = "";
            DateTime? vData = null;
            int Num = 1;

            try
            {
                using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                {
                    SpedFiscalDAO rmDAO = new SpedFiscalDAO(vSqlConnection);

                    // With Gerar Log checked, each step is written to LogReprocessaSped before and
                    // after it runs.
                    if (ctl_log_sped.Checked == true)
                    {
                        UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - foreach (NfSaida rmC100 in rmDAO.RegistroC100(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text, TipoNota))"); 
                    }

                    // Unlike the Pis/Cofins query, this one takes no credit option.
                    foreach (POJOS.NfSaida rmC100 in rmDAO.RegistroC100(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text, TipoNota))
                    {
                        DateTime dtEmi1 = DateTime.Now;
                        vFim = dtEmi1.TimeOfDay;
                        vTempo = vFim - vInicio;

                        if (rmC100.tipo_operacao == "1")
                            vData = rmC100.data_emissao;
                        else
                            vData = rmC100.data_saida;


                        // Linha is cleared at the start of each note, so a failure before any line
                        // is built logs an empty line instead of the previous note's.
                        Linha = "";
                        IdNota = rmC100.nf_saida_id;

                        #region [Registro c100]

                        string ind_oper = "";
                        if (rmC100.Tipo == "E")
                            ind_oper = "0";
                        else
                            ind_oper = "1";

                        // Same indicator rules as the Pis/Cofins generator; here TipoEmitente is
                        // already text and is used as is.
                        string ind_emit = "";
                        if (rmC100.modelo == "65")
                            ind_emit = "0";
                        else if (rmC100.modelo == "55" && ind_oper == "1")
                            ind_emit = "0";
                        else
                            ind_emit = rmC100.TipoEmitente;


                        RegistroC100 rmRegistroC100 = new RegistroC100();

                        rmRegistroC100.REG = "C100";
                        rmRegistroC100.IND_OPER = ind_oper;
                        rmRegistroC100.IND_EMIT = ind_emit;

                        #region [ 65 ]
                        // Model 65 has no participant code; other models use pessoa_id.
                        if (rmC100.modelo == "65")
                        {
                            rmRegistroC100.COD_PART = "";
                        }
                        else
                        {
                            rmRegistroC100.COD_PART = rmC100.pessoa_id.ToString();
                        }
                        #endregion

                        // ********** [Verifica Notas canceladas] **********
                        if (rmC100.status_sefaz == 101)
                        {
                            // Status 101 note: a C100 with COD_SIT '02' and empty values, followed
                            // by no child lines.
                            t101++;

                            rmRegistroC100.COD_PART = "";
                            rmRegistroC100.COD_MOD = rmC100.modelo;
                            rmRegistroC100.COD_SIT = "02";
                            rmRegistroC100.SER = rmC100.serie;
                            rmRegistroC100.NUM_DOC = rmC100.numero_nota.ToString();
                            rmRegistroC100.CHV_NFE = rmC100.chavenfe;
                            rmRegistroC100.DT_DOC = "";
                            rmRegistroC100.DT_E_S = "";
                            rmRegistroC100.VL_DOC = "";
                            rmRegistroC100.IND_PGTO = "";
                            rmRegistroC100.VL_DESC = "";
                            rmRegistroC100.VL_ABAT_NT = "";
                            rmRegistroC100.VL_MERC = "";
                            rmRegistroC100.IND_FRT = "";
                            rmRegistroC100.VL_FRT = "";
                            rmRegistroC100.VL_SEG = "";
                            rmRegistroC100.VL_OUT_DA = "";
                            rmRegistroC100.VL_BC_ICMS = "";
                            rmRegistroC100.VL_ICMS = "";
                            rmRegistroC100.VL_BC_ICMS_ST = "";
                            rmRegistroC100.VL_ICMS_ST = "";
                            rmRegistroC100.VL_IPI = "";
                            rmRegistroC100.VL_PIS = "";
                            rmRegistroC100.VL_COFINS = "";
                            rmRegistroC100.VL_PIS_ST = "";
                            rmRegistroC100.VL_COFINS_ST = "";

                            Linha = "";
                            Linha = "|" + rmRegistroC100.REG + "|" + rmRegistroC100.IND_OPER + "|" + rmRegistroC100.IND_EMIT + "|" + rmRegistroC100.COD_PART + "|" + rmRegistroC100.COD_MOD + "|"
                                        + rmRegistroC100.COD_SIT + "|" + rmRegistroC100.SER + "|" + rmRegistroC100.NUM_DOC + "|" + rmRegistroC100.CHV_NFE + "|" + rmRegistroC100.DT_DOC + "|"
                                        + rmRegistroC100.DT_E_S + "|" + rmRegistroC100.VL_DOC + "|" + rmRegistroC100.IND_PGTO + "|" + rmRegistroC100.VL_DESC + "|" + rmRegistroC100.VL_ABAT_NT + "|"
                                        + rmRegistroC100.VL_MERC + "|" + rmRegistroC100.IND_FRT + "|" + rmRegistroC100.VL_FRT + "|" + rmRegistroC100.VL_SEG + "|" + rmRegistroC100.VL_OUT_DA + "|"
                                        + rmRegistroC100.VL_BC_ICMS + "|" + rmRegistroC100.VL_ICMS + "|" + rmRegistroC100.VL_BC_ICMS_ST + "|" + rmRegistroC100.VL_ICMS_ST + "|"
                                        + rmRegistroC100.VL_IPI + "|" + rmRegistroC100.VL_PIS + "|" + rmRegistroC100.VL_COFINS + "|" + rmRegistroC100.VL_PIS_ST + "|" + rmRegistroC100.VL_COFINS_ST + "|";
                            IdNota = rmC100.nf_saida_id;
                            if (ctl_log_sped.Checked == true)
                            {
                                UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C100 - canceladas" + Linha);
                            }
                            InsereRegistro(Linha, rmC100.Tipo, IdNota, vData, "C100");
                            if (ctl_log_sped.Checked == true)
                            {
                                UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C100 - canceladas" + Linha);
                            }
                        }
                        else
                        {
                            // Normal note. COD_MOD keeps the raw model, without the padding used
                            // in the Pis/Cofins generator, and the later branches compare it with
                            // '65'.
                            rmRegistroC100.COD_MOD = rmC100.modelo;
                            // A nature name containing 'COMPLEMENTAR' gives COD_SIT '06',
                            // otherwise '00'. The match is case-sensitive, and the substitution
                            // flag below can still change the code to '08'.
                            if (rmC100.nome_natureza.Contains("COMPLEMENTAR"))
                            {
                                rmRegistroC100.COD_SIT = "06";
                            }
                            else
                            {
                                rmRegistroC100.COD_SIT = "00";
                            }

                            // The series is left-padded to three digits, so '1' becomes '001'.
                            rmRegistroC100.SER = rmC100.serie.PadLeft(3, '0');
                            rmRegistroC100.NUM_DOC = rmC100.numero_nota.ToString();
                            rmRegistroC100.CHV_NFE = rmC100.chavenfe;

                            rmRegistroC100.IND_FRT = rmC100.tipo_frete;

                            // Same date rule as the Pis/Cofins generator: for tipo_operacao '1',
                            // DT_E_S always ends up as the emission date.
                            if (rmC100.tipo_operacao == "1")
                            {
                                rmRegistroC100.DT_DOC = FormataData(rmC100.data_emissao);

                                if (rmC100.data_emissao != rmC100.data_saida)
                                {
                                    rmRegistroC100.DT_E_S = FormataData(rmC100.data_emissao);
                                }
                                else
                                {
                                    rmRegistroC100.DT_E_S = FormataData(rmC100.data_saida);
                                }

                            }
                            else
                            {
                                rmRegistroC100.DT_E_S = FormataData(rmC100.data_saida);
                                rmRegistroC100.DT_DOC = FormataData(rmC100.data_emissao);
                            }

                            #region [IND_PGTO]

                            // The payment indicator comes from UteisForms.IND_PGTO for the
                            // operation type and note id, instead of the fixed '0' used in the
                            // Pis/Cofins generator.
                            rmRegistroC100.IND_PGTO = UteisForms.IND_PGTO(rmC100.tipo_operacao, rmC100.nf_saida_id);

                            #endregion

                            #region [VL_BC_ICMS / VL_ICMS 70 / 20]
                            // When substituicao_documento_fiscal is 'S', the note gets COD_SIT
                            // '08' and only VL_DOC and VL_MERC are formatted. Every other value is
                            // a plain '0' instead of '0,00'.
                            if (rmC100.substituicao_documento_fiscal == "S")
                            {
                                rmRegistroC100.COD_SIT = "08";
                                rmRegistroC100.VL_DOC = FormataValor(rmC100.valor_nf);
                                rmRegistroC100.VL_DESC = "0";
                                rmRegistroC100.VL_ABAT_NT = "0";
                                rmRegistroC100.VL_MERC = FormataValor(rmC100.valor_produtos);
                                rmRegistroC100.VL_FRT = "0";
                                rmRegistroC100.VL_SEG = "0";
                                rmRegistroC100.VL_OUT_DA = "0";
                                rmRegistroC100.VL_BC_ICMS = "0";
                                rmRegistroC100.VL_ICMS = "0";
                                rmRegistroC100.VL_BC_ICMS_ST = "0";
                                rmRegistroC100.VL_ICMS_ST = "0";
                                rmRegistroC100.VL_IPI = "0";
                                rmRegistroC100.VL_PIS = "0";
                                rmRegistroC100.VL_COFINS = "0";
                                rmRegistroC100.VL_PIS_ST = "0";
                                rmRegistroC100.VL_COFINS_ST = "0";
                            }
                            else
                            {
                                // Regular note. Document value, discount, freight, insurance,
                                // other expenses and ICMS come from the row; IPI is fixed at
                                // '0,00' and the ICMS ST fields are left empty.
                                rmRegistroC100.VL_DOC = FormataValor(rmC100.valor_nf);
                                rmRegistroC100.VL_DESC = FormataValor(rmC100.valor_desconto);
                                rmRegistroC100.VL_ABAT_NT = "0,00";
                                decimal VL_MERC = 0;
                                decimal VL_ICMS_ST = 0;
                                decimal VL_FCP_ST = 0;

                                // For entries, VL_MERC adds IPI, FCP ST and, only when
                                // substituicao_tributacao_nao_incluso_nf is 'N', ICMS ST to the
                                // product value. Products 1000, IPI 50, ST 80 with flag 'N' and
                                // FCP ST 10 give 1140; with flag 'S' the ST is left out and the
                                // result is 1060. Exits use the product value alone.
                                if (rmC100.Tipo == "E")
                                {

                                    if (rmC100.substituicao_tributacao_nao_incluso_nf == "N")
                                    {
                                        VL_ICMS_ST = rmC100.valor_icms_st;
                                    }
                                    VL_FCP_ST = rmC100.valor_fcp_st;

                                    VL_MERC = rmC100.valor_produtos + rmC100.valor_ipi + VL_ICMS_ST + VL_FCP_ST;
                                }
                                else
                                {
                                    VL_MERC = rmC100.valor_produtos;
                                }

                                rmRegistroC100.VL_MERC = FormataValor(VL_MERC);
                                rmRegistroC100.VL_FRT = FormataValor(rmC100.valor_frete);
                                rmRegistroC100.VL_SEG = FormataValor(rmC100.valor_seguro);
                                rmRegistroC100.VL_OUT_DA = FormataValor(rmC100.valor_despesas);
                                rmRegistroC100.VL_BC_ICMS = FormataValor(rmC100.base_icms);
                                rmRegistroC100.VL_ICMS = FormataValor(rmC100.valor_icms);
                                rmRegistroC100.VL_IPI = "0,00";
                                rmRegistroC100.VL_BC_ICMS_ST = "";
                                rmRegistroC100.VL_ICMS_ST = "";

                            }
                            
                            // Runs after both branches above. Model 65 blanks IPI and the four
                            // PIS/COFINS fields; other models get '0,00' in the PIS/COFINS fields,
                            // replacing the plain '0' set by the substitution branch.
                            if (rmC100.modelo == "65")
                            {
                                rmRegistroC100.VL_IPI = "";
                                rmRegistroC100.VL_PIS = "";
                                rmRegistroC100.VL_COFINS = "";
                                rmRegistroC100.VL_PIS_ST = "";
                                rmRegistroC100.VL_COFINS_ST = "";
                            }
                            else
                            {
                                rmRegistroC100.VL_PIS = "0,00";
                                rmRegistroC100.VL_COFINS = "0,00";
                                rmRegistroC100.VL_PIS_ST = "0,00";
                                rmRegistroC100.VL_COFINS_ST = "0,00";
                            }
                            #endregion
                            IdNota = rmC100.nf_saida_id;
                            Linha = "";
                            // Same 29-field C100 layout as the status 101 line.
                            Linha = "|" + rmRegistroC100.REG + "|" + rmRegistroC100.IND_OPER + "|" + rmRegistroC100.IND_EMIT + "|" + rmRegistroC100.COD_PART + "|" + rmRegistroC100.COD_MOD + "|"
                                        + rmRegistroC100.COD_SIT + "|" + rmRegistroC100.SER + "|" + rmRegistroC100.NUM_DOC + "|" + rmRegistroC100.CHV_NFE + "|" + rmRegistroC100.DT_DOC + "|"
                                        + rmRegistroC100.DT_E_S + "|" + rmRegistroC100.VL_DOC + "|" + rmRegistroC100.IND_PGTO + "|" + rmRegistroC100.VL_DESC + "|" + rmRegistroC100.VL_ABAT_NT + "|"
                                        + rmRegistroC100.VL_MERC + "|" + rmRegistroC100.IND_FRT + "|" + rmRegistroC100.VL_FRT + "|" + rmRegistroC100.VL_SEG + "|" + rmRegistroC100.VL_OUT_DA + "|"
                                        + rmRegistroC100.VL_BC_ICMS + "|" + rmRegistroC100.VL_ICMS + "|" + rmRegistroC100.VL_BC_ICMS_ST + "|" + rmRegistroC100.VL_ICMS_ST + "|" 
                                        + rmRegistroC100.VL_IPI + "|" + rmRegistroC100.VL_PIS + "|" + rmRegistroC100.VL_COFINS + "|" + rmRegistroC100.VL_PIS_ST + "|" + rmRegistroC100.VL_COFINS_ST + "|";
                            if (ctl_log_sped.Checked == true)
                            {
                                UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C100 " + Linha);
                            }
                            // The C100 is stored before any child line, so its lines precede the
                            // C190, C170 and C14x lines of the same note.
                            InsereRegistro(Linha, rmC100.Tipo, IdNota, vData, "C100");
                            if (ctl_log_sped.Checked == true)
                            {
                                UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C100 " + Linha);
                            }

                            #endregion

                            // Child records depend on the model and, for model 55, on direction.
                            // COD_MOD holds the raw model here, so '65' must match exactly.
                            if (rmRegistroC100.COD_MOD == "65")
                            {
                                #region [Registro 190]
                                // C190 rows come from a separate connection, and the query also
                                // receives the company from UteisEmpresa.
                                using (SqlConnection vSqlConnection2 = new ConexaoSql().Open())
                                {
                                    SpedFiscalDAO rmSpedFiscalDAO2 = new SpedFiscalDAO(vSqlConnection2);

                                    foreach (POJOS.NfSaidaItens rmC190 in rmSpedFiscalDAO2.RegistroC190(rmC100.tipo_operacao, rmC100.nf_saida_id, UteisEmpresa.IdEmpresa ))
                                    {
                                        RegistroC190 rmRegistroC190 = new RegistroC190();

                                        rmRegistroC190.REG = "C190";
                                        rmRegistroC190.CST_ICMS = rmC190.cod_cst_icms;
                                        rmRegistroC190.CFOP = rmC190.cfop;
                                        rmRegistroC190.ALIQ_ICMS = FormataValor(rmC190.aliquota_icms_debito);
                                        rmRegistroC190.VL_OPR = FormataValor(rmC190.valor_total);
                                        rmRegistroC190.VL_BC_ICMS = FormataValor(rmC190.base_calc_icms);
                                        rmRegistroC190.VL_ICMS = FormataValor(rmC190.valor_icms);
                                        rmRegistroC190.VL_BC_ICMS_ST = "0,00";
                                        rmRegistroC190.VL_ICMS_ST = "0,00";

                                        // Reset for each row so one row's reduction is not carried
                                        // into the next.
                                        Bonificacao = 0;
                                        // For VL_RED_BC, the CST is trimmed and its characters at
                                        // positions 1 and 2 are compared with '20' and '70'. On a
                                        // match the reduction is total minus ICMS base: CST '020',
                                        // total 100 and base 60 give 40, written as '40,00'.
                                        if (rmC190.cod_cst_icms.Trim().Length > 1)
                                        {
                                            if ((rmC190.cod_cst_icms.Trim().Substring(1, 2) == "20") | (rmC190.cod_cst_icms.Trim().Substring(1, 2) == "70"))
                                            {
                                                Bonificacao = (rmC190.valor_total - rmC190.base_calc_icms);
                                            }
                                        }

                                        // For CFOPs 5929, 6929, 5922 and 6922, the base, ICMS, ST
                                        // fields and reduction are all zeroed; the rate is
                                        // formatted again and kept.
                                        if ((rmC190.cfop == "5929") || (rmC190.cfop == "6929") || (rmC190.cfop == "5922") || (rmC190.cfop == "6922"))
                                        {
                                            rmRegistroC190.ALIQ_ICMS = FormataValor(rmC190.aliquota_icms_debito);
                                            rmRegistroC190.VL_BC_ICMS = "0,00";
                                            rmRegistroC190.VL_ICMS = "0,00";
                                            rmRegistroC190.VL_BC_ICMS_ST = "0,00";
                                            rmRegistroC190.VL_ICMS_ST = "0,00";
                                            Bonificacao = 0;
                                        }

                                        // Formatted after the CFOP override, so a zeroed
                                        // Bonificacao is what reaches the line.
                                        rmRegistroC190.VL_RED_BC = FormataValor(Bonificacao);
                                        rmRegistroC190.VL_IPI = "0,00";
                                        rmRegistroC190.COD_OBS = "";

                                        Linha = "";
                                        // 12 fields from REG to COD_OBS.
                                        Linha = "|" + rmRegistroC190.REG + "|" + rmRegistroC190.CST_ICMS + "|" + rmRegistroC190.CFOP + "|" + rmRegistroC190.ALIQ_ICMS + "|"
                                                + rmRegistroC190.VL_OPR + "|" + rmRegistroC190.VL_BC_ICMS + "|" + rmRegistroC190.VL_ICMS + "|" + rmRegistroC190.VL_BC_ICMS_ST + "|"
                                                + rmRegistroC190.VL_ICMS_ST + "|" + rmRegistroC190.VL_RED_BC + "|" + rmRegistroC190.VL_IPI + "|" + rmRegistroC190.COD_OBS + "|";
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C190 (65) " + Linha);
                                        }
                                        // Stored under record 'C190' with the note's direction, id
                                        // and vData.
                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C190");
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C190 (65) " + Linha);
                                        }

                                        #region [Registro C191]
                                        // C191 lines are written only when the period starts on or
                                        // after 01.01.2020 and the company's state is not 'PI'.
                                        // The date literal is converted with Convert.ToDateTime,
                                        // which uses the current culture.
                                        if (Convert.ToDateTime(ctl_data_inicial.Text) >= Convert.ToDateTime("01.01.2020"))
                                        {
                                            if (UteisEmpresa.Estado != "PI")
                                            {
                                                using (SqlConnection vSqlConnection3 = new ConexaoSql().Open())
                                                {
                                                    SpedFiscalDAO rmSpedFiscalDAO3 = new SpedFiscalDAO(vSqlConnection3);

                                                    // Rows are filtered by the C190's CST, its rate and
                                                    // the note, so each C191 line follows the C190 it
                                                    // belongs to.
                                                    foreach (POJOS.NfSaidaItens rmC191 in rmSpedFiscalDAO3.RegistroC191(rmRegistroC190.CST_ICMS, rmC190.aliquota_icms_debito, rmC100.nf_saida_id))
                                                    {
                                                        RegistroC191 rmRegistroC191 = new RegistroC191();

                                                        rmRegistroC191.REG = "C191";
                                                        // VL_FCP_OP is valor_fcp times aliquota_FCP divided
                                                        // by 100, so 500 at 2 gives 10, written '10,00'. The
                                                        // ST and retained FCP fields are fixed at '0,00'.
                                                        decimal vl_fcp_op = rmC191.valor_fcp * rmC191.aliquota_FCP / 100;
                                                        rmRegistroC191.VL_FCP_OP = FormataValor(vl_fcp_op);
                                                        rmRegistroC191.VL_FCP_ST = "0,00";
                                                        rmRegistroC191.VL_FCP_RET = "0,00";

                                                        Linha = "";
                                                        // 4 fields from REG to VL_FCP_RET.
                                                        Linha = "|" + rmRegistroC191.REG + "|" + rmRegistroC191.VL_FCP_OP + "|" + rmRegistroC191.VL_FCP_ST + "|" + rmRegistroC191.VL_FCP_RET + "|";
                                                        if (ctl_log_sped.Checked == true)
                                                        {
                                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C190 (55) " + Linha);
                                                        }
                                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C191");
                                                        if (ctl_log_sped.Checked == true)
                                                        {
                                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C190 (55) " + Linha);
                                                        }
                                                    }
                                                }
                                            }


                                        }
                                        #endregion
                                    }
                                }
                                #endregion
                            }
                            else if ((rmC100.modelo == "55") && (ind_oper == "1"))
                            {
                                #region [Modelo 55 Saida]

                                // Model 55 exit: only C190 lines are written, with no item lines
                                // and no C191.
                                using (SqlConnection vSqlConnection2 = new ConexaoSql().Open())
                                {
                                    SpedFiscalDAO rmSpedFiscalDAO2 = new SpedFiscalDAO(vSqlConnection2);

                                    #region Registro190

                                    foreach (POJOS.NfSaidaItens rmC190 in rmSpedFiscalDAO2.RegistroC190(rmC100.tipo_operacao, rmC100.nf_saida_id, UteisEmpresa.IdEmpresa))
                                    {
                                        RegistroC190 rmRegistroC190 = new RegistroC190();

                                        rmRegistroC190.REG = "C190";
                                        rmRegistroC190.CST_ICMS = rmC190.cod_cst_icms;
                                        rmRegistroC190.CFOP = rmC190.cfop;
                                        rmRegistroC190.ALIQ_ICMS = FormataValor(rmC190.aliquota_icms_debito);
                                        rmRegistroC190.VL_OPR = FormataValor(rmC190.valor_total);
                                        rmRegistroC190.VL_BC_ICMS = FormataValor(rmC190.base_calc_icms);
                                        rmRegistroC190.VL_ICMS = FormataValor(rmC190.valor_icms);
                                        rmRegistroC190.VL_BC_ICMS_ST = "0,00";
                                        rmRegistroC190.VL_ICMS_ST = "0,00";

                                        // Same reduction rule as the model 65 block, using the raw
                                        // item total.
                                        Bonificacao = 0;
                                        if (rmC190.cod_cst_icms.Trim().Length > 1)
                                        {
                                            if ((rmC190.cod_cst_icms.Trim().Substring(1, 2) == "20") | (rmC190.cod_cst_icms.Trim().Substring(1, 2) == "70"))
                                            {
                                                Bonificacao = (rmC190.valor_total - rmC190.base_calc_icms);
                                            }
                                        }

                                        rmRegistroC190.VL_RED_BC = FormataValor(Bonificacao);

                                        rmRegistroC190.VL_IPI = "0,00";

                                        rmRegistroC190.COD_OBS = "";

                                        // Unlike the model 65 block, this override zeroes
                                        // VL_RED_BC, IPI, base and ICMS after the reduction has
                                        // already been formatted. The ST fields stay at the '0,00'
                                        // set above.
                                        if ((rmC190.cfop == "5929") || (rmC190.cfop == "6929") || (rmC190.cfop == "5922") || (rmC190.cfop == "6922"))
                                        {
                                            rmRegistroC190.VL_RED_BC = "0,00";
                                            rmRegistroC190.VL_IPI = "0,00";
                                            rmRegistroC190.VL_BC_ICMS = "0,00";
                                            rmRegistroC190.VL_ICMS = "0,00";
                                        }

                                        Linha = "";
                                        Linha = "|" + rmRegistroC190.REG + "|" + rmRegistroC190.CST_ICMS + "|" + rmRegistroC190.CFOP + "|" + rmRegistroC190.ALIQ_ICMS + "|"
                                                + rmRegistroC190.VL_OPR + "|" + rmRegistroC190.VL_BC_ICMS + "|" + rmRegistroC190.VL_ICMS + "|" + rmRegistroC190.VL_BC_ICMS_ST + "|"
                                                + rmRegistroC190.VL_ICMS_ST + "|" + rmRegistroC190.VL_RED_BC + "|" + rmRegistroC190.VL_IPI + "|" + rmRegistroC190.COD_OBS + "|";
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C190 (55) " + Linha);
                                        }
                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C190");
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C190 (55) " + Linha);
                                        }
                                    }
                                    #endregion
                                }
                                #endregion
                            }
                            else if (rmC100.modelo == "01")
                            {
                                #region [Modelo 01]

                                // Model 01: item lines numbered from 1, then C190 and C191 lines
                                // as in model 65, each group read on its own connection.
                                int cont = 0;

                                using (SqlConnection vSqlConnection4 = new ConexaoSql().Open())
                                {
                                    SpedFiscalDAO rmSpedFiscalDAO4 = new SpedFiscalDAO(vSqlConnection4);

                                    foreach (POJOS.NfSaidaItens rmC170 in rmSpedFiscalDAO4.RegistroC170(rmC100.tipo_operacao, rmC100.nf_saida_id))
                                    {
                                        cont++;
                                        RegistroC170 rmRegistroC170 = new RegistroC170();

                                        rmRegistroC170.REG = "C170";
                                        rmRegistroC170.NUM_ITEM = cont.ToString();
                                        rmRegistroC170.COD_ITEM = rmC170.produto_id.ToString();
                                        // The description is trimmed. The item's ICMS figures are
                                        // kept, while every IPI, PIS and COFINS value is written
                                        // as zero and their CSTs and COD_CTA stay empty.
                                        rmRegistroC170.DESCR_COMPL = rmC170.NomeProduto.Trim();
                                        rmRegistroC170.QTD = FormataValor(rmC170.quantidade);
                                        rmRegistroC170.UNID = rmC170.Unidade;
                                        rmRegistroC170.VL_ITEM = FormataValor(rmC170.valor_total);
                                        rmRegistroC170.VL_DESC = FormataValor(rmC170.valor_desconto);
                                        rmRegistroC170.IND_MOV = "0";
                                        rmRegistroC170.CST_ICMS = rmC170.cod_cst_icms;
                                        rmRegistroC170.CFOP = rmC170.cfop;
                                        rmRegistroC170.COD_NAT = "";
                                        rmRegistroC170.VL_BC_ICMS = FormataValor(rmC170.base_calc_icms);
                                        rmRegistroC170.ALIQ_ICMS = FormataValor(rmC170.aliquota_icms_debito);
                                        rmRegistroC170.VL_ICMS = FormataValor(rmC170.valor_icms);
                                        rmRegistroC170.VL_BC_ICMS_ST = "0,00";
                                        rmRegistroC170.ALIQ_ST = "0,00";
                                        rmRegistroC170.VL_ICMS_ST = "0,00";
                                        rmRegistroC170.IND_APUR = "0";
                                        rmRegistroC170.CST_IPI = "";
                                        rmRegistroC170.COD_ENQ = "";
                                        rmRegistroC170.VL_BC_IPI = "0,00";
                                        rmRegistroC170.ALIQ_IPI = "0,00";
                                        rmRegistroC170.VL_IPI = "0,00";
                                        rmRegistroC170.CST_PIS = "";
                                        rmRegistroC170.VL_BC_PIS = "0,00";
                                        rmRegistroC170.ALIQ_PIS_PER = "0";
                                        rmRegistroC170.QUANT_BC_PIS = "0,00";
                                        rmRegistroC170.ALIQ_PIS_REAL = "0,00";
                                        rmRegistroC170.VL_PIS = "0,00";
                                        rmRegistroC170.CST_COFINS = "";
                                        rmRegistroC170.VL_BC_COFINS = "0,00";
                                        rmRegistroC170.ALIQ_COFINS_PER = "0";
                                        rmRegistroC170.QUANT_BC_COFINS = "0,00";
                                        rmRegistroC170.ALIQ_COFINS_REAL = "0,00";
                                        rmRegistroC170.VL_COFINS = "0,00";
                                        rmRegistroC170.COD_CTA = "";
                                        rmRegistroC170.VL_ABAT_NT = "0,00";

                                        Linha = "";
                                        // The layout depends on the start date. From 01.01.2019
                                        // the line adds VL_ABAT_NT as a 38th field; earlier
                                        // periods get 37 fields ending with COD_CTA.
                                        if (Convert.ToDateTime(ctl_data_inicial.Text) >= Convert.ToDateTime("01.01.2019"))
                                        {
                                            Linha = "|" + rmRegistroC170.REG + "|" + rmRegistroC170.NUM_ITEM + "|" + rmRegistroC170.COD_ITEM + "|" + rmRegistroC170.DESCR_COMPL
                                                + "|" + rmRegistroC170.QTD + "|" + rmRegistroC170.UNID + "|" + rmRegistroC170.VL_ITEM + "|" + rmRegistroC170.VL_DESC
                                                + "|" + rmRegistroC170.IND_MOV + "|" + rmRegistroC170.CST_ICMS + "|" + rmRegistroC170.CFOP + "|" + rmRegistroC170.COD_NAT
                                                + "|" + rmRegistroC170.VL_BC_ICMS + "|" + rmRegistroC170.ALIQ_ICMS + "|" + rmRegistroC170.VL_ICMS + "|" + rmRegistroC170.VL_BC_ICMS_ST + "|" + rmRegistroC170.ALIQ_ST
                                                + "|" + rmRegistroC170.VL_ICMS_ST + "|" + rmRegistroC170.IND_APUR
                                                + "|" + rmRegistroC170.CST_IPI + "|" + rmRegistroC170.COD_ENQ + "|" + rmRegistroC170.VL_BC_IPI
                                                + "|" + rmRegistroC170.ALIQ_IPI + "|" + rmRegistroC170.VL_IPI + "|" + rmRegistroC170.CST_PIS + "|" + rmRegistroC170.VL_BC_PIS
                                                + "|" + rmRegistroC170.ALIQ_PIS_PER + "|" + rmRegistroC170.QUANT_BC_PIS + "|" + rmRegistroC170.ALIQ_PIS_REAL + "|" + rmRegistroC170.VL_PIS
                                                + "|" + rmRegistroC170.CST_COFINS + "|" + rmRegistroC170.VL_BC_COFINS + "|" + rmRegistroC170.ALIQ_COFINS_PER + "|" + rmRegistroC170.QUANT_BC_COFINS
                                                + "|" + rmRegistroC170.ALIQ_COFINS_REAL + "|" + rmRegistroC170.VL_COFINS + "|" + rmRegistroC170.COD_CTA + "|" + rmRegistroC170.VL_ABAT_NT + "|";
                                        }
                                        else
                                        {
                                            Linha = "|" + rmRegistroC170.REG + "|" + rmRegistroC170.NUM_ITEM + "|" + rmRegistroC170.COD_ITEM + "|" + rmRegistroC170.DESCR_COMPL
                                                + "|" + rmRegistroC170.QTD + "|" + rmRegistroC170.UNID + "|" + rmRegistroC170.VL_ITEM + "|" + rmRegistroC170.VL_DESC
                                                + "|" + rmRegistroC170.IND_MOV + "|" + rmRegistroC170.CST_ICMS + "|" + rmRegistroC170.CFOP + "|" + rmRegistroC170.COD_NAT
                                                + "|" + rmRegistroC170.VL_BC_ICMS + "|" + rmRegistroC170.ALIQ_ICMS + "|" + rmRegistroC170.VL_ICMS + "|" + rmRegistroC170.VL_BC_ICMS_ST + "|" + rmRegistroC170.ALIQ_ST
                                                + "|" + rmRegistroC170.VL_ICMS_ST + "|" + rmRegistroC170.IND_APUR
                                                + "|" + rmRegistroC170.CST_IPI + "|" + rmRegistroC170.COD_ENQ + "|" + rmRegistroC170.VL_BC_IPI
                                                + "|" + rmRegistroC170.ALIQ_IPI + "|" + rmRegistroC170.VL_IPI + "|" + rmRegistroC170.CST_PIS + "|" + rmRegistroC170.VL_BC_PIS
                                                + "|" + rmRegistroC170.ALIQ_PIS_PER + "|" + rmRegistroC170.QUANT_BC_PIS + "|" + rmRegistroC170.ALIQ_PIS_REAL + "|" + rmRegistroC170.VL_PIS
                                                + "|" + rmRegistroC170.CST_COFINS + "|" + rmRegistroC170.VL_BC_COFINS + "|" + rmRegistroC170.ALIQ_COFINS_PER + "|" + rmRegistroC170.QUANT_BC_COFINS + "|"
                                                + rmRegistroC170.ALIQ_COFINS_REAL + "|" + rmRegistroC170.VL_COFINS + "|" + rmRegistroC170.COD_CTA + "|";
                                        }

                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C170 (55) " + Linha);
                                        }
                                        // Item lines are stored under record 'C170' with the note
                                        // id, direction and vData.
                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C170");
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C170 (55) " + Linha);
                                        }
                                    }
                                }
                                // C190 lines follow all item lines of the note. They use the same
                                // rules and CFOP override as the model 55 exit block, plus C191
                                // lines.
                                using (SqlConnection vSqlConnection5 = new ConexaoSql().Open())
                                {
                                    SpedFiscalDAO rmSpedFiscalDAO5 = new SpedFiscalDAO(vSqlConnection5);

                                    #region Registro190

                                    foreach (POJOS.NfSaidaItens rmC190 in rmSpedFiscalDAO5.RegistroC190(rmC100.tipo_operacao, rmC100.nf_saida_id, UteisEmpresa.IdEmpresa))
                                    {
                                        RegistroC190 rmRegistroC190 = new RegistroC190();

                                        rmRegistroC190.REG = "C190";
                                        rmRegistroC190.CST_ICMS = rmC190.cod_cst_icms;
                                        rmRegistroC190.CFOP = rmC190.cfop;
                                        rmRegistroC190.ALIQ_ICMS = FormataValor(rmC190.aliquota_icms_debito);
                                        rmRegistroC190.VL_OPR = FormataValor(rmC190.valor_total);
                                        rmRegistroC190.VL_BC_ICMS = FormataValor(rmC190.base_calc_icms);
                                        rmRegistroC190.VL_ICMS = FormataValor(rmC190.valor_icms);
                                        rmRegistroC190.VL_BC_ICMS_ST = "0,00";
                                        rmRegistroC190.VL_ICMS_ST = "0,00";

                                        // Same reduction rule as the other C190 blocks, based on
                                        // the raw item total.
                                        Bonificacao = 0;
                                        if (rmC190.cod_cst_icms.Trim().Length > 1)
                                        {
                                            if ((rmC190.cod_cst_icms.Trim().Substring(1, 2) == "20") | (rmC190.cod_cst_icms.Trim().Substring(1, 2) == "70"))
                                            {
                                                Bonificacao = (rmC190.valor_total - rmC190.base_calc_icms);
                                            }
                                        }

                                        rmRegistroC190.VL_RED_BC = FormataValor(Bonificacao);

                                        rmRegistroC190.VL_IPI = "0,00";

                                        rmRegistroC190.COD_OBS = "";

                                        if ((rmC190.cfop == "5929") || (rmC190.cfop == "6929") || (rmC190.cfop == "5922") || (rmC190.cfop == "6922"))
                                        {
                                            rmRegistroC190.VL_RED_BC = "0,00";
                                            rmRegistroC190.VL_IPI = "0,00";
                                            rmRegistroC190.VL_BC_ICMS = "0,00";
                                            rmRegistroC190.VL_ICMS = "0,00";
                                        }

                                        Linha = "";
                                        Linha = "|" + rmRegistroC190.REG + "|" + rmRegistroC190.CST_ICMS + "|" + rmRegistroC190.CFOP + "|" + rmRegistroC190.ALIQ_ICMS + "|"
                                                + rmRegistroC190.VL_OPR + "|" + rmRegistroC190.VL_BC_ICMS + "|" + rmRegistroC190.VL_ICMS + "|" + rmRegistroC190.VL_BC_ICMS_ST + "|"
                                                + rmRegistroC190.VL_ICMS_ST + "|" + rmRegistroC190.VL_RED_BC + "|" + rmRegistroC190.VL_IPI + "|" + rmRegistroC190.COD_OBS + "|";

                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C190 (55) " + Linha);
                                        }
                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C190");
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C190 (55) " + Linha);
                                        }

                                        #region [Registro C191]
                                        // Same C191 condition as in the model 65 block: period
                                        // start from 01.01.2020 and state other than 'PI'.
                                        if (Convert.ToDateTime(ctl_data_inicial.Text) >= Convert.ToDateTime("01.01.2020"))
                                        {
                                            if (UteisEmpresa.Estado != "PI")
                                            {
                                                using (SqlConnection vSqlConnection3 = new ConexaoSql().Open())
                                                {
                                                    SpedFiscalDAO rmSpedFiscalDAO3 = new SpedFiscalDAO(vSqlConnection3);

                                                    foreach (POJOS.NfSaidaItens rmC191 in rmSpedFiscalDAO3.RegistroC191(rmRegistroC190.CST_ICMS, rmC190.aliquota_icms_debito, rmC100.nf_saida_id))
                                                    {
                                                        RegistroC191 rmRegistroC191 = new RegistroC191();

                                                        rmRegistroC191.REG = "C191";
                                                        // Same FCP formula as in the model 65 block: value
                                                        // times rate over 100.
                                                        decimal vl_fcp_op = rmC191.valor_fcp * rmC191.aliquota_FCP / 100;
                                                        rmRegistroC191.VL_FCP_OP = FormataValor(vl_fcp_op);
                                                        rmRegistroC191.VL_FCP_ST = "0,00";
                                                        rmRegistroC191.VL_FCP_RET = "0,00";

                                                        Linha = "";
                                                        Linha = "|" + rmRegistroC191.REG + "|" + rmRegistroC191.VL_FCP_OP + "|" + rmRegistroC191.VL_FCP_ST + "|" + rmRegistroC191.VL_FCP_RET + "|";
                                                        if (ctl_log_sped.Checked == true)
                                                        {
                                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C190 (55) " + Linha);
                                                        }
                                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C191");
                                                        if (ctl_log_sped.Checked == true)
                                                        {
                                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C190 (55) " + Linha);
                                                        }
                                                    }
                                                }
                                            }


                                        }
                                        #endregion
                                    }
                                    #endregion
                                }
                                #endregion
                            }
                            else
                            {
                                // Remaining models, including model 55 entries. Payment and item
                                // records are written only when IND_EMIT is '1'; C190 lines always
                                // follow.
                                int cont = 0;

                                if (rmRegistroC100.IND_EMIT == "1")
                                {
                                    #region [Registro C140 / C141]

                                    using (SqlConnection vSqlConnection222 = new ConexaoSql().Open())
                                    {
                                        SpedFiscalDAO rmDAO222 = new SpedFiscalDAO(vSqlConnection222);
                                        cont = 0;

                                        // One C140 line per row with Parcelas above zero; rows
                                        // without installments write nothing.
                                        foreach (POJOS.ContaPagarReceber rmContaPagar in rmDAO222.RegistroC140(rmC100.tipo_operacao, rmC100.nf_saida_id))
                                        {
                                            if (rmContaPagar.Parcelas > 0)
                                            {
                                                #region [ C140 ]
                                                RegistroC140 rmRegistroC140 = new RegistroC140();

                                                rmRegistroC140.REG = "C140";
                                                rmRegistroC140.IND_EMIT = "1";
                                                // The title type is fixed at '00' and the title
                                                // number is the note number; the installment count
                                                // and total come from the row.
                                                rmRegistroC140.IND_TIT = "00";
                                                rmRegistroC140.NUM_TIT = rmC100.numero_nota.ToString();
                                                rmRegistroC140.DESC_TIT = "";
                                                rmRegistroC140.QTD_PARC = rmContaPagar.Parcelas.ToString();
                                                rmRegistroC140.VL_TIT = FormataValor(rmContaPagar.valor);

                                                Linha = "";
                                                // 7 fields from REG to VL_TIT.
                                                Linha = "|" + rmRegistroC140.REG + "|" + rmRegistroC140.IND_EMIT + "|" + rmRegistroC140.IND_TIT + "|" + rmRegistroC140.NUM_TIT
                                                                + "|" + rmRegistroC140.DESC_TIT + "|" + rmRegistroC140.QTD_PARC + "|" + rmRegistroC140.VL_TIT + "|";
                                                InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C140");

                                                #endregion
                                            }
                                        }
                                    }
                                    using (SqlConnection vSqlConnection333 = new ConexaoSql().Open())
                                    {
                                        SpedFiscalDAO rmDAO333 = new SpedFiscalDAO(vSqlConnection333);
                                        cont = 0;

                                        // Installments with a value above zero become C141 lines,
                                        // numbered in the order of the kept rows. Values 100, 0
                                        // and 50 give parcels 1 and 2.
                                        foreach (POJOS.ContaPagarReceber rmContaPagar in rmDAO333.RegistroC141(rmC100.tipo_operacao, rmC100.nf_saida_id))
                                        {
                                            if (rmContaPagar.valor > 0)
                                            {
                                                #region [ C141 ]
                                                cont++;

                                                RegistroC141 rmRegistroC141 = new RegistroC141();

                                                rmRegistroC141.REG = "C141";
                                                rmRegistroC141.NUM_PARC = cont.ToString();
                                                rmRegistroC141.VL_PARC = FormataValor(rmContaPagar.valor);
                                                // The due date goes through FormataData, so every
                                                // kept row must have one.
                                                rmRegistroC141.DT_VCTO = FormataData(rmContaPagar.data_vencimento);

                                                Linha = "";
                                                // Field order is REG, NUM_PARC, DT_VCTO, VL_PARC.
                                                Linha = "|" + rmRegistroC141.REG + "|" + rmRegistroC141.NUM_PARC + "|" + rmRegistroC141.DT_VCTO +
                                                                "|" + rmRegistroC141.VL_PARC + "|";
                                                InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C141");

                                                #endregion
                                            }

                                        }
                                    }
                                    #endregion

                                    #region Registro170

                                    // Item numbering restarts at 1 after the C141 count.
                                    cont = 0;

                                    using (SqlConnection vSqlConnection4444 = new ConexaoSql().Open())
                                    {
                                        SpedFiscalDAO rmSpedFiscalDAO4 = new SpedFiscalDAO(vSqlConnection4444);

                                        foreach (POJOS.NfSaidaItens rmC170 in rmSpedFiscalDAO4.RegistroC170(rmC100.tipo_operacao, rmC100.nf_saida_id))
                                        {
                                            cont++;
                                            RegistroC170 rmRegistroC170 = new RegistroC170();

                                            rmRegistroC170.REG = "C170";
                                            rmRegistroC170.NUM_ITEM = cont.ToString();
                                            rmRegistroC170.COD_ITEM = rmC170.produto_id.ToString();
                                            rmRegistroC170.DESCR_COMPL = rmC170.NomeProduto.Trim();
                                            rmRegistroC170.QTD = FormataValor(rmC170.quantidade);
                                            rmRegistroC170.UNID = rmC170.Unidade;
                                            rmRegistroC170.VL_ITEM = FormataValor(rmC170.valor_total);
                                            rmRegistroC170.VL_DESC = FormataValor(rmC170.valor_desconto);

                                            rmRegistroC170.IND_MOV = "0";
                                            rmRegistroC170.CST_ICMS = rmC170.cod_cst_icms;
                                            rmRegistroC170.CFOP = rmC170.cfop;
                                            rmRegistroC170.COD_NAT = "";
                                            rmRegistroC170.VL_BC_ICMS = FormataValor(rmC170.base_calc_icms);
                                            rmRegistroC170.ALIQ_ICMS = FormataValor(rmC170.aliquota_icms_debito);
                                            rmRegistroC170.VL_ICMS = FormataValor(rmC170.valor_icms);
                                            rmRegistroC170.VL_BC_ICMS_ST = "0,00";
                                            rmRegistroC170.ALIQ_ST = "0,00";
                                            rmRegistroC170.VL_ICMS_ST = "0,00";
                                            rmRegistroC170.IND_APUR = "0";
                                            rmRegistroC170.CST_IPI = "";
                                            rmRegistroC170.COD_ENQ = "";
                                            rmRegistroC170.VL_BC_IPI = "0,00";
                                            rmRegistroC170.ALIQ_IPI = "0,00";
                                            rmRegistroC170.VL_IPI = "0,00";
                                            rmRegistroC170.CST_PIS = "";
                                            rmRegistroC170.VL_BC_PIS = "0,00";
                                            rmRegistroC170.ALIQ_PIS_PER = "0";
                                            rmRegistroC170.QUANT_BC_PIS = "0,00";
                                            rmRegistroC170.ALIQ_PIS_REAL = "0,00";
                                            rmRegistroC170.VL_PIS = "0,00";
                                            rmRegistroC170.CST_COFINS = "";
                                            rmRegistroC170.VL_BC_COFINS = "0,00";
                                            rmRegistroC170.ALIQ_COFINS_PER = "0";
                                            rmRegistroC170.QUANT_BC_COFINS = "0,00";
                                            rmRegistroC170.ALIQ_COFINS_REAL = "0,00";
                                            rmRegistroC170.VL_COFINS = "0,00";
                                            rmRegistroC170.COD_CTA = "";
                                            rmRegistroC170.VL_ABAT_NT = "0,00";

                                            Linha = "";

                                            // Same date-dependent layout as the model 01 items: 38
                                            // fields from 2019, 37 before.
                                            if (Convert.ToDateTime(ctl_data_inicial.Text) >= Convert.ToDateTime("01.01.2019"))
                                            {
                                                Linha = "|" + rmRegistroC170.REG + "|" + rmRegistroC170.NUM_ITEM + "|" + rmRegistroC170.COD_ITEM + "|" + rmRegistroC170.DESCR_COMPL
                                                + "|" + rmRegistroC170.QTD + "|" + rmRegistroC170.UNID + "|" + rmRegistroC170.VL_ITEM + "|" + rmRegistroC170.VL_DESC
                                                + "|" + rmRegistroC170.IND_MOV + "|" + rmRegistroC170.CST_ICMS + "|" + rmRegistroC170.CFOP + "|" + rmRegistroC170.COD_NAT
                                                + "|" + rmRegistroC170.VL_BC_ICMS + "|" + rmRegistroC170.ALIQ_ICMS + "|" + rmRegistroC170.VL_ICMS + "|" + rmRegistroC170.VL_BC_ICMS_ST + "|" + rmRegistroC170.ALIQ_ST
                                                + "|" + rmRegistroC170.VL_ICMS_ST + "|" + rmRegistroC170.IND_APUR
                                                + "|" + rmRegistroC170.CST_IPI + "|" + rmRegistroC170.COD_ENQ + "|" + rmRegistroC170.VL_BC_IPI
                                                + "|" + rmRegistroC170.ALIQ_IPI + "|" + rmRegistroC170.VL_IPI + "|" + rmRegistroC170.CST_PIS + "|" + rmRegistroC170.VL_BC_PIS

                                                + "|" + rmRegistroC170.ALIQ_PIS_PER + "|" + rmRegistroC170.QUANT_BC_PIS + "|" + rmRegistroC170.ALIQ_PIS_REAL + "|" + rmRegistroC170.VL_PIS
                                                + "|" + rmRegistroC170.CST_COFINS + "|" + rmRegistroC170.VL_BC_COFINS + "|" + rmRegistroC170.ALIQ_COFINS_PER + "|" + rmRegistroC170.QUANT_BC_COFINS + "|"
                                                + rmRegistroC170.ALIQ_COFINS_REAL + "|" + rmRegistroC170.VL_COFINS + "|" + rmRegistroC170.COD_CTA + "|" + rmRegistroC170.VL_ABAT_NT + "|";
                                            }
                                            else
                                            {
                                                Linha = "|" + rmRegistroC170.REG + "|" + rmRegistroC170.NUM_ITEM + "|" + rmRegistroC170.COD_ITEM + "|" + rmRegistroC170.DESCR_COMPL
                                                    + "|" + rmRegistroC170.QTD + "|" + rmRegistroC170.UNID + "|" + rmRegistroC170.VL_ITEM + "|" + rmRegistroC170.VL_DESC
                                                    + "|" + rmRegistroC170.IND_MOV + "|" + rmRegistroC170.CST_ICMS + "|" + rmRegistroC170.CFOP + "|" + rmRegistroC170.COD_NAT
                                                    + "|" + rmRegistroC170.VL_BC_ICMS + "|" + rmRegistroC170.ALIQ_ICMS + "|" + rmRegistroC170.VL_ICMS + "|" + rmRegistroC170.VL_BC_ICMS_ST + "|" + rmRegistroC170.ALIQ_ST
                                                    + "|" + rmRegistroC170.VL_ICMS_ST + "|" + rmRegistroC170.IND_APUR
                                                    + "|" + rmRegistroC170.CST_IPI + "|" + rmRegistroC170.COD_ENQ + "|" + rmRegistroC170.VL_BC_IPI
                                                    + "|" + rmRegistroC170.ALIQ_IPI + "|" + rmRegistroC170.VL_IPI + "|" + rmRegistroC170.CST_PIS + "|" + rmRegistroC170.VL_BC_PIS
                                                    + "|" + rmRegistroC170.ALIQ_PIS_PER + "|" + rmRegistroC170.QUANT_BC_PIS + "|" + rmRegistroC170.ALIQ_PIS_REAL + "|" + rmRegistroC170.VL_PIS
                                                    + "|" + rmRegistroC170.CST_COFINS + "|" + rmRegistroC170.VL_BC_COFINS + "|" + rmRegistroC170.ALIQ_COFINS_PER + "|" + rmRegistroC170.QUANT_BC_COFINS + "|"
                                                    + rmRegistroC170.ALIQ_COFINS_REAL + "|" + rmRegistroC170.VL_COFINS + "|" + rmRegistroC170.COD_CTA + "|";
                                            }

                                            if (ctl_log_sped.Checked == true)
                                            {
                                                UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C170 (55) " + Linha);
                                            }
                                            InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C170");
                                            if (ctl_log_sped.Checked == true)
                                            {
                                                UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C170 (55) " + Linha);
                                            }
                                        }
                                    }

                                    #endregion
                                }

                                #region Registro190

                                // C190 lines for the remaining models, written whether or not
                                // IND_EMIT is '1'. This block has no CFOP override and no C191.
                                using (SqlConnection vSqlConnection555 = new ConexaoSql().Open())
                                {
                                    SpedFiscalDAO rmSpedFiscalDAO5 = new SpedFiscalDAO(vSqlConnection555);

                                    foreach (POJOS.NfSaidaItens rmC190 in rmSpedFiscalDAO5.RegistroC190(rmC100.tipo_operacao, rmC100.nf_saida_id, UteisEmpresa.IdEmpresa))
                                    {
                                        RegistroC190 rmRegistroC190 = new RegistroC190();

                                        rmRegistroC190.REG = "C190";
                                        rmRegistroC190.CST_ICMS = rmC190.cod_cst_icms;
                                        rmRegistroC190.CFOP = rmC190.cfop;
                                        rmRegistroC190.ALIQ_ICMS = FormataValor(rmC190.aliquota_icms_debito);

                                        #region [Calcula VL_OPR]

                                        // VL_OPR starts from the item total and subtracts each
                                        // amount flagged on the note. Desonerated ICMS is
                                        // subtracted when descontar_icms_desonerado is 'S'; ICMS
                                        // ST, freight and expenses when their 'not included' flags
                                        // are 'S'. Total 1000 with desonerated 30 and ST 80
                                        // flagged, and freight 20 not flagged, gives 890.
                                        decimal VL_OPR_aux = rmC190.valor_total;

                                        if (rmC100.descontar_icms_desonerado == "S")
                                        {
                                            VL_OPR_aux = VL_OPR_aux - rmC190.valor_icms_desonerado;
                                        }

                                        if (rmC100.substituicao_tributacao_nao_incluso_nf == "S")
                                        {
                                            VL_OPR_aux = VL_OPR_aux - rmC190.valor_icms_st;
                                        }

                                        if (rmC100.frete_naoincluso_nf == "S")
                                        {
                                            VL_OPR_aux = VL_OPR_aux - rmC190.valor_frete;
                                        }

                                        if (rmC100.despesa_naoincluso_nf == "S")
                                        {
                                            VL_OPR_aux = VL_OPR_aux - rmC190.valor_despesas;
                                        }

                                        #endregion

                                        rmRegistroC190.VL_OPR = FormataValor(VL_OPR_aux);

                                        rmRegistroC190.VL_BC_ICMS = FormataValor(rmC190.base_calc_icms);
                                        rmRegistroC190.VL_ICMS = FormataValor(rmC190.valor_icms);
                                        rmRegistroC190.VL_BC_ICMS_ST = "0,00";
                                        rmRegistroC190.VL_ICMS_ST = "0,00";

                                        Bonificacao = 0;
                                        if (rmC190.cod_cst_icms.Trim().Length > 1)
                                        {
                                            if ((rmC190.cod_cst_icms.Trim().Substring(1, 2) == "20") | (rmC190.cod_cst_icms.Trim().Substring(1, 2) == "70"))
                                            {
                                                // Here the reduction uses the adjusted VL_OPR, not
                                                // the raw total, so 890 with base 600 gives 290.
                                                Bonificacao = (VL_OPR_aux - rmC190.base_calc_icms);
                                            }
                                        }

                                        rmRegistroC190.VL_RED_BC = FormataValor(Bonificacao);

                                        rmRegistroC190.VL_IPI = "0,00";

                                        rmRegistroC190.COD_OBS = "";

                                        Linha = "";
                                        Linha = "|" + rmRegistroC190.REG + "|" + rmRegistroC190.CST_ICMS + "|" + rmRegistroC190.CFOP + "|" + rmRegistroC190.ALIQ_ICMS + "|"
                                                + rmRegistroC190.VL_OPR + "|" + rmRegistroC190.VL_BC_ICMS + "|" + rmRegistroC190.VL_ICMS + "|" + rmRegistroC190.VL_BC_ICMS_ST + "|"
                                                + rmRegistroC190.VL_ICMS_ST + "|" + rmRegistroC190.VL_RED_BC + "|" + rmRegistroC190.VL_IPI + "|" + rmRegistroC190.COD_OBS + "|";
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  antes - InsereRegistro C190 (55--) " + Linha);
                                        }
                                        InsereRegistro(Linha, rmC100.Tipo, rmC100.nf_saida_id, vData, "C190");
                                        if (ctl_log_sped.Checked == true)
                                        {
                                            UteisForms.ArquivoLog(LogReprocessaSped, "RegistroC100SpedFiscal() -  depois - InsereRegistro C190 (55--) " + Linha);
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                        // The progress text names the count of C100 rows processed so far.
                        MensagemProcesando = "Processando... REGISTRO C100 " + Num;
                        Num++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The last line built is logged with the message to show where the run stopped.
                UteisForms.ArquivoLog(LogErros, "RegistroC100SpedFiscal:" + Linha + " - " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Stores one generated line through rmRegistroSpedDAO inside tran, with the company, note
        /// id, direction, record name, date and TipoSped. Both tran and the DAO must have been set
        /// up by DoWork. A failure is logged and rethrown, which ends the generator's loop at its
        /// own catch.
        /// </summary>
        private void InsereRegistro(string Linha, string Tipo, int IdNota, DateTime? Data, string Registro)
        {
            try
            {
                POJOS.RegistroSped rmRegistroSped = new POJOS.RegistroSped();
                // The company comes from UteisEmpresa, not from the IdEmpresa field.
                rmRegistroSped.empresa_id = UteisEmpresa.IdEmpresa;
                rmRegistroSped.id_nota = IdNota;
                rmRegistroSped.tipo = Tipo;
                rmRegistroSped.registro = Registro;
                rmRegistroSped.linha = Linha;
                rmRegistroSped.data = Data;
                rmRegistroSped.tipo_sped = TipoSped;

                rmRegistroSpedDAO.InserirRegistro(rmRegistroSped, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErros, "InsereRegistro:" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread at the timer's default interval, since the form sets none, and
        /// copies the worker's progress text and elapsed time to the status bar. The first eight
        /// characters of a TimeSpan string are hh:mm:ss, so '00:01:23.4567890' shows '00:01:23'.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
            MensagemHora.Text = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
        }

        /// <summary>
        /// Runs after DoWork ends and stops the timer in every branch. The button is re-enabled
        /// after an error or a success. A successful scheduled run disposes the form instead of
        /// showing a message.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // After cancellation the button stays disabled.
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else if (e.Error != null)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                btnGerar.Enabled = true;
            }
            else
            {
                btnGerar.Enabled = true;
                timer1.Enabled = false;

                if (TarefaAgendada == false)
                {
                    MessageBox.Show("Tarefa Concluida com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The hidden scheduled form is disposed once its run succeeds.
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears the note id so the next run covers the period.
        /// </summary>
        private void btnLimpaNota_Click(object sender, EventArgs e)
        {
            ctl_nota_id.Clear();
        }

        #region [ValidaSped()]

        /// <summary>
        /// Period-run validation. The account checks run only for Pis/Cofins and raise tErros; the
        /// unit check runs only when its box is checked, creates units and counts no errors.
        /// </summary>
        private void ValidaSped()
        {

            if (ctl_sped_pis_cofins.Checked == true)
            {
                ValidaContaContabil();
            }

            if (ctl_validar_unidade_medida.Checked == true)
            {
                ValidaUnidadeMedida();
            }

        }

        #endregion

        private void ValidaUnidadeMedida()
        {
            // Only the entry side is checked here.
            ValidaUnidadeMedidaEntrada();
        }
        /// <summary>
        /// For each row returned for the period, inserts a unidade_medida record with the row's id.
        /// The record is named ' CX C/ n UN', with entry factor n, exit factor 1 and symbols CX and
        /// UN. A package quantity of 12 gives ' CX C/ 12 UN' with factor 12. The first failure ends
        /// the loop and is logged and shown.
        /// </summary>
        private void ValidaUnidadeMedidaEntrada()
        {
            string NomeUnidMed = "";

            try
            {
                ConexaoSql SqlSystem = new ConexaoSql();
                using (SqlConnection vSqlConnection = SqlSystem.Open())
                {
                    NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(vSqlConnection);
                    foreach (POJOS.NfEntradaItens rmUnidadeM in rmDAO.ValidaUnidadeMedidaEntrada(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        NomeUnidMed = " CX C/ " + rmUnidadeM.quantidade_embalagem.ToString() + " UN";

                        // IDENTITY_INSERT in SQL Server applies to one session, so ON, INSERT and
                        // OFF are sent in one batch on one connection to write the explicit id.
                        string Comando = "SET IDENTITY_INSERT[dbo].[unidade_medida]  ON    INSERT unidade_medida " +
                                "(unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, operador,  sigla_entrada, sigla_saida, usuario_cadastro_id) " +
                                " VALUES(@unidade_medida_id, @nome_unidade_medida, @fator_conversao_entrada, 1 , '*',  " +
                                 "'CX',  'UN',  @usuario_cadastro_id )   SET IDENTITY_INSERT[dbo].[unidade_medida]    OFF  ";

                        // Each insert opens and closes its own connection.
                        using (SqlConnection vSqlConnectionCmd = new ConexaoSql().Open())
                        using (SqlCommand cmd = new SqlCommand(Comando, vSqlConnectionCmd))
                        {
                            // Values are sent as parameters. A duplicate id raises a SqlException,
                            // which the catch below logs, ending the loop.
                            cmd.Parameters.AddWithValue("@unidade_medida_id", rmUnidadeM.unidademedida_id);
                            cmd.Parameters.AddWithValue("@nome_unidade_medida", NomeUnidMed);
                            cmd.Parameters.AddWithValue("@fator_conversao_entrada", rmUnidadeM.quantidade_embalagem);
                            cmd.Parameters.AddWithValue("@usuario_cadastro_id", POJOS.ConfigRetaguarda.IdUsuario);
                            cmd.ExecuteNonQuery();
                        }

                    }
                }
                SqlSystem.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErros, "ValidaUnidadeMedidaEntrada:" + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Output-side counterpart. For the rows returned for the period, it inserts units named '
        /// UN C/ 1 UN' with both conversion factors at 1 and no symbols.
        /// </summary>
        private void ValidaUnidadeMedidaSaida()
        {
            string NomeUnidMed = "";

            try
            {
                ConexaoSql SqlSystem = new ConexaoSql();
                using (SqlConnection vSqlConnection = SqlSystem.Open())
                {
                    NfSaidaItensDAO rmDAO = new NfSaidaItensDAO(vSqlConnection);
                    foreach (POJOS.NfSaidaItens rmUnidadeM in rmDAO.ValidaUnidadeMedidaSaida(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        NomeUnidMed = " UN C/ 1 UN";

                        string Comando = "SET IDENTITY_INSERT[dbo].[unidade_medida]  ON    INSERT unidade_medida " +
                                "(unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, operador, usuario_cadastro_id) " +
                                " VALUES(@unidade_medida_id, @nome_unidade_medida , 1 , 1 , '*' , @usuario_cadastro_id  )"
                                 + "   SET IDENTITY_INSERT[dbo].[unidade_medida]    OFF  ";

                        using (SqlConnection vSqlConnectionCmd = new ConexaoSql().Open())
                        using (SqlCommand cmd = new SqlCommand(Comando, vSqlConnectionCmd))
                        {
                            cmd.Parameters.AddWithValue("@unidade_medida_id", rmUnidadeM.unidademedida_id);
                            cmd.Parameters.AddWithValue("@nome_unidade_medida", NomeUnidMed);
                            cmd.Parameters.AddWithValue("@usuario_cadastro_id", POJOS.ConfigRetaguarda.IdUsuario);
                            cmd.ExecuteNonQuery();
                        }

                    }
                }
                SqlSystem.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErros, "ValidaUnidadeMedidaSaida :" + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Counts two kinds of account problems into tErros and writes each one to LogErros. The
        /// first check covers CFOPs of the period's output items, the second covers CST PIS/COFINS
        /// codes. An exception is logged and shown, and counts made before it are kept.
        /// </summary>
        private void ValidaContaContabil()
        {
            try
            {
                DB.ConexaoSql SqlSystem = new DB.ConexaoSql();

                #region [Contas Contabeis Saida]

                using (SqlConnection vSqlConnection = SqlSystem.Open())
                {
                    NfSaidaItensDAO rmDAO = new NfSaidaItensDAO(vSqlConnection);
                    foreach (POJOS.NfSaidaItens rmContaContabil in rmDAO.ValidaContaContabil(IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        // Each returned row is a CFOP of the period without an associated account.
                        UteisForms.ArquivoLog(LogErros, "Nenhuma Conta Contábil associada ao  CFOP : " + rmContaContabil.cfop);
                        tErros++;
                    }
                }
                SqlSystem.Close();

                #endregion

                #region [CST Pis Cofins Estão com Conta Cpntabil Insexistentes]

                using (SqlConnection vSqlConnection = new ConexaoSql().Open())
                {
                    CstPisCofinsDAO rmDAO = new CstPisCofinsDAO(vSqlConnection);
                    // This query receives only 'S', with no company or dates.
                    foreach (POJOS.CstPisCofins rmContaContabilCst in rmDAO.ValidaContaContabil_CstPisCofins("S"))
                    {
                        // The log line says the M400/M800 records will not be generated; the count
                        // still blocks the run in btnGerar_Click.
                        UteisForms.ArquivoLog(LogErros, "Os Registros M400/M800 não serão gerados - Nenhuma Conta Contábil associada ao  CST PIS/COFINS : " + rmContaContabilCst.cod_cst);
                        tErros++;
                    }
                }
                SqlSystem.Close();

                #endregion
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErros, "ValidaContaContabil :" + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
