/*
 * Stores and reads entries of historico_atualizacoes, each with a description, a visto marker, a
 * timestamp and a sequencial number, through a caller-supplied SqlConnection. Inserts return the
 * new identity; AtualizaStatus marks one entry as seen by id, while LocalizarRegistro finds an
 * entry by sequencial rather than by id. All readers map the five columns of sSqlPadrao by
 * position. Failures in insert, update and AtualizaStatus are passed to
 * MsgErroException.GeraMsgException before being rethrown; delete and lookup rethrow directly.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Same usage as the other DAOs here: the connection must be open before any call, and
    /// disposing this object leaves the connection untouched.
    /// </summary>
    public class HistoricoAtualizacoesDAO : IDao<HistoricoAtualizacoes>, IDisposable
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column order sets the reader ordinals 0 to 4: id, descricao, visto, data_hora,
        /// sequencial. The trailing space after (NOLOCK) lets a WHERE clause be appended directly.
        /// </summary>
        string sSqlPadrao = "SELECT historico_atualizacoes_id ,         descricao ,         visto ,         data_hora ,        sequencial " +
                                    "    FROM historico_atualizacoes (NOLOCK) ";

        public HistoricoAtualizacoesDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Only descricao and sequencial are inserted; visto and data_hora are left to the table.
        /// The new id from SCOPE_IDENTITY() is written into model.historico_atualizacoes_id, and
        /// the same object is returned.
        /// </summary>
        public HistoricoAtualizacoes InserirRegistro(HistoricoAtualizacoes model)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO historico_atualizacoes(" +
                                   "descricao,sequencial ) " +
                                   " VALUES(" +
                                   "@descricao,@sequencial); " +
                                   " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@descricao", System.Data.SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@sequencial", System.Data.SqlDbType.Int).Value = model.sequencial;

                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    model.historico_atualizacoes_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoAtualizacoesDAO.InsereRegistro" +
                                                    "\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }



        /// <summary>
        /// Rewrites descricao and sequencial of the row with the model's id. visto and data_hora
        /// are not touched, so editing an entry does not reset its seen marker.
        /// </summary>
        public void AtualizarRegistro(HistoricoAtualizacoes model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE historico_atualizacoes" +
                                          "      SET descricao = @descricao," +
                                          "           sequencial = @sequencial" +
                                          "    WHERE historico_atualizacoes_id = @historico_atualizacoes_id";

                    command.Parameters.Add("@descricao", System.Data.SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@sequencial", System.Data.SqlDbType.NVarChar).Value = model.sequencial;
                    command.Parameters.Add("@historico_atualizacoes_id", System.Data.SqlDbType.Int).Value = model.historico_atualizacoes_id;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoAtualizacoesDAO.AtualizarRegistro" +
                                                    "\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Takes a bare id instead of a model and sets visto to the literal 'S'. A second call for
        /// the same id writes the same value again, and an id that does not exist changes no rows;
        /// neither case raises an error.
        /// </summary>
        public void AtualizaStatus(int IdHistoricoAtualizacoes)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE historico_atualizacoes" +
                                          "      SET visto = 'S'" +
                                          "    WHERE historico_atualizacoes_id = @historico_atualizacoes_id";


                    command.Parameters.Add("@historico_atualizacoes_id", System.Data.SqlDbType.Int).Value = IdHistoricoAtualizacoes;

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : HistoricoAtualizacoesDAO.AtualizarRegistro" +
                                                    "\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Empty because there is nothing to release: commands are disposed where they are created,
        /// and the connection belongs to whoever passed it in.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes by historico_atualizacoes_id; returns true only if a row was removed.
        /// </summary>
        public bool ExcluirRegistro(HistoricoAtualizacoes model)
        {
            bool retorno = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM historico_atualizacoes " +
                                          " WHERE historico_atualizacoes_id=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.historico_atualizacoes_id;

                    if (command.ExecuteNonQuery() > 0)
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
        /// Keys[0] is matched against sequencial, not the primary key. If several entries share a
        /// sequencial, only the first row the server returns is read; null means no entry has that
        /// number.
        /// </summary>
        public HistoricoAtualizacoes LocalizarRegistro(params object[] Keys)
        {
            HistoricoAtualizacoes registro = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    command.CommandText = sSqlPadrao + " WHERE sequencial=@Id";

                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            registro = new HistoricoAtualizacoes();
                            reader.Read();
                            registro.historico_atualizacoes_id = reader.GetInt32(0);
                            registro.descricao = reader.GetString(1);
                            // GetString and GetDateTime throw on NULL, so visto and data_hora must
                            // hold values for the lookup to succeed.
                            registro.visto = reader.GetString(2);
                            registro.data_hora = reader.GetDateTime(3);
                            registro.sequencial = reader.GetInt32(4);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return registro;
        }


        /// <summary>
        /// Deferred: the SELECT runs when enumeration starts, and the reader holds the connection
        /// until enumeration ends. cWHERE is raw SQL appended to sSqlPadrao, for example "WHERE
        /// visto = 'S' ORDER BY sequencial" to list entries already marked by AtualizaStatus. Both
        /// null and "" list every row.
        /// </summary>
        public IEnumerable<HistoricoAtualizacoes> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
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

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        yield return new HistoricoAtualizacoes()
                        {
                            historico_atualizacoes_id = reader.GetInt32(0),
                            descricao = reader.GetString(1),
                            visto = reader.GetString(2),
                            data_hora = reader.GetDateTime(3),
                            sequencial = reader.GetInt32(4)
                        };
                    }

                }

            }
        }



    }
}
