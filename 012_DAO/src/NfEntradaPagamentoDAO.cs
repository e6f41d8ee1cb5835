/*
 * Reads and writes the payment rows of an incoming invoice in nf_entrada_pagamentos over one
 * SqlConnection handed in by the caller. Insert and update enlist in the given transaction when it
 * is not null. Delete, the single lookup, the list, the table load and the count run without a
 * transaction. The lookups share SqlPadrao, which joins each payment to forma_pagamento and
 * returns a fixed column order: 0 payment id, 1 form id, 2 form name, 3 value, 4 invoice id, 5
 * Destino. Each method creates and disposes its own command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    public class NfEntradaPagamentoDAO
    {

        /// <summary>
        /// Owned by the caller: nothing here opens, closes or disposes it, so several DAOs can
        /// share one connection and one transaction.
        /// </summary>
        private SqlConnection _connection;

        string SqlPadrao = @" SELECT E.entrada_pagamentos_id ,        E.forma_pagamento_id ,    		f.nome_forma_pagamento ,         E.valor ,                          E.nf_entrada_id ,                 F.Destino  FROM nf_entrada_pagamentos (NOLOCK) E    INNER JOIN forma_pagamento (NOLOCK) F ON (f.forma_pagamento_id = E.forma_pagamento_id) ";

        public NfEntradaPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one payment row and returns the same model instance. The key generated by the
        /// insert is not read back, so IdNfEntradaPagamento keeps whatever value the caller set.
        /// </summary>
        public NfEntradaPagamento InserirRegistro(NfEntradaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = " INSERT INTO nf_entrada_pagamentos   (valor ,  forma_pagamento_id ,  nf_entrada_id )    VALUES  (@valor ,  @forma_pagamento_id ,  @nf_entrada_id )";

                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.NVarChar).Value = model.IdNfEntrada;

                    // With a null tran the command runs outside any transaction. If the caller has
                    // begun one on this connection, it must be passed, because SqlClient refuses a
                    // command without it while a transaction is pending.
                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }

                    _command.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Overwrites the value, payment form and parent invoice of the row keyed by
        /// model.IdNfEntradaPagamento. When no row matches, nothing changes and no error is raised.
        /// </summary>
        public void AtualizarRegistro(NfEntradaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = @"UPDATE nf_entrada_pagamentos 
                                            SET 
                                                valor = @valor,  
                                                forma_pagamento_id = @forma_pagamento_id  ,
                                                nf_entrada_id = @nf_entrada_id
                                            WHERE entrada_pagamentos_id = @entrada_pagamentos_id";

                    _command.Parameters.Add("@entrada_pagamentos_id", SqlDbType.Int).Value = model.IdNfEntradaPagamento;
                    _command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.Valor;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.IdFormaPagamento;
                    _command.Parameters.Add("@nf_entrada_id", SqlDbType.NVarChar).Value = model.IdNfEntrada;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }

                    _command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by model.IdNfEntradaPagamento alone and attaches no transaction. It returns true
        /// when a row was removed and false when the key did not exist.
        /// </summary>
        public bool ExcluirRegistro(NfEntradaPagamento model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {

                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "DELETE FROM nf_entrada_pagamentos WHERE entrada_pagamentos_id=@Id";

                    _command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdNfEntradaPagamento;

                    if (_command.ExecuteNonQuery() > 0)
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
        /// Only Keys[0] is used as the payment id; an empty array throws IndexOutOfRangeException.
        /// Returns null when no row matches. Otherwise it returns a model built from the first row,
        /// with FormaPagamento and Destino left unset.
        /// </summary>
        public NfEntradaPagamento LocalizarRegistro(params object[] Keys)
        {
            NfEntradaPagamento model = null;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {

                    _command.CommandType = CommandType.Text;

                    _command.CommandText = SqlPadrao + "  WHERE E.entrada_pagamentos_id=@Id";

                    _command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NfEntradaPagamento();

                            reader.Read();


                            // Positions follow SqlPadrao: 0 payment id, 3 value, 1 form id, 4
                            // invoice id; columns 2 and 5 are skipped.
                            model.IdNfEntradaPagamento = reader.GetInt32(0);
                            model.Valor = reader.GetDecimal(3);
                            model.IdFormaPagamento = reader.GetInt32(1);
                            model.IdNfEntrada = reader.GetInt32(4);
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
        /// Returns every payment of one invoice as an untyped DataTable holding SqlPadrao's six
        /// columns under their database names. Fill opens the connection if it is closed and closes
        /// it again afterwards.
        /// </summary>
        public DataTable getDataTable(int IdNfEntrada)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = SqlPadrao + " WHERE E.nf_entrada_id=@Id";

                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfEntrada;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable table = new DataTable();
                    da.Fill(table);
                    return table;
                }
                catch (Exception ex)
                {

                    throw ex;
                }
            }
        }
        /// <summary>
        /// Lazy iterator: no SQL runs until enumeration starts. The reader then stays open on the
        /// shared connection until enumeration ends or the enumerator is disposed. cWHERE is
        /// appended verbatim and must carry its own WHERE keyword. Both "" and null return every
        /// row, since concatenating null adds nothing.
        /// </summary>
        public IEnumerable<NfEntradaPagamento> TodosRegistros(string cWHERE)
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
                        // GetString throws when nome_forma_pagamento or Destino is NULL, so the
                        // selected rows must have both filled.
                        yield return new NfEntradaPagamento()
                        {
                            IdNfEntradaPagamento = reader.GetInt32(0),
                            IdFormaPagamento = reader.GetInt32(1),
                            FormaPagamento = reader.GetString(2),
                            Valor = reader.GetDecimal(3),
                            IdNfEntrada = reader.GetInt32(4),
                            Destino = reader.GetString(5)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many payment rows use the given payment form, for example 0 when none do, so
        /// any value above 0 means the form is in use. The local SqlPadrao hides the field of the
        /// same name.
        /// </summary>
        public int ExisteFormaEntrada(int IdFormaPagamento)
        {
            int retorno = 0;
            string SqlPadrao = "SELECT COUNT(*)" +
                               " FROM nf_entrada_pagamentos " +
                               " (NOLOCK) " +
                               " WHERE forma_pagamento_id = @forma_pagamento_id ";
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = SqlPadrao;
                    _command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = IdFormaPagamento;

                    using (SqlDataReader reader = _command.ExecuteReader())
                    {
                        // COUNT(*) always yields exactly one row, so this branch runs and retorno
                        // receives the count.
                        if (reader.HasRows)
                        {
                            reader.Read();

                            retorno = reader.GetInt32(0);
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
    }
}
