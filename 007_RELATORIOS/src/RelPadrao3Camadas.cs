/*
 * Shows an embedded RDLC report fed by three lists in a maximized form with one ReportViewer. The
 * constructor loads the named report resource, binds each list under its own data source name,
 * sets the company header, title and filter parameters, and sets the viewer height from the filter
 * length. The Load handler renders the report once the form is shown.
 */
using Microsoft.Reporting.WinForms;
using POJOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace RELATORIOS
{
    public class RelPadrao3Camadas : Form
    {
        private IContainer components;
        private ReportViewer rptPadrao;

        /// <summary>
        /// Must hold at least eight entries, because indexes 0 to 7 are read into the header
        /// parameters.
        /// </summary>
        private ArrayList _DadosEmpresa = new ArrayList();

        private ArrayList _Resultado1 = new ArrayList();
        private ArrayList _Resultado2 = new ArrayList();
        private ArrayList _Resultado3 = new ArrayList();

        private string _NomeRelatorio = "";
        private string _DataSource1 = "";
        private string _DataSource2 = "";
        private string _DataSource3 = "";
        private string _Titulo = "";
        private string _Filtro = "";

        /// <summary>
        /// Any failure, such as a short company list, a null filter or an unknown parameter, is
        /// caught and shown in a message box, leaving the form partly configured.
        /// </summary>
        public RelPadrao3Camadas(ArrayList DadosEmpresa, ArrayList Resultado1, ArrayList Resultado2, ArrayList Resultado3, string NomeRelatorio, string DataSource1, string DataSource2, string DataSource3, string Titulo, string Filtro) // usado quando tem 1 relatorio em FORM
        {
            try
            {
                InitializeComponent();
                _DadosEmpresa = DadosEmpresa;

                _Resultado1 = Resultado1;
                _Resultado2 = Resultado2;
                _Resultado3 = Resultado3;

                _NomeRelatorio = NomeRelatorio;
                _DataSource1 = DataSource1;
                _DataSource2 = DataSource2;
                _DataSource3 = DataSource3;

                _Titulo = Titulo;
                _Filtro = Filtro;

                // Clears the designer's DtsProduto source so only the three sources added below
                // are bound; each data source name has to match a dataset in the report.
                rptPadrao.LocalReport.DataSources.Clear();
                rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
                ReportDataSource dts1 = new ReportDataSource(_DataSource1, _Resultado1);
                ReportDataSource dts2 = new ReportDataSource(_DataSource2, _Resultado2);
                ReportDataSource dts3 = new ReportDataSource(_DataSource3, _Resultado3);
                // faz funcionar as imagens externas (url)
                rptPadrao.LocalReport.EnableExternalImages = true;


                ReportParameter pmNomeEmpresa = new ReportParameter("Nome", _DadosEmpresa[0].ToString());
                ReportParameter pmEndereco = new ReportParameter("Endereco", _DadosEmpresa[1].ToString());
                ReportParameter pmTelefone = new ReportParameter("Telefone", _DadosEmpresa[2].ToString());
                ReportParameter pmEmail = new ReportParameter("Email", _DadosEmpresa[3].ToString() + " " + _DadosEmpresa[7].ToString());
                ReportParameter pmSite = new ReportParameter("Site", "CNPJ:" + _DadosEmpresa[4].ToString() + " I.E.:" + _DadosEmpresa[5].ToString());
                ReportParameter pmDataHora = new ReportParameter("DataHora", DateTime.Now.ToString());
                string Caminho = ConfigRetaguarda.caminhoLogoEmpresa;
                ReportParameter pmCaminhoLogo = new ReportParameter("CaminhoLogo", Caminho);
                // Unlike the single-list form, the title is always passed, and the filter goes out
                // under the name Filtro rather than Filtro1.
                ReportParameter pmTitulo = new ReportParameter("TituloRelatorio", _Titulo);
                ReportParameter pmFiltro = new ReportParameter("Filtro", _Filtro);

                // Same length-to-height table as the single-list form: a 200-character filter
                // gives 12, and lengths outside 86 to 250 give 4.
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


                // All nine parameters are set in one call, so the report definition must declare
                // each of them.
                rptPadrao.LocalReport.SetParameters(pmNomeEmpresa, pmEndereco, pmTelefone,
                   pmEmail, pmSite, pmDataHora, pmCaminhoLogo, pmTitulo, pmFiltro);

                // Lists are added in order after the parameters; each Value is reassigned to the
                // constructor argument, which is the same list already given to its
                // ReportDataSource.
                rptPadrao.LocalReport.DataSources.Add(dts1);
                dts1.Value = Resultado1;

                rptPadrao.LocalReport.DataSources.Add(dts2);
                dts2.Value = Resultado2;

                rptPadrao.LocalReport.DataSources.Add(dts3);
                dts3.Value = Resultado3;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to Load in InitializeComponent; renders the report after construction has set it
        /// up.
        /// </summary>
        private void RelPadraoMestreDetalhe_Load(object sender, EventArgs e)
        {
            this.rptPadrao.LocalReport.EnableExternalImages = true;
            this.rptPadrao.RefreshReport();
        }

        /// <summary>
        /// components is never created in InitializeComponent, so the null check skips it and only
        /// the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.rptPadrao = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rptPadrao
            // 
            this.rptPadrao.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DtsProduto";
            reportDataSource1.Value = null;
            this.rptPadrao.LocalReport.DataSources.Add(reportDataSource1);
            this.rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptProduto.rdlc";
            this.rptPadrao.Location = new System.Drawing.Point(0, 0);
            this.rptPadrao.Name = "rptPadrao";
            this.rptPadrao.Size = new System.Drawing.Size(750, 262);
            this.rptPadrao.TabIndex = 1;
            // 
            // RelPadraoMestreDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 262);
            this.Controls.Add(this.rptPadrao);
            this.Name = "RelPadraoMestreDetalhe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RelPadraoMestreDetalhe_Load);
            this.ResumeLayout(false);

        }
    }
}
