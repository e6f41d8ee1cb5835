/*
 * Shows one embedded RDLC report in a maximized form built around a single ReportViewer. The
 * constructor loads the named report resource and binds one list under the given data source name.
 * It builds header parameters from the company data list, the filter text, an optional title and
 * an optional cost type, and sets the viewer height from the filter length. The Load handler then
 * renders the report once the form is shown.
 */
using Microsoft.Reporting.WinForms;
using POJOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;

namespace RELATORIOS
{
    public class RelPadrao : Form
    {

        /// <summary>
        /// Shared by every instance and read only in the constructor, so a value set by a caller
        /// stays in effect for later reports until it is cleared; when null or empty, the
        /// TipoCustoReceita parameter is not sent.
        /// </summary>
        public static string TipoCustoReceita { get; set; }


        /// <summary>
        /// Replaced by the constructor argument; it must hold at least eight entries, since indexes
        /// 0 to 7 are read.
        /// </summary>
        private ArrayList _DadosEmpresa = new ArrayList();
        private ArrayList _Resultado = new ArrayList();
        private string _NomeRelatorio = "";
        private string _DataSource = "";
        private string _Filtro = "";
        private IContainer components;
        private BindingSource ProdutoRelatorioBindingSource;
        private ReportViewer rptPadrao;
        /// <summary>
        /// Any exception, such as a short company list or a report that rejects a parameter, is
        /// caught and shown in a message box, leaving the form built with whatever setup happened
        /// before the failure.
        /// </summary>
        public RelPadrao(ArrayList DadosEmpresa, ArrayList Resultado, string NomeRelatorio, string DataSource, string Filtro = "", string TituloRelatorio = "") // usado quando tem 1 relatorio em FORM
        {
            try
            {
                InitializeComponent();
                _DadosEmpresa = DadosEmpresa;
                _Resultado = Resultado;
                _NomeRelatorio = NomeRelatorio;
                _DataSource = DataSource;
                _Filtro = Filtro;
                // Removes the designer's default data source so only the one added below is bound.
                rptPadrao.LocalReport.DataSources.Clear();
                rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
                ReportDataSource dts1 = new ReportDataSource(_DataSource, _Resultado);

                // faz funcionar as imagens externas (url)
                rptPadrao.LocalReport.EnableExternalImages = true;

                ReportParameter pmNomeEmpresa = null;
                // Only the inventory report gets entry 6 appended to the company name on a second
                // line.
                if (NomeRelatorio == "rptProdutoRelatorioInventario.rdlc")
                {
                    pmNomeEmpresa = new ReportParameter("Nome", _DadosEmpresa[0].ToString()+"\n"+_DadosEmpresa[6].ToString());
                }
                else
                {
                    pmNomeEmpresa = new ReportParameter("Nome", _DadosEmpresa[0].ToString());
                }
                ReportParameter pmEndereco = new ReportParameter("Endereco", _DadosEmpresa[1].ToString());
                ReportParameter pmTelefone = new ReportParameter("Telefone", _DadosEmpresa[2].ToString());
                ReportParameter pmEmail = new ReportParameter("Email", _DadosEmpresa[3].ToString() + " " + _DadosEmpresa[7].ToString());
                ReportParameter pmSite = new ReportParameter("Site", "CNPJ:" + _DadosEmpresa[4].ToString() + " I.E.:" + _DadosEmpresa[5].ToString());
                ReportParameter pmDataHora = new ReportParameter("DataHora", DateTime.Now.ToString());
                string Caminho = ConfigRetaguarda.caminhoLogoEmpresa;
                ReportParameter pmCaminhoLogo = new ReportParameter("CaminhoLogo", Caminho);
                ReportParameter pmFiltro1 = new ReportParameter("Filtro1", _Filtro);
                ReportParameter pmTitulo = null;
                ReportParameter pmTipoCusto = null;

                // A non-empty constructor title overrides the shared UteisForms title, but the
                // title parameter itself is only passed on when the shared title is set.
                if (UTEIS.UteisForms.TituloRelatorio != "" && UTEIS.UteisForms.TituloRelatorio != null)
                {
                    pmTitulo = new ReportParameter("TituloRelatorio", UteisForms.TituloRelatorio);
                }
                if (TituloRelatorio != "")
                {
                    pmTitulo = new ReportParameter("TituloRelatorio", TituloRelatorio);
                }

                if (TipoCustoReceita != "" && TipoCustoReceita != null)
                {
                    pmTipoCusto = new ReportParameter("TipoCustoReceita", TipoCustoReceita);
                }

                // Picks the viewer height from the filter length: 120 characters falls in 114 to
                // 179 and gives 8, while 50 or 300 characters fall through to the default of 4.
                int Tamanho = _Filtro.Length;
                if (Tamanho >= 86 && Tamanho <= 113)
                {
                    this.rptPadrao.Height = 6;
                }
                else if (Tamanho >= 114 && Tamanho <= 179)
                {
                    this.rptPadrao.Height = 8;
                }
                else if (Tamanho >= 180 && Tamanho <= 199)
                {
                    this.rptPadrao.Height = 10;
                }
                else if (Tamanho >= 200 && Tamanho <= 229)
                {
                    this.rptPadrao.Height = 12;
                }
                else if (Tamanho >= 230 && Tamanho <= 250)
                {
                    this.rptPadrao.Height = 14;
                }
                else
                {
                    this.rptPadrao.Height = 4;
                }

                // These four branches choose the optional parameters: the title goes in only when
                // the shared UteisForms title is set, and the cost type only when TipoCustoReceita
                // is set, while the eight header parameters are always passed.
                if (UTEIS.UteisForms.TituloRelatorio == "" || UTEIS.UteisForms.TituloRelatorio == null)
                {
                    if (TipoCustoReceita == "" || TipoCustoReceita == null)
                    {
                        rptPadrao.LocalReport.SetParameters(pmNomeEmpresa, pmEndereco, pmTelefone,
                           pmEmail, pmSite, pmDataHora, pmCaminhoLogo, pmFiltro1);
                    }
                    else if (TipoCustoReceita != "" || TipoCustoReceita != null)
                    {
                        rptPadrao.LocalReport.SetParameters(pmNomeEmpresa, pmEndereco, pmTelefone,
                           pmEmail, pmSite, pmDataHora, pmCaminhoLogo, pmFiltro1, pmTipoCusto);
                    }
                }
                else if (UTEIS.UteisForms.TituloRelatorio != "" || UTEIS.UteisForms.TituloRelatorio != null)
                {
                    if (TipoCustoReceita == "" || TipoCustoReceita == null)
                    {
                        rptPadrao.LocalReport.SetParameters(pmNomeEmpresa, pmEndereco, pmTelefone,
                          pmEmail, pmSite, pmDataHora, pmCaminhoLogo, pmFiltro1, pmTitulo);
                    }
                    else if (TipoCustoReceita != "" || TipoCustoReceita != null)
                    {
                        rptPadrao.LocalReport.SetParameters(pmNomeEmpresa, pmEndereco, pmTelefone,
                         pmEmail, pmSite, pmDataHora, pmCaminhoLogo, pmFiltro1, pmTitulo, pmTipoCusto);
                    }
                }



                // The list is bound after the parameters; Value is then set again to the same list
                // already given to the ReportDataSource.
                rptPadrao.LocalReport.DataSources.Add(dts1);
                dts1.Value = _Resultado;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs when the form is first shown; RefreshReport renders with the resource, parameters
        /// and data set in the constructor.
        /// </summary>
        private void RelPadrao_Load(object sender, EventArgs e)
        {
            this.rptPadrao.LocalReport.EnableExternalImages = true;
            this.rptPadrao.RefreshReport();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup whose default rptProduto.rdlc resource and DtsProduto source, bound to
        /// ProdutoRelatorio, are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ProdutoRelatorioBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rptPadrao = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ProdutoRelatorioBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ProdutoRelatorioBindingSource
            // 
            this.ProdutoRelatorioBindingSource.DataSource = typeof(POJOS.ProdutoRelatorio);
            // 
            // rptPadrao
            // 
            this.rptPadrao.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource2.Name = "DtsProduto";
            reportDataSource2.Value = this.ProdutoRelatorioBindingSource;
            this.rptPadrao.LocalReport.DataSources.Add(reportDataSource2);
            this.rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptProduto.rdlc";
            this.rptPadrao.Location = new System.Drawing.Point(0, 0);
            this.rptPadrao.Name = "rptPadrao";
            this.rptPadrao.Size = new System.Drawing.Size(750, 262);
            this.rptPadrao.TabIndex = 0;
            // 
            // RelPadrao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 262);
            this.Controls.Add(this.rptPadrao);
            this.Name = "RelPadrao";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RelPadrao_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProdutoRelatorioBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
