/*
 * Produces a report of freight bills recorded on purchase entries within a date range. On load
 * both date fields default to the server date; the button click validates them, builds a query
 * limited to the current company, loads the rows through CarregaDados and opens them in the
 * standard report viewer with a caption of the chosen dates. Enter moves focus between controls
 * and Escape closes the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using DB;
using UTEIS;
using DAO;
using POJOS;


namespace ESTOQUE
{
    public partial class FrmComprasConhecimentoFrete : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Caption text handed to the report as its filter description; it is rebuilt from the two
        /// dates on each button click.
        /// </summary>
        private String Filtro = "";
        public FrmComprasConhecimentoFrete()
        {
            InitializeComponent();
        }

        private void FrmComprasConhecimentoFrete_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
        }

        private String retornaFiltro()
        {
            return "";
        }

        private void btnLimpaTipo_Click(object sender, EventArgs e)
        {
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Each invalid date shows its own error and returns before any query runs.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Filtro = "";
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                // Doubling single quotes keeps a quote typed into a date field from ending the SQL
                // string literal it is placed inside.
                string dataInicial = ctl_data_inicial.Text.Replace("'", "''");
                string dataFinal = ctl_data_final.Text.Replace("'", "''");

                // Rows are kept only when the linked purchase entry belongs to
                // UteisEmpresa.IdEmpresa and the freight entry date falls between the two dates,
                // both ends included by BETWEEN, ordered by that date.
                string sql =
                " select cf.data_entrada, pe.nome_pessoa,  cf.numero_nota, cf.nf_entrada_id,   cf.chavenfe, cf.valor_nf from nf_entrada_conhecimento_frete CF(NOLOCK)  INNER JOIN Nf_entrada ne(nolock) on(cf.nf_entrada_id = ne.nf_entrada_id)  INNER JOIN pessoa pe(nolock) on(cf.transportador_id = pe.pessoa_id)  WHERE ne.empresaid = " + UteisEmpresa.IdEmpresa + " AND  cf.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' order by cf.data_entrada ";

                ArrayList alItems = null;
                alItems = CarregaDados(sql);

                // CarregaDados returns null after showing its own message, so the viewer opens
                // only when loading succeeded; an empty list still opens it.
                if (alItems != null)
                {
                    RELATORIOS.RelPadrao rpt = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, alItems, "rptComprasConhecimentoFrete.rdlc", "DtsComprasNotasFiscais", Filtro, "");
                    rpt.ShowDialog();                  
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a connection, copies every NfEntrada the DAO yields for the given query into a new
        /// ArrayList and returns it; any exception is shown and turned into a null result.
        /// </summary>
        private ArrayList CarregaDados(String Sql)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conexao = c.Open())
                {

                    ConhecimentoFreteDAO cfDAO = new ConhecimentoFreteDAO(Conexao);
                    ArrayList alCF = new ArrayList();

                    foreach (NfEntrada item in cfDAO.RelConhecimentoFrete(Sql)) 
                    {
                        alCF.Add(item);
                    }

                    c.Close();
                    return alCF;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FrmComprasConhecimentoFrete_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Shift+Enter moves focus backward because forward is !e.Shift; only tab-stop
                // controls are visited, nested ones included, wrapping past the last control.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
                return;
            }
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
