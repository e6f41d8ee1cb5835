/*
 * Lists every activity-branch record, ordered by name, in a report viewer that fills the maximized
 * form. The constructor loads the rows through CarregaDados, swaps the designer's binding-source
 * data source for the loaded list, and sets seven header parameters from literal values.
 * CarregaDados opens a connection, asks RamoAtividadeDAO for records and copies them into a list.
 * The form's Load event renders the result.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using DAO;
using POJOS;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;

namespace RELATORIOS
{
    public partial class frmRelRamoAtividades : Form
    {
        public frmRelRamoAtividades(string nome, string endereco)
        {
            InitializeComponent();

            List<RamoAtividade> dt = null;
            // The explicit ordering clause is passed, so CarregaDados keeps it rather than using
            // its default.
            dt = CarregaDados(" ORDER BY NOME_RAMO_ATIVIDADE");

            // This removes the designer's "DataSet1" source bound to RamoAtividadeBindingSource,
            // so only the loaded list feeds the report under that same name.
            reportViewer1.LocalReport.DataSources.Clear();
            ReportDataSource rds = new ReportDataSource("DataSet1", dt);
            this.reportViewer1.LocalReport.EnableExternalImages = true;

            // All seven header values are fixed literals; the logo is read from an absolute path.
            ReportParameter rptNome = new ReportParameter("Nome", "EMPRESA EXEMPLO");
            ReportParameter rptRua = new ReportParameter("Endereco", "Rua Exemplo, 100 - Centro - Cidade-UF");
            ReportParameter rptTelefone = new ReportParameter("Telefone", "00 0000-0000");
            ReportParameter rptEmail = new ReportParameter("Email", "contato@empresa.example");
            ReportParameter rptSite = new ReportParameter("Site", "www.empresa.example");
            ReportParameter rptDataHora = new ReportParameter("DataHora", DateTime.Now.ToString());
            ReportParameter rptLogo = new ReportParameter("CaminhoLogo", "c:\\empresa\\logo.png");


            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rptNome, rptRua, rptTelefone, rptEmail, rptSite, rptDataHora, rptLogo });

            this.reportViewer1.LocalReport.DataSources.Add(rds);
            rds.Value = dt;
        }

        private void rptRelRamoAtividades_Load(object sender, System.EventArgs e)
        {
            // This renders the report configured in the constructor.
            this.reportViewer1.RefreshReport();
        }

        private void reportViewer1_Load(object sender, System.EventArgs e)
        {

        }

        private List<RamoAtividade> CarregaDados(string cWHERE)
        {
            if (cWHERE == "")
                cWHERE = " order by nome_ramo_atividade";

            try
            {
                ConexaoSql cx = new ConexaoSql();

                // The using block disposes the connection even when the DAO call throws.
                using (SqlConnection conn = cx.Open())
                {
                    RamoAtividadeDAO c_dao = new RamoAtividadeDAO(conn);

                    List<RamoAtividade> iI = new List<RamoAtividade>();

                    // Each returned record is copied into a new list, which becomes the report's
                    // rows.
                    foreach (RamoAtividade coTemp in c_dao.TodosRegistros(cWHERE))
                    {
                        iI.Add(coTemp);
                    }

                    cx.Close();

                    return iI;
                }
            }
            catch (Exception eX)
            {
                // On any exception, the message is shown and null is returned, so the constructor
                // then binds null as the data source value.
                MessageBox.Show(eX.Message);
                return null;
            }

        }

        private void reportViewer1_Load_1(object sender, EventArgs e)
        {

        }
    }
}
