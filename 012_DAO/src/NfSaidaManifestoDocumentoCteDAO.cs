/*
 * Inserts, updates, deletes and reads rows of nf_saida_manifesto_documento_cte, each holding one
 * chCTe value linked to a parent row by nf_saida_manifesto_documento_id. Every command runs on the
 * SqlConnection passed to the constructor, which the caller must keep open. Insert and update can
 * be enlisted in a caller's SqlTransaction; the other methods cannot. Reads share the three-column
 * sSqlPadrao and map columns by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class NfSaidaManifestoDocumentoCteDAO
    {
        /// <summary>
        /// Owned by the caller: nothing here opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Columns in order: 0 row id, 1 parent id, 2 chCTe. The trailing space lets a WHERE clause
        /// be appended directly, and NOLOCK reads may include changes other transactions have not
        /// committed.
        /// </summary>
        private string sSqlPadrao = " SELECT nf_saida_manifesto_documento_cte_id," +
           "            nf_saida_manifesto_documento_id ,         " +
           "chCTe   FROM nf_saida_manifesto_documento_cte (NOLOCK) ";

        public NfSaidaManifestoDocumentoCteDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public NfSaidaManifestoDocumentoCte InserirRegistro(NfSaidaManifestoDocumentoCte model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " INSERT INTO nf_saida_manifesto_documento_cte (" +
                        "nf_saida_manifesto_documento_id , "+
                    " chCTe   ) VALUES (" +
                        "@nf_saida_manifesto_documento_id , "+
                    " @chCTe   ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;
                    cmd.Parameters.Add("@chCTe", SqlDbType.NVarChar).Value = model.chCTe;
                    // Int output parameter for the new id; the 0 is only its initial value.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // Read after execution; an identity of 12 leaves the model's id at 12.
                    model.nf_saida_manifesto_documento_cte_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
            return model;
        }

        /// <summary>
        /// Rewrites only chCTe; the parent link stays as stored. An id that matches no row changes
        /// nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(NfSaidaManifestoDocumentoCte model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento_cte" +
                    "      SET chCTe = @chCTe  " +
                    "  WHERE nf_saida_manifesto_documento_cte_id = @nf_saida_manifesto_documento_cte_id";
                    cmd.Parameters.Add("@chCTe", SqlDbType.NVarChar).Value = model.chCTe;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_cte_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_cte_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Returns true when the delete removed a row and false when the id matched nothing; no
        /// transaction is attached because the method takes none.
        /// </summary>
        public Boolean ExcluirRegistro(NfSaidaManifestoDocumentoCte model)
        {
            Boolean excluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_manifesto_documento_cte  WHERE nf_saida_manifesto_documento_cte_id=@nf_saida_manifesto_documento_cte_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_cte_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_cte_id;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        excluido = true;
                    }
                }
            }
            catch (Exception
              ex)
            {
                throw ex;
            }
            return excluido;
        }

        /// <summary>
        /// Finds the row by Keys[0] alone and returns null when it does not exist. All three
        /// columns must be non-NULL, because each is read without an IsDBNull check.
        /// </summary>
        public NfSaidaManifestoDocumentoCte LocalizarRegistro(params object[] Keys)
        {
            NfSaidaManifestoDocumentoCte model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_saida_manifesto_documento_cte_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NfSaidaManifestoDocumentoCte();
                            reader.Read();
                            model.nf_saida_manifesto_documento_cte_id = reader.GetInt32(0);
                            model.nf_saida_manifesto_documento_id = reader.GetInt32(1);
                            model.chCTe = reader.GetString(2);
                        }
                    }
                }
            }
            catch (Exception
              ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Deferred iterator over sSqlPadrao plus cWHERE, appended as-is, for example "WHERE
        /// nf_saida_manifesto_documento_id = 8". The query runs when enumeration starts, and the
        /// connection must stay open until enumeration ends.
        /// </summary>
        public IEnumerable<NfSaidaManifestoDocumentoCte> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Empty text lists every row; a null cWHERE concatenates to the same unfiltered
                // query.
                if (cWHERE == "")
                {
                    cmd.CommandText = sSqlPadrao;
                }
                else
                {
                    cmd.CommandText = sSqlPadrao + cWHERE;
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Uses the same positional mapping as LocalizarRegistro, with one new
                        // model per row.
                        yield return new NfSaidaManifestoDocumentoCte
                        {
                            nf_saida_manifesto_documento_cte_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.GetInt32(1),
                            chCTe = reader.GetString(2)
                        };
                    }
                }
            }
        }
    }
}
