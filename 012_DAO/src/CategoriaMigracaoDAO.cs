/*
 * Copies a category into the categoria table while keeping its existing categoria_id, inside a
 * transaction the caller controls.
 */
using POJOS;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace DAO
{
    public class CategoriaMigracaoDAO 
    {
        private SqlConnection _connection;

       

        public CategoriaMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        
        /// <summary>
        /// Tran must be a transaction begun on this same connection, because a command on a
        /// connection with a pending local transaction has to carry that transaction. Only the id,
        /// subgroup, name and creating user are written; the margins are not, and the model is
        /// returned unchanged.
        /// </summary>
        public Categoria InserirRegistro(Categoria model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // IDENTITY_INSERT lets the explicit categoria_id through and is switched off
                    // again in the same batch. SQL Server allows it to be on for only one table
                    // per session at a time.
                    cmd.CommandText = " SET IDENTITY_INSERT [dbo].[categoria] on " +
                        "    INSERT INTO categoria" +
                                        "(categoria_id , subgrupo_id ," +
                                        "nome_categoria , usuario_cadastro_id " +
                                        " )  VALUES(@categoria_id , @subgrupo_id, " +
                                        " @nome_categoria, @usuario_cadastro_id)" +
                                        " SET IDENTITY_INSERT [dbo].[categoria] off " ;
                    cmd.Parameters.Add("@categoria_id", SqlDbType.Int).Value = model.IdCategoria;
                    cmd.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.IdSubGrupo;
                    cmd.Parameters.Add("@nome_categoria", SqlDbType.NVarChar).Value = model.NomeCategoria;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;
                    cmd.Transaction = Tran;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                throw;

            }
            return model;

        }

    }
}
