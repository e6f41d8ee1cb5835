/*
 * Manages the rows of tipo_venda_forma_pagamento that link a sale type to payment methods, working
 * through a caller-owned SqlConnection that must already be open. Reads join each link to
 * forma_pagamento so that every result also carries the payment method's name. Inserts return the
 * generated link id through SCOPE_IDENTITY() and an output parameter. Deletion works per sale type
 * and removes every link of that type at once. Lookups come in two forms: by sale type alone, or
 * by the pair of sale type and payment method.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Unlike the other DAOs, this class implements neither IDao nor IDisposable. It has no
    /// Dispose, ListaTodosRegistros or getDataTable.
    /// </summary>
    public class TipoVendaFormaPagamentoDAO 
    {

        private SqlConnection _connection;
        /// <summary>
        /// Column order is fixed: 0 link id, 1 sale type id, 2 payment method id, 3 payment method
        /// name taken from F. The INNER JOIN drops any link whose payment method id has no
        /// forma_pagamento row. NOLOCK allows reading uncommitted data.
        /// </summary>
        private string sSqlPadrao = " SELECT T.tipo_venda_forma_pagamento_id , "+ 
                                    " T.tipo_venda_id , " +
                                    " T.forma_pagamento_id , " +
                                    "F.nome_forma_pagamento "+
                                    " FROM tipo_venda_forma_pagamento T(NOLOCK) "+
                                    " INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = T.forma_pagamento_id)";
        public TipoVendaFormaPagamentoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        public TipoVendaFormaPagamento InserirRegistro(TipoVendaFormaPagamento model)
        {
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    // Only the two foreign keys are written. The batch's SET captures the identity
                    // value this INSERT created.
                    Cmd.CommandText = "INSERT INTO tipo_venda_forma_pagamento" +
                                      "(tipo_venda_id, " +
                                      "forma_pagamento_id  ) " +
                                     " VALUES( " +
                                     " @tipo_venda_id , " +
                                      "@forma_pagamento_id ) " +
                                   "SET @id = SCOPE_IDENTITY()";
                    Cmd.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                    Cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    Cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    Cmd.ExecuteNonQuery();

                    // Writes the new key back into the model. For example, if the identity
                    // produced 12, the returned model's tipo_venda_forma_pagamento_id is 12.
                    model.tipo_venda_forma_pagamento_id = Convert.ToInt32(Cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TipoVendaFormaPagamentoDAO.InserirRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Finds the link by its own id and can move it to a different sale type or payment method.
        /// A missing id updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(TipoVendaFormaPagamento model)
        {
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = " UPDATE tipo_venda_forma_pagamento " +
                     "  SET " +
                     "tipo_venda_id = @tipo_venda_id, " +
                          "forma_pagamento_id = @forma_pagamento_id " +
                     "WHERE tipo_venda_forma_pagamento_id = @tipo_venda_forma_pagamento_id";

                    Cmd.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = model.tipo_venda_id;
                    Cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    Cmd.Parameters.Add("@tipo_venda_forma_pagamento_id", SqlDbType.Int).Value = model.tipo_venda_forma_pagamento_id;
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : TipoVendaFormaPagamentoDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Takes a sale type id, not a link id, and removes every link of that type. For example,
        /// with three links for type 4, all three are deleted and the result is true. With none,
        /// the result is false.
        /// </summary>
        public bool ExcluirRegistro(int IdTipoVenda)
        {
            bool flag = false;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = "DELETE FROM tipo_venda_forma_pagamento " +
                                      " WHERE tipo_venda_id=@Id";

                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdTipoVenda;

                    if (Cmd.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Filters by sale type, not by link id, and maps only the first row returned. Without an
        /// ORDER BY, which link comes back is not fixed when a type has several. Returns null when
        /// the type has no links.
        /// </summary>
        public TipoVendaFormaPagamento LocalizarRegistro(params Object[] Keys)
        {
            TipoVendaFormaPagamento model = null;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.CommandText = sSqlPadrao + " WHERE tipo_venda_id=@Id";
                    Cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = Cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new TipoVendaFormaPagamento();
                            reader.Read();
                            model.tipo_venda_forma_pagamento_id = reader.GetInt32(0);
                            model.tipo_venda_id = reader.GetInt32(1);
                            model.forma_pagamento_id = reader.GetInt32(2);
                            model.nome_forma_pagamento = reader.GetString(3);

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

        /// <summary>
        /// Returns the link for one exact pair of sale type and payment method, or null when that
        /// pair is not linked.
        /// </summary>
        public TipoVendaFormaPagamento LocalizarFormaPagamento(int IdTipoVenda,int IdFormaPagamento)
        {
            TipoVendaFormaPagamento model = null;
            try
            {
                using (SqlCommand Cmd = _connection.CreateCommand())
                {
                    Cmd.CommandType = CommandType.Text;
                    // The payment method column is qualified with T because forma_pagamento,
                    // joined in sSqlPadrao, also has forma_pagamento_id.
                    Cmd.CommandText = sSqlPadrao + " WHERE tipo_venda_id=@tipo_venda_id and "+
                                                     " T.forma_pagamento_id = @forma_pagamento_id ";
                    Cmd.Parameters.Add("@tipo_venda_id", SqlDbType.Int).Value = IdTipoVenda;
                    Cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = IdFormaPagamento;
                    using (SqlDataReader reader = Cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new TipoVendaFormaPagamento();
                            reader.Read();
                            model.tipo_venda_forma_pagamento_id = reader.GetInt32(0);
                            model.tipo_venda_id = reader.GetInt32(1);
                            model.forma_pagamento_id = reader.GetInt32(2);
                            model.nome_forma_pagamento = reader.GetString(3);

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

        /// <summary>
        /// Enumeration is lazy: the joined query runs only when iteration starts. Each row becomes
        /// a fresh instance, yielded as soon as it is read.
        /// </summary>
        public IEnumerable<TipoVendaFormaPagamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    // The filter is appended after the join, so it can use the aliases T and F,
                    // for example " WHERE T.tipo_venda_id = 4". A null filter adds nothing and
                    // lists every link.
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        TipoVendaFormaPagamento model = new TipoVendaFormaPagamento
                        {
                            tipo_venda_forma_pagamento_id = reader.GetInt32(0),
                            tipo_venda_id = reader.GetInt32(1),
                            forma_pagamento_id = reader.GetInt32(2),
                            nome_forma_pagamento = reader.GetString(3)
                           
                        };
                        // The reader and command remain open on the shared connection until the
                        // caller finishes or stops enumerating.
                        yield return model;
                    }
                }
            }
        }


    }
}
