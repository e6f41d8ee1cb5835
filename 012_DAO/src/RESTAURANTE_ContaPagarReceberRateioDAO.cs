/*
 * Reads and writes rows of conta_pagar_receber_rateio. Each row ties a conta_pagar_receber record
 * to a centro_custo with a percentage, through a SqlConnection handed in by the caller. Every
 * method builds its own SqlCommand on that shared connection and never opens or closes it, so the
 * caller must open it beforehand and keep it open. InserirRegistro writes the generated key back
 * into the model, so later AtualizarRegistro and ExcluirRegistro calls, which match on
 * conta_pagar_receber_rateio_id, can target the same row. Only LocalizarRegistro accepts a
 * transaction; the other commands run with none attached.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class RESTAURANTE_ContaPagarReceberRateioDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// Shared column list for every read. The readers map fields by ordinal (0 rateio id, 1
        /// conta_pagar_receber_id, 2 percentual, 3 centro_custo_id), so this order must stay in
        /// step with them. The trailing space lets a WHERE clause be appended directly.
        /// </summary>
        String sSqlPadrao = @"SELECT conta_pagar_receber_rateio_id,         conta_pagar_receber_id ,        percentual ,         centro_custo_id     FROM conta_pagar_receber_rateio (NOLOCK) ";
        public RESTAURANTE_ContaPagarReceberRateioDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public ContaPagarReceberRateio InserirRegistro(ContaPagarReceberRateio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY returns the key generated by this INSERT in the same scope
                    // and hands it back through the output parameter @id.
                    cmd.CommandText = @"INSERT INTO conta_pagar_receber_rateio(conta_pagar_receber_id,percentual,centro_custo_id )
                    VALUES(@conta_pagar_receber_id,@percentual,@centro_custo_id); SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.IdContaPagarReceber;
                    cmd.Parameters.Add("@percentual", SqlDbType.Decimal).Value = model.Percentual;
                    cmd.Parameters.Add("@centro_custo_id", SqlDbType.Int).Value = model.IdCentroCusto;
                    // AddWithValue with 0 types @id as Int32. After execution its value is
                    // replaced by the identity of the new row.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // The key is written into the same model instance that the method returns, so
                    // the caller's object now refers to the stored row.
                    model.IdContaPagarReceberRateio = Convert.ToInt32(cmd.Parameters["@id"].Value);


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(ContaPagarReceberRateio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Matches on conta_pagar_receber_rateio_id only. The row's link to its
                    // conta_pagar_receber stays as stored, and only percentual and centro_custo_id
                    // change.
                    cmd.CommandText = @" UPDATE conta_pagar_receber_rateio
      SET percentual = @percentual,
           centro_custo_id = @centro_custo_id    WHERE conta_pagar_receber_rateio_id = @conta_pagar_receber_rateio_id";

                    cmd.Parameters.Add("@conta_pagar_receber_id", SqlDbType.Int).Value = model.IdContaPagarReceber;
                    cmd.Parameters.Add("@percentual", SqlDbType.Decimal).Value = model.Percentual;
                    cmd.Parameters.Add("@centro_custo_id", SqlDbType.Int).Value = model.IdCentroCusto;
                    cmd.Parameters.Add("@conta_pagar_receber_rateio_id", SqlDbType.Int).Value = model.IdContaPagarReceberRateio;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool ExcluirRegistro(ContaPagarReceberRateio model)
        {
            bool Result = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM conta_pagar_receber_rateio WHERE conta_pagar_receber_rateio_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdContaPagarReceberRateio;

                    // A key of zero or less means the model was never inserted. The delete is
                    // skipped and false is returned without touching the database.
                    if (model.IdContaPagarReceberRateio > 0)
                    {
                        // Returns true only when a row was removed. A positive key with no
                        // matching row gives false.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            Result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Result;
        }


        /// <summary>
        /// Looks up by the parent conta_pagar_receber_id, not by the rateio key. When several rows
        /// share that parent, only the first row the reader returns is mapped, and no ORDER BY
        /// fixes which one that is. Returns null when nothing matches.
        /// </summary>
        public ContaPagarReceberRateio LocalizarRegistro(int IdContaPagarReceber,SqlTransaction tran) 
        {


            ContaPagarReceberRateio c = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = this.sSqlPadrao+" WHERE conta_pagar_receber_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = IdContaPagarReceber;
                    
                    // The transaction is attached only when one is given. That lets this read see
                    // rows written earlier in the same uncommitted transaction.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            c = new ContaPagarReceberRateio();
                            dr.Read();
                            c.IdContaPagarReceberRateio = dr.GetInt32(0);
                            c.IdContaPagarReceber = dr.GetInt32(1);
                            c.Percentual = dr.GetDecimal(2);
                            c.IdCentroCusto = dr.GetInt32(3);
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return c;
        }


        //OBTER DATATABLE
        public DataTable getDataTable(String sqlConsulta)
        {
            // Runs the caller's SQL text as it is and buffers the whole result in a new DataTable.
            // SqlDataAdapter.Fill opens the connection itself if it is closed and restores that
            // state afterwards.
            using (SqlCommand cmd = this._connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;


                try
                {

                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    DataTable dataTable = new DataTable();
                    da.Fill(dataTable);
                    return dataTable;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }
        //TODOS REGISTROS CONFORME WHERE
        public IEnumerable<ContaPagarReceberRateio> TodosRegistros(String cWHERE)
        {
            // As an iterator, this method runs nothing until enumeration begins. The reader then
            // stays open across each yield, so the connection stays busy until the loop ends or
            // the enumerator is disposed.
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // cWHERE is appended verbatim after the column list, so it must carry its own
                // WHERE keyword. For example, "WHERE percentual > 0" gives "...(NOLOCK) WHERE
                // percentual > 0". A null cWHERE concatenates as empty and also yields the
                // unfiltered query.
                if (cWHERE == "")
                {
                    cmd.CommandText = this.sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                       
                        yield return new ContaPagarReceberRateio
                        {
                       IdContaPagarReceberRateio = dr.GetInt32(0),
                       IdContaPagarReceber = dr.GetInt32(1),
                       Percentual =dr.GetDecimal(2),
                       IdCentroCusto = dr.GetInt32(3)
                    };
                    }
                }

            }
        }
    }
}
