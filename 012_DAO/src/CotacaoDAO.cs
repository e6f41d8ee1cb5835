/*
 * Inserts, deletes and looks up rows of the cotacao table through a caller-owned SqlConnection,
 * mapping them to Cotacao objects. Only the insert can take part in a caller's transaction. The
 * lookup reads the key, user id and creation date through the shared SELECT, which does not
 * include empresa_id, so that field is not filled on read.
 */
using System;
using POJOS;
using System.Windows.Forms;

using System.Data.SqlClient;

namespace DAO
{
    public class CotacaoDAO : IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// NOLOCK reads without shared locks; the column order 0 to 2 is what LocalizarRegistro
        /// indexes by.
        /// </summary>
        private string sSqlPadrao = "SELECT cotacao_id, usuario_cadastro_id, data_cadastro      FROM cotacao (NOLOCK)";

        public CotacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        //INSERE OBJETO
        public Cotacao InserirRegistro(Cotacao model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    // Only the user and empresa ids are sent; the key comes back through @id,
                    // taken from SCOPE_IDENTITY in the same batch so it belongs to this INSERT.
                    SqlComando.CommandText = "INSERT INTO cotacao(usuario_cadastro_id, empresa_id)  VALUES(  @usuario_cadastro_id, @empresa_id  ) SET @id = SCOPE_IDENTITY()";

                    SqlComando.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;

                    SqlComando.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;

                    SqlComando.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    if (tran != null)
                    {
                        SqlComando.Transaction = tran;
                    }
                    SqlComando.ExecuteNonQuery();

                    // The new key is stored on the passed model, which is then returned.
                    model.cotacao_id = Convert.ToInt32(SqlComando.Parameters["@id"].Value);


                }
            }
            catch (Exception ex)
            {
                // The message is shown and the exception rethrown so the caller can still roll
                // back the transaction.
                MsgErroException.GeraMsgException("Metodo : ANPDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        //ATUALIZA OBJETO
        public void AtualizarRegistro(Cotacao model)
        {

        }

        public void Dispose()
        {
        }

        //EXCLUI OBJETO
        public bool ExcluirRegistro(Cotacao model)
        {
            bool bRetorno = false;
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    SqlComando.CommandText = "DELETE FROM cotacao WHERE cotacao_id=@Id";
                    SqlComando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.cotacao_id;

                    // Returns true only when a row with this cotacao_id was deleted.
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
        public Cotacao LocalizarRegistro(params object[] Keys)
        {
            Cotacao model = null;
            try
            {
                using (SqlCommand SqlComando = _connection.CreateCommand())
                {
                    SqlComando.CommandType = System.Data.CommandType.Text;
                    SqlComando.CommandText = sSqlPadrao + " WHERE cotacao_id=@Id";
                    // Only Keys[0] is used, sent as an int; an empty array throws before any query
                    // runs.
                    SqlComando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader SqlLendo = SqlComando.ExecuteReader())
                    {
                        // No matching row leaves the result null; when a row exists, a NULL user
                        // id or date falls back to 0 or null.
                        if (SqlLendo.HasRows)
                        {
                            model = new Cotacao();
                            SqlLendo.Read();
                            model.cotacao_id = SqlLendo.GetInt32(0);
                            model.usuario_cadastro_id = (SqlLendo.IsDBNull(1) ? 0 : SqlLendo.GetInt32(1));
                            model.data_cadastro = (SqlLendo.IsDBNull(2) ? (DateTime?)null : SqlLendo.GetDateTime(2));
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
    }
}
