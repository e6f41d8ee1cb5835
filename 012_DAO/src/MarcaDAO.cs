using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;


namespace DAO
{
    //Camada de Acesso do Objeto a Tabela Marca
    public class MarcaDAO : IDao<Marca>,IDisposable
    {


        /// <summary>
        /// Caller-owned; nothing in this class opens, closes or disposes it.
        /// </summary>
        SqlConnection _connection;

        string sSqlPadrao = " SELECT marca_id, nome_marca FROM Marca (NOLOCK) ";

        public MarcaDAO(SqlConnection connection)
        {
            _connection = connection;
        }
       
        public Marca InserirRegistro(Marca model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch, so SCOPE_IDENTITY returns the
                    // identity generated by this insert and not one created by a trigger in
                    // another scope.
                    command.CommandText = "INSERT INTO Marca(nome_marca) " +
                                          "VALUES(@nome_marca) SET @id = SCOPE_IDENTITY()";


                    command.Parameters.Add("@nome_marca", SqlDbType.NVarChar).Value = model.nome_marca;
                    // AddWithValue with 0 types the output parameter as int; for example, a row
                    // given identity 42 sets model.marca_id to 42.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();
                    model.marca_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo: InserirRegistro -  Erro:" + e.Message.ToString());
                throw (e);
            }

            return model;

        }

        public void AtualizarRegistro(Marca model)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE Marca       " +
                                          "SET nome_marca = @nome_marca " +
                                          "WHERE marca_id = @marca_id";


                    command.Parameters.Add("@marca_id", SqlDbType.Int).Value = model.marca_id;
                    command.Parameters.Add("@nome_marca", SqlDbType.NVarChar).Value = model.nome_marca;


                    // The affected-row count is discarded, so an id that matches no row completes
                    // without error.
                    command.ExecuteNonQuery();


                }

            }
            catch (Exception e)
            {

                MsgErroException.GeraMsgException("Metodo: AtualizarRegistro -  Erro:" + e.Message.ToString());
                throw (e);
            }

        }

        public bool ExcluirRegistro(Marca model)
        {
            bool bretorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM Marca  WHERE marca_id = @id";



                    command.Parameters.Add("@id", SqlDbType.Int).Value = model.marca_id;
                    // Returns true when at least one row was deleted and false when marca_id
                    // matched nothing.
                    if (command.ExecuteNonQuery() > 0) { bretorno = true; }

                }

            }
            catch (Exception e)
            {

                MsgErroException.GeraMsgException("Metodo: ExcluirRegistro -  Erro:" + e.Message.ToString());
                throw (e);
            }

            return bretorno;
        }

        public Marca LocalizarRegistro(params object[] Keys)
        {
            Marca model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " SELECT marca_id, nome_marca FROM Marca (NOLOCK)  WHERE marca_id=@Id";
                    // Only Keys[0] is used; an empty Keys array raises IndexOutOfRangeException,
                    // which is logged and rethrown like any database error.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        // With no matching row, model stays null and that is what the caller
                        // receives; if several rows matched, only the first is read.
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new Marca();

                            dr.Read();


                            // NULL columns become 0 and an empty string instead of throwing.
                            model.marca_id = (!dr.IsDBNull(0) ? dr.GetInt32(0) : 0);
                            model.nome_marca = (!dr.IsDBNull(1) ? dr.GetString(1) : "");


                        }
                    }
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo: LocalizarRegistro -  Erro:" + e.Message.ToString());
                throw (e);
            }

            return model;
        }

        public IEnumerable<Marca> TodosRegistros( string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    // cWHERE is appended verbatim after the trailing space of sSqlPadrao, so it
                    // must carry its own WHERE keyword; a null cWHERE fails the empty-string test
                    // but concatenates as nothing, giving the same unfiltered query as an empty
                    // one.
                    command.CommandText = sSqlPadrao + cWHERE;
                }


                // Because this is an iterator, the command runs only when enumeration starts, and
                // the reader stays open on the shared connection until enumeration ends or the
                // enumerator is disposed; errors here propagate without being logged.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        yield return (new Marca
                        {
                            marca_id = (!dr.IsDBNull(0) ? dr.GetInt32(0) : 0),
                            nome_marca = (!dr.IsDBNull(1) ? dr.GetString(1) : "")

                        });

                    }
                }
            }


        }

        /// <summary>
        /// Empty because commands are disposed per call and the connection belongs to its owner.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
