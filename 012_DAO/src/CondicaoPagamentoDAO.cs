/*
 * Maps the condicao_pagamento table to CondicaoPagamento objects: insert with the generated id
 * read back, update, delete, single-row lookups, DataTable queries and a lazy full enumeration.
 * Every reader path shares one base SELECT whose column order fixes the indexes used in mapping.
 * Every method runs on the SqlConnection passed to the constructor, which this class neither opens
 * nor closes. Nullable columns map to null for the two dates and to 0 for the two user ids. Insert
 * and update errors are passed with the method name to MsgErroException.GeraMsgException before
 * being rethrown.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DAO
{
    public class CondicaoPagamentoDAO : IDao<CondicaoPagamento>, IDisposable
    {
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT  condicao_pagamento_id "
         + "         ,          nome_condicao_pagamento " +
         "         ,         data_cadastro "+
         "         ,         usuario_cadastro_id "  +
         "         ,         data_ultima_alteracao "+
         "         ,         usuario_alteracao_id " +
         "     FROM condicao_pagamento (NOLOCK) ";


        public CondicaoPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;

        }

        public CondicaoPagamento InserirRegistro(CondicaoPagamento model)
        {
            try
            {
                using (SqlCommand cmdInsereCondicaoPagamento = _connection.CreateCommand())
                {
                    cmdInsereCondicaoPagamento.CommandType = CommandType.Text;
                    cmdInsereCondicaoPagamento.CommandText = "INSERT INTO condicao_pagamento(" +
                        "nome_condicao_pagamento " + 
                        ",   usuario_cadastro_id)  " +
                        "VALUES(" +
                        "@nome_condicao_pagamento,  " +
                        "@usuario_cadastro_id " +
                        ") SET @id = SCOPE_IDENTITY()";

                    // SqlClient binds parameters by name, so the order of these Add calls need not
                    // follow the order in the SQL text.
                    cmdInsereCondicaoPagamento.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmdInsereCondicaoPagamento.Parameters.Add("@nome_condicao_pagamento", SqlDbType.NVarChar).Value = model.nome_condicao_pagamento;
                    // AddWithValue with an int infers SqlDbType.Int for the output parameter that
                    // receives the new id from SET @id.
                    cmdInsereCondicaoPagamento.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    cmdInsereCondicaoPagamento.ExecuteNonQuery();
                    // The generated id is written back into the same model instance that is
                    // returned, so the caller's object now carries its key.
                    model.condicao_pagamento_id = Convert.ToInt32(cmdInsereCondicaoPagamento.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CondicaoPagamentoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Updates the name and the change stamp (date and user) of the row with
        /// model.condicao_pagamento_id, leaving data_cadastro and usuario_cadastro_id untouched.
        /// The affected-row count is not checked, so an id with no row completes without error.
        /// </summary>
        public void AtualizarRegistro(CondicaoPagamento model)
        {
            try
            {
                using (SqlCommand cmdAtualizaAtualizaCondicaoPagamento = _connection.CreateCommand())
                {
                    cmdAtualizaAtualizaCondicaoPagamento.CommandType = CommandType.Text;
                    cmdAtualizaAtualizaCondicaoPagamento.CommandText = " UPDATE condicao_pagamento" +
                         "     SET nome_condicao_pagamento = @nome_condicao_pagamento,"+
                         "           data_ultima_alteracao=@data_ultima_alteracao," +
                         "          usuario_alteracao_id=@usuario_alteracao_id" +
                        "   WHERE condicao_pagamento_id = @condicao_pagamento_id";

                    cmdAtualizaAtualizaCondicaoPagamento.Parameters.Add("@nome_condicao_pagamento", SqlDbType.NVarChar).Value = model.nome_condicao_pagamento;
                    cmdAtualizaAtualizaCondicaoPagamento.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmdAtualizaAtualizaCondicaoPagamento.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = model.condicao_pagamento_id;
                    cmdAtualizaAtualizaCondicaoPagamento.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmdAtualizaAtualizaCondicaoPagamento.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CondicaoPagamentoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Releases nothing; the connection given to the constructor stays with the caller.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when no row has the given id.
        /// Database errors are rethrown rather than turned into false.
        /// </summary>
        public bool ExcluirRegistro(CondicaoPagamento model)
        {
            bool bExcluido = false;
            try
            {
                using (SqlCommand cmdRemove = _connection.CreateCommand())
                {
                    cmdRemove.CommandType = CommandType.Text;
                    cmdRemove.CommandText = "DELETE FROM condicao_pagamento " +
                                              " WHERE condicao_pagamento_id=@Id";
                    cmdRemove.Parameters.Add("@Id", SqlDbType.Int).Value = model.condicao_pagamento_id;
                    if (cmdRemove.ExecuteNonQuery() > 0)
                    {
                        bExcluido = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bExcluido;
        }

        public List<CondicaoPagamento> ListaTodosRegistros(CondicaoPagamento model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Keys[0] is the numeric id. It returns null when no row matches and maps only the first
        /// row read.
        /// </summary>
        public CondicaoPagamento LocalizarRegistro(params object[] Keys)
        {
            CondicaoPagamento registro = null;
            try
            {
                using (SqlCommand Query = _connection.CreateCommand())
                {
                    Query.CommandType = CommandType.Text;
                    Query.CommandText = sSqlPadrao + " WHERE condicao_pagamento_id=@Id";
                    Query.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                    {
                        if (cmdDataReader.HasRows)
                        {
                            registro = new CondicaoPagamento();
                            cmdDataReader.Read();
                            registro.condicao_pagamento_id= cmdDataReader.GetInt32(0);
                            registro.nome_condicao_pagamento = cmdDataReader.GetString(1);
                            // For the nullable columns, dates become null and user ids become 0.
                            // Columns 0 and 1 are read without a null check and must be non-null.
                            registro.data_cadastro= cmdDataReader.IsDBNull(2) ? null : (DateTime?)cmdDataReader.GetDateTime(2);
                            registro.usuario_cadastro_id = cmdDataReader.IsDBNull(3) ? 0 : cmdDataReader.GetInt32(3);
                            registro.data_ultima_alteracao= cmdDataReader.IsDBNull(4) ? null : (DateTime?)cmdDataReader.GetDateTime(4);
                            registro.usuario_alteracao_id = cmdDataReader.IsDBNull(5) ? 0 : cmdDataReader.GetInt32(5);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return registro;
        }



        /// <summary>
        /// Uses the same mapping as LocalizarRegistro but filters on forma_pagamento_id = Keys[0].
        /// When several rows match, only the first is returned; with none it returns null.
        /// </summary>
        public CondicaoPagamento LocalizarRegistroFormaPagamento(params object[] Keys)
        {
            CondicaoPagamento registro = null;
            try
            {
                using (SqlCommand Query = _connection.CreateCommand())
                {
                    Query.CommandType = CommandType.Text;
                    Query.CommandText = sSqlPadrao + " WHERE forma_pagamento_id=@Id";
                    Query.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                    {
                        if (cmdDataReader.HasRows)
                        {
                            registro = new CondicaoPagamento();
                            cmdDataReader.Read();
                            registro.condicao_pagamento_id = cmdDataReader.GetInt32(0);
                            registro.nome_condicao_pagamento = cmdDataReader.GetString(1);
                            registro.data_cadastro = cmdDataReader.IsDBNull(2) ? null : (DateTime?)cmdDataReader.GetDateTime(2);
                            registro.usuario_cadastro_id = cmdDataReader.IsDBNull(3) ? 0 : cmdDataReader.GetInt32(3);
                            registro.data_ultima_alteracao = cmdDataReader.IsDBNull(4) ? null : (DateTime?)cmdDataReader.GetDateTime(4);
                            registro.usuario_alteracao_id = cmdDataReader.IsDBNull(5) ? 0 : cmdDataReader.GetInt32(5);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return registro;
        }

        /// <summary>
        /// Returns the matching row as a DataTable with the base SELECT's columns, or an empty
        /// table with that schema when nothing matches. SqlDataAdapter.Fill opens the connection
        /// itself if it is closed and closes it again afterwards, so this path works without the
        /// connection being open.
        /// </summary>
        public DataTable getDataTable(int IdCondicaoPagamento)
        {
            using (SqlCommand Query = _connection.CreateCommand())
            {
                Query.CommandType = CommandType.Text;
                Query.CommandText = sSqlPadrao + " WHERE condicao_pagamento_id=@condicao_pagamento_id";
                Query.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = IdCondicaoPagamento;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(Query);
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
        /// Executes sqlConsulta exactly as given, so the table's columns are whatever that
        /// statement returns. Fill manages a closed connection as in the overload above.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand Query = _connection.CreateCommand())
            {
                Query.CommandType = CommandType.Text;
                Query.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(Query);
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
        /// Lazy enumeration in which the query runs on the first MoveNext and the reader occupies
        /// the connection until enumeration ends. cWHERE is appended verbatim after the base SELECT
        /// and must start with its own WHERE. Passing "" or null returns every row.
        /// </summary>
        public IEnumerable<CondicaoPagamento> TodosRegistros(string cWHERE)
        {

            using (SqlCommand cmdTodos = _connection.CreateCommand())
            {
                cmdTodos.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    cmdTodos.CommandText = sSqlPadrao;
                }
                else
                {
                    cmdTodos.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader dr = cmdTodos.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Uses the same null rules as LocalizarRegistro: dates become null and
                        // user ids 0, while the id and name must be non-null.
                        var registro = new CondicaoPagamento
                        {
                            condicao_pagamento_id = dr.GetInt32(0),
                            nome_condicao_pagamento = dr.GetString(1),
                            data_cadastro = dr.IsDBNull(2) ? null : (DateTime?)dr.GetDateTime(2),
                            usuario_cadastro_id = dr.IsDBNull(3) ? 0 : dr.GetInt32(3),
                            data_ultima_alteracao = dr.IsDBNull(4) ? null : (DateTime?)dr.GetDateTime(4),
                            usuario_alteracao_id = dr.IsDBNull(5) ? 0 : dr.GetInt32(5),
                        };

                        yield return registro;
                    }
                }
            }
        }
    }
}
