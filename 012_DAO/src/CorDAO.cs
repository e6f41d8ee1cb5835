using System;
using POJOS;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Data.SqlClient;

namespace DAO
{
    public class CorDAO
    {
        /// <summary>
        /// Stored as given; this class never opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column order fixes the ordinals read by both readers (0 for cor_id up to 6 for
        /// usuario_alteracao_id). The text ends right after the table name, so anything appended
        /// must begin with a space. Unlike the other SELECTs here, it carries no NOLOCK hint.
        /// </summary>
        private string sSqlPadrao = "SELECT cor_id, nome_cor, ref_cor, data_cadastro,      data_ultima_alteracao,  usuario_cadastro_id, usuario_alteracao_id  FROM cor";

        public CorDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        //INSERE OBJETO
        public Cor InserirRegistro(Cor model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    // INSERT and SET share one batch so SCOPE_IDENTITY yields the cor_id created
                    // by this statement.
                    SqlComando.CommandText = "INSERT INTO cor(nome_cor, ref_cor , usuario_cadastro_id )  VALUES(  @nome_cor, @ref_cor , @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";

                    SqlComando.Parameters.Add("@nome_cor", System.Data.SqlDbType.NVarChar).Value = model.nome_cor;
                    SqlComando.Parameters.Add("@ref_cor", System.Data.SqlDbType.NVarChar).Value = model.ref_cor;

                    SqlComando.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // Output parameter for the new key; the 0 only sets its type as int.
                    SqlComando.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // A null transaction runs the insert on its own; a pending transaction on the
                    // connection has to be passed in.
                    if (Tran != null)
                    {
                        SqlComando.Transaction = Tran;
                    }
                    SqlComando.ExecuteNonQuery();

                    // The new key is written into the same model that is returned.
                    model.cor_id = Convert.ToInt32(SqlComando.Parameters["@id"].Value);


                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CorDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        //ATUALIZA OBJETO
        public void AtualizarRegistro(Cor model)
        {
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    // Overwrites name, reference and the alteration audit fields for the given
                    // cor_id; no transaction can be passed, and an id that matches no row changes
                    // nothing without error.
                    SqlComando.CommandText = " UPDATE cor " +
                                    "     SET nome_cor = @nome_cor, " +
                                    "         ref_cor = @ref_cor , " +
                                    "         data_ultima_alteracao=@data_ultima_alteracao, " +
                                    "         usuario_alteracao_id=@usuario_alteracao_id  " +
                                    "  WHERE cor_id = @cor_id";

                    SqlComando.Parameters.Add("@nome_cor", System.Data.SqlDbType.NVarChar).Value = model.nome_cor;
                    SqlComando.Parameters.Add("@ref_cor", System.Data.SqlDbType.NVarChar).Value = model.ref_cor;
                    SqlComando.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    SqlComando.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    SqlComando.Parameters.Add("@cor_id", System.Data.SqlDbType.Int).Value = model.cor_id;

                    SqlComando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CorDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        //EXCLUI OBJETO
        public bool ExcluirRegistro(Cor model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    SqlComando.CommandText = "DELETE FROM cor  WHERE cor_id=@Id";
                    SqlComando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.cor_id;

                    // True only when a row with this cor_id existed and was deleted.
                    if (SqlComando.ExecuteNonQuery() > 0)
                    {
                        bRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRetorno;
        }

        //LOCALIZA OBJETO
        public Cor LocalizarRegistro(params object[] Keys)
        {
            Cor model = null;
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    SqlComando.CommandText = sSqlPadrao + " WHERE cor_id=@Id";
                    // Only Keys[0] is used, sent as an int; an empty array throws before the query
                    // runs.
                    SqlComando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader SqlLendo = SqlComando.ExecuteReader())
                    {
                        // Returns null when no row matches; only the first row is read.
                        if (SqlLendo.HasRows)
                        {
                            model = new Cor();
                            SqlLendo.Read();
                            model.cor_id = SqlLendo.GetInt32(0);
                            // These two columns are read without a null check, so a NULL name or
                            // reference makes GetString throw; the audit fields are not filled by
                            // this method.
                            model.nome_cor = SqlLendo.GetString(1);
                            model.ref_cor = SqlLendo.GetString(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand SqlComando = _connection.CreateCommand())
            {
                SqlComando.CommandType = System.Data.CommandType.Text;
                SqlComando.CommandText = sqlConsulta;

                try
                {
                    // Executes sqlConsulta verbatim; Fill opens a closed connection and closes it
                    // again, but leaves an open one open.
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(SqlComando);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        //CONSULTA OBJETO
        /// <summary>
        /// TODOS REGISTROS
        /// </summary>
        public IEnumerable<Cor> TodosRegistros(string cWHERE)
        {
            // Deferred: the query runs only when enumeration starts, and the reader keeps the
            // connection busy until enumeration ends or the enumerator is disposed.
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // The condition is concatenated raw: passing " WHERE nome_cor = 'Azul'" gives "...
                // FROM cor WHERE nome_cor = 'Azul'", and without the leading space the table name
                // and keyword run together. An empty string lists every row.
                if (cWHERE == "") { command.CommandText = sSqlPadrao; } else { command.CommandText = sSqlPadrao + cWHERE; }

                using (SqlDataReader SqlLendo = command.ExecuteReader())
                {
                    while (SqlLendo.Read())
                    {
                        Cor model = new Cor()
                        {
                            cor_id = SqlLendo.GetInt32(0),
                            nome_cor = SqlLendo.GetString(1),
                            ref_cor = SqlLendo.GetString(2),
                            data_cadastro = (SqlLendo.IsDBNull(3) ? (DateTime?)null : SqlLendo.GetDateTime(3)),
                            data_ultima_alteracao = (SqlLendo.IsDBNull(4) ? (DateTime?)null : SqlLendo.GetDateTime(4)),
                            usuario_cadastro_id = (SqlLendo.IsDBNull(5) ? 0 : SqlLendo.GetInt32(5)),
                            usuario_alteracao_id = (SqlLendo.IsDBNull(6) ? 0 : SqlLendo.GetInt32(6))
                        };
                        yield return model;
                    }
                }
            }
        }

    }
}
