// Stands in for AutoUpdater.NET. Start(url) reads the update XML at that address in the background (<item><version>),
// compares its version with the running program's and says whether an update exists (a message box; the stand-in
// downloads and installs nothing). Where the address can't be read it says, on standard error, that it could not check.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        /// <summary>Kept for the update dialog; the message shown has only OK, as nothing is installed to skip or defer.</summary>
        public static bool ShowSkipButton { get; set; } = true;
        public static bool ShowRemindLaterButton { get; set; } = true;

        public static void Start(string appCast)
        {
            var ctx = SynchronizationContext.Current;
            Task.Run(() =>
            {
                Version atual = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version, nova;
                try { nova = LeVersao(appCast); }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("AutoUpdater: não foi possível verificar atualizações em " + appCast + ": " + ex.Message);
                    return;
                }
                if (nova <= atual)
                {
                    Console.Error.WriteLine("AutoUpdater: versão " + atual + " em uso; nenhuma atualização (" + appCast + " anuncia " + nova + ").");
                    return;
                }
                string msg = "Há uma nova versão disponível: " + nova + " (em uso: " + atual + ").";
                Console.Error.WriteLine("AutoUpdater: " + msg);
                SendOrPostCallback mostra = _ => MessageBox.Show(msg, "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (ctx != null) ctx.Post(mostra, null); else mostra(null);
            });
        }

        /// <summary>The version announced by the XML at the address (http, https, file or a local path).</summary>
        static Version LeVersao(string endereco)
        {
            Uri uri;
            if (!Uri.TryCreate(endereco, UriKind.Absolute, out uri)) uri = new Uri(Path.GetFullPath(endereco));
            var req = WebRequest.Create(uri);
            req.Timeout = 15000;
            using (var resp = req.GetResponse())
            using (var s = resp.GetResponseStream())
            {
                var item = XDocument.Load(s).Root;
                var v = item.Name.LocalName == "version" ? item : item.Element("version");
                if (v == null) throw new InvalidDataException("o XML não traz <version>");
                return Version.Parse(v.Value.Trim());
            }
        }
    }
}
