/*
 * Runs two grouped queries over the same seven-day window on one connection and keys their rows by
 * calendar date. It then rebuilds the panel from the newest day back to the oldest. Days with no
 * rows get zero sales and an empty shift list. The panel is cleared only after both queries
 * succeed, so a query error leaves the previous cards on screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace Dashboard
{
    /// <summary>
    /// The back office's dashboard (toolbar "Dashboard", opened by name through MenuSistema): one
    /// CardDia for each of the last seven days of the current company, newest first, with the
    /// day's valid sales (notes not cancelled, status_sefaz 3 or 101 excluded) and the day's till
    /// shifts as Turno rows (operator, opening and closing times).
    /// </summary>
    public class Dashboard : Form
    {
        /// <summary>
        /// This is the window length in days. It sets both the query range and the number of cards.
        /// </summary>
        private const int Dias = 7;
        private FlowLayoutPanel painel;

        /// <summary>
        /// Carregar runs on Load and on every click of Atualizar, and each run rebuilds all the
        /// cards.
        /// </summary>
        public Dashboard()
        {
            Text = "Dashboard - Gráficos gerenciais";
            Size = new Size(980, 660);
            painel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            Button btnAtualizar = new Button { Text = "Atualizar", Dock = DockStyle.Top, Height = 30 };
            btnAtualizar.Click += (s, e) => Carregar();
            Controls.Add(painel);
            Controls.Add(btnAtualizar);
            Load += (s, e) => Carregar();
        }

        private void Carregar()
        {
            try
            {
                // The date comes from the server, not the workstation clock. The time is dropped
                // so the range starts at midnight.
                DateTime fim = UteisForms.DataServidor().Date;
                // For example, if fim is the 10th, inicio is the 4th, which covers seven days
                // inclusive.
                DateTime inicio = fim.AddDays(-(Dias - 1));
                Dictionary<DateTime, decimal> valores = new Dictionary<DateTime, decimal>();
                Dictionary<DateTime, int> quantidades = new Dictionary<DateTime, int>();
                Dictionary<DateTime, List<Turno>> turnosDia = new Dictionary<DateTime, List<Turno>>();

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // @fim is passed as the day after fim, and the query uses "<". Notes from
                    // today at any hour are included: with fim on the 10th, the bound is "< 11th
                    // 00:00".
                    foreach (DataRow r in Consultar(conn,
                        "SELECT CAST(data_saida AS date) AS dia, SUM(valor_nf) AS valor, COUNT(*) AS qtde FROM nf_saida " +
                        "WHERE empresa_id = @empresa AND data_saida >= @inicio AND data_saida < @fim AND status_sefaz NOT IN (3, 101) " +
                        "GROUP BY CAST(data_saida AS date)", inicio, fim.AddDays(1)).Rows)
                    {
                        DateTime dia = Convert.ToDateTime(r["dia"]).Date;
                        // SUM can be NULL when every valor_nf in the group is NULL; that case is
                        // shown as 0.
                        valores[dia] = r["valor"] == DBNull.Value ? 0 : Convert.ToDecimal(r["valor"]);
                        quantidades[dia] = Convert.ToInt32(r["qtde"]);
                    }

                    foreach (DataRow r in Consultar(conn,
                        "SELECT C.data_movimento, P.nome_pessoa, T.hora_abertura, T.hora_fechamento FROM caixa_turnos T " +
                        "INNER JOIN caixa_abertura_fechamento C ON (C.caixa_abertura_fechamento_id = T.caixa_abertura_fechamento_id) " +
                        "INNER JOIN pessoa P ON (P.pessoa_id = T.operador_id) " +
                        "WHERE C.empresa_id = @empresa AND C.data_movimento >= @inicio AND C.data_movimento < @fim " +
                        "ORDER BY C.data_movimento, T.hora_abertura", inicio, fim.AddDays(1)).Rows)
                    {
                        DateTime dia = Convert.ToDateTime(r["data_movimento"]).Date;
                        // The query's ORDER BY keeps each day's list in order of opening time.
                        if (!turnosDia.ContainsKey(dia)) turnosDia[dia] = new List<Turno>();
                        turnosDia[dia].Add(new Turno(Convert.ToString(r["nome_pessoa"]), Hora(r["hora_abertura"]), Hora(r["hora_fechamento"])));
                    }
                }

                // Layout is suspended so the panel arranges itself once, after all seven cards are
                // added.
                painel.SuspendLayout();
                painel.Controls.Clear();
                // The loop walks from newest to oldest and adds seven cards; the FlowLayoutPanel
                // shows them in that order.
                for (DateTime dia = fim; dia >= inicio; dia = dia.AddDays(-1))
                {
                    CardDia card = new CardDia();
                    card.Mostrar(dia, valores.ContainsKey(dia) ? valores[dia] : 0, quantidades.ContainsKey(dia) ? quantidades[dia] : 0);
                    // Days without shifts get an empty list, so Set is called on every card.
                    card.turnos.Set(turnosDia.ContainsKey(dia) ? turnosDia[dia] : new List<Turno>());
                    painel.Controls.Add(card);
                }
                painel.ResumeLayout();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static DataTable Consultar(SqlConnection conn, string sql, DateTime inicio, DateTime fim)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.Add("@empresa", SqlDbType.Int).Value = UteisEmpresa.IdEmpresa;
                cmd.Parameters.Add("@inicio", SqlDbType.DateTime).Value = inicio;
                cmd.Parameters.Add("@fim", SqlDbType.DateTime).Value = fim;
                DataTable tabela = new DataTable();
                using (SqlDataReader reader = cmd.ExecuteReader()) tabela.Load(reader);
                return tabela;
            }
        }

        private static string Hora(object valor)
        {
            // The colon must be escaped in TimeSpan custom formats. The value must arrive as a
            // TimeSpan (a SQL time column); any other type throws, and Carregar catches it. A NULL
            // closing time stays null.
            return valor == DBNull.Value ? null : ((TimeSpan)valor).ToString(@"hh\:mm");
        }
    }
}
