/*
 * Wraps ZKongClient with the session state needed to call the ZKong label API: an RSA-encrypted
 * login token plus the store, merchant and agency IDs sent in each payload. Every public operation
 * first calls EnsureContextoAsync, which logs in if no token is held and then picks a store if
 * none is known. The call then goes through ExecutarComReauthAsync, which logs in again once when
 * the error message reports HTTP 401 or 403. IDs given as zero are filled in from the login user
 * or the chosen store. A non-zero configured ID is never overwritten. Each step is appended to a
 * daily text file, and any failure to write that file is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using INTEGRACOES.ZKong.Clients;
using INTEGRACOES.ZKong.Models;
using Newtonsoft.Json.Linq;

namespace INTEGRACOES.ZKong.Services
{
    /// <summary>
    /// Orquestra a autenticação (RSA) e as operações de etiquetas eletrônicas ZKong.
    /// O token e os IDs (store/merchant/agency) são mantidos internamente e o token
    /// é renovado quando a API responde 401/403.
    /// </summary>
    public class ZKongService : IDisposable
    {
        private readonly ZKongClient _client;
        private readonly string _logPath;
        private readonly string _account;
        private readonly string _senha;
        // Seleção de loja: externalStoreId configurado (prioritário).
        private readonly string _externalStoreId;

        /// <summary>
        /// Zero means not configured. These fields are filled in at most once, by LoginAsync or
        /// EnsureStoreResolvedAsync, and are then sent in request payloads.
        /// </summary>
        private long _storeId;
        private long _merchantId;
        private long _agencyId;
        /// <summary>
        /// A null or empty token is what triggers a new login in EnsureLoginAsync, so clearing it
        /// forces the next operation to log in again.
        /// </summary>
        private string _token;
        private bool _contextoResolvido;
        private bool _disposed;

        public ZKongService(string url, string account, string senha,
            long storeId, long merchantId, long agencyId, int timeout,
            string externalStoreId = null)
        {
            // Only the URL and the account are required. A null password is turned into an empty
            // string and still encrypted and sent.
            if (string.IsNullOrWhiteSpace(url))
                throw new InvalidOperationException("URL da API ZKong não configurada (url_zkong).");
            if (string.IsNullOrWhiteSpace(account))
                throw new InvalidOperationException("Conta ZKong não configurada (account_zkong).");

            _account = account;
            _senha = senha ?? string.Empty;
            _storeId = storeId;
            _merchantId = merchantId;
            _agencyId = agencyId;
            // Trimmed here so it matches store values that are trimmed the same way during store
            // selection; an empty value means no store preference.
            _externalStoreId = (externalStoreId ?? string.Empty).Trim();
            _client = new ZKongClient(url, timeout);

            // Log files go under log/zkong next to the application executable, one file per day,
            // named by Log().
            _logPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "log", "zkong");
            try
            {
                if (!System.IO.Directory.Exists(_logPath))
                    System.IO.Directory.CreateDirectory(_logPath);
            }
            catch
            {
                // Log em arquivo é best-effort, não pode derrubar a operação.
            }
        }

        public long StoreId
        {
            get { return _storeId; }
        }

        public long MerchantId
        {
            get { return _merchantId; }
        }

        public long AgencyId
        {
            get { return _agencyId; }
        }

        #region Contexto / autenticação

        /// <summary>
        /// Faz login e resolve a loja para validar a integração e cachear o storeId.
        /// </summary>
        public async Task TestarConexaoAsync()
        {
            // Runs the same login and store resolution that every operation performs, so a wrong
            // account or an ambiguous store shows up here.
            await EnsureContextoAsync();
        }

        public async Task LoginAsync()
        {
            try
            {
                Log("Login", "REQUEST getPublicKey");
                ZKongResponse<string> pk = await _client.GetPublicKeyAsync();
                // Login needs two requests: the public key must be fetched first because the
                // password is encrypted with it.
                if (pk == null || !pk.Success || string.IsNullOrEmpty(pk.Data))
                    throw new Exception("Falha ao obter chave pública: " + (pk != null ? pk.Message : "resposta nula"));

                string passwordEnc = ZKongRsa.EncryptPassword(pk.Data, _senha);

                ZKongResponse<ZKongLoginData> login = await _client.LoginAsync(_account, passwordEnc);
                if (login == null || !login.Success || login.Data == null || string.IsNullOrEmpty(login.Data.Token))
                    throw new Exception("Falha no login: " + (login != null ? login.Message : "resposta nula"));

                _token = login.Data.Token;
                // The token is stored both here, for the "already logged in" check, and in the
                // client, which sends it on later requests.
                _client.SetToken(_token);

                ZKongUser user = login.Data.CurrentUser;
                if (user != null)
                {
                    // Only IDs still at zero are filled in. For example, a user MerchantId of " 42
                    // " becomes 42, while an unparseable value leaves the field at 0 for the store
                    // step to fill.
                    if (_merchantId == 0 && long.TryParse((user.MerchantId ?? "").Trim(), out long merchant))
                        _merchantId = merchant;
                    if (_agencyId == 0 && user.AgencyId != null)
                        _agencyId = user.AgencyId.Value;
                }

                Log("Login", string.Format("OK user={0} merchantId={1} agencyId={2}",
                    login.Data.UserName, _merchantId, _agencyId));
            }
            catch (Exception ex)
            {
                // Clearing the token after any failure makes the next operation try a full login
                // again instead of reusing a stale token.
                _token = null;
                Log("Login", "ERRO: " + ex.Message);
                throw;
            }
        }

        private async Task EnsureLoginAsync()
        {
            // Intencionalmente só o login; a resolução da loja fica em EnsureStoreResolvedAsync.
            if (string.IsNullOrEmpty(_token))
                await LoginAsync();
        }

        private async Task EnsureContextoAsync()
        {
            await EnsureLoginAsync();
            await EnsureStoreResolvedAsync();
        }

        private async Task EnsureStoreResolvedAsync()
        {
            // A non-zero configured storeId skips the store list request entirely, so merchant and
            // agency IDs then come only from configuration or the login user.
            if (_contextoResolvido || _storeId != 0) { _contextoResolvido = true; return; }

            // The store list goes through the reauth wrapper, so a 401 here triggers one new login
            // before the request is repeated.
            var resp = await ExecutarComReauthAsync(() => _client.GetStoreListAsync());
            var stores = resp != null && resp.Success && resp.Data != null ? resp.Data : null;
            if (stores == null || stores.Count == 0)
                throw new Exception("ZKong: nenhuma loja encontrada para a conta '" + _account + "'. Verifique as permissões/credenciais.");

            // Seleciona a loja: prioridade para o externalStoreId configurado; sem ele,
            // só aceita conta com uma única loja.
            ZKongStore escolhida;
            if (!string.IsNullOrEmpty(_externalStoreId))
            {
                // Matching ignores case and surrounding spaces: a configured "loja01" matches a
                // store whose ExternalStoreId is " LOJA01 ". If several stores match, the first
                // one in the list is taken.
                escolhida = stores.FirstOrDefault(l =>
                    string.Equals((l.ExternalStoreId ?? "").Trim(), _externalStoreId, StringComparison.OrdinalIgnoreCase));
                if (escolhida == null)
                    throw new Exception(string.Format(
                        "ZKong: nenhuma loja com externalStoreId='{0}'. Disponíveis: {1}",
                        _externalStoreId, string.Join(", ", stores.Select(l => (l.ExternalStoreId ?? "?") + "→" + l.StoreId))));
            }
            else if (stores.Count == 1)
            {
                escolhida = stores[0];
            }
            else
            {
                // The error lists every store as externalId→storeId, with "?" where a store has no
                // external ID, so the right value can be configured.
                throw new Exception(string.Format(
                    "ZKong: a conta tem {0} lojas. Configure 'external_store_zkong' (ou 'storeid_zkong'). Disponíveis: {1}",
                    stores.Count, string.Join(", ", stores.Select(l => (l.ExternalStoreId ?? "?") + "→" + l.StoreId))));
            }

            // The chosen store's merchant and agency IDs only fill values that are still zero
            // after login.
            _storeId = escolhida.StoreId;
            if (_merchantId == 0 && escolhida.MerchantId != null) _merchantId = escolhida.MerchantId.Value;
            if (_agencyId == 0 && escolhida.AgencyId != null) _agencyId = escolhida.AgencyId.Value;
            _contextoResolvido = true;

            Log("Contexto", string.Format("storeId={0} merchantId={1} agencyId={2} (loja '{3}')",
                _storeId, _merchantId, _agencyId, escolhida.StoreName));
        }

        // Executa a operação e, em caso de 401/403, refaz o login (renova token) uma vez.
        private async Task<T> ExecutarComReauthAsync<T>(Func<Task<T>> operacao) where T : class
        {
            // The operation delegate is called again on retry, so it must build a new request each
            // time rather than reuse a consumed one.
            try
            {
                return await operacao();
            }
            catch (Exception ex) when (ex.Message.Contains("HTTP 401") || ex.Message.Contains("HTTP 403"))
            {
                Log("Reauth", "Token expirado/inválido — refazendo login");
                _token = null;
                await LoginAsync();
                // The second attempt has no catch around it, so a repeated 401/403 or any other
                // error goes to the caller.
                return await operacao();
            }
        }

        #endregion

        #region API produtos / etiquetas

        /// <summary>
        /// Items are materialized once so the logged count and the payload's dataList come from the
        /// same list; unitName is passed through to the payload unchanged.
        /// </summary>
        public async Task<ZKongResponse<JObject>> EnviarProdutosAsync(IEnumerable<ZKongItem> itens, int unitName = 1)
        {
            await EnsureContextoAsync();
            var itensList = itens.ToList();
            var payload = new { agencyId = _agencyId, merchantId = _merchantId, storeId = _storeId, unitName = unitName, dataList = itensList };
            Log("Importar", string.Format("REQUEST {0} itens store={1}", itensList.Count, _storeId));

            ZKongResponse<JObject> resp = await ExecutarComReauthAsync(() => _client.BatchImportItemAsync(payload));

            // On failure the response Data is logged as one-line JSON, because the API may
            // describe the rejected items there.
            if (resp == null || !resp.Success)
                Log("Importar", string.Format("FALHA code={0} msg={1} data={2}",
                    resp != null ? resp.Code.ToString() : "-", resp != null ? resp.Message : "",
                    resp != null && resp.Data != null ? resp.Data.ToString(Newtonsoft.Json.Formatting.None) : ""));
            else
                Log("Importar", "OK code=" + resp.Code);

            return resp;
        }

        public async Task<ZKongResponse<object>> VincularAsync(string itemBarcode, string eslBarcode)
        {
            await EnsureContextoAsync();
            // Binds one product barcode to one tag barcode in the resolved store; the barcodes are
            // sent exactly as given.
            var payload = new { itemBarcode = itemBarcode, eslBarcode = eslBarcode, storeId = _storeId };
            Log("Vincular", string.Format("REQUEST item={0} tag={1}", itemBarcode, eslBarcode));

            ZKongResponse<object> resp = await ExecutarComReauthAsync(() => _client.BindItemPriceTagAsync(payload));
            LogResultado("Vincular", resp);
            return resp;
        }

        public async Task<ZKongResponse<object>> VincularLoteAsync(List<TagItemBind> binds)
        {
            await EnsureContextoAsync();
            // A null binds list is logged as 0 bindings but is still sent as a null dataList.
            var payload = new { storeId = _storeId, dataList = binds };
            Log("VincularLote", "REQUEST " + (binds != null ? binds.Count : 0) + " vínculos");

            ZKongResponse<object> resp = await ExecutarComReauthAsync(() => _client.BatchBindAsync(payload));
            LogResultado("VincularLote", resp);
            return resp;
        }

        public async Task<ZKongResponse<object>> ForcarRefreshAsync(List<string> barCodes)
        {
            await EnsureContextoAsync();
            var payload = new
            {
                storeId = _storeId,
                barCodes = barCodes ?? new List<string>() // vazio = refresh em TODAS as tags
            };
            Log("Refresh", "REQUEST " + (barCodes == null || barCodes.Count == 0 ? "TODAS as tags" : barCodes.Count + " tags"));

            ZKongResponse<object> resp = await ExecutarComReauthAsync(() => _client.UpdateForceByBarCodesAsync(payload));
            LogResultado("Refresh", resp);
            return resp;
        }

        public async Task<ZKongResponse<object>> ExcluirProdutosAsync(IEnumerable<string> barcodes)
        {
            await EnsureContextoAsync();
            // Blanks are removed, values are trimmed, and duplicates are removed after trimming,
            // with a case-sensitive comparison. For example, ["A ", "A", " ", "a"] becomes ["A",
            // "a"].
            List<string> lista = (barcodes ?? Enumerable.Empty<string>())
                .Where(b => !string.IsNullOrWhiteSpace(b))
                .Select(b => b.Trim())
                .Distinct()
                .ToList();
            // With nothing to delete, no request is made and null is returned, so callers must
            // handle a null response.
            if (lista.Count == 0) return null;

            Log("Excluir", string.Format("REQUEST {0} produtos store={1}", lista.Count, _storeId));

            // Exclui primeiro na loja (falha ignorada) e depois no cadastro mestre.
            try
            {
                // The payload with storeId targets the store, and the one without it targets the
                // master catalog. A failure in this store step is logged and skipped so the master
                // deletion still runs.
                LogResultado("Excluir-Loja", await ExecutarComReauthAsync(() => _client.BatchDeleteItemAsync(
                    new { storeId = _storeId, barcodes = lista })));
            }
            catch (Exception exLoja)
            {
                Log("Excluir-Loja", "ERRO (ignorado): " + exLoja.Message);
            }
            // Only this master deletion's response is returned, and its errors propagate to the
            // caller.
            ZKongResponse<object> resp = await ExecutarComReauthAsync(() => _client.BatchDeleteItemAsync(
                new { barcodes = lista }));

            LogResultado("Excluir-Mestre", resp);
            return resp;
        }

        private void LogResultado<T>(string operacao, ZKongResponse<T> resp)
        {
            // A null response is logged as FALHA with code "-" instead of throwing.
            Log(operacao, string.Format("{0} code={1} msg={2}",
                resp != null && resp.Success ? "OK" : "FALHA",
                resp != null ? resp.Code.ToString() : "-",
                resp != null ? resp.Message : ""));
        }

        #endregion

        #region Infra

        private void Log(string operacao, string mensagem)
        {
            try
            {
                // The file name uses the current date, so entries roll over to a new file at
                // midnight. The operation name is padded to 12 characters so the log columns line
                // up.
                string arquivo = System.IO.Path.Combine(_logPath, DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
                string linha = string.Format("[{0:HH:mm:ss.fff}] [{1}] {2}{3}",
                    DateTime.Now, operacao.PadRight(12), mensagem, Environment.NewLine);
                System.IO.File.AppendAllText(arquivo, linha, System.Text.Encoding.UTF8);
            }
            catch
            {
                // best-effort
            }
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls harmless, because the client is disposed only
            // once.
            if (!_disposed)
            {
                _client.Dispose();
                _disposed = true;
            }
        }

        #endregion
    }
}
