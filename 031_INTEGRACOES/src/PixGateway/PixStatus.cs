namespace INTEGRACOES.PixGateway
{
    /// <summary>
    /// PIX status codes as stored in transcao_pix: the gateway status (status) as one letter
    /// A aprovado, P pendente, C cancelado, E expirado, R reembolsado, D reembolso pendente; the
    /// local status (status_transacao_local) T aberta, A aprovada manualmente, P cancelamento
    /// pendente, F finalizada. Tipo 0 turns a gateway status or a description into the letter,
    /// tipo 1 turns the letter into its description.
    /// </summary>
    public static class PixStatus
    {
        static readonly string[,] Rede =
        {
            { "A", "Aprovado", "approved" }, { "P", "Pendente", "pending" }, { "C", "Cancelado", "cancelled" },
            { "E", "Expirado", "expired" }, { "R", "Reembolsado", "refunded" }, { "D", "Reembolso Pendente", "refund_pending" },
        };

        static readonly string[,] Transacao = { { "T", "Aberta" }, { "A", "Aprovada Manualmente" }, { "P", "Cancelamento Pendente" }, { "F", "Finalizada" } };

        public static string ConverterStatusRede(int tipo, string status) => Converter(Rede, tipo, status);

        public static string ConverterStatusTransacao(int tipo, string status) => Converter(Transacao, tipo, status);

        static string Converter(string[,] tabela, int tipo, string status)
        {
            string s = (status ?? "").Trim();
            for (int i = 0; i < tabela.GetLength(0); i++)
                for (int j = 0; j < tabela.GetLength(1); j++)
                    if (string.Equals(tabela[i, j], s, System.StringComparison.OrdinalIgnoreCase) && (tipo == 0 ? j > 0 || s.Length == 1 : j == 0))
                        return tabela[i, tipo == 0 ? 0 : 1];
            return s;
        }
    }
}
