using System;
using System.Collections.Generic;
using System.Text;
using POJOS;
using System.Data.SqlClient;
using DB;
using System.Data;
namespace DAO
{
   public class GrupoUsuarioDAO : IDao<GrupoUsuario>, IDisposable
    {
        private SqlConnection _connection = null;
        /// <summary>
        /// Unlike the other query prefixes in these DAOs, this one ends right after (NOLOCK) with
        /// no trailing space, so any appended clause must start with a space, as
        /// LocalizarRegistro's " WHERE" does.
        /// </summary>
        private string sSqlPadrao = "SELECT grupo_usuario_id, nome_grupo_usuario ," +
                                    "tipo_sistema     FROM grupo_usuario (NOLOCK)";
        public GrupoUsuarioDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public POJOS.GrupoUsuario InserirRegistro(POJOS.GrupoUsuario model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "INSERT INTO grupo_usuario(nome_grupo_usuario , tipo_sistema)  VALUES(@nome_grupo_usuario , @tipo_sistema) SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome_grupo_usuario", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo_usuario;
                    command.Parameters.Add("@tipo_sistema", System.Data.SqlDbType.NVarChar).Value = model.tipo_sistema;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();
                    model.grupo_usuario_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }
            }

            catch (Exception ex)
            {

                throw ex;
            }



            return model;


        }

        /// <summary>
        /// Overwrites name and tipo_sistema of the row with model.grupo_usuario_id; a missing id
        /// updates nothing without error.
        /// </summary>
        public void AtualizarRegistro(POJOS.GrupoUsuario model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE grupo_usuario "+
                                          @"     SET nome_grupo_usuario = @nome_grupo_usuario , tipo_sistema = @tipo_sistema "+
                                          @"  WHERE grupo_usuario_id = @grupo_usuario_id";

                    command.Parameters.Add("@nome_grupo_usuario", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo_usuario;
                    command.Parameters.Add("@tipo_sistema", System.Data.SqlDbType.NVarChar).Value = model.tipo_sistema;
                    command.Parameters.Add("@grupo_usuario_id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;

                    command.ExecuteNonQuery();



                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
           
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so a using block around an instance throws
        /// when it ends.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true when at least one row was deleted, false when none matched.
        /// </summary>
        public bool ExcluirRegistro(POJOS.GrupoUsuario model)
        {
            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = "DELETE FROM grupo_usuario "+
                                          @"  WHERE grupo_usuario_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.grupo_usuario_id;

                    //verifica se algum linha foi afetada

                    if (command.ExecuteNonQuery() > 0)
                    {

                        bRetorno = true;

                    }


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return bRetorno;

        }

        public List<POJOS.GrupoUsuario> ListaTodosRegistros(POJOS.GrupoUsuario model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses only Keys[0] as the Int id, returns null when nothing matches and maps only the
        /// first row. All three columns are read without NULL checks, so a NULL name or
        /// tipo_sistema throws.
        /// </summary>
        public POJOS.GrupoUsuario LocalizarRegistro(params object[] Keys)
        {

            POJOS.GrupoUsuario model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE grupo_usuario_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                  

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new GrupoUsuario();
                            reader.Read();


                            model.grupo_usuario_id = reader.GetInt32(0);
                            model.nome_grupo_usuario = reader.GetString(1);
                            model.tipo_sistema  = reader.GetString(2);
                       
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
        /// Executes lazily when enumeration starts and keeps the reader open until it ends. cWHERE
        /// is appended verbatim and, with no trailing space in sSqlPadrao, must begin with a space;
        /// null behaves like "".
        /// </summary>
        public IEnumerable<GrupoUsuario> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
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

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same positional mapping and NULL rule as LocalizarRegistro.
                        yield return new GrupoUsuario()
                        {
                            grupo_usuario_id = reader.GetInt32(0),
                            nome_grupo_usuario = reader.GetString(1),
                            tipo_sistema = reader.GetString(2)

                        };
                    }
                }
            }

        }
    }
}
