/*
 * Logs this machine in to the remote backend and uses the session to list systems, look up the
 * company id, register users in bulk, and post batches of groups and products. The login e-mail
 * and password both come from the company CNPJ digits. The returned bearer token and a local
 * expiry sit in instance fields, so each instance keeps its own session. Public calls first pass
 * through GarantirLoginAsync, then through a GET or POST helper that logs in again and repeats the
 * request once on a 401. Failures are written to a per-day log file and raised as exceptions
 * carrying the HTTP status and response body.
 */
using INTEGRACOES.RALLAVIK.DTO.Core.Requests;
using INTEGRACOES.RALLAVIK.DTO.Core.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using UTEIS;

namespace INTEGRACOES.RALLAVIK.Controller.Core
{
    /// <summary>
    /// All session state lives in the instance, so callers that want to reuse one login must keep
    /// using the same instance.
    /// </summary>
    public class ControllerRallavikCore
    {
        // URL base do backend (Core): /auth, /core/grupos, /core/produtos
        private static readonly string BaseUrl = System.Configuration.ConfigurationManager.AppSettings["Rallavik.Url"] ?? "https://api.rallavik.example";
        /// <summary>
        /// Every endpoint is composed from BaseUrl once, when the type is first used; because these
        /// are static readonly, a changed base URL setting only takes effect after the process
        /// restarts.
        /// </summary>
        private static readonly string UrlLogin = BaseUrl + "/api/auth/login";
        private static readonly string UrlUsuariosLote = BaseUrl + "/api/auth/usuarios/lote";
        private static readonly string UrlSistemas = BaseUrl + "/api/auth/sistemas";
        private static readonly string UrlMe = BaseUrl + "/api/auth/me";
        private static readonly string UrlGrupos = BaseUrl + "/api/core/grupos";
        private static readonly string UrlProdutos = BaseUrl + "/api/core/produtos";

        /// <summary>
        /// The client is injected; this class never creates or disposes it, and its Timeout is the
        /// limit quoted in the batch timeout messages.
        /// </summary>
        private readonly HttpClient _http;
        /// <summary>
        /// Empty until the first successful login; every request helper attaches it as a Bearer
        /// header only when it is non-empty.
        /// </summary>
        private string _token;
        /// <summary>
        /// Starts at DateTime.MinValue so the very first GarantirLoginAsync call always performs a
        /// login.
        /// </summary>
        private DateTime _tokenExpiraEm = DateTime.MinValue;

        /// <summary>Limite de itens por lote de cadastro.</summary>
        public const int MaxItensLote = 500;

        /// <summary>
        /// Only stores the client; no request is made until a public method runs.
        /// </summary>
        public ControllerRallavikCore(HttpClient httpClient)
        {
            _http = httpClient;
        }

        // ------------------------------------------------------------------
        // Identidade da máquina no RALLAVIK
        // Usuário derivado do CNPJ da empresa (só dígitos):
        //   email = "<CNPJ14>@svc.rallavik.example"
        //   senha = gerada a partir do CNPJ em CTB_V2 (GerarSenha).
        // ------------------------------------------------------------------
        private static string Cnpj14
        {
            get
            {
                // Keeps only the digits of the company CNPJ, so a formatted 12.345.678/0001-90
                // becomes 12345678000190 and a null CNPJ becomes an empty string; it is recomputed
                // on every access.
                var cnpj = UteisEmpresa.Cnpj ?? "";
                var sb = new StringBuilder();
                foreach (var c in cnpj) if (char.IsDigit(c)) sb.Append(c);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The login e-mail is the CNPJ digits followed by a fixed service domain.
        /// </summary>
        public static string EmailMaquina => Cnpj14 + "@svc.rallavik.example";

        /// <summary>
        /// The password is computed by GerarSenha from the same digits on each access, so e-mail
        /// and password always refer to the same company.
        /// </summary>
        public static string SenhaMaquina => INTEGRACOES.RALLAVIK.Controller.CTB_V2.ControllerCTB_V2.GerarSenha(Cnpj14);

        // ------------------------------------------------------------------
        // Log local (ArquivoLogAuto em log_rallavik/)
        // ------------------------------------------------------------------
        private static readonly string LogRallavik =
            AppDomain.CurrentDomain.BaseDirectory + "\\log_rallavik\\LogRallavikCore_" +
            UTEIS.UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        /// <summary>
        /// Writes one error entry prefixed [X] with method, message and the full exception text, or
        /// (null) when none is given.
        /// </summary>
        private void LogErro(string metodo, string mensagem, Exception ex)
        {
            // Any failure while writing the log is swallowed, so logging cannot replace the error
            // being reported.
            try
            {
                var texto = "[X] " + metodo + " -- " + mensagem + Environment.NewLine + "EX: " + (ex != null ? ex.ToString() : "(null)");
                UTEIS.UteisForms.ArquivoLogAuto(LogRallavik, texto);
            }
            catch { }
        }

        /// <summary>
        /// Same layout as LogErro with an [i] prefix and no exception part; it also swallows its
        /// own failures.
        /// </summary>
        private void LogInfo(string metodo, string mensagem)
        {
            try
            {
                UTEIS.UteisForms.ArquivoLogAuto(LogRallavik, "[i] " + metodo + " -- " + mensagem);
            }
            catch { }
        }

        // ------------------------------------------------------------------
        // Autenticação
        // ------------------------------------------------------------------
        /// <summary>
        /// POST /api/auth/login com as credenciais da máquina.
        /// Se o login falhar, lança exceção orientando a contatar o suporte.
        /// </summary>
        public async Task LoginOuRegistrarAsync()
        {
            // Only a login is attempted; when TentarLoginAsync returns false the caller gets an
            // exception, so code after this call can rely on _token being set.
            if (await TentarLoginAsync().ConfigureAwait(false))
                return;

            throw new Exception("Empresa não habilitada no RALLAVIK (login do usuário de carga " + EmailMaquina + " falhou).\n"
                + "Entre em contato com a Nortec Software para habilitar a integração. Detalhes em log_rallavik.");
        }

        /// <summary>
        /// Every failure path returns false instead of throwing: HTTP error, missing token, or any
        /// exception. Each is logged, so LoginOuRegistrarAsync can raise one uniform message.
        /// </summary>
        private async Task<bool> TentarLoginAsync()
        {
            HttpResponseMessage response = null;
            string corpo = null;
            try
            {
                var request = new LoginRequest { Email = EmailMaquina, Senha = SenhaMaquina };
                var conteudo = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                response = await _http.PostAsync(UrlLogin, conteudo).ConfigureAwait(false);
                // The body is read before the status check so that it can be included in the log
                // on failure.
                corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    LogInfo("TentarLoginAsync", "Login falhou (HTTP " + (int)response.StatusCode + ") - body=" + corpo);
                    return false;
                }

                // A success status with a null body or an empty Token still counts as a failed
                // login.
                var loginResponse = JsonConvert.DeserializeObject<LoginResponse>(corpo);
                if (loginResponse == null || string.IsNullOrEmpty(loginResponse.Token))
                {
                    LogErro("TentarLoginAsync", "Login retornou resposta vazia/invalida. body=" + corpo, null);
                    return false;
                }

                _token = loginResponse.Token;
                // The token is treated as valid for 55 minutes in UTC; a login at 10:00 makes
                // GarantirLoginAsync log in again on any call from 10:55 on. An earlier 401 is
                // still handled by the retry helpers.
                _tokenExpiraEm = DateTime.UtcNow.AddMinutes(55);
                return true;
            }
            catch (Exception ex)
            {
                // response is null when PostAsync itself threw, so the status code is read only if
                // a response arrived.
                var statusStr = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                LogErro("TentarLoginAsync", "Falha no POST de login. status=" + statusStr, ex);
                return false;
            }
        }

        // ------------------------------------------------------------------
        // GET /api/auth/sistemas - lista os sistemas
        // ------------------------------------------------------------------
        public async Task<List<SistemaResponse>> ListarSistemasAsync()
        {
            // Ensures a session, then GETs with one 401 retry; a JSON null body yields an empty
            // list rather than null.
            await GarantirLoginAsync().ConfigureAwait(false);

            var response = await GetComRetryAsync(UrlSistemas).ConfigureAwait(false);
            var corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                throw new Exception("Falha ao consultar sistemas: HTTP " + (int)response.StatusCode + " - " + corpo);

            return JsonConvert.DeserializeObject<List<SistemaResponse>>(corpo) ?? new List<SistemaResponse>();
        }

        // ------------------------------------------------------------------
        // GET /api/auth/me?campos=cnpj,empresaId - consulta o empresaId (GUID) da empresa desta máquina pelo CNPJ.
        // Exige sessão autenticada (Bearer).
        // ------------------------------------------------------------------
        public async Task<string> ConsultarEmpresaIdAsync()
        {
            await GarantirLoginAsync().ConfigureAwait(false);

            var cnpj14 = Cnpj14;
            // The comma in the campos list is sent already encoded as %2C, only the CNPJ digits
            // are escaped, and sistema is fixed to Retaguarda.
            var url = UrlMe + "?campos=cnpj%2CempresaId&cnpj=" + Uri.EscapeDataString(cnpj14) + "&sistema=Retaguarda";

            var response = await GetComRetryAsync(url).ConfigureAwait(false);
            var corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                throw new Exception("Falha ao consultar empresaId em /me: HTTP " + (int)response.StatusCode + " - " + corpo);

            var lista = JsonConvert.DeserializeObject<List<MeResponse>>(corpo);
            // Only the first element of the returned array is used; an empty array or a missing
            // EmpresaId throws.
            if (lista == null || lista.Count == 0 || string.IsNullOrEmpty(lista[0].EmpresaId))
                throw new Exception("Resposta de /me não trouxe empresaId. body=" + corpo);

            // Confere se a resposta bate com o CNPJ pedido antes de persistir (defesa contra resposta errada do backend)
            var cnpjRetornado = SomenteDigitos(lista[0].Cnpj);
            // Both sides are compared as digits only, so 12.345.678/0001-90 from the server
            // matches a request for 12345678000190; any other value throws and no id is returned.
            if (cnpjRetornado != cnpj14)
                throw new Exception("Resposta de /me trouxe um CNPJ diferente do esperado (pedido=" + cnpj14 + ", retornado=" + (cnpjRetornado ?? "(vazio)") + ") - empresaId NÃO salvo por segurança. body=" + corpo);

            return lista[0].EmpresaId;
        }

        /// <summary>
        /// Same digit filter as Cnpj14 but for any string; null or empty input returns an empty
        /// string, never null.
        /// </summary>
        private static string SomenteDigitos(string valor)
        {
            if (string.IsNullOrEmpty(valor)) return "";
            var sb = new StringBuilder();
            foreach (var c in valor) if (char.IsDigit(c)) sb.Append(c);
            return sb.ToString();
        }

        // ------------------------------------------------------------------
        // POST /api/auth/usuarios/lote - registro de usuários por sistema/recurso/ação.
        // empresaGuidRallavik é o GUID da empresa no RALLAVIK.
        // ------------------------------------------------------------------
        public async Task RegistrarUsuariosLoteAsync(string empresaGuidRallavik, List<SistemaPermissaoLoteDto> sistemas)
        {
            // Both checks run before any logging or network call. A blank company GUID throws with
            // a hint naming the current company id, and a null or empty system list throws
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(empresaGuidRallavik))
                throw new Exception("Empresa sem guid_rallavik configurado - o RALLAVIK exige o GUID da empresa pra registrar usuários (contrato mudou em 30/07/2026). Preencha: UPDATE empresa SET guid_rallavik = '<guid>' WHERE empresa_id = " + UteisEmpresa.IdEmpresa + ".");
            if (sistemas == null || sistemas.Count == 0)
                throw new ArgumentException("Selecione ao menos um sistema.", "sistemas");

            HttpResponseMessage response = null;
            string corpo = null;
            // Summary reused in every log line and error for this call, with each system written
            // as id, colon, and its recurso:acao pairs, and systems joined by a pipe; two systems
            // give A: prod:ler, prod:gravar | B: nf:ler.
            var permissoesResumo = string.Join(" | ", sistemas.Select(s => s.sistemaId + ": " + string.Join(", ", s.permissoes.Select(p => p.recurso + ":" + p.acao))));
            try
            {
                // The company GUID and the system list go in a single request body; the lists are
                // not split by MaxItensLote here.
                var bodyObj = new UsuariosLoteRequest { empresaId = empresaGuidRallavik, sistemas = sistemas };
                var json = JsonConvert.SerializeObject(bodyObj);

                using (var request = new HttpRequestMessage(HttpMethod.Post, UrlUsuariosLote))
                {
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                    // This request attaches whatever token is currently held and is sent once. It
                    // does not go through GarantirLoginAsync or the 401 retry helpers.
                    if (!string.IsNullOrEmpty(_token))
                        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                    response = await _http.SendAsync(request).ConfigureAwait(false);
                    corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Logged for every response, success or not; the user count is taken from the
                    // first system only and is 0 when that list is null.
                    LogInfo("RegistrarUsuariosLoteAsync", "permissoes=" + permissoesResumo + " usuarios=" + (sistemas[0].usuarios != null ? sistemas[0].usuarios.Count : 0) + " HTTP " + (int)response.StatusCode + " body=" + corpo);

                    // The exception thrown here is caught below, logged again as an error with its
                    // status, and rethrown.
                    if (!response.IsSuccessStatusCode)
                        throw new Exception("Falha no registro de usuários (permissões=" + permissoesResumo + "): HTTP " + (int)response.StatusCode + " - " + corpo);
                }
            }
            catch (Exception ex)
            {
                // response is still null if SendAsync threw, so the status is reported as missing
                // in that case.
                var statusStr = response != null ? ((int)response.StatusCode).ToString() : "(sem response)";
                LogErro("RegistrarUsuariosLoteAsync", "Falha no lote. permissoes=" + permissoesResumo + " status=" + statusStr, ex);
                // throw; rethrows the same exception with its stack after the error log, covering
                // both HTTP failures and transport errors.
                throw;
            }
        }

        /// <summary>
        /// Logs in when there is no token or the local 55-minute window has passed; otherwise it
        /// does nothing, so repeated calls inside the window cost no request.
        /// </summary>
        private async Task GarantirLoginAsync()
        {
            if (string.IsNullOrEmpty(_token) || DateTime.UtcNow >= _tokenExpiraEm)
                await LoginOuRegistrarAsync().ConfigureAwait(false);
        }

        // ------------------------------------------------------------------
        // POST /api/core/grupos - envia até MaxItensLote grupos
        // Faz login automático no primeiro envio e re-login + retry 1x em 401 (token expirado)
        // ------------------------------------------------------------------
        public Task<List<LoteItemResultado>> EnviarGruposLoteAsync(List<GrupoRequest> lote)
        {
            // Groups and products share EnviarLoteAsync. The count is passed separately because
            // the list goes on as object, and a null list maps to 0 so the emptiness check rejects
            // it.
            return EnviarLoteAsync(UrlGrupos, lote, lote != null ? lote.Count : 0, "grupos");
        }

        // ------------------------------------------------------------------
        // POST /api/core/produtos - envia até MaxItensLote produtos
        // ------------------------------------------------------------------
        public Task<List<LoteItemResultado>> EnviarProdutosLoteAsync(List<ProdutoRequest> lote)
        {
            // Same path as the groups batch, only with the products endpoint and a products label
            // in the messages.
            return EnviarLoteAsync(UrlProdutos, lote, lote != null ? lote.Count : 0, "produtos");
        }

        private async Task<List<LoteItemResultado>> EnviarLoteAsync(string url, object lote, int totalItens, string contexto)
        {
            // Both limits are checked before logging in. With MaxItensLote at 500, a list of 501
            // items throws and must be split by the caller into chunks of at most 500.
            if (lote == null || totalItens == 0)
                throw new ArgumentException("Lote de " + contexto + " vazio.", nameof(lote));
            if (totalItens > MaxItensLote)
                throw new ArgumentException("Lote de " + contexto + " acima do limite de " + MaxItensLote + " itens (recebido: " + totalItens + "). Fatiar antes de enviar.", nameof(lote));

            await GarantirLoginAsync().ConfigureAwait(false);

            // Measures only the request/response exchange, for the elapsed milliseconds in the log
            // lines.
            var cronometro = Stopwatch.StartNew();
            HttpResponseMessage response;
            string corpo;
            try
            {
                // HttpClient reports its Timeout elapsing as TaskCanceledException. That case is
                // logged with elapsed time and the configured limit, then rethrown as a plain
                // Exception wrapping it. Other exceptions pass through without a log entry.
                response = await PostComRetryAsync(url, lote).ConfigureAwait(false);
            }
            catch (TaskCanceledException ex)
            {
                cronometro.Stop();
                LogErro("EnviarLoteAsync", "TIMEOUT no lote de " + totalItens + " " + contexto + " apos " + cronometro.ElapsedMilliseconds + " ms (limite configurado: " + _http.Timeout.TotalSeconds + "s).", ex);
                throw new Exception("Timeout ao enviar lote de " + totalItens + " " + contexto + " (sem resposta em " + _http.Timeout.TotalSeconds + "s).", ex);
            }
            cronometro.Stop();

            corpo = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Any non-success status is logged with elapsed time and body, then thrown; a 401 here
            // means the repeat after a fresh login was also refused.
            if (!response.IsSuccessStatusCode)
            {
                LogErro("EnviarLoteAsync", "Falha no lote de " + totalItens + " " + contexto + " apos " + cronometro.ElapsedMilliseconds + " ms. HTTP " + (int)response.StatusCode + " body=" + corpo, null);
                throw new Exception("Falha no envio do lote de " + contexto + ": HTTP " + (int)response.StatusCode + " - " + corpo);
            }

            LogInfo("EnviarLoteAsync", "Lote de " + totalItens + " " + contexto + " OK - HTTP " + (int)response.StatusCode + " em " + cronometro.ElapsedMilliseconds + " ms. body=" + corpo);

            // Expects a JSON array of per-item results; a literal null body throws instead of
            // returning null.
            var resultado = JsonConvert.DeserializeObject<List<LoteItemResultado>>(corpo);
            if (resultado == null)
                throw new Exception("O lote de " + contexto + " retornou uma resposta vazia ou inválida. body=" + corpo);
            return resultado;
        }

        // ------------------------------------------------------------------
        // Helpers internos
        // ------------------------------------------------------------------

        // Executa o POST; se voltar 401 (token expirado), faz login e tenta uma única vez mais.
        private async Task<HttpResponseMessage> PostComRetryAsync(string url, object payload)
        {
            // Serialized once, so the retry sends exactly the same content.
            var json = JsonConvert.SerializeObject(payload);
            var response = await EnviarPostAutenticadoAsync(url, json).ConfigureAwait(false);

            // Only a 401 triggers a retry, and only once. LoginOuRegistrarAsync throws if the new
            // login fails, so the second send always carries a fresh token. Any other status is
            // returned unchanged.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await LoginOuRegistrarAsync().ConfigureAwait(false);
                response = await EnviarPostAutenticadoAsync(url, json).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>
        /// A new request message is built on each call because HttpClient does not send the same
        /// HttpRequestMessage twice; using disposes the request, while the response goes back to
        /// the caller.
        /// </summary>
        private async Task<HttpResponseMessage> EnviarPostAutenticadoAsync(string url, string json)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");

                if (!string.IsNullOrEmpty(_token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                return await _http.SendAsync(request).ConfigureAwait(false);
            }
        }

        // Mesmo padrão do PostComRetryAsync, simétrico pra requests GET (ex.: GET /api/auth/sistemas).
        private async Task<HttpResponseMessage> GetComRetryAsync(string url)
        {
            // Same single 401 retry as PostComRetryAsync, with the new token picked up when the
            // request is rebuilt.
            var response = await EnviarGetAutenticadoAsync(url).ConfigureAwait(false);

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await LoginOuRegistrarAsync().ConfigureAwait(false);
                response = await EnviarGetAutenticadoAsync(url).ConfigureAwait(false);
            }

            return response;
        }

        /// <summary>
        /// GET carries no body; only the Bearer header is added when a token is held.
        /// </summary>
        private async Task<HttpResponseMessage> EnviarGetAutenticadoAsync(string url)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                if (!string.IsNullOrEmpty(_token))
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _token);

                return await _http.SendAsync(request).ConfigureAwait(false);
            }
        }
    }
}
