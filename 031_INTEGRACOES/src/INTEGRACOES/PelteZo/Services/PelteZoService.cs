/*
 * Wraps PelteZoClient with login handling and a per-day text log. The constructor checks
 * configuration, builds the client and creates the log folder. AutenticarAsync signs a JWT from
 * the stored credentials, posts it and hands the returned token to the client. Each public call
 * first runs EnsureLoginAsync, then goes through ExecutarComReauthAsync, which logs in again and
 * retries once on HTTP 401 or 403. Replies are logged and returned unchanged, so callers must
 * still check Error.
 */
using INTEGRACOES.PelteZo.Clients;
using INTEGRACOES.PelteZo.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace INTEGRACOES.PelteZo.Services
{
    public class PelteZoService : IDisposable
    {
        /// <summary>
        /// Owned by this service and released in Dispose.
        /// </summary>
        private readonly PelteZoClient _client;
        private readonly string _logPath;

        // Parâmetros para geração do JWT de autenticação (aud, login e senha).
        private readonly string _aud;
        private readonly string _login;
        private readonly string _senha;
        private readonly JwtOptions _jwtOptions;

        // Token JWT obtido via /login e tempo de vida para revalidação.
        private string _token;
        /// <summary>
        /// Set only by a successful login, to the login time plus ValidadeToken; the expiry is
        /// never read from the token itself. Example: after a login at 08:00, the first call at or
        /// after 08:00 the next day logs in again.
        /// </summary>
        private DateTime _tokenExpira;
        private static readonly TimeSpan ValidadeToken = TimeSpan.FromHours(24);

        private bool _disposed = false;

        /// <summary>
        /// Only url and login are checked. aud is stored as given, a null senha becomes empty, and
        /// a null jwtOptions falls back to JwtOptions.Padrao(). Both checks throw before the client
        /// exists, so a failed construction leaves nothing to dispose.
        /// </summary>
        public PelteZoService(string url, string aud, string login, string senha, int timeout, JwtOptions jwtOptions = null)
        {
            // A URL da API e o login ficam configurados na tabela parametros
            // (colunas url_peltezo e login_peltezo); validamos a presença antes de subir.
            if (string.IsNullOrWhiteSpace(url))
                throw new InvalidOperationException(
                    "URL da API CTributária não configurada (url_peltezo).");

            if (string.IsNullOrWhiteSpace(login))
                throw new InvalidOperationException(
                    "Login CTributária não configurado (login_peltezo).");

            _aud = aud;
            _login = login;
            _senha = senha ?? string.Empty;
            _jwtOptions = jwtOptions ?? JwtOptions.Padrao();
            _client = new PelteZoClient(url, timeout);

            // Logs go under the application's startup folder in log/peltezo; creating that folder
            // here lets Log assume it exists.
            _logPath = Path.Combine(Application.StartupPath, "log", "peltezo");
            if (!Directory.Exists(_logPath))
                Directory.CreateDirectory(_logPath);
        }

        /// <summary>
        /// Gera o JWT de autenticação a partir dos parâmetros configurados,
        /// chama POST /login e guarda o token devolvido para as próximas chamadas.
        /// </summary>
        public async Task AutenticarAsync()
        {
            try
            {
                Log("Login", $"REQUEST /login aud={_aud} login={_login}");

                var jwtAutenticacao = PelteZoJwt.GerarJwtAutenticacao(_aud, _login, _senha, _jwtOptions);
                var resp = await _client.LoginAsync(jwtAutenticacao);

                // A reply counts as a login only when it is non-null, Error is false and Token is
                // non-empty. Otherwise the exception text carries the reply's Message or a fixed
                // fallback.
                if (resp == null || resp.Error || string.IsNullOrEmpty(resp.Token))
                    throw new Exception($"Falha na autenticação: {(resp == null ? "resposta nula" : resp.Message ?? "sem token")}");

                _token = resp.Token;
                _tokenExpira = DateTime.Now.Add(ValidadeToken);
                _client.SetToken(_token);

                Log("Login", $"OK — token obtido (expira {_tokenExpira:yyyy-MM-dd HH:mm})");
            }
            catch (Exception ex)
            {
                // Clearing the token makes the next EnsureLoginAsync try again instead of keeping
                // a stale one; the exception is still rethrown to the caller.
                _token = null;
                Log("Login", $"ERRO: {ex.Message}");
                throw;
            }
        }

        /// <summary>Garante token válido — reloga se expirado ou ausente.</summary>
        private async Task EnsureLoginAsync()
        {
            if (string.IsNullOrEmpty(_token) || DateTime.Now >= _tokenExpira)
                await AutenticarAsync();
        }

        /// <summary>
        /// Executa operação e, se receber 401/403, faz login novamente e tenta de novo.
        /// </summary>
        private async Task<T> ExecutarComReauthAsync<T>(Func<Task<T>> operacao) where T : class
        {
            try
            {
                return await operacao();
            }
            catch (Exception ex) when (ex.Message.Contains("HTTP 401") || ex.Message.Contains("HTTP 403"))
            {
                // Reached only when the exception text contains HTTP 401 or HTTP 403, so this path
                // depends on the client writing that text into its message.
                Log("Reauth", "Token expirado/inválido — refazendo login");
                _token = null;
                await AutenticarAsync();
                // This call is outside the filter, so a second 401 or 403, or a failed re-login,
                // propagates to the caller; each call retries at most once.
                return await operacao(); // segunda tentativa
            }
        }

        /// <summary>
        /// Every public call follows the same order: ensure login, log the request, run with one
        /// reauth retry, log OK or FALHA, and return the reply even when Error is true.
        /// </summary>
        public async Task<PelteZoResponse<string>> EnviarItensAsync(IEnumerable<ProdutoPelteZo> produtos)
        {
            await EnsureLoginAsync();
            Log("EnviarItens", "REQUEST enviaritens");
            var resp = await ExecutarComReauthAsync(() => _client.EnviarItensAsync(produtos));
            LogResultado("EnviarItens", resp);
            return resp;
        }

        public async Task<PelteZoResponse<List<LoteDisponivel>>> ConsultarLoteAsync()
        {
            await EnsureLoginAsync();
            Log("ConsultarLote", "REQUEST consultalote");
            var resp = await ExecutarComReauthAsync(() => _client.ConsultarLoteAsync());
            LogResultado("ConsultarLote", resp);
            return resp;
        }

        public async Task<PelteZoResponse<List<ProdutoPelteZo>>> BuscarLoteAsync()
        {
            await EnsureLoginAsync();
            Log("BuscarLote", "REQUEST buscalote");
            var resp = await ExecutarComReauthAsync(() => _client.BuscarLoteAsync());
            LogResultado("BuscarLote", resp);
            return resp;
        }

        public async Task<PelteZoResponse<object>> ConfirmarLoteAsync(long lote, int posicao)
        {
            await EnsureLoginAsync();
            Log("ConfirmarLote", $"REQUEST confirmalote lote={lote} posicao={posicao}");
            // Built once outside the lambda, so a retry after re-login resends the same request
            // object.
            var req = new ConfirmaLoteRequest { Lote = lote, Posicao = posicao };
            var resp = await ExecutarComReauthAsync(() => _client.ConfirmarLoteAsync(req));
            LogResultado("ConfirmarLote", resp);
            return resp;
        }

        public async Task<PelteZoResponse<List<ProdutoPelteZo>>> GetProdutoPorCodigoAsync(long code)
        {
            await EnsureLoginAsync();
            Log("GetByCode", "REQUEST getProductByCode code=" + code);
            var resp = await ExecutarComReauthAsync(() => _client.GetProdutoPorCodigoAsync(code));
            LogResultado("GetByCode", resp);
            return resp;
        }

        public async Task<PelteZoResponse<List<ProdutoPelteZo>>> GetProdutoPorEanAsync(string ean)
        {
            await EnsureLoginAsync();
            Log("GetByEan", "REQUEST getProductByEan ean=" + ean);
            var resp = await ExecutarComReauthAsync(() => _client.GetProdutoPorEanAsync(ean));
            LogResultado("GetByEan", resp);
            return resp;
        }

        private void LogResultado<T>(string operacao, PelteZoResponse<T> resp)
        {
            // A null reply is logged as FALHA with resposta nula instead of throwing.
            Log(operacao, $"{(resp != null && !resp.Error ? "OK" : "FALHA")} msg={(resp != null ? resp.Message : "resposta nula")}");
        }

        private void Log(string operacao, string mensagem)
        {
            // Any failure in these steps is swallowed by the empty catch, so a logging problem
            // never interrupts an API call.
            try
            {
                var arquivo = System.IO.Path.Combine(_logPath, $"{DateTime.Now:yyyy-MM-dd}.txt");
                // PadRight(14) aligns the operation column, so Login becomes Login plus nine
                // spaces; names longer than 14 characters are not cut.
                var linha = $"[{DateTime.Now:HH:mm:ss.fff}] [{operacao.PadRight(14)}] {mensagem}{Environment.NewLine}";
                File.AppendAllText(arquivo, linha, System.Text.Encoding.UTF8);
            }
            catch { }
        }

        public void Dispose()
        {
            // The flag ensures repeated Dispose calls release the client only once.
            if (!_disposed) { _client.Dispose(); _disposed = true; }
        }
    }
}
