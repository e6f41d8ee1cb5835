using System;
using System.Collections.Generic;
using System.Text;
using POJOS;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class GadoDAO : IDao<POJOS.Gado>, IDisposable
    {
        private SqlConnection _connection;

        string sSqlPadrao = " SELECT gado_id, nome_gado, valor, data FROM Gado (NOLOCK) ";

        public GadoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Gado InserirRegistro(Gado model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "INSERT INTO Gado(nome_gado, valor, data) VALUES(@nome_gado, @valor, @data) SET @id = SCOPE_IDENTITY()";
                    sqlCommand.Parameters.Add("@nome_gado", SqlDbType.NVarChar).Value = model.nome_gado;
                    sqlCommand.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    sqlCommand.Parameters.Add("@data", System.Data.SqlDbType.DateTime).Value = model.data;
                    sqlCommand.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    sqlCommand.ExecuteNonQuery();

                    model.gado_id = Convert.ToInt32(sqlCommand.Parameters["@id"].Value);
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo: InserirRegistro -  Erro:" + erro.Message);
                throw erro;
            }
            return model;
        }

        /// <summary>
        /// Overwrites the name, value and date of the row whose gado_id matches the model. A
        /// missing row is not treated as an error.
        /// </summary>
        public void AtualizarRegistro(Gado model)
        {
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "UPDATE Gado SET nome_gado = @nome_gado, valor = @valor, data = @data WHERE gado_id =@gado_id";
                    sqlCommand.Parameters.Add("@gado_id", System.Data.SqlDbType.Int).Value = model.gado_id;
                    sqlCommand.Parameters.Add("@nome_gado", SqlDbType.NVarChar).Value = model.nome_gado;
                    sqlCommand.Parameters.Add("@valor", SqlDbType.Decimal).Value = model.valor;
                    sqlCommand.Parameters.Add("@data", System.Data.SqlDbType.DateTime).Value = model.data;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo: AtualizarRegistro -  Erro:" + erro.Message);
                throw erro;
            }
        }

        /// <summary>
        /// Returns true when at least one row was removed and false when no row had the model's id.
        /// </summary>
        public bool ExcluirRegistro(Gado model)
        {
            bool retorno = false;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = "DELETE FROM Gado  WHERE gado_id = @id";
                    sqlCommand.Parameters.Add("@id", SqlDbType.Int).Value = model.gado_id;
                    if (sqlCommand.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo: ExcluirRegistro -  Erro:" + erro.Message);
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Uses only Keys[0], bound as Int, so it must convert to an integer, and an empty Keys
        /// array throws. Returns null when nothing matches; otherwise it maps the first row.
        /// </summary>
        public Gado LocalizarRegistro(params object[] Keys)
        {
            Gado retorno = null;
            try
            {
                using (var sqlCommand = _connection.CreateCommand())
                {
                    sqlCommand.CommandType = System.Data.CommandType.Text;
                    sqlCommand.CommandText = " SELECT gado_id, nome_gado, valor, data FROM Gado (NOLOCK) " +
                                             " WHERE gado_id=@Id";
                    sqlCommand.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.HasRows == true)
                        {
                            retorno = new Gado();
                            reader.Read();//pega os registros do banco
                            retorno.gado_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                            retorno.nome_gado = reader.IsDBNull(1) ? "" : reader.GetString(1);
                            retorno.valor = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2);
                            // The cast to DateTime? gives both branches of the conditional one
                            // type, so null can be chosen.
                            retorno.data = reader.IsDBNull(3) ? null : (DateTime?) reader.GetDateTime(3);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                MsgErroException.GeraMsgException("Metodo: LocalizarRegistro -  Erro:" + erro.Message);
                throw erro;
            }
            return retorno;
        }

        /// <summary>
        /// Yields rows lazily: the query runs on first enumeration and the reader holds the
        /// connection until enumeration ends. cWHERE is appended after the base SELECT as written,
        /// so it must carry its own WHERE keyword; an empty string or null returns all rows.
        /// </summary>
        public IEnumerable<Gado> TodosRegistros(string cWHERE)
        {
            using (var sqlCommand = _connection.CreateCommand())
            {
                sqlCommand.CommandType = System.Data.CommandType.Text;
                if (cWHERE == "")
                {
                    sqlCommand.CommandText = this.sSqlPadrao;
                }
                else
                {
                    sqlCommand.CommandText = this.sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = sqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new Gado
                        {
                            gado_id = reader.IsDBNull(0) ? 0 : reader.GetInt32(0),
                            nome_gado = reader.IsDBNull(1) ? "" : reader.GetString(1),
                            valor = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
             data = reader.IsDBNull(3) ? null : (DateTime?) reader.GetDateTime(3)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Nothing to release: the connection is closed by whoever supplied it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
