/*
 * Records one row per call to the AI chat endpoint in ia_log_uso, with tokens, cost, duration and
 * outcome, and sums the current day's tokens per company. The static CriarTabelaSeNaoExistir must
 * have created the table before InserirRegistro or TotalTokensHoje run. Those two instance methods
 * use the connection given to the constructor, which the caller keeps open and owns.
 * TotalTokensHoje reads back what InserirRegistro wrote, counting failed calls as well as
 * successful ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    /// <summary>
    /// DAO da tabela ia_log_uso (ADR-0001 §4 — IA / LLM / Valor). Uma linha por chamada HTTP
    /// ao endpoint /v1/chat/completions do cérebro IA, inclusive falhas.
    /// </summary>
    public class IALogUsoDAO
    {
        private SqlConnection _connection;

        public IALogUsoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>DDL defensivo — chamado por <see cref="Banco.CriarTabelasIaWhatsAppSeNaoExistir"/>.</summary>
        public static void CriarTabelaSeNaoExistir(SqlConnection connection)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The existence check is by table name in sys.tables. When the table already
                // exists nothing runs, so the index is created only together with the table. The
                // (empresa_id, data_execucao) index matches the filter used by TotalTokensHoje.
                cmd.CommandText =
                    " IF NOT EXISTS (SELECT * FROM sys.tables WHERE name = 'ia_log_uso')" +
                    " BEGIN" +
                    "   CREATE TABLE ia_log_uso (" +
                    "     id INT IDENTITY(1,1) PRIMARY KEY," +
                    "     empresa_id INT NOT NULL," +
                    "     usuario_id INT NOT NULL," +
                    "     agente NVARCHAR(100) NOT NULL," +
                    "     modelo NVARCHAR(60) NOT NULL," +
                    "     tokens_input INT NOT NULL DEFAULT 0," +
                    "     tokens_output INT NOT NULL DEFAULT 0," +
                    "     custo_usd DECIMAL(10,6) NOT NULL DEFAULT 0," +
                    "     tempo_ms INT NULL," +
                    "     sucesso BIT NOT NULL DEFAULT 1," +
                    "     erro_mensagem NVARCHAR(500) NULL," +
                    "     dados_extras NVARCHAR(MAX) NULL," +
                    "     data_execucao DATETIME NOT NULL DEFAULT GETDATE()" +
                    "   );" +
                    "   CREATE NONCLUSTERED INDEX IX_ia_log_uso_empresa ON ia_log_uso (empresa_id, data_execucao);" +
                    " END ";
                cmd.ExecuteNonQuery();
            }
        }

        public void InserirRegistro(IALogUso model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // data_execucao is left out so its GETDATE() default stamps the row with the
                    // database server's clock, the same clock TotalTokensHoje compares against.
                    cmd.CommandText = "INSERT INTO ia_log_uso (empresa_id, usuario_id, agente, modelo, tokens_input, tokens_output," +
                        " custo_usd, tempo_ms, sucesso, erro_mensagem, dados_extras) VALUES (@empresa_id, @usuario_id, @agente, @modelo, @tokens_input, @tokens_output," +
                        " @custo_usd, @tempo_ms, @sucesso, @erro_mensagem, @dados_extras)";

                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@usuario_id", SqlDbType.Int).Value = model.usuario_id;
                    cmd.Parameters.Add("@agente", SqlDbType.NVarChar).Value = model.agente;
                    cmd.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    cmd.Parameters.Add("@tokens_input", SqlDbType.Int).Value = model.tokens_input;
                    cmd.Parameters.Add("@tokens_output", SqlDbType.Int).Value = model.tokens_output;
                    cmd.Parameters.Add("@custo_usd", SqlDbType.Decimal).Value = model.custo_usd;
                    cmd.Parameters.Add("@tempo_ms", SqlDbType.Int).Value = model.tempo_ms;
                    cmd.Parameters.Add("@sucesso", SqlDbType.Bit).Value = model.sucesso;
                    // Optional text columns receive DBNull when the model value is null, so those
                    // nullable columns store NULL.
                    cmd.Parameters.Add("@erro_mensagem", SqlDbType.NVarChar).Value = (object)model.erro_mensagem ?? DBNull.Value;
                    cmd.Parameters.Add("@dados_extras", SqlDbType.NVarChar).Value = (object)model.dados_extras ?? DBNull.Value;

                    // Without a transaction the insert commits on its own. A transaction passed in
                    // must belong to this connection, and the row is then kept or undone together
                    // with it.
                    if (tran != null)
                        cmd.Transaction = tran;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>Soma de tokens_input + tokens_output das chamadas do dia — base do daily-cap (envelope custeável).</summary>
        public int TotalTokensHoje(int empresaId)
        {
            int total = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Adds input and output tokens of every row of the company for the server's
                    // current calendar day, successes and failures alike. For example, rows of
                    // 1200+300 and 800+0 give 2300, and no rows give 0 through ISNULL.
                    cmd.CommandText = "SELECT ISNULL(SUM(tokens_input + tokens_output), 0) FROM ia_log_uso (NOLOCK) " +
                        "WHERE empresa_id = @empresa_id AND CAST(data_execucao AS DATE) = CAST(GETDATE() AS DATE)";
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                    total = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return total;
        }
    }
}
