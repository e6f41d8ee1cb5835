/*
 * Shows the product report rptProduto.rdlc in a maximized viewer, binding a typed
 * List<ProdutoRelatorio> to the DtsProduto dataset and filling seven company header parameters.
 * The constructor does all the setup, and RelProduto_Load renders it with RefreshReport. There is
 * no try/catch, so a short DadosEmpresa or a report mismatch throws to whoever creates the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using POJOS;
using DB;
using RELATORIOS.Properties;


namespace RELATORIOS
{
    public partial class RelProduto : Form
    {
        ArrayList _DadosEmpresa = new ArrayList();
        /// <summary>
        /// These are typed rows, unlike the ArrayList results used by the other report forms.
        /// </summary>
        List<ProdutoRelatorio> _Resultado;

        /// <summary>
        /// DadosEmpresa needs at least six items (0 to 5); no title or filter parameter is sent for
        /// this report.
        /// </summary>
        public RelProduto(ArrayList DadosEmpresa, List<ProdutoRelatorio> Resultado)
        {
            InitializeComponent();
            _DadosEmpresa = DadosEmpresa;
            _Resultado = Resultado;
            // Limpa os dados do DataSource do relatorio
            rptProduto.LocalReport.DataSources.Clear();
            // Carrega o relatorio dinamicamento
            rptProduto.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptProduto.rdlc";
            // Passa as resultado para o relatorio se baseando no DataSource desejado
            Microsoft.Reporting.WinForms.ReportDataSource ResultadoRelatorio = new Microsoft.Reporting.WinForms.ReportDataSource("DtsProduto", _Resultado);
            // Indica que sera as imagens serao de fora do relatorio
            rptProduto.LocalReport.EnableExternalImages = true;
            // Cria os nomes dos parametros para serem carregados no relatorio
            Microsoft.Reporting.WinForms.ReportParameter Nome = new Microsoft.Reporting.WinForms.ReportParameter("Nome", DadosEmpresa[0].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Endereco = new Microsoft.Reporting.WinForms.ReportParameter("Endereco", DadosEmpresa[1].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Telefone = new Microsoft.Reporting.WinForms.ReportParameter("Telefone", DadosEmpresa[2].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Email = new Microsoft.Reporting.WinForms.ReportParameter("Email", DadosEmpresa[3].ToString());
            Microsoft.Reporting.WinForms.ReportParameter Site = new Microsoft.Reporting.WinForms.ReportParameter("Site", "CNPJ:" + DadosEmpresa[4].ToString() + " I.E.:" + DadosEmpresa[5].ToString());
            Microsoft.Reporting.WinForms.ReportParameter DataHora = new Microsoft.Reporting.WinForms.ReportParameter("DataHora", DateTime.Now.ToString());
            // The logo path is logo.png under the current working directory.
            Microsoft.Reporting.WinForms.ReportParameter pCaminhoLogo = new Microsoft.Reporting.WinForms.ReportParameter("CaminhoLogo", Environment.CurrentDirectory + "\\logo.png");

            // Passa os parametros para o relatorio
            rptProduto.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { Nome, Endereco, Telefone, Email, Site, DataHora, pCaminhoLogo });
            // Passa o data source
            rptProduto.LocalReport.DataSources.Add(ResultadoRelatorio);
            ResultadoRelatorio.Value = _Resultado;
        }

        /// <summary>
        /// Renders once the form loads, using the parameters and data source set in the
        /// constructor.
        /// </summary>
        private void RelProduto_Load(object sender, EventArgs e)
        {
            rptProduto.RefreshReport();
        }
    }
}
