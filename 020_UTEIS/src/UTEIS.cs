/*
 * Looks up a CEP on the ViaCEP web service and turns its JSON reply into a CEPInfo object, and
 * also declares the enums EscFontSize, EscAlign, EscFontStyle, MessageBoxButtonsKrypton and
 * MessageBoxIconKrypton and a generated resource accessor. GetCEPInfo blocks the calling thread
 * until the reply arrives. GetCEPInfo_old is the awaitable variant and reuses the instance's
 * HttpClient. Both methods catch every failure and throw a new Exception whose message includes
 * the caught message.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Management;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Properties = UTEIS.Properties;
using System.Security;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Net;
using System.ComponentModel.Design;

namespace UTEIS
{
    public class ViaCepAPI
    {
        /// <summary>
        /// Used only by GetCEPInfo_old, so all of its calls on one ViaCepAPI instance share this
        /// client; GetCEPInfo builds its own client on each call.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Json.NET fills these properties by matching the reply's keys to their names; reply keys
        /// with no matching property are ignored.
        /// </summary>
        public class CEPInfo
        {
            public string cep { get; set; }
            public string logradouro { get; set; }
            public string complemento { get; set; }
            public string bairro { get; set; }
            public string localidade { get; set; }
            public string uf { get; set; }
            public string ibge { get; set; }
            public string gia { get; set; }
            public string ddd { get; set; }
            public string siafi { get; set; }
          
            /// <summary>
            /// Filled only when the reply has an erro key and otherwise stays false; GetCEPInfo_old
            /// sets it to false after any success status, overwriting what the body said.
            /// </summary>
            public bool erro { get; set; }

        }

        /// <summary>
        /// On a 2xx status the body is deserialized; otherwise an exception is thrown, caught below
        /// and rethrown with only its message, so callers never see the inner exception or its
        /// type.
        /// </summary>
        public async Task<CEPInfo> GetCEPInfo_old(string cep)
        {
            try
            {
                HttpResponseMessage response = await _httpClient.GetAsync($"https://viacep.com.br/ws/{cep}/json/");
                if (response.IsSuccessStatusCode)
                {
                    string responseBody = await response.Content.ReadAsStringAsync();
                    var cepInfo = JsonConvert.DeserializeObject<CEPInfo>(responseBody);
                    cepInfo.erro = false;
                    return cepInfo;
                }
                else
                {
                    throw new Exception($"Failed to fetch data. Status code: {response.StatusCode}");
                }
            }
            catch (Exception e)
            {
                throw new Exception("An error occurred while fetching data: " + e.Message);
            }
        }
        /// <summary>
        /// Forces TLS 1.2, blocks on the request and on reading the body, and returns the
        /// deserialized reply. A non-success status throws a message asking for a valid CEP, and
        /// every exception is rethrown with the original kept as InnerException.
        /// </summary>
        public CEPInfo GetCEPInfo(string cep)
        {
            // ServicePointManager is process-wide, so this changes the protocol for every later
            // connection in the application, not only this call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpClient httpClient = new HttpClient();
            // Replaced by the deserialized reply on success; every other path throws, so this
            // empty instance is not returned.
            CEPInfo cepInfo = new CEPInfo();
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var response = httpClient.GetAsync($"https://viacep.com.br/ws/{cep}/json/");
                // Wait blocks the caller; a failed request surfaces here as an AggregateException,
                // whose message ends up in the wrapper thrown below.
                response.Wait();
                HttpResponseMessage httpResponse = response.Result;

                if (httpResponse.IsSuccessStatusCode)
                {
                    cepInfo = JsonConvert.DeserializeObject<CEPInfo>(httpResponse.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    throw new Exception("Insira um CEP válido" + "\n" +
                                        "Tente novamente!");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Ocorreu um erro ao consultar o CEP. ERRO: " + e.Message, e);
            }

            return cepInfo;
        }
    }
}

namespace UTEIS
{
    public enum EscFontSize
    {
        Normal,
        DoubleWidth,
        DoubleHeight,
        DoubleBoth
    }

}
namespace UTEIS
{
    public enum EscAlign
    {
        Left,
        Center,
        Right
    }

}
namespace UTEIS
{
    public enum EscFontStyle
    {
        Normal,
        Bold,
        Underline,
        Invert
    }
}
namespace UTEIS.Properties
{


    /// <summary>
    /// Generated accessor for the embedded resources named UTEIS.Properties.Resources in this
    /// assembly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on first access. The check is not locked, so concurrent first calls may
                // each build a manager, and either one reads the same resources.
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UTEIS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Starts null until a caller assigns a culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}

namespace UTEIS
{
    // Enums espelhados para UI/relatório
    public enum MessageBoxButtonsKrypton
    {
        /// <summary>
        /// Members are numbered 0 to 5 in the same order as MessageBoxButtons, so a cast between
        /// the two enums maps each choice to its namesake.
        /// </summary>
        OK,
        OKCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel
    }

    public enum MessageBoxIconKrypton
    {
        /// <summary>
        /// Each member takes the value of the MessageBoxIcon of the same name, so casts keep the
        /// icon; names that share a value there, such as Hand, Stop and Error, also compare equal
        /// here.
        /// </summary>
        None = MessageBoxIcon.None,
        Hand = MessageBoxIcon.Hand,
        Stop = MessageBoxIcon.Stop,
        Error = MessageBoxIcon.Error,
        Question = MessageBoxIcon.Question,
        Exclamation = MessageBoxIcon.Exclamation,
        Warning = MessageBoxIcon.Warning,
        Asterisk = MessageBoxIcon.Asterisk,
        Information = MessageBoxIcon.Information
    }

}
