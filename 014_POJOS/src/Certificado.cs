/*
 * Holds certificate details as five strings. Vencimento is text too, so date checks on it need
 * parsing.
 */
namespace POJOS
{
    public class Certificado
    {
        public string CNPJ { get; set; }
        public string Certificadora { get; set; }
        public string NumeroSerie { get; set; }
        public string RazaoSocial { get; set; }
        public string Vencimento { get; set; }

        public Certificado() { }


    }
}
