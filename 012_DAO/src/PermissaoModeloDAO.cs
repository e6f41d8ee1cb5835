/*
 * Inserts and looks up rows of permissao_modelo, and lists rows of permissao_modelo_temp, mapping
 * both to PermissaoModelo objects through the same five-column layout. Insert and the two listing
 * methods accept an optional SqlTransaction so they can run inside work the caller has already
 * started on the shared connection. Two methods run SQL text supplied by the caller: one returns
 * only the first id, the other a full DataTable. The class itself never opens or closes the
 * connection.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class PermissaoModeloDAO
    {
        /// <summary>
        /// Shared by every command. When a local transaction is pending on this connection,
        /// SqlClient rejects commands that are not enlisted in it, so Tran must be passed in that
        /// case.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The column order fixes the reader indexes: 0 id, 1 nome_form, 2 modulo, 3 nome, 4 menu.
        /// Any change here must be mirrored in each mapping below.
        /// </summary>
        string sSqlPadrao = @" SELECT permissao_modelo_id " +
                             " ,  nome_form " +
                             " ,  modulo " +
                             " , nome " +
                             " , menu " +
                             " FROM permissao_modelo ";


        public PermissaoModeloDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        public PermissaoModelo InserirRegistro(PermissaoModelo model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Four text values are inserted, and SCOPE_IDENTITY() is copied into @id in
                    // the same batch. The new key is then written to IdPermissoeModelo's field
                    // IdPermissaoModelo on the model that is returned.
                    cmd.CommandText = "INSERT INTO permissao_modelo(nome_form, Nome , menu, Modulo) " +
                                    " VALUES(@nome_form, @Nome , @menu, @Modulo); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@nome_form", SqlDbType.NVarChar).Value = model.NomeForm;
                    cmd.Parameters.Add("@nome", SqlDbType.NVarChar).Value = model.Nome;
                    cmd.Parameters.Add("@menu", SqlDbType.NVarChar).Value = model.menu;
                    cmd.Parameters.Add("@modulo", SqlDbType.NVarChar).Value = model.Modulo;
                    
                    // The value 0 makes @id an Int. As an Output parameter it receives the
                    // generated key once ExecuteNonQuery completes.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // The command is enlisted only when a transaction is given; with null the
                    // insert commits on its own.
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();
                    model.IdPermissaoModelo = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

       

       

        public PermissaoModelo LocalizarRegistro(params object[] Keys)
        {
            PermissaoModelo model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE permissao_modelo_id=@Id";
                    // Keys[0] is the id. Passing no keys throws IndexOutOfRangeException before
                    // the query is sent.
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // With no match the method returns null. Otherwise the first row is read,
                        // and NULL text columns become empty strings, so these four properties are
                        // never null after a hit.
                        if (reader.HasRows)
                        {
                            model = new PermissaoModelo();
                            reader.Read();
                            model.IdPermissaoModelo = reader.GetInt32(0);
                            model.NomeForm = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.Modulo = !reader.IsDBNull(2) ? reader.GetString(2) : "";
                            model.Nome = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            model.menu = !reader.IsDBNull(4) ? reader.GetString(4) : "";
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
        /// Runs the caller's SQL text unchanged and reads only column 0 of the first row as an int.
        /// The query must therefore return an int id first; further columns and rows are ignored,
        /// and no rows gives null.
        /// </summary>
        public PermissaoModelo LocalizarRegistro2(string sql)
        {
            PermissaoModelo model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;                  
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PermissaoModelo();
                            reader.Read();
                            model.IdPermissaoModelo = reader.GetInt32(0);                         
                            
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
        /// Runs the caller's SQL and returns all rows and columns in a new DataTable.
        /// SqlDataAdapter.Fill opens and closes the connection itself if it finds it closed, and
        /// otherwise leaves it as it was.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter adapt = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapt.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {

                    throw ex;
                }

            }
        }

        /// <summary>
        /// This is a lazy iterator, so the query executes only when enumeration begins. A Tran
        /// passed here must still be active at that moment, not merely when the method is called.
        /// </summary>
        public IEnumerable<PermissaoModelo> TodosRegistros(string cWHERE, SqlTransaction Tran = null)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (Tran != null)
                {
                    command.Transaction = Tran;
                }

                // A non-empty cWHERE is appended directly after the FROM clause and must bring its
                // own WHERE keyword. A null value produces the same text as "".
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

                        // Every row is mapped, not just the first, and NULL text becomes "" just
                        // as in LocalizarRegistro.
                        yield return new PermissaoModelo
                        {
                            IdPermissaoModelo = reader.GetInt32(0),
                            NomeForm = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            Modulo = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            Nome = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            menu = !reader.IsDBNull(4) ? reader.GetString(4) : ""
                        };
                    }
                }
            }
        }


        public IEnumerable<PermissaoModelo> TodosRegistrosPermissaoTemp(string cWHERE, SqlTransaction Tran)
        {

            // This local string hides the sSqlPadrao field inside this method. It must keep the
            // same column order, because the mapping below reads by index.
            string sSqlPadrao = @" SELECT permissao_modelo_id " +
                              " ,  nome_form " +
                              " ,  modulo " +
                              " , nome " +
                              " , menu " +
                              " FROM permissao_modelo_temp ";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (Tran != null)
                {
                    command.Transaction = Tran;
                }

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

                        yield return new PermissaoModelo
                        {
                            IdPermissaoModelo = reader.GetInt32(0),
                            NomeForm = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            Modulo = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            Nome = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            menu = !reader.IsDBNull(4) ? reader.GetString(4) : ""
                        };
                    }
                }
            }
        }
    }
}
