/*
 * Shows a supplier statistics report in a maximized, full-window report viewer. The constructor
 * stores the caller's lists, selects the embedded report definition, binds the result rows under
 * the given dataset name, and sets eleven header parameters. Seven of them come from the company
 * list, the clock and the logo path; four come from the supplier list. The Load handler renders
 * the report only after this setup is done.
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
    public partial class PessoaEstatisticaFornecedorRpt : Form
    {
        /// <summary>
        /// These fields keep the caller's list references. The initial empty lists are overwritten
        /// in the constructor.
        /// </summary>
        private ArrayList _DadosEmpresa = new ArrayList();
        private ArrayList _DadosFornecedor = new ArrayList();
        private ArrayList _Resultado = new ArrayList();
        private string _NomeRelatorio = "";
        private string _DataSource = "";

        public PessoaEstatisticaFornecedorRpt(ArrayList DadosEmpresa, ArrayList DadosFornecedor, ArrayList Resultado, string NomeRelatorio, string DataSource)
        {
            InitializeComponent();
            _DadosEmpresa = DadosEmpresa;
            _DadosFornecedor = DadosFornecedor;
            _Resultado = Resultado;
            _NomeRelatorio = NomeRelatorio;
            _DataSource = DataSource;

            rptPessoaEstatisticaFornecedor.LocalReport.DataSources.Clear();
            // The resource name is "RELATORIOS." followed by the caller's report name, so the
            // caller must pass the embedded file name, such as "X.rdlc".
            rptPessoaEstatisticaFornecedor.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
            // The report definition looks up this source by the DataSource name, so a mismatch
            // leaves its dataset without rows.
            ReportDataSource rptDsPadrao = new ReportDataSource(_DataSource, _Resultado);
            // This is required for the report to show the logo read from disk.
            rptPessoaEstatisticaFornecedor.LocalReport.EnableExternalImages = true;

            // Indexes 0 to 4 of DadosEmpresa must be present and non-null, or construction throws
            // before the form is shown.
            ReportParameter rptNome = new ReportParameter("Nome", _DadosEmpresa[0].ToString());
            ReportParameter rptEndereco = new ReportParameter("Endereco", _DadosEmpresa[1].ToString());
            ReportParameter rptTelefone = new ReportParameter("Telefone", _DadosEmpresa[2].ToString());
            ReportParameter rptEmail = new ReportParameter("Email", _DadosEmpresa[3].ToString());
            ReportParameter rptSite = new ReportParameter("Site", _DadosEmpresa[4].ToString());
            // The string is fixed at construction with the current culture's format.
            ReportParameter rptDataHora = new ReportParameter("DataHora", DateTime.Now.ToString());
            // The path depends on the working directory when the form is created; for example,
            // D:\Sis gives D:\Sis\logo.png.
            ReportParameter rptLogo = new ReportParameter("CaminhoLogo", Environment.CurrentDirectory + "\\logo.png");
            // DadosFornecedor is read by position: supplier at 0, CNPJ at 1, start date at 2 and
            // end date at 3.
            ReportParameter rptFornecedor = new ReportParameter("Fornecedor", _DadosFornecedor[0].ToString());
            ReportParameter rptCnpj = new ReportParameter("Cnpj", _DadosFornecedor[1].ToString());
            ReportParameter rptDataInicial = new ReportParameter("DataInicial", _DadosFornecedor[2].ToString());
            ReportParameter rptDataFinal = new ReportParameter("DataFinal", _DadosFornecedor[3].ToString());
            // The report definition must already be set here, and it must declare each of these
            // eleven names.
            this.rptPessoaEstatisticaFornecedor.LocalReport.SetParameters(new ReportParameter[] { rptNome, rptEndereco, 
                                                                                                  rptTelefone, rptEmail, 
                                                                                                  rptSite, rptDataHora, 
                                                                                                  rptLogo, rptFornecedor,  
                                                                                                  rptCnpj, rptDataInicial, 
                                                                                                  rptDataFinal});
            this.rptPessoaEstatisticaFornecedor.LocalReport.DataSources.Add(rptDsPadrao);
            rptDsPadrao.Value = _Resultado;
        }

        /// <summary>
        /// The handler is attached in the designer, so rendering happens when the form loads, not
        /// in the constructor.
        /// </summary>
        private void PessoaEstatisticaFornecedorRpt_Load(object sender, EventArgs e)
        {
            this.rptPessoaEstatisticaFornecedor.RefreshReport();
        }
    }
}
