/*
 * Reads video_aula rows (id, description, link) through a caller-supplied SqlConnection and maps
 * them to VideoAula objects, either one row by key or a filtered list. Both readers share the
 * connection, which is never opened or closed here, so it must be open during a lookup and while a
 * list is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class VideoAulaDAO
    {
        private SqlConnection _connection;

        string sSqlPadrao = "SELECT video_aula_id, descricao, link FROM video_aula (nolock)";

        public VideoAulaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public VideoAula InserirRegistro(VideoAula model, SqlTransaction Tran)
        {
            return null;
        }

        public void AtualizarRegistro(Cor model)
        {
        }

        public bool ExcluirRegistro(VideoAula model)
        {
            return true;
        }

        /// <summary>
        /// Matches video_aula_id against Keys[0] only and returns null when no row matches. A NULL
        /// descricao or link makes GetString throw.
        /// </summary>
        public VideoAula LocalizarRegistro(params object[] Keys)
        {
            VideoAula mObj = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE video_aula_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            mObj = new VideoAula();
                            reader.Read();
                            
                            mObj.video_aula_id = reader.GetInt32(0);
                            mObj.Descricao_VideoAula = reader.GetString(1);
                            mObj.Link_VideoAula = reader.GetString(2);
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return mObj;
        }

        /// <summary>
        /// The query runs on first enumeration, and the reader holds the connection until
        /// enumeration ends. Non-empty cWHERE text is appended right after the base SELECT and must
        /// include its own WHERE keyword.
        /// </summary>
        public IEnumerable<VideoAula> TodosRegistros(string cWHERE)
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
                    command.CommandText = sSqlPadrao + cWHERE;
                }



                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        VideoAula mObj = new VideoAula
                        {
                            video_aula_id = reader.GetInt32(0), 
                            Descricao_VideoAula = reader.GetString(1),
                            Link_VideoAula = reader.GetString(2)

        };

                        yield return mObj;
                    }
                }
            }
        }
    }
}
