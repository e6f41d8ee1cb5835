using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    public class NcmDAO : IDao<Ncm>, IDisposable
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column order here fixes the reader positions 0 to 7 used below. The text ends right
        /// after the table name with no trailing space, so anything appended needs its own leading
        /// space.
        /// </summary>
        string sSqlPadrao = " SELECT  cod_ncm, nome_ncm, vigencia_inicio, vigencia_fim,         data_cadastro ,  usuario_cadastro_id, data_ultima_alteracao,  usuario_alteracao_id   FROM ncm";

        public NcmDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

         /// <summary>
         /// Inserts code, name, creating user and validity dates. data_cadastro is not sent, so the
         /// table decides its value. The model is returned unchanged, since the key is the
         /// caller-supplied cod_ncm.
         /// </summary>
         public Ncm InserirRegistro(Ncm model)
        {
         try{
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "INSERT INTO ncm(cod_ncm , nome_ncm, usuario_cadastro_id, vigencia_inicio, vigencia_fim )  VALUES(  @cod_ncm, @nome_ncm ,  @usuario_cadastro_id,  @vigencia_inicio, @vigencia_fim)";
                // The (object) cast lets ?? join DateTime? with DBNull, which share no other
                // common type. A null date is then stored as SQL NULL.
                command.Parameters.Add("@vigencia_inicio", SqlDbType.DateTime).Value = model.vigencia_inicio ?? (object)DBNull.Value;
                command.Parameters.Add("@vigencia_fim", SqlDbType.DateTime).Value = model.vigencia_fim ?? (object)DBNull.Value;
                // SqlClient binds parameters by name, so adding them in a different order from the
                // SQL text is harmless.
                command.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = model.cod_ncm;
                command.Parameters.Add("@nome_ncm", SqlDbType.NVarChar).Value = model.nome_ncm;
                command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                
               command.ExecuteNonQuery();

            }
         }
         catch (Exception ex)
         {
             MsgErroException.GeraMsgException("Metodo : NcmDAO.InsereRegistro\n Erro :" + ex.Message);
             throw ex;
         }

         return model;
        }

         /// <summary>
         /// Updates the name, validity dates and last-change audit fields of the row matching
         /// cod_ncm. The code itself cannot be changed here, and creation data is left untouched. A
         /// code that does not exist updates nothing and raises no error.
         /// </summary>
         public void AtualizarRegistro(Ncm model)
         {
               try{
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = " UPDATE ncm      SET            nome_ncm=@nome_ncm ,         vigencia_inicio=@vigencia_inicio,          vigencia_fim=@vigencia_fim,          data_ultima_alteracao=@DataUltimaAlteracao,          usuario_alteracao_id=@UsuarioAlteracaoId   WHERE cod_ncm = @cod_ncm";
                command.Parameters.Add("@vigencia_inicio", SqlDbType.DateTime).Value = model.vigencia_inicio ?? (object)DBNull.Value;
                command.Parameters.Add("@vigencia_fim", SqlDbType.DateTime).Value = model.vigencia_fim ?? (object)DBNull.Value;
                command.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = model.cod_ncm;
                command.Parameters.Add("@nome_ncm", SqlDbType.NVarChar).Value = model.nome_ncm;
                command.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao ?? (object)DBNull.Value;
                command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                command.ExecuteNonQuery();
            }

               }
         catch (Exception ex)
         {
             MsgErroException.GeraMsgException("Metodo : NcmDAO.AtualizarRegistro\n Erro :" + ex.Message);
             throw ex;
         }

         }

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes every row in ncm. Returns true if the table held any rows and false if it was
        /// already empty.
        /// </summary>
        public bool ExcluirTodosRegistros()
        {
            bool retorno = false;
            try 
            {
                using (SqlCommand command = _connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = "DELETE FROM ncm ";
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
        /// Deletes by cod_ncm. Returns true when a row was removed and false when no row had that
        /// code.
        /// </summary>
        public bool ExcluirRegistro(Ncm model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM ncm  WHERE cod_ncm=@cod_ncm";
                    command.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = model.cod_ncm;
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

        public List<Ncm> ListaTodosRegistros(Ncm model)
        {
            return new List<Ncm>();
        }

        /// <summary>
        /// Keys[0] is bound as the NVarChar code. An empty array throws IndexOutOfRangeException.
        /// Returns null when the code is not found, and otherwise only code, name and validity
        /// dates are set.
        /// </summary>
        public Ncm LocalizarRegistro(params object[] Keys)
        {
            Ncm retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE cod_ncm=@cod_ncm";
                    command.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = Keys[0];
                    using(SqlDataReader reader = command.ExecuteReader())
                    {
                        if(reader.HasRows)
                        {
                            retorno = new Ncm();
                            reader.Read();

                            retorno.cod_ncm = reader.GetString(0);
 retorno.nome_ncm = reader.GetString(1);
 retorno.vigencia_inicio = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
 retorno.vigencia_fim = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);

                        }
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
        /// Same query and mapping as the params overload, but takes the code as a string directly.
        /// </summary>
        public Ncm LocalizarRegistro(string Ncm)
        {
            Ncm retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE cod_ncm=@cod_ncm";
                    command.Parameters.Add("@cod_ncm", SqlDbType.NVarChar).Value = Ncm;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            retorno = new Ncm();
                            reader.Read();

                            retorno.cod_ncm = reader.GetString(0);
                            retorno.nome_ncm = reader.GetString(1);
                            retorno.vigencia_inicio = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            retorno.vigencia_fim = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);

                        }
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
        /// Executes arbitrary SQL text and buffers every row into a new DataTable. Fill opens and
        /// closes the connection itself only when it was closed.
        /// </summary>
        public System.Data.DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
          /// <summary>
          /// Deferred like any iterator: the query runs on first MoveNext, and the reader holds the
          /// connection until enumeration finishes. A null or empty cWHERE returns every row. Any
          /// other text is appended as-is and must begin with a space.
          /// </summary>
          public IEnumerable<Ncm> TodosRegistros(string cWHERE)
        {
             using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                if (cWHERE == "")
                { command.CommandText = sSqlPadrao; }
                else 
                { command.CommandText = sSqlPadrao + cWHERE; }
                
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Ncm tmpObj = new Ncm
                        {
                            cod_ncm = reader.GetString(0),
                            nome_ncm = reader.GetString(1),
                            vigencia_inicio = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            vigencia_fim = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            data_cadastro = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4),
                            usuario_cadastro_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5),
                            data_ultima_alteracao = reader.IsDBNull(6) ? (DateTime?)null : reader.GetDateTime(6),
                            usuario_alteracao_id = reader.IsDBNull(7) ? 0 : reader.GetInt32(7),
                        };
                        yield return tmpObj;
                    }
                }
            }
          
        }
    }
}
