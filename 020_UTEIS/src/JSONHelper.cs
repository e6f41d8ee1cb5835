/*
 * Reads text over HTTP and turns JSON strings into objects or arrays with
 * DataContractJsonSerializer. The text from GetJSONString can be passed to either converter.
 */
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Http;

namespace UTEIS
{
    public static class JSONHelper
    {
        public static string GetJSONString(string url)
        {
            // WebRequest.Create picks the request type from the URL scheme, so the cast needs an
            // http or https address. Error status codes surface as WebException from GetResponse.
            using (Stream stream = ((HttpWebRequest)WebRequest.Create(url)).GetResponse().GetResponseStream())
            {
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
        }

        /// <summary>
        /// Parses one JSON object. T's members must follow the data-contract rules that
        /// DataContractJsonSerializer expects.
        /// </summary>
        public static T GetObjectFromJSONString<T>(string json) where T : new()
        {
            T tVal;

            using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)))
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                tVal = (T)ser.ReadObject(ms);
            }

            return tVal;
        }

        /// <summary>
        /// Same as above but for a top-level JSON array, deserialized as T[].
        /// </summary>
        public static T[] GetArrayFromJSONString<T>(string json) where T : new()
        {
            T[] tVal;

            using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)))
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T[]));
                tVal = (T[])ser.ReadObject(ms);
            }

            return tVal;
        }



    }


}
