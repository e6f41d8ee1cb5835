/*
 * Implements IDao for RemessaEnviada on a caller-owned, open SqlConnection. Only inserting touches
 * the database: it writes numero_remessa, the registering user and the company, then stores the
 * new identity on the model.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;
using System.Data;

namespace DAO
{
    public class RemessaEnviadaDAO : IDao<RemessaEnviada>, IDisposable
    {
        private SqlConnection _connection;

        public RemessaEnviadaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public RemessaEnviada InserirRegistro(RemessaEnviada model, SqlTransaction Tran)
        {
           

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // The semicolon ends the INSERT before the SET, and SCOPE_IDENTITY in the same
                    // batch returns this insert's key.
                    command.CommandText = "INSERT INTO remessa_enviada" +
                        "(numero_remessa,usuario_cadastro_id, empresa_id )" +
                        " VALUES(@numero_remessa,@usuario_cadastro_id, @empresa_id); " +
                        "SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@numero_remessa", SqlDbType.Int).Value = model.numero_remessa;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;

                    // Int output parameter that receives the new remessa_enviada_id.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                    model.remessa_enviada_id = Convert.ToInt32(command.Parameters["@id"].Value);


                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BancoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Interface entry point that runs the insert without a transaction, in autocommit mode.
        /// </summary>
        RemessaEnviada IDao<RemessaEnviada>.InserirRegistro(RemessaEnviada model)
        {
            return InserirRegistro(model, null);
        }

        /// <summary>
        /// Empty body, so calling it changes nothing.
        /// </summary>
        public void AtualizarRegistro(RemessaEnviada model)
        {
           
        }

        /// <summary>
        /// Empty body; the connection is not closed here and stays the caller's responsibility.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false without contacting the database.
        /// </summary>
        public bool ExcluirRegistro(RemessaEnviada model)
        {

            return false;
        }

        /// <summary>
        /// Returns null for any keys, without querying.
        /// </summary>
        public RemessaEnviada LocalizarRegistro(params object[] Keys)
        {
            return null;
        }

        /// <summary>
        /// Returns a new empty list whatever filter is passed.
        /// </summary>
        IEnumerable<RemessaEnviada> IDao<RemessaEnviada>.TodosRegistros(String cWHERE)
        {
            return new List<RemessaEnviada>();
        }
    }
}
