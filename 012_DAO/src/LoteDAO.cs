/*
 * Maps rows of the lote table to Lote objects over a connection the caller supplies and keeps
 * open. Inserts record only the name and the creating user, and return the generated key in the
 * model. Updates change the name and the last-change fields, and reads use the six-column list in
 * sSqlPadrao. InserirRegistro and AtualizarRegistro pass a message naming the method and the error
 * text to MsgErroException.GeraMsgException before rethrowing; the other methods rethrow without
 * it.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class LoteDAO : IDao<Lote>, IDisposable
    {
        string sSqlPadrao = " SELECT lote_id " +
		"         ,nome_lote " +
		"         ,data_cadastro " +
		"         ,data_ultima_alteracao " +
		"         ,usuario_cadastro_id " +
		"         ,usuario_alteracao_id " +
    		" FROM lote (NOLOCK) ";
        SqlConnection _connection = null;
        /// <summary>
        /// Stores the caller's connection without opening it; every command in this class is
        /// created on it.
        /// </summary>
        public LoteDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public Lote InserirRegistro(Lote model)
        {
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    // Only nome_lote and usuario_cadastro_id are written, so data_cadastro and the
                    // alteration columns get whatever the table supplies. SCOPE_IDENTITY() returns
                    // the new lote_id through the @id output parameter, whose type AddWithValue
                    // infers as Int from the 0.
                    Comando.CommandText = "INSERT INTO lote(nome_lote,usuario_cadastro_id ) " +
                                         " VALUES(@nome_lote,@usuario_cadastro_id); " +
                                         " SET @id = SCOPE_IDENTITY()";

				    Comando.Parameters.Add("@nome_lote", SqlDbType.NVarChar).Value = model.nome_lote;
				    Comando.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
				    Comando.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    Comando.ExecuteNonQuery();
					
                    // The key is copied into the model that is returned, so the caller's instance
                    // carries lote_id afterwards.
                    model.lote_id = Convert.ToInt32(Comando.Parameters["@id"].Value);
                }
            }
            catch (Exception e)
            {
                // Hands the method name and error text to MsgErroException.GeraMsgException, then
                // rethrows so the caller still sees the failure.
                MsgErroException.GeraMsgException("Metodo : LoteDAO.InserirRegistro\n Erro :" + e.Message);
                throw e;
            }
            return model;
        }

        public void AtualizarRegistro(Lote model)
        {
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {

                    Comando.CommandType = System.Data.CommandType.Text;
                    // Changes the name and the last-change date and user of the row with lote_id,
                    // leaving the creation columns as they were. A missing row means no change and
                    // no error.
                    Comando.CommandText = " UPDATE lote " +
                                          "      SET nome_lote = @nome_lote," +
                                          "           data_ultima_alteracao=@DataUltimaAlteracao," +
                                          "          usuario_alteracao_id=@UsuarioAlteracaoId " +
		                                  "   WHERE lote_id = @lote_id";

				    Comando.Parameters.Add("@nome_lote", SqlDbType.NVarChar).Value = model.nome_lote;
				    Comando.Parameters.Add("@DataUltimaAlteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
				    Comando.Parameters.Add("@UsuarioAlteracaoId", SqlDbType.Int).Value = model.usuario_alteracao_id;
				    Comando.Parameters.Add("@lote_id", SqlDbType.Int).Value = model.lote_id;

                    Comando.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                MsgErroException.GeraMsgException("Metodo : LoteDAO.AtualizarRegistro\n Erro :"+e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Does nothing; the caller's connection is left untouched.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Lote model)
        {
            bool OK = false;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = "DELETE FROM lote WHERE lote_id=@Id";
                    Comando.Parameters.Add("@Id", SqlDbType.Int).Value = model.lote_id;

                    // True only when a row with lote_id existed and was deleted.
                    if (Comando.ExecuteNonQuery() > 0)
                    {
                        OK = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return OK;
        }

        public List<Lote> ListaTodosRegistros(Lote model)
        {
            throw new NotSupportedException();
        }

        public Lote LocalizarRegistro(params object[] Keys)
        {
            Lote model = null;
            try
            {
                using (SqlCommand Comando = _connection.CreateCommand())
                {
                    Comando.CommandType = System.Data.CommandType.Text;
                    Comando.CommandText = sSqlPadrao + " WHERE lote_id=@Id";
                    Comando.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader SdrResultado = Comando.ExecuteReader())
                    {
                        if (SdrResultado.HasRows)
                        {
                            model = new Lote();
                            SdrResultado.Read();

				            // Although six columns are selected, only lote_id and nome_lote are
				            // filled. A missing row returns null, and an empty Keys array throws
				            // before the query runs.
				            model.lote_id = SdrResultado.GetInt32(0);
				            model.nome_lote = SdrResultado.GetString(1);
                        }
                    }
                } 
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

        /// <summary>
        /// Lazy iterator: the query runs when enumeration starts, so the connection must still be
        /// open then. cWHERE is appended verbatim after FROM, and an empty string returns all rows.
        /// </summary>
        public IEnumerable<Lote> TodosRegistros(string cWHERE)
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

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULL dates become null and NULL user ids become 0, so a 0 user id here
                        // cannot be told apart from a missing one.
                        var c = new Lote
                        {
				            lote_id = reader.GetInt32(0) ,
				            nome_lote = reader.GetString(1) ,
				            data_cadastro = reader.IsDBNull(2) ? (DateTime?)null : (DateTime?)reader.GetDateTime(2) ,
				            data_ultima_alteracao = reader.IsDBNull(3) ? (DateTime?)null : (DateTime?)reader.GetDateTime(3) ,
				            usuario_cadastro_id = reader.IsDBNull(4) ? 0 : reader.GetInt32(4),
				            usuario_alteracao_id = reader.IsDBNull(5) ? 0 : reader.GetInt32(5) ,
				

                        };
                        yield return c;
                    }
                }
            }
        }


    }
}
