/*
 * Stores the cargo lines (cUnid, tpMed, qCarga) belonging to an outgoing freight document in
 * nf_saida_conhecimento_frete_carga, through a caller-owned SqlConnection that is never opened or
 * closed here. Insert and update join the given transaction when it is not null; delete, lookup
 * and listing run without one. Insert writes the new identity back into the model. The returned
 * instance can therefore go straight to AtualizarRegistro or ExcluirRegistro, both of which key on
 * nf_saida_conhecimento_frete_carga_id. Reads share sSqlPadrao, whose column order 0 id, 1 parent
 * id, 2 cUnid, 3 tpMed, 4 qCarga the readers depend on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class NfSaidaConhecimentoFreteCargaDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// Ends in a space so a caller's "WHERE ..." clause can follow directly. The NOLOCK hint
        /// lets reads see rows that are not yet committed.
        /// </summary>
        string sSqlPadrao = @" SELECT nf_saida_conhecimento_frete_carga_id,            nf_saida_conhecimento_frete_id ,         cUnid ,          tpMed ,          qCarga    FROM nf_saida_conhecimento_frete_carga (NOLOCK) ";

        public NfSaidaConhecimentoFreteCargaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public NfSaidaConhecimentoFreteCarga InserirRegistro(NfSaidaConhecimentoFreteCarga model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;

                     // The batch inserts the row and then sets @id from SCOPE_IDENTITY(), which
                     // returns the identity made in this same scope, not one produced by a
                     // trigger.
                     _command.CommandText = @" INSERT INTO nf_saida_conhecimento_frete_carga (nf_saida_conhecimento_frete_id ,  cUnid ,   tpMed ,   qCarga     )
                                                  VALUES (@nf_saida_conhecimento_frete_id ,  @cUnid ,   @tpMed ,   @qCarga    )
                                                  SET @id = SCOPE_IDENTITY()";

                    _command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;
                    _command.Parameters.Add("@cUnid", SqlDbType.NVarChar).Value = model.cUnid;
                    _command.Parameters.Add("@tpMed", SqlDbType.NVarChar).Value = model.tpMed;
                    _command.Parameters.Add("@qCarga", SqlDbType.Decimal).Value = model.qCarga;
                    // AddWithValue with 0 types @id as Int; marked as Output, it carries the new
                    // key back once the command has run.
                    _command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    if (tran != null)
                    {
                        _command.Transaction = tran;
                    }


                    _command.ExecuteNonQuery();

                    // Copies the generated key into the model, for example 42, so the returned
                    // instance identifies the saved row.
                    model.nf_saida_conhecimento_frete_carga_id = Convert.ToInt32(_command.Parameters["@id"].Value);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Changes only cUnid, tpMed and qCarga. The parent nf_saida_conhecimento_frete_id is not
        /// in the SET list, so a line cannot be moved to another freight document here. A key with
        /// no row changes nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(NfSaidaConhecimentoFreteCarga model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;

                    _command.CommandText = @" UPDATE nf_saida_conhecimento_frete_carga
                                                SET 
                                                  cUnid = @cUnid,
                                                  tpMed = @tpMed,
                                                  qCarga = @qCarga
                                                WHERE nf_saida_conhecimento_frete_carga_id = @nf_saida_conhecimento_frete_carga_id";

                    _command.Parameters.Add("@nf_saida_conhecimento_frete_carga_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_carga_id;
                    _command.Parameters.Add("@cUnid", SqlDbType.NVarChar).Value = model.cUnid;
                    _command.Parameters.Add("@tpMed", SqlDbType.NVarChar).Value = model.tpMed;
                    _command.Parameters.Add("@qCarga", SqlDbType.Decimal).Value = model.qCarga;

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
        /// Returns true when the row with the model's key was deleted and false when no row had
        /// that key. No transaction is attached.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaConhecimentoFreteCarga model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand _command = _connection.CreateCommand())
                {
                    _command.CommandType = CommandType.Text;
                    _command.CommandText = "DELETE FROM nf_saida_conhecimento_frete_carga " +
                                           " WHERE nf_saida_conhecimento_frete_carga_id=@nf_saida_conhecimento_frete_carga_id";

                    _command.Parameters.Add("@nf_saida_conhecimento_frete_carga_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_carga_id;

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
        /// Reads one line by the key in Keys[0] and ignores any further keys. Returns null when
        /// nothing matches, otherwise all five columns of the first row. GetString throws if cUnid
        /// or tpMed is NULL.
        /// </summary>
        public NfSaidaConhecimentoFreteCarga LocalizarRegistro(params object[] Keys)
        {

            NfSaidaConhecimentoFreteCarga model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = sSqlPadrao +
                                        " WHERE nf_saida_conhecimento_frete_carga_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NfSaidaConhecimentoFreteCarga();

                            reader.Read();

                            model.nf_saida_conhecimento_frete_carga_id = reader.GetInt32(0);
                            model.nf_saida_conhecimento_frete_id = reader.GetInt32(1);
                            model.cUnid = reader.GetString(2);
                            model.tpMed = reader.GetString(3);
                            model.qCarga = reader.GetDecimal(4);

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
        /// Deferred iterator: the query executes on the first MoveNext, and the reader holds the
        /// connection until enumeration finishes or is disposed. cWHERE is appended as given, for
        /// example "WHERE nf_saida_conhecimento_frete_id = 7". An empty or null string lists every
        /// row.
        /// </summary>
        public IEnumerable<NfSaidaConhecimentoFreteCarga> TodosRegistros(string cWHERE)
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
                        yield return new NfSaidaConhecimentoFreteCarga()
                        {
                            nf_saida_conhecimento_frete_carga_id = reader.GetInt32(0),
                            nf_saida_conhecimento_frete_id = reader.GetInt32(1),
                            cUnid = reader.GetString(2),
                            tpMed = reader.GetString(3),
                            qCarga = reader.GetDecimal(4)
                        };
                    }
                }
            }
        }
    }
}
