/*
 * Keeps the complement entries (xNome and vComp) of an outgoing freight document in
 * nf_saida_conhecimento_frete_complemento, using a SqlConnection the caller supplies and keeps
 * open. Insert and update attach the caller's transaction when one is given; delete, lookup and
 * listing do not. An insert sets the model's nf_saida_conhecimento_frete_complemento_id from the
 * new identity, and that id is the key update, delete and lookup use. Both reads use sSqlPadrao
 * and take values by position: 0 id, 1 parent id, 2 xNome, 3 vComp.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class NfSaidaConhecimentoFreteComplementoDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// The trailing space lets a "WHERE ..." clause be appended without a separator; with
        /// NOLOCK, uncommitted rows can be returned.
        /// </summary>
        string sSqlPadrao = @" SELECT nf_saida_conhecimento_frete_complemento_id,            nf_saida_conhecimento_frete_id ,         xNome ,          vComp    FROM nf_saida_conhecimento_frete_complemento (NOLOCK) ";

        public NfSaidaConhecimentoFreteComplementoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public NfSaidaConhecimentoFreteComplemento InserirRegistro(NfSaidaConhecimentoFreteComplemento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;

                     // After the insert, the same batch assigns SCOPE_IDENTITY() to @id, so the
                     // key returned is the one generated by this statement rather than by a
                     // trigger.
                     _command.CommandText = @" INSERT INTO nf_saida_conhecimento_frete_complemento (nf_saida_conhecimento_frete_id ,  xNome ,   vComp     )
                                                  VALUES (@nf_saida_conhecimento_frete_id ,  @xNome ,   @vComp    )
                                                  SET @id = SCOPE_IDENTITY()";

                    _command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;
                    _command.Parameters.Add("@xNome", SqlDbType.NVarChar).Value = model.xNome;
                    _command.Parameters.Add("@vComp", SqlDbType.Decimal).Value = model.vComp;
                    // The value 0 gives @id an Int type, and the Output direction lets the server
                    // write the new key into it.
                    _command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }


                    _command.ExecuteNonQuery();

                    // The model now carries the database key, for example 17, so the caller can
                    // update or delete it without another lookup.
                    model.nf_saida_conhecimento_frete_complemento_id = Convert.ToInt32(_command.Parameters["@id"].Value);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Sets only xNome and vComp, keeping the link to the parent freight document as it was
        /// inserted. A key that matches no row leaves the table unchanged and raises no error.
        /// </summary>
        public void AtualizarRegistro(NfSaidaConhecimentoFreteComplemento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;

                    _command.CommandText = @" UPDATE nf_saida_conhecimento_frete_complemento
                                                SET 
                                                  xNome = @xNome,
                                                  vComp = @vComp
                                                WHERE nf_saida_conhecimento_frete_complemento_id = @nf_saida_conhecimento_frete_complemento_id";

                    _command.Parameters.Add("@nf_saida_conhecimento_frete_complemento_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_complemento_id;
                    _command.Parameters.Add("@xNome", SqlDbType.NVarChar).Value = model.xNome;
                    _command.Parameters.Add("@vComp", SqlDbType.Decimal).Value = model.vComp;

                    if (Tran != null)
                    {
                        _command.Transaction = Tran;
                    }

                    _command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the entry with the model's key and reports true when a row went away, false when
        /// none matched.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaConhecimentoFreteComplemento model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "DELETE FROM nf_saida_conhecimento_frete_complemento " +
                                           " WHERE nf_saida_conhecimento_frete_complemento_id=@nf_saida_conhecimento_frete_complemento_id";

                    _command.Parameters.Add("@nf_saida_conhecimento_frete_complemento_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_complemento_id;

                    if (_command.ExecuteNonQuery() > 0)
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

        /// <summary>
        /// Looks up one entry by Keys[0]; an empty Keys array throws IndexOutOfRangeException.
        /// Returns null for no match, otherwise the first row. A NULL xNome makes GetString throw.
        /// </summary>
        public NfSaidaConhecimentoFreteComplemento LocalizarRegistro(params object[] Keys)
        {

            NfSaidaConhecimentoFreteComplemento model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao +
                                        " WHERE nf_saida_conhecimento_frete_complemento_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NfSaidaConhecimentoFreteComplemento();

                            reader.Read();

                            model.nf_saida_conhecimento_frete_complemento_id = reader.GetInt32(0);
                            model.nf_saida_conhecimento_frete_id = reader.GetInt32(1);
                            model.xNome = reader.GetString(2);
                            model.vComp = reader.GetDecimal(3);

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
        /// Lazy: the command executes only when enumeration begins, and the shared connection stays
        /// busy with the reader until enumeration ends. cWHERE is appended unchanged after
        /// sSqlPadrao, so it must begin with WHERE. "" or null selects every entry.
        /// </summary>
        public IEnumerable<NfSaidaConhecimentoFreteComplemento> TodosRegistros(string cWHERE)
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
                        yield return new NfSaidaConhecimentoFreteComplemento()
                        {
                            nf_saida_conhecimento_frete_complemento_id = reader.GetInt32(0),
                            nf_saida_conhecimento_frete_id = reader.GetInt32(1),
                            xNome = reader.GetString(2),
                            vComp = reader.GetDecimal(3)
                        };
                    }
                }
            }
        }
    }
}
