using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;
using System.Data;

namespace DAO
{
    public class PessoaCartaoDAO : IDao<PessoaCartao>, IDisposable
    {
        SqlConnection _connection;
        /// <summary>
        /// Columns come back as pessoa_id, nome_pessoa, codigo_cartao, and every reader below
        /// depends on those positions 0, 1 and 2. Because of the inner join to pessoa_documento, a
        /// person with no document row is left out, and a person with two document rows appears
        /// twice. The string ends without a WHERE clause because callers append their own filter
        /// directly.
        /// </summary>
        private string sSqlPadrao = "SELECT P.pessoa_id," +
                                    "   P.nome_pessoa, " +
                                    "   pc.codigo_cartao " +
                                    " FROM " +
                                    " PESSOA P (NOLOCK) " +
                                    " INNER JOIN pessoa_cartao PC (NOLOCK) ON P.pessoa_id = PC.pessoa_id " +
			                        " INNER JOIN pessoa_documento PD(NOLOCK) ON P.pessoa_id = PD.pessoa_id";
        

        /// <summary>
        /// Stores the connection as given. Every method creates its commands on it and nothing here
        /// opens it, so it must already be open before any call.
        /// </summary>
        public PessoaCartaoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        /// <summary>
        /// Adds one pessoa_cartao row and returns the same model object. No generated value is read
        /// back, because the row is identified by the pessoa_id the caller supplied.
        /// </summary>
        public PessoaCartao InserirRegistro(PessoaCartao model)
        {
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = "INSERT INTO pessoa_cartao(pessoa_id,codigo_cartao )" +
                          "  VALUES(@pessoa_id,@codigo_cartao)";
                    _Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _Command.Parameters.Add("@codigo_cartao", SqlDbType.NVarChar).Value = model.codigo_cartao;
                    _Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The message goes to MsgErroException first, and the exception is then thrown
                // again, so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : PessoaCartaoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// The filter is pessoa_id alone, so every card row of that person receives the new code.
        /// When no row matches, nothing is reported.
        /// </summary>
        public void AtualizarRegistro(PessoaCartao model)
        {
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = " UPDATE pessoa_cartao " +
                     "     SET codigo_cartao = @codigo_cartao " +
                     "   WHERE pessoa_id = @pessoa_id";
                    _Command.Parameters.Add("@codigo_cartao", SqlDbType.NVarChar).Value = model.codigo_cartao;
                    _Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PessoaCartaoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Empty: the connection belongs to whoever passed it in, so disposing this object leaves
        /// the connection open.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(PessoaCartao model)
        {
            var linhasAfetadas = false;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = "DELETE FROM pessoa_cartao " +
                                            "WHERE pessoa_id=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_id;
                    // ExecuteNonQuery returns the number of rows removed. Any positive count,
                    // including several cards of one person, gives true, and no match gives false.
                    if (_Command.ExecuteNonQuery() > 0)
                    {
                        linhasAfetadas = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return linhasAfetadas;
        }

        /// <summary>
        /// The model argument is not used, and the empty filter selects every row. Copying into a
        /// List runs the lazy query to the end here, so the reader is closed before the list is
        /// returned.
        /// </summary>
        public List<PessoaCartao> ListaTodosRegistros(PessoaCartao model)
        {
            return new List<PessoaCartao>(TodosRegistros(""));
        }

        public PessoaCartao LocalizarRegistro(params object[] Keys)
        {
            PessoaCartao model = null;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = sSqlPadrao + " WHERE p.pessoa_id=@Id"; 
                    // Keys[0] is sent as the int id. An empty Keys array throws
                    // IndexOutOfRangeException, and a value that cannot convert to int fails when
                    // the command executes.
                    _Command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = _Command.ExecuteReader())
                    {
                        // HasRows followed by a single Read keeps only the first matching row;
                        // when a person has several document rows, the others are ignored. A null
                        // name or code becomes an empty string, while pessoa_id is read with no
                        // null check.
                        if (reader.HasRows)
                        {
                            model = new PessoaCartao();
                            reader.Read();
                            model.pessoa_id = reader.GetInt32(0);
                            model.nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.codigo_cartao = !reader.IsDBNull(2) ? reader.GetString(2) : "";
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
        /// Uses the same mapping as LocalizarRegistro but matches on the document's cpfcnpj text,
        /// so Keys[0] must be the document number exactly as stored.
        /// </summary>
        public PessoaCartao LocalizarRegistrocpf(params object[] Keys)
        {
            PessoaCartao model = null;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = sSqlPadrao + " WHERE PD.cpfcnpj=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];
                    using (SqlDataReader reader = _Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PessoaCartao();
                            reader.Read();
                            model.pessoa_id = reader.GetInt32(0);
                            model.nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.codigo_cartao = !reader.IsDBNull(2) ? reader.GetString(2) : "";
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
        /// Finds the person who holds a given card code. Keys[0] is compared as NVarChar, and the
        /// result is null when no card has that code.
        /// </summary>
        public PessoaCartao LocalizarRegistroCodigoCartao(params object[] Keys)
        {
            PessoaCartao model = null;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = sSqlPadrao + " WHERE pc.codigo_cartao=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.NVarChar).Value = Keys[0];
                    using (SqlDataReader reader = _Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PessoaCartao();
                            reader.Read();
                            model.pessoa_id = reader.GetInt32(0);
                            model.nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                            model.codigo_cartao = !reader.IsDBNull(2) ? reader.GetString(2) : "";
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
        /// Returns the greatest codigo_cartao, or an empty string when the table is empty or the
        /// top value is null. The codes are NVarChar, so the ordering is by text: with the codes
        /// '9' and '10', the method returns '9'.
        /// </summary>
        public string RetornaUltimoCodigo()
        {
            var result = "";
            try
            {
                string sSql = "select top 1 codigo_cartao from pessoa_cartao(nolock) order by codigo_cartao desc";

                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = sSql;
                    using (SqlDataReader reader = _Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            result = !reader.IsDBNull(0) ? reader.GetString(0) : "" ;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
        /// <summary>
        /// cWHERE is appended to sSqlPadrao as raw SQL text, so it must begin with a space and its
        /// own WHERE. Because this is an iterator, the command is created only when enumeration
        /// starts, and the reader holds the connection until enumeration ends or the enumerator is
        /// disposed.
        /// </summary>
        public IEnumerable<PessoaCartao> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A null cWHERE fails this test, but sSqlPadrao + null is still sSqlPadrao, so
                // null behaves the same as an empty string.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PessoaCartao
                        {
                            pessoa_id = reader.GetInt32(0),
                            nome_pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            codigo_cartao = !reader.IsDBNull(2) ? reader.GetString(2) : ""
                        };
                    }
                }
            }
        }
    }
}
