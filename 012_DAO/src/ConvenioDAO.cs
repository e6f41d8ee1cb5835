using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace DAO
{
    public class ConvenioDAO : IDao<Convenio>, IDisposable
    {
        private SqlConnection _connection;
        string sSqlPadrao = @"SELECT convenio_id, nome_convenio, data_cadastro,
       data_ultima_alteracao,  usuario_cadastro_id ,usuario_alteracao_id
       FROM convenio (NOLOCK)";
        public ConvenioDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        public Convenio InserirRegistro(Convenio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"INSERT INTO convenio(nome_convenio, usuario_cadastro_id ) 
                                                                   VALUES(  @nome_convenio, @usuario_cadastro_id); SET @id = SCOPE_IDENTITY()";
                    cmd.Parameters.Add("@nome_convenio", System.Data.SqlDbType.NVarChar).Value = model.nome_convenio;
                    cmd.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    model.convenio_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ConvenioDAO.InsereRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
            return model;
        }
        /// <summary>
        /// Overwrites the name and the change stamp, both date and user, of the row with the
        /// model's convenio_id; data_cadastro and usuario_cadastro_id keep their stored values.
        /// </summary>
        public void AtualizarRegistro(Convenio model)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @" UPDATE convenio
	                                        SET nome_convenio = @nome_convenio,
                                                data_ultima_alteracao=@data_ultima_alteracao,
                                               usuario_alteracao_id=@UsuarioAlteracaoId
                                        WHERE convenio_id = @convenio_id";
                    cmd.Parameters.Add("@nome_convenio", System.Data.SqlDbType.NVarChar).Value = model.nome_convenio;
                    cmd.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@UsuarioAlteracaoId", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmd.Parameters.Add("@convenio_id", System.Data.SqlDbType.Int).Value = model.convenio_id;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ConvenioDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw (ex);
            }
        }
        /// <summary>
        /// Releases nothing, so disposing the DAO leaves the shared connection open and usable by
        /// its owner.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Returns true when the DELETE removed at least one row and false when no row had that
        /// convenio_id; no check is made on the id value before the command is sent.
        /// </summary>
        public bool ExcluirRegistro(Convenio model)
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM convenio WHERE convenio_id=@Id";
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = model.convenio_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return ret;
        }
        public List<Convenio> ListaTodosRegistros(Convenio model)
        {
            return new List<Convenio>(TodosRegistros(""));
        }
        /// <summary>
        /// Looks up by the id in Keys[0] and returns null when no row matches; an empty Keys array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Convenio LocalizarRegistro(params object[] Keys)
        {
            Convenio p = null;
            try
            {
                using (SqlCommand cmd = this._connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE convenio_id=@Id"; 
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            p = new Convenio();
                            reader.Read();
                            // Only the two date columns are null-checked; GetString or GetInt32
                            // throws if nome_convenio or either user id holds NULL, so such a row
                            // cannot be loaded through this method.
                            p.convenio_id = reader.GetInt32(0);
                            p.nome_convenio = reader.GetString(1);
                            p.data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                            p.data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            p.usuario_cadastro_id = reader.GetInt32(4);
                            p.usuario_alteracao_id = reader.GetInt32(5);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return p;
        }
        /// <summary>
        /// Runs a caller-written query into a new DataTable; SqlDataAdapter.Fill opens the
        /// connection if it is closed and returns it to closed afterwards.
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
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Lazily yields one model per row; the command runs only when enumeration starts, and the
        /// reader stays open until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<Convenio> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Same mapping as LocalizarRegistro, so the same NULL rules apply to every
                        // yielded row, and a failing row stops the enumeration at that point.
                        yield return new Convenio()
                        {
                            convenio_id = reader.GetInt32(0),
                            nome_convenio = reader.GetString(1),
                            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2),
                            data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            usuario_cadastro_id = reader.GetInt32(4),
                            usuario_alteracao_id = reader.GetInt32(5)
                        };
                    }
                }
            }
        }
    }
}
