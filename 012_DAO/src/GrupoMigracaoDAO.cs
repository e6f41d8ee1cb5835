/*
 * Inserts a grupo row with a caller-chosen grupo_id inside a caller-supplied transaction,
 * switching IDENTITY_INSERT for grupo on and off around the INSERT in one batch. Only empresa_id,
 * grupo_id, nome_grupo and usuario_cadastro_id are written.
 */
using System;
using POJOS;
using System.Data.SqlClient;
namespace DAO
{
  public class GrupoMigracaoDAO
    {
        private SqlConnection _connection = null;
            
        public GrupoMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the model unchanged. tran must belong to _connection, and errors are rethrown
        /// without other reporting.
        /// </summary>
        public POJOS.Grupo InserirRegistro(POJOS.Grupo model,SqlTransaction tran)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = " SET IDENTITY_INSERT [dbo].[grupo] on "+
                                          @"  INSERT INTO grupo(empresa_id ,  grupo_id , nome_grupo , usuario_cadastro_id )  VALUES(@empresa_id, @grupo_id ,  @nome_grupo, @usuario_cadastro_id) "+
                                          @"  SET IDENTITY_INSERT [dbo].[grupo] off";


                    command.Parameters.Add("@empresa_id", System.Data.SqlDbType.NVarChar).Value = model.empresa_id;
                    command.Parameters.Add("@grupo_id", System.Data.SqlDbType.NVarChar).Value = model.grupo_id;
                    command.Parameters.Add("@nome_grupo", System.Data.SqlDbType.NVarChar).Value = model.nome_grupo;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Transaction = tran;
                    command.ExecuteNonQuery();

                }
            }

            catch (Exception ex)
            {

                throw ex;
            }


            return model;


        }
     
    }
}
