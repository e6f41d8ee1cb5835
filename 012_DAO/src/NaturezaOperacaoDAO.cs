using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;
using DB;

namespace DAO
{
    public class NaturezaOperacaoDAO : IDao<NaturezaOperacao>, IDisposable
    {
        private SqlConnection _connection;

        #region sqlBase
        String sSqlPadrao = " SELECT natureza_operacao_id ,   nome_natureza,   tipo,   substituicao_documento_fiscal   FROM natureza_operacao (NOLOCK) ";
        #endregion

        #region CONSTRUTOR

        public NaturezaOperacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        
        #endregion

        #region DAO-Comandos

        public NaturezaOperacao InserirRegistro(NaturezaOperacao model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // When SetarConexao is "1" the database assigns the key and SCOPE_IDENTITY,
                    // run in the same batch, returns the key of this insert; otherwise the
                    // caller's natureza_operacao_id is inserted explicitly.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = "INSERT INTO natureza_operacao(nome_natureza, tipo, substituicao_documento_fiscal)  VALUES(@nome_natureza, @tipo, @substituicao_documento_fiscal) SET @id = SCOPE_IDENTITY()";
                    }
                    else 
                    {
                        command.CommandText = "INSERT INTO natureza_operacao(natureza_operacao_id,nome_natureza, tipo, substituicao_documento_fiscal )  VALUES(@id, @nome_natureza, @tipo , @substituicao_documento_fiscal)";
                    }
                    
                    command.Parameters.Add("@nome_natureza", SqlDbType.NVarChar).Value = model.nome_natureza;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@substituicao_documento_fiscal", SqlDbType.NVarChar).Value = model.substituicao_documento_fiscal;

                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // Output parameter whose type is inferred as Int from the initial 0; after
                        // execution it holds the new key.
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // Input only: the value read back after execution is the one the caller
                        // sent, so the model's id ends unchanged.
                        command.Parameters.Add("@id", SqlDbType.NVarChar).Value = model.natureza_operacao_id;
                    }

                    command.ExecuteNonQuery();
                    model.natureza_operacao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NaturezaOperacaoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Changes nome_natureza and substituicao_documento_fiscal of the row with this id; tipo is
        /// not in the UPDATE and keeps its stored value.
        /// </summary>
        public void AtualizarRegistro(NaturezaOperacao model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE natureza_operacao      SET nome_natureza = @nome_natureza ,          substituicao_documento_fiscal = @substituicao_documento_fiscal    WHERE natureza_operacao_id = @natureza_operacao_id";
                    command.Parameters.Add("@nome_natureza", SqlDbType.NVarChar).Value = model.nome_natureza;
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = model.natureza_operacao_id;
                    command.Parameters.Add("@substituicao_documento_fiscal", SqlDbType.NVarChar).Value = model.substituicao_documento_fiscal;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NaturezaOperacaoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Empty: disposing the DAO leaves the shared connection open and untouched.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when the row with this id was deleted and false when no row had it.
        /// </summary>
        public bool ExcluirRegistro(NaturezaOperacao model)
        {
            bool flag = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM natureza_operacao  WHERE natureza_operacao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.natureza_operacao_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        public List<NaturezaOperacao> ListaTodosRegistros(NaturezaOperacao model)
        {
            return new List<NaturezaOperacao>(TodosRegistros(""));
        }

        /// <summary>
        /// Keys[0] is the id and Keys[1] an optional tipo filter; both positions must exist, so
        /// pass null or "" to skip the filter. E.g. (5, "") finds id 5 whatever its tipo, while (5,
        /// t) with a non-empty t finds it only if tipo equals t, otherwise null is returned.
        /// </summary>
        public NaturezaOperacao LocalizarRegistro(params object[] Keys)
        {
            NaturezaOperacao model = null;
            String sWHERE = "";
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    sWHERE = sSqlPadrao + " WHERE natureza_operacao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    if (Keys[1] != null && Keys[1].ToString() != "")
                    {
                        sWHERE += " AND tipo = @tipo ";
                        command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = Keys[1];
                    }

                    command.CommandText = sWHERE;

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NaturezaOperacao();

                            reader.Read();
                            model.natureza_operacao_id = reader.GetInt32(0);
                            // GetString throws on a NULL column, so a row with any NULL text field
                            // makes the lookup throw.
                            model.nome_natureza = reader.GetString(1);
                            model.tipo = reader.GetString(2);
                            model.substituicao_documento_fiscal = reader.GetString(3);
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
        /// Fill opens a closed connection for the query and closes it again, leaves an open one
        /// open, and buffers all rows in memory.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable result = new DataTable();

                    adapter.Fill(result);

                    return result;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Lazy; the query starts on the first MoveNext and the reader holds the connection until
        /// enumeration ends. cWHERE is appended verbatim, so it must be a whole clause; empty or
        /// null lists all rows.
        /// </summary>
        public IEnumerable<NaturezaOperacao> TodosRegistros(String cWHERE)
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
                        // Columns are read by position in sSqlPadrao's order, and each must be
                        // non-NULL or GetInt32/GetString throws.
                        yield return new NaturezaOperacao()
                        {
                            natureza_operacao_id = reader.GetInt32(0),
                            nome_natureza = reader.GetString(1),
                            tipo = reader.GetString(2),
                            substituicao_documento_fiscal = reader.GetString(3)
                        };
                    }
                }
            }
        }


        #endregion

    }
}
