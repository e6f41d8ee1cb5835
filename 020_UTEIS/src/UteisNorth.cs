using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UTEIS
{
    /// <summary>
    /// Link with the North product base: looks up the fiscal and catalogue data of a product by its
    /// EAN for the company, and posts product lists (JSON) to the delivery address.
    /// </summary>
    public class UteisNorth
    {
        /// <summary>Address of the product lookup, beside the program's other JSON services.</summary>
        public static string UrlConsultaCadastro = "http://www.servidor-carga.example/json/json_consulta_cadastro_north.php";

        /// <summary>The product with that EAN in the North base, or null when it has none.</summary>
        public CadastroNorh ConsultaCadastro(string cnpj, string ean)
        {
            string resposta;
            using (WebClient wc = new WebClient())
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                wc.Encoding = Encoding.UTF8;
                resposta = wc.UploadString(UrlConsultaCadastro, "cnpj=" + Uri.EscapeDataString(cnpj ?? "") + "&ean=" + Uri.EscapeDataString(ean ?? ""));
            }
            if (string.IsNullOrWhiteSpace(resposta)) return null;
            JToken t = JToken.Parse(resposta);
            if (t is JArray) t = ((JArray)t).Count > 0 ? t[0] : null;
            return t == null || !t.HasValues ? null : t.ToObject<CadastroNorh>();
        }

        /// <summary>Posts the JSON to the address and returns the reply as text.</summary>
        public static string EnviaRequisicaoPOST(string json, string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
