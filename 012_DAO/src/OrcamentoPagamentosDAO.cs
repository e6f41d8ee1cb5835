/*
 * Stores and reads the payment entries of a budget in orcamento_pagamentos through one
 * caller-owned SqlConnection. Reads share the SqlPadrao SELECT, which adds the payment-method name
 * and Destino from forma_pagamento. Writes accept an optional transaction, and deletion works on a
 * whole budget rather than on a single entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;

namespace DAO

{
    /// <summary>
    /// Data access for budget payments; it never opens or closes the connection it is given.
    /// </summary>
    public class OrcamentoPagamentosDAO 

    {
        private SqlConnection _connection;

        string SqlPadrao = " SELECT E.orcamento_pagamentos_id " +
                                       ",        E.forma_pagamento_id " +
                                       ",    		f.nome_forma_pagamento " +
                                       ",         E.valor " +
                                       ",                          E.orcamento_pagamentos_id " +
                                       ",                 F.Destino " +
                                       " FROM orcamento_pagamentos E " +
                                       "   INNER JOIN forma_pagamento F ON (f.forma_pagamento_id = E.forma_pagamento_id) "; //Sql Padrao retorna todas as colunas da tabela mais a descrição da forma de pagamento


        public OrcamentoPagamentosDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one payment and returns the same model unchanged; the new row's identity is not
        /// read back, so IdOrcamentoPagamentos keeps whatever value it had.
        /// </summary>
        public OrcamentoPagamentos InserirRegistro(OrcamentoPagamentos model, SqlTransaction tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " INSERT INTO orcamento_pagamentos" +
                        "   (valor" +
                        " ,  forma_pagamento_id" +
                        " ,  orcamento_id" +
                        " )" +
                        "  VALUES " +
                        " (@valor" +
                        " ,  @forma_pagamento_id" +
                        " ,  @orcamento_id" +
                        " )";


                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    // The integer ids are sent as NVarChar parameters, which leaves the server to
                    // convert them to the column types.
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@orcamento_id", SqlDbType.NVarChar).Value = model.IdOrcamento;

              

                    if (tran != null) { command.Transaction = tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;
        }

        /// <summary>
        /// Overwrites the amount, payment method and budget of the entry whose id is
        /// model.IdOrcamentoPagamentos; if no row matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(OrcamentoPagamentos model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "UPDATE orcamento_pagamentos" +
                        "  SET " +
                        " valor = @valor," +
                        "      forma_pagamento_id = @forma_pagamento_id " +
                      " ,                    orcamento_id = @orcamento_id " +
                       "                  WHERE orcamento_pagamentos_id = @orcamento_pagamentos_id";

                    command.Parameters.Add("@orcamento_pagamentos_id", SqlDbType.Int).Value = model.IdOrcamentoPagamentos;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@orcamento_id", SqlDbType.NVarChar).Value = model.IdOrcamento;

                    if (tran != null) { command.Transaction = tran; }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Deletes every payment of the budget model.IdOrcamento, not a single entry. For example,
        /// a budget with three payments loses all three. Returns true if any row was removed.
        /// </summary>
        public bool ExcluirRegistro(OrcamentoPagamentos model)
        {
            bool bSucesso = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM orcamento_pagamentos" +
                        " WHERE orcamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdOrcamento;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bSucesso = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return bSucesso;
        }

        /// <summary>
        /// Loads one payment by Keys[0] and reads only the first matching row. Returns null when
        /// nothing matches; it does not set FormaPagamento or Destino.
        /// </summary>
        public OrcamentoPagamentos LocalizarRegistro(params object[] Keys)
        {
            OrcamentoPagamentos model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = SqlPadrao +
                        "  WHERE E.orcamento_pagamentos_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value =
                        Keys[0];

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new OrcamentoPagamentos();
                            dr.Read();
                            model.IdOrcamentoPagamentos = dr.GetInt32(0);
                            model.Valor = dr.GetDecimal(3);
                            model.IdFormaPagamento = dr.GetInt32(1);
                            model.IdOrcamento = dr.GetInt32(4);
                         
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return model;
        }
        /// <summary>
        /// Returns all payments of one budget as a DataTable with SqlPadrao's columns; Fill opens a
        /// closed connection and closes it again.
        /// </summary>
        public DataTable getDataTable(int IdOrcamento)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = SqlPadrao +
                    " WHERE E.orcamento_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value =
                    IdOrcamento;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }
        /// <summary>
        /// Iterator over SqlPadrao plus a caller-supplied filter; the query runs only once
        /// enumeration starts, and the reader occupies the connection until it ends.
        /// </summary>
        public IEnumerable<OrcamentoPagamentos> TodosRegistros(string cWHERE )
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // An empty string returns every payment in the table. A null filter gives the same
                // result, because concatenating null to SqlPadrao leaves the text unchanged.
                if (cWHERE == "")
                {
                    command.CommandText = SqlPadrao;
                } else
                {
                    // The filter is appended directly after the JOIN, so it must carry its own
                    // leading space and keyword, for example " WHERE E.orcamento_id = 5".
                    command.CommandText = SqlPadrao + cWHERE;
                }
         
                using (SqlDataReader dr = command.ExecuteReader())
                {
              
                    while (dr.Read())
                    {
                        // GetString throws on SQL NULL, so the payment-method name and Destino
                        // must be non-null for every row this query returns.
                        OrcamentoPagamentos model = new OrcamentoPagamentos
                        {
                            IdOrcamentoPagamentos = dr.GetInt32(0),
                            IdFormaPagamento = dr.GetInt32(1),
                            FormaPagamento = dr.GetString(2),
                            Valor = dr.GetDecimal(3),
                            IdOrcamento = dr.GetInt32(4),
                            Destino = dr.GetString(5)
                        };
                        yield return model;
                    }
                }
            }
        }
    }
}
