/*
 * Reads and writes rows of the ANP table over a SqlConnection handed in by the caller, mapping
 * each row to an ANP object with anp_id, codigo_anp and nome_anp. Every method builds its own
 * SqlCommand on that shared connection, so the connection must already be open before any call,
 * and the class never opens, closes or disposes it. Lookups share the sSqlPadrao SELECT, and the
 * ordinal reads rely on its column order of id, code, name. Insert writes the new identity back
 * into the model it returns, while delete reports whether any row went away.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class ANPDAO : IDao<ANP>, IDisposable
    {
        /// <summary>
        /// Shared by every command and owned by the caller, which must keep it open for as long as
        /// this object is used.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Base SELECT reused by the lookups, which append their own WHERE clause; readers index
        /// its columns as 0 = anp_id, 1 = codigo_anp, 2 = nome_anp, so reordering the list breaks
        /// every reader.
        /// </summary>
        string sSqlPadrao = "SELECT anp_id, codigo_anp, nome_anp      FROM ANP (NOLOCK)";

        public ANPDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Returns the anp_id of the first row whose codigo_anp equals the given code, or 0 when
        /// none matches; if several rows share the code, only the first one read is used.
        /// </summary>
        public int LocalizarIdAnp(string Codigo_anp)
        {
            int id = 0;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE codigo_anp=@codigo_anp";
                    cmd.Parameters.Add("@codigo_anp", System.Data.SqlDbType.NVarChar).Value = Codigo_anp;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            dr.Read();
                            id = dr.GetInt32(0);
                        }
                    }//fecha datareader
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return id;
        }//fecha LocalizarIdAnp

        public ANP InserirRegistro(ANP model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch, so @id receives the
                    // identity created by this INSERT rather than one made by another session or
                    // trigger.
                    cmd.CommandText = "INSERT INTO ANP(codigo_ANP, nome_ANP) " +
                        " VALUES(  @codigo_anp, @nome_anp ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@codigo_anp", System.Data.SqlDbType.NVarChar).Value = model.codigo_anp;
                    cmd.Parameters.Add("@nome_anp", System.Data.SqlDbType.NVarChar).Value = model.nome_anp;

                    // AddWithValue with 0 types the parameter as Int, and marking it Output lets
                    // the batch write the new key back into it.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.anp_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                // Reports the method name and error text through MsgErroException, then rethrows,
                // so callers still see the failure.
                MsgErroException.GeraMsgException("Metodo : ANPDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }//fecha InserirRegistro

        public void AtualizarRegistro(ANP model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Matches on anp_id, so the model must carry the key of an existing row; with
                    // no match nothing changes and no error is raised.
                    cmd.CommandText = " UPDATE ANP      SET " +
                        "codigo_anp = @codigo_anp,           nome_anp = @nome_anp " +
                        "   WHERE anp_id = @anp_id";

                    cmd.Parameters.Add("@codigo_anp", System.Data.SqlDbType.NVarChar).Value = model.codigo_anp;
                    cmd.Parameters.Add("@nome_anp", System.Data.SqlDbType.NVarChar).Value = model.nome_anp;
                    cmd.Parameters.Add("@anp_id", System.Data.SqlDbType.Int).Value = model.anp_id;
                    cmd.ExecuteNonQuery();
                }
            }//fecha try
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ANPDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }//fecha AtualizarRegistro

        /// <summary>
        /// Leaves _connection alone because the caller owns it.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(ANP model)
        {
            bool registokey = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM ANP " +
                        " WHERE anp_id=@Id";

                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.anp_id;
                    // ExecuteNonQuery returns the affected row count: a deleted row gives 1 and so
                    // true, while an unknown anp_id gives 0 and so false.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        registokey = true;
                    }
                }//fecha comando
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return registokey;
        }//fecha ExcluirRegistro

        public ANP LocalizarRegistro(params object[] Keys)
        {
            ANP model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE anp_id=@Id";
                    // Only Keys[0] is used, as the anp_id; extra keys are ignored and an empty
                    // array throws IndexOutOfRangeException.
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new ANP();
                            dr.Read();
                            model.anp_id = dr.GetInt32(0);
                            model.codigo_anp = dr.GetString(1);
                            model.nome_anp = dr.GetString(2);

                        }
                    }
                }//fecha command
            }//fecha try
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        } //fecha LocalizarRegistro

        /// <summary>
        /// An iterator: the query runs only when enumeration starts, and the open reader keeps the
        /// connection busy until the loop ends or the enumerator is disposed. cWHERE is appended
        /// straight after the FROM clause with no separator, so a filter must begin with a space
        /// and WHERE, as in " WHERE anp_id &gt; 10"; an empty string returns every row.
        /// </summary>
        public IEnumerable<ANP> TodosRegistros(string cWHERE)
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
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new ANP
                        {
                            anp_id = dr.GetInt32(0),
                            codigo_anp = dr.GetString(1),
                            nome_anp = dr.GetString(2)
                        };
                    }
                }
            }
        }//fecha TodosRegistros

        public List<ANP> ListaTodosRegistros(ANP model)
        {
            throw new NotSupportedException();
        }
    }//fecha class
}//fecha namespace
