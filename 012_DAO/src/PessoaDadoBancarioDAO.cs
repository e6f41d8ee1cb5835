/*
 * Keeps each person's bank details (bank, agency and account) in pessoa_dado_bancario, and reads
 * them joined to banco so the bank name comes along. Each write runs one parameterized command on
 * the caller's connection, and only the insert can join a transaction. LocalizarRegistro returns
 * one typed object for a record id, while getDataTable returns all of one person's accounts as a
 * DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class PessoaDadoBancarioDAO
    {
        SqlConnection _connection;
        /// <summary>
        /// Column positions are 0 id, 1 pessoa_id, 2 banco_id, 3 nome_banco, 4 conta_bancaria, 5
        /// agencia. Rows whose banco_id has no matching banco row are not returned.
        /// </summary>
        private string SqlPadrao = "SELECT P.pessoa_dado_bancario_id, " +
                         "         P.pessoa_id, " +
                         "         P.banco_id, " +
	                     "	   B.nome_banco , " +
                         "         P.conta_bancaria , " +
                         "         P.agencia " +
                         "  FROM pessoa_dado_bancario P(NOLOCK) " +
                         "   INNER JOIN banco B(NOLOCK) ON(B.banco_id = P.banco_id) ";

        public PessoaDadoBancarioDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// The generated pessoa_dado_bancario_id is not read back, so the returned model still
        /// holds whatever id it had before the insert.
        /// </summary>
        public PessoaDadoBancario InserirRegistro(PessoaDadoBancario model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = " INSERT INTO pessoa_dado_bancario " +
                   "    (pessoa_id, " +
                   "     banco_id,  " +
                   "     conta_bancaria, " +
                   "     agencia) " + 
                   "  VALUES " +
                   "    (@pessoa_id, " +
                   "   @banco_id, " +
                   "   @conta_bancaria, " +
                   "   @agencia) ";
                   _Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                   _Command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                   _Command.Parameters.Add("@conta_bancaria", SqlDbType.NVarChar).Value = model.conta_bancaria;
                   _Command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                   // When the connection has a pending transaction, the command must carry it in
                   // order to execute, so callers inside one pass Tran.
                   if (Tran != null) { _Command.Transaction = Tran; }
                    _Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                throw ex;
            }

            return model;
        }
        /// <summary>
        /// Overwrites pessoa_id, banco_id, agencia and conta_bancaria from the model for the row
        /// matching its id. When no row matches, nothing is reported.
        /// </summary>
        public void AtualizarRegistro(PessoaDadoBancario model)
        {
            try
            {
                using (SqlCommand _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = "UPDATE pessoa_dado_bancario" +
                   "   SET pessoa_id = @pessoa_id," +
                   "      banco_id = @banco_id  ," +
                   "      agencia = @agencia  ," +
                   "      conta_bancaria = @conta_bancaria " +
                   " WHERE pessoa_dado_bancario_id = @pessoa_dado_bancario_id";
                   _Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                   _Command.Parameters.Add("@banco_id", SqlDbType.Int).Value = model.banco_id;
                   _Command.Parameters.Add("@conta_bancaria", SqlDbType.NVarChar).Value = model.conta_bancaria;
                   _Command.Parameters.Add("@agencia", SqlDbType.NVarChar).Value = model.agencia;
                   _Command.Parameters.Add("@pessoa_dado_bancario_id", SqlDbType.Int).Value = model.pessoa_dado_bancario_id;
                    _Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex){
                throw ex;
            }
        }
        /// <summary>
        /// Deletes by record id and returns true only when a row was removed.
        /// </summary>
        public bool ExcluirRegistro(PessoaDadoBancario model)
        {
            var linhasAfetadas = false;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = "DELETE FROM pessoa_dado_bancario " +
                                            "WHERE pessoa_dado_bancario_id=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_dado_bancario_id;
                    if (_Command.ExecuteNonQuery() > 0)
                    {
                        linhasAfetadas = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return linhasAfetadas;
        }

        public PessoaDadoBancario LocalizarRegistro(params object[] Keys)
        {
            PessoaDadoBancario model = null;
            try
            {
                using (SqlCommand select = this._connection.CreateCommand()) {
                    select.CommandType = CommandType.Text;
                    select.CommandText = SqlPadrao + "  WHERE P.pessoa_dado_bancario_id=@Id";
                    // Keys[0] must be convertible to int; an empty Keys array throws before any
                    // query runs.
                    select.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PessoaDadoBancario();
                            reader.Read();
                            model.pessoa_dado_bancario_id = reader.GetInt32(0);
                            model.pessoa_id = reader.GetInt32(1);
                            model.banco_id = reader.GetInt32(2);
                            // The text columns are read with GetString and no null check, so a
                            // null in nome_banco, conta_bancaria or agencia throws instead of
                            // producing a model.
                            model.nome_banco = reader.GetString(3);
                            model.conta_bancaria = reader.GetString(4);
                            model.agencia = reader.GetString(5);
                        }
                    }
                }
            }
            catch(Exception ex){
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Fill opens the connection if it is closed and returns it to that state afterwards, so
        /// this method does not need the connection open beforehand. The table holds one row per
        /// account of the person, with columns named as in the SELECT, and it is empty when the
        /// person has no account.
        /// </summary>
        public DataTable getDataTable(int IdPessoa)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SqlPadrao + " WHERE P.pessoa_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPessoa;
                try
                {
                    SqlDataAdapter _SQLAdapter = new SqlDataAdapter(command);
                    DataTable _Table = new DataTable();
                    _SQLAdapter.Fill(_Table);
                    return _Table;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

    }
}
