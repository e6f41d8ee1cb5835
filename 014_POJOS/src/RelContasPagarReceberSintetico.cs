namespace POJOS
{
    /// <summary>
    /// Summary line of the payables/receivables report: totals per code.
    /// </summary>
    public class RelContasPagarReceberSintetico
    {
        public string codigo { get; set; }
        public string Nome { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorJuros { get; set; }
    }
}
