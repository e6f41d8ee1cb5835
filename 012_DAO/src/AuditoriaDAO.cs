/*
 * Writes audit rows to the SQL Server auditoria table and reads them back. Every instance method
 * runs on the connection in the static _connection field. Each constructor call that takes a
 * connection overwrites that field for all instances, and for the transaction branch of the static
 * InsereRegistro. Inserts tag each row with a station name, taken from the model or else from
 * Environment.MachineName, and InserirRegistro writes the new identity back into the model. The
 * listing methods yield rows lazily, so their query runs only when enumerated, and the connection
 * must still be open then.
 */
using DB;
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    public class AuditoriaDAO    {
        /// <summary>
        /// Static, so it holds the last connection passed to any AuditoriaDAO constructor, and
        /// every instance shares it.
        /// </summary>
        private static SqlConnection _connection  ;
        /// <summary>
        /// Readers map columns by position (0 auditoria_id to 7 estacao), so this column order must
        /// not change. The trailing space lets a WHERE clause be appended directly. NOLOCK reads
        /// without waiting on locks held by other transactions.
        /// </summary>
        private string sSqlPadrao = "SELECT auditoria_id, usuario_id, data_cadastro, " +
            "        operacao, descricao , nome_form , tipo , estacao " +
            "    FROM auditoria (NOLOCK) ";



        /// <summary>
        /// Leaves _connection as an earlier constructor set it, or null if none did. In that case
        /// the instance methods fail at CreateCommand.
        /// </summary>
        public AuditoriaDAO() { }

        /// <summary>
        /// Replaces the shared static connection for every instance, not just this one.
        /// </summary>
        public AuditoriaDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Two paths. With no transaction, it opens its own connection through ConexaoSql, which
        /// the using block disposes after the insert. With a transaction, it runs on the static
        /// _connection, so Tran must belong to that connection or SqlClient rejects the command.
        /// </summary>
        public static void InsereRegistro(int IdUsuario, DateTime DataCadasto, string Operacao, string Descricao, 
            string NomeForm, string Tipo, int EmpresaId , SqlTransaction Tran = null)
        {

            try
            {
                if (Tran == null)
                {
                    using (SqlConnection SqlCon = (new ConexaoSql()).Open())
                    {
                        using (SqlCommand SqlQuery = SqlCon.CreateCommand())
                        {
                            SqlQuery.CommandType = CommandType.Text;
                           
                            SqlQuery.CommandText = "INSERT INTO auditoria(usuario_id, data_cadastro ,  operacao,  descricao , nome_form , tipo, estacao, empresa_id) "
                                                + " VALUES(@usuario_id, @data_cadastro ,  @operacao,  @descricao , @nome_form , @tipo, @estacao, @empresa_id)";
                            // Here the station is always the local machine name; no caller value
                            // is accepted.
                            SqlQuery.Parameters.Add("@estacao", SqlDbType.NVarChar).Value = Environment.MachineName;
                            SqlQuery.Parameters.Add("@usuario_id", SqlDbType.Int).Value = IdUsuario;
                            SqlQuery.Parameters.Add("@data_cadastro", SqlDbType.DateTime).Value = DataCadasto;
                            SqlQuery.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = Operacao;
                            SqlQuery.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = Descricao;
                            SqlQuery.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = NomeForm;
                            SqlQuery.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = Tipo;
                            SqlQuery.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaId;
                            SqlQuery.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // Relies on an AuditoriaDAO having been constructed with the connection that
                    // owns Tran; the static method cannot receive a connection itself.
                    using (SqlCommand SqlQuery = _connection.CreateCommand())
                    {
                        SqlQuery.CommandType = CommandType.Text;
                        SqlQuery.CommandText = "INSERT INTO auditoria(usuario_id, data_cadastro ,  operacao,  descricao , nome_form , tipo, estacao, empresa_id) "
                                             + " VALUES(@usuario_id, @data_cadastro ,  @operacao,  @descricao , @nome_form , @tipo, @estacao, @empresa_id)";
                        SqlQuery.Parameters.Add("@estacao", SqlDbType.NVarChar).Value = Environment.MachineName;
                        SqlQuery.Parameters.Add("@usuario_id", SqlDbType.Int).Value = IdUsuario;
                        SqlQuery.Parameters.Add("@data_cadastro", SqlDbType.DateTime).Value = DataCadasto;
                        SqlQuery.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = Operacao;
                        SqlQuery.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = Descricao;
                        SqlQuery.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = NomeForm;
                        SqlQuery.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = Tipo;
                        SqlQuery.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaId;
                        // SqlClient refuses to execute a command on a connection with a pending
                        // local transaction unless the command is enlisted in it. So this
                        // assignment is needed for the insert to run inside the caller's unit of
                        // work.
                        SqlQuery.Transaction = Tran;
                        SqlQuery.ExecuteNonQuery();
                    }
                }
              
            }
            catch (Exception Err)
            {

                // Reports the failure through MsgErroException and then rethrows, so the caller
                // still sees the exception and can roll back.
                MsgErroException.GeraMsgException("Metodo : AuditoriaDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }

        /// <summary>
        /// Performs the same insert as InsereRegistro's transaction branch, but as an instance
        /// method on _connection. A null Tran leaves the command unenlisted.
        /// </summary>
        public void InsereRegistroTransacao(int IdUsuario, DateTime DataCadasto, string Operacao, string Descricao,
            string NomeForm, string Tipo, int EmpresaId, SqlTransaction Tran)
        {

            try
            {

                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = "INSERT INTO auditoria(usuario_id, data_cadastro ,  operacao,  descricao , nome_form , tipo, estacao, empresa_id) "
                                         + " VALUES(@usuario_id, @data_cadastro ,  @operacao,  @descricao , @nome_form , @tipo, @estacao, @empresa_id)";
                    SqlQuery.Parameters.Add("@estacao", SqlDbType.NVarChar).Value = Environment.MachineName;
                    SqlQuery.Parameters.Add("@usuario_id", SqlDbType.Int).Value = IdUsuario;
                    SqlQuery.Parameters.Add("@data_cadastro", SqlDbType.DateTime).Value = DataCadasto;
                    SqlQuery.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = Operacao;
                    SqlQuery.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = Descricao;
                    SqlQuery.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = NomeForm;
                    SqlQuery.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = Tipo;
                    SqlQuery.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaId;
                    SqlQuery.Transaction = Tran;
                    SqlQuery.ExecuteNonQuery();
                }

            }
            catch (Exception Err)
            {

                MsgErroException.GeraMsgException("Metodo : AuditoriaDAO.InsereRegistro\n Erro :" + Err.Message);
                throw Err;
            }
        }

        /// <summary>
        /// Inserts the model and returns the same object with auditoria_id filled from the
        /// generated identity. Tran is optional.
        /// </summary>
        public Auditoria InserirRegistro(Auditoria model  , SqlTransaction Tran = null)
        {

            try
            {

                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    // The column list has no tipo, so model.tipo is not stored. SCOPE_IDENTITY
                    // returns the identity created by this statement's scope, so identities made
                    // by triggers in other tables do not leak into @id.
                    SqlQuery.CommandText = "INSERT INTO auditoria(usuario_id, data_cadastro ,  operacao,  descricao , nome_form, estacao, empresa_id ) "
                                         + " VALUES(@usuario_id, @data_cadastro ,  @operacao,  @descricao , @nome_form, @estacao, @empresa_id) SET @id = SCOPE_IDENTITY()";
                    // Both null and "" fall back to the machine name. Whitespace-only text counts
                    // as a real station and is stored as is.
                    if (model.estacao != "" && model.estacao != null)
                    {
                        SqlQuery.Parameters.Add("@estacao", SqlDbType.NVarChar).Value = model.estacao;
                    }
                    else
                    {
                        SqlQuery.Parameters.Add("@estacao", SqlDbType.NVarChar).Value = Environment.MachineName;
                    }

                    SqlQuery.Parameters.Add("@usuario_id", SqlDbType.Int).Value = model.usuario_id;
                    SqlQuery.Parameters.Add("@data_cadastro", SqlDbType.DateTime).Value = model.data_cadastro;
                    SqlQuery.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = model.operacao;
                    SqlQuery.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    SqlQuery.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = model.nome_form;
                    SqlQuery.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id; ;
                    // Output parameter. The initial 0 only fixes its type; SQL Server overwrites
                    // it with the identity.
                    SqlQuery.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // Only enlists when a transaction is given, so the method also works on a
                    // connection with no pending transaction.
                    if (Tran != null)
                    {
                        SqlQuery.Transaction = Tran;
                    }

                    SqlQuery.ExecuteNonQuery();
                    // Mutates the caller's model in place; the returned reference is the same
                    // object that was passed in.
                    model.auditoria_id = Convert.ToInt32(SqlQuery.Parameters["@id"].Value);
                }

            }
            catch (Exception Err)
            {
                // Unlike InsereRegistro, there is no logging here; the exception goes straight to
                // the caller.
                throw Err;
            }
            return model;
        }


        /// <summary>
        /// Flags every row whose sincronizado is 'N' as 'S' in one statement, regardless of user or
        /// company. Rows holding any other value, including NULL, stay untouched.
        /// </summary>
        public void AtualizaSincronizacao( SqlTransaction Tran)
        {
           

            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = " UPDATE auditoria " +
                    "   SET sincronizado = 'S' " +
                    "   WHERE sincronizado = 'N'";
                    if (Tran != null)
                    {
                        SqlQuery.Transaction = Tran;
                    }

                    SqlQuery.ExecuteNonQuery();
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }







        /// <summary>
        /// Rewrites usuario_id, data_cadastro, nome_form, operacao and descricao for one
        /// auditoria_id. tipo, estacao and empresa_id keep their stored values. It takes no
        /// transaction parameter, so it cannot run on a connection with a pending transaction.
        /// </summary>
        public void AtualizarRegistro(Auditoria model)
        {
            

            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = " UPDATE auditoria " +
                    "      SET usuario_id = @usuario_id, " +
                    "          data_cadastro = @data_cadastro ," +
                    "          nome_form = @nome_form ," +
                    "          Operacao = @Operacao ," +
                    "          descricao=@descricao " +
                    "   WHERE auditoria_id = @auditoria_id";
                    SqlQuery.Parameters.Add("@usuario_id", SqlDbType.Int).Value = model.usuario_id;
                    SqlQuery.Parameters.Add("@data_cadastro", SqlDbType.DateTime).Value = model.data_cadastro;
                    SqlQuery.Parameters.Add("@operacao", SqlDbType.NVarChar).Value = model.operacao;
                    SqlQuery.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    SqlQuery.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = model.nome_form;
                    SqlQuery.Parameters.Add("@auditoria_id", SqlDbType.Int).Value = model.auditoria_id;
                    SqlQuery.ExecuteNonQuery();
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

        /// <summary>
        /// Changes only descricao. An auditoria_id with no matching row updates nothing and raises
        /// no error.
        /// </summary>
        public void AtualizarDescricao(POJOS.Auditoria model)
        {

            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = " UPDATE auditoria " +
                    "      SET   descricao=@descricao " +
                    "   WHERE auditoria_id = @auditoria_id";
                    
                    SqlQuery.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    SqlQuery.Parameters.Add("@auditoria_id", SqlDbType.Int).Value = model.auditoria_id;
                    SqlQuery.ExecuteNonQuery();
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }

      

        /// <summary>
        /// Returns true when at least one row with the id was deleted, and false when the id does
        /// not exist.
        /// </summary>
        public bool ExcluirRegistro(Auditoria model)
        {
            bool lRetorno = false;

             

            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = "DELETE FROM auditoria " +
                    " WHERE auditoria_id=@Id";

                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = model.auditoria_id;

                    if (SqlQuery.ExecuteNonQuery() > 0)
                    {
                        lRetorno = true;
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
            return lRetorno;
        }

      

        /// <summary>
        /// Only Keys[0] is used, as the auditoria_id; an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches.
        /// </summary>
        public Auditoria LocalizarRegistro(params object[] Keys)
        {

            Auditoria model = null;


            try
            {
                using (SqlCommand SqlQuery = _connection.CreateCommand())
                {
                    SqlQuery.CommandType = CommandType.Text;
                    SqlQuery.CommandText = this.sSqlPadrao +
                             " WHERE auditoria_id=@Id";
                    SqlQuery.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader SqlReader = SqlQuery.ExecuteReader())
                    {
                        // HasRows is checked before Read, so a miss leaves model null instead of
                        // reading an empty result.
                        if (SqlReader.HasRows == true)
                        {
                            model = new Auditoria();
                            // Reads only the first row; auditoria_id is the key, so at most one is
                            // expected.
                            SqlReader.Read();
                            model.auditoria_id = SqlReader.GetInt32(0);
                            model.usuario_id = SqlReader.GetInt32(1);
                            // Null text columns become "" rather than null, while a null date
                            // stays null. Callers can therefore rely on non-null strings.
                            model.data_cadastro = (SqlReader.IsDBNull(2)) ? (DateTime?)null : SqlReader.GetDateTime(2);
                            model.operacao = (!SqlReader.IsDBNull(3) ? SqlReader.GetString(3) : "");
                            model.descricao = (!SqlReader.IsDBNull(4) ? SqlReader.GetString(4) : "");
                            model.nome_form = (!SqlReader.IsDBNull(5) ? SqlReader.GetString(5) : "");
                            model.tipo = (!SqlReader.IsDBNull(6) ? SqlReader.GetString(6) : "");
                            model.estacao = (!SqlReader.IsDBNull(7) ? SqlReader.GetString(7) : "");
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return model;
        }



        /// <summary>
        /// Runs caller-supplied SQL text unchanged and returns all its rows in a new DataTable.
        /// Column names and types come from the query itself.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand SqlCmd = _connection.CreateCommand())
            {
                SqlCmd.CommandType = CommandType.Text;
                SqlCmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter sqlDta = new SqlDataAdapter(SqlCmd);
                    DataTable dt = new DataTable();

                    sqlDta.Fill(dt);

                    return dt;
                }
                catch (Exception Err)
                {
                    throw Err;
                }
            }

        } // obtem datatable

        /// <summary>
        /// cWHERE is appended verbatim after the FROM clause, so it must be a complete clause such
        /// as "WHERE usuario_id = 3". A null cWHERE behaves like "" because concatenating null adds
        /// nothing. Nothing executes until the result is enumerated, and the reader stays open on
        /// the shared connection until enumeration finishes or is disposed.
        /// </summary>
        public IEnumerable<Auditoria> TodosRegistros(string cWHERE)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;

                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;

                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Auditoria()
                        {
                            auditoria_id = reader.GetInt32(0),
                            usuario_id = reader.GetInt32(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            operacao = (!reader.IsDBNull(3) ? reader.GetString(3) : ""),
                            descricao = (!reader.IsDBNull(4) ? reader.GetString(4) : ""),                            
                            nome_form = (!reader.IsDBNull(5) ? reader.GetString(5) : ""),
                            tipo = (!reader.IsDBNull(6) ? reader.GetString(6) : ""),
                            estacao = (!reader.IsDBNull(7) ? reader.GetString(7) : ""),
                           
                             
                            
                        };

                    }
                }
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL whose first column must be an int id and second a string. Only
        /// auditoria_id and descricao are filled; other properties keep their defaults.
        /// </summary>
        public IEnumerable<Auditoria> TodosRegistrosExcluidos(string sQL)
        {


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sQL;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Auditoria()
                        {
                            auditoria_id = reader.GetInt32(0),
                            descricao = (!reader.IsDBNull(1) ? reader.GetString(1) : ""),
                             
                        };

                    }
                }
            }
        }


    }
}
