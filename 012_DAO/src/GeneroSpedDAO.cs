using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using DB;

namespace DAO
{
    public class GeneroSpedDAO : IDao<GeneroSped>, IDisposable
    {
        private SqlConnection _connection;
       /// <summary>
       /// Unlike the other base queries, this one ends with the table name and no trailing space,
       /// so any appended clause must begin with a space. Column order fixes the reader indexes 0
       /// to 5.
       /// </summary>
       string sSqlPadrao = "   SELECT  cod_genero_sped, nome_genero_sped, data_cadastro," +
      "       data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id" +
       "     FROM genero_sped";

        public GeneroSpedDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts the code, name and creating user, then copies the SCOPE_IDENTITY value from the
        /// same batch into model.genero_sped_id. data_cadastro and the change columns are not
        /// written here.
        /// </summary>
        public GeneroSped InserirRegistro(GeneroSped model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "INSERT INTO genero_sped(cod_genero_sped , nome_genero_sped , usuario_cadastro_id )" +
                                            "  VALUES(  @cod_genero_sped, @nome_genero_sped , @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";
                    sqlCommand.Parameters.Add("@cod_genero_sped", SqlDbType.NVarChar).Value = model.cod_genero_sped;
                    sqlCommand.Parameters.Add("@nome_genero_sped", SqlDbType.NVarChar).Value = model.nome_genero_sped;
                    sqlCommand.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    sqlCommand.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    sqlCommand.ExecuteNonQuery();
                    model.genero_sped_id = Convert.ToInt32(sqlCommand.Parameters["@id"].Value);
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : GeneroSpedDAO.InsereRegistro\n Erro :" + erro.Message);
                throw erro;
            }
            return model;
        }

        /// <summary>
        /// Finds the row by cod_genero_sped and sets the code to that same value, so the code
        /// itself cannot change through this method. Only the name and the last-change date and
        /// user are rewritten.
        /// </summary>
        public void AtualizarRegistro(GeneroSped model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = " UPDATE genero_sped"+
                    "      SET cod_genero_sped = @cod_genero_sped,"+
                    "            nome_genero_sped=@nome_genero_sped,"+
                        "      data_ultima_alteracao=@DataUltimaAlteracao,"+
                         "     usuario_alteracao_id=@UsuarioAlteracaoId"+
                     "   WHERE cod_genero_sped = @cod_genero_sped";

                    sqlCommand.Parameters.Add("@cod_genero_sped", SqlDbType.NVarChar).Value = model.cod_genero_sped;
                    sqlCommand.Parameters.Add("@nome_genero_sped", SqlDbType.NVarChar).Value = model.nome_genero_sped;
                    sqlCommand.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    sqlCommand.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo : GeneroSpedDAO.AtualizarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by code and returns true when at least one row was removed, false when none
        /// matched.
        /// </summary>
        public bool ExcluirRegistro(GeneroSped model)
        {
            bool retorno = false;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "DELETE FROM genero_sped  WHERE cod_genero_sped=@Id";
                    sqlCommand.Parameters.Add("@Id", SqlDbType.Int).Value = model.cod_genero_sped;
                    if (sqlCommand.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Keys[0] is the code, bound as NVarChar, so an empty Keys array throws. Returns null when
        /// nothing matches; otherwise only the code and name of the first row are filled and the
        /// audit fields stay at their defaults.
        /// </summary>
        public GeneroSped LocalizarRegistro(params object[] Keys)
        {
            GeneroSped retorno = null;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = this.sSqlPadrao + " WHERE cod_genero_sped=@cod_genero_sped";

                    sqlCommand.Parameters.Add("@cod_genero_sped", SqlDbType.NVarChar).Value = Keys[0];

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.HasRows == true)
                        {
                            retorno = new GeneroSped();
                            reader.Read();//pega os registros do banco
                            retorno.cod_genero_sped = (string)reader.GetString(0);
                            retorno.nome_genero_sped = (string)reader.GetString(1);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Unlike LocalizarRegistro, maps all six columns and loops over every row, so if several
        /// rows share the code, the last one read is returned; returns null when none match. The
        /// two user ids are read without a NULL check, so a NULL there throws, while NULL dates
        /// become null.
        /// </summary>
        public POJOS.GeneroSped LocalizarRegistro1(string iCodigo)
        {
            POJOS.GeneroSped retorno = null;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = this.sSqlPadrao + " WHERE cod_genero_sped = @cod_genero_sped ";

                    sqlCommand.Parameters.Add("@cod_genero_sped", SqlDbType.NVarChar).Value = iCodigo;

                    using (SqlDataReader dr = sqlCommand.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            retorno = new POJOS.GeneroSped();
                            retorno.cod_genero_sped = dr.GetString(0);
                            retorno.nome_genero_sped = dr.GetString(1);
                            retorno.data_cadastro = dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2);
                            retorno.data_ultima_alteracao = dr.IsDBNull(3) ? (DateTime?)null : dr.GetDateTime(3);
                            retorno.usuario_cadastro_id = dr.GetInt32(4);
                            retorno.usuario_alteracao_id = dr.GetInt32(5);
                        }
                    }                    
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retorno;
        }


        /// <summary>
        /// Runs the given SQL text unchanged and loads all rows into a new DataTable through
        /// SqlDataAdapter.Fill.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = System.Data.CommandType.Text;
                sqlCommand.CommandText = sqlConsulta;

                try
                {
                    var dadosDados = new SqlDataAdapter(sqlCommand);
                    DataTable dt = new DataTable();
                    dadosDados.Fill(dt);
                    return dt;
                }
                catch (Exception erro)
                {
                    throw erro;
                }
            }
        }


        /// <summary>
        /// Yields every row lazily: the query runs on first enumeration and the reader holds the
        /// connection until enumeration ends. Code and name must be non-NULL, NULL dates become
        /// null, and NULL user ids become 0. cWHERE is appended verbatim, so it needs a leading
        /// space and its own WHERE keyword.
        /// </summary>
        public IEnumerable<POJOS.GeneroSped> TodosRegistros(string cWHERE)
        {
            using (var sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    sqlCommand.CommandText = this.sSqlPadrao;
                }
                else
                {
                    sqlCommand.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = sqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new POJOS.GeneroSped
                        {
                            cod_genero_sped = (string)reader.GetString(0),
                            nome_genero_sped = (string)reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            usuario_cadastro_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
                            usuario_alteracao_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5)
                    };
                    }
                }
            }
        }
    }
}
