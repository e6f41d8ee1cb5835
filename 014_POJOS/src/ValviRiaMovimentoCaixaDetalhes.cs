/*
 * Holds one described amount of a shift, keyed by cnpj, terminal_id and turno_id.
 */
namespace POJOS
{
    public class ValviRiaMovimentoCaixaDetalhes
    {
        public string cnpj { get; set; }
        public int terminal_id { get; set; }
        public int turno_id { get; set; }
        public string descricao { get; set; }
        public decimal valor { get; set; }
    }
}
