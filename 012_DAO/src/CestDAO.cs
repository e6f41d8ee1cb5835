using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class CestDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// NOLOCK reads without taking shared locks, so results can include uncommitted changes.
        /// Ordinals: 0 cest_id, 1 cest, 2 ncm, 3 descricao, 4 item, 5 categoria, 6 and 7 the
        /// validity start and end dates. data_cadastro and usuario_cadastro_id are selected, but no
        /// reader maps them.
        /// </summary>
        string sSqlPadrao = " SELECT cest_id " +
          "         ,cest " +
          "         ,ncm " +
          "         ,descricao " +
          "         ,item " +
          "         ,categoria " +
          "         ,data_vigencia_inicial " +
          "        ,data_vigencia_final" +
          "        ,data_cadastro" +
          "         ,usuario_cadastro_id" +
          "     FROM cest (NOLOCK) ";

        /// <summary>
        /// Keeps the connection as given. The caller opens it before any method that calls
        /// ExecuteNonQuery or ExecuteReader.
        /// </summary>
        public CestDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// INSERE O REGISTRO DA NOVA CEST
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Cest InserirRegistro(Cest model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO cest" +
                                          "(cest,ncm,descricao,item,categoria,usuario_cadastro_id, data_vigencia_inicial, data_vigencia_final " +
                                          " )" +
                                          "  VALUES" + 
                                          "(@cest,@ncm,@descricao,@item,@categoria,@usuario_cadastro_id, @data_vigencia_inicial, @data_vigencia_final)";
                                          // The identity capture is appended as a second statement
                                          // of the same batch, so SCOPE_IDENTITY refers to this
                                          // INSERT.
                                          command.CommandText = command.CommandText + " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.ncm;
                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@item", SqlDbType.NVarChar).Value = model.item;
                    command.Parameters.Add("@categoria", SqlDbType.NVarChar).Value = model.categoria;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@data_vigencia_inicial", SqlDbType.DateTime).Value = model.data_vigencia_inicial;

                    // A null end date is sent as DBNull.Value, so the column is stored as SQL NULL
                    // rather than the parameter being left without a value.
                    if (model.data_vigencia_final != null)
                    {
                        command.Parameters.Add("@data_vigencia_final", SqlDbType.DateTime).Value = model.data_vigencia_final;
                    }
                    else
                    {
                        command.Parameters.Add("@data_vigencia_final", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    
                    // Output int parameter that receives the new identity; it is copied onto
                    // model.cest_id and the same model is returned.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.cest_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception err)
            {
                // Logs the method name with the error text through GeraMsgException, then rethrows
                // so the failure still reaches the caller.
                MsgErroException.GeraMsgException("Metodo : CestDAO.InsereRegistro\n Erro :" + err.Message);
                throw err;                
            }
            return model;
        }
        /// <summary>
        /// INSERE O REGISTRO EM CEST_SPED
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Cest InserirRegistroSped(Cest model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Writes only the code and the start date. No key is read back, and the model
                    // is returned unchanged.
                    command.CommandText = "INSERT INTO cest_sped" +
                                          "(cest, data_vigencia_inicial)" +
                                          "  VALUES" +
                                          "(@cest, @data_vigencia_inicial);";

                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;
                    command.Parameters.Add("@data_vigencia_inicial", SqlDbType.DateTime).Value = model.data_vigencia_inicial;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : CestDAO.InsereRegistro\n Erro :" + err.Message);
                throw err;
            }
            return model;
        }
        /// <summary>
        /// ALTERA O REGISTRO CEST
        /// </summary>
        /// <param name="model"></param>
        public void AtualizarRegistro(Cest model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Rewrites the descriptive fields and the audit columns of the row with
                    // model.cest_id. The validity dates are not changed here; AtualizarVigencia
                    // and AtualizarRegistroSped set the start date separately.
                    command.CommandText = " UPDATE cest " +
                     "     SET cest = @cest, " +
                     "ncm = @ncm, " +
                     "descricao=@descricao, " +
                     "item=@item," +
                     "categoria=@categoria," +
                     "data_ultima_alteracao=@DataUltimaAlteracao," +
                     "usuario_alteracao_id=@UsuarioAlteracaoId" +
                     "   WHERE cest_id = @cest_id";                    

                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;
                    command.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.ncm;
                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@item", SqlDbType.NVarChar).Value = model.item;
                    command.Parameters.Add("@categoria", SqlDbType.NVarChar).Value = model.categoria;
                    command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@cest_id", SqlDbType.Int).Value = model.cest_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : CestDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw err;                
            }
        }

        //Atualiza o registro na tabela sped
        public void AtualizarRegistroSped(Cest model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Matches by CEST code, so every cest_sped row with that code gets the new
                    // start date. A code with no row changes nothing and raises no error.
                    command.CommandText = " UPDATE cest_sped " +
                     "     SET " +                     
                     " data_vigencia_inicial=@data_vigencia_inicial"+
                     "  WHERE cest = @cest";

                    
                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;
                    command.Parameters.Add("@data_vigencia_inicial", SqlDbType.DateTime).Value = model.data_vigencia_inicial;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : CestDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw err;                
            }
        }


            /// <summary>
            /// ATUALIZA A DATA DE VIGENCIA
            /// </summary>
            /// <param name="model"></param>
        public void AtualizarVigencia(Cest model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Keyed by CEST code rather than cest_id, so every cest row sharing that code,
                    // even under different NCMs, receives the same start date.
                    command.CommandText = " UPDATE cest " +
                     "     SET data_vigencia_inicial=@data_vigencia_inicial" +
                     "   WHERE cest = @cest";
                    
                    command.Parameters.Add("@data_vigencia_inicial", SqlDbType.DateTime).Value = model.data_vigencia_inicial;
                    command.Parameters.Add("@cest", SqlDbType.NVarChar).Value = model.cest;  
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MsgErroException.GeraMsgException("Metodo : CestDAO.AtualizarRegistro\n Erro :" + err.Message);
                throw err;
            }
        }


        /// <summary>
        /// Returns true only when a row with model.cest_id was deleted, and false when the id does
        /// not exist.
        /// </summary>
        public bool ExcluirRegistro(Cest model)
        {
            Boolean fRet = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM cest WHERE cest_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.cest_id;

                    //Se o Delete retorna maior que zero, quer dizer que o registro foi excluido
                    if (command.ExecuteNonQuery() > 0)//Metodo ExecuteNonQuery() retorna um inteiro contendo a quantidade de registros afetados pelo (Update, Delete ou Insert)
                    {
                        fRet = true;
                    }

                }
            }
            catch (System.Exception err)
            {
                throw err;
            }

            return fRet;
        }

        /// <summary>
        /// Deletes every row of cest with no filter and leaves cest_sped as it is. Returns true
        /// when at least one row was removed, and false when the table was already empty.
        /// </summary>
        public bool ExcluirTodosRegistros()
        {
            Boolean fRet = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM cest " ;                    

                    //Se o Delete retorna maior que zero, quer dizer que o registro foi excluido
                    if (command.ExecuteNonQuery() > 0)//Metodo ExecuteNonQuery() retorna um inteiro contendo a quantidade de registros afetados pelo (Update, Delete ou Insert)
                    {
                        fRet = true;
                    }

                }
            }
            catch (System.Exception err)
            {
                throw err;
            }

            return fRet;
        }

        /// <summary>
        /// Only Keys[0] is used, as the integer cest_id; an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches. Otherwise the first row is
        /// mapped: columns 1 to 5 must be non-NULL for GetString, and the two dates become null
        /// when NULL in the database.
        /// </summary>
        public Cest LocalizarRegistro(params object[] Keys)
        {
            Cest model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao+" WHERE cest_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Cest();
                            reader.Read();
                            model.cest_id = reader.GetInt32(0);    
                            model.cest = reader.GetString(1);
                            model.ncm = reader.GetString(2);
                            model.descricao = reader.GetString(3);
                            model.item = reader.GetString(4);
                            model.categoria = reader.GetString(5);
                            model.data_vigencia_inicial = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6);
                            model.data_vigencia_final = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7);

                        }
                    }
                }

            }
            catch (System.Exception err)
            {
                throw err;
            }

            return model;
        }

        /// <summary>
        /// localiza o registro por cest para visualizar na manutenção do cest
        /// </summary>
        /// <param name="CodCest"></param>
        /// <returns></returns>
        public Cest LocalizarRegistroSped(String CodCest)
        {
            // Returns null when the code has no row in cest_sped. Otherwise it returns a Cest with
            // only cest and data_vigencia_inicial filled from the first row, so the result carries
            // no cest_id for the methods keyed by id.
            Cest model = null;

            String sSql = "SELECT cest, data_vigencia_inicial from cest_sped (nolock) ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql + " WHERE cest=@Id";
                    command.Parameters.Add("@Id", SqlDbType.NVarChar).Value = CodCest;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new Cest();
                            reader.Read();
                            model.cest = reader.GetString(0);
                            model.data_vigencia_inicial = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1);

                        }
                    }
                }

            }
            catch (System.Exception err)
            {
                throw err;
            }

            return model;
        }


        /// <summary>
        /// Runs the caller's SQL exactly as given and fills a new DataTable; Fill opens a closed
        /// connection and closes it again afterwards.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand sqlComando = _connection.CreateCommand())
            {
                sqlComando.CommandType = CommandType.Text;
                sqlComando.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter Adaptador = new SqlDataAdapter(sqlComando);

                    DataTable Tabela = new DataTable();

                    Adaptador.Fill(Tabela);

                    return Tabela;
                }
                catch (System.Exception err)
                {
                    throw err;
                }
            }
        }
        

        /// <summary>
        /// Deferred like every iterator: the query runs at the first MoveNext, and the reader keeps
        /// the connection busy until enumeration ends. Null cWHERE differs from "" but concatenates
        /// as nothing, which gives the same unfiltered query.
        /// </summary>
        public IEnumerable<Cest> TodosRegistros(string cWHERE)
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
                    // cWHERE is placed right after "FROM cest (NOLOCK) ", so it must begin with a
                    // clause keyword such as WHERE.
                    command.CommandText = sSqlPadrao+cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Cest()
                        {
                            cest_id = reader.GetInt32(0),
                            cest = reader.GetString(1),
                            ncm = reader.GetString(2),
                            descricao = reader.GetString(3),
                            item = reader.GetString(4),
                            categoria = reader.GetString(5),
                            data_vigencia_inicial = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            data_vigencia_final = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7)
                        };
                    }
                }
            }
        }
        /// <summary>
        /// localiza o cest : variáveis ncm e cest
        /// </summary>
        /// <param name="NCM"></param>
        /// <returns></returns>
        public IEnumerable<Cest> VerificaCestPorNCM(String NCM)
        {            
            // Matches NCM values that contain the given text anywhere and sorts them numerically,
            // highest first; for 2106, the rows 21069090 and 2106 come back in that order. The
            // CAST fails at runtime if an NCM value being sorted is not a whole number that fits
            // INTEGER.
            String sSql = "SELECT NCM, CEST FROM cest WHERE NCM LIKE '%' + @NCM + '%' ORDER BY CAST(NCM AS INTEGER) DESC";
                                                              
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = sSql;
                // A null NCM becomes an empty string, making the pattern '%%', which matches every
                // non-NULL NCM.
                command.Parameters.Add("@NCM", SqlDbType.NVarChar).Value = NCM ?? "";

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Cest()
                        {
                            ncm = reader.GetString(0),
                            cest = reader.GetString(1)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// verifica para inserir ou alterar a data de vigencia
        /// </summary>
        /// <param name="NCM"></param>
        /// <param name="VigenciaInicial"></param>
        /// <returns></returns>
        public IEnumerable<Cest> VerificaCest(String NCM, DateTime VigenciaInicial)
        {
            // Keeps rows whose start date is on or before VigenciaInicial and whose first two NCM
            // characters contain the two-character prefix, which for digit-only codes means the
            // same leading two digits. Example: NCM 21069090 with date D returns every cest row
            // whose NCM starts with 21 and whose start date is not after D, highest NCM first.
            // Rows with a NULL start date never match the date comparison.
            String sSql = "SELECT NCM, CEST FROM cest WHERE data_vigencia_inicial <= @VigenciaInicial and SUBSTRING(NCM,1,2) LIKE '%' + @NCM + '%' ORDER BY CAST(NCM AS INTEGER) DESC";
                                                              
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                command.CommandText = sSql;
                command.Parameters.Add("@VigenciaInicial", SqlDbType.DateTime).Value = VigenciaInicial;
                // Substring(0,2) throws ArgumentOutOfRangeException for an NCM shorter than two
                // characters, and a null NCM throws NullReferenceException. Because this method is
                // an iterator, either exception appears at the first MoveNext, not when the method
                // is called.
                command.Parameters.Add("@NCM", SqlDbType.NVarChar).Value = NCM.Substring(0,2);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Cest()
                        {
                            ncm = reader.GetString(0),
                            cest = reader.GetString(1)
                        };
                    }
                }
            }
        }

        //FIM DA CLASSE
    }
}
