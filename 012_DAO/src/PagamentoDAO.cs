using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class PagamentoDAO
    {
        private SqlConnection _connection;

        public static int IdPagamento { get; set; }
        private string sSqlPadrao = "SELECT pagamento_id, data_pagamento, valor_pago , hora_cadastro , tipo, observacao " +
                                                    " FROM pagamento ";

        public PagamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }          
        
        public Pagamento InserirRegistro(Pagamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "INSERT INTO pagamento(data_pagamento, valor_pago " +
                                                 " , tipo , empresa_id, observacao) " +
                                "  VALUES(  @data_pagamento, @valor_pago " +
                                "  , @tipo , @empresa_id, @observacao ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.Tipo;
                    cmd.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.DataPagamento;
                    cmd.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.Valor;
                    cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.IdEmpresa;
                    cmd.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.Observacao;


                    // @id starts as an Int 0 and is overwritten by SET @id when the batch runs;
                    // Convert.ToInt32 then reads it back.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    //Utilizar esse metodo quando irá usar a mesma conexão na mesma transação (BEGIN TRANSAÇÃO)                
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    //  Recupera o Codido do Item inserido
                    model.IdPagamento = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Rewrites only data_pagamento and valor_pago of the row with model.IdPagamento; type,
        /// company and note stay as stored. This method takes no transaction argument.
        /// </summary>
        public void AtualizarRegistro(Pagamento model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE pagamento " +
                                      "   SET data_pagamento = @data_pagamento,  " +
                                      "       valor_pago = @valor_pago  " +
                                      " WHERE pagamento_id = @pagamento_id";

                    cmd.Parameters.Add("@data_pagamento", SqlDbType.DateTime).Value = model.DataPagamento;
                    cmd.Parameters.Add("@valor_pago", SqlDbType.Decimal).Value = model.Valor;
                    cmd.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.IdPagamento;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes by model.IdPagamento and returns true if any row was removed, false if none
        /// matched.
        /// </summary>
        public bool ExcluirRegistro(Pagamento model, SqlTransaction tran)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = "DELETE FROM pagamento " +
                                             " WHERE pagamento_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdPagamento;


                    //Utilizar esse metodo quando irá usar a mesma conexão na mesma transação (BEGIN TRANSAÇÃO) 
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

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
        /// Finds one payment by Keys[0] and returns null when none exists. pagamento_id is read by
        /// name and parsed from its string form, and the rest are read by ordinal. valor_pago and
        /// tipo have no DBNull check, so a NULL in either throws. A NULL date or time gives a null
        /// nullable value, and a NULL note gives the empty string.
        /// </summary>
        public Pagamento LocalizarRegistro(params object[] Keys)
        {
            Pagamento retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE pagamento_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader ret = cmd.ExecuteReader())
                    {
                        if (ret.HasRows)
                        {
                            retorno = new Pagamento();

                            ret.Read();

                            retorno.IdPagamento = int.Parse(ret["pagamento_id"].ToString());
                            retorno.DataPagamento = ret.IsDBNull(1) ? new Nullable<DateTime>() : ret.GetDateTime(1);
                            retorno.Valor = ret.GetDecimal(2);
                            retorno.HoraCadastro = ret.IsDBNull(3) ? null : new Nullable<TimeSpan>(ret.GetTimeSpan(3));
                            retorno.Tipo = ret.GetString(4);
                            retorno.Observacao = (ret.IsDBNull(5) ? "" : ret.GetString(5));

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
        /// Runs the given SQL text as is and returns all result columns in a new DataTable.
        /// SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards,
        /// so this method, unlike the others, also works on a closed connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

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
        /// Iterator over payments. cWHERE is appended straight after the FROM, so it must begin
        /// with WHERE or another clause; both "" and null give every row. The query runs on first
        /// enumeration, and the reader stays open until the loop ends.
        /// </summary>
        public IEnumerable<Pagamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Pagamento
                        {
                            IdPagamento = int.Parse(reader["pagamento_id"].ToString()),
                            DataPagamento = reader.IsDBNull(1) ? new Nullable<DateTime>() : reader.GetDateTime(1),
                            Valor = reader.GetDecimal(2),
                            HoraCadastro = reader.IsDBNull(3) ? null : new Nullable<TimeSpan>(reader.GetTimeSpan(3)),
                            Tipo = reader.GetString(4),
                            Observacao = (reader.IsDBNull(5) ? "" : reader.GetString(5))


                        };
                    }

                }
            }
        }       
    }
}
