using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using INTEGRACOES.BuyHelp.Clients;
using INTEGRACOES.BuyHelp.Models;

namespace INTEGRACOES.BuyHelp.Services
{
    /// <summary>
    /// Serviço de negócio para BuyHelp com graceful degradation e logging.
    /// Fail-safe: NUNCA bloqueia a venda do PDV em caso de falha.
    /// </summary>
    public class BuyHelpService : IDisposable
    {
        /// <summary>
        /// Owned by this service and released in Dispose.
        /// </summary>
        private readonly BuyHelpClient _client;
        /// <summary>
        /// Folder for the daily logs and fila_reenvio.txt, under the application's startup folder.
        /// </summary>
        private readonly string _logPath;
        private bool _disposed;

        // Pausa entre tentativas de retry (5s, 15s, 60s)
        private static readonly int[] RetryDelays = { 5000, 15000, 60000 };
        /// <summary>
        /// Retry count for finalize and cancel; RetryDelays needs MaxTentativas - 1 entries,
        /// because no delay follows the last attempt.
        /// </summary>
        private const int MaxTentativas = 3;

        /// <summary>
        /// The error messages name App.config keys, but this constructor only receives the values.
        /// </summary>
        public BuyHelpService(string url, string token, int timeout)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new InvalidOperationException("Configuração 'BuyHelp.ApiUrl' não encontrada no App.config.");
            if (string.IsNullOrWhiteSpace(token))
                throw new InvalidOperationException("Configuração 'BuyHelp.Token' não encontrada no App.config.");

            _client = new BuyHelpClient(url, token, timeout);
            // Created here so that Log and GravarFilaReenvio only have to append to files.
            _logPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "log", "buyhelp");
            if (!Directory.Exists(_logPath))
                Directory.CreateDirectory(_logPath);
        }

        #region Validar CPF

        /// <summary>
        /// Valida o CPF do cliente na BuyHelp.
        /// Retorna null se cliente não cadastrado ou API indisponível — venda segue normal.
        /// </summary>
        public async Task<ValidarCpfResponse> ValidarCpfAsync(string cpf)
        {
            try
            {
                // The CPF is masked in the log, while the name and phone on success are written in
                // plain text.
                Log("ValidarCpf", $"REQUEST cpf={MascararCpf(cpf)}");
                var resultado = await _client.ValidarCpfAsync(cpf);
                Log("ValidarCpf", $"OK nome={resultado.Nome} tel={resultado.Telefone}");
                return resultado;
            }
            catch (Exception ex)
            {
                Log("ValidarCpf", $"ERRO: {ex.Message}");
                return null; // Graceful degradation
            }
        }

        #endregion

        #region Simular

        /// <summary>
        /// Simula o desconto BuyHelp sem abrir nova cesta.
        /// Retorna null se API indisponível — venda segue normal (fail-safe conforme manual BuyHelp).
        /// </summary>
        public async Task<SimularCestaResponse> SimularAsync(
            string cpf,
            string codigoPedido,
            List<ProdutoBuyHelp> produtos,
            List<ResponsavelBuyHelp> responsaveis,
            string formatoImagem = "svg")
        {
            try
            {
                // Throws NullReferenceException when produtos is null; the catch turns that into a
                // null result as well.
                Log("Simular", $"REQUEST pedido={codigoPedido} produtos={produtos.Count}");
                var resultado = await _client.SimularAsync(cpf, codigoPedido, produtos, responsaveis, formatoImagem);
                Log("Simular", $"OK desconto=R${resultado.DiferencaEmReais:F2} semAlteracao={resultado.CestaSemAlteracao}");
                return resultado;
            }
            catch (Exception ex)
            {
                Log("Simular", $"ERRO: {ex.Message}");
                return null; // Simulação falhou — continua venda normal
            }
        }

        #endregion

        #region Montar

        /// <summary>
        /// Monta a cesta BuyHelp aplicando descontos aos produtos.
        /// Lança excessão se falhar — frmTelaVenda.cs DEVE tratar e perguntar ao operador.
        /// </summary>
        public async Task<MontarCestaResponse> MontarAsync(
            int codigoPedido,
            string telefone,
            List<ProdutoBuyHelp> produtos,
            List<ResponsavelBuyHelp> responsaveis)
        {
            // Has no catch, so any failure here or in the client reaches the caller.
            Log("Montar", $"REQUEST pedido={codigoPedido} tel={telefone} produtos={produtos.Count}");
            var resultado = await _client.MontarAsync(codigoPedido, telefone, produtos, responsaveis);
            Log("Montar", $"OK cesta={resultado.CodigoCesta} desconto=R${resultado.DiferencaEmReais:F2} fatura=R${resultado.ValorFaturaBuyHelp:F2}");
            return resultado;
        }

        #endregion

        #region Finalizar (com retry)

        /// <summary>
        /// Finaliza a cesta BuyHelp após NFC-e autorizada na SEFAZ.
        /// Fail-safe com retry: venda NÃO é bloqueada mesmo se BuyHelp falhar.
        /// Registra em fila_reenvio.txt para reenvio posterior.
        /// </summary>
        public async Task<bool> FinalizarComRetryAsync(
            string codigoCesta,
            string chaveNfe,
            List<TipoPagamentoBuyHelp> pagamentos,
            List<ResponsavelBuyHelp> responsaveis)
        {
            // Attempt 1 runs at once, attempt 2 after 5 s, attempt 3 after another 15 s; the 60 s
            // delay is never used while MaxTentativas is 3.
            for (int tentativa = 1; tentativa <= MaxTentativas; tentativa++)
            {
                try
                {
                    Log("Finalizar", $"Tentativa {tentativa}/{MaxTentativas} cesta={codigoCesta}");
                    await _client.FinalizarAsync(codigoCesta, chaveNfe, pagamentos, responsaveis);
                    Log("Finalizar", $"OK cesta={codigoCesta}");
                    return true;
                }
                catch (Exception ex)
                {
                    Log("Finalizar", $"ERRO tentativa {tentativa}: {ex.Message}");
                    if (tentativa < MaxTentativas)
                        await Task.Delay(RetryDelays[tentativa - 1]);
                }
            }

            // Falhou todas as tentativas — registra para reenvio
            GravarFilaReenvio("finalizar", codigoCesta, chaveNfe);
            return false; // Venda continua — NÃO bloqueia o PDV
        }

        #endregion

        #region Cancelar (com retry)

        /// <summary>
        /// Cancela a cesta BuyHelp. Usar com status ANTES ou ERRADO.
        /// Fail-safe com retry: venda já foi cancelada localmente, BuyHelp é best-effort.
        /// </summary>
        public async Task<bool> CancelarComRetryAsync(
            string codigoCesta,
            List<ResponsavelBuyHelp> responsaveis)
        {
            // Same schedule as finalize: three attempts with delays of 5 s and 15 s between them.
            for (int tentativa = 1; tentativa <= MaxTentativas; tentativa++)
            {
                try
                {
                    Log("Cancelar", $"Tentativa {tentativa}/{MaxTentativas} cesta={codigoCesta}");
                    await _client.CancelarAsync(codigoCesta, responsaveis);
                    Log("Cancelar", $"OK cesta={codigoCesta}");
                    return true;
                }
                catch (Exception ex)
                {
                    Log("Cancelar", $"ERRO tentativa {tentativa}: {ex.Message}");
                    if (tentativa < MaxTentativas)
                        await Task.Delay(RetryDelays[tentativa - 1]);
                }
            }

            // Registra para reenvio
            GravarFilaReenvio("cancelar", codigoCesta, null);
            return false;
        }

        #endregion

        #region Logging e Auxiliares

        /// <summary>
        /// Writes one file per local date; each line has a timestamp and the operation name padded
        /// to 12 characters.
        /// </summary>
        private void Log(string operacao, string mensagem)
        {
            try
            {
                // DateTime.Now is read twice, so a line written at midnight can carry a time from
                // the next day's file.
                var arquivo = Path.Combine(_logPath, $"{DateTime.Now:yyyy-MM-dd}.txt");
                var linha = $"[{DateTime.Now:HH:mm:ss.fff}] [{operacao,-12}] {mensagem}{Environment.NewLine}";
                File.AppendAllText(arquivo, linha, Encoding.UTF8);
            }
            catch { /* Log nunca pode quebrar o fluxo principal */ }
        }

        /// <summary>
        /// One pipe-separated line per failed operation: ISO 8601 time, operation, basket code, NFe
        /// key (empty for cancel).
        /// </summary>
        private void GravarFilaReenvio(string operacao, string codigoCesta, string chaveNfe)
        {
            try
            {
                var arquivo = Path.Combine(_logPath, "fila_reenvio.txt");
                var linha = $"{DateTime.Now:o}|{operacao}|{codigoCesta}|{chaveNfe ?? string.Empty}{Environment.NewLine}";
                File.AppendAllText(arquivo, linha, Encoding.UTF8);
                Log("FilaReenvio", $"Registrado para reenvio: {operacao} cesta={codigoCesta}");
            }
            catch { }
        }

        /// <summary>
        /// Keeps the first 3 and last 2 characters, e.g. 12345678901 becomes 123.***.***-01; input
        /// shorter than 4 gives ***.
        /// </summary>
        private static string MascararCpf(string cpf)
        {
            if (string.IsNullOrEmpty(cpf) || cpf.Length < 4) return "***";
            return cpf.Substring(0, 3) + ".***.***-" + cpf.Substring(cpf.Length - 2);
        }

        /// <summary>
        /// Repeated calls do nothing after the first.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _client.Dispose();
                _disposed = true;
            }
        }

        #endregion
    }
}
