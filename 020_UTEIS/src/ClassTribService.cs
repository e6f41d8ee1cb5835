using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace UTEIS
{
    /// <summary>
    /// Reads the tax-reform classification table (each IBS/CBS CST with its cClassTrib codes) from
    /// the tax authority's web service, which identifies the caller by its digital certificate: the
    /// one with the given thumbprint in the user's or the machine's certificate store. The answer
    /// comes as a list of POJOS.ClassTribItem.
    /// </summary>
    public static class ClassTribService
    {
        public static string UrlClassTrib = "https://cff.svrs.rs.gov.br/api/v1/consultas/classTrib";

        public static async Task<List<POJOS.ClassTribItem>> ObterClassTribPorThumbprintAsync(string thumbprint)
        {
            X509Certificate2 certificado = BuscarCertificado(thumbprint);
            using (var handler = new HttpClientHandler { ClientCertificateOptions = ClientCertificateOption.Manual })
            {
                handler.ClientCertificates.Add(certificado);
                using (var client = new HttpClient(handler))
                {
                    HttpResponseMessage resposta = await client.GetAsync(UrlClassTrib);
                    string json = await resposta.Content.ReadAsStringAsync();
                    if (!resposta.IsSuccessStatusCode)
                        throw new Exception("Consulta cClassTrib: " + (int)resposta.StatusCode + " " + json);
                    return JsonConvert.DeserializeObject<List<POJOS.ClassTribItem>>(json) ?? new List<POJOS.ClassTribItem>();
                }
            }
        }

        private static X509Certificate2 BuscarCertificado(string thumbprint)
        {
            string procurado = (thumbprint ?? "").Replace(" ", "").ToUpperInvariant();
            foreach (StoreLocation local in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                X509Store store = new X509Store(StoreName.My, local);
                try
                {
                    store.Open(OpenFlags.ReadOnly);
                    X509Certificate2Collection achados = store.Certificates.Find(X509FindType.FindByThumbprint, procurado, false);
                    if (achados.Count > 0) return achados[0];
                }
                finally
                {
                    store.Close();
                }
            }
            throw new Exception("Certificado digital não encontrado: " + thumbprint);
        }
    }
}
