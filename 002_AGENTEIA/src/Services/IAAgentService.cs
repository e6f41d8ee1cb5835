/*
 * Sends a prompt to the AI provider configured for one company and records the usage of each call.
 * EnviarMensagemAsync loads the company configuration, which is cached in _config, and builds a
 * provider from it, swapping in the simpler model when asked. It then caps the token limit, awaits
 * the reply and writes a usage log row. EnviarMensagemJsonAsync builds on it: it requires a
 * successful reply, cuts the text down to its JSON body and deserializes it into the requested
 * type. Log writes swallow every exception, so a logging failure never changes what the caller
 * receives.
 */
using AGENTEWHATSAPP.Models;
using AGENTEWHATSAPP.Providers;
using DAO;
using Newtonsoft.Json;
using POJOS;
using System;
using System.Threading.Tasks;

namespace AGENTEIA.Services
{
    public class IAAgentService
    {
        private readonly int _empresaId;
        private readonly int _usuarioId;
        /// <summary>
        /// Filled by the first CarregarConfiguracao call and returned unchanged afterwards, so this
        /// instance does not see later edits to the stored configuration.
        /// </summary>
        private IAConfiguracao _config;

        public IAAgentService(int empresaId, int usuarioId)
        {
            _empresaId = empresaId;
            _usuarioId = usuarioId;
        }

        /// <summary>
        /// The first call on an instance opens a database connection to load the configuration and
        /// throws if the company has none.
        /// </summary>
        public async Task<IAResposta> EnviarMensagemAsync(
            string systemPrompt,
            string userMessage,
            string agente,
            bool usarModeloSimples = false,
            int maxTokens = 4096,
            decimal temperature = 0.1m)
        {
            var config = CarregarConfiguracao();
            var provider = MontarProvider(config, usarModeloSimples);

            // The lower limit wins when the configuration sets one. With max_tokens 2000 and a
            // request of 4096, 2000 is sent; with max_tokens 0 or 8000, 4096 is sent.
            var tokens = maxTokens;
            if (config.max_tokens > 0 && config.max_tokens < maxTokens)
                tokens = config.max_tokens;

            var resultado = await provider.EnviarMensagemAsync(systemPrompt, userMessage, tokens, temperature).ConfigureAwait(false);
            // Logged whether the call succeeded or not, since the log row carries the success flag
            // and the error text.
            RegistrarLog(agente, resultado);
            return resultado;
        }

        public async Task<T> EnviarMensagemJsonAsync<T>(
            string systemPrompt,
            string userMessage,
            string agente,
            bool usarModeloSimples = false,
            int maxTokens = 4096) where T : class
        {
            // Temperature is fixed at 0.1 for JSON requests, so callers of this method cannot
            // change it.
            var resposta = await EnviarMensagemAsync(systemPrompt, userMessage, agente, usarModeloSimples, maxTokens, 0.1m).ConfigureAwait(false);
            if (!resposta.sucesso)
                throw new Exception("Erro na API de IA (" + agente + "): " + resposta.erro);

            var json = resposta.conteudo.Trim();
            // Keeps only the text from the first '{' to the last '}', or from the first '[' to the
            // last ']' when a '[' comes first (a list of objects), so prose or code fences around
            // the JSON are dropped.
            var inicioJson = json.IndexOf('{');
            var fimJson = json.LastIndexOf('}');
            var inicioArray = json.IndexOf('[');
            // For 'Result: [{"a":1}]' the '[' sits at index 8, before the '{' at index 9, so the
            // bracket pair is used and the whole array is kept.
            if (inicioJson < 0 || fimJson < 0 || (inicioArray >= 0 && inicioArray < inicioJson))
            {
                inicioJson = json.IndexOf('[');
                fimJson = json.LastIndexOf(']');
            }
            if (inicioJson >= 0 && fimJson > inicioJson)
                json = json.Substring(inicioJson, fimJson - inicioJson + 1);

            // Raspagem: se conteudo não é JSON (texto livre da IA), deixa deserialize lançar o erro original.
            return JsonConvert.DeserializeObject<T>(json);
        }

        public IAConfiguracao CarregarConfiguracao()
        {
            if (_config != null)
                return _config;

            using (var conn = new DB.ConexaoSql().Open())
            {
                var dao = new IAConfiguracaoDAO(conn);
                _config = dao.BuscarPorEmpresa(_empresaId);
            }

            // A missing row, or one with ativo false, raises an exception that points the user to
            // the assistant configuration screen.
            if (_config == null || !_config.ativo)
                throw new Exception("IA não configurada para esta empresa (tela Configuração do Assistente IA).");

            return _config;
        }

        private IIAProvider MontarProvider(IAConfiguracao config, bool usarModeloSimples)
        {
            // The simple model is used only when it is both requested and configured; otherwise
            // the provider gets the default model.
            if (usarModeloSimples && !string.IsNullOrWhiteSpace(config.modelo_simples))
            {
                // A new object carries modelo_simples in modelo_padrao so the cached configuration
                // stays as loaded; any property not listed keeps its default in the copy.
                var clone = new IAConfiguracao
                {
                    id = config.id,
                    empresa_id = config.empresa_id,
                    api_key_encrypted = config.api_key_encrypted,
                    provider = config.provider,
                    modelo_padrao = config.modelo_simples,
                    base_url = config.base_url,
                    max_tokens = config.max_tokens,
                    ativo = config.ativo
                };
                return IAProviderFactory.CriarDeConfiguracaoTabela(clone);
            }

            return IAProviderFactory.CriarDeConfiguracaoTabela(config);
        }

        private void RegistrarLog(string agente, IAResposta resposta)
        {
            // Any failure here, including a database error, is swallowed so that logging never
            // fails the AI call whose result is being returned.
            try
            {
                var log = new IALogUso
                {
                    empresa_id = _empresaId,
                    usuario_id = _usuarioId,
                    agente = agente,
                    modelo = resposta.modelo,
                    tokens_input = resposta.tokens_input,
                    tokens_output = resposta.tokens_output,
                    custo_usd = resposta.custo_usd,
                    tempo_ms = resposta.tempo_ms,
                    sucesso = resposta.sucesso,
                    erro_mensagem = resposta.erro
                };

                using (var conn = new DB.ConexaoSql().Open())
                {
                    var dao = new IALogUsoDAO(conn);
                    dao.InserirRegistro(log, null);
                }
            }
            catch { }
        }
    }
}
