/*
 * Stores and reads rows of nf_saida_manifesto_documento_carregamento, each linked to a parent row
 * by nf_saida_manifesto_documento_id, using a SqlConnection supplied by the caller. Insert and
 * update accept an optional SqlTransaction, while delete, lookup and list attach none. Reads go
 * through sSqlPadrao, which joins cidade to fill the model's xMunCarrega with nome_cidade, so only
 * rows whose cMunCarrega matches a cod_cidade are ever returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using POJOS;

namespace DAO
{
    public class NfSaidaManifestoDocumentoCarregamentoDAO
    {
        /// <summary>
        /// Owned by the caller: nothing here opens, closes or disposes it.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Column order is fixed for the readers: 0 row id, 1 parent id, 2 cMunCarrega, 3
        /// dhIniViagem, 4 nome_cidade from cidade, 5 CEP. This table's columns use the alias CAR
        /// and the city's use C, so an appended clause must use the same aliases.
        /// </summary>
        private string sSqlPadrao = " SELECT CAR.nf_saida_manifesto_documento_carregamento_id," +
           "            CAR.nf_saida_manifesto_documento_id ,         " +
            "CAR.cMunCarrega ,"+
            "          CAR.dhIniViagem  ,"+
            "          C.nome_cidade,         CAR.CEP " +
           " FROM nf_saida_manifesto_documento_carregamento CAR (NOLOCK)  INNER JOIN cidade C(NOLOCK) ON(C.cod_cidade = CAR.cMunCarrega) " ;

        public NfSaidaManifestoDocumentoCarregamentoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts a row and returns the same model with the new identity from SCOPE_IDENTITY set
        /// in nf_saida_manifesto_documento_carregamento_id. xMunCarrega is not stored; it is filled
        /// only on read, from the city join.
        /// </summary>
        public NfSaidaManifestoDocumentoCarregamento InserirRegistro(NfSaidaManifestoDocumentoCarregamento model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " INSERT INTO nf_saida_manifesto_documento_carregamento (cMunCarrega , " +
                        "cep, "+
                        " nf_saida_manifesto_documento_id , " +
                    " dhIniViagem   ) VALUES (@cMunCarrega , " +
                        "@cep, "+
                    " @nf_saida_manifesto_documento_id , " +
                    " @dhIniViagem   ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;
                    // cep is stored as given; reads return a NULL cep as an empty string.
                    cmd.Parameters.Add("@cep", SqlDbType.NVarChar).Value = model.cep;
                    cmd.Parameters.Add("@cMunCarrega", SqlDbType.NVarChar).Value = model.cMunCarrega;
                    cmd.Parameters.Add("@dhIniViagem", SqlDbType.DateTime).Value = model.dhIniViagem;
                    // Int output parameter that receives the identity; the 0 is only its initial
                    // value.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // Read after execution; for example, an identity of 31 leaves the model's id
                    // at 31.
                    model.nf_saida_manifesto_documento_carregamento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
            return model;
        }

        /// <summary>
        /// Rewrites cMunCarrega, cep and dhIniViagem of the row with the model's id; the parent
        /// link is not changed. An id with no row updates nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(NfSaidaManifestoDocumentoCarregamento model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento_carregamento" +
                    "      SET cMunCarrega = @cMunCarrega ," +
                        "      cep = @cep,"+
                    "       dhIniViagem = @dhIniViagem    " +
                    "WHERE nf_saida_manifesto_documento_carregamento_id = @nf_saida_manifesto_documento_carregamento_id";
                    cmd.Parameters.Add("@cep", SqlDbType.NVarChar).Value = model.cep;
                    cmd.Parameters.Add("@cMunCarrega", SqlDbType.NVarChar).Value = model.cMunCarrega;
                    cmd.Parameters.Add("@dhIniViagem", SqlDbType.DateTime).Value = model.dhIniViagem;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_carregamento_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_carregamento_id;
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
        /// Deletes by the model's id and returns true if a row was removed, false if none matched.
        /// This method takes no transaction, so none is attached to the command.
        /// </summary>
        public Boolean ExcluirRegistro(NfSaidaManifestoDocumentoCarregamento model)
        {
            Boolean excluido = false;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_manifesto_documento_carregamento  WHERE nf_saida_manifesto_documento_carregamento_id=@nf_saida_manifesto_documento_carregamento_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_carregamento_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_carregamento_id;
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
        /// Returns the row with id Keys[0] together with its city name. It returns null when no row
        /// has that id or when its cMunCarrega has no matching city in cidade, and an empty Keys
        /// array throws.
        /// </summary>
        public NfSaidaManifestoDocumentoCarregamento LocalizarRegistro(params object[] Keys)
        {
            NfSaidaManifestoDocumentoCarregamento model = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE CAR.nf_saida_manifesto_documento_carregamento_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            model = new NfSaidaManifestoDocumentoCarregamento();
                            reader.Read();
                            model.nf_saida_manifesto_documento_carregamento_id = reader.GetInt32(0);
                            model.nf_saida_manifesto_documento_id = reader.GetInt32(1);
                            model.cMunCarrega = reader.GetString(2);
                            // dhIniViagem may be NULL and is kept as a null DateTime?, whereas
                            // cMunCarrega and the city name are read without a NULL check.
                            model.dhIniViagem = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);
                            model.xMunCarrega = reader.GetString(4);
                            model.cep = !reader.IsDBNull(5) ? reader.GetString(5) : "";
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
        /// Deferred iterator over sSqlPadrao plus cWHERE, appended unchanged, for example "WHERE
        /// CAR.nf_saida_manifesto_documento_id = 8". Nothing runs until enumeration begins, and the
        /// connection must stay open until it ends.
        /// </summary>
        public IEnumerable<NfSaidaManifestoDocumentoCarregamento> TodosRegistros(string cWHERE)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Empty text runs the unfiltered join; null also adds nothing when concatenated,
                // so it gives the same query.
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
                        // Uses the same positional mapping and NULL handling as LocalizarRegistro.
                        yield return new NfSaidaManifestoDocumentoCarregamento
                        {
                            nf_saida_manifesto_documento_carregamento_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.GetInt32(1),
                            cMunCarrega = reader.GetString(2),
                            dhIniViagem = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3),
                            xMunCarrega = reader.GetString(4),
                            cep = !reader.IsDBNull(5) ? reader.GetString(5) : ""
                        };
                    }
                }
            }
        }
    }
}
