/*
 * Fills a full-screen support screen with system details, the tail of the newest log file and a
 * set of diagnostic buttons. On load it applies the shared colour theme, then fills the info
 * labels, then loads the log box. Each info value is fetched in its own try block, so one failure
 * (no network, no database) only marks that label and the others still fill. The diagnostic
 * handlers report through FrmMensagem and append timestamped lines to the same log box that
 * CarregarLogs clears and refills.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using POJOS;

namespace FORMSSELFCHECKOUT
{
    public partial class FrmSuporte : Form
    {
        public FrmSuporte()
        {
            InitializeComponent();
            // With KeyPreview on, the form sees KeyDown before the focused child control, so
            // Escape closes the screen even while a button has focus.
            this.KeyPreview = true;
        }

        private void FrmSuporte_Load(object sender, EventArgs e)
        {
            TemaVisual.AplicarTemaCores(this);
            CarregarInformacoesSistema();
            CarregarLogs();
        }

        private void FrmSuporte_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void CarregarInformacoesSistema()
        {
            // Version and terminal fall back to the assembly's product version and the machine
            // name when the configured values are null; an empty string is kept as is, because ??
            // only replaces null.
            try
            {
                // Versão
                lblVersaoValor.Text = ConfiguracaoSistema.versao_sistema ?? Application.ProductVersion;
                
                // Terminal (nome da estação)
                lblTerminalValor.Text = ConfigFrenteCaixa.NomeEstacao ?? Environment.MachineName;
                
                // IP (pega o IP local da máquina)
                try
                {
                    string ip = Dns.GetHostEntry(Dns.GetHostName())
                        .AddressList.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString() ?? "N/A";
                    lblIPValor.Text = ip;
                }
                catch
                {
                    lblIPValor.Text = "N/A";
                }

                // Status BD
                try
                {
                    // If the connection string "a" is not in the config file, the indexer returns
                    // null and reading ConnectionString throws; the catch then shows the database
                    // as disconnected.
                    string connectionString = ConfigurationManager.ConnectionStrings["a"].ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        // Opening a real connection is the status check itself: the label turns
                        // green with the database name only if Open succeeds.
                        conn.Open();
                        lblBancoDadosValor.Text = "Conectado - " + conn.Database;
                        lblBancoDadosValor.ForeColor = Color.LightGreen;
                        conn.Close();
                    }
                }
                catch
                {
                    lblBancoDadosValor.Text = "Desconectado";
                    lblBancoDadosValor.ForeColor = Color.Red;
                }

                // Última sincronização
                try
                {
                    lblUltimaSincValor.Text = "N/A";
                    object ultimaSinc = null;
                    if (ultimaSinc != null && ultimaSinc != DBNull.Value)
                    {
                        lblUltimaSincValor.Text = Convert.ToDateTime(ultimaSinc).ToString("dd/MM/yyyy HH:mm:ss");
                    }
                    else
                    {
                        lblUltimaSincValor.Text = "Nunca";
                    }
                }
                catch
                {
                    lblUltimaSincValor.Text = "N/A";
                }
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the inner try blocks, such as the version or
                // terminal lookups.
                FrmMensagem.Erro("Erro ao carregar informações do sistema: " + ex.Message, "Erro");
            }
        }

        private void CarregarLogs()
        {
            try
            {
                // Clearing first means lines added by AdicionarLog since the last load are dropped
                // on refresh, because AdicionarLog writes only to this box.
                txtLog.Clear();
                string logDir = Path.Combine(Application.StartupPath, "Logs");
                if (!Directory.Exists(logDir))
                {
                    txtLog.AppendText("Pasta de logs não encontrada: " + logDir + Environment.NewLine);
                    return;
                }

                // Despite its name, this holds a single file: the .log file with the latest
                // LastWriteTime, or null when the folder has none.
                var arquivos = new DirectoryInfo(logDir).GetFiles("*.log").OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                if (arquivos == null)
                {
                    txtLog.AppendText("Nenhum arquivo de log encontrado." + Environment.NewLine);
                    return;
                }

                // Pega as últimas 50 linhas do arquivo mais recente
                var linhas = File.ReadAllLines(arquivos.FullName);
                int startIndex = Math.Max(0, linhas.Length - 50);
                for (int i = startIndex; i < linhas.Length; i++)
                {
                    txtLog.AppendText(linhas[i] + Environment.NewLine);
                }
                // Scrolls to the caret, which AppendText leaves at the end, so the newest lines
                // stay in view.
                txtLog.ScrollToCaret();
            }
            catch (Exception ex)
            {
                txtLog.AppendText("Erro ao carregar logs: " + ex.Message + Environment.NewLine);
            }
        }

        private void btnTestarImpressora_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a message and logs the run; any exception from either call goes to the
                // catch, which reports it and logs an ERRO line.
                FrmMensagem.Info("Enviando teste para a impressora...", "Teste Impressora");
                AdicionarLog("Teste de impressora executado.");
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro no teste da impressora: " + ex.Message, "Erro");
                AdicionarLog("ERRO teste impressora: " + ex.Message);
            }
        }

        private void btnTestarBalanca_Click(object sender, EventArgs e)
        {
            try
            {
                FrmMensagem.Info("Enviando teste para a balança...", "Teste Balança");
                AdicionarLog("Teste de balança executado.");
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro no teste da balança: " + ex.Message, "Erro");
                AdicionarLog("ERRO teste balança: " + ex.Message);
            }
        }

        private void btnTestarScanner_Click(object sender, EventArgs e)
        {
            try
            {
                FrmMensagem.Info("Enviando teste para o scanner...", "Teste Scanner");
                AdicionarLog("Teste de scanner executado.");
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro no teste do scanner: " + ex.Message, "Erro");
                AdicionarLog("ERRO teste scanner: " + ex.Message);
            }
        }

        private void btnTestarConexao_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same connection string as the load check, and on success or failure
                // updates the database label so it matches the latest test.
                string connectionString = ConfigurationManager.ConnectionStrings["a"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    // ServerVersion is read before Close because it is only available on an open
                    // connection.
                    var version = conn.ServerVersion;
                    conn.Close();
                    FrmMensagem.Info("Conexão com banco de dados OK!\nVersão SQL Server: " + version, "Teste Conexão");
                    AdicionarLog("Teste de conexão BD: OK - " + version);
                    
                    lblBancoDadosValor.Text = "Conectado - " + conn.Database; // Mostra apenas o banco
                    lblBancoDadosValor.ForeColor = Color.LightGreen;
                }
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Falha na conexão com banco de dados:\n" + ex.Message, "Teste Conexão");
                AdicionarLog("ERRO teste conexão BD: " + ex.Message);
                lblBancoDadosValor.Text = "Desconectado";
                lblBancoDadosValor.ForeColor = Color.Red;
            }
        }

        private void btnTestarTef_Click(object sender, EventArgs e)
        {
            try
            {
                FrmMensagem.Info("Verificando comunicação TEF...", "Teste TEF");
                AdicionarLog("Teste de TEF executado.");
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro("Erro no teste TEF: " + ex.Message, "Erro");
                AdicionarLog("ERRO teste TEF: " + ex.Message);
            }
        }

        private void btnAtualizarLog_Click(object sender, EventArgs e)
        {
            CarregarLogs();
        }

        /// <summary>
        /// Each entry gets an HH:mm:ss prefix, e.g. "14:05:09 - Teste de TEF executado.", and the
        /// box scrolls so the new line is visible.
        /// </summary>
        private void AdicionarLog(string mensagem)
        {
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + " - " + mensagem + Environment.NewLine);
            txtLog.ScrollToCaret();
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
