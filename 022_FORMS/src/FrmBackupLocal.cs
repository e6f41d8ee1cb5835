/*
 * Runs a SQL Server database backup behind a modal progress window. On load the form starts a
 * BackgroundWorker and a UI timer. The worker reads the backup configuration, and GeraBackup then
 * writes a full SMO backup into a weekday folder under the main path and under each extra path set
 * for that backup id. Each file is checked with RESTORE VERIFYONLY, a failed backup or failed
 * check sends an email notice, and the last-backup time is recorded. SMO progress events store a
 * percentage in a shared field, which the timer passes to ReportProgress to move the bar; at the
 * end the form exits the application or disposes itself.
 */
using BLL;
using POJOS;
using UTEIS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;
using System.IO;
using System.Data.SqlTypes;
using System.Configuration;
using EnviarEmail.Models;
using FORMS;
using System.Threading;
using System.Net.Mail;
using DB;
using DAO;


namespace FORMS
{
    public partial class FrmBackupLocal : Form
    {
        /// <summary>
        /// Holds the worker's DoWorkEventArgs so that BackupDatabase, deeper in the same call
        /// chain, can set Cancel on failure. It is only meaningful while DoWork is running.
        /// </summary>
        DoWorkEventArgs Evento;
        public CancellationTokenSource UploadCancellationTokenSource;

        /// <summary>
        /// Appended to the body of every failure email.
        /// </summary>
        private string nomeArquivoUltimoBackup = "";
        /// <summary>
        /// Error text from the latest failed BackupDatabase call. It is reset to empty on success
        /// and sent as the failure email's message.
        /// </summary>
        private string mensagemErroBackup = "";
        /// <summary>
        /// Main backup root taken from the configuration. ApagarBackup reads this field;
        /// GeraBackup's per-location loop declares a local with the same name that hides it.
        /// </summary>
        string CaminhoBackupLocal = "";
        /// <summary>
        /// Set by BackupDatabase and read by GeraBackup right after each call, to choose between
        /// verifying the file and reporting the error.
        /// </summary>
        bool backupRealizado = false;
        /// <summary>
        /// Shared between the worker thread, where the SMO events and DoWork write it, and the UI
        /// timer, which forwards it to ReportProgress.
        /// </summary>
        private int progresso = 0;
        /// <summary>
        /// Set by BackupDatabase for the backup in progress, together with nome_banco.
        /// ProgressChanged uses both to build the status text.
        /// </summary>
        string caminhoBackupMensagem = "";
        string nome_banco = "";
        /// <summary>
        /// Rebuilt on each progress report; GeraBackup also sets it after each extra location.
        /// </summary>
        string Mensagem = "";
        /// <summary>
        /// Static, so the path is computed once, when the type is first used. With a dd/MM/yyyy
        /// date text, the first ten characters are the date, and removing the slashes leaves eight
        /// digits, giving one log file per day under log_dia.
        /// </summary>
        private static string LogBackup = Application.StartupPath + "\\log_dia\\" + @"LogBackup-" + UteisForms.DataServidor().ToString().Substring(0, 10).ToString().Replace("/", "") + ".txt";
        /// <summary>
        /// Built the same way as LogBackup, so both names point to the same daily file. Different
        /// methods write through one or the other.
        /// </summary>
        private static string ArquivoMensagem = Application.StartupPath + "\\log_dia\\" +"LogBackup-" + UteisForms.DataServidor().ToString().Substring(0, 10).ToString().Replace("/", "") + ".txt";

        public FrmBackupLocal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the backup configuration record. When one exists, it stores the server path and
        /// starts the backup with the record's id and compression flag; a null record does nothing.
        /// Runs on the worker thread, and any exception ends in a message box instead of reaching
        /// RunWorkerCompleted as an error.
        /// </summary>
        private void CarregaConfigBackup()
        {
            ConfigBackupBll obj = new ConfigBackupBll();
            try
            {
                ConfigBackup Backup = new ConfigBackup();
                Backup = obj.LocalizarRegistro();

                if (Backup != null)
                {
                    // Only "S" turns compression on in BackupDatabase.
                    string Compressao = Backup.compressao_dados;
                    // Must be set before GeraBackup runs, since that method checks it for empty
                    // and passes it to folder creation, pruning and the backup.
                    this.CaminhoBackupLocal = Backup.caminho_servidor;
                    GeraBackup(Backup.config_backup_id, Compressao);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Worker-thread entry point. All the backup work runs synchronously inside
        /// CarregaConfigBackup.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stored before any work, so BackupDatabase can mark the run as cancelled when SMO
            // fails. That sends RunWorkerCompleted to its Cancelled branch and skips the success
            // message.
            Evento = e;
            CarregaConfigBackup();
            // Puts the bar at 100 for any last timer tick, whatever the outcome.
            progresso = 100;
            // Checked only after the work has finished, so a cancel request does not interrupt a
            // backup in progress.
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. Each branch stops the timer so that no more
        /// ReportProgress calls are made. It then exits the whole application when backupOrigem is
        /// "SAIR", or disposes only this form otherwise. An exception escaping DoWork shows an
        /// error, a cancelled run shows nothing, and every other run shows the success message. A
        /// failed verification only sends an email, so it also ends in the success branch.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                timer1.Enabled = false;
                MessageBox.Show("Ocorreu um erro durante o Backup\n" + e.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (ConfigRetaguarda.backupOrigem == "SAIR")
                {
                    Application.Exit();
                    System.Diagnostics.Process.GetCurrentProcess().Close();
                    return;
                }
                else
                {
                    this.Dispose();
                }
            }
            else if (e.Cancelled)
            {
                timer1.Enabled = false;

                if (ConfigRetaguarda.backupOrigem == "SAIR")
                {
                    Application.Exit();
                    System.Diagnostics.Process.GetCurrentProcess().Close();
                    return;
                }
                else
                {
                    this.Dispose();
                }
            }
            else
            {
                timer1.Enabled = false;
                MessageBox.Show("O Backup foi realizado com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (ConfigRetaguarda.backupOrigem == "SAIR")
                {
                    Application.Exit();
                    System.Diagnostics.Process.GetCurrentProcess().Close();
                    return;
                }
                else
                {
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once per timer tick. The value comes from progresso, so the bar
        /// moves in whatever steps SMO reports. Invoke is called from the owning thread here, so it
        /// runs the update directly.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The ProgressBar's default range of 0 to 100 matches SMO percentages and the 100 set
            // at completion.
            this.progressBar1.Value = e.ProgressPercentage;
            Mensagem = "Realizando Backup do Banco de Dados " + nome_banco + " em " + caminhoBackupMensagem;

            lblStatusMensagem.Invoke(new Action(() => { lblStatusMensagem.Text = Mensagem; }));
        }

        /// <summary>
        /// Starts the timer before the worker, so progress reports begin as soon as the backup
        /// does.
        /// </summary>
        private void FrmBackup_Load(object sender, EventArgs e)
        {
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.timer1.Enabled = true;
            this.backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Pushes the latest progresso into the worker's progress event. ReportProgress works only
        /// because WorkerReportsProgress is true.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.backgroundWorker1.ReportProgress(progresso);
        }
        //Método BackupDatabase
        public string BackupDatabase(string databaseName, string CaminhoBack, string Compressao)
        {
            // Builds the day's target file and runs a full SMO backup into it, blocking the worker
            // thread until SQL Server finishes. Returns the file path on success and an empty
            // string on failure. It also reports through backupRealizado, mensagemErroBackup and
            // Evento.Cancel, which GeraBackup and RunWorkerCompleted read.
            string caminhoCompleto = "";
            // One folder per weekday keeps a rolling week of files. The folders are created by
            // UteisForms.CriarPastasBackup before this method runs.
            string Segunda = CaminhoBack + "\\BACKUP\\SEGUNDA";
            string Terca = CaminhoBack + "\\BACKUP\\TERCA";
            string Quarta = CaminhoBack + "\\BACKUP\\QUARTA";
            string Quinta = CaminhoBack + "\\BACKUP\\QUINTA";
            string Sexta = CaminhoBack + "\\BACKUP\\SEXTA";
            string Sabado = CaminhoBack + "\\BACKUP\\SABADO";
            string Domingo = CaminhoBack + "\\BACKUP\\DOMINGO";
            string CaminhoBackupTemp = CaminhoBack + "\\BACKUP\\TEMP";
            // Assumes the date text starts as dd/MM/yyyy. Characters 0-1 are the day, 3-4 the
            // month and 6-9 the year, giving eight digits in ddMMyyyy order for the file name.
            string Dia = UteisForms.DataServidor().ToString().Substring(0, 2)
                     + UteisForms.DataServidor().ToString().Substring(3, 2)
                     + UteisForms.DataServidor().ToString().Substring(6, 4);
            DateTime data = UteisForms.DataServidor();
            string Caminho = "";

            // Each DayOfWeek value maps to exactly one folder, so Caminho always gets set.
            if (data.DayOfWeek == DayOfWeek.Sunday)
            {
                Caminho = Domingo;
            }
            else if (data.DayOfWeek == DayOfWeek.Monday)
            {
                Caminho = Segunda;
            }
            else if (data.DayOfWeek == DayOfWeek.Tuesday)
            {
                Caminho = Terca;
            }
            else if (data.DayOfWeek == DayOfWeek.Wednesday)
            {
                Caminho = Quarta;
            }
            else if (data.DayOfWeek == DayOfWeek.Thursday)
            {
                Caminho = Quinta;
            }
            else if (data.DayOfWeek == DayOfWeek.Friday)
            {
                Caminho = Sexta;
            }
            else if (data.DayOfWeek == DayOfWeek.Saturday)
            {
                Caminho = Sabado;
            }

            // Example: database X on a Monday with root R gives R\BACKUP\SEGUNDA\X_ddMMyyyy.bak. A
            // second run on the same day targets the same file.
            string backupFile = Caminho + "\\" + databaseName + "_" + Dia + ".bak";

            nome_banco = databaseName;
            caminhoBackupMensagem = backupFile;

            try
            {
                Server smoServer = GetServer();

                Backup smoBackup = new Backup();
                smoBackup.Action = BackupActionType.Database;
                smoBackup.Database = databaseName;
                smoBackup.Devices.Add(new BackupDeviceItem(backupFile, DeviceType.File));
                // Initialize overwrites the backup sets already in the file, so a rerun on the
                // same day replaces the earlier backup instead of appending to it.
                smoBackup.Initialize = true;
                // Writes checksums into the backup, which the later RESTORE VERIFYONLY check can
                // test. ContinueAfterError lets the backup carry on past checksum errors.
                smoBackup.Checksum = true;
                smoBackup.ContinueAfterError = true;
                smoBackup.Incremental = false;

                if (Compressao == "S")
                {
                    smoBackup.CompressionOption = BackupCompressionOptions.On;
                }
                
                smoBackup.LogTruncation = BackupTruncateLogType.Truncate;

                // Both handlers are raised on this worker thread during SqlBackup and only write
                // progresso, which the UI timer reads later.
                smoBackup.PercentComplete += new PercentCompleteEventHandler(backup_PercentComplete);
                smoBackup.Complete += new ServerMessageEventHandler(backup_Complete);

                // Blocks until the backup ends. An SMO failure surfaces as an exception whose
                // inner exception carries the SQL Server message.
                smoBackup.SqlBackup(smoServer);
                caminhoCompleto = backupFile;
                backupRealizado = true;
                mensagemErroBackup = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                backupRealizado = false;
                mensagemErroBackup = ex.InnerException.Message;

                // Marks the worker run as cancelled, so the completion handler does not report
                // success.
                Evento.Cancel = true;
            }

            return caminhoCompleto;
        }

        #region SERVIDORES SMO
        /// <summary>
        /// Builds an SMO Server from the connection string named "a". The server comes from its
        /// "Data Source=" entry and the login from its "User ID=" entry. Entries are matched by an
        /// exact, case-sensitive prefix at the start of each ';'-separated piece, so a key with a
        /// leading space or other spelling is not found and stays empty.
        /// </summary>
        private static Server GetServer()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["a"].ConnectionString;

            string DataSource = "";
            string UserID = "";

            foreach (string conn in connectionString.Split(';').ToList())
            {
                if (conn.Length >= 12 && conn.Substring(0, 12) == "Data Source=")
                {
                    DataSource = conn.Replace("Data Source=", "");
                }
                if (conn.Length >= 8 && conn.Substring(0, 8) == "User ID=")
                {
                    UserID = conn.Replace("User ID=", "");
                    // Stops at User ID, so a Data Source placed after it is never read.
                    break;
                }
            }

            ServerConnection sqlCon = new ServerConnection(DataSource, UserID, "SENHA_SERVIDOR_SQL");
            Server smoServer = new Server(sqlCon);

            return smoServer;
        }
        #endregion


        /// <summary>
        /// Prunes today's weekday folder under CaminhoBackupLocal before a new backup is written
        /// there. Files are sorted oldest first by creation time. While more than LimiteArquivos
        /// remain, each file created over two days before the server time is deleted. Example: with
        /// four files, three of them over two days old, the two oldest go, the count reaches 2 and
        /// the third stays. Folder and delete errors are shown and logged, and GeraBackup goes on
        /// with the backup.
        /// </summary>
        public void ApagarBackup()
        {
            string CaminhoBack = "";
            CaminhoBack = CaminhoBackupLocal;

            int LimiteArquivos = 2;

            try
            {
                string Segunda = CaminhoBack + "\\BACKUP\\SEGUNDA";
                string Terca = CaminhoBack + "\\BACKUP\\TERCA";
                string Quarta = CaminhoBack + "\\BACKUP\\QUARTA";
                string Quinta = CaminhoBack + "\\BACKUP\\QUINTA";
                string Sexta = CaminhoBack + "\\BACKUP\\SEXTA";
                string Sabado = CaminhoBack + "\\BACKUP\\SABADO";
                string Domingo = CaminhoBack + "\\BACKUP\\DOMINGO";
                string CaminhoBackupTemp = CaminhoBack + "\\BACKUP\\TEMP";
                DateTime data = UteisForms.DataServidor();
                string Caminho = "";
                if (data.DayOfWeek == DayOfWeek.Sunday)
                {
                    Caminho = Domingo;
                }
                else if (data.DayOfWeek == DayOfWeek.Monday)
                {
                    Caminho = Segunda;
                }
                else if (data.DayOfWeek == DayOfWeek.Tuesday)
                {
                    Caminho = Terca;
                }
                else if (data.DayOfWeek == DayOfWeek.Wednesday)
                {
                    Caminho = Quarta;
                }
                else if (data.DayOfWeek == DayOfWeek.Thursday)
                {
                    Caminho = Quinta;
                }
                else if (data.DayOfWeek == DayOfWeek.Friday)
                {
                    Caminho = Sexta;
                }
                else if (data.DayOfWeek == DayOfWeek.Saturday)
                {
                    Caminho = Sabado;
                }
                // Tests the configured root rather than Caminho; an empty root leaves the folder
                // untouched.
                if (CaminhoBackupLocal != "")
                {
                    // A missing weekday folder throws here, and the catch below handles it.
                    FileInfo[] arquivos = new DirectoryInfo(Caminho)
                        .GetFiles("*.*")
                        .OrderBy(f => f.CreationTime).ToArray();
                    int qteArquivos = arquivos.Length;

                    UteisForms.ArquivoLog(ArquivoMensagem, string.Format("[FrmBackup] - ApagaBackup() - LimiteArquivos = {0} - Qte Total = {1}", LimiteArquivos, qteArquivos));

                    if (qteArquivos > LimiteArquivos)
                    {
                        foreach (FileInfo file in arquivos)
                        {
                            FileInfo arquivo = new FileInfo(file.ToString());
                            // Checked again for each file, so deleting stops once the count
                            // reaches the limit, even if older files remain.
                            if (qteArquivos > LimiteArquivos)
                            {
                                if (File.Exists(file.FullName.ToString()))
                                {
                                    // Only files over two days old are removed, so recent files
                                    // are kept even when the folder is above the limit.
                                    if (File.GetCreationTime(file.FullName.ToString()).AddDays(2) < UteisForms.DataServidor())
                                    {
                                        File.Delete(file.FullName.ToString());
                                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmBackup] - ApagaBackup() - Arquivo Excluido  " + file.FullName.ToString() + " ");
                                        qteArquivos--;
                                    }
                                }
                            }
                        }
                        // Logged whenever the limit was exceeded, even if no file was old enough
                        // to delete.
                        UteisForms.ArquivoLog(ArquivoMensagem, string.Format("[FrmBackup] - ApagaBackup() - <<TRY>> - <|| -- A quantidade de Arquivos de backup exedentes a {0} dentro da pasta {1} foi apagada com sucesso! ", LimiteArquivos, Caminho));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmBackup] - ApagaBackup() - <<CATCH>> - <|| -- ERRO AO APAGAR BACKUP!");
            }
        }

        /// <summary>
        /// Raised by SMO when the backup completes; it sets the shared value to 100.
        /// </summary>
        public void backup_Complete(object sender, ServerMessageEventArgs e)
        {
            this.progresso = 100;
        }

        /// <summary>
        /// Copies SMO's percentage into the shared field; the timer later forwards it to the bar.
        /// </summary>
        public void backup_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            this.progresso = e.Percent;
        }
        /// <summary>
        /// Writes the server's current date and time as text into the configuration parameter
        /// data_hora_ultimo_backup for the current company id. GeraBackup calls it after each
        /// successful backup, even when the verification then failed.
        /// </summary>
        private void AtualizaDataHoraUltimoBackup()
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ConfiguracaoSistemaDAO obj = new ConfiguracaoSistemaDAO(cn);
                    ConfiguracaoSistema config = new ConfiguracaoSistema();
                    config.ValorParametro = UteisForms.DataServidor().ToString();
                    config.Parametro = "data_hora_ultimo_backup";
                    config.IdEmpresa = UteisEmpresa.IdEmpresa;

                    obj.Atualizar(config);
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sends the failure notice over SMTP, using the sender, server, port, credentials and SSL
        /// flag from ConfiguracaoSistema. The subject carries the company name and CNPJ, and the
        /// body carries the error text passed in DownloadLink plus nomeArquivoUltimoBackup. The
        /// method contains no await, so it runs synchronously and blocks the caller until Send
        /// returns.
        /// </summary>
        async private void EnviarEmailMicrosoft(EmailNotasFiscais obj)
        {
            try
            {
                string cabecalho = "ERRO BACKUP - Razão Social: "
                                 + obj.RazaoSocial + " - CNPJ: "
                                 + obj.Cnpj;

                string destinatario = obj.Destinatario;
                string mensagemErro = "Mensagem de erro: " + obj.DownloadLink + " - Backup: "
                                    + nomeArquivoUltimoBackup;

                MailMessage mail = new MailMessage(ConfiguracaoSistema.UsuarioEmail, destinatario, cabecalho, mensagemErro);
                SmtpClient smtp = new SmtpClient(ConfiguracaoSistema.ServidorEmail, ConfiguracaoSistema.PortaEmail);

                // SSL is on only for the exact value "S".
                if (ConfiguracaoSistema.certificado_ssl == "S")
                {
                    smtp.EnableSsl = true;
                }
                else
                {
                    smtp.EnableSsl = false;
                }

                smtp.UseDefaultCredentials = false;

                System.Net.NetworkCredential credenciais = new System.Net.NetworkCredential(ConfiguracaoSistema.UsuarioEmail, ConfiguracaoSistema.SenhaEmail);
                smtp.Credentials = credenciais;
                // 600000 ms is a ten-minute send timeout, and the worker thread can wait that
                // long.
                smtp.Timeout = 600000;

                // Send errors are discarded here without a log entry. Only errors raised while
                // building the message or client reach the outer catch and the daily log.
                try
                {
                    smtp.Send(mail);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogBackup, "[FrmBackup] - EnviarEmailMicrosoft() - <<CATCH2>> - ||> -- Erro ao enviar email! - Erro: " + ex.Message);
            }
        }
        /// <summary>
        /// Asks SQL Server to check a backup file with RESTORE VERIFYONLY, without restoring it.
        /// The batch returns 'OK' on success or the error message on failure, so callers compare
        /// the result with "OK" and treat anything else as a bad backup. The path must be readable
        /// by the SQL Server service. Connection and timeout errors propagate to the caller.
        /// </summary>
        private string VerificarBancoDados(string caminhoBackup)
        {
            var result = "";
            var queryVerify = "begin try RESTORE VERIFYONLY FROM DISK = @caminhoBackup SELECT 'OK'; end try begin catch select ERROR_MESSAGE(); end catch";

            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                using (SqlCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = queryVerify;
                    // 900 seconds, so a large file has up to fifteen minutes to be checked.
                    cmd.CommandTimeout = 900;
                    // A null path becomes an empty string; VERIFYONLY then fails and returns its
                    // error text.
                    cmd.Parameters.AddWithValue("@caminhoBackup", caminhoBackup ?? "");

                    // ExecuteScalar takes the first column of the first row, which is either 'OK'
                    // or the error message.
                    result = cmd.ExecuteScalar().ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
        #region GERA BACKUP - BACKUP LOCAL
        /// <summary>
        /// Runs the backup in two stages on the worker thread. The main path runs while
        /// ConfigRetaguarda.backpLocal is false; then come the ConfigBackupLocal rows for IdBackup.
        /// For each target it creates the folders, runs BackupDatabase, verifies a successful file
        /// and updates the last-backup time. A failed backup or failed check sends the notice
        /// email. An exception ends the whole run in a message box, and later locations are
        /// skipped.
        /// </summary>
        private void GeraBackup(int IdBackup, string Compressao)
        {
            try
            {
                var caminhoCompletoNomeArquivo = "";
                var connectionString = ConfigurationManager.ConnectionStrings["a"].ConnectionString;
                // Fallback recipient, replaced below when
                // ConfiguracaoSistema.email_backup_corrompido is not empty.
                var email = "backupclientes@empresa.example";

                if (ConfiguracaoSistema.email_backup_corrompido != "")
                {
                    email = ConfiguracaoSistema.email_backup_corrompido;
                }

                // This block sets the flag to true, so later runs skip the main path while the
                // flag stays true and back up only the extra locations.
                if (!ConfigRetaguarda.backpLocal)
                {
                    if (CaminhoBackupLocal != "")
                    {
                        try
                        {
                            // Folder and pruning errors are only logged, so the backup is still
                            // attempted.
                            UteisForms.CriarPastasBackup(CaminhoBackupLocal);
                            ApagarBackup();
                        }
                        catch (Exception ex)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmBackup] - GeraBackupAsync - Ex.: " + ex.Message);
                        }

                        caminhoCompletoNomeArquivo = BackupDatabase(ConexaoSql.NomeBancoDados, CaminhoBackupLocal, Compressao);

                        // The flag was just set by the BackupDatabase call above.
                        if (backupRealizado)
                        {
                            var resultadoVerificacao = VerificarBancoDados(caminhoCompletoNomeArquivo);

                            if (resultadoVerificacao != "OK")
                            {
                                UteisForms.ArquivoLog(LogBackup, "[FrmBackup] - GeraBackupAsync() - <<TRY>> - || -- VerificarBancoDados() - BACKUP C/ ERRO: " + resultadoVerificacao);
                                EmailNotasFiscais objEmailbackup = new EmailNotasFiscais();

                                objEmailbackup.Destinatario = email;
                                objEmailbackup.Cnpj = UteisEmpresa.Cnpj;
                                objEmailbackup.RazaoSocial = UteisEmpresa.RazaoSocial;
                                objEmailbackup.DownloadLink = resultadoVerificacao;

                                EnviarEmailMicrosoft(objEmailbackup);
                            }

                            AtualizaDataHoraUltimoBackup();
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmBackup] - backup Realizado! " + caminhoCompletoNomeArquivo);
                        }
                        else
                        {
                            UteisForms.ArquivoLog(LogBackup, "[FrmBackup] - GeraBackup - BACKUP C/ ERRO: " + mensagemErroBackup);
                            EmailNotasFiscais objEmailbackup2 = new EmailNotasFiscais();

                            objEmailbackup2.Destinatario = email;
                            objEmailbackup2.Cnpj = UteisEmpresa.Cnpj;
                            objEmailbackup2.RazaoSocial = UteisEmpresa.RazaoSocial;
                            objEmailbackup2.DownloadLink = mensagemErroBackup;

                            EnviarEmailMicrosoft(objEmailbackup2);
                        }
                        // Calls BackupDatabase again with the same arguments, writing the same
                        // day's file once more. A failure here still sets Evento.Cancel and the
                        // error fields.
                        BackupDatabase(ConexaoSql.NomeBancoDados, CaminhoBackupLocal, Compressao);
                        ConfigRetaguarda.backpLocal = true;
                    }
                    else
                    {
                        MessageBox.Show("O BACKUP NÃO ESTÁ CONFIGURADO ! !\nEntre em Contato com o Suporte Técnico para Configurá-lo.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // The extra locations come from ConfigBackupLocal rows. IdBackup is an int, so the
                // WHERE text contains only its digits.
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ConfigBackupLocalDAO obj = new ConfigBackupLocalDAO(cn);
                    List<ConfigBackupLocal> m_Backup = new List<ConfigBackupLocal>(obj.TodosRegistros(" WHERE config_backup_id = " + IdBackup));

                    foreach (ConfigBackupLocal item in m_Backup)
                    {
                        // A local that hides the field of the same name. This loop does not call
                        // ApagarBackup, so these folders are not pruned here.
                        string CaminhoBackupLocal = item.local;
                        // Reset for each location, so one location's result does not carry into
                        // the next.
                        backupRealizado = false;
                        mensagemErroBackup = "";
                        caminhoCompletoNomeArquivo = "";

                        bool CriadoPasta = UteisForms.CriarPastasBackup(CaminhoBackupLocal);

                        // A folder that cannot be created ends the loop, and the remaining
                        // locations are skipped too.
                        if (CriadoPasta == false)
                        {
                            break;
                        }

                        caminhoCompletoNomeArquivo = BackupDatabase(ConexaoSql.NomeBancoDados, CaminhoBackupLocal, Compressao);

                        if (backupRealizado)
                        {
                            var resultadoVerificacao = VerificarBancoDados(caminhoCompletoNomeArquivo);

                            if (resultadoVerificacao != "OK")
                            {
                                UteisForms.ArquivoLog(LogBackup, "[FrmBackup] - GeraBackupAsync() - <<TRY>> - || -- VerificarBancoDados() - BACKUP C/ ERRO: " + resultadoVerificacao);
                                EmailNotasFiscais objEmailbackup = new EmailNotasFiscais();

                                objEmailbackup.Destinatario = email;
                                objEmailbackup.Cnpj = UteisEmpresa.Cnpj;
                                objEmailbackup.RazaoSocial = UteisEmpresa.RazaoSocial;
                                objEmailbackup.DownloadLink = resultadoVerificacao;

                                EnviarEmailMicrosoft(objEmailbackup);
                            }

                            AtualizaDataHoraUltimoBackup();
                            UteisForms.ArquivoLog(ArquivoMensagem, "[FrmBackup] - backup Realizado! " + caminhoCompletoNomeArquivo);
                        }
                        else
                        {
                            UteisForms.ArquivoLog(LogBackup, "[FrmBackup] - GeraBackup - BACKUP C/ ERRO: " + mensagemErroBackup);
                            EmailNotasFiscais objEmailbackup2 = new EmailNotasFiscais();

                            objEmailbackup2.Destinatario = email;
                            objEmailbackup2.Cnpj = UteisEmpresa.Cnpj;
                            objEmailbackup2.RazaoSocial = UteisEmpresa.RazaoSocial;
                            objEmailbackup2.DownloadLink = mensagemErroBackup;

                            EnviarEmailMicrosoft(objEmailbackup2);
                        }
                        // Repeats the backup for this location, as at the main path.
                        BackupDatabase(ConexaoSql.NomeBancoDados, CaminhoBackupLocal, Compressao);
                        // Set after each location; the next progress report replaces it with the
                        // progress text.
                        Mensagem = "Backup Concluído !";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
