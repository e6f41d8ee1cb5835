using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;



namespace DAO
{
    public class AjusteApuracaoDAO : IDao<AjusteApuracao>, IDisposable
    {
        /// <summary>
        /// Supplied by the caller and never closed here.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Reader index 0 is ajuste_apuracao_id, 1 ajuste_id, 2 data_competencia, 3 descricao, 4
        /// valor, 5 empresa_id; the audit columns after them are selected but not mapped. The
        /// trailing space lets a WHERE clause be appended directly, and NOLOCK reads may see
        /// uncommitted rows.
        /// </summary>
        private string sSqlPadrao = "SELECT ajuste_apuracao_id " +
            "        ," +
            "ajuste_id " +
            "        ," +
            "data_competencia " +
            "         ," +
            "descricao " +
            "        ," +
            "valor " +
            "        ," +
            "empresa_id" +
            "        ," +
            "data_cadastro " +
            "        ," +
            "data_ultima_alteracao" +
            "        ," +
            "usuario_cadastro_id" +
            "        ," +
            "usuario_alteracao_id" +
            "    FROM ajuste_apuracao (NOLOCK) ";

        public AjusteApuracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public AjusteApuracao InserirRegistro(AjusteApuracao model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The semicolon separates the INSERT from SET @id = SCOPE_IDENTITY(), which in
                    // the same batch returns the identity created by this insert.
                    // ajuste_apuracao_id and the audit dates are not listed here.
                    command.CommandText = "INSERT INTO ajuste_apuracao" +
                        "(ajuste_id" +
                        ",data_competencia" +
                        ",descricao" +
                        ", valor " +
                        ", empresa_id " +
                        ",usuario_cadastro_id)" +
                        "  VALUES(@ajuste_id" +
                        ",@data_competencia" +
                        ",@descricao, @valor " +
                        ", @empresa_id" +
                        " , @usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@ajuste_id", SqlDbType.Int).Value = model.ajuste_id;
                    command.Parameters.Add("@data_competencia", SqlDbType.DateTime).Value = model.data_competencia;
                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The value 0 makes AddWithValue infer Int; as an Output parameter it receives
                    // the new identity after ExecuteNonQuery.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();
                    // The same model instance gets its key and is returned below.
                    model.ajuste_apuracao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AjusteApuracaoDAO.InsereRegistro"
                         + "\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }

        public void AtualizarRegistro(AjusteApuracao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // empresa_id is not in the SET list, so an update never changes the company a
                    // row belongs to. data_ultima_alteracao is taken from the model, not from the
                    // server clock.
                    command.CommandText = " UPDATE ajuste_apuracao " +
                        "     SET ajuste_id = @ajuste_id" +
                        ",           data_competencia = @data_competencia" +
                        ",           descricao = @descricao" +
                        ",           valor = @valor" +
                        ",           data_ultima_alteracao=@DataUltimaAlteracao" +
                        ",          usuario_alteracao_id=@UsuarioAlteracaoId" +
                        "   WHERE ajuste_apuracao_id = @ajuste_apuracao_id";
                    // Parameters bind by name, so the order they are added in does not have to
                    // follow the SQL text.
                    command.Parameters.Add("@ajuste_apuracao_id", SqlDbType.Int).Value = model.ajuste_apuracao_id;
                    command.Parameters.Add("@ajuste_id", SqlDbType.Int).Value = model.ajuste_id;
                    command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@data_competencia", SqlDbType.DateTime).Value = model.data_competencia;
                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AjusteApuracaoDAO.AtualizarRegistro"
                         + "\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Empty, so disposing the DAO leaves the shared connection as it was.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(AjusteApuracao model)
        {
            bool excluiu = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM ajuste_apuracao" +
                        " WHERE ajuste_apuracao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.ajuste_apuracao_id;
                    // True only when a row with that id existed and was deleted.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluiu = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return excluiu;
        }

        public AjusteApuracao LocalizarRegistro(params object[] Keys)
        {
            AjusteApuracao modelretorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao +
                        " WHERE ajuste_apuracao_id=@ajuste_apuracao_id";
                    // Keys[0] is the ajuste_apuracao_id; an empty Keys array throws here and the
                    // catch rethrows it.
                    command.Parameters.Add("@ajuste_apuracao_id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // No row leaves the result null; otherwise only the first row is read.
                        if (reader.HasRows)
                        {
                            modelretorno = new AjusteApuracao();
                            reader.Read();
                            modelretorno.ajuste_apuracao_id = reader.GetInt32(0);
                            modelretorno.ajuste_id = reader.GetInt32(1);
                            // data_competencia is the only column checked for NULL, and it becomes
                            // a null DateTime?; the typed getters for the other columns throw if
                            // they meet a NULL.
                            modelretorno.data_competencia = reader.IsDBNull(2) ? (System.DateTime?)null : reader.GetDateTime(2);
                            modelretorno.descricao = reader.GetString(3);
                            modelretorno.valor = reader.GetDecimal(4);
                            modelretorno.empresa_id = reader.GetInt32(5);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return modelretorno;
        }

        /// <summary>
        /// Runs sqlConsulta exactly as given and returns every row in a new DataTable whose columns
        /// follow the query's result set. Fill opens the connection if it is closed and closes it
        /// again afterwards, while an already open connection stays open.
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
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }


        /// <summary>
        /// Iterator: the query runs only when the sequence is enumerated, and its errors surface
        /// then, without the logging done elsewhere. The reader and command stay open across yields
        /// until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<AjusteApuracao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is raw SQL appended after the trailing space, for example "WHERE
                // empresa_id = 2". A null value goes to the else branch and concatenates to the
                // plain query.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao +
                    cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new AjusteApuracao()
                        {
                            ajuste_apuracao_id = reader.GetInt32(0),
                            ajuste_id = reader.GetInt32(1),
                            data_competencia = reader.IsDBNull(2) ? (System.DateTime?)null : reader.GetDateTime(2),
                            descricao = reader.GetString(3),
                            valor = reader.GetDecimal(4),
                            empresa_id =  reader.GetInt32(5)
                        };
                    }
                }
            }
        }



        /// <summary>
        /// Deletes every row of ajuste, not of ajuste_apuracao, because the statement has no WHERE.
        /// Returns true when at least one row was removed and false when the table was already
        /// empty.
        /// </summary>
        public bool ApagaTabelaAjuste()
        {
            bool excluiu = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM ajuste ";
                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluiu = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return excluiu;
        }


        /// <summary>
        /// Adds one ajuste row, writes the generated identity into model.ajuste_id and returns the
        /// same instance.
        /// </summary>
        public Ajuste InsereTabelaAjuste(Ajuste model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO ajuste (cod_ajur,desc_ajur,dt_ini, dt_fim) " +
                                            " VALUES(@cod_ajur" +
                                            ", @desc_ajur" +
                                            ", @dt_ini" +
                                            ", @dt_fim); SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@cod_ajur", SqlDbType.NVarChar).Value = model.cod_ajur;
                    command.Parameters.Add("@desc_ajur", SqlDbType.NVarChar).Value = model.desc_ajur;
                    // dt_ini and dt_fim are bound as NVarChar text, not as DateTime like
                    // data_competencia above.
                    command.Parameters.Add("@dt_ini", SqlDbType.NVarChar).Value = model.dt_ini;
                    command.Parameters.Add("@dt_fim", SqlDbType.NVarChar).Value = model.dt_fim;

                    // Output Int parameter, filled by SCOPE_IDENTITY() in the same batch as the
                    // INSERT.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();
                    model.ajuste_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AjusteApuracaoDAO.InsereRegistro"
                         + "\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }



    }
}
