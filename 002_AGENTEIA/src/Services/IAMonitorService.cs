/*
 * Runs a periodic background cycle that asks SefazBuscaService to fetch new fiscal documents for
 * one company, and reports progress through OnLog and a daily text file. Iniciar starts a
 * System.Threading.Timer whose callbacks run OnTimerTick, and a _processando flag makes a tick
 * return early while an earlier cycle is still running. Messages from the SEFAZ service are
 * forwarded to the same OnLog event, but only this class's own messages are also written to the
 * file. Parar disposes the timer.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using DAO;
using POJOS;
using UTEIS;

namespace AGENTEIA.Services
{
    public class IAMonitorService
    {
        private readonly int _empresaId;
        private readonly int _usuarioId;
        private Timer _timer;
        private readonly string _logDir;
        /// <summary>
        /// True for the whole of a cycle; a tick that arrives meanwhile only logs a message and
        /// returns.
        /// </summary>
        private bool _processando;
        private int _cicloAtual;
        private readonly SefazBuscaService _sefazService;

        public event Action<string> OnLog;

        private int _intervaloMinutos = 5;

        public IAMonitorService(int empresaId, int usuarioId)
        {
            _empresaId = empresaId;
            _usuarioId = usuarioId;
            _logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            if (!Directory.Exists(_logDir))
                Directory.CreateDirectory(_logDir);

            _sefazService = new SefazBuscaService(empresaId);
            // The lambda reads OnLog each time it runs, so handlers attached after construction
            // still receive the SEFAZ messages.
            _sefazService.OnLog += msg => OnLog?.Invoke(msg);
        }

        public void Iniciar(int intervaloMinutos)
        {
            // Intervals below 2 minutes are raised to 2, for example 1 becomes 2; the first tick
            // fires 10 seconds after start.
            _intervaloMinutos = Math.Max(intervaloMinutos, 2);
            Log("Serviço IA Monitor iniciado. Intervalo: " + _intervaloMinutos + " minutos.");
            _timer = new Timer(OnTimerTick, null, TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(_intervaloMinutos));
        }

        public void Parar()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            Log("Serviço IA Monitor parado.");
        }

        private void OnTimerTick(object state)
        {
            if (_processando)
            {
                Log("Ciclo anterior ainda em execução, aguardando...");
                return;
            }

            _processando = true;
            _cicloAtual++;

            try
            {
                Log("--- Ciclo #" + _cicloAtual + " iniciado ---");

                // Errors from the search are caught here so the cycle still logs its closing line.
                try { _sefazService.BuscarNovasNotas(); }
                catch (Exception ex) { Log("ERRO na busca SEFAZ: " + ex.Message); }

                Log("--- Ciclo #" + _cicloAtual + " finalizado. Próximo em " + _intervaloMinutos + " min ---");
            }
            catch (Exception ex)
            {
                Log("ERRO no ciclo #" + _cicloAtual + ": " + ex.Message);
            }
            finally
            {
                _processando = false;
            }
        }

        private void Log(string mensagem)
        {
            var linha = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + mensagem;
            OnLog?.Invoke(linha);
            // A failed file write is ignored because the line has already gone to OnLog.
            try
            {
                // The file name carries the current date, so a new file starts each day.
                var arquivo = Path.Combine(_logDir, "log_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                File.AppendAllText(arquivo, linha + Environment.NewLine);
            }
            catch { }
        }
    }
}
