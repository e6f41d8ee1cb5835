using System;
using System.Collections.Generic;
using System.Text;
using POJOS;
using System.Data.SqlClient;
using DB;
using System.Data;

namespace DAO
{
   public class GrupoTributacaoDAO : IDao<GrupoTributacao>, IDisposable
    {
        private SqlConnection _connection = null;
            /// <summary>
            /// Column order fixes the ordinals the readers use: 0 id, 1 nome_grupo, 2
            /// aliquota_ecf_id, 3 to 6 audit dates and user ids. The trailing space after FROM lets
            /// clauses be appended directly.
            /// </summary>
            private string sSqlPadrao = "SELECT grupo_tributacao_id " +
                                        @"         ,nome_grupo
         ,aliquota_ecf_id 
         ,data_cadastro 
         ,usuario_cadastro_id 
         ,data_ultima_alteracao 
         ,usuario_alteracao_id 
     FROM grupo_tributacao (NOLOCK) ";
        public GrupoTributacaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public POJOS.GrupoTributacao InserirRegistro(POJOS.GrupoTributacao model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = "INSERT INTO grupo_tributacao(nome_grupo,aliquota_ecf_id,usuario_cadastro_id )  VALUES(@nome_grupo,@aliquota_ecf_id,@usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nome_grupo", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo;
                    command.Parameters.Add("@aliquota_ecf_id", System.Data.SqlDbType.NVarChar).Value = model.aliquota_ecf_id;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();
                    model.grupo_tributacao_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }
            }

            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : GrupoTributacaoDAO.InsereRegistro\n Erro :"+ex.Message);

                throw ex;
            }



            return model;


        }

        /// <summary>
        /// Sets name, aliquota_ecf_id, last-change date and user from the model. The date is not
        /// stamped here, so the caller must fill data_ultima_alteracao. A missing id updates
        /// nothing without error.
        /// </summary>
        public void AtualizarRegistro(POJOS.GrupoTributacao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE grupo_tributacao "+
                                          @"     SET nome_grupo = @nome_grupo, " +
                                          @"          aliquota_ecf_id = @aliquota_ecf_id, " +
                                          @"          data_ultima_alteracao=@DataUltimaAlteracao," +
                                          @"         usuario_alteracao_id=@UsuarioAlteracaoId " +
                                          @"  WHERE grupo_tributacao_id = @grupo_tributacao_id";

                    command.Parameters.Add("@nome_grupo", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo;
                    command.Parameters.Add("@aliquota_ecf_id", System.Data.SqlDbType.NVarChar).Value = model.aliquota_ecf_id;
                    command.Parameters.Add("@DataUltimaAlteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@grupo_tributacao_id", System.Data.SqlDbType.Int).Value = model.grupo_tributacao_id;
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : GrupoTributacaoDAO.AtualizarRegistro\n Erro :" + ex.Message);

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
        /// Returns true when at least one row was deleted, false when no row had this id.
        /// </summary>
        public bool ExcluirRegistro(POJOS.GrupoTributacao model)
        {
            bool bRetorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = "DELETE FROM grupo_tributacao WHERE grupo_tributacao_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.grupo_tributacao_id;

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

        public List<POJOS.GrupoTributacao> ListaTodosRegistros(POJOS.GrupoTributacao model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses only Keys[0] as the Int id, returns null when nothing matches and maps only the
        /// first row. Only id, name and aliquota_ecf_id are read, aliquota_ecf_id as Int32, and a
        /// NULL in any of the three throws.
        /// </summary>
        public POJOS.GrupoTributacao LocalizarRegistro(params object[] Keys)
        {

            POJOS.GrupoTributacao model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE grupo_tributacao_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];



                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new GrupoTributacao();
                            reader.Read();

                            model.grupo_tributacao_id = reader.GetInt32(0);
                            model.nome_grupo = reader.GetString(1);
                            model.aliquota_ecf_id = reader.GetInt32(2);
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
        /// Runs sqlConsulta as given and loads every row into a new DataTable, so the whole result
        /// is in memory before it returns. SqlDataAdapter.Fill opens the connection itself if it is
        /// closed and closes it again afterwards.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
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
        /// Lazy iterator: the query runs when enumeration starts and the reader stays open until it
        /// ends. cWHERE is appended verbatim, so it needs its own WHERE keyword; null behaves like
        /// "".
        /// </summary>
        public IEnumerable<GrupoTributacao> TodosRegistros(string cWHERE)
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
                        // Column 2, aliquota_ecf_id, is not mapped here and keeps its default;
                        // NULL audit dates become null and NULL user ids become 0.
                        yield return new GrupoTributacao()
                        {
                            grupo_tributacao_id = reader.GetInt32(0),
                            nome_grupo = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            usuario_cadastro_id = !reader.IsDBNull(4) ? reader.GetInt32(4) : 0,
                            data_ultima_alteracao = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            usuario_alteracao_id = !reader.IsDBNull(6) ? reader.GetInt32(6) : 0
                        };
                    }
                }
            }

        }
    }
}
