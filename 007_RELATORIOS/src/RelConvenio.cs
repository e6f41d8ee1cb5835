using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using Microsoft.Reporting.WinForms;

namespace RELATORIOS
{
    /// <summary>
    /// Listing of every convenio by name under the company header from DadosEmpresa (indexes 0 to
    /// 5); the rows are read here, as frmRelRamoAtividades does.
    /// </summary>
    public class RelConvenio : Form
    {
        private ReportViewer rptPadrao;

        public RelConvenio(ArrayList DadosEmpresa)
        {
            InitializeComponent();
            try
            {
                ArrayList dados = new ArrayList();
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection conn = cx.Open())
                {
                    foreach (Convenio c in new ConvenioDAO(conn).TodosRegistros(" ORDER BY nome_convenio"))
                        dados.Add(c);
                    cx.Close();
                }
                rptPadrao.LocalReport.DataSources.Clear();
                rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptConvenio.rdlc";
                rptPadrao.LocalReport.EnableExternalImages = true;
                rptPadrao.LocalReport.SetParameters(new ReportParameter[] {
                    new ReportParameter("Nome", DadosEmpresa[0].ToString()),
                    new ReportParameter("Endereco", DadosEmpresa[1].ToString()),
                    new ReportParameter("Telefone", DadosEmpresa[2].ToString()),
                    new ReportParameter("Email", DadosEmpresa[3].ToString()),
                    new ReportParameter("Site", "CNPJ:" + DadosEmpresa[4].ToString() + " I.E.:" + DadosEmpresa[5].ToString()),
                    new ReportParameter("DataHora", DateTime.Now.ToString()),
                    new ReportParameter("CaminhoLogo", ConfigRetaguarda.caminhoLogoEmpresa) });
                rptPadrao.LocalReport.DataSources.Add(new ReportDataSource("DtsConvenio", dados));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RelConvenio_Load(object sender, EventArgs e)
        {
            rptPadrao.RefreshReport();
        }

        private void InitializeComponent()
        {
            this.rptPadrao = new ReportViewer();
            this.SuspendLayout();
            this.rptPadrao.Dock = DockStyle.Fill;
            this.rptPadrao.Name = "rptPadrao";
            this.ClientSize = new System.Drawing.Size(750, 262);
            this.Controls.Add(this.rptPadrao);
            this.Name = "RelConvenio";
            this.Text = "Relatório de Convênios";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.RelConvenio_Load);
            this.ResumeLayout(false);
        }
    }
}
