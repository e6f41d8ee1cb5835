/*
 * Stores, deletes and lists rows of the registro_0205 table through a SqlConnection owned by the
 * caller. Each row pairs a product id with an earlier item code and description and an optional
 * date range. Inserts can join a caller's transaction and return the generated id in the model;
 * deletes and listing run without one. Nullable dates are converted to and from database NULL on
 * both the write and the read path.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace DAO
{
    public class Registro0205DAO
    {

        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT registro_0205_id " +
                                     "        ,produto_id " +
                                     "        ,cod_ant_item " +
                                     "        ,desc_ant_item " +
                                     "        ,data_ini " +
                                     "        ,data_fim " +
                                     " FROM registro_0205 (NOLOCK) ";
        public Registro0205DAO(SqlConnection connection)
        {
            _connection = connection;

        }

        /// <summary>
        /// Inserts one row and attaches Tran when it is given, which is required when the
        /// connection has an open transaction. It then writes the SCOPE_IDENTITY value into
        /// model.registro0205_id before returning the same model.
        /// </summary>
        public Registro0205 InserirRegistro(Registro0205 model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO registro_0205(" +
                                            " produto_id " +
                                            " ,cod_ant_item " +
                                            " , desc_ant_item" +
                                            ", data_ini, data_fim " +
                                            " ) " +
                                  " VALUES(  @produto_id " +
                                            ",@cod_ant_item " +
                                            ", @desc_ant_item" +
                                            ", @data_ini, @data_fim" +
                                            "); SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add("@cod_ant_item", System.Data.SqlDbType.NVarChar).Value = model.cod_ant_item;
                    command.Parameters.Add("@desc_ant_item", System.Data.SqlDbType.NVarChar).Value = model.desc_ant_item;
                    // Boxing a DateTime? with no value yields null, so ?? substitutes DBNull.Value
                    // and the column is written as SQL NULL. For example, data_fim = null stores
                    // NULL, while a data_ini holding a date stores that date.
                    command.Parameters.Add("@data_ini", System.Data.SqlDbType.DateTime).Value = (object)model.data_ini ?? DBNull.Value;
                    command.Parameters.Add("@data_fim", System.Data.SqlDbType.DateTime).Value = (object)model.data_fim ?? DBNull.Value;
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();
                    model.registro0205_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BancoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Deletes by registro0205_id and returns true only if a row was removed. Having no
        /// transaction parameter, it cannot run while a transaction is open on the connection.
        /// </summary>
        public bool ExcluirRegistro(Registro0205 model)
        {
            bool processOk = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM registro_0205 WHERE registro_0205_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.registro0205_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        processOk = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return processOk;
        }

        #region " Rotina para Trazer todos os registros "
        /// <summary>
        /// Lazily streams rows of the base query followed verbatim by cWHERE; null or "" means no
        /// filter. The id and produto_id must be non-NULL. Text columns default to "" and dates
        /// come back as null, matching how InserirRegistro writes missing dates.
        /// </summary>
        public IEnumerable<Registro0205> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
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
                        yield return new Registro0205()
                        {
                            registro0205_id = reader.GetInt32(0),
                            produto_id = reader.GetInt32(1),
                            cod_ant_item = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            desc_ant_item = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            data_ini = reader.IsDBNull(4) ? null : (DateTime?)reader.GetDateTime(4),
                            data_fim = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5),
                        };
                    }
                }
            }
        }
        #endregion
    }
}
