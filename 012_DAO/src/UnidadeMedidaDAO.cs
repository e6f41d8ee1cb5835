using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System.Windows.Forms;
using DB;

namespace DAO
{
    /// <summary>
    /// No method here opens or closes the connection, so it must already be open when a command
    /// runs. The exception is getDataTable, whose adapter handles a closed connection itself.
    /// </summary>
    public class UnidadeMedidaDAO : IDao<UnidadeMedida>, IDisposable
    {
        /// <summary>
        /// Shared by every command. It is set once in the constructor and never replaced or closed
        /// by this class.
        /// </summary>
        private SqlConnection _connection;

        // variavel com a ligação a conexão

        private string sSqlPadrao = "SELECT unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, " +
                                      "      fator_conversao_saida, data_cadastro ,  data_ultima_alteracao , " +
                                      "        usuario_cadastro_id , usuario_alteracao_id , sigla_saida , sigla_entrada , operador , venda_fracionada, descricao_unidade_medida " +
                                      "  FROM unidade_medida";


        /// <summary>
        /// Keeps the caller's connection. The caller owns it and decides when it is opened and
        /// closed.
        /// </summary>
        public UnidadeMedidaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public UnidadeMedida InserirRegistro(UnidadeMedida model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // With SetarConexao "1", the id column is left out so the database assigns it,
                    // and SCOPE_IDENTITY() writes the new value into @id in the same batch. In any
                    // other mode the id is part of the insert and must come from the model.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = "INSERT INTO unidade_medida(nome_unidade_medida, descricao_unidade_medida, fator_conversao_entrada , fator_conversao_saida , " +
                            " sigla_saida , sigla_entrada,  usuario_cadastro_id , operador , venda_fracionada )" +
                            " VALUES(  @nome_unidade_medida, @descricao_unidade_medida, @fator_conversao_entrada , @fator_conversao_saida ,  " +
                            "  @sigla_saida ,  @sigla_entrada , @usuario_cadastro_id , @operador , @venda_fracionada) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        command.CommandText = "INSERT INTO unidade_medida(unidade_medida_id, nome_unidade_medida, descricao_unidade_medida, fator_conversao_entrada , fator_conversao_saida , " +
                            " sigla_saida , sigla_entrada,  usuario_cadastro_id , operador , venda_fracionada )" +
                            " VALUES(  @id, @nome_unidade_medida, @descricao_unidade_medida, @fator_conversao_entrada , @fator_conversao_saida ,  " +
                            "  @sigla_saida ,  @sigla_entrada , @usuario_cadastro_id , @operador, @venda_fracionada)";
                    }
                    // SqlClient binds these by name, so their order does not matter. Every name
                    // used in either INSERT text must still be added here.
                    command.Parameters.Add("@descricao_unidade_medida", SqlDbType.NVarChar).Value = model.descricao_unidade_medida;
                    command.Parameters.Add("@venda_fracionada", SqlDbType.NVarChar).Value = model.venda_fracionada;
                    command.Parameters.Add("@nome_unidade_medida", SqlDbType.NVarChar).Value = model.nome_unidade_medida;
                    command.Parameters.Add("@sigla_saida", SqlDbType.NVarChar).Value = model.sigla_saida;
                    command.Parameters.Add("@sigla_entrada", SqlDbType.NVarChar).Value = model.sigla_entrada;
                    command.Parameters.Add("@fator_conversao_entrada", SqlDbType.Decimal).Value = model.fator_conversao_entrada;
                    command.Parameters.Add("@fator_conversao_saida", SqlDbType.Decimal).Value = model.fator_conversao_saida;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@operador", SqlDbType.NVarChar).Value = model.operador;
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // Output parameter created with a zero value, typed Int by AddWithValue.
                        // After execution it holds the identity generated for the new row.
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // In this mode the model's own id is sent as an input value, with NVarChar
                        // as its declared type.
                        command.Parameters.Add("@id", SqlDbType.NVarChar).Value = model.unidade_medida_id;
                    }
                    command.ExecuteNonQuery();
                    // Reads @id back in both modes: the new identity in mode "1", otherwise the
                    // unchanged input value. For example, if SCOPE_IDENTITY() yields 15,
                    // unidade_medida_id becomes 15.
                    model.unidade_medida_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
                // Returns the same instance that was passed in, now carrying its id.
                return model;
            }
            catch (Exception e)
            {
                // Reports the error with the method name through
                // MsgErroException.GeraMsgException, then rethrows so the caller still receives
                // the exception.
                MsgErroException.GeraMsgException("Metodo : UnidadeMedidaDAO.InsereRegistro\n Erro :" + e.Message);
                throw (e);
            }

        }

       /// <summary>
       /// Runs the caller's full SQL text and maps each row to a partial Produto. Column 0 must be
       /// a non-null int; columns 1 and 2 are strings and column 3 is a decimal, with nulls
       /// becoming "" or 0. As an iterator it executes nothing until enumerated, and the command
       /// and reader stay open until enumeration ends or is disposed.
       /// </summary>
       public IEnumerable<Produto> ListaRegistro0220_correcao(string sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Produto
                        {
                            produto_id = reader.GetInt32(0),
                            SiglaSaida = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            UnidadeMedida = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            quantidade_desconto = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0 ,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row whose id matches the model; data_cadastro
        /// and usuario_cadastro_id are left as they are. If no row has that id, nothing changes and
        /// no error is raised.
        /// </summary>
        public void AtualizarRegistro(UnidadeMedida model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE unidade_medida      " +
                                          " SET nome_unidade_medida = @nome_unidade_medida,   " +
                                          "    descricao_unidade_medida = @descricao_unidade_medida ,  " +
                                          "    sigla_saida = @sigla_saida ,  " +
                                          "    sigla_entrada = @sigla_entrada ,  " +
                                          "    fator_conversao_entrada = @fator_conversao_entrada ,  " +
                                          "    fator_conversao_saida = @fator_conversao_saida ,  " +
                                          "    data_ultima_alteracao=@data_ultima_alteracao,  " +
                                          "    usuario_alteracao_id=@usuario_alteracao_id ,   " +
                                          "    venda_fracionada=@venda_fracionada ,   " +
                                          "    operador = @operador                   " +
                                          "WHERE unidade_medida_id = @unidade_medida_id";
                    command.Parameters.Add("@descricao_unidade_medida", SqlDbType.NVarChar).Value = model.descricao_unidade_medida;
                    command.Parameters.Add("@venda_fracionada", SqlDbType.NVarChar).Value = model.venda_fracionada;
                    command.Parameters.Add("@nome_unidade_medida", SqlDbType.NVarChar).Value = model.nome_unidade_medida;
                    command.Parameters.Add("@sigla_saida", SqlDbType.NVarChar).Value = model.sigla_saida;
                    command.Parameters.Add("@sigla_entrada", SqlDbType.NVarChar).Value = model.sigla_entrada;
                    command.Parameters.Add("@fator_conversao_entrada", SqlDbType.Decimal).Value = model.fator_conversao_entrada;
                    command.Parameters.Add("@fator_conversao_saida", SqlDbType.Decimal).Value = model.fator_conversao_saida;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@operador", SqlDbType.NVarChar).Value = model.operador;
                    command.Parameters.Add("@unidade_medida_id", SqlDbType.Int).Value = model.unidade_medida_id;
                    // The change date follows the same SetarConexao switch as the insert. Mode "1"
                    // stores the date carried by the model, and any other mode stamps the local
                    // machine time at the moment of the call.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime data = DateTime.Now;
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = data;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Same reporting path as the insert: the message is raised through
                // MsgErroException, then the exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : UnidadeMedidaDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw (e);
            }
        }

        /// <summary>
        /// Empty, so disposing the DAO leaves the shared connection open for its owner.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by unidade_medida_id only and reports whether at least one row was removed. A
        /// missing id returns false instead of throwing, while database errors are rethrown.
        /// </summary>
        public bool ExcluirRegistro(UnidadeMedida model)
        {
            bool lRetorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM unidade_medida  WHERE unidade_medida_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.unidade_medida_id;
                    // caso for excluido um registro retorna true 
                    if (command.ExecuteNonQuery() > 0)
                    {
                        lRetorno = true;
                    }
                }
            }
            catch (Exception erro)
            {
                throw (erro);
            }
            return lRetorno;
        }

        public List<UnidadeMedida> ListaTodosRegistros(UnidadeMedida model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// cWHERE is appended directly after "FROM unidade_medida", so it must begin with a space
        /// and a clause such as " WHERE ..." or " ORDER BY ...". An empty string reads every row.
        /// Rows are produced lazily, one per Read.
        /// </summary>
        public IEnumerable<UnidadeMedida> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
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
                // como estamos lendo mais de um registro usamos o Reader  
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Maps by ordinal, so sSqlPadrao must keep this column order. Columns 1–3
                        // and 8–10 are expected to be non-null here. Nullable columns get
                        // defaults, with venda_fracionada falling back to "S".
                        yield return new UnidadeMedida
                        {
                            unidade_medida_id = reader.GetInt32(0),
                            nome_unidade_medida = reader.GetString(1),
                            fator_conversao_entrada = reader.GetDecimal(2),
                            fator_conversao_saida = reader.GetDecimal(3),
                            data_cadastro = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            data_ultima_alteracao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            usuario_cadastro_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0,
                            usuario_alteracao_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0,
                            sigla_saida = reader.GetString(8),
                            sigla_entrada = reader.GetString(9),
                            operador = reader.GetString(10),
                            venda_fracionada = !reader.IsDBNull(11) ? reader.GetString(11) : "S",
                            descricao_unidade_medida = !reader.IsDBNull(12) ? reader.GetString(12) : "",
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Finds a unit by sigla_saida when Tipo is "S", or by sigla_entrada when Tipo is "E". Only
        /// unidade_medida_id is filled on the result, which is null when no row matches; with
        /// several matches the first row read is used.
        /// </summary>
        public UnidadeMedida getIdUnidadeMedida(string UnidadeMedida, string Tipo)
        {
            UnidadeMedida lRetorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    if (Tipo == "S")
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = sSqlPadrao + " WHERE sigla_saida=@sigla_saida";
                        command.Parameters.Add("@sigla_saida", SqlDbType.NVarChar).Value = UnidadeMedida;
                    }
                    if (Tipo == "E")
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = sSqlPadrao + " WHERE sigla_entrada=@sigla_entrada";
                        command.Parameters.Add("@sigla_entrada", SqlDbType.NVarChar).Value = UnidadeMedida;
                    }
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows guards the single Read, so an empty result leaves lRetorno null.
                        if (reader.HasRows)
                        {
                            lRetorno = new UnidadeMedida();
                            reader.Read();
                            lRetorno.unidade_medida_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
            return lRetorno;
        }
        public UnidadeMedida LocalizarRegistro(params object[] Keys)
        {
            UnidadeMedida lRetorno = null;
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE unidade_medida_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            lRetorno = new UnidadeMedida();
                            reader.Read();
                            lRetorno.unidade_medida_id = reader.GetInt32(0);
                            lRetorno.nome_unidade_medida = reader.GetString(1);
                            lRetorno.fator_conversao_entrada = reader.GetDecimal(2);
                            lRetorno.fator_conversao_saida = reader.GetDecimal(3);
                            lRetorno.data_cadastro = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4);
                            lRetorno.data_ultima_alteracao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                            lRetorno.usuario_cadastro_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0;
                            lRetorno.usuario_alteracao_id = !reader.IsDBNull(7) ? reader.GetInt32(7) : 0;
                            lRetorno.sigla_saida = !reader.IsDBNull(8) ? reader.GetString(8) : "";
                            lRetorno.sigla_entrada = !reader.IsDBNull(9) ? reader.GetString(9) : "";
                            lRetorno.operador = !reader.IsDBNull(10) ? reader.GetString(10) : "";
                            lRetorno.venda_fracionada = !reader.IsDBNull(11) ? reader.GetString(11) : "S";
                            lRetorno.descricao_unidade_medida = !reader.IsDBNull(12) ? reader.GetString(12) : "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return lRetorno;
        }

        /// <summary>
        /// Finds the unit whose fator_conversao_entrada equals QtdeEmb and whose two siglas match
        /// exactly, filling only the id. For example, ("A", "B", 12) matches a row with
        /// sigla_entrada A, sigla_saida B and factor 12. Null means no such combination is stored.
        /// </summary>
        public UnidadeMedida LocalizaUnidadeMedida(string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            UnidadeMedida lRetorno = null;
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE fator_conversao_entrada=@fator_conversao_entrada " +
                        " AND sigla_entrada = @sigla_entrada AND sigla_saida = @sigla_saida ";
                    command.Parameters.Add("@fator_conversao_entrada", SqlDbType.Decimal).Value = QtdeEmb;
                    command.Parameters.Add("@sigla_entrada", SqlDbType.NVarChar).Value = SiglaEntrada;
                    command.Parameters.Add("@sigla_saida", SqlDbType.NVarChar).Value = SiglaSaida;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            lRetorno = new UnidadeMedida();
                            reader.Read();
                            lRetorno.unidade_medida_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return lRetorno;
        }

        /// <summary>
        /// Runs any SQL text and returns the whole result loaded in memory. SqlDataAdapter.Fill
        /// opens the connection if it is closed and restores that state afterwards.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable Dt = new DataTable();
                    da.Fill(Dt);
                    return Dt;
                }
                catch (Exception e)
                {
                    throw (e);
                }

            }

        }
    }
}
