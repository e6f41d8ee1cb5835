/*
 * Holds the recipient, company, period, note model and download link; EmailServices copies each
 * string into the email subject and bodies without changing it.
 */
namespace EnviarEmail.Models
{
    public class EmailNotasFiscais
    {
        public string Destinatario { get; set; }
        public string Cnpj { get; set; }
        public string RazaoSocial { get; set; }
        public string PeriodoInicial { get; set; }
        public string PeriodoFinal { get; set; }
        public string ModeloNota { get; set; }
        public string DownloadLink { get; set; }
    }
}
