using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

namespace DAO
{
    public class PaisDAO : IDao<Pais>, IDisposable
    {
        /// <summary>
        /// The connection is held, not owned: no method opens or closes it, and Dispose leaves it
        /// alone.
        /// </summary>
        private SqlConnection _connection;

        private String sSqlPadrao = "SELECT pais_id, nome_pais, data_cadastro, " +
            " usuario_cadastro_id, data_ultima_alteracao, usuario_alteracao_id " +
            " FROM pais";

        public PaisDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The caller chooses pais_id. Only the id, the name and the creating user go into the
        /// insert, and the same model instance comes back unchanged.
        /// </summary>
        public Pais InserirRegistro(Pais model)
        {

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO pais(pais_id, nome_pais " +
                         ", usuario_cadastro_id " +
                         " )  VALUES(" +
                         "  @pais_id, @nome_pais" +
                         ", @usuario_cadastro_id)";
                    command.Parameters.Add("@pais_id", System.Data.SqlDbType.Int).Value = model.pais_id;
                    command.Parameters.Add("@nome_pais", System.Data.SqlDbType.NVarChar).Value = model.nome_pais;
                    command.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }


        /// <summary>
        /// Rewrites the name, change date and changing user of the row whose pais_id matches the
        /// model. The affected-row count is ignored, so if no row matches, nothing changes and no
        /// error is raised.
        /// </summary>
        public void AtualizarRegistro(Pais model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE pais " +
                    "      SET nome_pais = @nome_pais," +
                    "           data_ultima_alteracao=@data_ultima_alteracao," +
                    "          usuario_alteracao_id=@usuario_alteracao_id" +
 "   WHERE pais_id = @pais_id";
                    command.Parameters.Add("@nome_pais", System.Data.SqlDbType.NVarChar).Value = model.nome_pais;
                    command.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    // SqlClient binds parameters by name, so adding @pais_id last still fills the
                    // WHERE clause.
                    command.Parameters.Add("@pais_id", System.Data.SqlDbType.Int).Value = model.pais_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Releases nothing; the connection stays with whoever passed it in.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row with the model's pais_id was deleted, and false when
        /// none matched.
        /// </summary>
        public bool ExcluirRegistro(Pais model)
        {
            Boolean ok = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM pais" +
                                  "  WHERE pais_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.pais_id; 
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ok;
        }

        /// <summary>
        /// Deletes every row of pais with no filter, and returns false when the table was already
        /// empty.
        /// </summary>
        public bool ExcluirRegistroTudo()
        {
            Boolean ok = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM pais";
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ok;
        }

        /// <summary>
        /// Only Keys[0] is used, as the pais_id. Calling with no keys throws
        /// IndexOutOfRangeException, and the method returns null when no row matches.
        /// </summary>
        public Pais LocalizarRegistro(params Object[] Keys)
        {
            Pais reg = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = this.sSqlPadrao + " WHERE pais_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (var reader = command.ExecuteReader())
                    {
                        // HasRows guards the single Read, so at most the first row is mapped, and
                        // only pais_id and nome_pais are filled; a NULL nome_pais makes GetString
                        // throw.
                        if (reader.HasRows)
                        {
                            reg = new Pais();
                            reader.Read();
                            reg.pais_id = reader.GetInt32(0);
                            reg.nome_pais = reader.GetString(1);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return reg;
        }

        /// <summary>
        /// Runs lazily as an iterator: no command is created until enumeration starts, and the
        /// command and reader stay open until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Pais> TodosRegistros(String cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // cWHERE is appended verbatim, so it must carry its own leading space: " WHERE
                // pais_id > 10" gives "... FROM pais WHERE pais_id > 10". A null cWHERE fails this
                // test but concatenates as empty, giving the plain select.
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // Each row yields a new Pais with only the id and name set; the audit
                        // columns selected by sSqlPadrao are not read.
                        yield return new Pais()
                        {
                            pais_id = reader.GetInt32(0),
                            nome_pais = reader.GetString(1) 
                        };


                    }
                }
            }
        }
    }
}
