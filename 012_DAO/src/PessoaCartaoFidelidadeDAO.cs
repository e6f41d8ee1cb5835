using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using POJOS;

namespace DAO
{
    public class PessoaCartaoFidelidadeDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Column positions are 0 id, 1 pessoa_id, 2 nf_saida_id, 3 quantidade_ponto, 4 data_saida,
        /// 5 terminal_id, and the readers below depend on this order. The inner join drops any
        /// point row whose nf_saida_id has no matching invoice row.
        /// </summary>
        private string sSqlPadrao = "SELECT a.pessoa_cartao_fidelidade_id " +
                                    "        ,a.pessoa_id " +
                                    "        ,a.nf_saida_id " +
                                    "        ,a.quantidade_ponto " +
                                    "        ,b.data_saida " +
                                    "        ,a.terminal_id " +
                                    "FROM pessoa_cartao_fidelidade a (NOLOCK) INNER JOIN nf_saida b (NOLOCK) on a.nf_saida_id = b.nf_saida_id"; 
        public PessoaCartaoFidelidadeDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        public PessoaCartaoFidelidade InserirRegistro(PessoaCartaoFidelidade model, SqlTransaction Tran = null)
        {
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch as the INSERT, so it picks
                    // up the identity generated by this insert and not by another session.
                    _Command.CommandText = "INSERT INTO pessoa_cartao_fidelidade(pessoa_id,nf_saida_id,quantidade_ponto, terminal_id, sincronizado) " +
                                           "VALUES(@pessoa_id,@nf_saida_id,@quantidade_ponto, @terminal_id, @sincronizado); SET @id = SCOPE_IDENTITY()";
                    _Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _Command.Parameters.Add("@terminal_id", SqlDbType.Int).Value = model.terminal_id;
                    _Command.Parameters.Add("@sincronizado", SqlDbType.NVarChar).Value = model.sincronizado;
                    _Command.Parameters.Add("@quantidade_ponto", SqlDbType.Decimal).Value = model.quantidade_ponto;
                    _Command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    // AddWithValue with 0 gives @id an int type. After ExecuteNonQuery the output
                    // value is copied into model.pessoa_cartao_fidelidade_id, so the returned
                    // model carries its new key.
                    _Command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // When the connection has a pending local transaction, SqlCommand refuses to
                    // execute unless Transaction is set, so callers working inside one must pass
                    // it as Tran.
                    if (Tran != null) { _Command.Transaction = Tran; }
                    _Command.ExecuteNonQuery();

                    model.pessoa_cartao_fidelidade_id = Convert.ToInt32(_Command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BalancoDAO.InsereRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Tran has no default here, but null is still accepted. Only pessoa_id, quantidade_ponto
        /// and nf_saida_id are written; terminal_id and sincronizado keep the values already
        /// stored. The row is found by pessoa_cartao_fidelidade_id.
        /// </summary>
        public void AtualizarRegistro(PessoaCartaoFidelidade model, SqlTransaction Tran)
        {
            
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = " UPDATE pessoa_cartao_fidelidade" +
                     "      SET pessoa_id = @pessoa_id," +
                     "            quantidade_ponto=@quantidade_ponto, " +
                     "          nf_saida_id=@nf_saida_id " +
                     "   WHERE pessoa_cartao_fidelidade_id = @pessoa_cartao_fidelidade_id";
                     _Command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    _Command.Parameters.Add("@quantidade_ponto", SqlDbType.Decimal).Value = model.quantidade_ponto;
                    _Command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    _Command.Parameters.Add("@pessoa_cartao_fidelidade_id", SqlDbType.Int).Value = model.pessoa_cartao_fidelidade_id;
                    if (Tran != null) { _Command.Transaction = Tran; }
                    _Command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : BalancoDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Deletes one point row by its own id and takes no transaction. It returns true only when
        /// a row with that id was removed.
        /// </summary>
        public bool ExcluirRegistro(PessoaCartaoFidelidade model)
        {
            var linhasAfetadas = false;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = "DELETE FROM pessoa_cartao_fidelidade " +
                                            "WHERE pessoa_cartao_fidelidade_id=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_cartao_fidelidade_id;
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
        /// Removes every point row tied to one invoice, inside Tran when one is given. It returns
        /// true if at least one row was deleted and false when the invoice had none.
        /// </summary>
        public bool ExcluirRegistro_nf_saida(int nf_saida_id, SqlTransaction Tran)
        {
            var linhasAfetadas = false;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text;
                    _Command.CommandText = "DELETE FROM pessoa_cartao_fidelidade " +
                                            "WHERE nf_saida_id=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.Int).Value = nf_saida_id;
                    if (Tran != null) { _Command.Transaction = Tran; }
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
        /// Keys[0] is sent as the int id, and only the first matching row is read.
        /// </summary>
        public PessoaCartaoFidelidade LocalizarRegistro(params object[] Keys)
        {
            PessoaCartaoFidelidade model = null;
            try
            {
                using (var _Command = this._connection.CreateCommand())
                {
                    _Command.CommandType = CommandType.Text; 
                    _Command.CommandText = sSqlPadrao + " WHERE pessoa_cartao_fidelidade_id=@Id";
                    _Command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = _Command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new PessoaCartaoFidelidade(); 
                            reader.Read();
                            model.pessoa_cartao_fidelidade_id = reader.GetInt32(0);
                            model.pessoa_id = reader.GetInt32(1);
                            model.nf_saida_id = reader.GetInt32(2);
                            // A null quantidade_ponto becomes 0, and a null invoice date stays
                            // null in data_movimento. terminal_id at position 5 is not copied into
                            // the model.
                            model.quantidade_ponto = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0;
                            model.data_movimento = !reader.IsDBNull(4) ? reader.GetDateTime(4) : (DateTime?)null;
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
        /// cWHERE is appended to sSqlPadrao as raw SQL text, so it needs its own leading space and
        /// WHERE; an empty or null value returns every row. The command runs only once enumeration
        /// starts, and the connection stays busy with the reader until enumeration finishes.
        /// </summary>
        public IEnumerable<PessoaCartaoFidelidade> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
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
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PessoaCartaoFidelidade
                        {
                            pessoa_cartao_fidelidade_id = reader.GetInt32(0),
                            pessoa_id = reader.GetInt32(1),
                            nf_saida_id = reader.GetInt32(2),
                            quantidade_ponto = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,
                            data_movimento = !reader.IsDBNull(4) ? reader.GetDateTime(4) : (DateTime?)null
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Runs the caller's complete SQL text as given and yields one object per row, carrying
        /// only quantidade_ponto from column 0, with null read as 0. Column 0 must hold an int,
        /// because GetInt32 does no conversion. Every other field keeps its default, and nothing
        /// executes until the result is enumerated.
        /// </summary>
        public IEnumerable<PessoaCartaoFidelidade> SaldoPontos(string sql)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PessoaCartaoFidelidade
                        {
                            quantidade_ponto = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0
                        };
                    }
                }
            }
        }
    }
}
