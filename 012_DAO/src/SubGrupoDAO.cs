/*
 * Reads and writes subgroup rows in the subgrupo table over a SqlConnection handed in by the
 * caller, which this class never opens or closes. The caller must therefore open it before calling
 * anything other than getDataTable. Inserts learn the new key from SCOPE_IDENTITY through an
 * output parameter and store it back on the model. Lookups and listings share sSqlPadrao, which
 * joins grupo to bring in the group name, and they map columns by position, so that select list's
 * order must stay in step with the readers. AtualizarMargensProdutos copies a subgroup's margins
 * down onto its products.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAO
{
    using POJOS;

    public class SubGrupoDAO : IDao<SubGrupo>, IDisposable
    {
        /// <summary>
        /// Every command this instance creates runs on this connection; the caller owns its
        /// lifetime.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Reader positions are 0 subgrupo_id, 1 grupo_id, 2 nome_grupo and 3 nome_subgrupo; 4 to 7
        /// are audit columns that are selected but not mapped; 8 to 11 are the four margins. The
        /// text ends at the join's closing parenthesis, so an appended filter must begin with a
        /// space. Because of the inner join, a subgroup whose grupo row is missing never comes
        /// back.
        /// </summary>
        private string sSqlPadrao = " SELECT s.subgrupo_id ," +
                                    "         s.grupo_id ," +
                                    "         g.nome_grupo," +
                                    "         s.nome_subgrupo," +
                                    "         s.data_cadastro," +
                                    "         s.usuario_cadastro_id," +
                                    "         s.data_ultima_alteracao," +
                                    "         s.usuario_alteracao_id ," +
                                    "        s.margem_minima," +
                                    "          s.margem_maxima," +
                                    "          s.margem_padrao," +
                                    "   s.margem_bruta" +
                                    "     FROM subgrupo s (NOLOCK)" +
                                    "  INNER JOIN grupo g (NOLOCK) ON (g.grupo_id =  s.grupo_id)";

        public SubGrupoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public SubGrupo InserirRegistro(SubGrupo model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The INSERT and the SET run as one batch in the same scope, so SCOPE_IDENTITY
                    // yields the id generated by this insert. data_cadastro and the alteration
                    // columns are not supplied.
                    cmd.CommandText = "INSERT INTO subgrupo(grupo_id ,nome_subgrupo , usuario_cadastro_id , " +
                                                          "margem_minima, margem_maxima, margem_padrao, margem_bruta) " +
                                      " VALUES(@grupo_id,  @nome_subgrupo, @usuario_cadastro_id , @margem_minima, @margem_maxima, @margem_padrao, @margem_bruta)"+
                                      " SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@margem_minima", SqlDbType.Decimal).Value = model.margem_minima;
                    cmd.Parameters.Add("@margem_maxima", SqlDbType.Decimal).Value = model.margem_maxima;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@margem_bruta", SqlDbType.Decimal).Value = model.margem_bruta;
                    cmd.Parameters.Add("@grupo_id", SqlDbType.Int).Value = model.grupo_id;
                    cmd.Parameters.Add("@nome_subgrupo", SqlDbType.NVarChar).Value = model.nome_subgrupo;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    // AddWithValue with 0 makes the parameter an int, and the Output direction
                    // lets the batch write the new id into it.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // The output value can be read only after ExecuteNonQuery has finished. It is
                    // converted and stored on the same model that is returned.
                    model.subgrupo_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // Hands a message naming the method and the error text to
                // MsgErroException.GeraMsgException, then rethrows so the caller still sees the
                // failure.
                MsgErroException.GeraMsgException("Metodo : SubGrupoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        public void AtualizarRegistro(SubGrupo model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // grupo_id, data_cadastro and usuario_cadastro_id are left untouched, so this
                    // method cannot move a subgroup to another group. data_ultima_alteracao comes
                    // from the model rather than the server clock, so the caller fills it. A
                    // subgrupo_id with no matching row updates nothing and raises no error.
                    cmd.CommandText = " UPDATE subgrupo " +
                                      "     SET  nome_subgrupo = @nome_subgrupo," +
                                      "           data_ultima_alteracao=@data_ultima_alteracao," +
                                      "          margem_minima=@margem_minima," +
                                      "          margem_maxima=@margem_maxima," +
                                      "          margem_bruta=@margem_bruta," +
                                      "          margem_padrao=@margem_padrao," +
                                      "          usuario_alteracao_id=@usuario_alteracao_id" +
                                      "   WHERE subgrupo_id = @subgrupo_id";

                    cmd.Parameters.Add("@margem_minima", SqlDbType.Decimal).Value = model.margem_minima;
                    cmd.Parameters.Add("@margem_maxima", SqlDbType.Decimal).Value = model.margem_maxima;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@margem_bruta", SqlDbType.Decimal).Value = model.margem_bruta;
                    cmd.Parameters.Add("@nome_subgrupo", SqlDbType.NVarChar).Value = model.nome_subgrupo;
                    cmd.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value =
                        model.data_ultima_alteracao;
                    cmd.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : SubGrupoDAO.AtualizarRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        public void Dispose()
        {
            throw new NotSupportedException();
        }
        // Atualiza margens dos produtos  conforme o subgrupo
        public void AtualizarMargensProdutos(SubGrupo model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // Overwrites the minimum, maximum and default margins of every produto row
                    // with this subgrupo_id. For example, if the model holds 10, 30 and 20 for
                    // subgroup 7, all products of subgroup 7 get those three values. margem_bruta
                    // is not copied to products.
                    cmd.CommandText = " UPDATE produto set margem_minima = @margem_minima, margem_maxima = @margem_maxima, margem_padrao = @margem_padrao " +
                                      "   WHERE subgrupo_id = @subgrupo_id";
                    cmd.Parameters.Add("@margem_minima", SqlDbType.Decimal).Value = model.margem_minima;
                    cmd.Parameters.Add("@margem_maxima", SqlDbType.Decimal).Value = model.margem_maxima;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.subgrupo_id;
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : GrupoDAO.InsereRegistro\n Erro :" + e.Message);
                throw e;
            }
        }

        public bool ExcluirRegistro(SubGrupo model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM subgrupo " +
                                      " WHERE subgrupo_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.subgrupo_id;
                    // ExecuteNonQuery returns the number of deleted rows, so true means the id
                    // existed and false means no row had it.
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

        public List<SubGrupo> ListaTodosRegistros(SubGrupo model)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys[0] is taken as the subgrupo_id, so an empty Keys array throws
        /// IndexOutOfRangeException before the query runs. Returns null when no row matches.
        /// </summary>
        public SubGrupo LocalizarRegistro(params object[] Keys)
        {
            SubGrupo Registro = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE subgrupo_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, so only the first row is mapped, and a
                        // miss leaves Registro null.
                        if (dr.HasRows)
                        {
                            Registro = new SubGrupo();
                            dr.Read();

                            Registro.subgrupo_id = dr.GetInt32(0);
                            Registro.grupo_id = dr.GetInt32(1);
                            Registro.nome_grupo = dr.GetString(2);
                            Registro.nome_subgrupo = dr.GetString(3);
                            // Columns 8 to 10 are read without a NULL check, so they must not be
                            // NULL. Only margem_bruta at 11 falls back to 0.
                            Registro.margem_minima = dr.GetDecimal(8);
                            Registro.margem_maxima = dr.GetDecimal(9);
                            Registro.margem_padrao = dr.GetDecimal(10);
                            Registro.margem_bruta = !dr.IsDBNull(11) ? dr.GetDecimal(11) : 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Registro;
        }

        /// <summary>
        /// Runs any SQL text and buffers every row into a DataTable. SqlDataAdapter.Fill opens the
        /// connection itself if it is closed and closes it again afterwards.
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
        /// This is an iterator, so the query runs only when enumeration starts. The reader and
        /// command stay open until enumeration ends or the enumerator is disposed, and the
        /// connection must be open throughout.
        /// </summary>
        public IEnumerable<SubGrupo> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended as is after the join, so it must start with a space and use
                // the aliases s and g, for example " WHERE s.grupo_id = 3". A null cWHERE fails
                // this test, but appending null adds nothing, so it also yields the unfiltered
                // query.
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
                        yield return new SubGrupo
                        {
                            subgrupo_id = reader.GetInt32(0),
                            grupo_id = reader.GetInt32(1),
                            nome_grupo = reader.GetString(2),
                            nome_subgrupo = reader.GetString(3),
                            margem_minima = reader.GetDecimal(8),
                            margem_maxima = reader.GetDecimal(9),
                            margem_padrao = reader.GetDecimal(10),
                            margem_bruta = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0
                        };
                    }
                }
            }
        }
    }
}
