using DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class BancoDAO : IDao<Banco>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Readers below use ordinals, so the column order here is fixed: 0 banco_id, 1 codbanco, 2
        /// nome_banco. The trailing space lets a WHERE clause be appended directly.
        /// </summary>
        private string sSqlPadrao = "SELECT banco_id" +
                                    "      ,codbanco" +
                                    "      ,nome_banco" +
                                    "      ,data_cadastro" +
                                    "      ,data_ultima_alteracao" +
                                    "      ,usuario_cadastro_id" +
                                    "      ,usuario_alteracao_id" +
                                    "  FROM banco (NOLOCK) ";
        public BancoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one bank and returns the same model instance with banco_id set; the model is
        /// changed in place, not copied.
        /// </summary>
        public Banco InserirRegistro(Banco model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // In mode "1" the database generates the key, and SCOPE_IDENTITY reads it
                    // back. SCOPE_IDENTITY returns the identity from this batch's scope only, not
                    // one produced by a trigger.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        cmd.CommandText = "INSERT INTO banco(codbanco,nome_banco,usuario_cadastro_id ) " +
                                        " VALUES(@codbanco,@nome_banco,@usuario_cadastro_id);"+
                                        " SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        // In any other mode banco_id is not generated, so model.banco_id must
                        // already hold the key to store before the call.
                        cmd.CommandText = "INSERT INTO banco(banco_id,codbanco,nome_banco,usuario_cadastro_id ) " +
                                          " VALUES(@id,@codbanco,@nome_banco,@usuario_cadastro_id)";
                    }
                    cmd.Parameters.Add("@codbanco", SqlDbType.NVarChar).Value = model.codbanco;
                    cmd.Parameters.Add("@nome_banco", SqlDbType.NVarChar).Value = model.nome_banco;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // In mode "1", @id is an output parameter seeded with 0, so its type is
                    // inferred as Int. Otherwise it is an input carrying model.banco_id. Using one
                    // name in both modes lets the single read-back below work either way.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    { cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output; }
                    else
                    { cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.banco_id; }

                    cmd.ExecuteNonQuery();

                    // For example, in mode "1" a generated identity of 42 sets banco_id to 42. In
                    // the other mode the input value is read back, so banco_id stays as the caller
                    // set it.
                    model.banco_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // The error text goes to MsgErroException.GeraMsgException first, and then the
                // exception is rethrown so callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : BancoDAO.InsereRegistro" + "\n Erro :" + e.Message);
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Updates the code, name, change stamp and changing user of the row whose banco_id matches
        /// the model. The creation columns are left untouched. If no row matches, nothing is
        /// updated and no error is raised.
        /// </summary>
        public void AtualizarRegistro(Banco model)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE banco" +
                                    "      SET codbanco = @codbanco" +
                                    "           ,nome_banco = @nome_banco" +
                                    "           ,data_ultima_alteracao=@DataUltimaAlteracao" +
                                    "          ,usuario_alteracao_id=@UsuarioAlteracaoId" +
                                    " WHERE banco_id = @banco_id";
                    cmd.Parameters.Add("@codbanco", SqlDbType.NVarChar).Value = model.codbanco;
                    cmd.Parameters.Add("@nome_banco", SqlDbType.NVarChar).Value = model.nome_banco;
                    // Mode "1" stores the stamp carried by the model. Any other mode ignores
                    // model.data_ultima_alteracao and stamps with DateTime.Now, the application
                    // machine's local time.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {  cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao; }
                    else
                    {  DateTime x = DateTime.Now; cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = x; }
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : BancoDAO.AtualizarRegistro" + "\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Releases nothing, because the connection belongs to the caller; disposing this object
        /// leaves it open.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by banco_id. Returns true when at least one row was removed and false when no
        /// row matched. Errors propagate without passing through the message hook that insert and
        /// update use.
        /// </summary>
        public bool ExcluirRegistro(Banco model)
        {
            bool ret = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM banco WHERE banco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.banco_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return ret;
        }

        /// <summary>
        /// The model argument is ignored and every row is returned. ToList runs the whole query and
        /// closes the reader before returning.
        /// </summary>
        public List<Banco> ListaTodosRegistros(Banco model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Finds a bank by the banco_id in Keys[0] and ignores any further keys. An empty Keys
        /// array throws IndexOutOfRangeException before any query runs.
        /// </summary>
        public Banco LocalizarRegistro(params object[] Keys)
        {
            Banco item = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE banco_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var dr = cmd.ExecuteReader())
                    {
                        // Returns null when no row matches. Otherwise only the first row is read,
                        // and only the id, code and name are filled.
                        if (dr.HasRows)
                        {
                            item = new Banco();
                            dr.Read();
                            item.banco_id = dr.GetInt32(0);
                            item.codbanco = dr.GetString(1);
                            item.nome_banco = dr.GetString(2);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return item;
        }

        /// <summary>
        /// Looks up a bank by its codbanco text. Returns a Banco holding only banco_id, or null
        /// when the code is not found.
        /// </summary>
        public Banco RetornaIdBanco(string Banco)
        {
            Banco item = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE codbanco=@codbanco";
                    cmd.Parameters.Add("@codbanco", SqlDbType.NVarChar).Value = Banco;
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            item = new Banco();
                            dr.Read();
                            item.banco_id = dr.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return item;
        }

        /// <summary>
        /// Runs whatever SQL text it is given and returns the full result in a DataTable.
        /// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
        /// afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter daConsulta = new SqlDataAdapter(cmd);
                    DataTable dtConsulta = new DataTable();
                    daConsulta.Fill(dtConsulta);

                    return dtConsulta;
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        /// <summary>
        /// Iterator method: nothing executes until the result is enumerated. The command and reader
        /// stay open until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Banco> TodosRegistros(string cWHERE)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // cWHERE is appended verbatim to the base query, so it must include the WHERE
                // keyword itself, as in "WHERE codbanco = '001'". An empty string lists every row.
                // A null value is not equal to "", but it concatenates as empty, so it gives the
                // same result.
                if (cWHERE == "")
                    cmd.CommandText = sSqlPadrao;
                else
                    cmd.CommandText = sSqlPadrao + cWHERE;
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Columns are read by ordinal from sSqlPadrao. GetString throws on a NULL
                        // code or name, which ends the enumeration with an exception.
                        yield return new Banco
                        {
                            banco_id = dr.GetInt32(0),
                            codbanco = dr.GetString(1)
                            ,
                            nome_banco = dr.GetString(2)
                        };
                    }
                }
            }
        }
    }
}
