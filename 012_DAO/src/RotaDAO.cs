using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DB;
using System.Windows.Forms;
using POJOS;

namespace DAO
{
    /// <summary>
    /// Dispose is empty, so wrapping a RotaDAO in a using block does not close _connection.
    /// </summary>
    public class RotaDAO : IDao<Rota>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Column ordinals are 0 rota_id, 1 nome_rota, 2 pessoa_id, 3 data_cadastro, 4
        /// usuario_cadastro_id, 5 data_ultima_alteracao, 6 usuario_alteracao_id. The text ends at
        /// "FROM rota", so appended clauses need a leading space.
        /// </summary>
        private string sSqlPadrao = " SELECT rota_id, nome_rota, pessoa_id, data_cadastro ,  usuario_cadastro_id," +
         "          data_ultima_alteracao,  usuario_alteracao_id" +
    "          FROM rota";

         public RotaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Rota InserirRegistro(Rota model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "INSERT INTO rota(nome_rota , pessoa_id , usuario_cadastro_id ) " +
                        " VALUES(  @nome_rota, @pessoa_id ,  @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";
                    command.Parameters.Add("@nome_rota", SqlDbType.NVarChar).Value = model.nome_rota;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();
                    model.rota_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Overwrites name, pessoa_id and the audit fields from the model for the row with
        /// model.rota_id. A missing row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(Rota model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE Rota " +
                        "     SET nome_rota = @nome_rota,       " +
                        "     pessoa_id=@pessoa_id ,  " +
                        "       data_ultima_alteracao=@data_ultima_alteracao, " +
                        "         usuario_alteracao_id=@usuario_alteracao_id " +
                        "  WHERE rota_id = @rota_id";
                    command.Parameters.Add("@nome_rota", SqlDbType.NVarChar).Value = model.nome_rota;
                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;


                    command.Parameters.Add("@rota_id", SqlDbType.Int).Value = model.rota_id;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Only model.rota_id is used. Returns true when at least one row was deleted and false
        /// otherwise.
        /// </summary>
        public bool ExcluirRegistro(Rota model)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM rota"
                        + "  WHERE rota_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.rota_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        Ok = true;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Ok;
        }

        /// <summary>
        /// Only Keys[0] is used, and the result is null when no row matches. Just rota_id,
        /// nome_rota and pessoa_id are filled. Those columns are read without NULL checks, so a
        /// NULL in any of them throws.
        /// </summary>
        public Rota LocalizarRegistro(params object[] Keys)
        {
            Rota model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE rota_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new Rota();
                            dr.Read();
                            model.rota_id = dr.GetInt32(0);
                            model.nome_rota = dr.GetString(1);
                            model.pessoa_id = dr.GetInt32(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Runs any SQL text and loads every row before returning. SqlDataAdapter.Fill opens a
        /// closed connection itself and closes it again afterwards, so this method, unlike the
        /// others, also works on a closed connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dtb = new DataTable();
                    da.Fill(dtb);
                    return dtb;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// cWHERE is appended verbatim, and an empty or null value returns all rows. nome_rota is
        /// read without a NULL check, while the other nullable columns fall back to 0 or null.
        /// </summary>
        public IEnumerable<Rota> TodosRegistros(string cWHERE)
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

                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        yield return new Rota()
                        {
                            rota_id = dr.GetInt32(0),
                            nome_rota = dr.GetString(1),
                            pessoa_id = (dr.IsDBNull(2)) ? 0 : dr.GetInt32(2),
                            data_cadastro = (dr.IsDBNull(3)) ? (DateTime?)null : dr.GetDateTime(3),
                            usuario_cadastro_id = (dr.IsDBNull(4)) ? 0 : dr.GetInt32(4),
                            data_ultima_alteracao = (dr.IsDBNull(5)) ? (DateTime?)null : dr.GetDateTime(5),
                            usuario_alteracao_id = (dr.IsDBNull(6)) ? 0 : dr.GetInt32(6),
                        };

                    }
                }
            }
        }
    }
}
