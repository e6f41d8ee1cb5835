/*
 * Reads and writes rows of produto_localizacao, a named record with creation and last-change audit
 * columns, through a SqlConnection supplied by the caller. InserirRegistro stores the name and
 * creating user, can join a caller's SqlTransaction, and writes the new identity back into the
 * model. AtualizarRegistro and ExcluirRegistro target a row by produto_localizacao_id. The lookups
 * and the list method share sSqlPadrao and map its columns by position, and each fills a different
 * subset of ProdutoLocalizacao fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class ProdutoLocalizacaoDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column order here fixes the ordinals read below: 0 is the id, 1 the name, and 2 to 5 the
        /// audit dates and user ids. The text ends after the table, so callers append the filter.
        /// </summary>
        private string sSqlPadrao = "SELECT produto_localizacao_id         ,nome_localizacao         ,data_cadastro         ,usuario_cadastro_id         ,data_ultima_alteracao         ,usuario_alteracao_id     FROM produto_localizacao (NOLOCK) ";

        public ProdutoLocalizacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Only the name and creating user are inserted; data_cadastro and the change columns are
        /// not in the column list. Pass Tran when the connection has an open local transaction,
        /// because SqlClient refuses to run a command without it in that case.
        /// </summary>
        public ProdutoLocalizacao InserirRegistro(ProdutoLocalizacao model, SqlTransaction Tran = null)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY() returns the identity created in this batch's scope, so
                    // identities created by triggers or other sessions do not reach @id.
                    command.CommandText = "INSERT INTO produto_localizacao(nome_localizacao,usuario_cadastro_id )  VALUES(@nome_localizacao,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@nome_localizacao", SqlDbType.NVarChar).Value = model.nome_localizacao;                  
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 makes @id an Int output parameter. After execution its
                    // value, for example 42, is converted and stored as the model's
                    // produto_localizacao_id.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.Transaction = Tran;
                    command.ExecuteNonQuery();
                    model.produto_localizacao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // The error text is passed to MsgErroException.GeraMsgException before the
                // exception is rethrown.
                DAO.MsgErroException.GeraMsgException("Metodo : ProdutoLocalizacaoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }



        /// <summary>
        /// Updates the name and change-audit fields of the row matching produto_localizacao_id. The
        /// change date comes from the model, not the server, and data_cadastro and
        /// usuario_cadastro_id are left untouched. If no row matches, nothing changes and no error
        /// is raised. This method takes no transaction.
        /// </summary>
        public void AtualizarRegistro(ProdutoLocalizacao model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE produto_localizacao      SET nome_localizacao = @nome_localizacao,           data_ultima_alteracao=@data_ultima_alteracao,          usuario_alteracao_id=@usuario_alteracao_id   WHERE produto_localizacao_id = @produto_localizacao_id";
                    command.Parameters.Add("@nome_localizacao", SqlDbType.NVarChar).Value = model.nome_localizacao;
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@produto_localizacao_id", SqlDbType.Int).Value = model.produto_localizacao_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : ProdutoLocalizacaoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Returns true only when a row with that id was removed. Unlike insert and update, it
        /// rethrows errors without calling GeraMsgException.
        /// </summary>
        public bool ExcluirRegistro(ProdutoLocalizacao model)
        {
            var deletado = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM produto_localizacao WHERE produto_localizacao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.produto_localizacao_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        deletado = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return deletado;
        }


        /// <summary>
        /// Finds a location by name and returns a model with only produto_localizacao_id filled, or
        /// null when no row matches. With duplicate names, the first row read wins.
        /// </summary>
        public ProdutoLocalizacao getIdProdutoLocalizacao(string Localizacao)
        {
            ProdutoLocalizacao model = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE nome_localizacao=@nome_localizacao";
                    command.Parameters.Add("@nome_localizacao", SqlDbType.NVarChar).Value = Localizacao;
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ProdutoLocalizacao();
                            reader.Read();

                            model.produto_localizacao_id = reader.GetInt32(0);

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
        /// Uses only Keys[0] as the id, so an empty array throws. Fills just the id and name,
        /// leaving the audit fields at their defaults, and returns null when no row is found.
        /// </summary>
        public ProdutoLocalizacao LocalizarRegistro(params object[] Keys)
        {
            ProdutoLocalizacao model = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE produto_localizacao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ProdutoLocalizacao();
                            reader.Read();

                            model.produto_localizacao_id = reader.GetInt32(0);
                            model.nome_localizacao = reader.GetString(1);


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
        /// Runs the given SQL text as is and returns all its rows in a new DataTable. It does not
        /// use sSqlPadrao, so the caller chooses the columns and the filter.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;


                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Lazy iterator: the query runs when enumeration starts, and the reader holds the
        /// connection until enumeration ends or is disposed. cWHERE is appended verbatim, so it
        /// must bring its own leading space and keyword; null behaves like empty.
        /// </summary>
        public IEnumerable<ProdutoLocalizacao> TodosRegistros(string cWHERE)
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Audit columns may be NULL: a missing date becomes null and a missing
                        // user id becomes 0. The id and name are read without a check and throw on
                        // NULL.
                        yield return new ProdutoLocalizacao
                        {
                            produto_localizacao_id = reader.GetInt32(0),
                            nome_localizacao = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            usuario_cadastro_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3),
                            data_ultima_alteracao = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            usuario_alteracao_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5)

                        };
                    }
                }
            }

        }
    }
}
