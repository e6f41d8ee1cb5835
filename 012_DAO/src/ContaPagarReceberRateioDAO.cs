/*
 * Maps rows of the conta_pagar_receber_rateio table to ContaPagarReceberRateio models over a
 * SqlConnection supplied by the caller, which every method reuses to create its own command.
 * Inserts read the new identity back into the model, updates and deletes are keyed by the rateio
 * id, and lookups and listings share one SELECT whose column order fixes the reader ordinals 0 to
 * 3. Only LocalizarRegistro accepts a transaction; the other methods run their commands on the
 * connection without one.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
namespace DAO
{
    public class ContaPagarReceberRateioDAO
    {
        /// <summary>
        /// Shared by every method; it must be open before ExecuteNonQuery or ExecuteReader runs,
        /// and nothing here closes or disposes it.
        /// </summary>
        private SqlConnection _connection;
        string sSqlPadrao = @"SELECT conta_pagar_receber_rateio_id
        ,conta_pagar_receber_id 
        ,percentual 
        ,centro_custo_id 
    FROM conta_pagar_receber_rateio (NOLOCK) ";
        public ContaPagarReceberRateioDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one apportionment row and returns the same model instance with its new identity
        /// set.
        /// </summary>
        public ContaPagarReceberRateio InserirRegistro(ContaPagarReceberRateio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"INSERT INTO conta_pagar_receber_rateio(conta_pagar_receber_id,percentual,centro_custo_id ) 
                                                                   VALUES(@conta_pagar_receber_id,@percentual,@centro_custo_id); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.IdContaPagarReceber;
                    cmd.Parameters.Add("@percentual", System.Data.SqlDbType.Decimal).Value = model.Percentual;
                    cmd.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = model.IdCentroCusto;
                    // AddWithValue with the int 0 types @id as Int; the batch copies
                    // SCOPE_IDENTITY, the identity made by this INSERT, into it, and it is read
                    // back after ExecuteNonQuery.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    model.IdContaPagarReceberRateio = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return model;
        }
        /// <summary>
        /// Overwrites percentual and centro_custo_id of the row whose rateio id matches the model;
        /// conta_pagar_receber_id is not part of the SET list, so the row's parent link is
        /// unchanged.
        /// </summary>
        public void AtualizarRegistro(ContaPagarReceberRateio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @" UPDATE conta_pagar_receber_rateio
	                                        SET percentual = @percentual,
                                                centro_custo_id= @centro_custo_id                                  
                                        WHERE conta_pagar_receber_rateio_id = @conta_pagar_receber_rateio_id";
                    cmd.Parameters.Add("@conta_pagar_receber_id", System.Data.SqlDbType.Int).Value = model.IdContaPagarReceber;
                    cmd.Parameters.Add("@percentual", System.Data.SqlDbType.Decimal).Value = model.Percentual;
                    cmd.Parameters.Add("@centro_custo_id", System.Data.SqlDbType.Int).Value = model.IdCentroCusto;
                    cmd.Parameters.Add("@conta_pagar_receber_rateio_id", System.Data.SqlDbType.Int).Value = model.IdContaPagarReceberRateio;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// Returns true only when a row was deleted; an id of 0 or -1 returns false without running
        /// the command, and an id with no matching row returns false after it.
        /// </summary>
        public bool ExcluirRegistro(ContaPagarReceberRateio model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_pagar_receber_rateio WHERE conta_pagar_receber_rateio_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.IdContaPagarReceberRateio;
                    if (model.IdContaPagarReceberRateio > 0)
                    {
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return ret;
        }
        public ContaPagarReceberRateio LocalizarRegistro(int IdContaPagarReceber, SqlTransaction tran)
        {
            ContaPagarReceberRateio Param = null;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE conta_pagar_receber_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = IdContaPagarReceber;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Param = new ContaPagarReceberRateio();
                            reader.Read();
                            Param.IdContaPagarReceberRateio = reader.GetInt32(0);
                            Param.IdContaPagarReceber = reader.GetInt32(1);
                            Param.Percentual = reader.GetDecimal(2);
                            Param.IdCentroCusto = reader.GetInt32(3);
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return Param;
        }
        /// <summary>
        /// Runs a caller-written query and returns its rows in a new DataTable; SqlDataAdapter.Fill
        /// opens the connection if it is closed and returns it to closed afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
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
        /// Yields one model per matching row; as an iterator, nothing runs until enumeration
        /// starts, and the reader stays open until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<ContaPagarReceberRateio> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty filter selects the whole table; a null filter reaches the else branch
                // but concatenates to the same base query, while text such as "WHERE
                // conta_pagar_receber_id = 5" follows the base query's trailing space.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ContaPagarReceberRateio()
                        {
                            IdContaPagarReceberRateio = reader.GetInt32(0),
                            IdContaPagarReceber = reader.GetInt32(1),
                            Percentual = reader.GetDecimal(2),
                            IdCentroCusto = reader.GetInt32(3),
                        };
                    }
                }
            }
        }
    }
}
