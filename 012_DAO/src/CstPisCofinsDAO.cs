/*
 * Reads and writes rows of the cst_piscofins table as CstPisCofins objects over a caller-supplied
 * SqlConnection. It also adds helper queries: codes whose plano_conta_contabil_id is NULL, a
 * lookup from code to id, and a raw DataTable query. Insert and update branch on
 * DB.ConexaoSql.SetarConexao: when it equals "1", the database generates the id and the update
 * timestamp comes from the model. With any other value, the caller supplies the id and the
 * timestamp comes from the local clock. Reads rely on the column order in sSqlPadrao and leave the
 * audit columns unset. Each command is created and disposed per call on the shared connection,
 * which nothing here opens or closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class CstPisCofinsDAO : IDao<CstPisCofins> , IDisposable
    {
        /// <summary>
        /// Every command uses this connection; it is never opened, closed or disposed here.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column order matters: ordinal 0 is cst_piscofins_id, 1 is cod_cst, 2 is descricao_cst
        /// and 7 is plano_conta_contabil_id. Ordinals 3 to 6 are selected but never read, and
        /// adding or reordering columns shifts these positions.
        /// </summary>
        private string sSqlPadrao = "SELECT" +
                    " cst_piscofins_id " +
                    "         ,cod_cst " +
                    "        ,descricao_cst " +
                    "         ,data_cadastro " +
                    "         ,usuario_cadastro_id " +
                    "         ,data_ultima_alteracao " +
                    "         ,usuario_alteracao_id " + 
                    "   , plano_conta_contabil_id " +
                    "    FROM cst_piscofins (NOLOCK) ";

        public CstPisCofinsDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public CstPisCofins InserirRegistro(CstPisCofins model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;
                    // With the flag at "1", the id column is left out of the INSERT and
                    // SCOPE_IDENTITY() supplies the value generated for this insert. Otherwise the
                    // id from the model is inserted explicitly.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = "INSERT INTO cst_piscofins(" +
                                             "cod_cst," +
                                             "descricao_cst," +
                                             "usuario_cadastro_id, plano_conta_contabil_id ) " +
                               " VALUES(" +
                               "@cod_cst,@descricao_cst,@usuario_cadastro_id , @plano_conta_contabil_id); SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        command.CommandText = "INSERT INTO cst_piscofins(" +
                                             "cst_piscofins_id," +
                                             "cod_cst," +
                                             "descricao_cst," +
                                             "usuario_cadastro_id , plano_conta_contabil_id) " +
                               " VALUES(" +
                               "@id, @cod_cst,@descricao_cst,@usuario_cadastro_id , @plano_conta_contabil_id);";
                    }

                    command.Parameters.Add("@plano_conta_contabil_id", SqlDbType.Int).Value = model.plano_conta_contabil_id;
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    command.Parameters.Add("@descricao_cst", SqlDbType.NVarChar).Value = model.descricao_cst;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // The name @id serves both branches. When the database assigns the key, it is
                    // an output parameter seeded with 0, from which AddWithValue infers an int.
                    // Otherwise it is an input carrying model.cst_piscofins_id.
                    if (DB.ConexaoSql.SetarConexao == "1")
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    else
                        command.Parameters.Add("@id", SqlDbType.Int).Value = model.cst_piscofins_id;

                    command.ExecuteNonQuery();
                    // Reading @id after execution works in both branches. In the generated case it
                    // holds the new key, and since SCOPE_IDENTITY returns a numeric value,
                    // Convert.ToInt32 is needed. In the explicit case it echoes the id that was
                    // sent, so the model leaves with its key set either way.
                    model.cst_piscofins_id = Convert.ToInt32(command.Parameters["@id"].Value);
                    

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CstPisCofinsDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }
        public void AtualizarRegistro(CstPisCofins model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE cst_piscofins " +
                                     "     SET" +
                                     " cod_cst = @cod_cst," +
                                     "           descricao_cst=@descricao_cst," +
                                     "          data_ultima_alteracao=@DataUltimaAlteracao," +
                                    "          plano_conta_contabil_id=@plano_conta_contabil_id," +
                                     "          usuario_alteracao_id=@UsuarioAlteracaoId" +

                                    "   WHERE cst_piscofins_id = @cst_piscofins_id";
                    command.Parameters.Add("@plano_conta_contabil_id", SqlDbType.Int).Value = model.plano_conta_contabil_id;
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    command.Parameters.Add("@descricao_cst", SqlDbType.NVarChar).Value = model.descricao_cst;

                    // With the flag at "1", data_ultima_alteracao is the value the caller put on
                    // the model. Otherwise this machine's current time is stored and the model's
                    // value is ignored.
                    if (DB.ConexaoSql.SetarConexao == "1")
                        command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    else
                    {
                        DateTime agora = DateTime.Now;
                        command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = agora;
                    }

                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // The WHERE clause uses cst_piscofins_id, so an id that matches no row changes
                    // nothing and raises no error.
                    command.Parameters.Add("@cst_piscofins_id", SqlDbType.Int).Value = model.cst_piscofins_id;
                    command.ExecuteNonQuery();
                }
            }
            catch(Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CstPisCofinsDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
                
            }
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }

        public bool ExcluirRegistro(CstPisCofins model)
        {
            bool retorno = false;

            try
            {
           
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM cst_piscofins WHERE cst_piscofins_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.cst_piscofins_id;
                    // True only if the delete affected at least one row; an id with no matching
                    // row returns false rather than throwing.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }
        /// <summary>
        /// Returns the cod_cst of rows whose plano_conta_contabil_id is NULL and whose tipo equals
        /// the argument; only cod_cst is filled in each object. As an iterator, the query runs when
        /// enumeration starts, and the reader stays open until enumeration ends.
        /// </summary>
        public IEnumerable<CstPisCofins> ValidaContaContabil_CstPisCofins(string Tipo)
        {
            string sSql = " SELECT cod_cst FROM cst_piscofins (nolock) where " +
                " plano_conta_contabil_id is null and tipo = @Tipo";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.Parameters.Add("@Tipo", SqlDbType.NVarChar).Value = Tipo;
                command.CommandText = sSql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        yield return new CstPisCofins
                        {
                            cod_cst = reader.GetString(0)
                        };
                    }
                }
            }

        }
        public List<CstPisCofins> ListaTodosRegistros(CstPisCofins model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Looks up by Keys[0], bound as the Int id. Only the id, code, description and
        /// plano_conta_contabil_id are filled, from the first row; null is returned when nothing
        /// matches.
        /// </summary>
        public CstPisCofins LocalizarRegistro(params object[] Keys)
        {
            CstPisCofins retorno = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE cst_piscofins_id=@Id" ;
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader rdr = command.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            retorno = new CstPisCofins();
                            rdr.Read();
                            retorno.cst_piscofins_id = rdr.GetInt32(0);
                            retorno.cod_cst = rdr.GetString(1);
                            retorno.descricao_cst = rdr.GetString(2);
                            // A NULL plano_conta_contabil_id becomes 0, so callers see 0 for a row
                            // with that column empty. The other mapped columns are read without a
                            // null check.
                            retorno.plano_conta_contabil_id = (!rdr.IsDBNull(7)) ? rdr.GetInt32(7) : 0;

                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;            
        }

        /// <summary>
        /// Runs whatever SQL text the caller passes and buffers the whole result in memory.
        /// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
        /// afterwards, whereas the other methods here need it already open.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    return table;
                }
                catch (Exception ex)
                {

                    throw ex;
                }

            }
        }



        public IEnumerable<CstPisCofins> TodosRegistros(string cWHERE)
        {
			using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
				
                // cWHERE is concatenated after the trailing space of sSqlPadrao. For example,
                // "WHERE cod_cst = '01'" yields "...FROM cst_piscofins (NOLOCK) WHERE cod_cst =
                // '01'". A null value behaves like an empty one, since concatenating null adds
                // nothing.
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
						                     
                        yield return new CstPisCofins
                        {							
							cst_piscofins_id = reader.GetInt32(0),	
							cod_cst = reader.GetString(1),	
							descricao_cst = reader.GetString(2),
							plano_conta_contabil_id = (!reader.IsDBNull(7)) ? reader.GetInt32(7) : 0,
                        };                        
                    }
                }
            }
		}

        /// <summary>
        /// Maps a cod_cst to its cst_piscofins_id using the first matching row, and returns 0 when
        /// no row has that code.
        /// </summary>
        public int RetornaCst(string Cst)
        {
            int retorno = 0;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE cod_cst=@cod_cst";
                    command.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = Cst;
                    using (SqlDataReader rdr = command.ExecuteReader())
                    {
                        if (rdr.HasRows)
                        {
                            rdr.Read();
                            // Ordinal 0 of sSqlPadrao is cst_piscofins_id, so the id is returned,
                            // not the code that was searched for.
                            retorno = rdr.GetInt32(0);
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return retorno;
        }

    }
}
