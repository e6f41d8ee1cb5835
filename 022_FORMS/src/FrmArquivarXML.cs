/*
 * Moves the stored XML of outgoing invoices between two databases. Archiving inserts each row the
 * DAO returns into the database opened after ConexaoSql.SetarConexao is set to "3", then calls
 * ArquivarXml on the "1" database with flag "S" and "x" in both XML fields; unarchiving sends the
 * XML back with flag "N". btnGerar_Click validates the period and starts backgroundWorker1, whose
 * DoWork picks ArquivarXML or VoltarArquivadoXML from voltar_xml; both loop over rows calling
 * TabNFSaidaXml, which calls ArquivoXML_bancoPadrao. The connections, DAOs and transactions those
 * helpers use are static fields opened by the loop, so the helpers only work inside it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using DAO;
using POJOS;
using UTEIS;
using DB;
using System.ServiceModel;

namespace FORMS
{
    public partial class FrmArquivarXML : Form
    {
        public FrmArquivarXML()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scheduled-run constructor: fills both dates, sets TarefaAgendada so the confirmation and
        /// success dialogs are skipped, and starts the run from inside the constructor, before
        /// Load; backgroundWorker1_RunWorkerCompleted then disposes the form.
        /// </summary>
        public FrmArquivarXML(string _DataInicial, string _DataFinal)
        {
            InitializeComponent();
            ctl_data_inicial.Text = _DataInicial;
            ctl_data_final.Text = _DataFinal;
            TarefaAgendada = true;
            this.Hide();
            btnGerar_Click(null, null);
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            tErros = 0;

            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final não é válida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            TimeSpan qtdDias;

            var diaAtual = UteisForms.DataServidor();

            // Days since the final date, measured against the server date rather than the local
            // clock; a final date 50 days back gives about 50, which stops an archive run below.
            qtdDias = diaAtual.Subtract(System.Convert.ToDateTime(ctl_data_final.Text));
            
            // Only archiving enforces the 60-day minimum; unarchiving, with voltar_xml set by
            // button1_Click, runs for any period. A scheduled run returns silently instead of
            // showing the dialog.
            if (voltar_xml==false)
            {
                if (qtdDias.TotalDays<60)
                {
                    if (!TarefaAgendada)
                    {
                         MessageBox.Show("Período inferior a 60 dias !\nQte Dias:" + qtdDias.TotalDays, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return;
                }

            }

            
            if (!TarefaAgendada)
            {
                // Interactive runs need confirmation; answering No leaves the form unchanged.
                if (MessageBox.Show("Confirma a operação? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    IdEmpresa = UteisEmpresa.IdEmpresa;
                    // timer1 starts refreshing the status bar, and btnGerar stays disabled until
                    // backgroundWorker1_RunWorkerCompleted re-enables it.
                    timer1.Enabled = true;
                    btnGerar.Enabled = false;

                    // vInicio and vFim are read back to back, so vTempo is the gap between two
                    // server-time reads, which timer1_Tick then displays.
                    this.vInicio = UteisForms.HoraServidor();

                    this.vFim = UteisForms.HoraServidor();
                    this.vTempo = this.vFim - this.vInicio;
                    try
                    {
                        if (tErros == 0)
                        {
                            // RunWorkerAsync returns at once; the work continues in
                            // backgroundWorker1_DoWork on a worker thread.
                            backgroundWorker1.RunWorkerAsync();
                        }
                        else
                        {
                            MessageBox.Show("Erros a serem corrigidos antes de gerar o Sped!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            UteisForms.AbreArquivoLog(this.LogErros);
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            else
            {
                IdEmpresa = UteisEmpresa.IdEmpresa;
                timer1.Enabled = true;
                btnGerar.Enabled = false;

                this.vInicio = UteisForms.HoraServidor();

                this.vFim = UteisForms.HoraServidor();
                this.vTempo = this.vFim - this.vInicio;
                try
                {
                    if (tErros == 0)
                    {
                        backgroundWorker1.RunWorkerAsync();
                    }
                    else
                    {
                        MessageBox.Show("Erros a serem corrigidos antes de gerar o Sped!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        UteisForms.AbreArquivoLog(this.LogErros);
                    }
                }
                catch (SqlException ex)
                {
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Exceptions thrown by the two passes are caught here, so they never reach
        /// RunWorkerCompleted as e.Error. The cancellation flag is checked only after the pass has
        /// finished.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (voltar_xml == false)
                {
                    ArquivarXML();
                    
                }
                else
                {
                    VoltarArquivadoXML();
                    
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Unarchiving pass with the same structure as ArquivarXML; voltar_xml, true here, is
        /// passed to the DAO queries and read by TabNFSaidaXml and ArquivoXML_bancoPadrao.
        /// </summary>
        private bool VoltarArquivadoXML()
        {
            bool retorno = true;
            int Tabela = 0;

            ConexaoSql conexaoSQLLocal2 = null;
            try
            {
                // Setting "3" precedes the connection that holds tran and rmNfSaidaXmlDAO; both
                // are static so TabNFSaidaXml can insert under this transaction.
                ConexaoSql.SetarConexao = "3";
                conexaoSQLServer = new ConexaoSql();

                using (connServer = conexaoSQLServer.Open())
                {

                    rmNfSaidaXmlDAO = new NfSaidaXmlDAO(connServer);
                    tran = connServer.BeginTransaction();

                    // Setting "1" precedes the connection holding tran_local, which
                    // ArquivoXML_bancoPadrao uses through rmNfSaidaXmlDAO2.
                    ConexaoSql.SetarConexao = "1";
                    conexaoSQLLocal = new ConexaoSql();
                    using (connLocal = conexaoSQLLocal.Open())
                    {
                        rmNfSaidaXmlDAO2 = new NfSaidaXmlDAO(connLocal);
                        tran_local = connLocal.BeginTransaction();
                       
                        int contNfSaida = 0;
                        Tabela++;

                        // A third connection, opened while the setting is still "1", supplies the
                        // rows to process; the updates go through tran_local instead.
                        conexaoSQLLocal2 = new ConexaoSql();
                        using (SqlConnection conApoio = conexaoSQLLocal2.Open())
                        {

                            NfSaidaXmlDAO rmNfSaidaXmlApoioDAO = new NfSaidaXmlDAO(conApoio);
                            // Interactive runs read the chosen period and stop at the first row
                            // TabNFSaidaXml rejects, which rolls back both transactions below.
                            if (!TarefaAgendada)
                            {

                                foreach (NfSaidaXml nfSaidaXml in rmNfSaidaXmlApoioDAO.TodosRegistros_ArquivarXML(UteisEmpresa.IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, voltar_xml))
                                {
                                    int nf_saida_id = nfSaidaXml.nf_saida_id;

                                    if (TabNFSaidaXml(nfSaidaXml) == false)
                                    {
                                        retorno = false;
                                        break;
                                    }
                                    // Read by timer1_Tick on the UI thread; contNfSaida counts
                                    // rows already handled, so the first message shows Reg.: 0.
                                    MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + contNfSaida.ToString();
                                    contNfSaida++;
                                }
                            }
                            else
                            {
                                // Scheduled runs use only the final date with the _top query and
                                // skip rejected rows, so retorno stays true and whatever succeeded
                                // is committed.
                                foreach (NfSaidaXml nfSaidaXml in rmNfSaidaXmlApoioDAO.TodosRegistros_ArquivarXML_top(UteisEmpresa.IdEmpresa, ctl_data_final.Text, voltar_xml))
                                {
                                    int nf_saida_id = nfSaidaXml.nf_saida_id;

                                    if (TabNFSaidaXml(nfSaidaXml) == true)
                                    {
                                        MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + contNfSaida.ToString();
                                        contNfSaida++;

                                    }
                                }
                            }
                        }
                        // Both outcomes follow retorno; tran_local is settled before its
                        // connection's using block ends, and tran afterwards.
                        if (retorno == true)
                        {
                            tran_local.Commit();
                        }
                        else
                        {
                            tran_local.Rollback();
                        }
                    }

                    if (retorno == true)
                    {
                        tran.Commit();
                    }
                    else
                    {
                        tran.Rollback();
                    }
                    conexaoSQLLocal2.Close();
                }
                conexaoSQLServer.Close();

            }
            catch (Exception ex)
            {
                // On failure the setting goes back to "1", as every helper here does, and the
                // error is logged rather than rethrown.
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLogErros("UteisNFCe", "Arquivar XML", ex.Message.ToString());
                conexaoSQLServer.Close();
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. Both non-cancelled paths reset voltar_xml so
        /// the next click archives again; a scheduled run disposes the form instead of showing the
        /// success dialog.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else
            {
                if (e.Error != null)
                {
                    timer1.Enabled = false;
                    MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                    btnGerar.Enabled = true;
                    voltar_xml = false;
                }
                else
                {
                    voltar_xml = false;
                    btnGerar.Enabled = true;
                    timer1.Enabled = false;
                    if (!TarefaAgendada)
                    {
                        MessageBox.Show("Tarefa Concluida com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        this.Dispose();
                    }

                }
            }
        }

        /// <summary>
        /// Copies the worker's progress text to the status bar; the first eight characters of
        /// vTempo's string are its hh:mm:ss part, e.g. 00:00:00.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
            MensagemHora.Text = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
        }

        /// <summary>
        /// Archiving pass, run by DoWork when voltar_xml is false; it reads the date boxes and the
        /// static connection fields directly.
        /// </summary>
        public bool ArquivarXML()
        {
            bool retorno = true;
            int Tabela = 0;

            ConexaoSql conexaoSQLLocal2 = null;
            try
            {
                ConexaoSql.SetarConexao = "3";
                conexaoSQLServer = new ConexaoSql();

                using (connServer = conexaoSQLServer.Open())
                {

                    rmNfSaidaXmlDAO = new NfSaidaXmlDAO(connServer);
                    tran = connServer.BeginTransaction();

                    ConexaoSql.SetarConexao = "1";
                    conexaoSQLLocal = new ConexaoSql();
                    using (connLocal = conexaoSQLLocal.Open())
                    {
                        rmNfSaidaXmlDAO2 = new NfSaidaXmlDAO(connLocal);
                        tran_local = connLocal.BeginTransaction();

                        int contNfSaida = 0;
                        Tabela++;

                        conexaoSQLLocal2 = new ConexaoSql();
                        using (SqlConnection conApoio = conexaoSQLLocal2.Open())
                        {

                            NfSaidaXmlDAO rmNfSaidaXmlApoioDAO = new NfSaidaXmlDAO(conApoio);
                            if (!TarefaAgendada)
                            {

                                foreach (NfSaidaXml nfSaidaXml in rmNfSaidaXmlApoioDAO.TodosRegistros_ArquivarXML(UteisEmpresa.IdEmpresa, ctl_data_inicial.Text, ctl_data_final.Text, voltar_xml))
                                {
                                    int nf_saida_id = nfSaidaXml.nf_saida_id;

                                    // When archiving, a row already present in the "3" database
                                    // makes TabNFSaidaXml return false, so in an interactive run
                                    // the whole pass is undone.
                                    if (TabNFSaidaXml(nfSaidaXml) == false)
                                    {
                                        retorno = false;
                                        break;
                                    }
                                    MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + contNfSaida.ToString();
                                    contNfSaida++;
                                }
                            }
                            else
                            {
                                foreach (NfSaidaXml nfSaidaXml in rmNfSaidaXmlApoioDAO.TodosRegistros_ArquivarXML_top(UteisEmpresa.IdEmpresa, ctl_data_final.Text, voltar_xml))
                                {
                                    int nf_saida_id = nfSaidaXml.nf_saida_id;

                                    if (TabNFSaidaXml(nfSaidaXml) == true)
                                    {
                                        MensagemProcesando = "Tabela:" + Tabela.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + contNfSaida.ToString();
                                        contNfSaida++;

                                    }
                                }
                            }
                        }
                        // A rollback of tran_local also undoes the local updates of rows handled
                        // before the rejected one.
                        if (retorno == true)
                        {
                            tran_local.Commit();
                        }
                        else
                        {
                            tran_local.Rollback();
                        }
                    }

                    if (retorno == true)
                    {
                        tran.Commit();
                    }
                    else
                    {
                        tran.Rollback();
                    }
                    conexaoSQLLocal2.Close();
                }
                conexaoSQLServer.Close();

            }
            catch (Exception ex)
            {
                ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLogErros("UteisNFCe", "Arquivar XML", ex.Message.ToString());
                conexaoSQLServer.Close();
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Decides per row. It opens its own connection with setting "3" and looks the invoice up
        /// by nf_saida_id. If it is absent, the row is inserted through rmNfSaidaXmlDAO under tran
        /// and the local row is archived; if present, only an unarchive run proceeds, passing the
        /// stored copy so its XML is restored. Every other case returns false, and the setting is
        /// put back to "1" on every path.
        /// </summary>
        private bool TabNFSaidaXml(POJOS.NfSaidaXml obj) 
        {
            bool retorno = false;
            try
            {
                if (obj != null)
                {
                    NfSaidaXml fob = null;
                    ConexaoSql.SetarConexao = "3";
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        fob = new NfSaidaXmlDAO(conn).LocalizarRegistro(obj.nf_saida_id);

                        if (fob == null)
                        {
                            // The insert comes before the local update, so the "3" database holds
                            // the XML before the local row receives the "x" placeholders.
                            rmNfSaidaXmlDAO.InserirRegistro(obj, tran);
                            retorno = true;
                            ArquivoXML_bancoPadrao(obj);
                        }
                        else
                        {
                            if (voltar_xml == true)
                            {
                                ArquivoXML_bancoPadrao(fob);
                                retorno = true;
                            }
                        }
                    }
                        
                }
                ConexaoSql.SetarConexao = "1";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("UteisNFCe", "EnviarCaixaMovimento", ex.Message.ToString());
                ConexaoSql.SetarConexao = "1";
                return retorno;
            }

            return retorno;

        }

        /// <summary>
        /// Updates the local row through rmNfSaidaXmlDAO2 within tran_local. Archiving sends "S"
        /// with "x" for both XML fields; unarchiving sends "N" with the XML read from the "3"
        /// database. Returns false after logging any exception.
        /// </summary>
        private bool ArquivoXML_bancoPadrao(NfSaidaXml obj)
        {
            try
            {
                if (obj != null)
                {
                    ConexaoSql.SetarConexao = "1";

                    string arquivar = "S";
                    string xml_retorno = "x";
                    string xml_cancelamento = "x";
                    if (voltar_xml == true)
                    {
                        arquivar = "N";
                        xml_retorno = obj.xml_retorno;
                        xml_cancelamento = obj.xml_cancelamento;
                    }


                    rmNfSaidaXmlDAO2.ArquivarXml(obj.nf_saida_id, tran_local, xml_retorno, xml_cancelamento, arquivar);

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("UteisNFCe", "ArquivoXML_bancoPadrao", ex.Message.ToString());
                ConexaoSql.SetarConexao = "1";
                return false;
            }
            return true;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Scheduled runs keep the form minimized and out of the taskbar. Interactive ones reset to
        /// archive mode and prefill the final date 60 days before the server date, so the default
        /// passes the 60-day check.
        /// </summary>
        private void FrmArquivarXML_Load(object sender, EventArgs e)
        {
            if (TarefaAgendada)
            {
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
            else
            {
                this.voltar_xml = false;
                ctl_data_final.Text = System.Convert.ToString(UteisForms.DataServidor().AddDays(-60));
            }
        }

        /// <summary>
        /// Sets voltar_xml and reuses the archive click path, which then skips the 60-day check and
        /// makes DoWork call VoltarArquivadoXML.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.voltar_xml = true;
            btnGerar_Click(null, null);
        }
    }
}
