/*
 * Maps rows of the registro_sped table to RegistroSped objects and back, using a SqlConnection
 * that the caller supplies and that must already be open; nothing here opens or closes it. Only
 * InserirRegistro and AtualizaSincronizacao can enlist in a caller's SqlTransaction. The other
 * methods run their command on the bare connection. Both reads go through sSqlPadrao, whose column
 * order fixes the ordinals used when rows are mapped. Every method lets errors reach the caller,
 * and insert and update first hand a message to MsgErroException.GeraMsgException.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class RegistroSpedDAO
    {
        /// <summary>
        /// Shared by every command this instance creates; the caller owns its lifetime and state.
        /// </summary>
        private SqlConnection _connection;
        private String sSqlPadrao = "SELECT registro_sped_id ," +
                        "   id_nota, tipo ," +
                        "   registro, " +
                        "   data, linha, sincronizado , " +
                        "   tipo_sped       FROM registro_sped (NOLOCK)";

        public RegistroSpedDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one row and returns the same model instance with registro_sped_id filled from
        /// the new identity. The sincronizado column is not written, so its value comes from the
        /// table definition.
        /// </summary>
        public RegistroSped InserirRegistro(RegistroSped model, SqlTransaction Tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;


                    // The insert and the identity capture run as one batch. This lets
                    // SCOPE_IDENTITY return the key generated by this INSERT, rather than one from
                    // another scope such as a trigger.
                    command.CommandText = "INSERT INTO registro_sped" +
                        "(empresa_id , id_nota, tipo," +
                        " registro , data , " +
                        "linha, tipo_sped) " +
                        " VALUES(@empresa_id , @id_nota, @tipo, " +
                        " @registro , @data , @linha, @tipo_sped ) " +
                        "SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@id_nota", SqlDbType.Int).Value = model.id_nota;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@registro", SqlDbType.NVarChar).Value = model.registro;
                    command.Parameters.Add("@data", SqlDbType.Date).Value = model.data;
                    command.Parameters.Add("@linha", SqlDbType.NVarChar).Value = model.linha;
                    command.Parameters.Add("@tipo_sped", SqlDbType.NVarChar).Value = model.tipo_sped;

                    // AddWithValue with 0 makes an Int output parameter, and the server overwrites
                    // its value when the SET runs.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // A null Tran runs the statement in autocommit mode. If the connection already
                    // has a pending local transaction, SqlClient refuses a command not enlisted in
                    // it, so the caller must then pass that transaction.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                    // The identity arrives as the output value. For example, if the table last
                    // issued 41, the model leaves with registro_sped_id = 41 + increment.
                    model.registro_sped_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }

            }
            catch (Exception ex)
            {
                // Passes a message carrying the method name and error text, then rethrows so the
                // caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : RegistroSpedDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }


            return model;
        }

        /// <summary>
        /// Rewrites every editable column of the row whose registro_sped_id matches; empresa_id and
        /// sincronizado are left unchanged. Zero matching rows raises no error. It has no
        /// transaction parameter, so it cannot run while the connection has a pending local
        /// transaction.
        /// </summary>
        public void AtualizarRegistro(RegistroSped model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE registro_sped" +
                        "      SET id_nota = @id_nota," +
                        "           tipo = @tipo ," +
                        "          registro=@registro," +
                        "          data=@data , " +
                        "           linha=@linha ," +
                        "           tipo_sped=@tipo_sped " +
                        "    WHERE registro_sped_id = @registro_sped_id";
                    command.Parameters.Add("@id_nota", SqlDbType.Int).Value = model.id_nota;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@registro", SqlDbType.NVarChar).Value = model.registro;
                    command.Parameters.Add("@data", SqlDbType.Date).Value = model.data;
                    command.Parameters.Add("@linha", SqlDbType.NVarChar).Value = model.linha;
                    command.Parameters.Add("@tipo_sped", SqlDbType.NVarChar).Value = model.tipo_sped;
                    command.Parameters.Add("@registro_sped_id", SqlDbType.Int).Value = model.registro_sped_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : RegistroSpedDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by the triple id_nota, tipo and tipo_sped, not by primary key, so several rows
        /// can go at once. For example, id_nota 7, tipo "E" and tipo_sped "F" removes every row
        /// with those three values. Returns true when at least one row was deleted.
        /// </summary>
        public bool ExcluirRegistro(RegistroSped model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM registro_sped" +
                        "  WHERE id_nota=@id_nota AND tipo = @tipo AND tipo_sped = @tipo_sped";

                    command.Parameters.Add("@id_nota", SqlDbType.Int).Value = model.id_nota;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;
                    command.Parameters.Add("@tipo_sped", SqlDbType.NVarChar).Value = model.tipo_sped;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }


        /// <summary>
        /// Deletes all of a company's rows of one tipo_sped whose data lies in an inclusive range.
        /// It can also narrow the delete to one tipo. Returns true if anything was deleted.
        /// </summary>
        public bool ExcluirTodosRegistro(int IdEmpresa, String DataInicial, String DataFinal , String Tipo, String TipoNota)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // An empty TipoNota drops the tipo condition, so every tipo in the range is
                    // removed.
                    if (TipoNota != "")
                    {
                        command.CommandText = " DELETE FROM registro_sped" +
                        " WHERE data " +
                        "BETWEEN @data_inicial AND @data_final " +
                        "AND empresa_id = @empresa_id " +
                        "AND tipo_sped = @tipo_sped " +
                        "AND tipo= @tipo";
                    }
                    else
                    {
                        command.CommandText = " DELETE FROM registro_sped" +
                        " WHERE data " +
                        "BETWEEN @data_inicial AND @data_final " +
                        "AND empresa_id = @empresa_id " +
                        "AND tipo_sped = @tipo_sped ";
                    }

                    command.Parameters.Add("@tipo_sped", SqlDbType.NVarChar).Value = Tipo;
                    // The parameter is always added, even when the second command text does not
                    // reference it.
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = TipoNota;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                    // The dates travel as strings and SQL Server converts them for comparison with
                    // the data column. They must therefore be in a format the server can convert.
                    // BETWEEN includes both ends.
                    command.Parameters.Add("@data_inicial", SqlDbType.NVarChar).Value = DataInicial;
                    command.Parameters.Add("@data_final", SqlDbType.NVarChar).Value = DataFinal;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }



        /// <summary>
        /// Looks up one row by registro_sped_id, taken from Keys[0]. An empty Keys array throws
        /// before any query runs.
        /// </summary>
        public RegistroSped LocalizarRegistro(params object[] Keys)
        {
            RegistroSped model = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE registro_sped_id=@registro_sped_id";
                    command.Parameters.Add("@registro_sped_id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Returns null when no row matches. Otherwise only the first row is read.
                        if (reader.HasRows)
                        {
                            model = new RegistroSped();
                            reader.Read();
                            // Ordinals follow sSqlPadrao. GetString and GetDateTime throw on a
                            // database NULL, so these columns are expected to be non-null.
                            model.registro_sped_id = reader.GetInt32(0);
                            model.id_nota = reader.GetInt32(1);
                            model.tipo = reader.GetString(2);
                            model.registro = reader.GetString(3);
                            model.data = reader.GetDateTime(4);
                            model.linha = reader.GetString(5);
                            model.sincronizado = reader.GetString(6);
                            model.tipo_sped = reader.GetString(7);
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
        /// Marks as synchronized every row with tipo 'S' for one note. For example, _id 42 sets
        /// sincronizado = 'S' on all tipo 'S' rows whose id_nota is 42, and matching no rows is not
        /// an error.
        /// </summary>
        public void AtualizaSincronizacao(int _id,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE registro_sped" +
                        "  SET sincronizado = 'S'" +
                        "   WHERE tipo = 'S' AND id_nota = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Iterator that streams rows lazily. The query only runs when enumeration starts, and the
        /// command and reader stay open until enumeration ends or the enumerator is disposed. The
        /// connection must stay open for that time and not serve another reader unless MARS is
        /// enabled.
        /// </summary>
        public IEnumerable<RegistroSped> TodosRegistros(String cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {

                command.CommandType = CommandType.Text;
                // Uses the system-wide query timeout instead of the SqlCommand default.
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                // cWHERE is appended verbatim, so it must start with a space. For example, " WHERE
                // id_nota = 5" gives "... (NOLOCK) WHERE id_nota = 5". An empty string or null
                // yields all rows, because appending null to a string adds nothing.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else 
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                
                // Each row is mapped and yielded as soon as it is read, with no buffering of the
                // result set.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new RegistroSped()
                        {
                            registro_sped_id = reader.GetInt32(0),
                            id_nota = reader.GetInt32(1),
                            tipo = reader.GetString(2),
                            registro = reader.GetString(3),
                            data = reader.GetDateTime(4),
                            linha = reader.GetString(5),
                            sincronizado = reader.GetString(6),
                            tipo_sped = reader.GetString(7)
                        };
                    }
                }
            }
        }




    }
}
