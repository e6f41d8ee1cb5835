namespace MERCAFACIL
{
    /// <summary>
    /// Relative paths to be joined to the service base address.
    /// </summary>
    public static class EndPoints
    {
        /// <summary>Produtos endpoint</summary>
        public static string ProdutosImportar() => "produtos/importar";

        /// <summary>ListaPedidos endpoint</summary>
        public static string ListaPedidosV2() => "pedidos/v2/";

        /// <summary>DetalhePedido endpoint pedido/{id}/v2/</summary>
        public static string DetalhePedidoV2(int pedido) => $"pedido/{pedido}/v2/";

        /// <summary>Adiciona observação no pedido pedido/adicionar-observacao</summary>
        public static string AddObservacaoPedido() => $"pedido/adicionar-observacao/";

        /// <summary>Altera status do pedido pedido/atualizar-status</summary>
        public static string AtualizarStatusPedido() => $"pedido/atualizar-status/";

        /// <summary>Altera status de análise do pedido pedido/atualizar-status-analise</summary>
        public static string AtualizarStatusAnalisePedido() => $"pedido/atualizar-status-analise/";

        /// <summary>add valor final do pedido pedido/adicionar-valor-final</summary>
        public static string AddValorFinalPedido() => $"pedido/adicionar-valor-final/";

        /// <summary>Retorna os devices do cliente no pedido pedido/[:id]/devices</summary>
        public static string DevicesUsuarioOneSignal(int pedido) => $"pedido/{pedido}/devices/";

        /// <summary>Salva link para o cliente baixar a NFe do pedido pedido/link-nfe/</summary>
        public static string SalvarLinkNFeClientePedido() => $"pedido/link-nfe/";

        /// <summary>Resgata os dados de pagamento online do pedido pedido/[:id]/[:gateway]/</summary>
        public static string ResgatarDadosDePagamentoOnline(int pedido, string gateway) => $"pedido/{pedido}/{gateway}/";

        /// <summary>Captura o pagamento de um pedido pelo gateway informado</summary>
        public static string CapturarPagamento(string gateway) => $"pedido/realizar-captura-{gateway}/";

        /// <summary>Cancela/estorna o pagamento de um pedido pelo gateway informado</summary>
        public static string CancelarTransacao(string gateway) => $"pedido/cancelar-transacao-{gateway}";

        /// <summary>Lista de compras lista-de-compras/</summary>
        public static string ListaCompras() => $"lista-de-compras/";
    }
}
