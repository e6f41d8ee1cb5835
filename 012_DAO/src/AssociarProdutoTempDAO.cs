/*
 * Stores temporary links between a chave_nfe value, a produto_id_referencia string and a
 * produto_id in associar_produto_temp, working over a caller-owned SqlConnection that must already
 * be open. Inserts return the new identity in the model; updates address a row by its id, while
 * deletes and single lookups address it by the data columns instead. Reads join produto, so a link
 * is only returned while its produto_id still has a row in that table. Column positions in
 * sSqlPadrao (id, chave_nfe, reference, produto_id) drive both readers.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class AssociarProdutoTempDAO : IDao<AssociarProdutoTemp>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// produto_id is qualified with the table name because produto has a column of the same
        /// name; the trailing space lets a filter be appended, but that filter still needs its own
        /// WHERE keyword.
        /// </summary>
        string sSqlPadrao = "SELECT associar_produto_temp_id, chave_nfe, produto_id_referencia, associar_produto_temp.produto_id " +
            "  FROM associar_produto_temp  (NOLOCK) " +
            " INNER JOIN produto (NOLOCK) on(associar_produto_temp.produto_id = produto.produto_id) ";
        public AssociarProdutoTempDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        public AssociarProdutoTemp InserirRegistro(AssociarProdutoTemp model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // SCOPE_IDENTITY in the same batch returns the key made by this INSERT, which
                    // is written to the Output parameter @id and copied into the model.
                    cmd.CommandText = "INSERT INTO associar_produto_temp(chave_nfe, produto_id_referencia , produto_id) " +
                        " VALUES( @chave_nfe, @produto_id_referencia , @produto_id) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@chave_nfe", System.Data.SqlDbType.NVarChar).Value = model.chave_nfe;
                    cmd.Parameters.Add("@produto_id_referencia", System.Data.SqlDbType.NVarChar).Value = model.produto_id_referencia;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;

                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.associar_produto_temp_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AssociarProdutoTempDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }//fecha InserirRegistro

        public void AtualizarRegistro(AssociarProdutoTemp model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Every data column, including chave_nfe and produto_id_referencia, is
                    // overwritten for the row with this associar_produto_temp_id; with no match
                    // the table is unchanged.
                    cmd.CommandText = " UPDATE associar_produto_temp      SET " +
                        "chave_nfe = @chave_nfe,           produto_id_referencia = @produto_id_referencia ," +
                        "          produto_id=@produto_id" +
                        "   WHERE associar_produto_temp_id = @associar_produto_temp_id";

                    cmd.Parameters.Add("@chave_nfe", System.Data.SqlDbType.NVarChar).Value = model.chave_nfe;
                    cmd.Parameters.Add("@produto_id_referencia", System.Data.SqlDbType.NVarChar).Value = model.produto_id_referencia;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;     
                    cmd.Parameters.Add("@associar_produto_temp_id", System.Data.SqlDbType.Int).Value = model.associar_produto_temp_id;
                    cmd.ExecuteNonQuery();
                }
            }//fecha try
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AssociarProdutoTempDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }//fecha AtualizarRegistro

        public void Dispose()
        {
        }

        public bool ExcluirRegistro(AssociarProdutoTemp model)
        {
            bool registokey = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Deletes by the three data columns rather than by the id, so every row
                    // holding the same chave_nfe, reference and produto_id is removed; the result
                    // is true when at least one row went.
                    cmd.CommandText = "DELETE FROM associar_produto_temp " +
                        " WHERE chave_nfe=@chave_nfe " +
                        " AND produto_id_referencia = @produto_id_referencia AND " +
                        "produto_id = @produto_id ";

                    cmd.Parameters.Add("@chave_nfe", System.Data.SqlDbType.NVarChar).Value = model.chave_nfe;
                    cmd.Parameters.Add("@produto_id_referencia", System.Data.SqlDbType.NVarChar).Value = model.produto_id_referencia;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;    
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        registokey = true;
                    }
                }//fecha comando
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return registokey;
        }//fecha ExcluirRegistro

        public List<AssociarProdutoTemp> ListaTodosRegistros(AssociarProdutoTemp model)
        {
            throw new NotSupportedException();
        }

        public AssociarProdutoTemp LocalizarRegistro(params object[] Keys)
        {
            AssociarProdutoTemp model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Keys[0] is chave_nfe and Keys[1] is produto_id_referencia, and both must be
                    // present; only the first matching row is mapped even if several links share
                    // the pair.
                    cmd.CommandText = sSqlPadrao + " WHERE chave_nfe=@chave_nfe " +
                        "  AND produto_id_referencia = @produto_id_referencia";
                    cmd.Parameters.Add("@chave_nfe", System.Data.SqlDbType.NVarChar).Value = Keys[0];
                    cmd.Parameters.Add("@produto_id_referencia", System.Data.SqlDbType.NVarChar).Value = Keys[1];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new AssociarProdutoTemp();
                            dr.Read();
                            model.associar_produto_temp_id = dr.GetInt32(0);
                            model.chave_nfe = dr.GetString(1);
                            model.produto_id_referencia = dr.GetString(2);
                            model.produto_id = dr.GetInt32(3);
                        }
                    }
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        } //fecha LocalizarRegistro

        /// <summary>
        /// Rows are produced lazily while the reader keeps the connection in use. cWHERE must begin
        /// with WHERE, and because of the join a produto_id filter must be qualified, as in "WHERE
        /// associar_produto_temp.produto_id = 5"; an empty string returns every joined row.
        /// </summary>
        public IEnumerable<AssociarProdutoTemp> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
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
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new AssociarProdutoTemp
                        {
                               associar_produto_temp_id = dr.GetInt32(0),
                                chave_nfe = dr.GetString(1),
                                produto_id_referencia = dr.GetString(2),
                                produto_id = dr.GetInt32(3)
                        };
                    }
                }
            }
        }//fecha TodosRegistros
    }//fecha class
}//fecha namespace
