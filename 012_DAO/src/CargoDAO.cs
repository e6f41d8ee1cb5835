/*
 * Performs insert, update, delete and lookups on the cargo table in SQL Server through a
 * SqlConnection supplied by the caller. The insert writes the new identity back into the model
 * through an output parameter. Update and delete address rows by cargo_id. Both readers share one
 * base SELECT, and its column order fixes the ordinals used when mapping rows. No command here is
 * given a transaction, and the connection must already be open.
 */
using System;
using System.Data.SqlClient;
using POJOS;
using System.Data;
using System.Collections.Generic;
using DB;

namespace DAO
{
    public class CargoDAO : IDao<Cargo>, IDisposable
    {
        SqlConnection _connection;
        private string sSqlPadrao = "SELECT cargo_id         " +
                                    ",nome_cargo          " +
                                    ",data_cadastro         " +
                                    ",data_ultima_alteracao         " +
                                    ",usuario_cadastro_id         " +
                                    ",usuario_alteracao_id     " +
                                    "FROM cargo (NOLOCK) ";
        public CargoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        
        /// <summary>
        /// Inserts a role and sets model.cargo_id from SCOPE_IDENTITY(), which is the identity
        /// generated by this batch's own insert. data_cadastro and usuario_alteracao_id are not
        /// part of the statement.
        /// </summary>
        public Cargo InserirRegistro(Cargo model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO cargo(nome_cargo,usuario_cadastro_id )" +
                                          "  VALUES(@nome_cargo,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                                            

                    command.Parameters.Add("@nome_cargo", SqlDbType.NVarChar).Value = model.nome_cargo;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;


                    // AddWithValue with 0 fixes the parameter as an integer. Marking it Output
                    // makes ExecuteNonQuery fill its Value with the new id, which Convert.ToInt32
                    // then turns into cargo_id.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.cargo_id  = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch(Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// Overwrites nome_cargo, data_ultima_alteracao and usuario_alteracao_id on the row with
        /// model.cargo_id. The date comes from the model, not from the server clock. If no row
        /// matches, nothing reports it.
        /// </summary>
        public void AtualizarRegistro(Cargo model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE cargo      SET nome_cargo = @nome_cargo," +
                                                                               "            data_ultima_alteracao=@data_ultima_alteracao," +
                                                                               "          usuario_alteracao_id=@usuario_alteracao_id" +
                                            "   WHERE cargo_id = @cargo_id";

                    command.Parameters.Add("@nome_cargo", SqlDbType.NVarChar).Value = model.nome_cargo;
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@cargo_id", SqlDbType.Int).Value = model.cargo_id;

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Uses only model.cargo_id. Returns true when a row was deleted and false when no row had
        /// that id.
        /// </summary>
        public bool ExcluirRegistro(Cargo model)
        {
            bool bResult = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM cargo WHERE cargo_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.cargo_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }

            return bResult;
        }


        public List<Cargo> ListaTodosRegistros(Cargo model)
        {
            return null;
        }

        /// <summary>
        /// Keys[0] is the cargo_id, and an empty Keys array throws. Returns null when no row
        /// matches. Otherwise it returns a Cargo with only cargo_id and nome_cargo filled, leaving
        /// the dates and user ids at their defaults.
        /// </summary>
        public Cargo LocalizarRegistro(params object[] Keys)
        {
            Cargo model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE cargo_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value  =Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows )
                        {
                            model=new Cargo ();
                            reader.Read ();

                            model.cargo_id  = reader.GetInt32 (0);
                            model.nome_cargo= reader.GetString(1);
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
        /// This is an iterator, so the query does not run until the result is enumerated. The
        /// command and reader stay open until enumeration ends, so the connection must stay open,
        /// with no other reader active on it, for the whole loop. cWHERE is appended verbatim and
        /// must carry its own WHERE keyword, for example "WHERE cargo_id &gt; 10"; an empty string
        /// returns all rows.
        /// </summary>
        public IEnumerable<Cargo> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE =="") { command.CommandText = sSqlPadrao; }
                else { command.CommandText = sSqlPadrao + cWHERE; }
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns 2 to 5 may be NULL and are checked with IsDBNull first. A
                        // missing date becomes null, and a missing user id becomes 0.
                        yield return new Cargo
                        {
                            cargo_id = reader.GetInt32(0)
                            ,nome_cargo = reader.GetString(1)
                            ,data_cadastro = (reader.IsDBNull(2) ? default(DateTime?) : reader.GetDateTime(2))
                            ,data_ultima_alteracao = (reader.IsDBNull(3) ? default(DateTime?) : reader.GetDateTime(3))
                            ,usuario_cadastro_id = (reader.IsDBNull(4) ? 0 : reader.GetInt32(4))
                            ,usuario_alteracao_id = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5))
                        };
                    }
                }
            }
        }
    }
}
