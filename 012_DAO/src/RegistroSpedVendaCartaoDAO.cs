using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class RegistroSpedVendaCartaoDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// Column order here fixes ordinals 0 to 5 in both read methods. Unlike the registro_sped
        /// query, it has no table hint, so reads follow the session's normal locking.
        /// </summary>
        private String sSqlPadrao = "SELECT registro_1600_id, empresa_id, fornecedor_id, valor_debito, valor_credito, data_movimento" +
                        "    FROM registro_1600";

        public RegistroSpedVendaCartaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one row and returns the same model with registro_1600_id set from
        /// SCOPE_IDENTITY. A null Tran runs in autocommit mode.
        /// </summary>
        public RegistroSpedVendaCartao InserirRegistro(RegistroSpedVendaCartao model, SqlTransaction Tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;


                    // Parameters are bound by name, so the order in which they are added below
                    // does not need to match the column list.
                    command.CommandText = "INSERT INTO registro_1600" +
                        "(empresa_id, fornecedor_id, valor_debito, valor_credito, data_movimento ) " +
                        " VALUES(  @empresa_id, @fornecedor_id, @valor_debito, @valor_credito, @data_movimento) " +
                        "SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    command.Parameters.Add("@valor_credito", SqlDbType.Decimal).Value = model.valor_credito;
                    command.Parameters.Add("@valor_debito", SqlDbType.Decimal).Value = model.valor_debito;
                    command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;

                    // Int output parameter, filled by the SET in the same batch.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                    // Converts the output value to int and writes it back to the caller's model
                    // object.
                    model.registro_1600_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CorDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }


            return model;
        }

        /// <summary>
        /// Updates supplier, amounts and movement date of the row matched by registro_1600_id.
        /// empresa_id is never changed here, and zero matching rows raises no error.
        /// </summary>
        public void AtualizarRegistro(RegistroSpedVendaCartao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE registro_1600" +
                        "      SET fornecedor_id = @fornecedor_id," +
                        "           valor_credito = @valor_credito ," +
                        "          valor_debito=@valor_debito," +
                        "          data_movimento=@data_movimento" +
                        "   WHERE registro_1600_id = @registro_1600_id";
                    command.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    command.Parameters.Add("@valor_credito", SqlDbType.Decimal).Value = model.valor_credito;
                    command.Parameters.Add("@valor_debito", SqlDbType.Decimal).Value = model.valor_debito;
                    // When data_movimento is null, the parameter is sent with no value.
                    command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    command.Parameters.Add("@registro_1600_id", SqlDbType.Int).Value = model.registro_1600_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CorDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a single row by primary key and returns true only when a row was actually
        /// removed.
        /// </summary>
        public bool ExcluirRegistro(RegistroSpedVendaCartao model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM registro_1600" +
                        "  WHERE registro_1600_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.registro_1600_id;

                    if (command.ExecuteNonQuery() > 0)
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
        /// Looks up one row by the key in Keys[0] and returns null when nothing matches. An empty
        /// Keys array throws.
        /// </summary>
        public RegistroSpedVendaCartao LocalizarRegistro(params object[] Keys)
        {
            RegistroSpedVendaCartao model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE registro_1600_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new RegistroSpedVendaCartao();
                            reader.Read();
                            model.registro_1600_id = reader.GetInt32(0);
                            model.empresa_id = reader.GetInt32(1);
                            model.fornecedor_id = reader.GetInt32(2);
                            model.valor_debito = reader.GetDecimal(3);
                            model.valor_credito = reader.GetDecimal(4);
                            // The movement date is the one nullable column; the other columns must
                            // be non-null or the typed getters throw.
                            model.data_movimento = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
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
        /// Lazy iterator like the registro_sped one: the query runs at first enumeration and the
        /// reader stays open until it ends. Unlike that one, it keeps the command's default
        /// timeout.
        /// </summary>
        public IEnumerable<RegistroSpedVendaCartao> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                // The filter text is appended directly and must begin with a space; an empty
                // string or null returns every row.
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
                        yield return new RegistroSpedVendaCartao()
                        {
                            registro_1600_id = reader.GetInt32(0),
                            empresa_id = reader.GetInt32(1),
                            fornecedor_id = reader.GetInt32(2),
                            valor_debito = reader.GetDecimal(3),
                            valor_credito = reader.GetDecimal(4),
                            data_movimento = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5)
                        };
                    }
                }
            }
        }
    }
}
