/*
 * Lists the products on promotion today for one company, with regular price, promotional price and
 * promotion name. The weekday comes from the application machine's clock and is turned into the
 * name of a flag column on promocao, which is placed into the SQL text. The date window is checked
 * against the server's date. A product appears only when its promotion covers today and has that
 * day's flag set to 'S'.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Promoções ativas hoje. Usa as tabelas raiz promocao e produtos_promocao.
    /// O dia da semana é autoexplicativo: segunda, terca, quarta, quinta, sexta, sabado, domingo.
    /// </summary>
    public class ConsultaPromocaoWhatsAppDAO
    {
        private SqlConnection _connection;

        public ConsultaPromocaoWhatsAppDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public List<WhatsAppProdutoPromocao> PromocoesDoDia(int empresaId)
        {
            List<WhatsAppProdutoPromocao> lista = new List<WhatsAppProdutoPromocao>();
            // DateTime.Now uses the local clock of the process, while the date test in SQL uses
            // GETDATE() on the server.
            string colunaDia = ColunaDiaSemana(DateTime.Now.DayOfWeek);

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // A column name cannot be a SQL parameter, so the weekday column is concatenated
                // in; it comes only from the fixed strings of ColunaDiaSemana. BETWEEN is
                // inclusive, so a promotion is active on both its first and its last day. The
                // promotional price is cast to DECIMAL(10,2), which rounds it to two places and
                // lets GetDecimal read it. Because the WHERE clause tests pp columns, only
                // products with a matching promocao row are returned.
                command.CommandText =
                    " SELECT p.nome_produto, pc.preco_venda," +
                    "         CAST(ppm.preco_promocao AS DECIMAL(10,2)) AS preco_promocao, pp.nome_promocao" +
                    "  FROM produto p (NOLOCK)" +
                    "    INNER JOIN produto_custo pc (NOLOCK) ON p.produto_id = pc.produto_id" +
                    "    INNER JOIN produtos_promocao ppm (NOLOCK) ON p.produto_id = ppm.produto_id" +
                    "    LEFT JOIN promocao pp (NOLOCK) ON pp.promocao_id = ppm.promocao_id" +
                    "  WHERE pp.empresa_id = @empresa_id" +
                    "    AND pc.empresa_id = @empresa_id" +
                    "    AND p.inativo = 'N'" +
                    "    AND CAST(GETDATE() AS date) BETWEEN pp.data_inicial AND pp.data_final" +
                    "    AND pp." + colunaDia + " = 'S'" +
                    "  ORDER BY p.nome_produto ";

                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lista.Add(new WhatsAppProdutoPromocao
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            preco_venda = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0m,
                            preco_promocao = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0m,
                            nome_promocao = !reader.IsDBNull(3) ? reader.GetString(3) : ""
                        });
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Maps each weekday to its column name; Saturday falls to the default branch.
        /// </summary>
        private static string ColunaDiaSemana(DayOfWeek dia)
        {
            switch (dia)
            {
                case DayOfWeek.Sunday: return "domingo";
                case DayOfWeek.Monday: return "segunda";
                case DayOfWeek.Tuesday: return "terca";
                case DayOfWeek.Wednesday: return "quarta";
                case DayOfWeek.Thursday: return "quinta";
                case DayOfWeek.Friday: return "sexta";
                default: return "sabado";
            }
        }
    }
}
