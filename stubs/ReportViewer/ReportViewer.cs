// Stands in for Microsoft.Reporting.WinForms (the RDLC ReportViewer), a renderer: a plain stand-in. The viewer shows the
// parameters and every data source's rows of its LocalReport in grids, with no RDLC layout; Render gives the same
// content as plain text, or as a simple PDF (PdfPig; DejaVu Sans or Arial where found, else Helvetica) when asked for "PDF".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }
    public enum DisplayMode { Normal, PrintLayout }

    /// <summary>A rendering warning; this stand-in gives none.</summary>
    public sealed class Warning { }

    public class ReportParameter
    {
        internal readonly string Nome, Valor;
        public ReportParameter(string name, string value) { Nome = name; Valor = value; }
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class LocalReport
    {
        readonly List<KeyValuePair<string, string>> parametros = new List<KeyValuePair<string, string>>();
        string definicao;

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public bool EnableExternalImages { get; set; }
        public string ReportEmbeddedResource { get; set; }
        public string ReportPath { get; set; }

        /// <summary>Keeps the definition's text; the data is shown without its layout.</summary>
        public void LoadReportDefinition(TextReader report) { definicao = report.ReadToEnd(); }

        /// <summary>
        /// Does nothing in this stub, while the real LocalReport releases the sandbox AppDomain it
        /// uses to run report expressions and code.
        /// </summary>
        public void ReleaseSandboxAppDomain() { }

        /// <summary>A parameter set again replaces the earlier value of the same name.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            // Names are not checked against a report definition here: any name is kept and null
            // entries are skipped, while the real LocalReport throws when a parameter is not
            // defined by the loaded report.
            foreach (var p in parameters)
            {
                if (p == null) continue;
                int i = parametros.FindIndex(kv => kv.Key == p.Nome);
                var par = new KeyValuePair<string, string>(p.Nome, p.Valor);
                if (i >= 0) parametros[i] = par; else parametros.Add(par);
            }
        }

        public void SetParameters(params ReportParameter[] parameters) { SetParameters((IEnumerable<ReportParameter>)parameters); }

        internal IList<KeyValuePair<string, string>> Parametros { get { return parametros; } }

        internal string Titulo
        {
            get { return ReportEmbeddedResource ?? ReportPath ?? (definicao != null ? "(definição carregada)" : "(relatório)"); }
        }

        /// <summary>The column names and text rows of one data source (DataTable/DataView, BindingSource, list of objects).</summary>
        internal static void Tabela(object valor, out string[] colunas, out List<string[]> linhas)
        {
            object lista = valor is IListSource ? ((IListSource)valor).GetList() : valor;
            var itens = lista is IEnumerable && !(lista is string) ? ((IEnumerable)lista).Cast<object>().ToList() : new List<object>();
            PropertyDescriptorCollection props;
            if (lista is ITypedList) props = ((ITypedList)lista).GetItemProperties(null);
            else
            {
                var primeiro = itens.FirstOrDefault(i => i != null);
                props = primeiro != null ? TypeDescriptor.GetProperties(primeiro) : new PropertyDescriptorCollection(null);
            }
            var ps = props.Cast<PropertyDescriptor>().ToArray();
            colunas = ps.Select(p => p.Name).ToArray();
            linhas = itens.Select(i => ps.Select(p => i == null ? "" : Convert.ToString(p.GetValue(i), CultureInfo.CurrentCulture)).ToArray()).ToList();
        }

        internal List<string> Linhas()
        {
            var l = new List<string> { "Relatório: " + Titulo, "" };
            foreach (var p in parametros) l.Add(p.Key + ": " + p.Value);
            foreach (var ds in DataSources)
            {
                string[] cols; List<string[]> linhas;
                Tabela(ds.Value, out cols, out linhas);
                l.Add("");
                l.Add("[" + ds.Name + "] " + linhas.Count + " linha(s)");
                l.Add(string.Join(" | ", cols));
                l.AddRange(linhas.Select(r => string.Join(" | ", r)));
            }
            return l;
        }

        /// <summary>"PDF" gives a PDF of the content; any other format gives it as UTF-8 text.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension,
            out string[] streams, out Warning[] warnings)
        {
            // deviceInfo is ignored and no streams or warnings are ever given. Any format other
            // than PDF gives plain text here, while the real LocalReport renders Excel, Word or
            // image output for those names and throws on a format it does not know.
            streams = new string[0];
            warnings = new Warning[0];
            var linhas = Linhas();
            if (string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                mimeType = "application/pdf"; encoding = null; fileNameExtension = "pdf";
                return Pdf(linhas);
            }
            mimeType = "text/plain"; encoding = "utf-8"; fileNameExtension = "txt";
            return Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, linhas));
        }

        static byte[] Pdf(List<string> linhas)
        {
            const double tamanho = 8, altura = 10, margem = 36;
            const int largura = 110;
            var doc = new PdfDocumentBuilder();
            string ttf = new[] { "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf") }
                .FirstOrDefault(File.Exists);
            var fonte = ttf != null ? doc.AddTrueTypeFont(File.ReadAllBytes(ttf)) : doc.AddStandard14Font(Standard14Font.Helvetica);
            PdfPageBuilder pagina = null;
            double y = 0;
            foreach (var linha in linhas)
                for (int i = 0; i == 0 || i < linha.Length; i += largura)
                {
                    if (pagina == null || y < margem)
                    {
                        pagina = doc.AddPage(PageSize.A4);
                        y = pagina.PageSize.Height - margem;
                    }
                    string parte = linha.Length == 0 ? "" : linha.Substring(i, Math.Min(largura, linha.Length - i));
                    try { pagina.AddText(parte, tamanho, new PdfPoint(margem, y), fonte); }
                    catch (InvalidOperationException) { pagina.AddText(Ascii(parte), tamanho, new PdfPoint(margem, y), fonte); }
                    y -= altura;
                }
            if (pagina == null) doc.AddPage(PageSize.A4);
            return doc.Build();
        }

        /// <summary>For a line the font cannot write: letters lose their accents, other characters become '?'.</summary>
        static string Ascii(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                char d = c.ToString().Normalize(NormalizationForm.FormD)[0];
                sb.Append(d >= ' ' && d <= '~' ? d : '?');
            }
            return sb.ToString();
        }
    }

    /// <summary>Shows the LocalReport's name and parameters, and one tab per data source with its rows.</summary>
    public class ReportViewer : UserControl
    {
        readonly Label titulo = new Label { Dock = DockStyle.Top, Height = 20 };
        readonly DataGridView parametros = Grade();
        readonly TabControl dados = new TabControl { Dock = DockStyle.Fill };

        public ReportViewer()
        {
            parametros.Dock = DockStyle.Top;
            parametros.Height = 120;
            Controls.Add(dados);
            Controls.Add(parametros);
            Controls.Add(titulo);
        }

        public LocalReport LocalReport { get; } = new LocalReport();
        public ServerReport ServerReport { get; } = new ServerReport();
        /// <summary>
        /// Stored but never read: this viewer always shows LocalReport, while the real control
        /// processes ServerReport when the mode is Remote.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }
        DisplayMode modo;

        public void SetDisplayMode(DisplayMode mode) { modo = mode; }

        /// <summary>
        /// Fills the grids at once on the calling thread, while the real control processes the
        /// report in the background and raises RenderingComplete when it is done.
        /// </summary>
        public void RefreshReport()
        {
            titulo.Text = "Relatório: " + LocalReport.Titulo + (modo == DisplayMode.PrintLayout ? " (layout de impressão)" : "");
            Preenche(parametros, new[] { "Parâmetro", "Valor" }, LocalReport.Parametros.Select(p => new[] { p.Key, p.Value }));
            dados.TabPages.Clear();
            foreach (var ds in LocalReport.DataSources)
            {
                string[] cols; List<string[]> linhas;
                LocalReport.Tabela(ds.Value, out cols, out linhas);
                var g = Grade();
                Preenche(g, cols, linhas);
                var aba = new TabPage((ds.Name ?? "") + " (" + linhas.Count + ")");
                aba.Controls.Add(g);
                dados.TabPages.Add(aba);
            }
        }

        static DataGridView Grade()
        {
            return new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                BackgroundColor = Color.White, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        }

        static void Preenche(DataGridView g, string[] colunas, IEnumerable<string[]> linhas)
        {
            g.Rows.Clear();
            g.Columns.Clear();
            foreach (var c in colunas) g.Columns.Add(c, c);
            if (colunas.Length == 0) return;
            foreach (var l in linhas) g.Rows.Add(l);
        }
    }
}
