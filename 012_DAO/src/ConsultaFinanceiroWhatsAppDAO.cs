/*
 * Reads open payables and receivables from conta_pagar_receber for the WhatsApp bot. Four public
 * entry points only fix the title type, 'CP' or 'CR', and pass it to a shared summary query or a
 * shared detail query. A separate ranking groups open receivables by person. Every query keeps to
 * one company and to titles with situacao 'A', and the dated queries treat the period as whole
 * days from the start date through the end date.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Consultas financeiras (contas a pagar/receber) para o bot WhatsApp.
    /// Usa a tabela raiz conta_pagar_receber.
    /// </summary>
    public class ConsultaFinanceiroWhatsAppDAO
    {
        /// <summary>
        /// Connection used by every command; it is not opened or closed here.
        /// </summary>
        private SqlConnection _connection;

        public ConsultaFinanceiroWhatsAppDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Payables and receivables share the same result types; these wrappers differ only in the
        /// type code they pass on.
        /// </summary>
        public WhatsAppVendaResumo ContasPagarSintetico(DateTime di, DateTime df, int empresaId)
        {
            return Sintetico(di, df, empresaId, "CP");
        }

        public WhatsAppVendaResumo ContasReceberSintetico(DateTime di, DateTime df, int empresaId)
        {
            return Sintetico(di, df, empresaId, "CR");
        }

        public List<WhatsAppContaPagar> ContasPagarAnalitico(DateTime di, DateTime df, int empresaId, int limite)
        {
            return Analitico(di, df, empresaId, limite, "CP");
        }

        /// <summary>
        /// Receivables also come back as WhatsAppContaPagar, with the person's name in the
        /// fornecedor field.
        /// </summary>
        public List<WhatsAppContaPagar> ContasReceberAnalitico(DateTime di, DateTime df, int empresaId, int limite)
        {
            return Analitico(di, df, empresaId, limite, "CR");
        }

        /// <summary>
        /// Clientes com maior valor em aberto (contas a receber abertas).
        /// Reaproveita o POJO WhatsAppRankingItem (nome + título + valor).
        /// </summary>
        public List<WhatsAppRankingItem> ClientesDevedores(int empresaId, int topN)
        {
            List<WhatsAppRankingItem> lista = new List<WhatsAppRankingItem>();

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Covers open receivables of the company over any due date, grouped by person id
                // so that two customers with the same name stay separate. Each row gives the name,
                // the number of titles and their summed value. Rows are sorted by largest debt
                // first and capped at topN.
                command.CommandText =
                    " SELECT TOP (@top_n)" +
                    "         P.nome_pessoa AS nome," +
                    "         COUNT(*) AS titulos," +
                    "         SUM(C.valor) AS divida" +
                    "  FROM conta_pagar_receber C (NOLOCK)" +
                    "    INNER JOIN pessoa P (NOLOCK) ON P.pessoa_id = C.pessoa_id" +
                    "  WHERE C.empresa_id = @empresa_id" +
                    "    AND C.situacao = 'A' AND C.tipo = 'CR'" +
                    "  GROUP BY C.pessoa_id, P.nome_pessoa" +
                    "  ORDER BY SUM(C.valor) DESC ";

                command.Parameters.Add("@top_n", SqlDbType.Int).Value = topN;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // COUNT(*) is an int in SQL Server, so GetInt32 reads it; the title count
                        // goes into quantidade.
                        lista.Add(new WhatsAppRankingItem
                        {
                            nome = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            quantidade = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            valor_total = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0m
                        });
                    }
                }
            }
            return lista;
        }

        private WhatsAppVendaResumo Sintetico(DateTime dataInicial, DateTime dataFinal, int empresaId, string tipo)
        {
            WhatsAppVendaResumo resumo = new WhatsAppVendaResumo();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // With no GROUP BY, the aggregate always returns exactly one row, even when no
                // title matches, and ISNULL turns the empty sum into 0.
                command.CommandText =
                    " SELECT ISNULL(SUM(C.valor), 0) AS total, COUNT(*) AS titulos" +
                    "  FROM conta_pagar_receber C (NOLOCK)" +
                    "  WHERE C.empresa_id = @empresa_id" +
                    "    AND C.situacao = 'A' AND C.tipo = @tipo" +
                    "    AND C.data_vencimento >= @data_inicial" +
                    "    AND C.data_vencimento < @data_final_exclusiva ";

                command.Parameters.Add("@tipo", SqlDbType.VarChar).Value = tipo;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                // Times are dropped from both dates and the end moves to the next midnight, used
                // with <. An end date on the 31st therefore gives a bound of the following day at
                // 00:00, so titles due at any hour of the 31st still count.
                command.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        resumo.valor_total = reader.GetDecimal(0);
                        resumo.qtde_notas = reader.GetInt32(1);
                        // qtde_notas holds the title count and ticket_medio the average per title,
                        // rounded to two places: 3 titles totalling 100 give 33.33. With no titles
                        // the average stays 0 instead of dividing by zero.
                        resumo.ticket_medio = resumo.qtde_notas > 0
                            ? Math.Round(resumo.valor_total / resumo.qtde_notas, 2)
                            : 0m;
                    }
                }
            }
            return resumo;
        }

        private List<WhatsAppContaPagar> Analitico(DateTime dataInicial, DateTime dataFinal, int empresaId, int limite, string tipo)
        {
            List<WhatsAppContaPagar> lista = new List<WhatsAppContaPagar>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Uses the same filters as the summary, plus person and document type. The LEFT
                // JOIN keeps titles with no document type, which then read as empty text. Rows are
                // sorted by due date and, within a date, by larger value first.
                command.CommandText =
                    " SELECT TOP (@limite)" +
                    "         P.nome_pessoa, C.numero_documento, TD.nome_tipo_documento," +
                    "         C.data_vencimento, C.valor" +
                    "  FROM conta_pagar_receber C (NOLOCK)" +
                    "    INNER JOIN pessoa P (NOLOCK) ON P.pessoa_id = C.pessoa_id" +
                    "    LEFT JOIN tipo_documento TD (NOLOCK) ON TD.tipo_documento_id = C.tipo_documento_id" +
                    "  WHERE C.empresa_id = @empresa_id" +
                    "    AND C.situacao = 'A' AND C.tipo = @tipo" +
                    "    AND C.data_vencimento >= @data_inicial" +
                    "    AND C.data_vencimento < @data_final_exclusiva" +
                    "  ORDER BY C.data_vencimento, C.valor DESC ";

                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@tipo", SqlDbType.VarChar).Value = tipo;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                command.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lista.Add(new WhatsAppContaPagar
                        {
                            fornecedor = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            documento = !reader.IsDBNull(1) ? reader.GetValue(1).ToString() : "",
                            tipo_documento = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            data_vencimento = !reader.IsDBNull(3) ? (DateTime?)reader.GetDateTime(3) : null,
                            valor = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0m
                        });
                    }
                }
            }
            return lista;
        }
    }
}
