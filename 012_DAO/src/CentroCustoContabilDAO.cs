/*
 * Reads and writes centro_custo_contabil rows as CentroCustoContabil objects over a SqlConnection
 * that the caller supplies already open. Inserts write the new identity back into the model, and
 * updates and deletes go by centro_custo_contabil_id. The lookup and listing methods share the
 * select text in sSqlPadrao and map its columns by position. When an insert or update fails, a
 * message naming the method and the exception text goes to MsgErroException.GeraMsgException
 * before the exception is rethrown; delete and lookup failures are rethrown without it.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace DAO
{
    public partial class CentroCustoContabilDAO : IDao<CentroCustoContabil>
    {
        private SqlConnection _connection;

        string sSqlPadrao = "SELECT centro_custo_contabil_id, cod_ccus, nome_centro_custo_contabil ,  data_cadastro, " +
        "        data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id" +
        "      FROM centro_custo_contabil (NOLOCK)";

        public CentroCustoContabilDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public CentroCustoContabil InserirRegistro(CentroCustoContabil model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"INSERT INTO centro_custo_contabil" +
                                        "(cod_ccus, nome_centro_custo_contabil, " +
                                        " usuario_cadastro_id " +
                                        " )  VALUES(@cod_ccus,  "+
                                        " @nome_centro_custo_contabil , " +
                                    "  @usuario_cadastro_id ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@cod_ccus", SqlDbType.NVarChar).Value = model.cod_ccus;
                    cmd.Parameters.Add("@nome_centro_custo_contabil", SqlDbType.NVarChar).Value = model.nome_centro_custo_contabil;
                   cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.centro_custo_contabil_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // The message is handed over first, and the bare throw then keeps the original
                // stack trace.
                MsgErroException.GeraMsgException("Metodo : CentroCustoContabilDAO.InserirRegistro\n Erro :" + ex.Message);
                throw;

            }
            return model;

        }

        /// <summary>
        /// Updates the code, name, change date and changing user for the row with the model's id.
        /// data_ultima_alteracao comes from the model, so the caller must set it. An id with no row
        /// updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(CentroCustoContabil model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE centro_custo_contabil" +
                                      "    SET cod_ccus = @cod_ccus, " +
                                      "  nome_centro_custo_contabil = @nome_centro_custo_contabil , "+
                                      "         data_ultima_alteracao=@data_ultima_alteracao,"+
                    	            "          usuario_alteracao_id=@usuario_alteracao_id " +
                                      "  WHERE centro_custo_contabil_id = @centro_custo_contabil_id";
                    cmd.Parameters.Add("@cod_ccus", SqlDbType.NVarChar).Value = model.cod_ccus;
                    cmd.Parameters.Add("@nome_centro_custo_contabil", SqlDbType.NVarChar).Value = model.nome_centro_custo_contabil;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@centro_custo_contabil_id", SqlDbType.Int).Value = model.centro_custo_contabil_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CentroCustoContabilDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw;

            }

        }

        /// <summary>
        /// Returns true when at least one row was deleted, and false when the id matched none.
        /// </summary>
        public bool ExcluirRegistro(CentroCustoContabil model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM centro_custo_contabil " +
                      " WHERE centro_custo_contabil_id=@centro_custo_contabil_id";

                    cmd.Parameters.Add("@centro_custo_contabil_id", SqlDbType.Int).Value = model.centro_custo_contabil_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;

            }
            return retorno;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Uses only Keys[0] as the id and returns null when no row matches. NULL dates become null
        /// DateTime? values and NULL user ids become 0, while a NULL cod_ccus or name makes
        /// GetString throw.
        /// </summary>
        public CentroCustoContabil LocalizarRegistro(params object[] Keys)
        {
            CentroCustoContabil model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao+" WHERE centro_custo_contabil_id=@centro_custo_contabil_id";

                    cmd.Parameters.Add("@centro_custo_contabil_id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CentroCustoContabil();
                            reader.Read();

                            model.centro_custo_contabil_id = reader.GetInt32(0);
                            model.cod_ccus = reader.GetString(1);
                            model.nome_centro_custo_contabil = reader.GetString(2);
                            model.data_cadastro = (reader.IsDBNull(3)) ? default(DateTime?) : reader.GetDateTime(3) ;
                            model.data_ultima_alteracao = (reader.IsDBNull(4)) ? default(DateTime?) : reader.GetDateTime(4);
                            model.usuario_cadastro_id = (!reader.IsDBNull(5)) ? reader.GetInt32(5) : 0;
                            model.usuario_alteracao_id = (!reader.IsDBNull(6)) ? reader.GetInt32(6) : 0;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;

            }
            return model;

        }


        /// <summary>
        /// This is an iterator: the query runs on first enumeration and the reader stays open until
        /// the loop ends. The connection must stay open for that whole time, and it cannot run
        /// another command meanwhile unless it allows multiple active result sets. A non-empty
        /// cWHERE is appended verbatim and needs its own leading space and WHERE, e.g. " WHERE
        /// cod_ccus = '10'"; a null cWHERE behaves like "".
        /// </summary>
        public IEnumerable<CentroCustoContabil> TodosRegistros(string cWHERE)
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
              

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same column mapping and NULL handling as LocalizarRegistro.
                        yield return new CentroCustoContabil
                        {
                            centro_custo_contabil_id = reader.GetInt32(0),
                            cod_ccus = reader.GetString(1),
                            nome_centro_custo_contabil = reader.GetString(2),
                            data_cadastro = (reader.IsDBNull(3)) ? default(DateTime?) : reader.GetDateTime(3),
                            data_ultima_alteracao = (reader.IsDBNull(4)) ? default(DateTime?) : reader.GetDateTime(4),
                            usuario_cadastro_id =( !reader.IsDBNull(5) ) ? reader.GetInt32(5) : 0,
                            usuario_alteracao_id = (!reader.IsDBNull(6)) ? reader.GetInt32(6) : 0
                        };


                    }
                }
            }
        }

    }
}
