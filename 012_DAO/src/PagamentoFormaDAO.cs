/*
 * Maps rows of pagamento_forma, each holding an amount, a payment form and a parent payment, to
 * PagamentoForma objects over a caller-owned SqlConnection that must already be open. Insert and
 * update can join the caller's transaction; delete and the readers take none. Reads go through
 * SqlPadrao, which joins forma_pagamento to add the form's name and Destino. LocalizarRegistro and
 * getDataTable both filter on pagamento_id, not on the row's own id.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class PagamentoFormaDAO
    {
        private SqlConnection _connection;

        private string SqlPadrao = " SELECT E.pagamento_forma_id , " +
                            "       E.forma_pagamento_id , " +
                   "\t\tf.nome_forma_pagamento , " +
                            "        E.valor , " +
                             "       E.pagamento_id, " +
                             "       F.Destino " +
          "  FROM pagamento_forma  E " +
          "    INNER JOIN forma_pagamento F ON (f.forma_pagamento_id = E.forma_pagamento_id) ";

        public PagamentoFormaDAO(SqlConnection connection) { _connection = connection; }

        /// <summary>
        /// Inserts amount, form and payment, then returns the model unchanged. No identity is read
        /// back, so IdPagamentoForma keeps whatever the caller set.
        /// </summary>
        public PagamentoForma InserirRegistro(PagamentoForma model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " INSERT INTO pagamento_forma " +
                       "   (valor , " +
                       " forma_pagamento_id , " +
                       " pagamento_id ) "  +
          "   VALUES " +
          "    (@valor , " +
          "  @forma_pagamento_id , " +
          " @pagamento_id ) ";

                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    // Both ids go out as NVarChar parameters, and the server converts them to the
                    // column type.
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    cmd.Parameters.Add("@pagamento_id", SqlDbType.NVarChar).Value = model.IdPagamento;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Rewrites amount, form and parent payment of the row with IdPagamentoForma; if no row
        /// matches, nothing is reported.
        /// </summary>
        public void AtualizarRegistro(PagamentoForma model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE pagamento_forma " +
                         " SET  valor = @valor, " +
                                           "       forma_pagamento_id = @forma_pagamento_id  ," +
                                            "       pagamento_id = @pagamento_id" +
                                          " WHERE pagamento_forma_id = @pagamento_forma_id";

                    cmd.Parameters.Add("@pagamento_forma_id", SqlDbType.Int).Value = model.IdPagamentoForma;
                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    cmd.Parameters.Add("@pagamento_id", SqlDbType.NVarChar).Value = model.IdPagamento;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes one row by IdPagamentoForma with no transaction argument; true means at least
        /// one row was removed.
        /// </summary>
        public bool ExcluirRegistro(PagamentoForma model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "DELETE FROM pagamento_forma " +
                                             " WHERE pagamento_forma_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdPagamentoForma;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Keys[0] is matched against pagamento_id, so this returns the first form row of a
        /// payment, or null if it has none. Only id, form id, amount and payment id are filled;
        /// name and Destino are left unset, and no ordinal is checked for NULL.
        /// </summary>
        public PagamentoForma LocalizarRegistro(params object[] Keys)
        {
            PagamentoForma retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE E.pagamento_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader ret = cmd.ExecuteReader())
                    {
                        if (ret.HasRows)
                        {
                            retorno = new PagamentoForma();

                            ret.Read();

                            retorno.IdPagamentoForma = ret.GetInt32(0);
                            retorno.Valor = ret.GetDecimal(3);
                            retorno.IdFormaPagamento = ret.GetInt32(1);
                            retorno.IdPagamento = ret.GetInt32(4);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Loads every form row of the payment whose id is passed, with all six joined columns,
        /// into a new DataTable. Fill opens and closes the connection itself when it is closed.
        /// </summary>
        public DataTable getDataTable(int IdNfEntrada)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE E.pagamento_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfEntrada;

                try
                {
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                    DataTable dataTable = new DataTable();

                    dataAdapter.Fill(dataTable);

                    return dataTable;

                }
                catch (Exception e)
                {
                    throw e;
                }
            }

        }

        /// <summary>
        /// Iterator over form rows, filtered by a clause appended after the join, for example
        /// "WHERE E.pagamento_id = 7"; both "" and null give all rows. Every column is read without
        /// a DBNull check, so a NULL name or Destino throws during enumeration.
        /// </summary>
        public IEnumerable<PagamentoForma> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = SqlPadrao;
                }
                else
                {
                    command.CommandText = SqlPadrao + cWHERE;
                }


                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PagamentoForma
                        {
                            IdPagamentoForma = reader.GetInt32(0),
                            IdFormaPagamento = reader.GetInt32(1),
                            FormaPagamento = reader.GetString(2),
                            Valor = reader.GetDecimal(3),
                            IdPagamento = reader.GetInt32(4),
                            Destino = reader.GetString(5)
                        };
                    }

                }
            }
        }

    }
}
