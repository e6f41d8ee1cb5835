/*
 * Produces a per-day shift summary report for the current company over a date range. On load, both
 * dates take the server date. The report button validates them and writes the period into Filtro.
 * It then builds a grouped query, which CarregaDados runs through CaixaMovimentoDAO. RelPadrao
 * shows the rows with Filtro as header.
 */
using BLL;
using System;
using System.Windows.Forms;
using RELATORIOS;
using UTEIS;  
using POJOS;
using DB;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using DAO;
namespace FORMS
{
    public partial class FrmFechamentoTurnoPeriodo : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Header text for the report, rebuilt on each click of the report button.
        /// </summary>
        string Filtro = "";
        public FrmFechamentoTurnoPeriodo()
        {
            InitializeComponent();
        }
        
        private void FrmFechamentoTurnoPeriodo_Load(object sender, EventArgs e)
        {
            // Both dates default to the server's current date instead of the local clock.
            this.ctl_data_final.Text = UteisForms.DataServidor().ToString();
            this.ctl_data_inicial.Text = UteisForms.DataServidor().ToString();

        }


        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation comes before FormataData, whose DateTime.Parse throws on invalid
                // text.
                if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!UteisForms.IsDate(this.ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                Filtro = "";
                Filtro = "Data Inicial : " + this.ctl_data_inicial.Text + " Data Final : " + this.ctl_data_final.Text + "\n";


                // Groups movements by movement date, terminal and shift; valor_caixa sums every
                // movement type in each group. The subquery valor_venda sums only type 0 for the
                // same company, date and terminal across all shifts. So every shift row of one
                // terminal and day carries the same valor_venda. terminal_id is in GROUP BY so the
                // subquery can correlate on T.terminal_id.
                string Sql = @"SELECT CA.data_movimento , T.nome_terminal, CT.turno  ,  SUM(CM.valor_movimento) AS valor_caixa , 
(   SELECT SUM(A.valor_movimento)AS valor_caixa  FROM caixa_movimento A  
 INNER JOIN caixa_turnos B ON(B.caixa_turnos_id = A.caixa_turnos_id)  
 INNER JOIN caixa_abertura_fechamento C ON(C.caixa_abertura_fechamento_id = B.caixa_abertura_fechamento_id) 
INNER JOIN terminal D(NOLOCK) ON(D.terminal_id = C.terminal_id)   
 WHERE  C.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and C.data_movimento = CA.data_movimento AND D.terminal_id = T.terminal_id  AND A.tipo_movimento = 0  )" +
          " AS valor_venda   FROM caixa_movimento CM  " +
          "INNER JOIN caixa_turnos CT ON (CT.caixa_turnos_id = CM.caixa_turnos_id)  " +
          "INNER JOIN caixa_abertura_fechamento CA ON(CA.caixa_abertura_fechamento_id = Ct.caixa_abertura_fechamento_id)  " +
          " INNER JOIN terminal T(NOLOCK) ON(T.terminal_id = CA.terminal_id)  " +
          "WHERE  CA.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and CA.data_movimento BETWEEN '" + FormataData(ctl_data_inicial.Text) + "' AND '" + FormataData(ctl_data_final.Text) + "'" +
                    " GROUP BY CA.data_movimento, T.nome_terminal, CT.turno ,  t.terminal_id " +
          "  ORDER BY CA.data_movimento";

                ArrayList al_resultado = null;
                al_resultado = CarregaDados(Sql);
                // The report opens only when at least one group was returned.
                if (al_resultado.Count > 0)
                {
                    RelPadrao relPadrao = new RelPadrao(UteisEmpresa.DadosEmpresa, al_resultado, "rptFechamentoTurnoPeriodo.rdlc", "DtsFechamentoTurno", Filtro);
                    relPadrao.ShowDialog();
                }
            }
            catch(Exception ex)
            {
                // Catches failures from date parsing, query building and report display.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private static string FormataData(string texto)
        {
            // Parses with the current culture and emits invariant yyyy-MM-ddTHH:mm:ss for the SQL
            // literal, independent of the user's date order.
            return DateTime.Parse(texto).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the SQL through CaixaMovimentoDAO.RelFechamentoTurnoPeriodo and copies each
        /// RelFechamentoTurno into an ArrayList for RelPadrao. On any exception it shows the
        /// message and returns null.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                DB.ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    CaixaMovimentoDAO dao = new CaixaMovimentoDAO(conexao);
                    ArrayList al_Lista = new ArrayList();
                    foreach (RelFechamentoTurno itemimprimir in dao.RelFechamentoTurnoPeriodo(Sql))
                    {
                        al_Lista.Add(itemimprimir);
                    }
                    conn.Close();

                    return al_Lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
    }
}
