/*
 * Reads and writes substance rows in the substancia table over a caller-supplied SqlConnection
 * that this class never opens or closes. Inserts return the generated key through an output
 * parameter filled from SCOPE_IDENTITY. Lookups and listings build on sSqlPadrao and map its six
 * columns by position, turning NULL audit values into null dates or zero ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    using POJOS;

    public class SubstanciaDAO : IDao<Substancia>, IDisposable
    {
        private SqlConnection _connection;

        /// <summary>
        /// Columns by position are 0 substancia_id, 1 nome_substancia, 2 data_cadastro, 3
        /// usuario_cadastro_id, 4 data_ultima_alteracao and 5 usuario_alteracao_id. The text ends
        /// right after the table name with no trailing space, so an appended filter must start with
        /// one.
        /// </summary>
        private string sSqlPadrao = "SELECT substancia_id, nome_substancia, data_cadastro , usuario_cadastro_id, " +
                                    "     data_ultima_alteracao,  usuario_alteracao_id " +
                                    "                    FROM substancia";

        public SubstanciaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Substancia InserirRegistro(Substancia model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The SET after the closing parenthesis runs in the same batch and scope, so
                    // @id receives the id generated by this insert. Only the name and the
                    // registering user are supplied.
                    cmd.CommandText = "INSERT INTO substancia(nome_substancia,  usuario_cadastro_id ) " +
                                      " VALUES(  @nome_substancia" +
                                      ", @usuario_cadastro_id" +
                                      ") SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@nome_substancia", SqlDbType.NVarChar).Value = model.nome_substancia;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;

                    // Seeded with 0 so AddWithValue infers an int; the Output direction lets the
                    // batch write the new key back before it is read below.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.substancia_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : SubstanciaDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }
        
        public void AtualizarRegistro(Substancia model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Parameter names differ from the column names but are bound by name, so the
                    // order of the Add calls does not matter. The timestamp is taken from the
                    // model as is, so the caller sets it. The registering columns are not touched.
                    cmd.CommandText = " UPDATE substancia " +
                                      "     SET nome_substancia = @nome_substancia," +
                                      "           data_ultima_alteracao=@DataUltimaAlteracao," +
                                      "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                                      "   WHERE substancia_id = @substancia_id";
                    cmd.Parameters.Add("@nome_substancia", SqlDbType.NVarChar).Value = model.nome_substancia;
                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value =
                        model.data_ultima_alteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@substancia_id", SqlDbType.Int).Value = model.substancia_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : SubstanciaDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        public void Dispose()
        {
            throw new NotSupportedException();
        }

        public bool ExcluirRegistro(Substancia model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM substancia " +
                                      " WHERE substancia_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.substancia_id;
                    // True only when a row with that substancia_id was deleted; an unknown id
                    // yields false without an exception.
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
        public List<Substancia> ListaTodosRegistros(Substancia model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys[0] is the substancia_id; returns null when nothing matches.
        /// </summary>
        public Substancia LocalizarRegistro(params object[] Keys)
        {
          Substancia retorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE substancia_id = @Id ";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // Instead of the HasRows check and single Read used in the other classes,
                        // this loop maps each returned row into a fresh object and keeps the last
                        // one, which for a key lookup is the only one.
                        while (dr.Read())
                        {
                            retorno = new Substancia();

                            retorno.substancia_id = dr.GetInt32(0);
                            // A NULL name becomes an empty string and NULL user ids become 0, so
                            // to callers a NULL user id looks the same as 0.
                            retorno.nome_substancia = !dr.IsDBNull(1) ? dr.GetString(1) : "";
                            retorno.data_cadastro = dr.IsDBNull(2) ? (DateTime?)null : dr.GetDateTime(2);
                            retorno.usuario_cadastro_id = !dr.IsDBNull(3) ? dr.GetInt32(3) : 0;
                            retorno.data_ultima_alteracao = dr.IsDBNull(4) ? (DateTime?)null : dr.GetDateTime(4);
                            retorno.usuario_alteracao_id = !dr.IsDBNull(5) ? dr.GetInt32(5) : 0;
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
        /// Runs arbitrary SQL and buffers all rows. SqlDataAdapter.Fill opens a closed connection
        /// for the call and closes it again.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return (dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Nothing executes until enumeration starts, and the reader holds the connection until
        /// enumeration ends or the enumerator is disposed. An empty cWHERE lists every substance;
        /// otherwise it is appended directly, for example " WHERE substancia_id &gt; 10".
        /// </summary>
        public IEnumerable<Substancia> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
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
                        // Here nome_substancia is read without a NULL check, so it must be
                        // non-NULL while enumerating, whereas LocalizarRegistro maps a NULL name
                        // to an empty string.
                        yield return new Substancia
                        {
                            substancia_id = reader.GetInt32(0),
                            nome_substancia = reader.GetString(1),

                            data_cadastro = (reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2)),
                            usuario_cadastro_id = reader.IsDBNull(3) ? 0 : reader.GetInt32(3),
                            data_ultima_alteracao = (reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4)),
                            usuario_alteracao_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5),

                        };
                    }
                }
            }
        }
    }
}
