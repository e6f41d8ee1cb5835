/*
 * Reads and writes rows of produto_tributacao_icms_estado, each pairing a produto_tributacao_id
 * and a uf with an aliq_icms_entrada decimal. All access goes through the SqlConnection handed to
 * the constructor. Every method builds a fresh text command on that shared connection and never
 * opens or closes it, so the caller must keep it open. Inserts copy the generated key back into
 * the model. Lookups and the enumerator map the four columns of sSqlPadrao by position into new
 * models.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using POJOS;
using System.Data;


namespace DAO
{
    public class ProdutoTributacaoIcmsEstadoDAO
    {
        private System.Data.SqlClient.SqlConnection _connection;
        private string sSqlPadrao = "SELECT      produto_tributacao_icms_estado_id,   produto_tributacao_id,   uf,   aliq_icms_entrada  FROM produto_tributacao_icms_estado (NOLOCK)";

        public ProdutoTributacaoIcmsEstadoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public ProdutoTributacaoIcmsEstado InserirRegistro(ProdutoTributacaoIcmsEstado model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // SCOPE_IDENTITY runs in the same batch as the INSERT, so it returns the
                    // identity generated by this insert rather than one from a trigger or another
                    // session.
                    command.CommandText = "INSERT INTO produto_tributacao_icms_estado    " +
                                              "(produto_tributacao_id,   uf,   aliq_icms_entrada ) " +
                                          "VALUES  " +
                                              "(@produto_tributacao_id,   @uf,   @aliq_icms_entrada ) " +
                                            "SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@produto_tributacao_id", System.Data.SqlDbType.Int).Value = model.produto_tributacao_id;
                    command.Parameters.Add("@uf", System.Data.SqlDbType.NVarChar).Value = model.uf;
                    command.Parameters.Add("@aliq_icms_entrada", System.Data.SqlDbType.Decimal).Value = model.aliq_icms_entrada;
                    // Output-only parameter whose value exists only after ExecuteNonQuery returns,
                    // which is why it is read afterwards and converted into the model's key.
                    command.Parameters.Add("@id", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;


                    command.ExecuteNonQuery();
                    model.produto_tributacao_icms_estado_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Passes the method name and the error text to MsgErroException.GeraMsgException,
                // then rethrows so callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoIcmsEstadoDAO.InserirRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }


        public void AtualizarRegistro(ProdutoTributacaoIcmsEstado model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Rows are matched on uf alone, so every row with that uf receives the new
                    // aliq_icms_entrada whatever its produto_tributacao_id or
                    // produto_tributacao_icms_estado_id.
                    command.CommandText = " UPDATE produto_tributacao_icms_estado  " +
                                              "    SET aliq_icms_entrada = @aliq_icms_entrada" +
                                            "    WHERE uf = @uf";
                    command.Parameters.Add("@uf", System.Data.SqlDbType.NVarChar).Value = model.uf;
                    command.Parameters.Add("@aliq_icms_entrada", System.Data.SqlDbType.Decimal).Value = model.aliq_icms_entrada;

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ProdutoTributacaoIcmsEstadoDAO.AtualizarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }
        }

        public bool ExcluirRegistro(ProdutoTributacaoIcmsEstado model)
        {
            bool retorno = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM produto_tributacao_icms_estado  WHERE produto_tributacao_icms_estado_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.produto_tributacao_icms_estado_id;
                    // ExecuteNonQuery returns the affected row count; zero rows, such as for an id
                    // already deleted, yields false rather than an exception.
                    int i = command.ExecuteNonQuery();
                    if (i > 0)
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

        public ProdutoTributacaoIcmsEstado LocalizarRegistro(params object[] Keys)
        {
            ProdutoTributacaoIcmsEstado retorno = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Filters on produto_tributacao_id, not on the row key, taking the value from
                    // Keys[0]; an empty Keys array throws IndexOutOfRangeException before any
                    // query runs.
                    command.CommandText = sSqlPadrao+ " WHERE produto_tributacao_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    
                    using (var reader = command.ExecuteReader())
                    {
                        // When several states exist for the same produto_tributacao_id, only the
                        // first row the server returns is mapped; with no rows the method returns
                        // null.
                        if (reader.HasRows)
                        {
                            retorno = new ProdutoTributacaoIcmsEstado();
                            reader.Read();
                            retorno.produto_tributacao_icms_estado_id = reader.GetInt32(0);
                            retorno.produto_tributacao_id = reader.GetInt32(1);
                            retorno.uf = reader.GetString(2);
                            retorno.aliq_icms_entrada = reader.GetDecimal(3);
                            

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
        /// As an iterator method, nothing executes until enumeration starts, and the command and
        /// reader stay open on the shared connection until enumeration finishes or the enumerator
        /// is disposed. cWHERE is appended right after sSqlPadrao, so it must start with a space
        /// and its own clause keyword; an empty string returns every row.
        /// </summary>
        public IEnumerable<ProdutoTributacaoIcmsEstado> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoTributacaoIcmsEstado()
                        {
                            produto_tributacao_icms_estado_id = reader.GetInt32(0),
                            produto_tributacao_id = reader.GetInt32(1),
                            uf = reader.GetString(2),
                            aliq_icms_entrada = reader.GetDecimal(3)
                        };
                    }
                }
            }
        }
    }
}
