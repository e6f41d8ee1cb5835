/*
 * Builds one email through SendGrid with a download link for a ZIP of invoice XMLs and sends it.
 * EnviarEmailAsync takes every value from the given EmailNotasFiscais and builds a subject, a
 * plain-text body and an HTML body. It returns SendGrid's HTTP status without checking it. A new
 * client is created for each call, and its host comes from the SendGrid.Host app setting.
 */
using EnviarEmail.Models;
using SendGrid;
using SendGrid.Helpers.Mail;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace EnviarEmail.Services
{
    public class EmailServices : IEmailServices
    {
        private readonly string _apiKey = "YOUR_SENDGRID_API_KEY";

        public async Task<HttpStatusCode> EnviarEmailAsync(EmailNotasFiscais email)
        {
            // The host is read from app settings on every call; if the key is missing, AppSettings
            // returns null.
            var client = new SendGridClient(_apiKey, System.Configuration.ConfigurationManager.AppSettings["SendGrid.Host"]);
            var from = new EmailAddress("remetente@notas.example", "Sistema de Notas");
            var subject = "XMLs das " + email.ModeloNota + " - Razão Social:" + email.RazaoSocial + " - CNPJ:" + email.Cnpj;
            var to = new EmailAddress(email.Destinatario);
            var plainTextContent = "Segue abaixo o link para baixar o arquivo ZIP com os XMLs das " + email.ModeloNota + " do periodo de " + email.PeriodoInicial + " a " + email.PeriodoFinal + ". Link para Download: " + email.DownloadLink;
            var htmlContent = new StringBuilder();
            htmlContent.Append("<p>Segue abaixo o link para baixar o arquivo ZIP com os XMLs das " + email.ModeloNota + " do periodo de " + email.PeriodoInicial + " a " + email.PeriodoFinal + ".</p>");
            // The link is both the anchor target and its visible text, so the reader sees the full
            // URL.
            htmlContent.Append("<strong>Link para Download: <a href=\""+email.DownloadLink + "\">"+email.DownloadLink+"</a></strong>");
            htmlContent.Append("<p>Este é um e - mail automático, por favor não responder.</p>");
            var msg = MailHelper.CreateSingleEmail(from, to, subject, plainTextContent, htmlContent.ToString());
            var response = await client.SendEmailAsync(msg);
            // Only the status code is returned and the response body is dropped, so callers judge
            // success by the code alone.
            return response.StatusCode;
        }

    }
}
