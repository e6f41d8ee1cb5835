/*
 * Keeps centro_custo rows, identified by centro_custo_id and coded by cod_conta with a parent code
 * in codpai_conta, in step with CentroCusto objects over a caller-supplied, open SqlConnection.
 * Insert, update, delete, lookup and listing follow the same pattern as the other DAOs here. Two
 * more methods, getDataTable and geraCodigoPlanoConta, run SQL text supplied by the caller.
 * ExcluirNo uses a prefix match on cod_conta to check whether other codes start with a given one.
 * Reads map the first six columns of sSqlPadrao by position.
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
    public partial class CentroCustoDAO : IDao<CentroCusto>
    {
        /// <summary>
        /// Every command this class creates uses this connection; the class never disposes it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The readers use these ordinals: 0 centro_custo_id, 1 cod_conta, 2 nome_centro_custo, 3
        /// tipo_despesa, 4 anual, 5 codpai_conta. The dates and user ids at 6 to 9 are selected but
        /// never read. Unlike the other selects here this one has no NOLOCK hint, so it follows the
        /// session's isolation level.
        /// </summary>
        string sSqlPadrao = "SELECT centro_custo_id, cod_conta, nome_centro_custo, tipo_despesa, anual,"+
       "codpai_conta,   data_cadastro,                   data_ultima_alteracao,  usuario_cadastro_id, usuario_alteracao_id" +
       "   FROM centro_custo ";

        public CentroCustoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Sends the code, name, expense type, parent code, anual and creating user, all as
        /// NVarChar except the user id. It then writes the SCOPE_IDENTITY value into
        /// model.centro_custo_id and returns the same model.
        /// </summary>
        public CentroCusto InserirRegistro(CentroCusto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"INSERT INTO centro_custo(" +
                               " cod_conta, " +
                               "nome_centro_custo, tipo_despesa, " +
                                "codpai_conta, anual ," +
                               "usuario_cadastro_id)" +
                               "VALUES(@CodConta, "+
                                       "@nome_centro_custo, @tipo_despesa, "+
                               "@CodpaiConta,@anual,@UsuarioCadastroId) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = model.cod_conta;
                    cmd.Parameters.Add("@nome_centro_custo", SqlDbType.NVarChar).Value = model.nome_centro_custo;

                    cmd.Parameters.Add("@tipo_despesa", SqlDbType.NVarChar).Value = model.tipo_despesa;
                    cmd.Parameters.Add("@CodpaiConta", SqlDbType.NVarChar).Value = model.codpai_conta;
                    cmd.Parameters.Add("@anual", SqlDbType.NVarChar).Value = model.anual;

                    cmd.Parameters.Add("@UsuarioCadastroId", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.centro_custo_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CentroCustoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw;

            }
            return model;

        }

        /// <summary>
        /// Rewrites every editable column, including the parent code, for the row with
        /// model.centro_custo_id; the change date comes from the model. An id with no row updates
        /// nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(CentroCusto model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE centro_custo" +
                                      "    SET cod_conta = @CodConta, "+
                                      "nome_centro_custo = @nome_centro_custo, "+
                                      "  tipo_despesa=@tipo_despesa, "+
                                      "   codpai_conta=@CodpaiConta, "+
                    	"anual=@anual, "+
                                      "         data_ultima_alteracao=@data_ultima_alteracao,"+
                    	                "          usuario_alteracao_id=@usuario_alteracao_id " +
                                      " WHERE centro_custo_id = @centro_custo_id";
                    cmd.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = model.cod_conta;
                    cmd.Parameters.Add("@nome_centro_custo", SqlDbType.NVarChar).Value = model.nome_centro_custo;
                    cmd.Parameters.Add("@tipo_despesa", SqlDbType.NVarChar).Value = model.tipo_despesa;
                    cmd.Parameters.Add("@CodpaiConta", SqlDbType.NVarChar).Value = model.codpai_conta;
                    cmd.Parameters.Add("@anual", SqlDbType.NVarChar).Value = model.anual;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@centro_custo_id", SqlDbType.Int).Value = model.centro_custo_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CentroCustoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw;

            }

        }

        /// <summary>
        /// Returns true when the DELETE removed a row and false otherwise. Rows whose codes extend
        /// this one's are not touched; ExcluirNo reports whether any exist.
        /// </summary>
        public bool ExcluirRegistro(CentroCusto model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM centro_custo" +
                                       " WHERE centro_custo_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.centro_custo_id;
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
        /// Keys[0] is the id, and the method returns null when no row matches. All six fields are
        /// read with GetString, so a NULL in cod_conta, name, tipo_despesa, anual or codpai_conta
        /// throws instead of defaulting.
        /// </summary>
        public CentroCusto LocalizarRegistro(params object[] Keys)
        {
            CentroCusto model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao+"   WHERE centro_custo_id = @Id";
                        

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new CentroCusto();
                            reader.Read();

                            model.centro_custo_id = reader.GetInt32(0);
                            model.cod_conta = reader.GetString(1);
                            model.nome_centro_custo = reader.GetString(2);
                            model.tipo_despesa = reader.GetString(3);
                            model.anual = reader.GetString(4);
                            model.codpai_conta = reader.GetString(5);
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
        /// Runs arbitrary caller SQL into a new DataTable. Fill opens a closed connection and
        /// closes it afterwards, so this works whether or not the connection is already open.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {

                    SqlDataAdapter dados = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    dados.Fill(dt);
                    return dt;
                }
                catch (SqlException ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This is an iterator over sSqlPadrao plus cWHERE. SQL runs only on first enumeration, and
        /// the connection must stay open until enumeration finishes. cWHERE needs its own leading
        /// space and WHERE, and a null cWHERE behaves like "".
        /// </summary>
        public IEnumerable<CentroCusto> TodosRegistros(string cWHERE)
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
                        // The trailing comma is allowed in an object initializer; the dates and
                        // user ids stay unset.
                        yield return new CentroCusto
                        {
                            centro_custo_id = reader.GetInt32(0),
                            cod_conta = reader.GetString(1),
                            nome_centro_custo = reader.GetString(2),
                            tipo_despesa = reader.GetString(3),
                            anual = reader.GetString(4),
                            codpai_conta = reader.GetString(5),
                        };


                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a code has no other codes under it by counting the rows whose cod_conta
        /// starts with sCodConta, returning false when the count is above 1. Example: with codes 12
        /// and 1201 stored, "12" matches both, giving a count of 2 and false, while "1201" matches
        /// one, giving 1 and true. A code with no row at all also gives true.
        /// </summary>
        public Boolean ExcluirNo(string sCodConta)
        {
            // The parameter is joined to '%' inside SQL, so %, _ and [ in sCodConta act as LIKE
            // wildcards. A null code becomes "", which matches every row.
            string sSql = "SELECT  count(centro_custo_id) as qtde "+
              " FROM centro_custo "+
              " where  cod_conta like @CodConta + '%'";

            Boolean bRetorno = true;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSql;
                    cmd.Parameters.Add("@CodConta", SqlDbType.NVarChar).Value = sCodConta ?? "";
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // COUNT returns exactly one row, so this loop runs once.
                        while (reader.Read())
                        {
                            if (reader.GetInt32(0) > 1) 
                            {
                                bRetorno = false;
                            }
                            
                        }
                    }
                }
                return bRetorno;
            }
            catch (Exception ex)
            {
                bRetorno = false;
                throw ex;
            }
        }

        /// <summary>
        /// Runs the caller's query and returns column 0 of its last row as an int, or 0 when the
        /// query returns no rows. GetInt32 needs a non-NULL int column: a NULL result, such as MAX
        /// over an empty table, or a bigint or decimal result throws instead of returning 0.
        /// </summary>
        public int geraCodigoPlanoConta(string sSql)
        { int iReturn = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSql;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row overwrites iReturn, so only the last row's value is
                            // returned.
                            iReturn = reader.GetInt32(0);
                            
                        }
                    }
                }
                return iReturn;
            }
            catch (Exception ex)
            {
                iReturn = 0;
                throw ex;
            }
        }
    }
}
