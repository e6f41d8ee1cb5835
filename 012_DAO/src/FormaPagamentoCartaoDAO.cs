/*
 * Keeps the link table between a forma_pagamento and the bandeira_cartao brands it accepts. It
 * supports a full wipe, insert, update, single and per-payment deletes, and reads. The shared
 * SELECT joins bandeira_cartao, so reads return only links whose brand row exists. Insert chooses
 * between two SQL forms based on DB.ConexaoSql.SetarConexao: one lets the database generate the
 * id, and the other writes the id the model already carries. The other methods never enlist a
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class FormaPagamentoCartaoDAO
    {
        /// <summary>
        /// The caller owns this connection and keeps it open for every call.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The column order is what the readers map by ordinal: the link id, the payment id and the
        /// brand id. nome_bandeira comes fourth and is not copied into the model. The text ends
        /// after the JOIN so a WHERE can follow.
        /// </summary>
        private string sSqlPadrao =
            " SELECT FC.forma_pagamento_cartao_id " +
            "              ,FC.forma_pagamento_id " +
            "                      ,FC.bandeira_cartao_id " +
            "                     ,BC.nome_bandeira " +
            "                      FROM forma_pagamento_cartao FC (NOLOCK) " +
            "    INNER JOIN bandeira_cartao BC (NOLOCK) ON (BC.bandeira_cartao_id = FC.bandeira_cartao_id) ";

        public FormaPagamentoCartaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Deletes every row in forma_pagamento_cartao. Any exception is swallowed and reported as
        /// false. True means the statement ran, even when the table was already empty.
        /// </summary>
        public bool limpa_localDb()
        {
            string SQL = "DELETE FROM forma_pagamento_cartao";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SQL;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Tran defaults to null, so callers may omit it. When the connection has a pending
        /// transaction, it must be passed, or ADO.NET refuses to execute.
        /// </summary>
        public FormaPagamentoCartao InserirRegistro(FormaPagamentoCartao model  , SqlTransaction Tran = null)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    
                    // When SetarConexao is "1", the id column is left for the database to
                    // generate, and SCOPE_IDENTITY is returned in the same batch. Otherwise the id
                    // is inserted explicitly from the model.
                    if(DB.ConexaoSql.SetarConexao  == "1")
                    {
                        cmd.CommandText = "INSERT INTO forma_pagamento_cartao(forma_pagamento_id,bandeira_cartao_id ) " +
                                            " VALUES(@forma_pagamento_id, @bandeira_cartao_id ); SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        cmd.CommandText = "INSERT INTO forma_pagamento_cartao(forma_pagamento_cartao_id, forma_pagamento_id,bandeira_cartao_id ) " +
                                            " VALUES(@id, @forma_pagamento_id, @bandeira_cartao_id );";
                    }

                    

                    cmd.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value  = model.IdFormaPagamento;
                    cmd.Parameters.Add("@bandeira_cartao_id", System.Data.SqlDbType.Int).Value  = model.IdBandeira;

                    // This test must match the earlier branch. Output @id goes with the
                    // SCOPE_IDENTITY text, and an input @id goes with the explicit-id text.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = model.IdFormaPagamentoCartao;
                    }

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // Both paths read @id afterwards. In the identity path the model receives the
                    // new id, for example 31. In the explicit path it gets back the value it
                    // already had.
                    model.IdFormaPagamentoCartao = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
                
            }
            catch (Exception er)
            {
                throw er;
            }
            return model;
        }
        /// <summary>
        /// Updates the payment and brand ids of the link found by IdFormaPagamentoCartao, with no
        /// transaction. A non-matching id changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(FormaPagamentoCartao model)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText =
                        " UPDATE forma_pagamento_cartao " +
                        "     SET forma_pagamento_id = @forma_pagamento_id," +
                        "           bandeira_cartao_id = @bandeira_cartao_id " +
                        "  WHERE forma_pagamento_cartao_id = @forma_pagamento_cartao_id";

                    cmd.Parameters.Add("@forma_pagamento_id", System.Data.SqlDbType.Int).Value = model.IdFormaPagamento;
                    cmd.Parameters.Add("@bandeira_cartao_id", System.Data.SqlDbType.Int).Value = model.IdBandeira;
                    cmd.Parameters.Add("@forma_pagamento_cartao_id", System.Data.SqlDbType.Int).Value = model.IdFormaPagamentoCartao;


                    cmd.ExecuteNonQuery();


                }

            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Deletes one link by IdFormaPagamentoCartao. It returns true when a row was removed and
        /// false when the id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(FormaPagamentoCartao model)
        {
            bool Ret = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM forma_pagamento_cartao WHERE forma_pagamento_cartao_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdFormaPagamentoCartao;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }
                }
            }
            catch (Exception er)
            {

                throw er;
            }

            return Ret;
        }

        /// <summary>
        /// Removes every brand link of one payment form in a single statement. It returns true if
        /// one or more rows were removed, and false if that payment form had none.
        /// </summary>
        public bool ExcluirRegistroBandeiras(int IdFormaPagamento)
        {
            bool Ret = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM forma_pagamento_cartao WHERE forma_pagamento_id = @forma_pagamento_id";

                    cmd.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = IdFormaPagamento;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }
                }
            }
            catch (Exception er)
            {

                throw er;
            }

            return Ret;
        }

        /// <summary>
        /// Uses Keys[0] as the link id, and an empty array throws. The result is null when no row
        /// matches or when the brand row is missing, because of the inner join. Only the first row
        /// is mapped.
        /// </summary>
        public FormaPagamentoCartao LocalizarRegistro(params object[] Keys)
        {
            FormaPagamentoCartao model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE forma_pagamento_cartao_id=@Id";


                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader read = cmd.ExecuteReader())
                    {
                        if (read.HasRows)
                        {
                            model = new FormaPagamentoCartao();
                            read.Read();
                            model.IdFormaPagamentoCartao = read.GetInt32(0);
                            model.IdFormaPagamento = read.GetInt32(1);
                            model.IdBandeira = read.GetInt32(2);
                        }
                    }

                }

            }
            catch (Exception er)
            {

                throw er;
            }

            return model;
        }

        /// <summary>
        /// Despite its name, the argument is matched against forma_pagamento_id. Only rows with
        /// inativa = 'N' are kept. The result is an untyped DataTable with all four selected
        /// columns, nome_bandeira included.
        /// </summary>
        public DataTable getDataTable(int IdBandeira)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = this.sSqlPadrao + " WHERE inativa='N' AND forma_pagamento_id=@Id";
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdBandeira;

                try
                {
                    // SqlDataAdapter.Fill opens the connection itself if it is closed and restores
                    // that state afterwards. The table is filled with every matching row at once.
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception er)
                {
                    throw er;
                }
            }
        }

          /// <summary>
          /// Lazily yields each matching link. The command does not run until enumeration starts,
          /// and the reader holds the connection until enumeration ends.
          /// </summary>
          public IEnumerable<FormaPagamentoCartao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The filter text is appended verbatim, so it must carry its own leading space and
                // WHERE, for example " WHERE FC.forma_pagamento_id = 2". The FC and BC aliases are
                // in scope. A null filter gives the same SQL as "".
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }


                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        yield return new FormaPagamentoCartao()
                        {
                        IdFormaPagamentoCartao = read.GetInt32(0),
IdFormaPagamento = read.GetInt32(1),
IdBandeira = read.GetInt32(2),
                        };
                    }
                }
            }
        }
    }
}
