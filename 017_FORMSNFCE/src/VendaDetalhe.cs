namespace FORMSNFCE
{
    /// <summary>
    /// The item being registered at the till: quantity, unit price and totals shown on the receipt line.
    /// </summary>
    public class VendaDetalhe
    {
        public int NumeroItem { get; set; }
        public string NomeProduto { get; set; }
        public string UnidadeComercial { get; set; }
        public string UnidadeTributavel { get; set; }
        public decimal? QuantidadeComercial { get; set; }
        public decimal? QuantidadeTributavel { get; set; }
        public decimal? ValorUnitarioComercial { get; set; }
        public decimal? ValorUnitarioTributavel { get; set; }
        public decimal? ValorBrutoProduto { get; set; }
        public decimal? ValorSubtotal { get; set; }
        public decimal? ValorDesconto { get; set; }
        public decimal? ValorTotal { get; set; }
    }
}
