/*
 * Reads and writes rows of cotacao_fornecedor, which pair a cotacao_id with a fornecedor_id. Every
 * method creates its own SqlCommand on one connection supplied by the caller, binds typed
 * parameters and disposes the command afterwards, so the connection must already be open and stays
 * open. Only InserirRegistro can join a caller's transaction, and it writes the generated key back
 * into the model it returns. EnviarJSonFornecedor streams rows from a query the caller writes.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class CotacaoFornecedorDAO
    {
        /// <summary>
        /// Owned by the caller; nothing in this class opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// LocalizarRegistro reads columns by position, so this order (id, cotacao_id,
        /// fornecedor_id) must not change. NOLOCK reads without shared locks and can return
        /// uncommitted rows.
        /// </summary>
        private const string sSqlPadrao = "SELECT cotacao_fornecedor_id, cotacao_id, fornecedor_id " +
                                     "     FROM cotacao_fornecedor (NOLOCK)";
        public CotacaoFornecedorDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        public CotacaoFornecedor InserirRegistro(CotacaoFornecedor model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run in one batch so SCOPE_IDENTITY returns the key
                    // generated by this INSERT.
                    cmd.CommandText = "INSERT INTO cotacao_fornecedor(cotacao_id, fornecedor_id) " +
                                      " VALUES( @cotacao_id, @fornecedor_id ) " +
                                      "SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@cotacao_id", SqlDbType.Int).Value = model.cotacao_id;
                    cmd.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // SqlClient requires a command to carry the pending local transaction of its
                    // connection, so callers inside a transaction must pass it here.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // The key goes into the same model that is returned; a new row with identity
                    // 57 leaves model.cotacao_fornecedor_id = 57.
                    model.cotacao_fornecedor_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ANPDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }
        public void AtualizarRegistro(CotacaoFornecedor model)
        {
        }
        /// <summary>
        /// The fornecedor_id argument is compared with the cotacao_fornecedor_id column, so the
        /// value passed selects a link row by its own key. No transaction is attached.
        /// </summary>
        public void AtualizarCodigoAcesso(int fornecedor_id, string codigo_cesso)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE cotacao_fornecedor " +
                                      "     SET codigo_acesso = @codigo_acesso  " +
                                      "  WHERE cotacao_fornecedor_id = @fornecedor_id";
                    cmd.Parameters.Add("@codigo_acesso", SqlDbType.NVarChar).Value = codigo_cesso;
                    cmd.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = fornecedor_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ANPDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Returns true when at least one row was deleted, false when no row has the model's
        /// cotacao_fornecedor_id.
        /// </summary>
        public bool ExcluirRegistro(CotacaoFornecedor model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM cotacao_fornecedor " +
                                      "WHERE cotacao_fornecedor_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.cotacao_fornecedor_id;

                    if (cmd.ExecuteNonQuery() > 0)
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
        /// Keys[0] is bound as the cotacao_fornecedor_id, and an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when nothing matches; only the first matching row
        /// is read.
        /// </summary>
        public CotacaoFornecedor LocalizarRegistro(params object[] Keys)
        {
            CotacaoFornecedor cotacao_fornecedor = null;
            
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE cotacao_fornecedor_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            cotacao_fornecedor = new CotacaoFornecedor();

                            dr.Read();

                            cotacao_fornecedor.cotacao_fornecedor_id = dr.GetInt32(0);
                            cotacao_fornecedor.cotacao_id = dr.GetInt32(1);
                            cotacao_fornecedor.fornecedor_id = dr.GetInt32(2);
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return cotacao_fornecedor;
        }
        /// <summary>
        /// The caller's SQL must return string, int, string, int in that order. Because of yield
        /// return, the query runs only when enumeration starts, and the connection must stay open
        /// until it ends.
        /// </summary>
        public IEnumerable<CotacaoFornecedorJson> EnviarJSonFornecedor(string sql)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
               
                cmd.CommandText = sql;
                
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        CotacaoFornecedorJson model = new CotacaoFornecedorJson(); 
                        model.cnpj_fornecedor       = dr.GetString(0);
                        // Column 1 is read as an int and turned into text, so 4821 becomes "4821".
                        // A NULL in any column read here makes the typed getter throw.
                        model.senha                 = dr.GetInt32(1).ToString();
                        model.razao_social          = dr.GetString(2);
                        model.cotacao_id            = dr.GetInt32(3);

                        yield return model;
                    }
                }
            }
        }
    }
}
