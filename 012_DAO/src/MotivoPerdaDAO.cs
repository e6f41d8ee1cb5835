/*
 * Creates, updates, deletes and looks up loss reasons in motivo_perda through the IDao contract.
 * Every command runs on the connection passed to the constructor. Insert, update, delete and
 * lookup report any failure through MsgErroException.GeraMsgException, tagged with the method
 * name, and then rethrow it. Reads turn null columns into 0, an empty string, or "N" for inativo.
 * Dispose does nothing, so the connection stays with its owner.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class MotivoPerdaDAO : DAO.IDao<POJOS.MotivoPerda>, IDisposable
    {
        private SqlConnection _connection;

        private string sSqlPadrao = " SELECT motivo_perda_id, descricao, inativo FROM motivo_perda (NOLOCK) ";

        public MotivoPerdaDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        public POJOS.MotivoPerda InserirRegistro(POJOS.MotivoPerda model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // The identity of the new row comes back through the @id output parameter in
                    // the same batch.
                    command.CommandText = "INSERT INTO motivo_perda(descricao, inativo) VALUES(@descricao, @inativo) " + " SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;

                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    // Only after the command runs does @id hold the new identity. It is written
                    // into the model that is returned.
                    model.motivo_perda_id = Convert.ToInt32(command.Parameters["@id"].Value);

                }
            }
            catch (Exception f)
            {
                MsgErroException.GeraMsgException("Metodo: InserirRegistro -  Erro:" + f.Message);
                throw f;
            }

            return model;
        }

        public void AtualizarRegistro(POJOS.MotivoPerda model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // Overwrites both columns for the given id. If the id does not exist, nothing
                    // changes and no error or row count is reported.
                    command.CommandText = "UPDATE motivo_perda SET descricao = @descricao, inativo = @inativo WHERE motivo_perda_id = @motivo_perda_id";

                    command.Parameters.Add("@motivo_perda_id", SqlDbType.Int).Value = model.motivo_perda_id;
                    command.Parameters.Add("@descricao", SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add("@inativo", SqlDbType.NVarChar).Value = model.inativo;

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception f)
            {
                MsgErroException.GeraMsgException("Metodo: AtualizarRegistro -  Erro:" + f.Message);
                throw f;

            }
        }

        public bool ExcluirRegistro(POJOS.MotivoPerda model)
        {
            var retorno = false;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM motivo_perda WHERE motivo_perda_id = @id";
                    command.Parameters.Add("@id", SqlDbType.Int).Value = model.motivo_perda_id;

                    // Returns true only when at least one row was deleted. A missing id returns
                    // false rather than throwing.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception f)
            {
                MsgErroException.GeraMsgException("Metodo: ExcluirRegistro -  Erro:" + f.Message);
                throw f;
            }

            return retorno;
        }

        public POJOS.MotivoPerda LocalizarRegistro(params object[] Keys)
        {
            POJOS.MotivoPerda retorno = null;

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE motivo_perda_id=@Id";
                    // Only the first key is used, as the id. Keys must contain at least one
                    // element, or the indexer throws before the query runs.
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var dr = command.ExecuteReader())
                    {
                        // HasRows guards the single Read: no match returns null, and only the
                        // first matching row is mapped.
                        if (dr.HasRows)
                        {
                            retorno = new MotivoPerda();
                            dr.Read();

                            retorno.motivo_perda_id = (!dr.IsDBNull(0)) ? dr.GetInt32(0) : 0;
                            retorno.descricao = (!dr.IsDBNull(1)) ? dr.GetString(1) : "";
                            retorno.inativo = (!dr.IsDBNull(2)) ? dr.GetString(2) : "N";
                        }
                    }
                }
            }
            catch (Exception f)
            {
                MsgErroException.GeraMsgException("Metodo: LocalizarRegistro -  Erro:" + f.Message);
                throw f;
            }

            return retorno;
        }

        /// <summary>
        /// Deferred like any iterator: the SQL runs on first enumeration. It has no try/catch, so
        /// its errors are not passed to GeraMsgException.
        /// </summary>
        public IEnumerable<POJOS.MotivoPerda> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = (sSqlPadrao + cWHERE);

                using (var dr = command.ExecuteReader())
                {

                    while (dr.Read())
                    {
                        yield return new POJOS.MotivoPerda
                        {
                            motivo_perda_id = (!dr.IsDBNull(0)) ? dr.GetInt32(0) : 0,
                            descricao = (!dr.IsDBNull(1)) ? dr.GetString(1) : "",
                            inativo = (!dr.IsDBNull(2)) ? dr.GetString(2) : "N"
                        };

                    }

                }
            }
        }

        /// <summary>
        /// Empty: disposing this DAO leaves the shared connection open.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
