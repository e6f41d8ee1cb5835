/*
 * Shows the return-file report rptRetorno.rdlc in a viewer form, binding one ArrayList of rows to
 * the DtsImpressaoRetorno dataset along with company header parameters and a title given by the
 * caller. The constructor configures LocalReport, and the Load handler renders it. No exception
 * handling is done here, so setup errors reach the caller.
 */
using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using DB;
using RELATORIOS.Properties;
using System.Collections;


namespace RELATORIOS
{
    public partial class RelRetorno : Form
    {
        // Variaveis que será executado
        ArrayList _DadosEmpresa = new ArrayList();
        ArrayList _Resultado = new ArrayList();
        string _TituloRelatorio = "";

        /// <summary>
        /// DadosEmpresa needs at least five items: 0 to 3 for name, address, phone and email, and 4
        /// for Site.
        /// </summary>
        public RelRetorno(ArrayList DadosEmpresa, ArrayList Resultado, string TituloRelatorio)
        {
            InitializeComponent();
            _DadosEmpresa = DadosEmpresa;
            _Resultado = Resultado;
            _TituloRelatorio = TituloRelatorio;
            // Limpa os dados do DataSource do relatorio
            rptPadrao.LocalReport.DataSources.Clear();
            // Carrega o relatorio dinamicamento
            rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptRetorno.rdlc";
            // Passa as resultado para o relatorio se baseando no DataSource desejado
            Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio = new Microsoft.Reporting.WinForms.ReportDataSource("DtsImpressaoRetorno", _Resultado);
            // Indica que sera as imagens serao de fora do relatorio
            rptPadrao.LocalReport.EnableExternalImages = true;
            // Cria os nomes dos parametros para serem carregados no relatorio
            Microsoft.Reporting.WinForms.ReportParameter Nome = new Microsoft.Reporting.WinForms.ReportParameter("Nome", DadosEmpresa[0].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Endereco = new Microsoft.Reporting.WinForms.ReportParameter("Endereco", DadosEmpresa[1].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Telefone = new Microsoft.Reporting.WinForms.ReportParameter("Telefone", DadosEmpresa[2].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Email = new Microsoft.Reporting.WinForms.ReportParameter("Email", DadosEmpresa[3].ToString());
            // Site takes item 4 as is, without the CNPJ/I.E. labels the other report forms add,
            // and item 5 is never read.
            Microsoft.Reporting.WinForms.ReportParameter Site = new Microsoft.Reporting.WinForms.ReportParameter("Site", DadosEmpresa[4].ToString());
            Microsoft.Reporting.WinForms.ReportParameter DataHora = new Microsoft.Reporting.WinForms.ReportParameter("DataHora", DateTime.Now.ToString());
            // The logo path comes from ConfigRetaguarda.caminhoLogoEmpresa rather than from the
            // working directory.
            string caminho = ConfigRetaguarda.caminhoLogoEmpresa;
            Microsoft.Reporting.WinForms.ReportParameter pCaminhoLogo = new Microsoft.Reporting.WinForms.ReportParameter("CaminhoLogo", caminho);
            // Uses the constructor argument directly; it holds the same value as _TituloRelatorio.
            Microsoft.Reporting.WinForms.ReportParameter pTituloRelatorio = new Microsoft.Reporting.WinForms.ReportParameter("TituloRelatorio", TituloRelatorio);

            // Passa os parametros para o relatorio
            rptPadrao.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { Nome, Endereco, Telefone, Email, Site, DataHora, pCaminhoLogo, pTituloRelatorio });
            // Passa o data source
            rptPadrao.LocalReport.DataSources.Add(ResultadoRelatorio);
            ResultadoRelatorio.Value = _Resultado;
        }

        private void RelRetorno_Load(object sender, EventArgs e)
        {
            // External images are enabled again before RefreshReport so the logo file can be
            // loaded when the report renders.
            rptPadrao.LocalReport.EnableExternalImages = true;
            rptPadrao.RefreshReport();
        }
    }
}
