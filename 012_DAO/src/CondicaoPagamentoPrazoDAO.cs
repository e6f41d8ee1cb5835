/*
 * Maintains condicao_pagamento_prazo rows, each holding one prazo value linked to a payment
 * condition through condicao_pagamento_id, so one condition owns many rows. Single rows are
 * inserted, updated, deleted and fetched by their own id. getDataTable, LocalizaPrazo and
 * QuatidadeParcelas work on the set of rows of one condition. Every method uses the SqlConnection
 * passed to the constructor, which the class neither opens nor closes.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class CondicaoPagamentoPrazoDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column order here fixes the indexes read below: 0 is the row id, 1 the condition id and
        /// 2 the prazo.
        /// </summary>
        private string sSqlPadrao = "SELECT condicao_pagamento_prazo_id" + 
            "        ,condicao_pagamento_id" +
            "        ,prazo " + 
            "    FROM condicao_pagamento_prazo (NOLOCK) ";


        public CondicaoPagamentoPrazoDAO(SqlConnection connection)
        {
            _connection = connection;

        }

        /// <summary>
        /// The insert does not read back the generated row id, so model.condicao_pagamento_prazo_id
        /// keeps whatever value it had. The returned object is the same instance that was passed
        /// in.
        /// </summary>
        public CondicaoPagamentoPrazo InserirRegistro(CondicaoPagamentoPrazo model)
        {
            try
            {
                using (SqlCommand cmdInsere = _connection.CreateCommand())
                {
                    cmdInsere.CommandType = CommandType.Text;
                    cmdInsere.CommandText = " INSERT INTO condicao_pagamento_prazo" +
                        "    (condicao_pagamento_id" +
                        "     , prazo)" + 
                        " VALUES" +
                        "   (@condicao_pagamento_id,  " +
                        "  @prazo" +
                        ") ";

                    cmdInsere.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = model.condicao_pagamento_id;
                    cmdInsere.Parameters.Add("@prazo", SqlDbType.Int).Value = model.prazo;

                    cmdInsere.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Rewrites both the parent condition id and the prazo of the row with
        /// model.condicao_pagamento_prazo_id, so an update can move a prazo to another condition.
        /// When no row matches, no error is raised.
        /// </summary>
        public void AtualizarRegistro(CondicaoPagamentoPrazo model)
        {
            try
            {
                using (SqlCommand cmdAtualiza = _connection.CreateCommand())
                {
                    cmdAtualiza.CommandType = CommandType.Text;
                    cmdAtualiza.CommandText = "UPDATE condicao_pagamento_prazo" +
                        " SET condicao_pagamento_id = @condicao_pagamento_id, " +
                        " prazo = @prazo" +
                        "               WHERE condicao_pagamento_prazo_id = @condicao_pagamento_prazo_id";

                    cmdAtualiza.Parameters.Add("@condicao_pagamento_id", SqlDbType.Int).Value = model.condicao_pagamento_id;
                    cmdAtualiza.Parameters.Add("@prazo", SqlDbType.Int).Value = model.prazo;

                    cmdAtualiza.Parameters.Add("@condicao_pagamento_prazo_id", SqlDbType.Int).Value = model.condicao_pagamento_prazo_id;
                    cmdAtualiza.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when the id is not found.
        /// Errors are rethrown.
        /// </summary>
        public bool ExcluirRegistro(CondicaoPagamentoPrazo model)
        {
            bool bExcluido = false;
            try
            {
                using (SqlCommand cmdRemove = _connection.CreateCommand())
                {
                    cmdRemove.CommandType = CommandType.Text;
                    cmdRemove.CommandText = "DELETE FROM condicao_pagamento_prazo" +
                                              " WHERE condicao_pagamento_prazo_id=@Id";
                    cmdRemove.Parameters.Add("@Id", SqlDbType.Int).Value = model.condicao_pagamento_prazo_id;
                    if (cmdRemove.ExecuteNonQuery() > 0)
                    {
                        bExcluido = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bExcluido;
        }

        /// <summary>
        /// Looks up by the row's own id in Keys[0] and returns null when it is absent. All three
        /// columns are read as non-null ints.
        /// </summary>
        public CondicaoPagamentoPrazo LocalizarRegistro(params object[] Keys)
        {
            CondicaoPagamentoPrazo registro = null;
            try
            {
                using (SqlCommand Query = _connection.CreateCommand())
                {
                    Query.CommandType = CommandType.Text;
                    Query.CommandText = sSqlPadrao +  "  WHERE condicao_pagamento_prazo_id=@Id";
                    Query.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                    {
                        if (cmdDataReader.HasRows)
                        {
                            registro = new CondicaoPagamentoPrazo();
                            cmdDataReader.Read();
                            registro.condicao_pagamento_prazo_id= cmdDataReader.GetInt32(0);
                            registro.condicao_pagamento_id = cmdDataReader.GetInt32(1);
                            registro.prazo= cmdDataReader.GetInt32(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return registro;
        }

        /// <summary>
        /// Although it uses the same base query, this filters on the parent condition id. The table
        /// holds every prazo row of that condition, or is empty with the same columns. Fill opens
        /// and closes the connection if it is closed.
        /// </summary>
        public DataTable getDataTable(int IdCondicaoPagamento)
        {
            using (SqlCommand Query = _connection.CreateCommand())
            {
                Query.CommandType = CommandType.Text;
                Query.CommandText = sSqlPadrao + " WHERE condicao_pagamento_id=@Id";
                Query.Parameters.Add("@Id", SqlDbType.Int).Value = IdCondicaoPagamento; 
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(Query);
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
        /// Lazily yields every prazo row of one condition. There is no ORDER BY, so the order is
        /// whatever the server returns. The reader holds the connection until enumeration
        /// completes, and an unknown id yields nothing.
        /// </summary>
        public IEnumerable<CondicaoPagamentoPrazo> LocalizaPrazo(int IdCondicaoPagamento)
        {
            using (SqlCommand Query = _connection.CreateCommand())
            {
                Query.CommandType = CommandType.Text;
                Query.CommandText = sSqlPadrao + " WHERE condicao_pagamento_id=@Id";
                Query.Parameters.Add("@Id", SqlDbType.Int).Value = IdCondicaoPagamento;
                
                using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                {
                    while(cmdDataReader.Read())
                    {
                        CondicaoPagamentoPrazo registro = new CondicaoPagamentoPrazo();
                        registro.condicao_pagamento_prazo_id = cmdDataReader.GetInt32(0);
                        registro.condicao_pagamento_id = cmdDataReader.GetInt32(1);
                        registro.prazo = cmdDataReader.GetInt32(2);

                        yield return registro;
                    }

                    
                }
            }

        }


        /// <summary>
        /// COUNT always returns exactly one row, so the loop body runs once, and a condition with
        /// no prazo rows yields 0. For example, a condition with prazos 30, 60 and 90 gives 3.
        /// </summary>
        public int QuatidadeParcelas(int IdCondicaoPagamento)
        {
            int QuatidadeParcelas = 0;
            using (SqlCommand Query = _connection.CreateCommand())
            {
                Query.CommandType = CommandType.Text;
                // Counts on the server rather than enumerating LocalizaPrazo, so no objects are
                // built just to be counted.
                Query.CommandText = " SELECT COUNT(condicao_pagamento_prazo_id) as qtde "+
                                    "  FROM condicao_pagamento_prazo (NOLOCK)" + 
                                    " WHERE condicao_pagamento_id=@Id";
                Query.Parameters.Add("@Id", SqlDbType.Int).Value = IdCondicaoPagamento;

                using (SqlDataReader cmdDataReader = Query.ExecuteReader())
                {
                    while (cmdDataReader.Read())
                    {
                        QuatidadeParcelas = cmdDataReader.GetInt32(0);
                    }


                }
            }
            return QuatidadeParcelas;
        }


    }
}
