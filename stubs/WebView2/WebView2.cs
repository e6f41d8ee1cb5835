// Stands in for Microsoft.Web.WebView2 (WinForms control + Core). The served package needs Windows' Edge WebView2
// runtime, which Mono on Linux has not, so this is a plain stand-in: the control shows the address it was sent to and
// loads nothing; a navigation completes with IsSuccess = false, and scripts and DevTools calls fail with
// NotSupportedException. No permission request or web response ever arrives.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2PermissionKind { UnknownPermission, Microphone, Camera, Geolocation, Notifications, OtherSensors, ClipboardRead }
    public enum CoreWebView2PermissionState { Default, Allow, Deny }

    public class CoreWebView2PermissionRequestedEventArgs : EventArgs
    {
        public CoreWebView2PermissionKind PermissionKind { get; internal set; }
        public CoreWebView2PermissionState State { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(bool ok) { IsSuccess = ok; }
        public bool IsSuccess { get; }
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; internal set; }
        public Stream Content { get; internal set; }
    }

    public class CoreWebView2WebResourceResponseView
    {
        internal Stream Corpo;
        public Task<Stream> GetContentAsync() { return Task.FromResult(Corpo); }
    }

    public class CoreWebView2WebResourceResponseReceivedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; internal set; }
        public CoreWebView2WebResourceResponseView Response { get; internal set; }
    }

    public class CoreWebView2Environment
    {
        /// <summary>options stands for CoreWebView2EnvironmentOptions, which the code only passes as null.</summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, object options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2
    {
        readonly Control dono;
        internal CoreWebView2(Control owner) { dono = owner; }

        public string Source { get; private set; } = "about:blank";

        public event EventHandler<CoreWebView2PermissionRequestedEventArgs> PermissionRequested;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebResourceResponseReceivedEventArgs> WebResourceResponseReceived;

        /// <summary>Records and shows the address; with no engine to load it, the navigation completes unsuccessfully
        /// (raised later on the caller's context, as a real navigation is).</summary>
        public void Navigate(string uri)
        {
            Source = uri;
            dono.Invalidate();
            var ctx = SynchronizationContext.Current;
            SendOrPostCallback fim = _ => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(false));
            if (ctx != null) ctx.Post(fim, null); else fim(null);
        }

        public Task<string> ExecuteScriptAsync(string javaScript) { return SemMotor<string>(); }

        public Task<string> CallDevToolsProtocolMethodAsync(string methodName, string parametersAsJson) { return SemMotor<string>(); }

        static Task<T> SemMotor<T>()
        {
            var t = new TaskCompletionSource<T>();
            t.SetException(new NotSupportedException("Sem motor de navegador: o WebView2 precisa do runtime do Edge (Windows)."));
            return t.Task;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control, ISupportInitialize
    {
        public WebView2() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public bool AllowExternalDrop { get; set; }
        /// <summary>Stands for CoreWebView2CreationProperties, which the designers only set to null.</summary>
        public object CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get { return BackColor; } set { BackColor = value; } }
        public double ZoomFactor { get; set; } = 1;
        public CoreWebView2 CoreWebView2 { get; private set; }

        /// <summary>Setting it navigates, starting the core first where needed.</summary>
        public Uri Source
        {
            get { return CoreWebView2 == null ? null : new Uri(CoreWebView2.Source); }
            set { EnsureCoreWebView2Async(); CoreWebView2.Navigate(value.ToString()); }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null) CoreWebView2 = new CoreWebView2(this);
            return Task.FromResult(0);
        }

        public void Reload() { if (CoreWebView2 != null) CoreWebView2.Navigate(CoreWebView2.Source); }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string txt = "Navegador embutido indisponível (WebView2 requer Windows).\n" + (CoreWebView2 == null ? "(sem endereço)" : CoreWebView2.Source);
            TextRenderer.DrawText(e.Graphics, txt, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
