/*
 * Carries a certificate expiry date as raw text, with no parsing.
 */
namespace POJOS
{
    public class InfoCertificadoDigital
    {
        public string data_vencimento { get; set; }
    }
}
