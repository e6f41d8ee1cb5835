using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace DAO
{
    public class AgendaTelefonicaDAO : IDao<AgendaTelefonica>, IDisposable
    {
        /// <summary>
        /// Not opened, closed or disposed here; its lifetime is the caller's.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Indexes 0 to 6 in the readers below follow this order: id, name, commercial, residential
        /// and mobile phones, whatsapp, email. The text ends with a space, so a WHERE clause can be
        /// appended directly. NOLOCK reads skip shared locks and may return uncommitted data.
        /// </summary>
        private string sSqlPadrao = " SELECT agenda_telefonica_id," +
                    " nome_agenda_telefonica," +
                    " telefone_comercial," +
                    " telefone_residencial," +
                    " telefone_celular," +
                    " whatsapp," +
                    " email" +
                    " FROM agenda_telefonica (NOLOCK) ";



        public AgendaTelefonicaDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public AgendaTelefonica InserirRegistro(AgendaTelefonica model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // INSERT and SET run as one batch, so SCOPE_IDENTITY() yields the identity
                    // from this insert in this scope; the id column itself is not listed.
                    command.CommandText = "INSERT INTO agenda_telefonica" +
                        " (nome_agenda_telefonica," +
                        " telefone_comercial," +
                        " telefone_residencial," +
                        " telefone_celular," +
                        " whatsapp ," +
                        " email) " +
                        " VALUES(@nome_agenda_telefonica," +
                        " @telefone_comercial," +
                        " @telefone_residencial," +
                        " @telefone_celular," +
                        " @whatsapp," +
                        " @email)" +
                        " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome_agenda_telefonica", SqlDbType.NVarChar).Value = model.nome_agenda_telefonica;
                    command.Parameters.Add("@telefone_comercial", SqlDbType.NVarChar).Value = model.telefone_comercial;
                    command.Parameters.Add("@telefone_residencial", SqlDbType.NVarChar).Value = model.telefone_residencial;
                    command.Parameters.Add("@telefone_celular", SqlDbType.NVarChar).Value = model.telefone_celular;
                    command.Parameters.Add("@whatsapp", SqlDbType.NVarChar).Value = model.whatsapp;
                    command.Parameters.Add("@email", SqlDbType.NVarChar).Value = model.email;
                    // The value 0 makes AddWithValue infer Int, and marking it Output lets the
                    // batch write the new identity back into it after ExecuteNonQuery.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    // The same model instance is updated and returned, so the caller's object
                    // carries the new key.
                    model.agenda_telefonica_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo: InserirRegistro -  Erro:" + ex.Message);
                throw ex;
            }
            return model;
        }

        public void AtualizarRegistro(AgendaTelefonica model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Every contact column is overwritten with the model's values, so a field left
                    // empty in the model clears what was stored. The row count is not checked; an
                    // id with no row changes nothing and raises no error.
                    command.CommandText = "UPDATE agenda_telefonica" +
                        " SET nome_agenda_telefonica = @nome_agenda_telefonica" +
                        ",  telefone_comercial = @telefone_comercial" +
                        ",  telefone_residencial = @telefone_residencial" +
                        ",  telefone_celular = @telefone_celular" +
                        ",  email = @email" +
                        ",  whatsapp = @whatsapp" +
                        "  WHERE agenda_telefonica_id = @agenda_telefonica_id";

                    // Parameters are bound by name, so the order they are added in need not match
                    // the order in the SQL text.
                    command.Parameters.Add("@agenda_telefonica_id", SqlDbType.Int).Value = model.agenda_telefonica_id;
                    command.Parameters.Add("@nome_agenda_telefonica", SqlDbType.NVarChar).Value = model.nome_agenda_telefonica;
                    command.Parameters.Add("@telefone_comercial", SqlDbType.NVarChar).Value = model.telefone_comercial;
                    command.Parameters.Add("@telefone_residencial", SqlDbType.NVarChar).Value = model.telefone_residencial;
                    command.Parameters.Add("@telefone_celular", SqlDbType.NVarChar).Value = model.telefone_celular;
                    command.Parameters.Add("@whatsapp", SqlDbType.NVarChar).Value = model.whatsapp;
                    command.Parameters.Add("@email", SqlDbType.NVarChar).Value = model.email;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo: AtualizarRegistro -  Erro:" + ex.Message);
                throw ex;
            }

        }


        public bool ExcluirRegistro(AgendaTelefonica model)
        {
            bool excluiu = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM agenda_telefonica " +
                        " WHERE agenda_telefonica_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = model.agenda_telefonica_id;
                    // Returns true only when a row was deleted; a missing id yields false rather
                    // than an exception.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        excluiu = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo: ExcluirRegistro -  Erro:" + ex.Message);
                throw ex;
            }
            return excluiu;
        }


        public AgendaTelefonica LocalizarRegistro(params object[] Keys)
        {
            AgendaTelefonica modelretorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao +
                        " WHERE agenda_telefonica_id=@Id";
                    // Keys[0] must be convertible to an int id; an empty Keys array throws here,
                    // and the catch logs and rethrows it.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // No matching row leaves the result null. Only the first row is read.
                        if (reader.HasRows)
                        {
                            modelretorno = new AgendaTelefonica();
                            reader.Read();
                            // Each column is checked for NULL before the typed getter, which would
                            // throw on a NULL: NULL text becomes "" and a NULL id becomes 0.
                            modelretorno.agenda_telefonica_id = (reader.IsDBNull(0)) ? 0 : reader.GetInt32(0);
                            modelretorno.nome_agenda_telefonica = (reader.IsDBNull(1)) ? "" : reader.GetString(1);
                            modelretorno.telefone_comercial = (reader.IsDBNull(2)) ? "" : reader.GetString(2);
                            modelretorno.telefone_residencial = (reader.IsDBNull(3)) ? "" : reader.GetString(3);
                            modelretorno.telefone_celular = (reader.IsDBNull(4)) ? "" : reader.GetString(4);
                            modelretorno.whatsapp = (reader.IsDBNull(5)) ? "" : reader.GetString(5);
                            modelretorno.email = (reader.IsDBNull(6)) ? "" : reader.GetString(6);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo: LocalizarRegistro -  Erro:" + ex.Message);
                throw ex;
            }
            return modelretorno;
        }

        /// <summary>
        /// Iterator method: the query runs on the first MoveNext, not at the call, and errors then
        /// escape without the logging used elsewhere. The reader stays open between yields, so the
        /// connection is tied up until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<AgendaTelefonica> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended as raw SQL after the trailing space of sSqlPadrao; for
                // example "WHERE email <> ''" produces ...(NOLOCK) WHERE email <> ''. A null
                // cWHERE falls to the else branch and concatenates to the bare query.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao +
                    cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The mapping matches LocalizarRegistro, so a row read either way yields
                        // the same field values.
                        yield return new AgendaTelefonica()
                        {
                            agenda_telefonica_id = (reader.IsDBNull(0)) ? 0 : reader.GetInt32(0),
                            nome_agenda_telefonica = (reader.IsDBNull(1)) ? "" : reader.GetString(1),
                            telefone_comercial = (reader.IsDBNull(2)) ? "" : reader.GetString(2),
                            telefone_residencial = (reader.IsDBNull(3)) ? "" : reader.GetString(3),
                            telefone_celular = (reader.IsDBNull(4)) ? "" : reader.GetString(4),
                            whatsapp = (reader.IsDBNull(5)) ? "" : reader.GetString(5),
                            email = (reader.IsDBNull(6)) ? "" : reader.GetString(6)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing; the connection stays open for the caller after the DAO is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
