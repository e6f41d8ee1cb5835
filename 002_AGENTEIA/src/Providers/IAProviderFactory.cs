using System;
using AGENTEWHATSAPP.Models;
using POJOS;
using UTEIS;

namespace AGENTEWHATSAPP.Providers
{
    /// <summary>
    /// Builds the provider from a company's ia_configuracao row: the OpenAI-style chat/completions
    /// API at base_url, with the model in modelo_padrao and the key kept encrypted in
    /// api_key_encrypted (UTEIS.Criptografia).
    /// </summary>
    public static class IAProviderFactory
    {
        public static IIAProvider CriarDeConfiguracaoTabela(IAConfiguracao config)
        {
            if (string.IsNullOrWhiteSpace(config.base_url))
                throw new Exception("IA sem base_url configurada (provedor " + config.provider + ").");
            string apiKey;
            try { apiKey = Criptografia.DescriptografaTexto(config.api_key_encrypted); }
            catch { throw new Exception("Chave da API de IA inválida: api_key_encrypted não foi gravada criptografada."); }
            return new OpenAICompativelProvider(config.base_url, apiKey, config.modelo_padrao);
        }
    }
}
