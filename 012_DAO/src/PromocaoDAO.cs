using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Implements IDao for Promocao. Every command is created from the one shared connection, and
    /// the class never closes that connection.
    /// </summary>
    public class PromocaoDAO : IDao<Promocao>, IDisposable
    {
        /// <summary>
        /// Held for the object's lifetime and owned by the caller, since Dispose leaves it
        /// untouched.
        /// </summary>
        private SqlConnection _connection;

        private string sSqlPadrao = "SELECT promocao_id,  nome_promocao,  data_inicial,  data_final,  domingo,  segunda,  terca,  quarta,  quinta,  sexta,  sabado,  data_cadastro,  usuario_cadastro_id,  data_ultima_alteracao,  usuario_alteracao_id FROM promocao (NOLOCK)";
        public PromocaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one promotion and returns the same model instance with promocao_id filled in.
        /// data_cadastro, data_ultima_alteracao and usuario_alteracao_id are not written by this
        /// statement.
        /// </summary>
        public Promocao InserirRegistro(Promocao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // When SetarConexao is "1", the table generates the key and SCOPE_IDENTITY
                    // returns it through @id. Otherwise the caller's promocao_id is inserted
                    // explicitly as the key.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = "INSERT INTO promocao(nome_promocao,data_inicial,data_final,domingo,segunda,terca,quarta,quinta,sexta,sabado,  usuario_cadastro_id,  empresa_id )  VALUES(@nome_promocao,@data_inicial,@data_final,@domingo,@segunda,@terca,@quarta,@quinta,@sexta,@sabado, @usuario_cadastro_id ,  @empresa_id) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        command.CommandText = "INSERT INTO promocao(promocao_id,nome_promocao,data_inicial,data_final,domingo,segunda,terca,quarta,quinta,sexta,sabado,  usuario_cadastro_id,  empresa_id )  VALUES(@id,@nome_promocao,@data_inicial,@data_final,@domingo,@segunda,@terca,@quarta,@quinta,@sexta,@sabado, @usuario_cadastro_id ,  @empresa_id)";
                    }
                    // These parameters are bound in both modes. Only @id differs between the two
                    // modes, and it is added after the branch below.
                    command.Parameters.Add("@nome_promocao", SqlDbType.NVarChar).Value = model.nome_promocao;
                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.data_inicial;
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.data_final;
                    command.Parameters.Add("@domingo", SqlDbType.NVarChar).Value = model.domingo;
                    command.Parameters.Add("@segunda", SqlDbType.NVarChar).Value = model.segunda;
                    command.Parameters.Add("@terca", SqlDbType.NVarChar).Value = model.terca;
                    command.Parameters.Add("@quarta", SqlDbType.NVarChar).Value = model.quarta;
                    command.Parameters.Add("@quinta", SqlDbType.NVarChar).Value = model.quinta;
                    command.Parameters.Add("@sexta", SqlDbType.NVarChar).Value = model.sexta;
                    command.Parameters.Add("@sabado", SqlDbType.NVarChar).Value = model.sabado;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;

                    if (ConexaoSql.SetarConexao == "1")
                    {
                        // AddWithValue infers an integer type from the 0 placeholder. As an Output
                        // parameter, its value is replaced by the generated identity once the
                        // command runs.
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // In this mode the caller must set promocao_id beforehand, because it
                        // becomes the new row's key.
                        command.Parameters.Add("@id", SqlDbType.Int).Value = model.promocao_id;
                    }

                    command.ExecuteNonQuery();
                    // Reads @id back in both modes. After an explicit-key insert it simply returns
                    // the value that was sent, so model.promocao_id is correct either way.
                    model.promocao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception err)
            {
                // Passes the method name and the error text to MsgErroException.GeraMsgException
                // and then rethrows, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : PromocaoDAO.InsereRegistro\n Erro :" + err.Message);
                throw err;
            }

            return model;
        }

        /// <summary>
        /// Overwrites the name, the dates, the seven weekday columns and the change audit fields of
        /// the row whose promocao_id matches model.promocao_id. empresa_id and the creation fields
        /// are left as they are. If no row matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(Promocao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE promocao      SET nome_promocao = @nome_promocao,           data_inicial = @data_inicial ,          data_final = @data_final ,          domingo = @domingo ,          segunda = @segunda ,          terca = @terca ,          quarta = @quarta ,          quinta = @quinta ,          sexta = @sexta ,          sabado = @sabado ,          data_ultima_alteracao=@DataUltimaAlteracao,          usuario_alteracao_id=@UsuarioAlteracaoId   WHERE promocao_id = @promocao_id";

                    command.Parameters.Add("@nome_promocao", SqlDbType.NVarChar).Value = model.nome_promocao;
                    command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.data_inicial;
                    command.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.data_final;
                    command.Parameters.Add("@domingo", SqlDbType.NVarChar).Value = model.domingo;
                    command.Parameters.Add("@segunda", SqlDbType.NVarChar).Value = model.segunda;
                    command.Parameters.Add("@terca", SqlDbType.NVarChar).Value = model.terca;
                    command.Parameters.Add("@quarta", SqlDbType.NVarChar).Value = model.quarta;
                    command.Parameters.Add("@quinta", SqlDbType.NVarChar).Value = model.quinta;
                    command.Parameters.Add("@sexta", SqlDbType.NVarChar).Value = model.sexta;
                    command.Parameters.Add("@sabado", SqlDbType.NVarChar).Value = model.sabado;

                    // In mode "1" the timestamp comes from the model, so the caller must set
                    // data_ultima_alteracao. Otherwise the local clock of this process is used and
                    // the model's value is ignored.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime data = DateTime.Now;
                        command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = data;
                    }

                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@promocao_id", SqlDbType.Int).Value = model.promocao_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : PromocaoDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw err;
            }
        }

        /// <summary>
        /// Deletes every row of the promocao table, with no filter. Any exception is swallowed and
        /// reported only as a false return, so the caller gets no error detail.
        /// </summary>
        public bool limpa_localDb()
        {
            string sSql = "DELETE FROM PROMOCAO ";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deliberately empty. Disposing the DAO does not close _connection, which stays the
        /// caller's responsibility.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Returns true when at least one row with model.promocao_id was deleted, and false when no
        /// row had that id. Database errors are rethrown rather than turned into false.
        /// </summary>
        public bool ExcluirRegistro(Promocao model)
        {
            bool Del = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM promocao  WHERE promocao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.promocao_id;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        Del = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return Del;
        }

        public List<Promocao> ListaTodosRegistros(Promocao model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only Keys[0] is used, and it is bound as the integer promocao_id. An empty Keys array
        /// throws before any query runs. Returns null when no row matches.
        /// </summary>
        public Promocao LocalizarRegistro(params object[] Keys)
        {
            Promocao model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE promocao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows guards the single Read, so at most one row is mapped.
                        // promocao_id is the filter, so at most one row is expected anyway.
                        if (reader.HasRows)
                        {
                            model = new Promocao();
                            reader.Read();
                            model.promocao_id = reader.GetInt32(0);
                            // The name and weekday columns are read with GetString and no null
                            // check, so a NULL in any of them throws. The date and user-id columns
                            // instead fall back to null or 0.
                            model.nome_promocao = reader.GetString(1);
                            model.data_inicial = !reader.IsDBNull(2) ? (DateTime?)reader.GetDateTime(2) : null;
                            model.data_final = !reader.IsDBNull(3) ? (DateTime?)reader.GetDateTime(3) : null;
                            model.domingo = reader.GetString(4);
                            model.segunda = reader.GetString(5);
                            model.terca = reader.GetString(6);
                            model.quarta = reader.GetString(7);
                            model.quinta = reader.GetString(8);
                            model.sexta = reader.GetString(9);
                            model.sabado = reader.GetString(10);
                            model.data_cadastro = !reader.IsDBNull(11) ? (DateTime?)reader.GetDateTime(11) : null;
                            model.usuario_cadastro_id = !reader.IsDBNull(12) ? (int)reader.GetInt32(12) : 0;
                            model.data_ultima_alteracao = !reader.IsDBNull(13) ? (DateTime?)reader.GetDateTime(13) : null;
                            model.usuario_alteracao_id = !reader.IsDBNull(14) ? (int)reader.GetInt32(14) : 0;

                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;
        }


        /// <summary>
        /// Finds a promotion linked to the product through produtos_promocao. It fills only the
        /// validity dates, the weekday flags and Preco, taken from the link table's preco_promocao.
        /// Returns null when the product has no promotion.
        /// </summary>
        public Promocao LocalizaPromocao(int IdProduto)
        {
            Promocao model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " SELECT P.data_inicial , P.data_final ,  P.domingo , P.segunda ,           P.terca , P.quarta , P.quinta , P.sexta , P.sabado , pp.preco_promocao   FROM promocao P(NOLOCK)  INNER JOIN produtos_promocao PP(NOLOCK)ON(PP.promocao_id = P.promocao_id)  WHERE PP.produto_id = @produto_id";

                    command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Promocao();
                            // Only the first row is read. With no ORDER BY, which promotion is
                            // returned is not determined when a product belongs to several.
                            reader.Read();
                            model.data_inicial = !reader.IsDBNull(0) ? (DateTime?)reader.GetDateTime(0) : null;
                            model.data_final = !reader.IsDBNull(1) ? (DateTime?)reader.GetDateTime(1) : null;
                            model.domingo = reader.GetString(2);
                            model.segunda = reader.GetString(3);
                            model.terca = reader.GetString(4);
                            model.quarta = reader.GetString(5);
                            model.quinta = reader.GetString(6);
                            model.sexta = reader.GetString(7);
                            model.sabado = reader.GetString(8);
                            model.Preco = reader.GetDecimal(9);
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


        #region Metodos Auxiliares
        /// <summary>
        /// Runs whatever SQL text it receives and returns the complete result as a DataTable.
        /// SqlDataAdapter.Fill opens the connection itself if it is closed and restores that state
        /// afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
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
                catch (Exception erro)
                {
                    throw erro;
                }
            }
        }
        #endregion

        /// <summary>
        /// Yields one Promocao for each promotion linked to the product. Besides the fields
        /// LocalizaPromocao reads, it also fills the name, quantidade_maxima and promocao_id. As an
        /// iterator, it runs nothing until enumeration starts, and the command and reader stay open
        /// until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Promocao> TodosRegistros_produtos_promocao(int IdProduto, string separar, int idEmpresa)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {               

                string sSql = " SELECT P.data_inicial , P.data_final ,  P.domingo , P.segunda ,           P.terca , P.quarta , P.quinta , P.sexta , P.sabado," +
                    " pp.preco_promocao , p.nome_promocao , pp.quantidade_maxima, p.promocao_id   FROM promocao P(NOLOCK)" +
                    "  INNER JOIN produtos_promocao PP(NOLOCK)ON(PP.promocao_id = P.promocao_id)"+
                    "  WHERE PP.produto_id = @produto_id";

                // Only the exact string "S" adds the company filter. The integer is written into
                // the SQL text, so idEmpresa 7 appends " AND P.empresa_id = 7". Any other value of
                // separar returns promotions from all companies.
                if (separar == "S")
                {
                    sSql = sSql + " AND P.empresa_id = " + idEmpresa.ToString() + "";
                }

                command.CommandType = CommandType.Text;
                command.CommandText = sSql;
                command.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Promocao model = new Promocao();
                        model.data_inicial = !reader.IsDBNull(0) ? (DateTime?)reader.GetDateTime(0) : null;
                        model.data_final = !reader.IsDBNull(1) ? (DateTime?)reader.GetDateTime(1) : null;
                        model.domingo = reader.GetString(2);
                        model.segunda = reader.GetString(3);
                        model.terca = reader.GetString(4);
                        model.quarta = reader.GetString(5);
                        model.quinta = reader.GetString(6);
                        model.sexta = reader.GetString(7);
                        model.sabado = reader.GetString(8);
                        model.Preco = reader.GetDecimal(9);
                        model.nome_promocao = reader.GetString(10);
                        // A NULL quantidade_maxima becomes 0, and a NULL promocao_id also becomes
                        // 0. Price and name are read without null checks.
                        model.quantidade_maxima = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                        model.promocao_id = !reader.IsDBNull(12) ? reader.GetInt32(12) : 0;

                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Yields every row of sSqlPadrao, optionally narrowed by cWHERE. Execution is deferred
        /// until the sequence is enumerated, and the connection must stay open until enumeration
        /// finishes.
        /// </summary>
        public IEnumerable<Promocao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended as written, so it must begin with a space and its own
                // keyword, such as " WHERE promocao_id > 10" or " ORDER BY nome_promocao". A null
                // cWHERE fails the equality check, but concatenating null adds nothing, so it
                // behaves like an empty string.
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
                        Promocao model = new Promocao();
                        // Uses the same ordinal mapping and null rules as LocalizarRegistro. Each
                        // yielded object is a new instance, so callers can keep them after
                        // enumeration moves on.
                        model.promocao_id = reader.GetInt32(0);
                        model.nome_promocao = reader.GetString(1);
                        model.data_inicial = !reader.IsDBNull(2) ? (DateTime?)reader.GetDateTime(2) : null;
                        model.data_final = !reader.IsDBNull(3) ? (DateTime?)reader.GetDateTime(3) : null;
                        model.domingo = reader.GetString(4);
                        model.segunda = reader.GetString(5);
                        model.terca = reader.GetString(6);
                        model.quarta = reader.GetString(7);
                        model.quinta = reader.GetString(8);
                        model.sexta = reader.GetString(9);
                        model.sabado = reader.GetString(10);
                        model.data_cadastro = !reader.IsDBNull(11) ? (DateTime?)reader.GetDateTime(11) : null;
                        model.usuario_cadastro_id = !reader.IsDBNull(12) ? (int)reader.GetInt32(12) : 0;
                        model.data_ultima_alteracao = !reader.IsDBNull(13) ? (DateTime?)reader.GetDateTime(13) : null;
                        model.usuario_alteracao_id = !reader.IsDBNull(14) ? (int)reader.GetInt32(14) : 0;

                        yield return model;
                    }
                }
            }
        }
    }
}
