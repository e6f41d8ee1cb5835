namespace POJOS
{
    /// <summary>
    /// Bill to pay sent to the dashboard; the due date goes as text.
    /// </summary>
    public class ValviRiaContaPagar
    {
        public string cnpj { get; set; }
        public string numero_doc { get; set; }
        public string fornecedor { get; set; }
        public string tipo_doc { get; set; }
        public decimal valor { get; set; }
        public string vencimento { get; set; }
    }
}
