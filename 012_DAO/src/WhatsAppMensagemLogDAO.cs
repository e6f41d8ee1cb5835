/*
 * Logs each message handled by the WhatsApp assistant into whatsapp_mensagem_log and counts recent
 * messages per phone number for rate limiting. The static CriarTabelaSeNaoExistir creates the
 * table when dbo.whatsapp_mensagem_log does not exist. The instance methods then run on the
 * connection passed to the constructor, which the caller keeps open. Before inserting, every text
 * value is cut by Truncar to the width of its column.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    /// <summary>
    /// DAO da tabela whatsapp_mensagem_log (ADR-0001 §4 — IA / LLM / Valor).
    /// Uma linha por mensagem recebida pelo assistente de consultas em
    /// WhatsAppAssistenteConsultasService.ProcessarMensagem.
    /// </summary>
    public class WhatsAppMensagemLogDAO
    {
        private SqlConnection _connection;

        public WhatsAppMensagemLogDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>DDL defensivo — chamado por <see cref="Banco.CriarTabelasIaWhatsAppSeNaoExistir"/>.</summary>
        public static void CriarTabelaSeNaoExistir(SqlConnection connection)
        {
            using (SqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // OBJECT_ID on the dbo name makes the statement a no-op when the table is already
                // present, so changes to this column list do not reach an existing table.
                cmd.CommandText =
                    " IF OBJECT_ID('dbo.whatsapp_mensagem_log') IS NULL" +
                    "  CREATE TABLE [dbo].[whatsapp_mensagem_log](" +
                    "    [whatsapp_mensagem_log_id] [int] IDENTITY(1,1) NOT NULL," +
                    "    [empresa_id] [int] NOT NULL," +
                    "    [telefone] [varchar](20) NOT NULL," +
                    "    [mensagem_recebida] [varchar](1000) NOT NULL," +
                    "    [consulta_selecionada] [varchar](50) NULL," +
                    "    [parametros_json] [varchar](500) NULL," +
                    "    [resposta_enviada] [varchar](4000) NULL," +
                    "    [sucesso] [bit] NOT NULL DEFAULT(0)," +
                    "    [erro_mensagem] [varchar](500) NULL," +
                    "    [tempo_total_ms] [int] NULL," +
                    "    [data_hora] [datetime] NOT NULL DEFAULT(GETDATE())," +
                    "    CONSTRAINT [PK_whatsapp_mensagem_log] PRIMARY KEY CLUSTERED ([whatsapp_mensagem_log_id] ASC)" +
                    "  )";
                cmd.ExecuteNonQuery();
            }
        }

        public void InserirRegistro(WhatsAppMensagemLog model)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // data_hora is left to its GETDATE() default, which is the time
                // ContarMensagensUltimaHora compares with.
                cmd.CommandText =
                    " INSERT INTO whatsapp_mensagem_log " +
                    " (empresa_id, telefone, mensagem_recebida, consulta_selecionada, parametros_json, " +
                    "  resposta_enviada, sucesso, erro_mensagem, tempo_total_ms) " +
                    " VALUES " +
                    " (@empresa_id, @telefone, @mensagem_recebida, @consulta_selecionada, @parametros_json, " +
                    "  @resposta_enviada, @sucesso, @erro_mensagem, @tempo_total_ms) ";

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                // Each limit equals the varchar size of its column; for example, a 25-character
                // telefone is stored as its first 20 characters.
                cmd.Parameters.Add("@telefone", SqlDbType.VarChar).Value = Truncar(model.telefone, 20);
                cmd.Parameters.Add("@mensagem_recebida", SqlDbType.VarChar).Value = Truncar(model.mensagem_recebida, 1000);
                // Optional fields pass DBNull when null. Truncar keeps null as null, so the ??
                // still applies after truncating.
                cmd.Parameters.Add("@consulta_selecionada", SqlDbType.VarChar).Value = (object)Truncar(model.consulta_selecionada, 50) ?? DBNull.Value;
                cmd.Parameters.Add("@parametros_json", SqlDbType.VarChar).Value = (object)Truncar(model.parametros_json, 500) ?? DBNull.Value;
                cmd.Parameters.Add("@resposta_enviada", SqlDbType.VarChar).Value = (object)Truncar(model.resposta_enviada, 4000) ?? DBNull.Value;
                cmd.Parameters.Add("@sucesso", SqlDbType.Bit).Value = model.sucesso;
                cmd.Parameters.Add("@erro_mensagem", SqlDbType.VarChar).Value = (object)Truncar(model.erro_mensagem, 500) ?? DBNull.Value;
                cmd.Parameters.Add("@tempo_total_ms", SqlDbType.Int).Value = model.tempo_total_ms;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Quantidade de mensagens enviadas pelo telefone na última hora — rate limit por remetente.</summary>
        public int ContarMensagensUltimaHora(string telefone)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Counts rows for the number across every empresa_id within a rolling 60 minutes
                // of the server clock. The > comparison excludes a row stamped exactly one hour
                // ago.
                cmd.CommandText =
                    " SELECT COUNT(*) FROM whatsapp_mensagem_log (NOLOCK)" +
                    " WHERE telefone = @telefone" +
                    "   AND data_hora > DATEADD(HOUR, -1, GETDATE()) ";
                cmd.Parameters.Add("@telefone", SqlDbType.VarChar).Value = telefone;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Null stays null, and strings at or under the limit are returned as they are. Longer
        /// strings keep their first tamanho characters.
        /// </summary>
        private static string Truncar(string valor, int tamanho)
        {
            if (valor == null) return null;
            return valor.Length <= tamanho ? valor : valor.Substring(0, tamanho);
        }
    }
}
