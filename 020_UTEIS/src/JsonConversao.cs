/*
 * Makes HTTP calls and converts JSON. EnviaRequisicaoGET fetches a fixed address and parses the
 * reply into a Post with Newtonsoft.Json. EnviaRequisicaoPOST sends a form-encoded body to a
 * script address and returns the reply text. Two instance methods convert between objects and JSON
 * with DataContractJsonSerializer.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using POJOS;
using System.IO;
using System.Net.Security;
using System.Net.Http;

namespace UTEIS
{
    public class JsonConversao
    {

        public static void EnviaRequisicaoGET()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://jsonplaceholder.typicode.com/posts/1");
            request.Method = "GET";
            request.UserAgent = "RequisicaoWebDemo";

            using (WebResponse response = request.GetResponse())
            {
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd().ToString();

                Post post = JsonConvert.DeserializeObject<Post>(responseFromServer);
                dataStream.Close();
                response.Close();
            }
        }

        /// <summary>
        /// Sends one synchronous POST and returns the raw reply. Any exception is rethrown to the
        /// caller.
        /// </summary>
        public static string EnviaRequisicaoPOST(string DadosJson, string ArquivoPHP, string Parametros)
        {
            string ret = "";

            try
            {
                // The body is Parametros followed by "&json=" and the payload, inserted as given.
                // For example, "a=1&b=2" and "[1]" give "a=1&b=2&json=[1]", sent as UTF-8.
                string json = Parametros;
                json = json + "&json=" + DadosJson;

                byte[] bytes = Encoding.UTF8.GetBytes(json);

                string path = "";

                // Any argument containing "http" anywhere is used as the full URL. Otherwise it is
                // appended to a fixed base path, so "carga.php" becomes that base plus
                // "carga.php".
                if (ArquivoPHP.Contains("http"))
                {
                    path = ArquivoPHP;
                }
                else
                {
                   path = "http://www.servidor-carga.example/json/" + ArquivoPHP;
                }

                // ServicePointManager.SecurityProtocol is process-wide, so this also forces TLS
                // 1.2 for every later request the application makes.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path);
                
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the UTF-8 byte count, not the string length, because
                // accented characters take more than one byte.
                request.ContentLength = bytes.Length;
                request.UserAgent = "RequisicaoWebDemo";

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                using (WebResponse response = request.GetResponse())
                {

                    Stream dataStream = response.GetResponseStream();
                    StreamReader reader = new StreamReader(dataStream);
                    ret = reader.ReadToEnd().ToString();

                    // A reply of exactly newline, space, newline becomes "". Any other reply,
                    // including an empty one, is appended to LogCargaMobile.txt in the startup
                    // folder and returned unchanged. An empty result can therefore come from
                    // either path.
                    if (ret == "\n \n")
                        ret = "";
                    else
                    {
                        UteisForms.ArquivoLog(System.Windows.Forms.Application.StartupPath + @"\LogCargaMobile.txt", "erro: ArquivoPHP :" + ArquivoPHP + " ERRO: " + ret);
                    }

                    dataStream.Close();
                    response.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Serializes obj with its declared type T and decodes the written bytes as UTF-8.
        /// </summary>
        public string ConverteObjectParaJSon<T>(T obj)
        {
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                MemoryStream ms = new MemoryStream();

                ser.WriteObject(ms, obj);
                string jsonString = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                return jsonString;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reverses ConverteObjectParaJSon. The string is encoded to UTF-8 and read back as T.
        /// </summary>
        public T ConverteJSonParaObject<T>(string jsonString)
        {
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                var ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
                return (T)ser.ReadObject(ms);


            }
            catch
            {
                throw;
            }
        }
    }
}
