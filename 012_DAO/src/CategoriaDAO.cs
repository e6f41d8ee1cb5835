using POJOS;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace DAO
{
    public partial class CategoriaDAO : IDao<Categoria>
    {
        /// <summary>
        /// Every command this class creates uses this connection; the class never disposes it.
        /// </summary>
        private SqlConnection _connection;

        string sSqlPadrao = " SELECT c.categoria_id, "+
        "        c.subgrupo_id , "+
        "        s.nome_subgrupo ,"+
        "        c.nome_categoria ,"+
        "        c.data_cadastro ,"+
        "        c.usuario_cadastro_id ,"+
        "        c.data_ultima_alteracao ,"+
        "        c.usuario_alteracao_id,"+
        "         c.margem_minima,"+
        "         c.margem_maxima,"+
        "         c.margem_padrao,"+
        " c.margem_bruta"+
        "   FROM categoria c (NOLOCK) "+
        "      INNER JOIN subgrupo s (NOLOCK) ON (s.subgrupo_id = c.subgrupo_id)";

        public CategoriaDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts the category and writes the new identity into model.IdCategoria, returning the
        /// same instance. Only the subgroup, name, creating user and margins are sent; the other
        /// columns get whatever the table gives them.
        /// </summary>
        public Categoria InserirRegistro(Categoria model)
        {
            // The catch only rethrows with the original stack trace, so a SqlException reaches the
            // caller unchanged.
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // SCOPE_IDENTITY in the same batch returns the identity made by this INSERT,
                    // not one made by a trigger, and hands it out through @id.
                    cmd.CommandText = @"INSERT INTO categoria" +
                                        "(subgrupo_id ," +
                                        "nome_categoria , usuario_cadastro_id, margem_minima, margem_maxima, margem_padrao, margem_bruta " +
                                        " )  VALUES(@subgrupo_id, " +
                                        " @nome_categoria, @usuario_cadastro_id, @margem_minima, @margem_maxima, @margem_padrao, @margem_bruta)" +
                                        " SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@margem_minima", SqlDbType.Decimal).Value = model.margem_minima;
                    cmd.Parameters.Add("@margem_maxima", SqlDbType.Decimal).Value = model.margem_maxima;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@margem_bruta", SqlDbType.Decimal).Value = model.margem_bruta;
                    cmd.Parameters.Add("@subgrupo_id", SqlDbType.Int).Value = model.IdSubGrupo;
                    cmd.Parameters.Add("@nome_categoria", SqlDbType.NVarChar).Value = model.NomeCategoria;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;
                    // AddWithValue with 0 types @id as Int; because it is an output parameter, its
                    // value is read back after ExecuteNonQuery.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    model.IdCategoria = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }
            }
            catch (Exception)
            {
                throw;

            }
            return model;

        }

        /// <summary>
        /// Overwrites the name, margins, change date and changing user of the row with
        /// model.IdCategoria; subgrupo_id and the creation columns are not in the SET list. An id
        /// with no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(Categoria model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE categoria"+
                                      "    SET nome_categoria = @nome_categoria, "+
                                      "         data_ultima_alteracao=@DataUltimaAlteracao,"+
                        "        margem_minima=@margem_minima,"+
                        "        margem_maxima=@margem_maxima,"+
                        "        margem_bruta=@margem_bruta,"+
                            "        margem_padrao=@margem_padrao,"+
                                      "        usuario_alteracao_id=@UsuarioAlteracaoId "+
                                      " WHERE categoria_id = @categoria_id";
                    cmd.Parameters.Add("@margem_minima", SqlDbType.Decimal).Value = model.margem_minima;
                    cmd.Parameters.Add("@margem_maxima", SqlDbType.Decimal).Value = model.margem_maxima;
                    cmd.Parameters.Add("@margem_padrao", SqlDbType.Decimal).Value = model.margem_padrao;
                    cmd.Parameters.Add("@margem_bruta", SqlDbType.Decimal).Value = model.margem_bruta;
                    cmd.Parameters.Add("@nome_categoria", SqlDbType.NVarChar).Value = model.NomeCategoria;
                    cmd.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.IdUsuarioCadastro;
                    cmd.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.DataUltimaAlteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.IdUsuarioAlteracao;
                    cmd.Parameters.Add("@categoria_id", SqlDbType.Int).Value = model.IdCategoria;
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception)
            {
                throw;

            }

        }

        /// <summary>
        /// Returns true when the DELETE removed at least one row, and false when no row had that
        /// id.
        /// </summary>
        public bool ExcluirRegistro(Categoria model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM categoria " +
                                       " WHERE categoria_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdCategoria;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }



                }
            }
            catch (Exception)
            {
                throw;

            }
            return retorno;
        }

        /// <summary>
        /// Does nothing, so the connection passed to the constructor stays open and must be closed
        /// by whoever created it.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Looks up by the first key only, treated as categoria_id; an empty Keys array throws
        /// IndexOutOfRangeException. Returns null when no row matches, otherwise a Categoria filled
        /// from the first row. Columns 4 to 7 (dates and user ids) are not read, so those
        /// properties keep their defaults.
        /// </summary>
        public Categoria LocalizarRegistro(params object[] Keys)
        {
            Categoria model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE categoria_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows is checked before Read so that a missing id leaves model null
                        // instead of producing an empty object.
                        if (reader.HasRows)
                        {
                            model = new Categoria();
                            reader.Read();

                            model.IdCategoria = reader.GetInt32(0);
                            model.IdSubGrupo = reader.GetInt32(1);
                            // GetString throws on NULL, so a NULL subgroup or category name aborts
                            // the lookup; only the margins have a fallback.
                            model.NomeSubGrupo = reader.GetString(2);
                            model.NomeCategoria = reader.GetString(3);

                            // The margins come from ordinals 8 to 11 as laid out in sSqlPadrao. A
                            // NULL margin becomes 0, so a stored NULL and a stored zero look the
                            // same to callers.
                            model.margem_maxima = (! reader.IsDBNull(9)) ?  reader.GetDecimal(9) : 0;
                            model.margem_minima = (!reader.IsDBNull(8)) ? reader.GetDecimal(8) : 0;
                            model.margem_padrao = (!reader.IsDBNull(10)) ? reader.GetDecimal(10) : 0;
                            model.margem_bruta = (!reader.IsDBNull(11)) ? reader.GetDecimal(11) : 0;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;

            }
            return model;

        }
        /// <summary>
        /// Runs whatever SQL text the caller passes and returns all its rows in a new DataTable.
        /// SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards,
        /// so unlike the other methods this one also works on a closed connection.
        /// </summary>
        public DataTable getDataTable(String sqlConsulta)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlConsulta;
                try
                {

                    SqlDataAdapter dados = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    dados.Fill(dt);
                    return dt;
                }
                catch (SqlException ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This is an iterator: no SQL runs until the caller starts enumerating, and the reader and
        /// command are disposed when enumeration ends or is abandoned, so the connection must still
        /// be open then. A non-empty cWHERE is appended verbatim and needs its own leading space
        /// and WHERE, e.g. " WHERE c.subgrupo_id = 5". A null cWHERE concatenates to sSqlPadrao
        /// alone, the same as "".
        /// </summary>
        public IEnumerable<Categoria> TodosRegistros(string cWHERE)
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
                        // Each row becomes a new Categoria mapped as in LocalizarRegistro: NULL
                        // margins read as 0, and dates and user ids are left unset.
                        yield return new Categoria
                        {
                            IdCategoria = reader.GetInt32(0),
                            IdSubGrupo = reader.GetInt32(1),
                            NomeSubGrupo = reader.GetString(2),
                            NomeCategoria = reader.GetString(3),
                            margem_maxima = (!reader.IsDBNull(9)) ? reader.GetDecimal(9) : 0,
                            margem_minima = (!reader.IsDBNull(8)) ? reader.GetDecimal(8) : 0,
                            margem_padrao = (!reader.IsDBNull(10)) ? reader.GetDecimal(10) : 0,
                            margem_bruta = (!reader.IsDBNull(11)) ? reader.GetDecimal(11) : 0
                        };


                    }
                }
            }

        }


    }
}
