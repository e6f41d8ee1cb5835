/*
 * Inserts a subgroup with an id chosen by the caller rather than generated, inside a transaction
 * the caller owns. It does this by switching IDENTITY_INSERT on for subgrupo around a single
 * INSERT. Only the id, group, name and registering user are written; the margins are not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    using POJOS;

    public class SubGrupoMigracaoDAO
    {
        private SqlConnection _connection;

        public SubGrupoMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public SubGrupo InserirRegistro(SubGrupo model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SQL Server lets IDENTITY_INSERT be on for only one table per session, so the
                    // batch switches it back off so that the session can enable it for another
                    // table.
                    cmd.CommandText = " SET IDENTITY_INSERT [dbo].[subgrupo] on " 
                            + "         INSERT INTO subgrupo(subgrupo_id , grupo_id ,nome_subgrupo , usuario_cadastro_id ) "
                            + " VALUES(@subgrupo_id" +
                                      " , @grupo_id" +
                                      ",  @nome_subgrupo" +
                                      ", @usuario_cadastro_id" +
                                      ") "+
                                      "SET IDENTITY_INSERT [dbo].[subgrupo] off";
                    cmd.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;
                    cmd.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
                    cmd.Parameters.Add("@nome_subgrupo", SqlDbType.NVarChar).Value = model.nome_subgrupo;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // SqlClient requires a command on a connection with a pending local
                    // transaction to carry that transaction. This also ties the insert to the
                    // caller's commit or rollback.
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
