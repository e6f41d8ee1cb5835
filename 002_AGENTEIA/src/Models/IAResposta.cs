namespace AGENTEWHATSAPP.Models
{
    /// <summary>
    /// The result of one call to the AI provider: the reply text, or the error when sucesso is
    /// false, with the model, token counts, cost and time that IAAgentService records in ia_log_uso.
    /// </summary>
    public class IAResposta
    {
        public bool sucesso { get; set; }
        public string conteudo { get; set; }
        public string erro { get; set; }
        public string modelo { get; set; }
        public int tokens_input { get; set; }
        public int tokens_output { get; set; }
        public decimal custo_usd { get; set; }
        public int tempo_ms { get; set; }
    }
}
