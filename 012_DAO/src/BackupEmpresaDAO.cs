/*
 * Stores, edits, removes and reads per-company backup settings rows in the backup_empresa table
 * through a SqlConnection handed in by the caller. Each method builds its own SqlCommand on that
 * shared connection and disposes it before returning, so the connection must already be open and
 * remains the caller's to close. Writes bind every value as a typed parameter, while the two read
 * methods map result columns by ordinal position into BackupEmpresa objects. Dispose does nothing,
 * so disposing this object leaves the connection open.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Implements IDao for BackupEmpresa and holds no state besides the connection, so one instance
    /// can serve any number of calls in sequence.
    /// </summary>
    public class BackupEmpresaDAO : IDao<BackupEmpresa>
    {
        /// <summary>
        /// Shared by every command; it is never opened, closed or disposed here.
        /// </summary>
        private SqlConnection _connection;


        public BackupEmpresaDAO(SqlConnection connection)
        {

            _connection = connection;
        }

        /// <summary>
        /// Inserts one row built from the model and returns the same instance; no generated key is
        /// read back, so backup_empresa_id on the returned model keeps whatever value it had before
        /// the call.
        /// </summary>
        public BackupEmpresa InserirRegistro(BackupEmpresa model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                   

                    // The column list and the VALUES list must stay in the same order, since the
                    // insert pairs them by position.
                    command.CommandText = @"
INSERT INTO backup_empresa
(
    empresa_id,
    cnpj,
    nome_banco,
    servidor,
    usuario,
    senha,
    pasta_local,
    pasta_rede,
    compactar_zip,
    dias_retencao,
    intervalo_retry_ms, 
    Intervalo_Minutos, 
    tentativas_upload_azure,
    ativo
)
VALUES
(
    @empresa_id,
    @cnpj,
    @nome_banco,
    @servidor,
    @usuario,
    @senha,
    @pasta_local,
    @pasta_rede,
    @compactar_zip,
    @dias_retencao,
@intervalo_retry_ms, 
@Intervalo_Minutos, 
@tentativas_upload_azure,
    @ativo
)";

                  
                    // Only the two folder paths below turn null into DBNull; the other strings are
                    // bound exactly as the model holds them.
                    command.Parameters.Add("@cnpj", SqlDbType.VarChar).Value = model.Cnpj;
                    command.Parameters.Add("@nome_banco", SqlDbType.VarChar).Value = model.NomeBanco;
                    command.Parameters.Add("@servidor", SqlDbType.VarChar).Value = model.Servidor;
                    command.Parameters.Add("@usuario", SqlDbType.VarChar).Value = model.Usuario;
                    command.Parameters.Add("@senha", SqlDbType.VarChar).Value = model.Senha;
                    command.Parameters.Add("@pasta_local", SqlDbType.VarChar).Value = model.PastaLocal ?? (object)DBNull.Value;
                    command.Parameters.Add("@pasta_rede", SqlDbType.VarChar).Value = model.PastaRede ?? (object)DBNull.Value;
                    command.Parameters.Add("@compactar_zip", SqlDbType.Bit).Value = model.CompactarZip;
                    command.Parameters.Add("@dias_retencao", SqlDbType.Int).Value = model.DiasRetencao;
                    // empresa_id is always written as 0; the model's EmpresaId is not used by the
                    // insert.
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = 0;
                    command.Parameters.Add("@ativo", SqlDbType.Bit).Value = model.Ativo;
                    // These parameters are added in a different order than the SQL lists them,
                    // which works because SqlClient binds parameters by name, not position.
                    command.Parameters.Add("@intervalo_retry_ms", SqlDbType.Int).Value = model.intervalo_retry_ms;
                    command.Parameters.Add("@Intervalo_Minutos", SqlDbType.Int).Value = model.IntervaloMinutos;
                    command.Parameters.Add("@tentativas_upload_azure", SqlDbType.Int).Value = model.tentativa_updload;

                    // The rows-affected count is ignored; a constraint or conversion failure
                    // surfaces as a SqlException that the catch rethrows.
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row whose backup_empresa_id matches the model.
        /// empresa_id is not in the SET list, so it keeps its inserted value. If no row matches,
        /// nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(BackupEmpresa model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                     

                    command.CommandText = @"
UPDATE backup_empresa
   SET cnpj = @cnpj,
       servidor = @servidor,
       nome_banco = @nome_banco,
       usuario = @usuario,
       senha = @senha,
       pasta_local = @pasta_local,
       pasta_rede = @pasta_rede,
       compactar_zip = @compactar_zip,
       dias_retencao = @dias_retencao,
       intervalo_retry_ms = @intervalo_retry_ms,
       intervalo_minutos = @intervalo_minutos,
       tentativas_upload_azure = @tentativas_upload_azure,
       ativo = @ativo
 WHERE  backup_empresa_id = @backup_empresa_id";

                    // Key for the WHERE clause; a zero or unknown id updates no rows.
                    command.Parameters.Add("@backup_empresa_id", SqlDbType.Int).Value = model.backup_empresa_id;
                    command.Parameters.Add("@cnpj", SqlDbType.VarChar).Value = model.Cnpj;
                    command.Parameters.Add("@nome_banco", SqlDbType.VarChar).Value = model.NomeBanco;
                    command.Parameters.Add("@servidor", SqlDbType.VarChar).Value = model.Servidor;
                    command.Parameters.Add("@usuario", SqlDbType.VarChar).Value = model.Usuario;
                    command.Parameters.Add("@senha", SqlDbType.VarChar).Value = model.Senha;
                    command.Parameters.Add("@pasta_local", SqlDbType.VarChar).Value = model.PastaLocal ?? (object)DBNull.Value;
                    command.Parameters.Add("@pasta_rede", SqlDbType.VarChar).Value = model.PastaRede ?? (object)DBNull.Value;
                    command.Parameters.Add("@compactar_zip", SqlDbType.Bit).Value = model.CompactarZip;
                    command.Parameters.Add("@dias_retencao", SqlDbType.Int).Value = model.DiasRetencao;
                    command.Parameters.Add("@intervalo_retry_ms", SqlDbType.Int).Value = model.intervalo_retry_ms;
                    command.Parameters.Add("@intervalo_minutos", SqlDbType.Int).Value = model.IntervaloMinutos;
                    command.Parameters.Add("@tentativas_upload_azure", SqlDbType.Int).Value = model.tentativa_updload;
                    command.Parameters.Add("@ativo", SqlDbType.Bit).Value = model.Ativo;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes by backup_empresa_id alone and reports true when at least one row was removed,
        /// false when the id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(BackupEmpresa model)
        {
            bool isOk = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"
                                        DELETE FROM backup_empresa
                                         WHERE backup_empresa_id = @backup_empresa_id";

                    command.Parameters.Add("@backup_empresa_id", SqlDbType.Int).Value = model.backup_empresa_id;
                     

                    // ExecuteNonQuery returns the number of deleted rows, so 0 means no row had
                    // that id.
                    if (command.ExecuteNonQuery() > 0)
                        isOk = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return isOk;
        }

        /// <summary>
        /// Releases nothing; the connection belongs to the caller and stays open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Looks up one row by the first key, taken as backup_empresa_id, and returns null when no
        /// row exists. An empty Keys array throws IndexOutOfRangeException before the query runs.
        /// </summary>
        public BackupEmpresa LocalizarRegistro(params object[] Keys)
        {
            BackupEmpresa BackupEmpresa = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"
SELECT *
  FROM backup_empresa
 WHERE backup_empresa_id = @backup_empresa_id";

                    // The key arrives as object and is converted to Int when the command executes,
                    // so a value that cannot become an int fails there.
                    command.Parameters.Add("@backup_empresa_id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read. Because the query uses SELECT *, ordinals 0
                        // to 10 must follow the table's physical column order.
                        if (reader.Read())
                        {
                            // Columns past ordinal 10 are not read, so any other properties keep
                            // their defaults. NULL folders become "" rather than null, so saving a
                            // loaded model writes "" back instead of NULL.
                            BackupEmpresa = new BackupEmpresa
                            {
                                backup_empresa_id = reader.GetInt32(0),
                                Cnpj = reader.GetString(1),
                                NomeBanco = reader.GetString(2),
                                Servidor = reader.GetString(3),
                                Usuario = reader.GetString(4),
                                Senha = reader.GetString(5),
                                PastaLocal = reader.IsDBNull(6) ? "" : reader.GetString(6),
                                PastaRede = reader.IsDBNull(7) ? "" : reader.GetString(7),
                                CompactarZip = reader.GetBoolean(8),
                                DiasRetencao = reader.GetInt32(9),
                                Ativo = reader.GetBoolean(10),
                              
                            };
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return BackupEmpresa;
        }

        /// <summary>
        /// Streams every row, optionally filtered by cWHERE. That text is appended verbatim after
        /// the table name, so it must hold the whole clause including the WHERE keyword, for
        /// example "WHERE ativo = 1". Null, empty or whitespace-only text gives the unfiltered
        /// query.
        /// </summary>
        public IEnumerable<BackupEmpresa> TodosRegistros(string cWHERE)
        {
            // Because this is an iterator, nothing executes until enumeration begins. The open
            // reader keeps the connection busy until enumeration ends or the enumerator is
            // disposed.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (string.IsNullOrWhiteSpace(cWHERE))
                    command.CommandText = "SELECT * FROM backup_empresa";
                else
                    command.CommandText = "SELECT * FROM backup_empresa " + cWHERE;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same ordinal layout as LocalizarRegistro, but ordinal 0 goes to
                        // EmpresaId instead of backup_empresa_id, so backup_empresa_id is left at
                        // its default on these objects.
                        yield return new BackupEmpresa
                        {
                            EmpresaId = reader.GetInt32(0),
                            Cnpj = reader.GetString(1),
                            NomeBanco = reader.GetString(2),
                            Servidor = reader.GetString(3),
                            Usuario = reader.GetString(4),
                            Senha = reader.GetString(5),
                            PastaLocal = reader.IsDBNull(6) ? "" : reader.GetString(6),
                            PastaRede = reader.IsDBNull(7) ? "" : reader.GetString(7),
                            CompactarZip = reader.GetBoolean(8),
                            DiasRetencao = reader.GetInt32(9),
                            Ativo = reader.GetBoolean(10),                          
                        };
                    }
                }
            }
        }
    }
}
