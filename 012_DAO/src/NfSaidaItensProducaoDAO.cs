/*
 * Reads and writes rows of nf_saida_itens_producao through one SqlConnection supplied by the
 * caller, mapping each row to and from a NfSaidaItensProducao model. Insert, update and delete
 * attach an optional SqlTransaction, so a caller can group them with other work on the same
 * connection; the lookup and list methods attach none. The single-row lookup and the general list
 * share the column list in sSqlPadrao and read columns by position, while ListarPorIdProdudo runs
 * its own joined query that adds nf_saida_id. The connection must be open before any method runs
 * and, for the list methods, for as long as their results are being enumerated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class NfSaidaItensProducaoDAO
    {
        /// <summary>
        /// Owned by the caller: no method here opens, closes or disposes it, and every command is
        /// created from it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Base SELECT whose column order the readers depend on: index 0 is the row id and 5 is
        /// local_estoque_Id. It ends with a space so a WHERE or ORDER BY clause can be appended
        /// directly. NOLOCK makes SQL Server read without shared locks, so results may include rows
        /// that other transactions have not committed.
        /// </summary>
        private string sSqlPadrao = "SELECT nf_saida_itens_producao_id\r\n" +
                                           "                                           ,nf_saida_itens_id  \r\n" +
                                           "                                           ,produto_id  \r\n" +
                                           "                                           ,quantidade  \r\n" +
                                           "                                           ,consolida_estoque  \r\n" +
                                           "                                           ,local_estoque_Id\r\n" +
                                           "                                       FROM nf_saida_itens_producao (NOLOCK) ";

        public NfSaidaItensProducaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the model as a new row and writes the generated identity back into
        /// model.nf_saida_itens_producao_id, returning the same instance rather than a copy. Any id
        /// already on the model is ignored, because the INSERT does not list that column.
        /// </summary>
        public NfSaidaItensProducao InserirRegistro(NfSaidaItensProducao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Both statements run in one batch, so SCOPE_IDENTITY returns the identity
                    // produced by this INSERT in this scope, not one produced by a trigger or by
                    // another session.
                    cmd.CommandText = "INSERT INTO nf_saida_itens_producao(" +
                                            "nf_saida_itens_id," +
                                            "produto_id, " +
                                            "quantidade, " +
                                            "consolida_estoque," +
                                            "local_estoque_Id" +
                                            ") " +
                        " VALUES(" +
                                            "@nf_saida_itens_id," +
                                            "@produto_id," +
                                            "@quantidade," +
                                            "@consolida_estoque," +
                                            "@local_estoque_Id" +
                                            ");" +
                        " SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@local_estoque_Id", SqlDbType.Int).Value = model.local_estoque_Id;

                    cmd.Parameters.Add("@nf_saida_itens_id", System.Data.SqlDbType.Int).Value = model.nf_saida_itens_id;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@consolida_estoque", System.Data.SqlDbType.NVarChar).Value = model.consolida_estoque;
                    // Output parameter that receives the new id; AddWithValue with the int 0 gives
                    // it an Int type, and the 0 is only the initial value sent in.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // With a transaction the insert commits or rolls back together with the
                    // caller's other work; with null it takes effect on its own.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                    // Read only after ExecuteNonQuery, once the output value has been filled; for
                    // example, an identity of 57 assigned by the table leaves
                    // model.nf_saida_itens_producao_id at 57.
                    model.nf_saida_itens_producao_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception _ex)
            {
                // Passes the method label and the error text to MsgErroException.GeraMsgException,
                // then rethrows so the caller still sees the failure and can roll back any
                // transaction it passed.
                MsgErroException.GeraMsgException("Metodo : nf_saida_itens_producaoDAO.InsereRegistro\n " + "Erro :" + _ex.Message);
                throw _ex;
            }
            return model;
        }

        /// <summary>
        /// Rewrites produto_id, quantidade and consolida_estoque of the row whose id is
        /// model.nf_saida_itens_producao_id; nf_saida_itens_id and local_estoque_Id stay as stored.
        /// If no row has that id, the statement changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(NfSaidaItensProducao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_itens_producao " +
                     "     SET produto_id = @produto_id, " +
                     "           quantidade=@quantidade, " +
                     "         consolida_estoque=@consolida_estoque  " +
                     " WHERE nf_saida_itens_producao_id = @nf_saida_itens_producao_id";
                    cmd.Parameters.Add("@nf_saida_itens_id", System.Data.SqlDbType.Int).Value = model.nf_saida_itens_id;
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@quantidade", System.Data.SqlDbType.Decimal).Value = model.quantidade;
                    cmd.Parameters.Add("@consolida_estoque", System.Data.SqlDbType.NVarChar).Value = model.consolida_estoque;
                    cmd.Parameters.Add("@nf_saida_itens_producao_id", System.Data.SqlDbType.Int).Value = model.nf_saida_itens_producao_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception _ex)
            {
                MsgErroException.GeraMsgException("Metodo : nf_saida_itens_producaoDAO.AtualizarRegistro\n " + "Erro :" + _ex.Message);
                throw _ex;
            }
        }

        /// <summary>
        /// Deletes the row with model.nf_saida_itens_producao_id and returns true when at least one
        /// row was removed, or false when none matched, for example an id that was already deleted.
        /// Database errors propagate to the caller instead of producing false.
        /// </summary>
        public Boolean ExcluirRegistro(NfSaidaItensProducao model, SqlTransaction Tran)
        {
            Boolean excluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_itens_producao WHERE nf_saida_itens_producao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_saida_itens_producao_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        excluido = true;
                    }
                }
            }
            catch (Exception
              ex)
            {
                throw ex;
            }
            return excluido;
        }

        /// <summary>
        /// Looks up one row by the id in Keys[0]; any further keys are ignored, and an empty array
        /// throws before a query is built. Returns null when no row matches.
        /// </summary>
        public NfSaidaItensProducao LocalizarRegistro(params object[] Keys)
        {
            NfSaidaItensProducao model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_saida_itens_producao_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, so a model is created only when a row
                        // exists, and only the first row is mapped.
                        if (reader.HasRows)
                        {
                            model = new NfSaidaItensProducao();
                            reader.Read();
                            // Columns are read by position in sSqlPadrao's order. Only
                            // local_estoque_Id is checked for NULL, so the other five columns must
                            // hold values for the mapping to succeed.
                            model.nf_saida_itens_producao_id = reader.GetInt32(0);
                            model.nf_saida_itens_id = reader.GetInt32(1);
                            model.produto_id = reader.GetInt32(2);
                            model.quantidade = reader.GetDecimal(3);
                            model.consolida_estoque = reader.GetString(4);
                            // A NULL local_estoque_Id is returned as 0.
                            model.local_estoque_Id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0;
                        }
                    }
                }
            }
            catch (Exception
              ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Lists rows using sSqlPadrao plus the caller's cWHERE text, appended as-is, so it must be
        /// a complete clause such as "WHERE produto_id = 10". As an iterator, it runs the query
        /// only when enumeration starts and keeps the command and reader alive until enumeration
        /// finishes or the enumerator is disposed, so the connection must stay open for that time.
        /// </summary>
        public IEnumerable<NfSaidaItensProducao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // An empty string runs the base query unfiltered. A null cWHERE goes to the else
                // branch, where concatenating null adds nothing, so the result is the same.
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new model, using the same positional mapping and NULL
                        // handling as LocalizarRegistro.
                        yield return new NfSaidaItensProducao
                        {
                            nf_saida_itens_producao_id = reader.GetInt32(0),
                            nf_saida_itens_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            quantidade = reader.GetDecimal(3),
                            consolida_estoque = reader.GetString(4),
                            local_estoque_Id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0
                        };
                    }
                }
            }
        }

        public IEnumerable<NfSaidaItensProducao> ListarPorIdProdudo(string cWHERE)
        {
            // The INNER JOINs drop production rows whose item row or note row is missing. Columns
            // present in more than one joined table, such as nf_saida_itens_id (a and b) or
            // nf_saida_id (b and c), must carry an alias prefix in cWHERE, or SQL Server reports
            // them as ambiguous.
            string sSql = "SELECT a.nf_saida_itens_producao_id\r\n" +
                                           "                                           ,a.nf_saida_itens_id  \r\n" +
                                           "                                           ,a.produto_id  \r\n" +
                                           "                                           ,a.quantidade  \r\n" +
                                           "                                           ,a.consolida_estoque  \r\n" +
                                           "                                           ,a.local_estoque_Id\r\n" +
                                           "                                           ,c.nf_saida_id\r\n" +
                                           "                                       FROM nf_saida_itens_producao a (NOLOCK) \r\n" +
                                           "                                        INNER JOIN nf_saida_itens b (NOLOCK) on a.nf_saida_itens_id = b.nf_saida_itens_id                         \r\n" +
                                           "                                        INNER JOIN nf_saida c (NOLOCK) on b.nf_saida_id = c.nf_saida_id ";
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    cmd.CommandText = sSql;
                }
                else
                {
                    cmd.CommandText = sSql + cWHERE;
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaidaItensProducao
                        {
                            nf_saida_itens_producao_id = reader.GetInt32(0),
                            nf_saida_itens_id = reader.GetInt32(1),
                            produto_id = reader.GetInt32(2),
                            quantidade = reader.GetDecimal(3),
                            consolida_estoque = reader.GetString(4),
                            local_estoque_Id = !reader.IsDBNull(5) ? reader.GetInt32(5) : 0,
                            nf_saida_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0
                        };
                    }
                }
            }
        }
    }
}
