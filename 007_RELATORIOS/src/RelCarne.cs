using System;
using System.Collections;
using System.Windows.Forms;
using POJOS;
using Microsoft.Reporting.WinForms;

namespace RELATORIOS
{
    /// <summary>
    /// Payment booklet (carnê) of the open titles handed over by the PDV's boleto screen, one
    /// slip per title of Resultado, under the company header from DadosEmpresa (indexes 0 to 5).
    /// </summary>
    public class RelCarne : Form
    {
        private ReportViewer rptPadrao;

        public RelCarne(ArrayList DadosEmpresa, ArrayList Resultado)
        {
            InitializeComponent();
            rptPadrao.LocalReport.DataSources.Clear();
            rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS.rptCarne.rdlc";
            rptPadrao.LocalReport.EnableExternalImages = true;
            rptPadrao.LocalReport.SetParameters(new ReportParameter[] {
                new ReportParameter("Nome", DadosEmpresa[0].ToString()),
                new ReportParameter("Endereco", DadosEmpresa[1].ToString()),
                new ReportParameter("Telefone", DadosEmpresa[2].ToString()),
                new ReportParameter("Email", DadosEmpresa[3].ToString()),
                new ReportParameter("Site", "CNPJ:" + DadosEmpresa[4].ToString() + " I.E.:" + DadosEmpresa[5].ToString()),
                new ReportParameter("DataHora", DateTime.Now.ToString()),
                new ReportParameter("CaminhoLogo", ConfigRetaguarda.caminhoLogoEmpresa) });
            rptPadrao.LocalReport.DataSources.Add(new ReportDataSource("DtsCarne", Resultado));
        }

        private void RelCarne_Load(object sender, EventArgs e)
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
            this.Name = "RelCarne";
            this.Text = "Carnê";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.RelCarne_Load);
            this.ResumeLayout(false);
        }
    }
}
