/*
 * Builds a cash-conference report over a date range for the current company, optionally narrowed
 * to one operator. On load both date pickers are set to the server date, and the operator combo is
 * filled with nothing selected. The report button checks both dates, then builds a SQL string and
 * a readable filter text side by side. It fetches rows through CarregaDados1 and hands them, with
 * the filter text, to a report viewer. The small button beside the combo clears the selection,
 * which drops the operator condition on the next run.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

using DB;
using UTEIS;
using POJOS;
using DAO;
using System.Data.SqlClient;

namespace FINANCEIRO
{
    public partial class FrmRelConferenciaCaixa : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Text printed on the report to describe the chosen filters; btnAuditoria_Click rebuilds
        /// it from scratch on every run.
        /// </summary>
        String Filtro = "";
        public FrmRelConferenciaCaixa()
        {
            InitializeComponent();
        }

        private void FrmRelConferenciaCaixa_Load(object sender, EventArgs e)
        {
            // Both ends default to the server's date, so the first run covers a single day.
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            carregaComboLogin();
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Either invalid date stops the run before any query is built.
            if (!UteisForms.IsDate(ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (!UteisForms.IsDate(ctl_data_final.Text))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Filtro = "";
            Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";


            String Sql = "";
            // One row per shift; diferenca is counted minus expected, so a counted 95 against a
            // cash total of 100 gives -5.
            Sql = " select c.caixa_turnos_id, lg.nome_login, ca.data_movimento,  ca.terminal_id, c.total_caixa, c.total_conferido, (c.total_conferido - c.total_caixa) as diferenca " +
                  " FROM caixa_turnos C " +
                  " INNER JOIN caixa_abertura_fechamento CA                     ON(CA.caixa_abertura_fechamento_id = C.caixa_abertura_fechamento_id) " +
                  " INNER JOIN pessoa L                                         ON(L.pessoa_id = C.operador_id) " +
                  "  INNER JOIN login LG                                        ON(L.pessoa_id = lg.pessoa_id) " +
                  " WHERE CA.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                  " AND ca.data_movimento BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";


            // Index -1 means no operator is chosen, and then the query covers every operator.
            if (ctl_operador_id.SelectedIndex != -1)
            {
                Sql += " AND lg.login_id = " + ctl_operador_id.SelectedValue.ToString();
                Filtro += "Operador : " + ctl_operador_id.Text + "\n";
            }


            // Sorting uses the closing date even though that column is not selected.
            Sql += " ORDER BY ca.data_fechamento ";

            ArrayList array = null;

            // On a query error CarregaDados1 shows the message and returns null, and the viewer is
            // still opened with that value.
            array = CarregaDados1(Sql);
            RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptRelConferenciaCaixa.rdlc", "DtsFechamentoTurno", Filtro, "");
            rel.ShowDialog();
        }

        private void carregaComboLogin()
        {
            try
            {
                String sql = "select DISTINCT a.login_id, a.nome_login from login a (NOLOCK)inner join permissoes b(NOLOCK) on a.login_id = b.login_id ORDER BY a.nome_login ";
                ctl_operador_id = UteisForms.carregaCombo_standart(sql, ctl_operador_id, "login_id", "nome_login");
                // Starts with nothing selected so the first report is not limited to one operator.
                ctl_operador_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private ArrayList CarregaDados1(String Sql)
        {
            try
            {

                ConexaoSql MySql = new ConexaoSql();
                using (SqlConnection cn = MySql.Open())
                {
                    CaixaTurnosDAO Dao = new CaixaTurnosDAO(cn);
                    ArrayList array = new ArrayList();

                    // Each DAO result is copied into an ArrayList, the collection type the report
                    // viewer takes.
                    foreach (ConferenciaCaixa Objeto in Dao.RelConferenciaCaixa(Sql))
                    {
                        array.Add(Objeto);
                    }
                    MySql.Close();
                    return array;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Clearing the selection makes the next report include all operators.
            ctl_operador_id.SelectedIndex = -1;
        }
    }
}
