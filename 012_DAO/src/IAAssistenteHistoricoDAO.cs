/*
 * Stores and reads a user's assistant question and answer history in SQL Server, grouped into
 * numbered conversations per company and user. CriarTabelaSeNaoExistir prepares the table and
 * gives a conversation number to rows that lack one. ProximoConversaId hands out a new number,
 * InserirRegistro appends one exchange under a number, ListarConversas summarizes each
 * conversation and BuscarPorConversa replays one in order. Every method uses the SqlConnection
 * given to the constructor, which this class never opens or closes, so the caller owns it and must
 * have it open. Every query filters by both empresa_id and usuario_id.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class IAAssistenteHistoricoDAO
    {
        /// <summary>
        /// Shared by every command in the class; commands are created from it and disposed, but the
        /// connection itself is never disposed here.
        /// </summary>
        private SqlConnection _connection;

        public IAAssistenteHistoricoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Each step checks the schema first, so repeated calls change nothing once the table is
        /// complete. Because both commands share one try, a failure in the first command also skips
        /// the migration step.
        /// </summary>
        public void CriarTabelaSeNaoExistir()
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Creates the table with an index on (empresa_id, usuario_id, data_hora),
                    // which matches the filters and ordering the reads use. The second IF adds
                    // conversa_id to a table that exists without it, and is skipped on a freshly
                    // created table.
                    command.CommandText =
                        "IF OBJECT_ID('dbo.ia_assistente_historico', 'U') IS NULL " +
                        "BEGIN " +
                        "  CREATE TABLE dbo.ia_assistente_historico(" +
                        "    id int IDENTITY(1,1) NOT NULL," +
                        "    empresa_id int NOT NULL," +
                        "    usuario_id int NOT NULL," +
                        "    conversa_id int NULL," +
                        "    pergunta varchar(500) NOT NULL," +
                        "    resposta varchar(max) NULL," +
                        "    consulta varchar(60) NULL," +
                        "    data_hora datetime NOT NULL," +
                        "    CONSTRAINT PK_ia_assistente_historico PRIMARY KEY CLUSTERED (id ASC));" +
                        "  CREATE INDEX IX_ia_assistente_historico_usuario ON dbo.ia_assistente_historico(empresa_id, usuario_id, data_hora); " +
                        "END; " +
                        "IF COL_LENGTH('dbo.ia_assistente_historico', 'conversa_id') IS NULL " +
                        "  ALTER TABLE dbo.ia_assistente_historico ADD conversa_id int NULL;";
                    command.ExecuteNonQuery();
                }

                // Migra o historico antigo (sem conversa_id): cada registro vira uma conversa propria.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Runs as its own batch, so the UPDATE is compiled only after the ALTER above
                    // has added conversa_id. Example: a row with id 42 and no conversa_id gets
                    // conversa_id 42, so numbers taken from the identity stay distinct across
                    // migrated rows.
                    command.CommandText =
                        "IF COL_LENGTH('dbo.ia_assistente_historico', 'conversa_id') IS NOT NULL " +
                        "  UPDATE dbo.ia_assistente_historico SET conversa_id = id WHERE conversa_id IS NULL;";
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                // falha de DDL nunca pode impedir o acesso ao assistente
            }
        }

        /// <summary>
        /// The timestamp comes from the server's GETDATE(), not from model.data_hora, and model.id
        /// is not sent because the column is an identity. conversa_id is stored as given; a new
        /// conversation's number comes from ProximoConversaId.
        /// </summary>
        public void InserirRegistro(IAAssistenteHistorico model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO ia_assistente_historico (empresa_id, usuario_id, conversa_id, pergunta, resposta, consulta, data_hora) " +
                        "VALUES (@empresa_id, @usuario_id, @conversa_id, @pergunta, @resposta, @consulta, GETDATE())";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@usuario_id", SqlDbType.Int).Value = model.usuario_id;
                    command.Parameters.Add("@conversa_id", SqlDbType.Int).Value = model.conversa_id;
                    // Sizes mirror the column widths (pergunta 500, resposta max via -1, consulta
                    // 60); a null resposta or consulta is stored as NULL.
                    command.Parameters.Add("@pergunta", SqlDbType.VarChar, 500).Value = model.pergunta;
                    command.Parameters.Add("@resposta", SqlDbType.VarChar, -1).Value = (object)model.resposta ?? DBNull.Value;
                    command.Parameters.Add("@consulta", SqlDbType.VarChar, 60).Value = (object)model.consulta ?? DBNull.Value;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns one more than the highest conversa_id this user has in this company, and ISNULL
        /// turns an empty set into 0. Example: existing numbers 3 and 7 give 8, and a user with no
        /// rows gets 1. Nothing is written, so two calls made before an insert return the same
        /// number.
        /// </summary>
        public int ProximoConversaId(int empresaId, int usuarioId)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT ISNULL(MAX(conversa_id), 0) + 1 FROM ia_assistente_historico (NOLOCK) " +
                        "WHERE empresa_id = @empresa_id AND usuario_id = @usuario_id";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                    command.Parameters.Add("@usuario_id", SqlDbType.Int).Value = usuarioId;
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Builds one summary per conversation, newest activity first, reusing the history model:
        /// pergunta holds the title and data_hora holds the conversation's latest timestamp. All
        /// other fields keep their defaults.
        /// </summary>
        public List<IAAssistenteHistorico> ListarConversas(int empresaId, int usuarioId)
        {
            List<IAAssistenteHistorico> lista = new List<IAAssistenteHistorico>();
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The derived table groups by conversa_id and takes MAX(data_hora). The
                    // correlated subquery picks the earliest question as the title, with id
                    // breaking ties between rows that share a timestamp. Rows with a NULL
                    // conversa_id are left out.
                    command.CommandText = "SELECT c.conversa_id, c.ultima, " +
                        " (SELECT TOP 1 x.pergunta FROM ia_assistente_historico x (NOLOCK) " +
                        "  WHERE x.empresa_id = @empresa_id AND x.usuario_id = @usuario_id AND x.conversa_id = c.conversa_id " +
                        "  ORDER BY x.data_hora ASC, x.id ASC) AS titulo " +
                        "FROM (SELECT conversa_id, MAX(data_hora) AS ultima " +
                        "      FROM ia_assistente_historico (NOLOCK) " +
                        "      WHERE empresa_id = @empresa_id AND usuario_id = @usuario_id AND conversa_id IS NOT NULL " +
                        "      GROUP BY conversa_id) c " +
                        "ORDER BY c.ultima DESC";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                    command.Parameters.Add("@usuario_id", SqlDbType.Int).Value = usuarioId;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lista.Add(new IAAssistenteHistorico
                            {
                                conversa_id = Convert.ToInt32(reader["conversa_id"]),
                                pergunta = reader["titulo"] == DBNull.Value ? "(sem título)" : reader["titulo"].ToString(),
                                data_hora = Convert.ToDateTime(reader["ultima"])
                            });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return lista;
        }

        /// <summary>
        /// Returns every exchange of one conversation, oldest first. Ordering by id after data_hora
        /// keeps insertion order when two rows share a timestamp. An unknown conversaId yields an
        /// empty list, not null.
        /// </summary>
        public List<IAAssistenteHistorico> BuscarPorConversa(int empresaId, int usuarioId, int conversaId)
        {
            List<IAAssistenteHistorico> lista = new List<IAAssistenteHistorico>();
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "SELECT * FROM ia_assistente_historico (NOLOCK) " +
                        "WHERE empresa_id = @empresa_id AND usuario_id = @usuario_id AND conversa_id = @conversa_id " +
                        "ORDER BY data_hora ASC, id ASC";
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                    command.Parameters.Add("@usuario_id", SqlDbType.Int).Value = usuarioId;
                    command.Parameters.Add("@conversa_id", SqlDbType.Int).Value = conversaId;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL conversa_id becomes 0, and a NULL resposta or consulta
                            // becomes null, so callers receive null for a missing answer.
                            lista.Add(new IAAssistenteHistorico
                            {
                                id = Convert.ToInt32(reader["id"]),
                                empresa_id = Convert.ToInt32(reader["empresa_id"]),
                                usuario_id = Convert.ToInt32(reader["usuario_id"]),
                                conversa_id = reader["conversa_id"] == DBNull.Value ? 0 : Convert.ToInt32(reader["conversa_id"]),
                                pergunta = reader["pergunta"].ToString(),
                                resposta = reader["resposta"] == DBNull.Value ? null : reader["resposta"].ToString(),
                                consulta = reader["consulta"] == DBNull.Value ? null : reader["consulta"].ToString(),
                                data_hora = Convert.ToDateTime(reader["data_hora"])
                            });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return lista;
        }
    }
}
