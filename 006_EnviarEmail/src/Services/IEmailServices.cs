/*
 * Contract for sending the download-link email and returning the resulting HTTP status.
 */
using EnviarEmail.Models;
using System.Net;
using System.Threading.Tasks;

namespace EnviarEmail.Services
{
    public interface IEmailServices
    {
        Task<HttpStatusCode> EnviarEmailAsync(EmailNotasFiscais email);
    }
}
