using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class Pessoa_ValeCreditoDAO
    {
        /// <summary>
        /// Shared by every command this class creates; it is never opened, closed or disposed here,
        /// so it must already be open when any method is called.
        /// </summary>
        private SqlConnection _connection;
        
        public Pessoa_ValeCreditoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Column order is a contract: the readers use ordinals 0 to 9 in exactly this order.
        /// NOLOCK reads without shared locks and can return rows another transaction has not
        /// committed. Callers append their own WHERE text after the trailing space.
        /// </summary>
        private string sSqlPadrao = "SELECT pessoa_vale_credito_id         ,pessoa_id        ,nf_saida_id          ,valor         ,data_movimento         ,data_cadastro         ,usuario_cadastro_id         ,empresa_id         ,terminal_id        ,observacao     FROM pessoa_vale_credito (NOLOCK) ";

        /// <summary>
        /// Inserts the model and writes the new identity back into the same instance, which is also
        /// the return value. data_cadastro is not in the column list, so its value comes from the
        /// database side.
        /// </summary>
        public Pessoa_ValeCredito InserirRegistro(Pessoa_ValeCredito model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;

                    // SET @id = SCOPE_IDENTITY() runs in the same batch, so it returns the
                    // identity generated by this INSERT and not one generated by a trigger.
                    Command.CommandText = "INSERT INTO pessoa_vale_credito(pessoa_id,nf_saida_id,valor, data_movimento, usuario_cadastro_id, sincronizado ,terminal_id , pagamento_id , empresa_id, observacao )  VALUES(@pessoa_id,@nf_saida_id,@valor, @data_movimento, @usuario_cadastro_id, @sincronizado ,@terminal_id , @pagamento_id , @empresa_id, @observacao); SET @id = SCOPE_IDENTITY()";
                    Command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    Command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    Command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.terminal_id;
                    Command.Parameters.Add("@pagamento_id", SqlDbType.Int).Value = model.pagamento_id;
                    Command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    Command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    Command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    Command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    Command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 makes the output parameter an int; ExecuteNonQuery
                    // replaces the 0 with the new id.
                    Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // Without a transaction the statement commits on its own as soon as it runs.
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;   //adiciona essa transação ao command
                    }

                    Command.ExecuteNonQuery();

                    model.pessoa_vale_credito_id = Convert.ToInt32(Command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                // The failure is logged first and then rethrown, so the caller still sees the
                // exception and the model gets no id.
                MsgErroException.GeraMsgException("Metodo : BalancoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// Rewrites pessoa_id, data_movimento, valor, observacao and nf_saida_id of the row with
        /// the model's id. No row count is checked, so an id that matches nothing changes nothing
        /// and raises no error.
        /// </summary>
        public void AtualizarRegistro(Pessoa_ValeCredito model, SqlTransaction Tran = null)
        {

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;

                    Command.CommandText = " UPDATE pessoa_vale_credito " +
                                          "     SET pessoa_id = @pessoa_id, " +
                                          "          data_movimento = @data_movimento, " +
                                          "           valor=@valor, " +
                                          "          observacao=@observacao, " +
                                          "         nf_saida_id=@nf_saida_id " +
                                          "  WHERE pessoa_vale_credito_id = @pessoa_vale_credito_id";
                    Command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    Command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    Command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    Command.Parameters.Add("@data_movimento", SqlDbType.DateTime).Value = model.data_movimento;
                    Command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    Command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;

                    Command.Parameters.Add("@pessoa_vale_credito_id", SqlDbType.Int).Value = model.pessoa_vale_credito_id;

                    if (Tran != null)
                    {
                        Command.Transaction = Tran;   //adiciona essa transação ao command
                    }

                    Command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BalancoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reads only pessoa_vale_credito_id from the model. Returns true when at least one row was
        /// deleted and false when the id matched nothing.
        /// </summary>
        public bool ExcluirRegistro(Pessoa_ValeCredito model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;

                    Command.CommandText = "DELETE FROM pessoa_vale_credito WHERE pessoa_vale_credito_id=@Id";

                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_vale_credito_id;
                    if (Command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return retorno;


        }

        /// <summary>
        /// Removes every credit row linked to the given nf_saida_id, possibly several. Returns true
        /// if any were removed. Tran may be null.
        /// </summary>
        public bool ExcluirRegistro_nf_saida(int nf_saida_id, SqlTransaction Tran)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;



                    Command.CommandText = "DELETE FROM pessoa_vale_credito WHERE nf_saida_id=@Id";

                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = nf_saida_id;
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;   //adiciona essa transação ao command
                    }
                    if (Command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return retorno;


        }

        /// <summary>
        /// Keys[0] is the id. An empty Keys array throws IndexOutOfRangeException. Returns null
        /// when no row matches. Otherwise only the first row is read.
        /// </summary>
        public Pessoa_ValeCredito LocalizarRegistro(params object[] Keys)
        {

            Pessoa_ValeCredito model = null;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {

                    Command.CommandType = CommandType.Text;

                    Command.CommandText = sSqlPadrao + " WHERE pessoa_vale_credito_id=@Id";

                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader registro = Command.ExecuteReader())
                    {
                        if (registro.HasRows)
                        {
                            model = new Pessoa_ValeCredito();
                            registro.Read();
                            model.pessoa_vale_credito_id = registro.GetInt32(0);
                            model.pessoa_id = registro.GetInt32(1);
                            // GetInt32 on columns 0 to 2 needs non-NULL values, or the read
                            // throws. Nullable columns get defaults instead: valor 0,
                            // data_movimento null, observacao "". Fields not read here keep their
                            // defaults.
                            model.nf_saida_id = registro.GetInt32(2);
                            model.valor = registro.IsDBNull(3) ? 0 : registro.GetDecimal(3);
                            model.data_movimento = registro.IsDBNull(4) ? (DateTime?)null : registro.GetDateTime(4);
                            model.observacao = registro.IsDBNull(9) ? "" : registro.GetString(9);



                        }

                    }
                }


            }
            catch (Exception err) { throw err; }
            return model;

        }

        /// <summary>
        /// cWHERE is appended verbatim, so it must contain the WHERE keyword itself, for example
        /// "WHERE pessoa_id = 5". Both "" and null select all rows, because concatenating null adds
        /// nothing. The command and reader stay open until enumeration ends or the enumerator is
        /// disposed.
        /// </summary>
        public IEnumerable<Pessoa_ValeCredito> TodosRegistros(string cWHERE)
        {


            using (SqlCommand Command = _connection.CreateCommand())
            {

                Command.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    Command.CommandText = sSqlPadrao;
                }
                else
                {
                    Command.CommandText = sSqlPadrao + cWHERE;
                }

                using (SqlDataReader registro = Command.ExecuteReader())
                {
                    while (registro.Read())
                    {
                        // Columns 6 to 8 are read with GetInt32, so a NULL in usuario_cadastro_id,
                        // empresa_id or terminal_id throws during enumeration. NULL dates become
                        // null and a NULL observacao becomes "".
                        yield return new Pessoa_ValeCredito
                        {
                            pessoa_vale_credito_id = registro.GetInt32(0),
                            pessoa_id = registro.GetInt32(1),
                            nf_saida_id = registro.GetInt32(2),
                            valor = registro.IsDBNull(3) ? 0 : registro.GetDecimal(3),
                            data_movimento = registro.IsDBNull(4) ? (DateTime?)null : registro.GetDateTime(4),
                            data_cadastro = registro.IsDBNull(5) ? (DateTime?)null : registro.GetDateTime(5),
                            usuario_cadastro_id = registro.GetInt32(6),
                            empresa_id = registro.GetInt32(7),
                            terminal_id = registro.GetInt32(8),
                            observacao = registro.IsDBNull(9) ? "" : registro.GetString(9)


                        };

                    }
                }
            }
        }

        /// <summary>
        /// excluir todos que estão ligados a esse pagamentoid
        /// </summary>
        public bool ExcluirPagamento(int idPagamento, SqlTransaction Tran)
        {
            // Id 0 returns false without touching the database, so rows whose pagamento_id is 0
            // are never deleted here.
            if (idPagamento == 0) { return false; }
            bool retorno = false;

            try
            {
                using (SqlCommand Command = _connection.CreateCommand())
                {
                    Command.CommandType = CommandType.Text;

                    Command.CommandText = "DELETE FROM pessoa_vale_credito  WHERE pagamento_id=@Id";

                    Command.Parameters.Add("@Id", SqlDbType.Int).Value = idPagamento;
                    if (Tran != null)
                    {
                        Command.Transaction = Tran;   //adiciona essa transação ao command
                    }

                    if (Command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return retorno;


        }

        /// <summary>
        /// Runs the caller's complete SQL text and reads only column 0 of each row, which must be a
        /// decimal column; NULL becomes 0. Each row yields a model in which only valor is set. A
        /// single aggregate such as SUM yields exactly one item.
        /// </summary>
        public IEnumerable<Pessoa_ValeCredito> SaldoValeCredito(string sql)
        {


            using (SqlCommand Command = _connection.CreateCommand())
            {

                Command.CommandType = CommandType.Text;
                Command.CommandText = sql; 

                using (SqlDataReader registro = Command.ExecuteReader())
                {
                    while (registro.Read())
                    {
                        yield return new Pessoa_ValeCredito
                        {
                            valor = registro.IsDBNull(0) ? 0 : registro.GetDecimal(0)
                        };

                    }
                }
            }
        }
    }


}
