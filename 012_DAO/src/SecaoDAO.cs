using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DB;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    public class SecaoDAO : IDao<Secao>, IDisposable
    {
        private SqlConnection _connection;
        /// <summary>
        /// Column ordinals are 0 secao_id, 1 nome_secao, 2 data_cadastro, 3 usuario_cadastro_id, 4
        /// data_ultima_alteracao, 5 usuario_alteracao_id. Only 0 and 1 are read in this class.
        /// </summary>
        private string sSqlPadrao = " SELECT  secao_id ,   nome_secao ,   data_cadastro ,   usuario_cadastro_id ,   data_ultima_alteracao ,   usuario_alteracao_id   " +
  " FROM secao (NOLOCK)  ";

        public SecaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the same model. In mode "1" it carries the new identity. In any other mode
        /// secao_id keeps the caller's value, so that value must be set and must not collide with
        /// an existing row.
        /// </summary>
        public Secao InserirRegistro(Secao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // In mode "1", secao_id is omitted and read back through SCOPE_IDENTITY.
                    // Otherwise the INSERT names secao_id explicitly and supplies it from the
                    // model.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                         command.CommandText = "INSERT INTO secao(nome_secao , usuario_cadastro_id ) " +
                                              " VALUES(  @nome_secao, @usuario_cadastro_id) SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {
                        command.CommandText = "INSERT INTO secao(secao_id, nome_secao , usuario_cadastro_id ) " +
                                              " VALUES(@secao_id, @nome_secao, @usuario_cadastro_id)";
                        command.Parameters.Add("@secao_id", SqlDbType.Int).Value = model.secao_id;
                    }
                    command.Parameters.Add("@nome_secao", SqlDbType.NVarChar).Value = model.nome_secao;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    command.ExecuteNonQuery();

                    // The output value is read only in mode "1", because only that batch assigns
                    // @id.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        model.secao_id = Convert.ToInt32(command.Parameters["@id"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : SecaoDAO.InsereRegistro\n Erro :" +ex.Message);
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Updates name and audit fields for model.secao_id. No transaction is used, and a missing
        /// row changes nothing.
        /// </summary>
        public void AtualizarRegistro(Secao model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE secao " +
                        "     SET nome_secao = @nome_secao," +
                        "           data_ultima_alteracao=@data_ultima_alteracao," +
                        "          usuario_alteracao_id=@UsuarioAlteracaoId" +
                        "   WHERE secao_id = @secao_id";
                    command.Parameters.Add("@nome_secao", SqlDbType.NVarChar).Value = model.nome_secao;
                    command.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@secao_id", SqlDbType.Int).Value = model.secao_id;

                    // In mode "1" the stored timestamp is model.data_ultima_alteracao. In any
                    // other mode it is the local machine's DateTime.Now, ignoring the model.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    }
                    else
                    {
                        DateTime dt = System.DateTime.Now;
                        command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = dt;
                    }
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : SecaoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Only model.secao_id is used. Returns true when at least one row was deleted.
        /// </summary>
        public bool ExcluirRegistro(Secao model)
        {
            bool Ok = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM secao"
                        + "  WHERE secao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.secao_id;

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
        /// Only Keys[0] is used, and the result is null when no row matches. Fills just secao_id
        /// and nome_secao, and a NULL nome_secao throws.
        /// </summary>
        public Secao LocalizarRegistro(params object[] Keys)
        {
            Secao model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE secao_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            model = new Secao();
                            dr.Read();
                            model.secao_id = dr.GetInt32(0);
                            model.nome_secao = dr.GetString(1);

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
        /// Loads the whole result of any SQL text. Fill opens and then closes the connection itself
        /// if it was closed.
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
        /// cWHERE is appended verbatim, and an empty or null value returns all rows. Each Secao
        /// gets only id and name, and a NULL name throws.
        /// </summary>
        public IEnumerable<Secao> TodosRegistros(string cWHERE)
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

                        yield return new Secao()
                        {

                            secao_id = dr.GetInt32(0),
                            nome_secao = dr.GetString(1),

                        };

                    }
                }
            }
        }
    }
}
