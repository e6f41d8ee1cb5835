/*
 * Keeps one row per terminal in carga_status_terminal holding both the result of its last data
 * load and its synchronization watermarks (last sync time and last synced sequence). Every writer
 * is an upsert that updates by terminal_id and inserts when no row matched. Each writer sets only
 * its own columns, so load status and sync progress share a row without overwriting each other.
 * All commands run on the connection given to the constructor, which must already be open since
 * nothing here opens it.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO {
    public class CargaStatusTerminalDAO {

        private SqlConnection _connection;

        public CargaStatusTerminalDAO(SqlConnection connection) {
            _connection = connection;
        }

        /// <summary>
        /// Records a load result for model.terminal_id, stamping data_processamento with the
        /// database server's clock. Neither branch touches the sync columns, so existing watermarks
        /// survive a new load status.
        /// </summary>
        public void GravarStatus(CargaStatusTerminal model) {
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // @@ROWCOUNT is read right after the UPDATE, so the INSERT runs only when this
                    // terminal had no row yet; any statement placed between the two would change
                    // what it reports.
                    cmd.CommandText = @" UPDATE carga_status_terminal 
    SET empresa_id = @empresa_id, arquivo = @arquivo, tipo = @tipo, 
        data_processamento = getdate(), qtd_registros = @qtd_registros, 
        status = @status, mensagem = @mensagem 
  WHERE terminal_id = @terminal_id

IF @@ROWCOUNT = 0 
    INSERT INTO carga_status_terminal(
        terminal_id, empresa_id, arquivo, tipo, data_processamento, qtd_registros, status, mensagem
    )
    VALUES(
        @terminal_id, @empresa_id, @arquivo, @tipo, getdate(), @qtd_registros, @status, @mensagem
    )";

                    cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = model.terminal_id;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    // Null strings are sent as DBNull.Value because a parameter whose Value is
                    // null counts as not supplied and makes the command fail.
                    cmd.Parameters.Add("@arquivo", System.Data.SqlDbType.VarChar).Value = (object)model.arquivo ?? System.DBNull.Value;
                    cmd.Parameters.Add("@tipo", System.Data.SqlDbType.VarChar).Value = (object)model.tipo ?? System.DBNull.Value;
                    cmd.Parameters.Add("@qtd_registros", System.Data.SqlDbType.Int).Value = model.qtd_registros;
                    cmd.Parameters.Add("@status", System.Data.SqlDbType.VarChar).Value = (object)model.status ?? System.DBNull.Value;
                    cmd.Parameters.Add("@mensagem", System.Data.SqlDbType.VarChar).Value = (object)model.mensagem ?? System.DBNull.Value;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the database server's time, the same clock getdate() uses for
        /// data_processamento, so callers compare against stored times independently of the local
        /// clock.
        /// </summary>
        public DateTime DataHoraServidor() {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = "SELECT getdate()";
                return Convert.ToDateTime(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Returns null both when the terminal has no row and when its row exists but
        /// data_ultima_sincronizacao was never set, such as a row created only by GravarStatus.
        /// </summary>
        public DateTime? LerUltimaSincronizacao(int terminal_id) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @" SELECT data_ultima_sincronizacao FROM carga_status_terminal (NOLOCK) WHERE terminal_id = @terminal_id ";
                cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = terminal_id;
                object result = cmd.ExecuteScalar();
                if (result == null || result == DBNull.Value)
                    return null;
                return Convert.ToDateTime(result);
            }
        }

        /// <summary>
        /// Upserts only data_ultima_sincronizacao and empresa_id; on insert the load-status columns
        /// and ultimo_seq_sincronizado stay null.
        /// </summary>
        public void GravarUltimaSincronizacao(int terminal_id, int empresa_id, DateTime data) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @" UPDATE carga_status_terminal SET data_ultima_sincronizacao = @data, empresa_id = @empresa_id 
  WHERE terminal_id = @terminal_id

IF @@ROWCOUNT = 0 
    INSERT INTO carga_status_terminal(
        terminal_id, empresa_id, data_ultima_sincronizacao
    )
    VALUES(
        @terminal_id, @empresa_id, @data
    )";
                cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = terminal_id;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresa_id;
                cmd.Parameters.Add("@data", System.Data.SqlDbType.DateTime).Value = data;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Yields 0 both through ISNULL on a null column and through the null check for a missing
        /// row; 0 is a valid starting watermark because pending changes are selected with seq
        /// greater than it.
        /// </summary>
        public long LerUltimoSeq(int terminal_id) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @" SELECT ISNULL(ultimo_seq_sincronizado, 0) FROM carga_status_terminal (NOLOCK) WHERE terminal_id = @terminal_id ";
                cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = terminal_id;
                object result = cmd.ExecuteScalar();
                if (result == null || result == DBNull.Value)
                    return 0;
                return Convert.ToInt64(result);
            }
        }

        /// <summary>
        /// SincronizacaoPendenteDAO.Purgar deletes queue entries at or below the lowest value
        /// stored here across all terminals, so advancing this value can free queue rows.
        /// </summary>
        public void GravarUltimoSeq(int terminal_id, int empresa_id, long seq) {
            using (SqlCommand cmd = _connection.CreateCommand()) {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @" UPDATE carga_status_terminal SET ultimo_seq_sincronizado = @seq, empresa_id = @empresa_id
  WHERE terminal_id = @terminal_id

IF @@ROWCOUNT = 0 
    INSERT INTO carga_status_terminal(
        terminal_id, empresa_id, ultimo_seq_sincronizado
    )
    VALUES(
        @terminal_id, @empresa_id, @seq
    )";
                cmd.Parameters.Add("@terminal_id", System.Data.SqlDbType.Int).Value = terminal_id;
                cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresa_id;
                cmd.Parameters.Add("@seq", System.Data.SqlDbType.BigInt).Value = seq;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Lists one empresa's status rows, newest load first; rows with a null data_processamento
        /// sort last under DESC in SQL Server.
        /// </summary>
        public List<CargaStatusTerminal> TodosRegistros(int empresa_id) {
            List<CargaStatusTerminal> list = new List<CargaStatusTerminal>();
            try {
                using (SqlCommand cmd = _connection.CreateCommand()) {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // The LEFT JOIN keeps status rows whose terminal is absent from the terminal
                    // table; their nome_terminal comes back null and becomes an empty string.
                    cmd.CommandText = @" SELECT s.terminal_id, s.empresa_id, s.arquivo, s.tipo, s.data_processamento, 
        s.qtd_registros, s.status, s.mensagem, t.nome_terminal
   FROM carga_status_terminal s (NOLOCK)
   LEFT JOIN terminal t (NOLOCK) ON (t.terminal_id = s.terminal_id)
  WHERE s.empresa_id = @empresa_id
  ORDER BY s.data_processamento DESC";
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = empresa_id;
                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            CargaStatusTerminal row = new CargaStatusTerminal();
                            row.terminal_id = reader.GetInt32(0);
                            row.empresa_id = reader.GetInt32(1);
                            // Null strings become empty strings and a null qtd_registros becomes
                            // 0, but data_processamento stays nullable so an unprocessed row
                            // remains recognisable.
                            row.arquivo = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            row.tipo = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            row.data_processamento = !reader.IsDBNull(4) ? reader.GetDateTime(4) : (DateTime?)null;
                            row.qtd_registros = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;
                            row.status = !reader.IsDBNull(6) ? reader.GetString(6) : "";
                            row.mensagem = !reader.IsDBNull(7) ? reader.GetString(7) : "";
                            row.nome_terminal = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            list.Add(row);
                        }
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return list;
        }

    }
}
