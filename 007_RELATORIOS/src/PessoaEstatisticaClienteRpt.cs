/*
 * Shows a customer statistics report in a report viewer that fills the maximized form. The
 * constructor does all of the setup. It keeps the caller's lists, picks the embedded report
 * definition by name, builds one data source from the result rows, and fills thirteen header
 * parameters from the company, customer and report-type lists. Rendering waits for the form's Load
 * event, which the designer wires to the handler at the end, so every parameter and source is in
 * place before the first draw.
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
    public partial class PessoaEstatisticaClienteRpt : Form
    {
        /// <summary>
        /// These fields hold references to the caller's lists, not copies. Their initial empty
        /// lists are replaced in the constructor.
        /// </summary>
        private ArrayList _DadosEmpresa = new ArrayList();
        private ArrayList _DadosCliente = new ArrayList();
        private ArrayList _Resultado = new ArrayList();
        private ArrayList _TipoRelatorio = new ArrayList();
        private string _NomeRelatorio = "";
        private string _DataSource = "";

        public PessoaEstatisticaClienteRpt(ArrayList DadosEmpresa, ArrayList DadosCliente, ArrayList Resultado, string NomeRelatorio, string DataSource, ArrayList TipoRelatorio)
        {
            InitializeComponent();
            _DadosEmpresa = DadosEmpresa;
            _DadosCliente = DadosCliente;
            _Resultado = Resultado;
            _TipoRelatorio = TipoRelatorio;
            _NomeRelatorio = NomeRelatorio;
            _DataSource = DataSource;

            rptPessoaEstatisticaCliente.LocalReport.DataSources.Clear();
            // The manifest name is "RELATORIOS." plus the passed name. For example,
            // "Estatistica.rdlc" becomes "RELATORIOS.Estatistica.rdlc", and that must match a
            // definition embedded in this assembly.
            rptPessoaEstatisticaCliente.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
            // The first argument is the dataset name the report definition binds to, so the
            // caller's DataSource string must equal it exactly.
            ReportDataSource rptDsPadrao = new ReportDataSource(_DataSource, _Resultado);
            // This lets the report load the logo from the file path set below.
            rptPessoaEstatisticaCliente.LocalReport.EnableExternalImages = true;

            // DadosEmpresa is read by position: indexes 0 to 4 hold name, address, phone, email
            // and site. Fewer than five items throws ArgumentOutOfRangeException, and a null item
            // throws on ToString.
            ReportParameter rptNome = new ReportParameter("Nome", _DadosEmpresa[0].ToString());
            ReportParameter rptEndereco = new ReportParameter("Endereco", _DadosEmpresa[1].ToString());
            ReportParameter rptTelefone = new ReportParameter("Telefone", _DadosEmpresa[2].ToString());
            ReportParameter rptEmail = new ReportParameter("Email", _DadosEmpresa[3].ToString());
            ReportParameter rptSite = new ReportParameter("Site", _DadosEmpresa[4].ToString());
            // The time is taken once, when the form is built, and formatted with the current
            // culture.
            ReportParameter rptDataHora = new ReportParameter("DataHora", DateTime.Now.ToString());
            // The path is built from the process working directory, which can differ from the
            // executable's folder. With C:\App as the working directory, the value is
            // C:\App\logo.png.
            ReportParameter rptLogo = new ReportParameter("CaminhoLogo", Environment.CurrentDirectory + "\\logo.png");
            // DadosCliente needs at least four items: name, CPF, start date and end date, all
            // passed through ToString as they stand.
            ReportParameter rptCliente = new ReportParameter("Cliente", _DadosCliente[0].ToString());
            ReportParameter rptCpf = new ReportParameter("Cpf", _DadosCliente[1].ToString());
            ReportParameter rptDataInicial = new ReportParameter("DataInicial", _DadosCliente[2].ToString());
            ReportParameter rptDataFinal = new ReportParameter("DataFinal", _DadosCliente[3].ToString());
            // TipoRelatorio must hold at least two items, with the title at index 0 and the type
            // at index 1.
            ReportParameter rptTitulo = new ReportParameter("Titulo", _TipoRelatorio[0].ToString());
            ReportParameter rptTipo = new ReportParameter("Tipo", _TipoRelatorio[1].ToString());

            // This runs after the embedded resource is chosen, because the parameters are matched
            // against that definition. Every name in this array must be declared in the report.
            this.rptPessoaEstatisticaCliente.LocalReport.SetParameters(new ReportParameter[] { rptNome, rptEndereco,
                                                                                               rptTelefone, rptEmail,
                                                                                               rptSite, rptDataHora, 
                                                                                               rptLogo, rptCliente,
                                                                                               rptCpf, rptDataInicial,
                                                                                               rptDataFinal, rptTitulo,
                                                                                               rptTipo});

            this.rptPessoaEstatisticaCliente.LocalReport.DataSources.Add(rptDsPadrao);
            rptDsPadrao.Value = _Resultado;
        }


        private void PessoaEstatisticaClienteRpt_Load(object sender, EventArgs e)
        {
            // This is the first render, using the parameters and data source prepared in the
            // constructor.
            this.rptPessoaEstatisticaCliente.RefreshReport();
        }
    }
}
