/*
 * Builds the list of active people who have a palm password and an e-mail, for sending to
 * synchronization, stamping each with the company id and CNPJ given by the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS.CltV2;

namespace DAO
{
    public class CltV2UsuarioDAO
    {
        private SqlConnection _connection;

        public CltV2UsuarioDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Lista os usuários com o e-mail, para sincronização
        /// </summary>
        public List<CltV2UsuarioRequest> ListarUsuariosParaSincronizar(int idEmpresa, string cnpj)
        {
            List<CltV2UsuarioRequest> lista = new List<CltV2UsuarioRequest>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A comparison like != '' also excludes NULL, since it is not true for NULL. So
                // email and senha_palm are never NULL here, and only login_palm can reach the ""
                // fallback.
                command.CommandText = @"SELECT pv.login_palm, pc.email, pv.senha_palm            
                                            FROM pessoa p (NOLOCK)                            
							                INNER JOIN pessoa_venda   pv (NOLOCK) ON pv.pessoa_id = p.pessoa_id       
                                            INNER JOIN pessoa_contato pc (NOLOCK) ON pc.pessoa_id = p.pessoa_id      
								            WHERE pv.senha_palm != '' AND p.inativo = 'N' AND pc.email != '';";

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lista.Add(new CltV2UsuarioRequest
                        {
                            id_empresa = idEmpresa,
                            cnpj = cnpj,
                            nome = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            email = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            senha = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            permissao = "admin" 
                        });
                    }
                }
            }
            return lista;
        }
    }
}
