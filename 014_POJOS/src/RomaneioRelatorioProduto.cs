namespace POJOS
{
    /// <summary>
    /// Delivery list report line: product totals to load.
    /// </summary>
    public class RomaneioRelatorioProduto
    {
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public string nome_unidade { get; set; }
        public decimal quantidade { get; set; }
        public decimal peso { get; set; }
        public string nome_localizacao { get; set; }
        public string nome_operador { get; set; }
    }
}
