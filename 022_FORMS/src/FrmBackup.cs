/*
 * Backs up two SQL Server databases with SMO while a progress screen stays responsive. Loading the
 * form starts a BackgroundWorker, which reads the backup settings and runs GeraBackup; GeraBackup
 * prunes old files and calls BackupDatabase once per database and destination. SMO progress events
 * write the shared field progresso, and a UI timer passes it to ReportProgress so the bar and
 * label refresh on the UI thread. A failed backup sets Cancel on the stored DoWork arguments, so
 * the completion handler then skips the success message before it exits the application or closes
 * the form.
 */
using DAO;
using DB;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmBackup : Form
    {
        /// <summary>
        /// Holds the arguments of the running DoWork call, so BackupDatabase can mark the whole run
        /// as cancelled when a backup fails.
        /// </summary>
        DoWorkEventArgs Evento;

        /// <summary>
        /// Built once, when the form object is created, from the folder the application started in.
        /// </summary>
        String LogBackup = Application.StartupPath + "\\LogBackup.txt";

        /// <summary>
        /// Root folder of the local backup, read from the settings in CarregaConfigBackup.
        /// ApagarBackup and GeraBackup skip the local backup while it is empty.
        /// </summary>
        String CaminhoBackupLocal = "";
        /// <summary>
        /// Set by BackupDatabase, read by ProgressChanged: the database name and the full .bak path
        /// shown in the status label.
        /// </summary>
        String caminhoBackupMensagem = "";
        String nome_banco = "";
        String Mensagem = "";

        /// <summary>
        /// Source for cancelling an upload.
        /// </summary>
        public CancellationTokenSource UploadCancellationTokenSource;

        public FrmBackup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the worker thread. GeraBackup starts only when LocalizarRegistro returns a
        /// record; with no record, the worker ends normally and the success message still appears.
        /// </summary>
        private void CarregaConfigBackup()
        {
            BLL.ConfigBackupBll objRN = new BLL.ConfigBackupBll();
            try
            {
                ConfigBackup objConfig = new ConfigBackup();

                objConfig = objRN.LocalizarRegistro();

                if (objConfig != null)
                {
                    String Compressao = objConfig.compressao_dados;
                    CaminhoBackupLocal = objConfig.caminho_servidor;
                    GeraBackup(objConfig.config_backup_id, Compressao);
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Runs on the background thread; all backup work happens synchronously inside
        /// CarregaConfigBackup.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Must be stored before any backup starts, because BackupDatabase's catch block sets
            // Evento.Cancel.
            Evento = e;
            CarregaConfigBackup();
            // Fills the bar on the next timer tick, even when SMO reported no final percentage.
            progresso = 100;

            //Verifica se houve o cancelamento da operação
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread. All three outcomes stop the timer first, so no ReportProgress
        /// call is queued for a worker that has finished. Then, when the backup was started with
        /// origin "SAIR", the whole application quits; otherwise only this form is disposed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                timer1.Enabled = false;
                MessageBox.Show("Ocorreu um erro durante o Backup\n" + e.Error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (ConfigRetaguarda.backupOrigem == "SAIR")
                {
                    System.Windows.Forms.Application.Exit();
                    System.Diagnostics.Process.GetCurrentProcess().Close();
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
                    System.Windows.Forms.Application.Exit();
                    System.Diagnostics.Process.GetCurrentProcess().Close();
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
                    System.Windows.Forms.Application.Exit();
                    System.Diagnostics.Process.GetCurrentProcess().Close();
                }
                else
                {
                    this.Dispose();
                }

            }
        }

        /// <summary>
        /// Runs on the UI thread, raised by ReportProgress from timer1_Tick. The percentage comes
        /// from SMO and stays between 0 and 100, which ProgressBar.Value needs at its default
        /// range.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;

            Mensagem = "Realizando Backup do Banco de Dados " + nome_banco + " em " + caminhoBackupMensagem;



            this.lblStatusMensagem.Invoke(new Action(() => { lblStatusMensagem.Text = Mensagem; }));


        }

        /// <summary>
        /// The worker must start after the timer is enabled, so progress updates begin as soon as
        /// the backup runs.
        /// </summary>
        private void FrmBackup_Load(object sender, EventArgs e)
        {
            backgroundWorker1.WorkerReportsProgress = true;
            timer1.Enabled = true;

            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Written by the SMO event handlers and DoWork on the worker thread, read by the timer on
        /// the UI thread.
        /// </summary>
        private int progresso;
        /// <summary>
        /// The designer leaves Interval unset, so the timer ticks every 100 ms, and each tick
        /// re-sends the last known percentage.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            backgroundWorker1.ReportProgress(progresso);
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes one full backup of databaseName to CaminhoBack\BACKUP\&lt;weekday folder&gt;,
        /// where the weekday comes from the server date. Returns the .bak path on success. On
        /// failure it shows the error, cancels the worker run and returns an empty string.
        /// </summary>
        public String BackupDatabase(String databaseName, String CaminhoBack, String Compressao)
        {
            String backupFileName = "";

            String backupSegunda = CaminhoBack + "\\BACKUP\\SEGUNDA";
            String backupTerca = CaminhoBack + "\\BACKUP\\TERCA";
            String backupQuarta = CaminhoBack + "\\BACKUP\\QUARTA";
            String backupQuinta = CaminhoBack + "\\BACKUP\\QUINTA";
            String backupSexta = CaminhoBack + "\\BACKUP\\SEXTA";
            String backupSabado = CaminhoBack + "\\BACKUP\\SABADO";
            String backupDomingo = CaminhoBack + "\\BACKUP\\DOMINGO";
            String backupTemp = CaminhoBack + "\\BACKUP\\TEMP";

            // Reads fixed character positions from the date text: with a dd/MM/yyyy culture,
            // positions 0-1, 3-4 and 6-9 give an eight-digit ddMMyyyy string. Any other date
            // format would produce different digits.
            String Data = (UteisForms.DataServidor().ToString().Substring(0, 2) + UteisForms.DataServidor().ToString().Substring(3, 2) + UteisForms.DataServidor().ToString().Substring(6, 4));
            // Works the same way for the time: text shaped like hh:mm:ss gives six digits, such as
            // 14:05:09 becoming 140509.
            String Hora = (UteisForms.HoraServidor().ToString().Substring(0, 2) + UteisForms.HoraServidor().ToString().Substring(3, 2) + UteisForms.HoraServidor().ToString().Substring(6, 2));


            DateTime dataAuxiliar = UteisForms.DataServidor();

            String caminhorBkp = "";

            switch (dataAuxiliar.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    caminhorBkp = backupDomingo;
                    break;
                case DayOfWeek.Monday:
                    caminhorBkp = backupSegunda;
                    break;
                case DayOfWeek.Tuesday:
                    caminhorBkp = backupTerca;
                    break;
                case DayOfWeek.Wednesday:
                    caminhorBkp = backupQuarta;
                    break;
                case DayOfWeek.Thursday:
                    caminhorBkp = backupQuinta;
                    break;
                case DayOfWeek.Friday:
                    caminhorBkp = backupSexta;
                    break;
                case DayOfWeek.Saturday:
                    caminhorBkp = backupSabado;
                    break;
                default:
                    break;
            }

            // Builds a file name of the form <folder>\<database>_<ddMMyyyy>_<hhmmss>.bak, so
            // backups within the same second overwrite each other. Initialize=true also overwrites
            // any existing backup sets in that file.
            String arquivoBackup = caminhorBkp + "\\" + databaseName + "_" + Data + "_" + Hora + ".bak";

            // These values feed the status label through ProgressChanged while the backup runs.
            nome_banco = databaseName;

            caminhoBackupMensagem = arquivoBackup;

            try
            {
                Server server = GetServer();
                Backup bkpDatabase = new Backup();

                /* Specify whether you want to back up database or files or log */
                bkpDatabase.Action = BackupActionType.Database;

                /* Specify the name of the database to back up */
                bkpDatabase.Database = databaseName;
                bkpDatabase.Devices.AddDevice(arquivoBackup, DeviceType.File);
                bkpDatabase.Initialize = true;
                bkpDatabase.Checksum = true;

                // ContinueAfterError lets SMO keep going past checksum errors instead of stopping.
                bkpDatabase.ContinueAfterError = true;
                bkpDatabase.Incremental = false;
                // Only the exact value "S" turns compression on. Any other value leaves the server
                // default.
                if (Compressao == "S")
                {
                    bkpDatabase.CompressionOption = BackupCompressionOptions.On;
                }
                bkpDatabase.LogTruncation = BackupTruncateLogType.Truncate;

                // SMO raises these events during SqlBackup, so progresso moves while the call
                // blocks this thread.
                bkpDatabase.PercentComplete += new PercentCompleteEventHandler(backup_PercentComplete);
                bkpDatabase.Complete += new ServerMessageEventHandler(backup_Complete);

                bkpDatabase.SqlBackup(server);
                backupFileName = arquivoBackup;
            }
            catch (Exception erro)
            {
                MessageBox.Show((erro.InnerException ?? erro).Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The worker's completion then reports Cancelled rather than success, even if
                // later backups in the same run succeed.
                Evento.Cancel = true;
            }
            finally
            {

            }
            return backupFileName;
        }
        /// <summary>
        /// Builds an SMO connection from the "a" connection string. Example: "Data
        /// Source=SRV;Initial Catalog=X;User ID=u" gives server SRV and user u. The loop stops at
        /// User ID=, so a Data Source placed after it is never read and the server stays empty.
        /// </summary>
        private static Server GetServer()
        {
            string ConnectionStringConfig = ConfigurationManager.ConnectionStrings["a"].ConnectionString;
            string server = "";
            string usuario = "";

            foreach (var x in ConnectionStringConfig.Split(';'))
            {
                if (x.Length >= 12 && x.Substring(0, 12) == "Data Source=")
                {
                    server = x.Replace("Data Source=", "");
                }

                if (x.Length >= 8 && x.Substring(0, 8) == "User ID=")
                {
                    usuario = x.Replace("User ID=", "");
                    break;
                }
            }

            ServerConnection connection = new ServerConnection(server, usuario, "SENHA_AQUI");

            return new Server(connection);
        }

        /// <summary>
        /// Keeps at most five files in today's weekday folder under the local backup root. Files
        /// are sorted oldest first and deleted until five remain: with 8 files, the 3 oldest go. It
        /// runs before the two new backups, so the folder can hold seven files afterwards.
        /// </summary>
        public void ApagarBackup()
        {
            try
            {
                String caminhor = CaminhoBackupLocal;

                String backupSegunda = caminhor + "\\BACKUP\\SEGUNDA";
                String backupTerca = caminhor + "\\BACKUP\\TERCA";
                String backupQuarta = caminhor + "\\BACKUP\\QUARTA";
                String backupQuinta = caminhor + "\\BACKUP\\QUINTA";
                String backupSexta = caminhor + "\\BACKUP\\SEXTA";
                String backupSabado = caminhor + "\\BACKUP\\SABADO";
                String backupDomingo = caminhor + "\\BACKUP\\DOMINGO";
                String backupTemp = caminhor + "\\BACKUP\\TEMP";

                DateTime dataAuxiliar = UteisForms.DataServidor();

                String caminhorBkp = "";

                switch (dataAuxiliar.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        caminhorBkp = backupDomingo;
                        break;
                    case DayOfWeek.Monday:
                        caminhorBkp = backupSegunda;
                        break;
                    case DayOfWeek.Tuesday:
                        caminhorBkp = backupTerca;
                        break;
                    case DayOfWeek.Wednesday:
                        caminhorBkp = backupQuarta;
                        break;
                    case DayOfWeek.Thursday:
                        caminhorBkp = backupQuinta;
                        break;
                    case DayOfWeek.Friday:
                        caminhorBkp = backupSexta;
                        break;
                    case DayOfWeek.Saturday:
                        caminhorBkp = backupSabado;
                        break;
                    default:
                        break;
                }

                // With no local path, caminhorBkp would be only "\BACKUP\...", so pruning is
                // skipped.
                if (CaminhoBackupLocal != "")
                {

                    DirectoryInfo d = new DirectoryInfo(caminhorBkp);

                    FileInfo[] Files = d.GetFiles("*.*").OrderBy(f => f.CreationTime).ToArray();
                    int QtdArquivos = Files.Count();
                    if (QtdArquivos > 5)
                    {
                        foreach (FileInfo file in Files)
                        {

                            FileInfo fii = new FileInfo(file.ToString());

                            if (QtdArquivos > 5)
                            {
                                if (File.Exists(file.FullName.ToString()))
                                {
                                    File.Delete(file.FullName.ToString());
                                    QtdArquivos = QtdArquivos - 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {

            }
        }


        /// <summary>
        /// Raised by SMO when a backup finishes; fills the bar even when the last percent event
        /// came in below 100.
        /// </summary>
        public void backup_Complete(object sender, ServerMessageEventArgs e)
        {
            progresso = 100;

        }

        public void backup_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            progresso = e.Percent;
        }

        /// <summary>
        /// Backs up both databases to every destination stored for this backup configuration. On
        /// the first destination only, while the shared flag ConfigRetaguarda.backpLocal is false,
        /// it also prunes and fills the local backup folder, then sets the flag. With no
        /// destination rows, no backup runs at all, not even the local one.
        /// </summary>
        private void GeraBackup(int IdBackup, string Compressao)
        {
            String connectionString = ConfigurationManager.ConnectionStrings["a"].ConnectionString;
            try
            {

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ConfigBackupLocalDAO objConfigBackupLocalDAO = new ConfigBackupLocalDAO(conn);
                    // The id is concatenated straight into the WHERE clause; it is an int, so only
                    // digits and a sign can appear.
                    List<ConfigBackupLocal> ListConfigBackupLocal = new List<ConfigBackupLocal>(objConfigBackupLocalDAO.TodosRegistros(" WHERE config_backup_id = " + IdBackup));
                    foreach (var itemLocalBackup in ListConfigBackupLocal)
                    {
                        String CaminhoBack = itemLocalBackup.local;

                        //Verifica se já excutou o backp local
                        if (ConfigRetaguarda.backpLocal == false)
                        {
                            if (CaminhoBackupLocal != "")
                            {
                                // When the folders can't be created, break stops processing every
                                // remaining destination, not just this one.
                                if (UteisForms.CriarPastasBackup(CaminhoBackupLocal))
                                {

                                    ApagarBackup();

                                    BackupDatabase(ConexaoSql.NomeBancoDados, CaminhoBackupLocal, Compressao);

                                    BackupDatabase("banco_xml", CaminhoBackupLocal, Compressao);

                                    ConfigRetaguarda.backpLocal = true;
                                }

                                else
                                {
                                    // Stops the loop before the destination backup for this row
                                    // runs.
                                    break;
                                }

                            }
                            else
                            {
                                MessageBox.Show("O BACKUP NÃO ESTÁ CONFIGURADO ! !\nEntre em Contato com o Suporte Técnico para Configurá-lo.", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                        }

                        //Fim da verificação
                        if (UteisForms.CriarPastasBackup(CaminhoBack))
                        {
                            BackupDatabase(ConexaoSql.NomeBancoDados, CaminhoBack, Compressao);

                            BackupDatabase("banco_xml", CaminhoBack, Compressao);

                            // This text is replaced on the next ProgressChanged, which rebuilds
                            // Mensagem from the database name and path.
                            Mensagem = "Backup Concluído !";
                        }
                        else
                        {
                            break;
                        }
                    }

                }

            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

    }
}
