using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class ConfigBackupLocalDAO : IDao<POJOS.ConfigBackupLocal>, IDisposable
    {
        SqlConnection _connection;

        String sSqlPadrao = @"SELECT config_backup_local_id, config_backup_id, local 
     FROM config_backup_local (NOLOCK)";

        public ConfigBackupLocalDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public POJOS.ConfigBackupLocal InserirRegistro(POJOS.ConfigBackupLocal model)
        {
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() )
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // The insert and the SET run in one batch, so SCOPE_IDENTITY returns the
                    // identity made by this insert in this scope.
                    cmd.CommandText = @"INSERT INTO config_backup_local(config_backup_id, local )
                                           VALUES( @config_backup_id, @local ) SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@config_backup_id", SqlDbType.Int).Value = model.config_backup_id;
                    cmd.Parameters.Add("@local", SqlDbType.NVarChar).Value = model.local;
                    // Output parameter that receives the new key; AddWithValue with 0 gives it an
                    // int type.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    // The generated id is written back into the same model instance that the
                    // method returns.
                    model.config_backup_local_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            } catch (Exception ex) {
                MsgErroException.GeraMsgException("Metodo : ConfigBackupLocalDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        public void AtualizarRegistro(POJOS.ConfigBackupLocal model)
        {
            try
            {
                using ( SqlCommand cmd = _connection.CreateCommand() )
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Only local changes; config_backup_id of an existing row is left as stored.
                    // An id with no row updates nothing and raises no error.
                    cmd.CommandText = @" UPDATE config_backup_local
                                         SET local = @local 
                                         WHERE config_backup_local_id = @config_backup_local_id";
                    cmd.Parameters.Add("@local", SqlDbType.NVarChar).Value = model.local;
                    cmd.Parameters.Add("@config_backup_local_id", SqlDbType.Int).Value = model.config_backup_local_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                MsgErroException.GeraMsgException("Metodo : ConfigBackupLocalDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Nothing to release, because the connection belongs to the caller and is not closed here.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(POJOS.ConfigBackupLocal model)
        {
            bool sucess = false;
            try {
                using ( SqlCommand cmd = _connection.CreateCommand() ) {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM config_backup_local " +
                                      " WHERE config_backup_local_id=@config_backup_local_id";
                    cmd.Parameters.Add("@config_backup_local_id", SqlDbType.Int).Value = model.config_backup_local_id;

                    // Returns true only when at least one row was deleted; an unknown id returns
                    // false rather than throwing.
                    if ( cmd.ExecuteNonQuery() > 0 )
                        sucess = true;
                }
            } catch (Exception ex) {
                throw ex;
            }
            return sucess;
        }

        public List<POJOS.ConfigBackupLocal> ListaTodosRegistros(POJOS.ConfigBackupLocal model)
        {
            // The model argument is not used. The empty filter selects every row, and the List
            // constructor runs the reader to the end before returning.
            return new List<POJOS.ConfigBackupLocal>(TodosRegistros(""));
        }

        public POJOS.ConfigBackupLocal LocalizarRegistro(params object[] Keys)
        {
          POJOS.ConfigBackupLocal model = null;
            try
            {
                using ( SqlCommand cmd = _connection.CreateCommand() )
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE config_backup_local_id=@config_backup_local_id";
                    // Keys[0] must be the config_backup_local_id; any further keys are ignored.
                    cmd.Parameters.Add("@config_backup_local_id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using ( SqlDataReader dr = cmd.ExecuteReader() )
                    {
                        // Returns null when nothing matches; otherwise only the first row read is
                        // mapped.
                        if (dr.HasRows)
                        {
                            model = new POJOS.ConfigBackupLocal();
                            dr.Read();
                            model.config_backup_local_id = dr.GetInt32(0);
                            model.config_backup_id = dr.GetInt32(1);
                            model.local = dr.GetString(2);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return model;
        }

        /// <summary>
        /// An iterator, so no command is created until enumeration starts, and the open reader
        /// occupies the connection until the caller finishes or disposes the enumeration.
        /// </summary>
        public IEnumerable<POJOS.ConfigBackupLocal> TodosRegistros(string cWHERE)
        {
            using ( SqlCommand command = _connection.CreateCommand() )
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE fails this test but concatenates as an empty string, so it also
                // selects every row. Any other text is appended verbatim with no separator, so "
                // WHERE config_backup_id = 5" must carry its own keyword and spacing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using ( var reader = command.ExecuteReader() ) {
                    while ( reader.Read() ) {
                        yield return new POJOS.ConfigBackupLocal() {
                         config_backup_local_id = reader.GetInt32(0), config_backup_id = reader.GetInt32(1), local = reader.GetString(2)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Fill opens the connection if it is closed and closes it again afterwards. An id with no
        /// rows yields an empty table that still has the three columns.
        /// </summary>
        public DataTable getDataTable(int IdBackup)
        {
            using ( SqlCommand cmd = _connection.CreateCommand() )
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSqlPadrao + " WHERE config_backup_id=@config_backup_id";
                cmd.Parameters.Add("@config_backup_id", SqlDbType.Int).Value = IdBackup;
                try  {
                    var adapter = new SqlDataAdapter(cmd);
                    var dtTable = new DataTable();
                    adapter.Fill(dtTable);
                    return dtTable;
                } catch (Exception ex)  {
                    throw ex;
                }
            }
        }
    }
}
