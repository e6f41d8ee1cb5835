/*
 * Keeps per-login form permissions in the permissoes table. Each row ties a login_id and a modulo
 * to a form name, six text flags (insert, update, delete, query, report, allow) and creation and
 * change audit columns. The static ConexaoSql.SetarConexao value decides whether inserts let the
 * database generate permissoes_id or write the id already on the model, and whether updates send
 * change timestamps or NULL. Reads share the sixteen-column list in sSqlPadrao, and rows can be
 * looked up by id or by login plus module. Only insert and the general update accept a
 * transaction; the other methods never attach one.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class PermissoesDAO 
    {
        /// <summary>
        /// Supplied by the caller and shared by every command; it must already be open for the
        /// ExecuteNonQuery and ExecuteReader calls here.
        /// </summary>
        private SqlConnection _connection;

        string sSqlPadrao = @" SELECT permissoes_id " +
                            " , login_id" +
                            " ,  nome_forma" +
                            " ,  insere" +
                            " ,  atualiza" +
                            " ,  deleta" +
                            " ,  consulta" +
                            " ,  relatorio" +
                            " ,  permitir" +
                            " ,  data_cadastro" +
                            " ,  hora_cadastro" +
                            " ,  usuario_cadastro_id" +
                            " ,  data_ultima_alteracao" +
                            " ,  hora_ultima_alteracao" +
                            " ,  usuario_alteracao_id" +
                            " ,  modulo" +
                            " FROM permissoes (NOLOCK) ";

        
        public PermissoesDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Deletes every permission whose login_id is above 1, keeping the rows of login ids 1 and
        /// lower. Any exception is swallowed and reported only as false. The result is true even
        /// when no row matched.
        /// </summary>
        public bool limpa_localDb() {

            string sSql = "DELETE FROM permissoes WHERE login_id > 1";

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {

                return false;
            }

            return true;

        }


        public Permissoes InserirRegistro(Permissoes model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // When SetarConexao equals "1", the database generates permissoes_id and
                    // SCOPE_IDENTITY returns it. With any other value, the id is taken from
                    // model.IdPermissoes and written explicitly, so the caller must fill it; an
                    // unset id inserts 0.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText = "INSERT INTO permissoes(login_id,nome_forma, insere , atualiza, deleta , consulta, relatorio, permitir,   usuario_cadastro_id, modulo ) " +
                                    " VALUES(@login_id,@nome_forma, @insere , @atualiza, @deleta , @consulta, @relatorio, @permitir,@usuario_cadastro_id, @modulo); SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        cmd.CommandText = "INSERT INTO permissoes(permissoes_id,login_id,nome_forma, insere , atualiza, deleta , consulta, relatorio, permitir,   usuario_cadastro_id, modulo ) " +
                                    " VALUES(@Id,@login_id,@nome_forma, @insere , @atualiza, @deleta , @consulta, @relatorio, @permitir,@usuario_cadastro_id, @modulo);";

                    }
                    // These ten parameters are bound the same way in both modes. Only @id differs,
                    // set just below.
                    cmd.Parameters.Add("@modulo", SqlDbType.NVarChar).Value = model.Modulo;
                    cmd.Parameters.Add("@login_id", SqlDbType.Int).Value = model.IdLogin;
                    cmd.Parameters.Add("@nome_forma", SqlDbType.NVarChar).Value = model.NomeForm;
                    cmd.Parameters.Add("@insere", SqlDbType.NVarChar).Value = model.Insere;
                    cmd.Parameters.Add("@atualiza", SqlDbType.NVarChar).Value = model.Atualiza;
                    cmd.Parameters.Add("@deleta", SqlDbType.NVarChar).Value = model.Deleta;
                    cmd.Parameters.Add("@consulta", SqlDbType.NVarChar).Value = model.Consulta;
                    cmd.Parameters.Add("@relatorio", SqlDbType.NVarChar).Value = model.Relatorio;
                    cmd.Parameters.Add("@permitir", SqlDbType.NVarChar).Value = model.Permitir;                    
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;

                    // In mode "1", @id is an output typed Int by the value 0. Otherwise it is an
                    // input carrying the given id. Either way the read-back leaves IdPermissoes
                    // holding the row key: for example, outside mode "1" with IdPermissoes 57, row
                    // 57 is inserted and 57 is read back unchanged.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else {
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.IdPermissoes;
                    }

                    // The command is enlisted only when a transaction is given, which lets a
                    // caller insert several permissions as one unit.
                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                    model.IdPermissoes = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(Permissoes model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Only the six flags and the change-audit columns are rewritten. login_id,
                    // nome_forma and modulo stay as stored, so a row always keeps its login, form
                    // and module.
                    cmd.CommandText = " UPDATE permissoes " +
                                     "  SET " +
                                          "    insere = @insere," +
                                          "    atualiza = @atualiza," +
                                          "    deleta = @deleta," +
                                          "    consulta = @consulta," +
                                          "    relatorio = @relatorio," +
                                          "    permitir = @permitir," +
                                          "     data_ultima_alteracao=@DataUltimaAlteracao, " +
                                     "         hora_ultima_alteracao=@HoraUltimaAlteracao, " +
                                     "         usuario_alteracao_id=@UsuarioAlteracaoId " +
                                     "  WHERE permissoes_id = @permissoes_id";
                    cmd.Parameters.Add("@insere", SqlDbType.NVarChar).Value = model.Insere;
                    cmd.Parameters.Add("@atualiza", SqlDbType.NVarChar).Value = model.Atualiza;
                    cmd.Parameters.Add("@deleta", SqlDbType.NVarChar).Value = model.Deleta;
                    cmd.Parameters.Add("@consulta", SqlDbType.NVarChar).Value = model.Consulta;
                    cmd.Parameters.Add("@relatorio", SqlDbType.NVarChar).Value = model.Relatorio;
                    cmd.Parameters.Add("@permitir", SqlDbType.NVarChar).Value = model.Permitir;

                    // Outside mode "1", both change timestamps are set to NULL whatever the model
                    // holds. In mode "1", the model's values are sent, with the time bound as SQL
                    // time.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.DataUltimaAlteracao;
                        cmd.Parameters.Add("@HoraUltimaAlteracao", SqlDbType.Time).Value = model.HoraUltimaAlteracao;
                    }
                    else {
                        cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = DBNull.Value;
                        cmd.Parameters.Add("@HoraUltimaAlteracao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    // The row is matched by its key alone. An id with no row updates nothing and
                    // raises no error.
                    cmd.Parameters.Add("@permissoes_id", SqlDbType.Int).Value = model.IdPermissoes;


                    if (Tran != null) {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Changes only the permitir flag and the change-audit columns of one row. Unlike
        /// AtualizarRegistro, it ignores SetarConexao, always sends the model's timestamps and
        /// takes no transaction.
        /// </summary>
        public void AtualizarNFEC(Permissoes model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE permissoes " +
                                     "  SET " +

                                          "    permitir = @permitir," +

                                         "     data_ultima_alteracao=@DataUltimaAlteracao, " +
                                     "         hora_ultima_alteracao=@HoraUltimaAlteracao, " +
                                     "         usuario_alteracao_id=@UsuarioAlteracaoId " +
                                     "  WHERE permissoes_id = @permissoes_id";

                    cmd.Parameters.Add("@permitir", SqlDbType.NVarChar).Value = model.Permitir;

                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.DataUltimaAlteracao;
                    cmd.Parameters.Add("@HoraUltimaAlteracao", SqlDbType.Time).Value = model.HoraUltimaAlteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    cmd.Parameters.Add("@permissoes_id", SqlDbType.Int).Value = model.IdPermissoes;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool ExcluirRegistro(Permissoes model)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM permissoes WHERE permissoes_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdPermissoes;
                    // Returns true only when the row with that id existed and was removed.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public bool ExcluirRegistroPermissoes(Permissoes model)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Removes every permission of one login within one module. For example,
                    // IdLogin 5 with Modulo "NFCe" deletes all rows of login 5 in that module, and
                    // true means at least one row went.
                    cmd.CommandText = "DELETE FROM permissoes WHERE login_id=@Id and modulo=@modulo";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdLogin;
                    cmd.Parameters.Add("@modulo", SqlDbType.NVarChar).Value = model.Modulo;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public Permissoes LocalizarRegistro(params object[] Keys)
        {
            Permissoes model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE permissoes_id=@Id";
                    // Keys[0] is the permission id. An empty array throws before the query is
                    // sent.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // With no match the method returns null; otherwise the first row fills
                        // every property. Columns 2 to 8 are read without NULL checks, so they
                        // must hold text. Nullable dates and times map to null, missing user ids
                        // to 0, and a NULL modulo to "NFCe".
                        if (reader.HasRows)
                        {
                            model = new Permissoes();
                            reader.Read();
                            model.IdPermissoes = reader.GetInt32(0);
                            model.IdLogin = reader.GetInt32(1);
                            model.NomeForm = reader.GetString(2);
                            model.Insere = reader.GetString(3);
                            model.Atualiza = reader.GetString(4);
                            model.Deleta = reader.GetString(5);
                            model.Consulta = reader.GetString(6);
                            model.Relatorio = reader.GetString(7);
                            model.Permitir = reader.GetString(8);
                            model.DataCadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9);
                            // GetTimeSpan expects hora_cadastro and hora_ultima_alteracao to be
                            // SQL time columns. Another type makes the read throw.
                            model.HoraCadastro = reader.IsDBNull(10) ? (TimeSpan?)null : reader.GetTimeSpan(10);
                            model.IdUsuarioCadastro = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0;
                            model.DataUltimaAlteracao = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12);
                            model.HoraUltimaAlteracao = reader.IsDBNull(13) ? (TimeSpan?)null : reader.GetTimeSpan(13);
                            model.IdUsuarioAlteracao = !reader.IsDBNull(14) ? reader.GetInt32(14) : 0;
                            model.Modulo = !reader.IsDBNull(15) ? reader.GetString(15) : "NFCe";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        public Permissoes LocalizarRegistroPermissoes(params object[] Keys)
        {
            Permissoes model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Keys[0] is the login id and Keys[1] the module name; fewer than two keys
                    // throws before the query runs.
                    cmd.CommandText = sSqlPadrao + " WHERE login_id=@Id AND modulo=@Modulo";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    cmd.Parameters.Add("@Modulo", SqlDbType.NVarChar).Value = Keys[1];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only IdPermissoes of the first match is filled and the other properties
                        // stay at their defaults. The result therefore tells whether the login and
                        // module pair exists and under which id, with null meaning it does not.
                        if (reader.HasRows)
                        {
                            model = new Permissoes();
                            reader.Read();
                            model.IdPermissoes = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Runs the caller's SQL and returns every row and column in a new DataTable. Fill opens
        /// and closes the connection itself if it finds it closed, and otherwise leaves it as it
        /// was.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapt = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapt.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {

                    throw ex;
                }

            }
        }

        /// <summary>
        /// This is a lazy iterator, so the query runs only when enumeration starts, and the reader
        /// holds the connection until enumeration ends or is disposed. No transaction is attached,
        /// so it cannot run on a connection with a pending local transaction.
        /// </summary>
        public IEnumerable<Permissoes> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // A non-empty cWHERE is appended as written after the FROM clause and must include
                // its own WHERE keyword. A null value builds the same text as "".
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Repeats the LocalizarRegistro mapping for every row, including the
                        // "NFCe" default for a NULL modulo. Changes to one mapping must be copied
                        // to the other.
                        yield return new Permissoes
                        {
                            IdPermissoes = reader.GetInt32(0),
                            IdLogin = reader.GetInt32(1),
                            NomeForm = reader.GetString(2),
                            Insere = reader.GetString(3),
                            Atualiza = reader.GetString(4),
                            Deleta = reader.GetString(5),
                            Consulta = reader.GetString(6),
                            Relatorio = reader.GetString(7),
                            Permitir = reader.GetString(8),
                            DataCadastro = reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9),
                            HoraCadastro = reader.IsDBNull(10) ? (TimeSpan?)null : reader.GetTimeSpan(10),
                            IdUsuarioCadastro = !reader.IsDBNull(11) ? reader.GetInt32(11) : 0,
                            DataUltimaAlteracao = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12),
                            HoraUltimaAlteracao = reader.IsDBNull(13) ? (TimeSpan?)null : reader.GetTimeSpan(13),
                            IdUsuarioAlteracao = !reader.IsDBNull(14) ? reader.GetInt32(14) : 0,
                            Modulo = !reader.IsDBNull(15) ? reader.GetString(15) : "NFCe"


                        };
                    }
                }
            }
        }

        
    }
}
