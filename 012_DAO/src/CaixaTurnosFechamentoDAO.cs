/*
 * Writes and reads the per-payment-method closing amounts of a cashier shift in
 * caixa_turnos_fechamento. Inserts, updates and the sync flag accept an optional SqlTransaction so
 * they can join a larger unit of work on the shared connection, while delete and lookup run
 * without one. Reads share the column list in sSqlPadrao, so ordinals 0 to 3 in every reader
 * follow that SELECT rather than the table layout. Insert writes the new identity back into the
 * model, and that id is the key later update, delete and lookup calls use.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class CaixaTurnosFechamentoDAO
    {

        /// <summary>
        /// Caller-owned connection used by every command; it must be open before any method runs.
        /// </summary>
        private SqlConnection _connection;

        string sSqlPadrao = " SELECT T.caixa_turnos_fechamento_id, " +
            " T.caixa_turnos_id , " +
            "T.forma_pagamento_id, " +
            "T.valor " +
            "         FROM caixa_turnos_fechamento T(NOLOCK) ";


        public CaixaTurnosFechamentoDAO(SqlConnection connection)
        {

            _connection = connection;
        }


        /// <summary>
        /// Inserts one closing row and returns the same model with caixa_turnos_fechamento_id set
        /// to the new identity.
        /// </summary>
        public CaixaTurnosFechamento InserirRegistro(CaixaTurnosFechamento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch, so it captures the
                    // identity produced by this insert and not one produced by a trigger.
                    command.CommandText = @"INSERT INTO caixa_turnos_fechamento(caixa_turnos_id, forma_pagamento_id , valor ) " +
                    " VALUES(@caixa_turnos_id, @forma_pagamento_id , @valor) SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@caixa_turnos_id", SqlDbType.Int).Value = model.caixa_turnos_id;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    // AddWithValue with 0 infers an Int parameter, and marking it Output lets the
                    // batch hand the identity back after execution.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // When the connection has a pending local transaction, SqlClient requires the
                    // command to be enlisted in it. A null Tran leaves the command running on its
                    // own.
                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();
                    // Example: if the table's last identity was 41, the new row gets 42 and the
                    // model now carries 42.
                    model.caixa_turnos_fechamento_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Changes only forma_pagamento_id and valor of the row with the model's id.
        /// caixa_turnos_id stays as inserted, and an unknown id updates nothing without error.
        /// </summary>
        public void AtualizarRegistro(CaixaTurnosFechamento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @" UPDATE caixa_turnos_fechamento " +
                    "     SET forma_pagamento_id = @forma_pagamento_id, " +
                    "         valor = @valor " +
                    "  WHERE caixa_turnos_fechamento_id = @caixa_turnos_fechamento_id ";
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.forma_pagamento_id;
                    command.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    command.Parameters.Add("@caixa_turnos_fechamento_id", SqlDbType.Int).Value = model.caixa_turnos_fechamento_id;

                    if (Tran != null)
                        command.Transaction = Tran;

                    command.ExecuteNonQuery();

                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
          
        }

        /// <summary>
        /// Deletes by id and returns true only when a row was removed. It has no transaction
        /// parameter, so SqlClient rejects it while the connection has a pending local transaction.
        /// </summary>
        public bool ExcluirRegistro(CaixaTurnosFechamento model)
        {
            bool _isOk = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM caixa_turnos_fechamento " +
                    " WHERE caixa_turnos_fechamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.caixa_turnos_fechamento_id;
                    if (command.ExecuteNonQuery() > 0)
                        _isOk = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return _isOk;
        }

        /// <summary>
        /// Returns the row whose id equals Keys[0], or null when none matches; an empty Keys array
        /// throws.
        /// </summary>
        public CaixaTurnosFechamento LocalizarRegistro(params object[] Keys)
        {
            CaixaTurnosFechamento model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE t.caixa_turnos_fechamento_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader sqlDataReader = command.ExecuteReader())
                    {
                        if (sqlDataReader.HasRows)
                        {
                            model = new CaixaTurnosFechamento();
                            sqlDataReader.Read();
                            model.caixa_turnos_fechamento_id = sqlDataReader.GetInt32(0);
                            model.caixa_turnos_id = sqlDataReader.GetInt32(1);
                            model.forma_pagamento_id = sqlDataReader.GetInt32(2);
                            model.valor = sqlDataReader.GetDecimal(3);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Sets sincronizado to 'S' on the rows whose caixa_abertura_fechamento_id equals _id,
        /// inside Tran when one is given. No matching rows is not an error.
        /// </summary>
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE caixa_turnos_fechamento " +
                    " SET sincronizado = 'S'" +
                    "   WHERE caixa_abertura_fechamento_id = @id";

                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;
                    if (Tran != null)
                        command.Transaction = Tran;
                    command.ExecuteNonQuery();

                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
         
        }





        /// <summary>
        /// Lazily yields every row from sSqlPadrao plus cWHERE, which must start with its own WHERE
        /// keyword. An empty string gives all rows, and so does null, because concatenating null
        /// adds nothing.
        /// </summary>
        public IEnumerable<CaixaTurnosFechamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // Only exactly "" skips the append; a whitespace-only string is appended and still
                // forms valid SQL.
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;
                // The query runs when enumeration starts, and the reader holds the connection
                // until enumeration finishes or is disposed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new CaixaTurnosFechamento
                        {
                            caixa_turnos_fechamento_id = reader.GetInt32(0),
                            caixa_turnos_id = reader.GetInt32(1),
                            forma_pagamento_id = reader.GetInt32(2),
                            valor = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,

                        };
                    }
                }
            }
        }
    }
}
