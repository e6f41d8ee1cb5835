using System.Threading.Tasks;

namespace AGENTEWHATSAPP.Models
{
    /// <summary>
    /// An AI provider: sends one system prompt and one user message and never throws; a failed
    /// call comes back with sucesso false and the reason in erro.
    /// </summary>
    public interface IIAProvider
    {
        Task<IAResposta> EnviarMensagemAsync(string systemPrompt, string userMessage, int maxTokens, decimal temperature);
    }
}
