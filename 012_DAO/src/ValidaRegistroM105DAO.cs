/*
 * Reads and writes rows of the valida_registro_M105 table, each holding a tipo_credito_pis_cofins,
 * a natureza_base_calculo_pis_cofins and a cfop, over a SqlConnection that the caller supplies.
 * Every method builds its own parameterized command on that one shared connection, so the
 * connection must already be open and remains the caller's to manage. Reads start from the shared
 * sSqlPadrao select and map its four columns by position into ValidaRegistroM105 objects.
 * ValidarDuplicidade compares the model's id with any row holding the same three values, so it can
 * be used before an insert or an update. Insert and update errors go to
 * MsgErroException.GeraMsgException and are then rethrown.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Text;

namespace DAO
{
    public class ValidaRegistroM105DAO 
    {
        /// <summary>
        /// Connection shared by every command this class creates; nothing here opens, closes or
        /// disposes it.
        /// </summary>
        private System.Data.SqlClient.SqlConnection _connection;
        private String sSqlPadrao = "SELECT valida_registro_M105_id, tipo_credito_pis_cofins, " +
        "        natureza_base_calculo_pis_cofins, cfop  " +
        "    FROM valida_registro_M105 (NOLOCK)";
               
        public ValidaRegistroM105DAO(System.Data.SqlClient.SqlConnection connection)
        {
            _connection = connection;
        }

       

        /// <summary>
        /// Inserts a row, writes the new identity into model.valida_registro_M105_id and returns
        /// the same instance. data_ultima_alteracao and usuario_alteracao_id are not sent, so their
        /// values come from the table.
        /// </summary>
        public ValidaRegistroM105 InserirRegistro(ValidaRegistroM105 model)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch, so it captures the
                    // identity created by this INSERT rather than one produced elsewhere, such as
                    // by a trigger.
                    com.CommandText = "INSERT INTO valida_registro_M105(tipo_credito_pis_cofins, natureza_base_calculo_pis_cofins , cfop , usuario_cadastro_id) " +
                    " VALUES(" +
                    "  @tipo_credito_pis_cofins, @natureza_base_calculo_pis_cofins , @cfop , @usuario_cadastro_id)" +
                    " SET @id = SCOPE_IDENTITY()";

                    com.Parameters.Add("@tipo_credito_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    com.Parameters.Add("@natureza_base_calculo_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    com.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = model.cfop;
                    com.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Output parameter that receives the identity. AddWithValue with 0 makes it an
                    // Int parameter, and its value is only meaningful after ExecuteNonQuery.
                    com.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    com.ExecuteNonQuery();
                    model.valida_registro_M105_id = Convert.ToInt32(com.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // Logs the method name and message first, and the exception is still rethrown to
                // the caller.
                MsgErroException.GeraMsgException("Metodo : ValidaRegistroM105DAO.InserirRegistro\n Erro :" + e.Message);
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Updates the row whose id equals model.valida_registro_M105_id. If no row has that id,
        /// nothing changes and no error is raised. The caller must fill data_ultima_alteracao and
        /// usuario_alteracao_id, because they are written exactly as given.
        /// </summary>
        public void AtualizarRegistro(ValidaRegistroM105 model)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText =
                        " UPDATE valida_registro_M105 " +
                        "      SET tipo_credito_pis_cofins = @tipo_credito_pis_cofins, " +
                        "           natureza_base_calculo_pis_cofins = @natureza_base_calculo_pis_cofins , " +
                        "           cfop = @cfop , " +
                        "          data_ultima_alteracao=@data_ultima_alteracao, " +
                        "          usuario_alteracao_id=@usuario_alteracao_id " +
                        "    WHERE valida_registro_M105_id = @valida_registro_M105_id";

                    com.Parameters.Add("@tipo_credito_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    com.Parameters.Add("@natureza_base_calculo_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    com.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = model.cfop;
                    com.Parameters.Add("@valida_registro_M105_id", System.Data.SqlDbType.Int).Value = model.valida_registro_M105_id;
                    com.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    com.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : ValidaRegistroM105DAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        public void AtualizarRegistroM105(ValidaRegistroM105 model)
        {
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText =
                        " UPDATE valida_registro_M105 " +
                        "      SET tipo_credito_pis_cofins = @tipo_credito_pis_cofins, " +
                        "           natureza_base_calculo_pis_cofins = @natureza_base_calculo_pis_cofins , " +
                        "           cfop = @cfop , " +
                        "          data_ultima_alteracao=@data_ultima_alteracao, " +
                        "          usuario_alteracao_id=@usuario_alteracao_id " +
                        "    WHERE cfop = @cfop" ;

                    com.Parameters.Add("@tipo_credito_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    com.Parameters.Add("@natureza_base_calculo_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    com.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = model.cfop;
                    com.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    com.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : ValidaRegistroM105DAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }


        /// <summary>
        /// Returns true when another row already holds the same tipo, natureza and cfop. Only the
        /// first returned row is examined, and when its id equals the model's id it is the record
        /// being edited, so the result is false. For example, with model id 5, a matching row with
        /// id 7 gives true and one with id 5 gives false. A new model with id 0 and any match gives
        /// true, and no match gives false.
        /// </summary>
        public Boolean ValidarDuplicidade(ValidaRegistroM105 model)
        {
            string sqlConsulta = " SELECT valida_registro_M105_id FROM valida_registro_M105 " +
                                 "  WHERE tipo_credito_pis_cofins = @tipo_credito_pis_cofins " +
                                 "  AND natureza_base_calculo_pis_cofins = @natureza_base_calculo_pis_cofins" +
                                 "  AND cfop = @cfop ";
             Boolean retorno = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = sqlConsulta;
                    com.Parameters.Add("@tipo_credito_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.tipo_credito_pis_cofins;
                    com.Parameters.Add("@natureza_base_calculo_pis_cofins", System.Data.SqlDbType.NVarChar).Value = model.natureza_base_calculo_pis_cofins;
                    com.Parameters.Add("@CFOP", System.Data.SqlDbType.NVarChar).Value = model.cfop;

                    using (System.Data.SqlClient.SqlDataReader reader = com.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {                               
                                // Ids are compared as strings, so both the reader value and the
                                // model id go through ToString before the equality test.
                                if (reader["valida_registro_M105_id"].ToString() == model.valida_registro_M105_id.ToString())
                                {
                                    return false;                                                                      
                                }
                                else
                                {
                                    return true;                               
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }                 
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes by id and reports whether at least one row was removed. An id with no row gives
        /// false rather than an error.
        /// </summary>
        public Boolean ExcluirRegistro(ValidaRegistroM105 model)
        {
            Boolean retorno = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = "DELETE FROM valida_registro_M105 " +
                    " WHERE valida_registro_M105_id=@Id";

                    com.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.valida_registro_M105_id;

                    if (com.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }


        /// <summary>
        /// Looks up a row by the id in Keys[0] and ignores any other elements. An empty Keys
        /// throws, and no match returns null.
        /// </summary>
        public ValidaRegistroM105 LocalizarRegistro(params Object[] Keys)
        {
            ValidaRegistroM105 model = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = sSqlPadrao + " WHERE valida_registro_M105_id=@valida_registro_M105_id";
                    com.Parameters.Add("@valida_registro_M105_id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (System.Data.SqlClient.SqlDataReader reader = com.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ValidaRegistroM105();
                            // Only the first row is read. GetString throws if any of the three
                            // text columns is NULL in the database.
                            reader.Read();
                            model.valida_registro_M105_id = reader.GetInt32(0);
                            model.tipo_credito_pis_cofins = reader.GetString(1);
                            model.natureza_base_calculo_pis_cofins = reader.GetString(2);
                            model.cfop = reader.GetString(3);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }


        /// <summary>
        /// Returns the first row with the given cfop, or null when none matches. Pass Tran when the
        /// connection has an open transaction, because SqlClient will not run a command on such a
        /// connection unless the command is enlisted in it.
        /// </summary>
        public ValidaRegistroM105 LocalizarRegistroCfop(string CFOP, System.Data.SqlClient.SqlTransaction Tran = null)
        {
            ValidaRegistroM105 model = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand com = _connection.CreateCommand())
                {
                    com.CommandType = System.Data.CommandType.Text;
                    com.CommandText = sSqlPadrao + " WHERE cfop=@cfop";
                    com.Parameters.Add("@cfop", System.Data.SqlDbType.NVarChar).Value = CFOP;

                    if (Tran != null)
                    {
                        com.Transaction = Tran;
                    }

                    using (System.Data.SqlClient.SqlDataReader reader = com.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new ValidaRegistroM105();
                            reader.Read();
                            model.valida_registro_M105_id = reader.GetInt32(0);
                            model.tipo_credito_pis_cofins = reader.GetString(1);
                            model.natureza_base_calculo_pis_cofins = reader.GetString(2);
                            model.cfop = reader.GetString(3);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }


        /// <summary>
        /// Yields every row, or only the rows selected by cWHERE, which is appended verbatim after
        /// the base select and therefore needs a leading space, usually before a WHERE clause. A
        /// null cWHERE is not equal to "", but it concatenates as empty and gives the full select.
        /// The iterator is lazy: the command runs on the first MoveNext, and the reader stays open
        /// until enumeration ends or is disposed. Finish or dispose the sequence before starting
        /// another reader on the same connection.
        /// </summary>
        public IEnumerable<ValidaRegistroM105> TodosRegistros(string cWHERE)
        {
            using (System.Data.SqlClient.SqlCommand command = _connection.CreateCommand())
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
                using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ValidaRegistroM105
                        {
                            valida_registro_M105_id = reader.GetInt32(0) ,
                            tipo_credito_pis_cofins = reader.GetString(1),
                            natureza_base_calculo_pis_cofins = reader.GetString(2) ,
                            cfop = reader.GetString(3)
                       };
                    }
                }
            }
        }
    }
}
