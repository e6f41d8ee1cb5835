/*
 * Inserts a substance while keeping the id supplied in the model, inside the caller's transaction.
 * It turns IDENTITY_INSERT on for substancia around one INSERT and off again in the same batch.
 * The model is returned unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    using POJOS;

    public class SubstanciaMigracaoDAO
    {
        private SqlConnection _connection;

        public SubstanciaMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Substancia InserirRegistro(Substancia model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Switching IDENTITY_INSERT off at the end matters because SQL Server allows
                    // it to be on for only one table per session at a time.
                    cmd.CommandText = " SET IDENTITY_INSERT [dbo].[substancia] on " +
                                      "        INSERT INTO substancia(substancia_id , nome_substancia,  usuario_cadastro_id ) " +
                                      " VALUES(@substancia_id" +
                                      " ,  @nome_substancia" +
                                      ", @usuario_cadastro_id" +
                                      ") SET IDENTITY_INSERT [dbo].[substancia] off";
                    cmd.Parameters.Add("@substancia_id", SqlDbType.Int).Value = model.substancia_id;
                    cmd.Parameters.Add("@nome_substancia", SqlDbType.NVarChar).Value = model.nome_substancia;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Enlists the command in the caller's transaction, which SqlClient requires
                    // while one is pending on the connection, so the row commits or rolls back
                    // with the rest of the work.
                    cmd.Transaction = Tran;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }
    }
}
