using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    public class HistoricoTransferenciaMesaDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Both readers depend on these positions: 0 id, 1 origin name, 2 destination name, 3
        /// origin conta, 4 destination conta, 5 data_cadastro, 6 creating user. The string ends
        /// right at "(NOLOCK)" with no trailing space. NOLOCK reads may return uncommitted rows.
        /// </summary>
        string sSqlPadrao = "SELECT historico_transferencia_mesa_id " +
                          ",    nome_mesa_origem" +
                          ", nome_mesa_destino " +
                          ",   conta_origem_id " +
                          ",  conta_destino_id " +
                          ",  data_cadastro" +
                          ",   usuario_cadastro_id" +
                          "       FROM historico_transferencia_mesa (NOLOCK)";


        public HistoricoTransferenciaMesaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Tran may be null; otherwise it is attached to the command. When the connection has a
        /// pending local transaction, ADO.NET requires the command to carry it, so callers inside
        /// one must pass it here.
        /// </summary>
        public HistoricoTransferenciaMesa InserirRegistro(HistoricoTransferenciaMesa model,SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    
                    cmd.CommandType = CommandType.Text;
                    // data_cadastro is not listed, so the stored value is whatever the table
                    // supplies when the column is omitted. SCOPE_IDENTITY in the same batch
                    // returns the key generated by this INSERT.
                    cmd.CommandText = "INSERT INTO historico_transferencia_mesa" +
                                      "(nome_mesa_origem" +
                                      ", nome_mesa_destino" +
                                      ", conta_origem_id" +
                                      " ,  conta_destino_id" +
                                      ",  usuario_cadastro_id" +
                                      ")" +

                             " VALUES(@nome_mesa_origem" +
                                      ", @nome_mesa_destino" +
                                      ", @conta_origem_id" +
                                      " ,  @conta_destino_id" +
                                      ",  @usuario_cadastro_id" +
                                    
                                   ") SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nome_mesa_origem", SqlDbType.NVarChar).Value = model.nome_mesa_origem;
                    cmd.Parameters.Add("@nome_mesa_destino", SqlDbType.NVarChar).Value = model.nome_mesa_destino;
                    cmd.Parameters.Add("@conta_origem_id", SqlDbType.Int).Value = model.conta_origem_id;
                    cmd.Parameters.Add("@conta_destino_id", SqlDbType.Int).Value = model.conta_destino_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 infers Int; as an Output parameter it receives the new
                    // key once ExecuteNonQuery finishes.
                    cmd.Parameters.AddWithValue("@id",0).Direction = ParameterDirection.Output;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    cmd.ExecuteNonQuery();

                    // For example, identity 7 sets historico_transferencia_mesa_id to 7. The same
                    // model object is returned, so the caller's reference sees the key as well.
                    model.historico_transferencia_mesa_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception ex)
            {
                // The message names the method before the exception is rethrown; ExcluirRegistro
                // and LocalizarRegistro rethrow without this call.
                MsgErroException.GeraMsgException("Metodo : HistoricoTransferenciaMesaDAO.InserirRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Rewrites both names and both conta ids of the matching row, leaving data_cadastro and
        /// usuario_cadastro_id as stored. It runs outside any transaction, and an unknown id
        /// updates zero rows without error.
        /// </summary>
        public void AtualizarRegistro(HistoricoTransferenciaMesa model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE historico_transferencia_mesa " +
                                      "  SET nome_mesa_origem = @nome_mesa_origem" +
                                      "       ,nome_mesa_destino = @nome_mesa_destino "+
                                      "       ,conta_origem_id=@conta_origem_id" +
                                      "       ,conta_destino_id=@conta_destino_id" +
                                      "" +
                                      "   WHERE historico_transferencia_mesa_id = @historico_transferencia_mesa_id";

                    cmd.Parameters.Add("@nome_mesa_origem", SqlDbType.NVarChar).Value = model.nome_mesa_origem;
                    cmd.Parameters.Add("@nome_mesa_destino", SqlDbType.NVarChar).Value = model.nome_mesa_destino;
                    cmd.Parameters.Add("@conta_origem_id", SqlDbType.Int).Value = model.conta_origem_id;
                    cmd.Parameters.Add("@conta_destino_id", SqlDbType.Int).Value = model.conta_destino_id;
                    cmd.Parameters.Add("@historico_transferencia_mesa_id", SqlDbType.Int).Value = model.historico_transferencia_mesa_id;

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoTransferenciaMesaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Returns true only when at least one row was deleted; errors propagate to the caller.
        /// </summary>
        public bool ExcluirRegistro(HistoricoTransferenciaMesa model)
        {
            bool retorno = false;

            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM historico_transferencia_mesa  WHERE historico_transferencia_mesa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.historico_transferencia_mesa_id;

                    if (cmd.ExecuteNonQuery() > 0)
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
        /// Only Keys[0] is used, as the Int id; an empty array throws IndexOutOfRangeException.
        /// Returns null when no row matches.
        /// </summary>
        public HistoricoTransferenciaMesa LocalizarRegistro(params object[] Keys)
        {
            HistoricoTransferenciaMesa retorno = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE historico_transferencia_mesa_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {

                            retorno = new HistoricoTransferenciaMesa();

                            // Reads just the first row; HasRows ensures that row exists.
                            dr.Read();
                            retorno.historico_transferencia_mesa_id = dr.GetInt32(0);
                            retorno.nome_mesa_origem = dr.GetString(1);
                            retorno.nome_mesa_destino = dr.GetString(2);
                            retorno.conta_origem_id = dr.GetInt32(3);
                            retorno.conta_destino_id = dr.GetInt32(4);
                            // data_cadastro is the only column checked for NULL, becoming a null
                            // DateTime?. GetString and GetInt32 on the other columns throw
                            // SqlNullValueException if they hold NULL.
                            retorno.data_cadastro = dr.IsDBNull(5) ? null : (DateTime?)dr.GetDateTime(5);
                            retorno.usuario_cadastro_id = dr.GetInt32(6);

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
        /// A lazy iterator: the query runs on the first MoveNext, and the open reader occupies the
        /// shared connection until enumeration ends or is disposed. Materialise it, e.g. with
        /// ToList, before issuing another command on the same connection.
        /// </summary>
        public IEnumerable<HistoricoTransferenciaMesa> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended right after "(NOLOCK)" with no separator, so pass a filter
                // with its own leading space, e.g. " WHERE conta_origem_id = 5". A null cWHERE
                // acts like empty.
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
                        yield return new HistoricoTransferenciaMesa()
                        {
                            historico_transferencia_mesa_id = reader.GetInt32(0),
                            nome_mesa_origem = reader.GetString(1),
                            nome_mesa_destino = reader.GetString(2),
                            conta_origem_id = reader.GetInt32(3),
                            conta_destino_id = reader.GetInt32(4),
                            data_cadastro = reader.IsDBNull(5) ? null : (DateTime?)reader.GetDateTime(5),
                            usuario_cadastro_id = reader.GetInt32(6),

                        };
                    }
                }
            }


        }




    }
}
