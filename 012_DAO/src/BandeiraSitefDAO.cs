using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class BandeiraSitefDAO
    {
        /// <summary>
        /// Held for the object's lifetime and never opened, closed or disposed here; every command
        /// is created from it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// The column order (codigo, bandeira, tipo) is what reader ordinals 0, 1 and 2 rely on,
        /// and the trailing space lets a WHERE clause be appended directly.
        /// </summary>
        private string sSqlPadrao = @"SELECT codigo
         ,bandeira
         ,tipo  
     FROM bandeira_sitef (NOLOCK) ";

        public BandeiraSitefDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts the model as a new row with all three values bound as NVarChar parameters and
        /// returns the same instance unchanged; any failure is first passed to
        /// MsgErroException.GeraMsgException and then rethrown.
        /// </summary>
        public BandeiraSitef InserirRegistro(BandeiraSitef model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO bandeira_sitef(codigo,bandeira,tipo) " +
                            " VALUES(@codigo,@bandeira,@tipo);";
                    command.Parameters.Add("@codigo", SqlDbType.NVarChar).Value = model.codigo;
                    command.Parameters.Add("@bandeira", SqlDbType.NVarChar).Value = model.bandeira;
                    command.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BandeiraSitef.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Looks up one row by codigo using only the first element of Keys, bound as an Int
        /// parameter; extra keys are ignored and an empty Keys array throws
        /// IndexOutOfRangeException before any query runs.
        /// </summary>
        public BandeiraSitef LocalizarRegistro(params Object[] Keys)
        {
            BandeiraSitef model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE codigo=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, so only the first matching row is mapped
                        // and null is returned when none match; bandeira and tipo are read with
                        // GetString and must not be NULL.
                        if (dataReader.HasRows)
                        {
                            model = new BandeiraSitef();
                            dataReader.Read();
                            model.codigo = dataReader.GetInt32(0);
                            model.bandeira = dataReader.GetString(1);
                            model.tipo = dataReader.GetString(2);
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
        /// Matches on bandeira and tipo concatenated in SQL, so bandeira 'ABC' with tipo 'D' is
        /// found by Id 'ABCD'; the caller must pass the two values already joined with no
        /// separator.
        /// </summary>
        public BandeiraSitef LocalizarRegistroBandeiraTipo(string Id)
        {
            BandeiraSitef model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE bandeira + tipo = @Id";
                    cmd.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Id;

                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.HasRows)
                        {
                            model = new BandeiraSitef();
                            dataReader.Read();
                            model.codigo = dataReader.GetInt32(0);
                            model.bandeira = dataReader.GetString(1);
                            model.tipo = dataReader.GetString(2);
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
        /// Iterator method: the command is not built or run until enumeration starts, and the
        /// reader stays open until enumeration ends or the enumerator is disposed, keeping the
        /// connection busy for that span. An empty cWHERE runs the bare SELECT; any other text is
        /// appended verbatim after the FROM clause, so it must carry its own WHERE keyword. A null
        /// cWHERE is not equal to "" and takes the append path, which still yields the bare SELECT
        /// because concatenating null adds nothing.
        /// </summary>
        public IEnumerable<BandeiraSitef> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;

                using (SqlDataReader dataReader = command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        yield return new BandeiraSitef()
                        {
                            codigo = dataReader.GetInt32(0),
                            bandeira = dataReader.GetString(1),
                            tipo = dataReader.GetString(2),
                        };
                    }
                }
            }
        }
    }
}
