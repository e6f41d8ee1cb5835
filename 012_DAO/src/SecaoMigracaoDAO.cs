/*
 * Inserts a secao row with an explicit secao_id inside the caller's transaction, for cases where
 * the table's identity would otherwise generate the key. IDENTITY_INSERT is switched on, the row
 * is inserted with the model's id, and the setting is switched off again, all in one batch on the
 * same session. The model is returned unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DB;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    public class SecaoMigracaoDAO
    {
        private SqlConnection _connection;

        public SecaoMigracaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Secao InserirRegistro(Secao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // IDENTITY_INSERT can be ON for only one table per session at a time. Enabling
                    // it requires ownership of the table or ALTER permission on it.
                    command.CommandText = " SET IDENTITY_INSERT [dbo].[secao] on " +
                                         " INSERT INTO secao(secao_id , nome_secao , usuario_cadastro_id ) " +
                                              " VALUES(@secao_id , @nome_secao, @usuario_cadastro_id)" +
                                              " SET IDENTITY_INSERT [dbo].[secao] off";

                    command.Parameters.Add("@secao_id", SqlDbType.Int).Value = model.secao_id;
                    command.Parameters.Add("@nome_secao", SqlDbType.NVarChar).Value = model.nome_secao;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // Assigned unconditionally. A null Tran runs the batch outside any
                    // transaction, which works only if the connection has no pending local
                    // transaction.
                    command.Transaction = Tran;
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
