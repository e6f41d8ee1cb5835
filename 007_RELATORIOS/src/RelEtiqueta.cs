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
    public partial class RelEtiqueta : Form
    {
        public RelEtiqueta(string _NomeRelatorio, string _DataSource, ArrayList _Resultado)
        {
            InitializeComponent();

            // Drops the designer's "DtsProduto" entry, which has no value, so only the source
            // named by _DataSource stays. The next line replaces the designer's report name.
            rptPadrao.LocalReport.DataSources.Clear();
            rptPadrao.LocalReport.ReportEmbeddedResource = "RELATORIOS." + _NomeRelatorio;
            ReportDataSource rptDsPadrao = new ReportDataSource(_DataSource, _Resultado);
            rptPadrao.LocalReport.EnableExternalImages = false;
            rptPadrao.LocalReport.DataSources.Add(rptDsPadrao);
            rptDsPadrao.Value = _Resultado;
        }

        /// <summary>
        /// Same report as the three-argument form. MudarOrientacao is asked only by the one-column
        /// label template, whose page is printed across (landscape); the viewer here has no page
        /// settings to turn, so the flag changes nothing on screen.
        /// </summary>
        public RelEtiqueta(string _NomeRelatorio, string _DataSource, ArrayList _Resultado, bool MudarOrientacao)
            : this(_NomeRelatorio, _DataSource, _Resultado)
        {
        }

        private void RelEtiqueta_Load(object sender, EventArgs e)
        {
            this.rptPadrao.RefreshReport();
        }
    }
}
