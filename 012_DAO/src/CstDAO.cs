using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;


namespace DAO
{
    /// <summary>
    /// Unlike the other DAOs, the key is the text code cod_cst supplied by the caller; there is no
    /// identity column to read back.
    /// </summary>
    public class CstDAO : IDao<Cst>
    {
        private SqlConnection _connection;

        /// <summary>
        /// There is no space after (NOLOCK), so anything appended to it must begin with a space, as
        /// the WHERE in LocalizarRegistro does. Ordinals: 0 cod_cst, 1 nome_cst, 2 and 3 the dates,
        /// 4 and 5 the user ids.
        /// </summary>
        private string sSqlPadrao = "SELECT  cod_cst, nome_cst, data_cadastro,           data_ultima_alteracao, usuario_cadastro_id, usuario_alteracao_id      FROM cst (NOLOCK)";

        public CstDAO(SqlConnection connection)
        {
            _connection = connection;
        }



        /// <summary>
        /// Inserts the code, name and creating user; the model comes back unchanged because no
        /// generated value is read.
        /// </summary>
        public Cst InserirRegistro(Cst model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "INSERT INTO cst(cod_cst, nome_cst , usuario_cadastro_id )  VALUES(  @cod_cst, @nome_cst , @usuario_cadastro_id)";
                    cmd.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    cmd.Parameters.Add("@nome_cst", SqlDbType.NVarChar).Value = model.nome_cst;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : CstDAO.InsereRegistro\n Erro :" + error.Message);
                throw error;
            }

            return model;


        }

        /// <summary>
        /// Changes the name and audit fields of the row with this cod_cst; the code itself cannot
        /// be changed here because it is the WHERE key.
        /// </summary>
        public void AtualizarRegistro(Cst model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE cst      SET           nome_cst = @nome_cst ,          data_ultima_alteracao=@data_ultima_alteracao,          usuario_alteracao_id=@usuario_alteracao_id   WHERE cod_cst = @cod_cst";
                    cmd.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                    cmd.Parameters.Add("@nome_cst", SqlDbType.NVarChar).Value = model.nome_cst;
                    // The caller supplies the last-change timestamp through the model.
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;


                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception error)
            {
                MsgErroException.GeraMsgException("Metodo : CstDAO.AtualizarRegistro\n Erro :" + error.Message);
                throw error;
            }

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// true when a row with this cod_cst was deleted; false when no row had that code.
        /// </summary>
        public bool ExcluirRegistro(Cst model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cst WHERE cod_cst=@cod_cst";
                    cmd.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }

        public List<Cst> ListaTodosRegistros(Cst model)
        {
            // Buffers the whole unfiltered table into a List, so no reader remains open after the
            // return.
            return new List<Cst>(TodosRegistros(""));
        }


        /// <summary>
        /// Binds Keys[0] as NVarChar and returns the first matching Cst, or null when the code does
        /// not exist; an empty Keys array throws IndexOutOfRangeException, which is rethrown.
        /// </summary>
        public Cst LocalizarRegistro(params object[] Keys)
        {
            Cst retorno = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + " WHERE cod_cst=@cod_cst";

                    cmd.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = Keys[0];

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            retorno = new Cst();

                            reader.Read();

                            retorno.cod_cst = reader.GetString(0);
                            retorno.nome_cst = reader.GetString(1);
                            retorno.data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            retorno.data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            // A NULL user id is mapped to 0, and NULL dates are mapped to null;
                            // cod_cst and nome_cst must be non-null, or GetString throws.
                            retorno.usuario_cadastro_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0;
                            retorno.usuario_alteracao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;

                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }

            return retorno;
        }
        
        /// <summary>
        /// Executes sqlConsulta exactly as given and returns the whole result set;
        /// SqlDataAdapter.Fill reads every row before the method returns.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    DataTable dt = new DataTable();

                    da.Fill(dt);

                    return dt;

                }
                catch (Exception error)
                {

                    throw error;
                }


            }
        }
        /// <summary>
        /// Deferred like the other DAOs: the query runs on the first MoveNext and holds the
        /// connection until enumeration finishes. For example, cWHERE " WHERE cod_cst LIKE '0%'"
        /// needs its leading space because sSqlPadrao ends in (NOLOCK) with no space.
        /// </summary>
        public IEnumerable<Cst> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    cmd.CommandText = this.sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Cst newRegistro = new Cst()
                        {
                            cod_cst = reader.GetString(0),
                            nome_cst = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            usuario_cadastro_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                            usuario_alteracao_id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0,
                        };

                        // Rows are returned one at a time while the reader stays open.
                        yield return newRegistro;
                    }

                }
            }

        }

    }
}
