/*
 * Reads and writes rows of nf_saida_documentos_referenciados through ADO.NET commands on a
 * connection the caller supplies. Insert and update share one parameter builder, so both send the
 * same twelve column values, with null strings turned into empty text. Lookups share one SELECT
 * prefix and one row mapper that turns database NULLs back into empty strings and zeros.
 * InserirRegistro is the one method here that takes a transaction. retornaMdf reads the manifest
 * table instead of the referenced documents.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class NfSaidaDocumentosReferenciadosDAO
    {
        /// <summary>
        /// This class never opens or closes the connection, so the ExecuteReader and
        /// ExecuteNonQuery calls below need it already open.
        /// </summary>
        private SqlConnection _connection;
        // Column order is the one the invoice form's grid expects from getDataTable.
        string sSqlPadrao = "SELECT nf_saida_documentos_referenciados_id, nf_saida_id, nREF, mod, nECF, nCOO, refNFe, AAMM, CNPJ, serie, nNF, UF, ie " +
                            "  FROM nf_saida_documentos_referenciados (NOLOCK) ";

        public NfSaidaDocumentosReferenciadosDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Binds every column except the identity key, so the same parameter set serves both INSERT
        /// and UPDATE. Null strings become "", so those columns are stored as empty text rather
        /// than NULL. nf_saida_id and nNF go as their int values, 0 included.
        /// </summary>
        void Parametros(SqlCommand cmd, NfSaidaDocumentosReferenciados model)
        {
            cmd.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
            cmd.Parameters.Add("@nREF", SqlDbType.NVarChar).Value = model.nREF ?? "";
            cmd.Parameters.Add("@mod", SqlDbType.NVarChar).Value = model.mod ?? "";
            cmd.Parameters.Add("@nECF", SqlDbType.NVarChar).Value = model.nECF ?? "";
            cmd.Parameters.Add("@nCOO", SqlDbType.NVarChar).Value = model.nCOO ?? "";
            cmd.Parameters.Add("@refNFe", SqlDbType.NVarChar).Value = model.refNFe ?? "";
            cmd.Parameters.Add("@AAMM", SqlDbType.NVarChar).Value = model.AAMM ?? "";
            cmd.Parameters.Add("@CNPJ", SqlDbType.NVarChar).Value = model.CNPJ ?? "";
            cmd.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie ?? "";
            cmd.Parameters.Add("@nNF", SqlDbType.Int).Value = model.nNF;
            cmd.Parameters.Add("@UF", SqlDbType.NVarChar).Value = model.UF ?? "";
            cmd.Parameters.Add("@ie", SqlDbType.NVarChar).Value = model.ie ?? "";
        }

        public NfSaidaDocumentosReferenciados InserirRegistro(NfSaidaDocumentosReferenciados model, SqlTransaction tran)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // SCOPE_IDENTITY in the same batch returns the key generated by this INSERT, not
                // one from a trigger or another session, and hands it back through the output
                // parameter @id.
                cmd.CommandText = "INSERT INTO nf_saida_documentos_referenciados (nf_saida_id, nREF, mod, nECF, nCOO, refNFe, AAMM, CNPJ, serie, nNF, UF, ie) " +
                                  " VALUES (@nf_saida_id, @nREF, @mod, @nECF, @nCOO, @refNFe, @AAMM, @CNPJ, @serie, @nNF, @UF, @ie) SET @id = SCOPE_IDENTITY()";
                Parametros(cmd, model);
                // AddWithValue with 0 makes @id an int output parameter, and the identity value is
                // read back from it after execution.
                cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                if (tran != null) cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
                // The model passed in is changed in place and also returned, so callers holding it
                // see the new key.
                model.nf_saida_documentos_referenciados_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
            }
            return model;
        }

        public void AtualizarRegistro(NfSaidaDocumentosReferenciados model)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Rewrites every column from the model, nf_saida_id included, so unset string
                // properties are stored as "" and unset ints as 0.
                cmd.CommandText = "UPDATE nf_saida_documentos_referenciados SET nf_saida_id = @nf_saida_id, nREF = @nREF, mod = @mod, nECF = @nECF, nCOO = @nCOO, " +
                                  " refNFe = @refNFe, AAMM = @AAMM, CNPJ = @CNPJ, serie = @serie, nNF = @nNF, UF = @UF, ie = @ie " +
                                  " WHERE nf_saida_documentos_referenciados_id = @id";
                Parametros(cmd, model);
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.nf_saida_documentos_referenciados_id;
                cmd.ExecuteNonQuery();
            }
        }

        public bool ExcluirRegistro(NfSaidaDocumentosReferenciados model)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "DELETE FROM nf_saida_documentos_referenciados WHERE nf_saida_documentos_referenciados_id = @id";
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.nf_saida_documentos_referenciados_id;
                // Returns true when a row with that key existed and was removed. A key with no row
                // gives false.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        NfSaidaDocumentosReferenciados Localizar(string cWHERE, int Id)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSqlPadrao + cWHERE;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = Id;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read()) return null;
                    Func<int, string> texto = i => reader.IsDBNull(i) ? "" : reader.GetString(i);
                    return new NfSaidaDocumentosReferenciados
                    {
                        nf_saida_documentos_referenciados_id = reader.GetInt32(0),
                        nf_saida_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                        nREF = texto(2), mod = texto(3), nECF = texto(4), nCOO = texto(5), refNFe = texto(6),
                        AAMM = texto(7), CNPJ = texto(8), serie = texto(9),
                        nNF = reader.IsDBNull(10) ? 0 : reader.GetInt32(10),
                        UF = texto(11), ie = texto(12)
                    };
                }
            }
        }

        /// <summary>
        /// First document referenced by the invoice Keys[0] (nf_saida_id).
        /// </summary>
        public NfSaidaDocumentosReferenciados LocalizarRegistro(params object[] Keys)
        {
            // The ORDER BY makes the first row the lowest key, so an invoice with referenced
            // documents 5 and 9 returns document 5. Keys[0] may be any value Convert.ToInt32
            // accepts.
            return Localizar(" WHERE nf_saida_id = @id ORDER BY nf_saida_documentos_referenciados_id", Convert.ToInt32(Keys[0]));
        }

        public NfSaidaDocumentosReferenciados LocalizarRegistroUnico(int IdNfSaidaDocumentosReferenciados)
        {
            return Localizar(" WHERE nf_saida_documentos_referenciados_id = @id", IdNfSaidaDocumentosReferenciados);
        }

        /// <summary>
        /// Rows come in the sSqlPadrao column order, sorted by key. An invoice with no references
        /// gives an empty table whose columns are still defined.
        /// </summary>
        public DataTable getDataTable(int IdNfSaida)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sSqlPadrao + " WHERE nf_saida_id = @id ORDER BY nf_saida_documentos_referenciados_id";
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = IdNfSaida;
                var table = new DataTable();
                using (var adapter = new SqlDataAdapter(cmd)) adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Next MDF-e number for company, series and model (1 when there is none yet).
        /// </summary>
        public int retornaMdf(int IdEmpresa, string Serie, string Modelo)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // ISNULL covers the case where nothing matches. No manifests for that company,
                // series and model gives 0 + 1 = 1, and a highest nMDF of 57 gives 58.
                cmd.CommandText = "SELECT ISNULL(MAX(nMDF), 0) + 1 FROM nf_saida_manifesto_documento (NOLOCK) WHERE serie = @serie AND modelo = @modelo AND empresa_id = @empresa_id";
                // A null Serie is sent as "", while Modelo is sent exactly as given.
                cmd.Parameters.Add("@serie", SqlDbType.NVarChar).Value = Serie ?? "";
                cmd.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = Modelo;
                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = IdEmpresa;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }
}
