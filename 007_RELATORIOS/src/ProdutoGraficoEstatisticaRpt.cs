/*
 * Shows product statistics, by name for a chart, in a maximized report viewer. The designer
 * presets an embedded definition, but the constructor replaces it with one named by the caller. It
 * then binds the result rows as the data source and sets eleven parameters: company header,
 * timestamp, logo path, and product name, EAN and date range. The Load handler draws the report
 * once this setup is done.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using DB;
using DAO;
using POJOS;
using Microsoft.Reporting.WinForms;

namespace RELATORIOS
{
    public partial class ProdutoGraficoEstatisticaRpt : Form
    {
        /// <summary>
        /// These fields keep the caller's lists by reference.
        /// </summary>
        private ArrayList _DadosEmpresa = new ArrayList();
        private ArrayList _DadosProduto = new ArrayList();
        private ArrayList _Resultado = new ArrayList();
        private string _NomeRelatorio = "";
        private string _DataSource = "";

        public ProdutoGraficoEstatisticaRpt(ArrayList DadosEmpresa, ArrayList DadosProduto, ArrayList Resultado, string NomeRelatorio, string DataSource)
        {
            InitializeComponent();
            _DadosEmpresa = DadosEmpresa;
            _DadosProduto = DadosProduto;
            _Resultado = Resultado;
            _NomeRelatorio = NomeRelatorio;
            _DataSource = DataSource;

            rptProdutoGraficoEstatistica.LocalReport.DataSources.Clear();
            // This overrides the designer's preset "RELATORIOS.ProdutoEstatistica.rdlc". Passing
            // "ProdutoEstatistica.rdlc" selects that same definition.
            rptProdutoGraficoEstatistica.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
            // The dataset name given here must match the one used inside the chosen definition.
            ReportDataSource rptDsPadrao = new ReportDataSource(_DataSource, _Resultado);
            rptProdutoGraficoEstatistica.LocalReport.EnableExternalImages = true;

            // DadosEmpresa needs five items in the order name, address, phone, email and site. A
            // shorter list throws ArgumentOutOfRangeException.
            ReportParameter rptNome = new ReportParameter("Nome", _DadosEmpresa[0].ToString());
            ReportParameter rptEndereco = new ReportParameter("Endereco", _DadosEmpresa[1].ToString());
            ReportParameter rptTelefone = new ReportParameter("Telefone", _DadosEmpresa[2].ToString());
            ReportParameter rptEmail = new ReportParameter("Email", _DadosEmpresa[3].ToString());
            ReportParameter rptSite = new ReportParameter("Site", _DadosEmpresa[4].ToString());
            ReportParameter rptDataHora = new ReportParameter("DataHora", DateTime.Now.ToString());
            // The logo is read from the current working directory, and EnableExternalImages above
            // allows that file to load.
            ReportParameter rptLogo = new ReportParameter("CaminhoLogo", Environment.CurrentDirectory + "\\logo.png");
            // DadosProduto needs four items: product at 0, main EAN at 1, and the start and end
            // dates at 2 and 3.
            ReportParameter rptProduto = new ReportParameter("Produto", _DadosProduto[0].ToString());
            ReportParameter rptEan_Principal = new ReportParameter("Ean_Principal", _DadosProduto[1].ToString());
            ReportParameter rptDataInicial = new ReportParameter("DataInicial", _DadosProduto[2].ToString());
            ReportParameter rptDataFinal = new ReportParameter("DataFinal", _DadosProduto[3].ToString());
            // The parameters are applied to the definition selected above, so each name must exist
            // in it.
            this.rptProdutoGraficoEstatistica.LocalReport.SetParameters(new ReportParameter[] { rptNome, rptEndereco, 
                                                                                               rptTelefone, rptEmail, 
                                                                                               rptSite, rptDataHora, 
                                                                                               rptLogo, rptProduto,  
                                                                                               rptEan_Principal, rptDataInicial, 
                                                                                               rptDataFinal});
            this.rptProdutoGraficoEstatistica.LocalReport.DataSources.Add(rptDsPadrao);
            rptDsPadrao.Value = _Resultado;
        }

        private void ProdutoGraficoEstatistica_Load(object sender, EventArgs e)
        {
            // This is the first render, after the constructor's configuration is done.
            this.rptProdutoGraficoEstatistica.RefreshReport();
        }
    }
}
