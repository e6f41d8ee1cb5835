using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using POJOS;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace DAO
{
    public class EnquadramentoIpiDAO : IDao<EnquadramentoIpi>, IDisposable
    {
        /// <summary>
        /// Every command is created from this connection. None of these methods opens it, so it
        /// must already be open before any call, and no transaction is ever attached to the
        /// commands.
        /// </summary>
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT " +
                            "  cod_enquadramento_ipi " +
                            ",  nome_enquadramento_ipi " +
                            "     FROM enquadramento_ipi (NOLOCK)";

        //construtor
        public EnquadramentoIpiDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Both columns are supplied, so the code comes from the caller rather than from the
        /// database, and the same model instance is returned as given.
        /// </summary>
        public EnquadramentoIpi InserirRegistro(EnquadramentoIpi model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "INSERT INTO enquadramento_ipi(cod_enquadramento_ipi " +
                        ", " +
                        " nome_enquadramento_ipi " +
                        " )" +
                        "  VALUES(@cod_enquadramento_ipi" +
                        ",  " +
                        " @nome_enquadramento_ipi)";

                    command.Parameters.Add("@cod_enquadramento_ipi", System.Data.SqlDbType.Int).Value = model.cod_enquadramento_ipi;
                    command.Parameters.Add("@nome_enquadramento_ipi", System.Data.SqlDbType.NVarChar).Value = model.nome_enquadramento_ipi;
                    command.ExecuteNonQuery();


                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EnquadramentoIpiDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return model;
        }


        /// <summary>
        /// Rewrites only the name of the row whose code matches; the code itself cannot change
        /// here. If no row matches, zero rows change and no error is raised.
        /// </summary>
        public void AtualizarRegistro(EnquadramentoIpi model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = " UPDATE enquadramento_ipi " +
                    "     SET " +
                    "           nome_enquadramento_ipi = @nome_enquadramento_ipi " +
                    "   WHERE cod_enquadramento_ipi = @cod_enquadramento_ipi";

                    command.Parameters.Add("@cod_enquadramento_ipi", System.Data.SqlDbType.Int).Value = model.cod_enquadramento_ipi;
                    command.Parameters.Add("@nome_enquadramento_ipi", System.Data.SqlDbType.NVarChar).Value = model.nome_enquadramento_ipi;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EnquadramentoIpiDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns true when at least one row was deleted and false when the code did not exist.
        /// Errors are rethrown without the MsgErroException message that insert and update produce.
        /// </summary>
        public bool ExcluirRegistro(EnquadramentoIpi model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM enquadramento_ipi WHERE cod_enquadramento_ipi=@cod_enquadramento_ipi";
                    command.Parameters.Add("@cod_enquadramento_ipi", System.Data.SqlDbType.Int).Value = model.cod_enquadramento_ipi;
                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {

                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// ToList drains the lazy reader, so the command and reader are disposed before the list is
        /// returned.
        /// </summary>
        public List<EnquadramentoIpi> ListaTodosRegistros(EnquadramentoIpi model)
        {
            return TodosRegistros("").ToList();
        }

        /// <summary>
        /// Keys must hold at least one element, or Keys[0] throws. Returns null when nothing
        /// matches; otherwise only the first row is read.
        /// </summary>
        public EnquadramentoIpi LocalizarRegistro(params object[] Keys)
        {
            EnquadramentoIpi objecto = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE cod_enquadramento_ipi=@cod_enquadramento_ipi";
                    command.Parameters.Add("@cod_enquadramento_ipi", System.Data.SqlDbType.NVarChar).Value = Keys[0];


                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            objecto = new EnquadramentoIpi();
                            reader.Read();
                            objecto.cod_enquadramento_ipi = reader.GetInt32(0);
                            objecto.nome_enquadramento_ipi = reader.GetString(1);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return objecto;
        }

        /// <summary>
        /// Nothing executes until enumeration starts, and the open reader occupies the connection
        /// until enumeration ends. An empty cWHERE returns the whole table. Any other text is
        /// appended verbatim, so it needs a leading space, e.g. " WHERE cod_enquadramento_ipi = 3".
        /// GetString throws if a name is NULL.
        /// </summary>
        public IEnumerable<EnquadramentoIpi> TodosRegistros(string cWHERE)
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
                        yield return new EnquadramentoIpi()
                        {
                            cod_enquadramento_ipi = reader.GetInt32(0),
                            nome_enquadramento_ipi = reader.GetString(1)
                        };
                    }
                }
            }
        }
    }
}
