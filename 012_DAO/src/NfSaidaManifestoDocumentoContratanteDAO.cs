/*
 * Stores the contractors linked to a transport manifest in
 * nf_saida_manifesto_documento_contratante and lists them with each one's CPF/CNPJ from
 * pessoa_documento. Commands run on a connection the caller supplies. Insert and update join the
 * caller's transaction when one is given, but delete takes none. The list query and its row
 * mapping depend on the column order fixed in sSqlPadrao.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class NfSaidaManifestoDocumentoContratanteDAO
    {
        private SqlConnection _connection;
        /// <summary>
        /// LEFT JOIN keeps contractors that have no pessoa_documento row, and their cpfcnpj is then
        /// NULL. A person with several document rows yields one output row for each.
        /// </summary>
        string sSqlPadrao = " SELECT C.nf_saida_manifesto_documento_contratante_id, C.nf_saida_manifesto_documento_id, C.contratante_id, PD.cpfcnpj " +
                            "   FROM nf_saida_manifesto_documento_contratante C (NOLOCK) " +
                            "   LEFT JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = C.contratante_id) ";

        public NfSaidaManifestoDocumentoContratanteDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public NfSaidaManifestoDocumentoContratante InserirRegistro(NfSaidaManifestoDocumentoContratante model, SqlTransaction tran)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // SCOPE_IDENTITY in the same batch returns the key this INSERT created and writes
                // it to the output parameter @id.
                cmd.CommandText = " INSERT INTO nf_saida_manifesto_documento_contratante (nf_saida_manifesto_documento_id, contratante_id) " +
                                  " VALUES (@nf_saida_manifesto_documento_id, @contratante_id) SET @id = SCOPE_IDENTITY()";
                cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;
                cmd.Parameters.Add("@contratante_id", SqlDbType.Int).Value = model.contratante_id;
                // AddWithValue with 0 makes @id an int output parameter, and it is read back once
                // the command has run.
                cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                // A null tran leaves the command outside any transaction. A non-null one must
                // belong to _connection, or SqlClient rejects the command.
                if (tran != null) cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
                // The passed model gets its new key in place and is also returned to the caller.
                model.nf_saida_manifesto_documento_contratante_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
            }
            return model;
        }

        public void AtualizarRegistro(NfSaidaManifestoDocumentoContratante model, SqlTransaction tran)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Both foreign keys are rewritten from the model, so an update can move the link
                // to another manifest or another contractor.
                cmd.CommandText = " UPDATE nf_saida_manifesto_documento_contratante SET contratante_id = @contratante_id, " +
                                  " nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id " +
                                  " WHERE nf_saida_manifesto_documento_contratante_id = @id";
                cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;
                cmd.Parameters.Add("@contratante_id", SqlDbType.Int).Value = model.contratante_id;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_contratante_id;
                if (tran != null) cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
            }
        }

        public bool ExcluirRegistro(NfSaidaManifestoDocumentoContratante model)
        {
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "DELETE FROM nf_saida_manifesto_documento_contratante WHERE nf_saida_manifesto_documento_contratante_id = @id";
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = model.nf_saida_manifesto_documento_contratante_id;
                // Returns false when no row has the model's key, for example when the model was
                // never inserted and still carries a key with no matching row.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Contractors of the manifest with their CPF/CNPJ.
        /// </summary>
        public IEnumerable<NfSaidaManifestoDocumentoContratante> ListaContratantes(int IdManifesto)
        {
            // The list is created before the query, so a manifest with no contractors returns an
            // empty list rather than null.
            var lista = new List<NfSaidaManifestoDocumentoContratante>();
            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // There is no ORDER BY, so the database decides the order in which contractors
                // come back.
                cmd.CommandText = sSqlPadrao + " WHERE C.nf_saida_manifesto_documento_id = @id";
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = IdManifesto;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Column indexes follow sSqlPadrao. NULL ids become 0 and a missing CPF/CNPJ
                    // becomes "", while the key at index 0 is read without a null check.
                    while (reader.Read())
                        lista.Add(new NfSaidaManifestoDocumentoContratante
                        {
                            nf_saida_manifesto_documento_contratante_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                            contratante_id = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
                            cpf_cnpj = reader.IsDBNull(3) ? "" : reader.GetString(3)
                        });
                }
            }
            return lista;
        }
    }
}
