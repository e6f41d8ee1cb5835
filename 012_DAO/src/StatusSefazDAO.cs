/*
 * Reads and writes the status_sefaz table, which pairs a status_id with a motivo text, through a
 * connection passed in by the caller. Each method creates its own command on that connection, and
 * none of them opens or closes it. Apart from getDataTable, whose SqlDataAdapter opens a closed
 * connection itself, the caller must open the connection first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class StatusSefazDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// Base query with no WHERE clause. Callers append one, and the trailing space lets the
        /// appended text follow directly.
        /// </summary>
        string sSqlPadrao = @"SELECT status_id, motivo 
     FROM status_sefaz ";

        public StatusSefazDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Returns the model it was given unchanged; the id comes from the model, not from the
        /// database.
        /// </summary>
        public StatusSefaz InserirRegistro(StatusSefaz model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"INSERT INTO status_sefaz(status_id, motivo ) 
                                                  VALUES(@status_id, @motivo)";

                    cmd.Parameters.Add("@status_id", SqlDbType.Int).Value = model.IdStatusSefaz;

                    cmd.Parameters.Add("@motivo", SqlDbType.NVarChar).Value = model.Motivo;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }

        public bool ExcluirRegistro(StatusSefaz model)
        {

            bool result = false;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM status_sefaz  WHERE status_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdStatusSefaz;

                    // True when at least one row with that status_id was deleted, false when none
                    // matched.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Only Keys[0] is used, as the status_id, so calling with no keys throws
        /// IndexOutOfRangeException. Returns null when no row matches.
        /// </summary>
        public StatusSefaz LocalizarRegistro(params object[] Keys)
        {
            StatusSefaz nsStatusSefaz = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE status_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader registro = cmd.ExecuteReader())
                    {
                        if (registro.HasRows)
                        {
                            nsStatusSefaz = new StatusSefaz();
                            registro.Read();
                            // status_id is read by name and parsed from its text, while motivo is
                            // read by position; a null motivo makes GetString throw.
                            nsStatusSefaz.IdStatusSefaz = int.Parse(registro["status_id"].ToString());
                            nsStatusSefaz.Motivo = registro.GetString(1);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return nsStatusSefaz;

        }

        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand interCommand = _connection.CreateCommand())
            {
                interCommand.CommandType = CommandType.Text;

                interCommand.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(interCommand);
                    DataTable dt = new DataTable();
                    // Fill loads the whole result of the given SQL into a new DataTable.
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        public IEnumerable<StatusSefaz> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                // A non-empty cWHERE is appended as is, so it must carry its own WHERE keyword. A
                // null cWHERE is not equal to "", but it concatenates as empty text and gives the
                // base query.
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }

                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var o = new StatusSefaz();
                        // There are no null checks here; a null column throws during enumeration.
                        o.IdStatusSefaz = dr.GetInt32(0);
                        o.Motivo = dr.GetString(1);
                        yield return o;
                    }//end while principal
                }//fim using datareader

            }//fin using commmad


        }



    }
}
