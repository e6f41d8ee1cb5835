/*
 * Maps rows of the medico table to Medico objects and back, using a caller-supplied SqlConnection
 * that must already be open. Insert fills the key from SCOPE_IDENTITY, update rewrites the
 * editable columns plus the change audit fields, and delete reports whether a row was removed. The
 * two read methods share sSqlPadrao, so their column ordinals match. Insert and update log
 * failures through MsgErroException before rethrowing, while delete and lookup rethrow without
 * logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;


namespace DAO
{
    //Camada de Acesso do Objeto a Tabela medico
    public class MedicoDAO : IDao<Medico>,IDisposable
    {


        /// <summary>
        /// Shared, caller-owned connection; Dispose leaves it untouched.
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// The column order here fixes the ordinals 0 to 8 used by both readers; inserting or
        /// reordering a column shifts every GetXxx index below.
        /// </summary>
        string sSqlPadrao =  "SELECT Medico_id "+
                         ",nome_Medico "+
                         ", conselho "+
                         ",uf "+
                         ",registro "+
                         ",data_cadastro "+
                        ",data_ultima_alteracao "+
                        ",usuario_cadastro_id "+
                        ",usuario_alteracao_id "+
                        "FROM medico (NOLOCK) ";

    public MedicoDAO(SqlConnection connection)
    {
        _connection = connection;
    }


        public Medico InserirRegistro(Medico model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // data_cadastro, data_ultima_alteracao and usuario_alteracao_id are not
                    // listed, so the new row gets whatever the table supplies for them; the
                    // semicolon-separated SET captures this insert's own identity.
                    command.CommandText = "INSERT INTO medico(nome_medico,conselho,uf,registro,usuario_cadastro_id " +
                                          ")  VALUES(@nome_medico,@conselho,@uf,@registro,@usuario_cadastro_id" +
                                          "); SET @id = SCOPE_IDENTITY()";


                    command.Parameters.Add("@nome_medico", SqlDbType.NVarChar).Value = model.nome_medico;
                    command.Parameters.Add("@conselho", SqlDbType.NVarChar).Value = model.conselho;
                    command.Parameters.Add("@uf", SqlDbType.NVarChar).Value = model.uf;
                    command.Parameters.Add("@registro", SqlDbType.NVarChar).Value = model.registro;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // The output parameter is typed int by AddWithValue; after ExecuteNonQuery its
                    // value becomes model.medico_id, so identity 8 gives medico_id 8.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;


                    command.ExecuteNonQuery();
                    model.medico_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : CargoDAO.InsereRegistro" + "\n Erro :" + e.Message.ToString());
                throw (e);
            }

            return model;
        }

        public void AtualizarRegistro(Medico model)
        {
            try
            {

                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // data_cadastro and usuario_cadastro_id are not part of the update, so the
                    // creation audit fields keep their stored values; the caller supplies the
                    // change date and user through the model.
                    command.CommandText = " UPDATE medico  "+
                                          "    SET nome_medico = @nome_medico,"+
                                          "        conselho = @conselho,"+
                                          "        uf = @uf,"+
                                          "        registro = @registro,  "+
                                          "          data_ultima_alteracao=@data_ultima_alteracao,"+
                                         "          usuario_alteracao_id=@usuario_alteracao_id"+
                                       "   WHERE medico_id = @medico_id";


                    command.Parameters.Add("@nome_medico", SqlDbType.NVarChar).Value = model.nome_medico;
                    command.Parameters.Add("@conselho", SqlDbType.NVarChar).Value = model.conselho;
                    command.Parameters.Add("@uf", SqlDbType.NVarChar).Value = model.uf;
                    command.Parameters.Add("@registro", SqlDbType.NVarChar).Value = model.registro;
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@medico_id", SqlDbType.Int).Value = model.medico_id;


                    // Rows affected are ignored, so a medico_id with no row passes silently.
                    command.ExecuteNonQuery();


                }

            }
            catch (Exception e)
            {

                MsgErroException.GeraMsgException("Metodo : CargoDAO.AtualizarRegistro" + "\n Erro :" + e.Message.ToString());
                throw (e);
            }

        }

        /// <summary>
        /// Empty because commands are disposed inside each method and the connection is owned by
        /// the caller.
        /// </summary>
        public void Dispose()
    {
    }

        public bool ExcluirRegistro( Medico model)
        {
            bool bretorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM medico WHERE medico_id=@Id";
                       

                  
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.medico_id;
                    // True only when the DELETE removed at least one row.
                    if (command.ExecuteNonQuery() > 0) { bretorno = true; }

                }

            }
            catch (Exception e)
            {

                // Rethrown as is, without the GeraMsgException report used by insert and update.
                throw (e);
            }

            return bretorno;
        }

        public Medico LocalizarRegistro(params object[] Keys)
        {
            Medico model = null;


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Keys[0] is the only key read; a call with no arguments throws
                    // IndexOutOfRangeException inside the try, which is then rethrown.
                    command.CommandText = sSqlPadrao + " WHERE medico_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];


                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        // No row leaves model null; only the first row is read when more than one
                        // matches.
                        if (dr.HasRows)
                        {
                            //Cria o objeto   
                            model = new Medico();

                            dr.Read();


                            // The id and name are read without a NULL check, so a NULL in either
                            // column makes the getter throw; the other columns map NULL to an
                            // empty string, a null date or 0.
                            model.medico_id = dr.GetInt32(0);
                            model.nome_medico = dr.GetString(1);

                            model.conselho = (!dr.IsDBNull(2) ? dr.GetString(2) : "");
                            model.uf = (!dr.IsDBNull(3) ? dr.GetString(3) : "");
                            model.registro = (!dr.IsDBNull(4) ? dr.GetString(4) : "");
                            // The cast to DateTime? gives both branches of the conditional a
                            // shared nullable type, so a NULL date stays null instead of becoming
                            // a default DateTime.
                            model.data_cadastro = (!dr.IsDBNull(5) ? dr.GetDateTime(5) : (DateTime?)null);
                            model.data_ultima_alteracao = (!dr.IsDBNull(6) ?dr.GetDateTime(6) : (DateTime?)null);
                            model.usuario_cadastro_id = (!dr.IsDBNull(7) ? dr.GetInt32(7) : 0);
                            model.usuario_alteracao_id = (!dr.IsDBNull(8) ? dr.GetInt32(8) : 0);


                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw (e);
            }

            return model;
        }

        public IEnumerable<Medico> TodosRegistros( string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
               
                // An empty cWHERE runs the base query unfiltered; any other text is appended
                // verbatim after the trailing space of sSqlPadrao and must supply its own WHERE
                // keyword. A null cWHERE concatenates as nothing, so it also gives the unfiltered
                // query.
                if (cWHERE=="")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
              

                // The query executes only when enumeration begins, and the reader holds the shared
                // connection until enumeration finishes; SqlClient refuses another command on that
                // connection meanwhile unless multiple active result sets are enabled.
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {

                        // Monta o objeto
                        yield return (new Medico
                        {


                            medico_id = dr.GetInt32(0),
                            nome_medico = dr.GetString(1),
                            conselho = (!dr.IsDBNull(2) ? dr.GetString(2) : ""),
                            uf = (!dr.IsDBNull(3) ? dr.GetString(3) : ""),
                            registro = (!dr.IsDBNull(4) ? dr.GetString(4) : ""),
                            data_cadastro = (!dr.IsDBNull(5) ? dr.GetDateTime(5) : (DateTime?)null),
                            data_ultima_alteracao = (!dr.IsDBNull(6) ? dr.GetDateTime(6) : (DateTime?)null),
                            usuario_cadastro_id = (!dr.IsDBNull(7) ? dr.GetInt32(7) : 0),
                            usuario_alteracao_id = (!dr.IsDBNull(8) ? dr.GetInt32(8) : 0),
                        });

                    }
                }
            }


        }
    }
}
