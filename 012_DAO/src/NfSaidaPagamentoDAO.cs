/*
 * Stores, totals and lists the payment lines of an outgoing note in nf_saida_pagamentos, over a
 * SqlConnection that the caller supplies and that this class never opens or closes. Single-record
 * reads, the DataTable and the filtered listings share SqlPadrao, which joins each payment to its
 * forma_pagamento row; rows are mapped by column position, so the SELECT order and the readers
 * must change together. The aggregate queries compare the note's net paid total (valor minus
 * troco) with a note value. The listing methods are iterators: their SQL runs only when the result
 * is enumerated, and the reader stays open on the connection until enumeration ends.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    public class NfSaidaPagamentoDAO
    {

        #region "Propriedades"

        /// <summary>
        /// Set only by the SqlConnection constructor; after the parameterless constructor it stays
        /// null, and every method then fails at CreateCommand.
        /// </summary>
        private SqlConnection _connection;
        string SqlPadrao =
                " SELECT E.saida_pagamentos_id ," +
                "        E.forma_pagamento_id ,    " +

                "		 f.nome_forma_pagamento ," +
                "         E.valor ,                " +
                "         E.troco ,                " +

                "         E.nf_saida_id ,          " +

                "         F.Destino   , " +

                "         E.cartao ,  " +

                "         E.caixa_turnos_id," +

                "         F.forma_pagamento_nfe_id," +

                "         F.codigo_adm_mfe_sat " +

                "  FROM nf_saida_pagamentos E (NOLOCK)" +

                "      INNER JOIN forma_pagamento F (NOLOCK) ON (f.forma_pagamento_id = E.forma_pagamento_id) ";


        #endregion

        public NfSaidaPagamentoDAO() { }

        public NfSaidaPagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns true when the amounts do NOT match, after showing a warning box, and false when
        /// they match. Example: lines with valor 100 and 50 and troco 0 and 10 give 140; with
        /// ValorNota 140 the result is false, with 139.99 it is true.
        /// </summary>
        public bool PagamentoNf( int NfSaidaId, decimal ValorNota )
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    // An aggregate with no GROUP BY always returns one row, so a note without
                    // payments yields 0 through ISNULL rather than an empty result. SUM skips NULL
                    // troco values, but if every troco is NULL the difference is NULL and ISNULL
                    // turns it into 0.
                    string cSql = "SELECT  ISNULL(SUM(valor) - SUM(troco), 0) AS valor  FROM nf_saida_pagamentos (NOLOCK) WHERE nf_saida_id =  @nf_saida_id";
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSql;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = NfSaidaId;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            // Exact decimal comparison: any difference, even one cent, counts as a
                            // mismatch.
                            if ( dr.GetDecimal(0) != ValorNota )
                            {
                                MessageBox.Show( "Total digitado nas formas de pagamento difere do total da nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return false;

        }

        /// <summary>
        /// Returns net paid minus ValorNota: positive means overpaid, negative means still owed,
        /// zero means it balances. Example: net paid 150 and ValorNota 140 give 10; no payment
        /// lines give -140.
        /// </summary>
        public decimal CompararValorPagamentoComNf( int NfSaidaId, decimal ValorNota )
        {
            decimal ValorTotalFormaPagamentoNf = 0;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    string cSql = "SELECT  ISNULL(SUM(valor) - SUM(troco), 0) AS valor  FROM nf_saida_pagamentos (NOLOCK) WHERE nf_saida_id =  @nf_saida_id";
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSql;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = NfSaidaId;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            // The IsDBNull check is a second guard; ISNULL in the query already
                            // turns a missing total into 0.
                            ValorTotalFormaPagamentoNf = (!dr.IsDBNull(0) ? dr.GetDecimal(0) : 0) - ValorNota;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ValorTotalFormaPagamentoNf;

        }

        /// <summary>
        /// Sums the change (troco) over every payment line of the note; 0 when the note has no
        /// lines or all troco values are NULL.
        /// </summary>
        public decimal RetornaValorTroco(int NfSaidaId)
        {
            decimal ValorTroco = 0;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    string cSql = "SELECT  ISNULL(SUM(troco), 0) AS valor  FROM nf_saida_pagamentos (NOLOCK) WHERE nf_saida_id =  @nf_saida_id";
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSql;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = NfSaidaId;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            ValorTroco = (!dr.IsDBNull(0) ? dr.GetDecimal(0) : 0 );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ValorTroco;

        }





        /// <summary>
        /// The model comes back unchanged: the generated saida_pagamentos_id is not read back, so
        /// callers needing it must query again.
        /// </summary>
        public NfSaidaPagamento InserirRegistro(NfSaidaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =


                            " INSERT INTO nf_saida_pagamentos" +
                            "   (valor , " +
                            "  troco , " +


                            "  forma_pagamento_id , " +
                            "  cartao , " +

                            "  nf_saida_id , " +
                            " caixa_turnos_id )" +

                            "    VALUES " +
                            " (@valor , " +
                            "  @troco , " +
                            "  @forma_pagamento_id , " +


                            "  @cartao , " +

                            "  @nf_saida_id , @caixa_turnos_id )";

                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    cmd.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = model.nf_saida_id;
                    cmd.Parameters.Add("@cartao", SqlDbType.NVarChar).Value = model.Cartao;
                    cmd.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    // With SqlClient, a command on a connection that has a pending local
                    // transaction must be given that transaction or it throws, so callers holding
                    // one must pass it here.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Changes only valor, troco and forma_pagamento_id of the row found by
        /// saida_pagamentos_id; nf_saida_id, cartao and caixa_turnos_id keep their stored values.
        /// Assigning saida_pagamentos_id to itself leaves the key as it was.
        /// </summary>
        public void AtualizarRegistro(NfSaidaPagamento model, SqlTransaction tran)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "UPDATE nf_saida_pagamentos " +
                                      " SET " +
                                      " valor = @valor," +

                                      " troco = @troco," +
                                      "      forma_pagamento_id = @forma_pagamento_id " +

                                      " ,                    saida_pagamentos_id = @saida_pagamentos_id " +
                                      "                 WHERE saida_pagamentos_id = @saida_pagamentos_id";
                    cmd.Parameters.Add("@saida_pagamentos_id", SqlDbType.Int).Value = model.saida_pagamentos_id;
                    cmd.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    cmd.Parameters.Add("@troco", SqlDbType.Decimal).Value = model.Troco;
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.NVarChar).Value = model.forma_pagamento_id;
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = model.nf_saida_id;


                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes no transaction, so the command cannot join one; returns true only when a row with
        /// that saida_pagamentos_id was deleted.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaPagamento model)
        {
            bool ok = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_pagamentos WHERE saida_pagamentos_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.saida_pagamentos_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ok;
        }

        /// <summary>
        /// Removes every payment line of one note in one statement; returns false when the note had
        /// none, which callers may treat as normal.
        /// </summary>
        public bool ExcluirRegistroNf(int IdNfSaida)
        {
            bool ok = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_pagamentos WHERE nf_saida_id=@nf_saida_id";
                    cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ok;
        }

        /// <summary>
        /// Only Keys[0] is used, as the saida_pagamentos_id; returns null when no row matches.
        /// </summary>
        public NfSaidaPagamento LocalizarRegistro(params object[] Keys)
        {
            NfSaidaPagamento model = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlPadrao + "  WHERE E.saida_pagamentos_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new NfSaidaPagamento();
                            dr.Read();

                            model.saida_pagamentos_id = dr.GetInt32(0);
                            model.forma_pagamento_id = dr.GetInt32(1);
                            // GetString throws on a NULL column, so nome_forma_pagamento, Destino
                            // and cartao must be non-null in the database; only troco and
                            // caixa_turnos_id fall back to 0.
                            model.FormaPagamento = dr.GetString(2);
                            model.valor = dr.GetDecimal(3);
                            model.Troco = (!dr.IsDBNull(4) ? dr.GetDecimal(4) : 0);
                            model.nf_saida_id = dr.GetInt32(5);
                            model.Destino = dr.GetString(6);
                            model.Cartao = dr.GetString(7);
                            // Columns 9 and 10 of SqlPadrao are not read here, so
                            // forma_pagamento_nfe_id and codigo_adm_mfe_sat keep their defaults in
                            // this model.
                            model.caixa_turnos_id = ! dr.IsDBNull(8) ? dr.GetInt32(8) : 0;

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
        /// Returns every payment line of the note with the column names of SqlPadrao; the adapter
        /// runs the command on the connection as it stands.
        /// </summary>
        public DataTable getDataTable(int IdNfSaida)
        {
            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = SqlPadrao + " WHERE E.nf_saida_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdNfSaida;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// cWHERE is appended verbatim after the join, so it must bring its own WHERE keyword and
        /// any ORDER BY. Both "" and null give all rows, since concatenating null adds nothing.
        /// </summary>
        public IEnumerable<NfSaidaPagamento> TodosRegistros(string cWHERE, SqlTransaction Tran = null )
        {
            using (var command = _connection.CreateCommand())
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

                // The transaction goes only onto this command; callers inside a transaction must
                // pass it, as in InserirRegistro.
                if ( Tran != null )
                {
                    command.Transaction = Tran;
                }


                // Runs at the first MoveNext, not at the call; until enumeration finishes or the
                // enumerator is disposed, the reader holds the connection, and other commands on
                // it fail unless MARS is enabled.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaidaPagamento
                        {
                            saida_pagamentos_id = reader.GetInt32(0),
                            forma_pagamento_id = reader.GetInt32(1),
                            FormaPagamento = reader.GetString(2),
                            valor = reader.GetDecimal(3),
                            Troco = (!reader.IsDBNull(4) ? reader.GetDecimal(4) : 0),
                           nf_saida_id = reader.GetInt32(5),
                            Destino = reader.GetString(6),
                            Cartao = reader.GetString(7),
                            caixa_turnos_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0,
                            forma_pagamento_nfe_id = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            codigo_adm_mfe_sat = !reader.IsDBNull(10) ? reader.GetString(10) : ""
                        };
                    }
                }
            }

        }

        /// <summary>
        /// Runs the caller's SQL as given. Its result must have forma_pagamento_id (int), the
        /// payment name (string), valor (decimal), then bandeira_id, nome_bandeira and nsu, in that
        /// order; the last three may be NULL and become 0 or "".
        /// </summary>
        public IEnumerable<NfSaidaPagamento> ListaPagamentosMercaFacilPDV(string cSQL)
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = cSQL ;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaidaPagamento
                        {
                            forma_pagamento_id = reader.GetInt32(0),
                            FormaPagamento = reader.GetString(1),
                            valor = reader.GetDecimal(2),
                            bandeira_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            nome_bandeira = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            nsu = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            

                        };
                    }
                }
            }

        }

        /// <summary>
        /// Runs caller SQL whose first two columns are a date and a decimal, yielding NfSaida
        /// objects with only data_saida and valor_nf set; a NULL date stays null and a NULL value
        /// becomes 0.
        /// </summary>
        public IEnumerable<NfSaida> RelVendasPorForma( string Sql )
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaida
                        {
                             data_saida = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            valor_nf =  !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                        };
                    }
                }
            }

        }


        public IEnumerable<NfSaidaPagamento> TodosRegistros_Tabela(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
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
                        yield return new NfSaidaPagamento
                        {
                            saida_pagamentos_id = reader.GetInt32(0),
                            forma_pagamento_id = reader.GetInt32(1),
                            valor = reader.GetDecimal(3),
                            Troco = (!reader.IsDBNull(4) ? reader.GetDecimal(4) : 0),
                            nf_saida_id = reader.GetInt32(5),
                            Cartao = reader.GetString(7),
                            caixa_turnos_id = !reader.IsDBNull(8) ? reader.GetInt32(8) : 0,
                        };
                    }
                }
            }

        }


        /// <summary>
        /// Runs caller SQL returning payment name, value and operation nature in that order; each
        /// NULL becomes "" or 0.
        /// </summary>
        public IEnumerable<NfSaidaPagamento> RelFormaPagamento(string Sql)
        {

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;


                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaidaPagamento
                        {
                            FormaPagamento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            NaturezaOperacao = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                        };
                    }
                }
            }
        }



        /// <summary>
        /// Returns how many payment lines use the given payment form, not a yes/no flag; 0 means
        /// the form is unused. COUNT(*) is an int, which GetInt32 requires.
        /// </summary>
        public int ExisteFormaSaida(int IdFormaPagamento)
        {

            int Existe = 0;

            String cSql = "SELECT COUNT(*)  FROM nf_saida_pagamentos  (NOLOCK)  WHERE forma_pagamento_id = @forma_pagamento_id ";

            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cSql;
                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = IdFormaPagamento;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            Existe = (dr.GetInt32(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Existe;
        }



    }
}
