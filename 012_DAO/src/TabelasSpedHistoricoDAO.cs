/*
 * Maps rows of the tabelas_sped_historico table to TabelasSpedHistorico objects using a
 * SqlConnection supplied by the caller. It covers insert, update and delete, lookups by primary
 * key or by start date, revenue nature code and type, a filtered listing, and a raw DataTable
 * query. Every method creates its own SqlCommand on that one shared connection and never opens or
 * closes the connection itself. Reads are built on sSqlPadrao, whose column order fixes the
 * ordinal indexes the readers use. Database errors are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class TabelasSpedHistoricoDAO : IDao<TabelasSpedHistorico>, IDisposable
    {
        /// <summary>
        /// Shared by every command in the class; set once in the constructor and never opened,
        /// closed or replaced here.
        /// </summary>
        SqlConnection _connection;

        private string sSqlPadrao = " SELECT tabelas_sped_historico_id " +
			" ,  tipo_sped_id " +
			" ,  codigo_natureza_receita " +
			" ,  nome_natureza_receita " +
			" ,  data_inicial " +
			" ,  data_final " +
			" ,  ncm " +
			" ,  ncm_excecao " +
			" ,  unidade " +
			" ,  aliquota_pis_quantidade " +
			" ,  aliquota_pis_percentual " +
			" ,  aliquota_cofins_quantidade " +
			" ,  aliquota_cofins_percentual " +
			" ,    importada   " +
			"  FROM tabelas_sped_historico (NOLOCK) ";

        public TabelasSpedHistoricoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one row, writes the new identity back into model.IdTabelaSpedHistorico and
        /// returns the same instance. Any id already set on the model is ignored, because the
        /// identity column is not in the column list.
        /// </summary>
        public TabelasSpedHistorico InserirRegistro(TabelasSpedHistorico model)
        {
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    // The INSERT and SET @id = SCOPE_IDENTITY() run as one batch, so the id
                    // returned is the one generated by this statement in this scope, not by a
                    // trigger or another session.
                    com.CommandText = "INSERT INTO tabelas_sped_historico(" +
							"tipo_sped_id " +
							",  codigo_natureza_receita " +
							",               nome_natureza_receita " +
							",   data_inicial " +
							",  data_final " +
							",  ncm " +
							",  ncm_excecao " +
							",  unidade " +
							", aliquota_pis_quantidade " +
							",  aliquota_pis_percentual " +
							", aliquota_cofins_quantidade " +
							",   aliquota_cofins_percentual " +
							", importada " +
						" ) " +
						"  VALUES           ( " +
						"@tipo_produto_sped_id " +
						",  @codigo_natureza_receita " +
						",               @nome_natureza_receita " +
						",   @data_inicial " +
						",  @data_final " +
						", @ncm " +
						",  @ncm_excecao " +
						",  @unidade " +
						",  @aliquota_pis_quantidade " +
						",  @aliquota_pis_percentual " +
						", @aliquota_cofins_quantidade " +
						",   @aliquota_cofins_percentual " +
							", @importada " +
						")  SET @id = SCOPE_IDENTITY()";

					
					// The placeholder name differs from the column tipo_sped_id; only its match
					// with the name in the VALUES list matters.
					com.Parameters.Add("@tipo_produto_sped_id", SqlDbType.Int).Value = model.IdTipoSped;
					com.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = model.CodigoNaturezaReceita;
					com.Parameters.Add("@nome_natureza_receita", SqlDbType.NVarChar).Value = model.NomeNaturezaReceita;
					// An empty nullable date is sent as DBNull.Value so the column receives SQL
					// NULL.
					if (model.DataInicial.HasValue)
					{
						com.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.DataInicial;
					}
					else
					{
						com.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;
					}
					if (model.DataFinal.HasValue)
					{
						com.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.DataFinal;
					}
					else
					{
						com.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;
					}
					com.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.NCM;
					com.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).Value = model.NcmExcecao;
					com.Parameters.Add("@unidade", SqlDbType.NVarChar).Value = model.Unidade;
					com.Parameters.Add("@aliquota_pis_quantidade", SqlDbType.Decimal).Value = model.AliquotaPisQuantidade;
					com.Parameters.Add("@aliquota_pis_percentual", SqlDbType.Decimal).Value = model.AliquotaPisPercentual;
					com.Parameters.Add("@aliquota_cofins_quantidade", SqlDbType.Decimal).Value = model.AliquotaCofinsQuantidade;
					com.Parameters.Add("@aliquota_cofins_percentual", SqlDbType.Decimal).Value = model.AliquotaCofinsPercentual;
					com.Parameters.Add("@importada", SqlDbType.NVarChar).Value = model.Importada;
					// AddWithValue with 0 types this output parameter as Int; its value is only
					// meaningful after ExecuteNonQuery returns.
					com.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    com.ExecuteNonQuery();

                    // Reads back the identity that the SET at the end of the batch stored in the
                    // output parameter.
                    model.IdTabelaSpedHistorico = Convert.ToInt32(com.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every data column of the row whose id is model.IdTabelaSpedHistorico. The
        /// affected row count is not checked, so an id with no matching row passes silently and
        /// changes nothing.
        /// </summary>
        public void AtualizarRegistro(TabelasSpedHistorico model)
        {
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = " UPDATE tabelas_sped_historico " +
						"     SET   "+
						"tipo_sped_id = @tipo_sped_id " +
						",  codigo_natureza_receita = @codigo_natureza_receita " +
						",  nome_natureza_receita = @nome_natureza_receita " +
						",  data_inicial = @data_inicial" +
						",  data_final = @data_final" +
						",  ncm  = @ncm" +
						",  ncm_excecao = @ncm_excecao" +
						",  unidade = @unidade " +
						",  aliquota_pis_quantidade = @aliquota_pis_quantidade " +
						",  aliquota_pis_percentual = @aliquota_pis_percentual " +
						",  aliquota_cofins_quantidade = @aliquota_cofins_quantidade " +
						",  aliquota_cofins_percentual = @aliquota_cofins_percentual " +
						",  importada = @importada " +
						"  WHERE tabelas_sped_historico_id = @tabelas_sped_historico_id";

					
					com.Parameters.Add("@tipo_sped_id", SqlDbType.Int).Value = model.IdTipoSped;
					com.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = model.CodigoNaturezaReceita;
					com.Parameters.Add("@nome_natureza_receita", SqlDbType.NVarChar).Value = model.NomeNaturezaReceita;
					// Same NULL mapping for empty dates as in InserirRegistro.
					if (model.DataInicial.HasValue)
					{
						com.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = model.DataInicial;
					}
					else
					{
						com.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DBNull.Value;
					}
					if (model.DataFinal.HasValue)
					{
						com.Parameters.Add("@data_final", SqlDbType.DateTime).Value = model.DataFinal;
					}
					else
					{
						com.Parameters.Add("@data_final", SqlDbType.DateTime).Value = DBNull.Value;
					}
					com.Parameters.Add("@ncm", SqlDbType.NVarChar).Value = model.NCM;
					com.Parameters.Add("@ncm_excecao", SqlDbType.NVarChar).Value = model.NcmExcecao;
					com.Parameters.Add("@unidade", SqlDbType.NVarChar).Value = model.Unidade;
					com.Parameters.Add("@aliquota_pis_quantidade", SqlDbType.Decimal).Value = model.AliquotaPisQuantidade;
					com.Parameters.Add("@aliquota_pis_percentual", SqlDbType.Decimal).Value = model.AliquotaPisPercentual;
					com.Parameters.Add("@aliquota_cofins_quantidade", SqlDbType.Decimal).Value = model.AliquotaCofinsQuantidade;
					com.Parameters.Add("@aliquota_cofins_percentual", SqlDbType.Decimal).Value = model.AliquotaCofinsPercentual;
					com.Parameters.Add("@importada", SqlDbType.NVarChar).Value = model.Importada;
					com.Parameters.Add("@tabelas_sped_historico_id", SqlDbType.Int).Value = model.IdTabelaSpedHistorico;
                    com.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so wrapping an instance in a using block
        /// raises when the block ends; the connection is not released here.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deletes by model.IdTabelaSpedHistorico only. Returns true when at least one row was
        /// removed and false when no row had that id.
        /// </summary>
        public bool ExcluirRegistro(TabelasSpedHistorico model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = "DELETE FROM tabelas_sped_historico " +
                                      " WHERE tabelas_sped_historico_id=@Id";
                    com.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdTabelaSpedHistorico;
                    if (com.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return ret;
        }

        public List<TabelasSpedHistorico> ListaTodosRegistros(TabelasSpedHistorico model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Looks up one row by the primary key in Keys[0], ignoring any further keys. An empty
        /// array throws IndexOutOfRangeException before any query runs, and an unmatched id returns
        /// null.
        /// </summary>
        public TabelasSpedHistorico LocalizarRegistro(params object[] Keys)
        {
            TabelasSpedHistorico retorno = null;
            try
            {
                using (SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = CommandType.Text;
                    com.CommandText = sSqlPadrao + " WHERE tabelas_sped_historico_id=@Id";
                    com.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader Rs = com.ExecuteReader())
                    {
                        // HasRows is checked first so an unmatched id yields null rather than an
                        // empty object; Read then moves to the matching row.
                        if (Rs.HasRows)
                        {
                            retorno = new TabelasSpedHistorico();
                            Rs.Read();
                            retorno.IdTabelaSpedHistorico = Rs.GetInt32(0);
							retorno.IdTipoSped = Rs.GetInt32(1);
							retorno.CodigoNaturezaReceita = Rs.GetString(2);
							retorno.NomeNaturezaReceita = Rs.GetString(3);
							// Only the two dates are checked for NULL. Every other column is read
							// directly, so a NULL in any of them makes its Get call throw.
							retorno.DataInicial = (Rs.IsDBNull(4) ? null : (Nullable<DateTime>)Rs.GetDateTime(4));
							retorno.DataFinal = (Rs.IsDBNull(5) ? null : (Nullable<DateTime>)Rs.GetDateTime(5));
							retorno.NCM = Rs.GetString(6);
							retorno.NcmExcecao = Rs.GetString(7);
							retorno.Unidade = Rs.GetString(8);
							// Column types must fit these getters: GetInt32 for the quantity rates
							// at ordinals 9 and 11, and GetDecimal for the percentages at 10 and
							// 12.
							retorno.AliquotaPisQuantidade = Rs.GetInt32(9);
							retorno.AliquotaPisPercentual = Rs.GetDecimal(10);
							retorno.AliquotaCofinsQuantidade = Rs.GetInt32(11);
							retorno.AliquotaCofinsPercentual = Rs.GetDecimal(12);
							retorno.Importada = Rs.GetString(13);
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
        /// Finds a row by start date, revenue nature code and SPED type id. Returns a model holding
        /// only that row's id, or null when nothing matches.
        /// </summary>
        public TabelasSpedHistorico localizaSpedHistorico(DateTime? DataInicial, DateTime? DataFinal, string CodReceitaNatureza, int IdTipoSped)
        {
            TabelasSpedHistorico retorno = null;
            try {

                using (SqlCommand com = _connection.CreateCommand()) {
                    com.CommandType = CommandType.Text;
                    // data_inicial is matched by equality, so the stored value must equal
                    // DataInicial exactly, including the time of day.
                    com.CommandText = "select tabelas_sped_historico_id from tabelas_sped_historico " +
                                      "  where data_inicial = @data_inicial " +
                                      "  and codigo_natureza_receita = @codigo_natureza_receita "+
                                      "AND tipo_sped_id = @tipo_sped_id ";



                    com.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = DataInicial;
                    com.Parameters.Add("@codigo_natureza_receita", SqlDbType.NVarChar).Value = CodReceitaNatureza;
                    com.Parameters.Add("@tipo_sped_id", SqlDbType.Int).Value = IdTipoSped;
                    
                    using (SqlDataReader Rs = com.ExecuteReader())
                    {
                        // If several rows match, only the first one the server returns is used,
                        // and no ORDER BY fixes which one that is.
                        if (Rs.HasRows) {
                            
                            retorno = new TabelasSpedHistorico();
                            
                            Rs.Read();
                            // Only the id is filled; every other property of the returned model
                            // keeps its default value.
                            retorno.IdTabelaSpedHistorico = Rs.GetInt32(0);
                        }
                    }
                }
            } catch (Exception ex) {

                throw ex;
            }
            return retorno;
        }

		 /// <summary>
		 /// Runs the caller's complete SQL text as given on the shared connection and returns every
		 /// row in a new DataTable.
		 /// </summary>
		 public DataTable getDataTable(string sqlConsulta)
        {
             using (SqlCommand com = _connection.CreateCommand()) {
                com.CommandType = CommandType.Text;
                com.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(com);
                    DataTable dt = new DataTable();
                    // Fill reads the whole result into the DataTable before returning, so a large
                    // result is held in memory all at once.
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
		 /// Because of yield return, the command only runs when enumeration starts. The reader and
		 /// command stay open until the caller finishes or disposes the enumerator, and the
		 /// connection stays busy with them until then.
		 /// </summary>
		 public IEnumerable<TabelasSpedHistorico> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty cWHERE runs the bare SELECT. Any other text is appended verbatim after
                // "(NOLOCK) ", so it must carry its own WHERE keyword: "WHERE tipo_sped_id = 1"
                // gives "... (NOLOCK) WHERE tipo_sped_id = 1". A null cWHERE takes the else branch
                // and concatenates as an empty string.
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
                        // Only the first four columns are mapped. Dates, NCM fields, rates and
                        // importada keep their defaults even though the SELECT returns them.
                        yield return new TabelasSpedHistorico()
                        {
IdTabelaSpedHistorico = reader.GetInt32(0)
,  IdTipoSped = reader.GetInt32(1)
,  CodigoNaturezaReceita = reader.GetString(2)
,  NomeNaturezaReceita = reader.GetString(3)
                        };
                    }
                }
            }
        }
    }
}
