/*
 * A WinForms tool that previews tabular data in a ReportViewer using a report definition built at
 * run time from a column list the user edits. The form keeps ColumnConfig objects in a BindingList
 * bound to a grid. The Load event, the buttons and cell edits all call RenderReport, which keeps
 * the visible columns, asks the engine for an RDLC string, copies the engine's data sources into
 * the viewer and loads that definition. PDF export follows the same path but renders bytes to a
 * desktop file. RelatorioBuilder and FrmRelatorio instead use a fixed .rdlc file on disk with a
 * "DataSet1" source and a "Titulo" parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;



namespace RELATORIOS
{
    // ---------------- MODELS ----------------
    public class ColumnConfig
    {
        /// <summary>
        /// Bound to the grid's "Nome do Campo" column so users can edit it; the five defaults match
        /// the columns of the sample DataTable.
        /// </summary>
        public string Name { get; set; }             // field name in DataTable
        public string Header { get; set; }           // column header
        /// <summary>
        /// A row added through the grid starts from these property defaults: 3.0 cm wide, visible,
        /// and with no format or expression.
        /// </summary>
        public double WidthCm { get; set; } = 3.0;   // logical width in cm
        public string Format { get; set; }           // e.g., "#,0.00", "dd/MM/yyyy"
        public TextAlign Align { get; set; }
        public bool Visible { get; set; } = true;
        // optional expression e.g. "=Fields!Preco.Value * Fields!Quantidade.Value"
        public string Expression { get; set; }
    }

    /// <summary>
    /// One aggregate for a group footer; Funcao is a plain string and is not checked against the
    /// listed functions here.
    /// </summary>
    public class GroupTotal
    {
        public string FieldName { get; set; }        // field to aggregate (e.g., "Total")
        public string Label { get; set; } = "Total"; // label displayed in footer
        public string Format { get; set; } = "#,0.00";
        public TextAlign Align { get; set; } = TextAlign.Right;
        // function: SUM, AVG, MIN, MAX, COUNT
        public string Funcao { get; set; } = "SUM";
    }

    public class GroupConfig
    {
        public string FieldName { get; set; }        // group by field (DataTable column)
        public string HeaderText { get; set; }       // optional header to show above group (like Categoria label)
        /// <summary>
        /// Starts as an empty list, so totals can be appended without a null check.
        /// </summary>
        public List<GroupTotal> Totals { get; set; } = new List<GroupTotal>();
    }

    /// <summary>
    /// Page sizes and margins are strings with a unit suffix such as "1cm", not numbers; landscape
    /// means swapping the two page values.
    /// </summary>
    public class ReportOptions
    {
        public string Title { get; set; } = "Relatório";
        public string Author { get; set; } = "Sistema";
        // page settings
        public string PageWidthCm { get; set; } = "21cm";   // A4 width, can be set on landscape -> "29.7cm"
        public string PageHeightCm { get; set; } = "29.7cm";
        public string MarginLeftCm { get; set; } = "1cm";
        public string MarginRightCm { get; set; } = "1cm";
        public string MarginTopCm { get; set; } = "1cm";
        public string MarginBottomCm { get; set; } = "1cm";
        public bool ShowTitleOnPage { get; set; } = true;
    }

    // ---------------- UI: Form ----------------
    public class FrmRelatorioCompleto : Form
    {
        /// <summary>
        /// Shared between the grid and every render or export: grid edits change these same
        /// objects, and each render filters them again by Visible.
        /// </summary>
        private BindingList<ColumnConfig> columnBindings;
        
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        /// <summary>
        /// Data for preview and export; null until Load or the sample button fills it, and
        /// RenderReport also fills it when it is still null.
        /// </summary>
        private DataTable currentData;
        private Panel panelTop;
        private Button btnPreview;
        private Button btnExportPdf;
        private Button btnLoadSample;
        private SplitContainer splitContainer1;
        private DataGridView dgvColumns;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private System.ComponentModel.IContainer components;

        public FrmRelatorioCompleto()
        {
            InitializeComponent();
            InitCustom();
        }
       /// <summary>
       /// Must run after InitializeComponent because dgvColumns is created there; with
       /// AutoGenerateColumns off, the grid shows only its seven manually defined columns.
       /// </summary>
       private void InitCustom()
        {
            columnBindings = new BindingList<ColumnConfig>(BuildDefaultColumns().ToList());
            dgvColumns.DataSource = columnBindings;
        }

        // load button handlers
        private void FrmRelatorioCompleto_Load(object sender, EventArgs e)
        {
            currentData = BuildSampleData();
            RenderReport();
        }

        private void BtnLoadSample_Click(object sender, EventArgs e)
        {
            currentData = BuildSampleData();
            toolStripStatusLabel1.Text = "Exemplo carregado";
            RenderReport();
        }

        private void BtnPreview_Click(object sender, EventArgs e)
        {
            RenderReport();
        }

      

        private void BtnExportPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Export repeats the preview steps with a different title, then writes the PDF
                // bytes to a fixed file name on the desktop, overwriting any earlier file; any
                // failure shows a dialog and sets the status text.
                var visible = columnBindings.Where(c => c.Visible).ToList();
                var opts = new ReportOptions { Title = "Relatório Exportado" };
                var generated = engine.GenerateRdlc(currentData, visible, null, opts, null, false, null);
                var localReport = engine.BuildLocalReport(generated, currentData, "Data", null);
                var bytes = engine.Export(localReport, "PDF");
                var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Relatorio_Exportado.pdf");
                // Creating a directory that already exists does nothing, so this call leaves an
                // existing desktop folder unchanged.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                File.WriteAllBytes(filePath, bytes);
                MessageBox.Show("PDF gerado: " + filePath, "Exportado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                toolStripStatusLabel1.Text = "PDF salvo em Desktop";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao exportar: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                toolStripStatusLabel1.Text = "Erro ao exportar";
            }
        }

        private void DgvColumns_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            toolStripStatusLabel1.Text = "Coluna adicionada";
        }
        /// <summary>
        /// A single ReportEngine instance serves both preview and export.
        /// </summary>
        private ReportEngine engine = new ReportEngine();

        /// <summary>
        /// Each committed cell edit re-renders at once, so the preview follows changes to
        /// visibility, headers, widths or formats.
        /// </summary>
        private void DgvColumns_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            toolStripStatusLabel1.Text = "Configuração alterada";
            RenderReport();
        }

        private void RenderReport()
        {
            // Render errors appear only in the status bar, not in a dialog, so repeated edits do
            // not produce a stream of pop-ups.
            try
            {
                if (currentData == null) { currentData = BuildSampleData(); }
                var visible = columnBindings.Where(c => c.Visible).ToList();
                // With no visible columns it warns and returns before touching the viewer, so the
                // previous report stays on screen.
                if (visible.Count == 0) { MessageBox.Show("Defina ao menos uma coluna visível no painel direito.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                var opts = new ReportOptions { Title = "Relatório Dinâmico - Preview" };
                var rdlc = engine.GenerateRdlc(currentData, visible, null, opts, null, false, null);
                // Ensure LocalReport releases its sandbox AppDomain to avoid accumulation and potential memory issues
                reportViewer1.LocalReport.ReleaseSandboxAppDomain();
                // Clearing first stops repeated renders from piling up "Data" sources in the
                // viewer.
                reportViewer1.LocalReport.DataSources.Clear();
                // The temporary LocalReport is used only to get the data sources the engine builds
                // under the name "Data"; they are copied into the viewer's own report.
                var tempLocalReport = engine.BuildLocalReport(rdlc, currentData, "Data", null);
                foreach (var ds in tempLocalReport.DataSources) { reportViewer1.LocalReport.DataSources.Add(ds); }
                using (var sr = new StringReader(rdlc))
                {
                    // Load the generated report definition
                    reportViewer1.LocalReport.LoadReportDefinition(sr);
                }
                // Loading a definition does not redraw the viewer; RefreshReport processes the
                // report with the new definition and sources.
                reportViewer1.RefreshReport();
                toolStripStatusLabel1.Text = "Visualização atualizada";
            }
            catch (Exception ex) { toolStripStatusLabel1.Text = "Erro: " + ex.Message; }
        }

        private IEnumerable<ColumnConfig> BuildDefaultColumns()
        {
            var list = new List<ColumnConfig>();
            list.Add(new ColumnConfig { Name = "Categoria", Header = "Categoria", WidthCm = 4.0, Visible = true });
            list.Add(new ColumnConfig { Name = "Produto", Header = "Produto", WidthCm = 6.0, Visible = true });
            list.Add(new ColumnConfig { Name = "Quantidade", Header = "Qtd", WidthCm = 2.0, Format = "#,0", Align = TextAlign.Right, Visible = true });
            list.Add(new ColumnConfig { Name = "Preco", Header = "Preço", WidthCm = 3.0, Format = "#,0.00", Align = TextAlign.Right, Visible = true });
            // Total is computed per row as Preco times Quantidade; for the first sample row 99.9 ×
            // 3 gives 299.7, the same as its stored Total.
            list.Add(new ColumnConfig { Name = "Total", Header = "Total", WidthCm = 3.0, Format = "#,0.00", Align = TextAlign.Right, Expression = "=Fields!Preco.Value * Fields!Quantidade.Value", Visible = true });
            return list;
        }

        /// <summary>
        /// The table is named "Data" and holds four rows in two categories, two rows each.
        /// </summary>
        private DataTable BuildSampleData()
        {
            var dt = new DataTable("Data");
            dt.Columns.Add("Categoria", typeof(string));
            dt.Columns.Add("Produto", typeof(string));
            dt.Columns.Add("Quantidade", typeof(int));
            dt.Columns.Add("Preco", typeof(decimal));
            dt.Columns.Add("Total", typeof(decimal));
            // sample rows
            dt.Rows.Add("Eletrônicos", "Fone Bluetooth", 3, 99.9m, 299.7m);
            dt.Rows.Add("Eletrônicos", "Mouse Gamer", 1, 199.0m, 199.0m);
            dt.Rows.Add("Livros", "C# Avançado", 2, 150.0m, 300.0m);
            dt.Rows.Add("Livros", "Padrões de Projeto", 1, 180.0m, 180.0m);
            return dt;
        }
        /// <summary>
        /// Builds the layout in code. The Fill container is added before the Top panel and the
        /// status strip, so those two dock first and the split container takes only the space left.
        /// SplitterDistance is 1200 − 320 = 880, which leaves about 320 pixels for the column grid.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            panelTop = new Panel();
            btnLoadSample = new Button();
            btnPreview = new Button();
            btnExportPdf = new Button();
            splitContainer1 = new SplitContainer();
            dgvColumns = new DataGridView();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();

            // Form
            this.SuspendLayout();
            this.Text = "Gerador de Relatório - Visualizador";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Width = 1200; this.Height = 800;
            
            // panelTop - Logo acima do SplitContainer (Dock Top)
            panelTop = new Panel();
            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 48;
            panelTop.Padding = new Padding(6);
            // create buttons before adding to panel
            btnLoadSample = new Button(); btnLoadSample.Text = "Carregar Exemplo"; btnLoadSample.Width = 140; btnLoadSample.Left = 8; btnLoadSample.Top = 8; btnLoadSample.Click += BtnLoadSample_Click;
            btnPreview = new Button(); btnPreview.Text = "Atualizar Visualização"; btnPreview.Width = 160; btnPreview.Left = 156; btnPreview.Top = 8; btnPreview.Click += BtnPreview_Click;
            btnExportPdf = new Button(); btnExportPdf.Text = "Exportar PDF"; btnExportPdf.Width = 120; btnExportPdf.Left = 328; btnExportPdf.Top = 8; btnExportPdf.Click += BtnExportPdf_Click;

            panelTop.Controls.Add(btnLoadSample);
            panelTop.Controls.Add(btnPreview);
            panelTop.Controls.Add(btnExportPdf);
            // splitContainer Dock.Fill
            splitContainer1 = new SplitContainer();
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Vertical;
            splitContainer1.SplitterDistance = this.Width - 320;

            // reportViewer
            reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;

            // dgvColumns
            dgvColumns = new DataGridView();
            dgvColumns.Dock = DockStyle.Fill;
            dgvColumns.AutoGenerateColumns = false;
            dgvColumns.AllowUserToAddRows = true;
            dgvColumns.AllowUserToDeleteRows = true;
            // define columns of grid manually
            var colVisible = new DataGridViewCheckBoxColumn { DataPropertyName = "Visible", HeaderText = "Visível", Width = 60 };
            var colName = new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Nome do Campo", Width = 140 };
            var colHeader = new DataGridViewTextBoxColumn { DataPropertyName = "Header", HeaderText = "Cabeçalho", Width = 140 };
            var colWidth = new DataGridViewTextBoxColumn { DataPropertyName = "WidthCm", HeaderText = "Largura (cm)", Width = 80 };
            var colFormat = new DataGridViewTextBoxColumn { DataPropertyName = "Format", HeaderText = "Formato", Width = 100 };
            var colAlign = new DataGridViewComboBoxColumn { DataPropertyName = "Align", HeaderText = "Alinhamento", Width = 100, DataSource = Enum.GetValues(typeof(TextAlign)) };
            var colExpr = new DataGridViewTextBoxColumn { DataPropertyName = "Expression", HeaderText = "Expressão (opcional)", Width = 200 };

            dgvColumns.Columns.AddRange(new DataGridViewColumn[] { colVisible, colName, colHeader, colWidth, colFormat, colAlign, colExpr });

            // status strip
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.Add(toolStripStatusLabel1);
            toolStripStatusLabel1.Text = "Pronto";

            // assembly
            splitContainer1.Panel1.Controls.Add(reportViewer1);
            splitContainer1.Panel2.Controls.Add(dgvColumns);
            this.Controls.Add(splitContainer1);
            this.Controls.Add(panelTop);
            this.Controls.Add(statusStrip1);

            // events
            this.Load += FrmRelatorioCompleto_Load;
            dgvColumns.CellValueChanged += new DataGridViewCellEventHandler(DgvColumns_CellValueChanged);
            dgvColumns.UserAddedRow += new DataGridViewRowEventHandler(DgvColumns_UserAddedRow);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // ---------------- FORM END ----------------
    }

    // Program entry
    internal class Program
    {
        /// <summary>
        /// WinForms controls and the ReportViewer require a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmRelatorioCompleto());
        }
    }

    /// <summary>
    /// Reads RelatorioBase.rdlc from the application's startup folder and expects it to declare a
    /// dataset named "DataSet1" and a parameter named "Titulo".
    /// </summary>
    public class RelatorioBuilder
    {
        public static LocalReport GerarRelatorio(DataTable dados, string titulo)
        {
            LocalReport localReport = new LocalReport();
            localReport.ReportPath = Path.Combine(Application.StartupPath, "RelatorioBase.rdlc");

            localReport.DataSources.Clear();
            localReport.DataSources.Add(new ReportDataSource("DataSet1", dados));

            localReport.SetParameters(new ReportParameter("Titulo", titulo));

            return localReport;
        }

        /// <summary>
        /// Passing null device info renders with the PDF defaults; the mime type, encoding,
        /// extension, stream ids and warnings are received but not used, and only the bytes are
        /// written.
        /// </summary>
        public static void ExportarPDF(LocalReport relatorio, string caminho)
        {
            string[] streamIds;
            string mimeType, encoding, extension;

            var bytes = relatorio.Render(
                "PDF", null, out mimeType, out encoding, out extension, out streamIds, out Warning[] warnings);

            File.WriteAllBytes(caminho, bytes);
        }
    }

     /// <summary>
     /// Displays a report from RelatorioBuilder by copying its ReportPath and data sources into the
     /// viewer's own LocalReport.
     /// </summary>
     public class FrmRelatorio : Form
    {
        private ReportViewer reportViewer1;

        public FrmRelatorio(DataTable dados, string titulo)
        {
            InitializeComponent(); // Feito manual aqui
            reportViewer1 = new ReportViewer();
            reportViewer1.Dock = DockStyle.Fill;
            this.Controls.Add(reportViewer1);

            LocalReport relatorio = RelatorioBuilder.GerarRelatorio(dados, titulo);
            reportViewer1.LocalReport.ReportPath = relatorio.ReportPath;

            reportViewer1.LocalReport.DataSources.Clear();
            foreach (var ds in relatorio.DataSources)
            {
                reportViewer1.LocalReport.DataSources.Add(ds);
            }

            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Sets only the window size and title and wires the Load handler; the viewer is created in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmRelatorio
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "FrmRelatorio";
            this.Text = "Visualizador de Relatórios";
            this.Load += new System.EventHandler(this.FrmRelatorio_Load);
            this.ResumeLayout(false);
        }

        private void FrmRelatorio_Load(object sender, EventArgs e)
        {

        }
    }
}
