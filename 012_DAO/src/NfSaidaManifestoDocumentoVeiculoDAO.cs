using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{

    public class NfSaidaManifestoDocumentoVeiculoDAO
    {

        /// <summary>
        /// Shared by all methods; the class creates commands on it but never opens, closes or
        /// disposes it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Column positions 0 to 3 are fixed by this list and read as int by both readers, so a
        /// change here must be mirrored there.
        /// </summary>
        string sSqlPadrao = @" SELECT nf_saida_manifesto_documento_veiculo_id,
            nf_saida_manifesto_documento_id ,
         tipo_veiculo ,
           veiculo_id
     FROM nf_saida_manifesto_documento_veiculo (NOLOCK) ";


        public NfSaidaManifestoDocumentoVeiculoDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Adds one vehicle row for a document and returns the model with
        /// nf_saida_manifesto_documento_veiculo_id set; a null tran leaves the insert outside any
        /// transaction.
        /// </summary>
        public NfSaidaManifestoDocumentoVeiculo InserirRegistro(
        NfSaidaManifestoDocumentoVeiculo model, SqlTransaction tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // The SET in the same batch captures SCOPE_IDENTITY, the identity made in this
                    // scope, even if triggers on the table insert elsewhere.
                    cmd.CommandText = @" INSERT INTO nf_saida_manifesto_documento_veiculo (tipo_veiculo , veiculo_id , 
            nf_saida_manifesto_documento_id
 ) VALUES (@tipo_veiculo , @veiculo_id , 
           @nf_saida_manifesto_documento_id
 ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_id;
                    // tipo_veiculo and veiculo_id are stored as given; nothing here checks that
                    // veiculo_id exists or fits the type.
                    cmd.Parameters.Add("@tipo_veiculo", SqlDbType.Int).Value = model.tipo_veiculo;
                    cmd.Parameters.Add("@veiculo_id", SqlDbType.Int).Value = model.veiculo_id;

                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();

                    // For example, if the server assigns 9, the output parameter returns 9 and the
                    // model leaves with that key.
                    model.nf_saida_manifesto_documento_veiculo_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Changes tipo_veiculo and veiculo_id together on the row with the given key; the parent
        /// document id is left as it was.
        /// </summary>
        public void AtualizarRegistro(NfSaidaManifestoDocumentoVeiculo model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" UPDATE nf_saida_manifesto_documento_veiculo 
     SET tipo_veiculo = @tipo_veiculo , 
          veiculo_id = @veiculo_id 
   WHERE nf_saida_manifesto_documento_veiculo_id = 
@nf_saida_manifesto_documento_veiculo_id";


                    cmd.Parameters.Add("@tipo_veiculo", SqlDbType.NVarChar).Value = model.tipo_veiculo;
                    cmd.Parameters.Add("@veiculo_id", SqlDbType.NVarChar).Value = model.veiculo_id;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_veiculo_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_veiculo_id;
                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }
                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }

        /// <summary>
        /// Deletes by the model's key only, without a transaction.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaManifestoDocumentoVeiculo  model)
        {
            bool  MostraTela = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"DELETE FROM nf_saida_manifesto_documento_veiculo 
WHERE nf_saida_manifesto_documento_veiculo_id=@nf_saida_manifesto_documento_veiculo_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_veiculo_id", SqlDbType.Int).Value = 
                    model.nf_saida_manifesto_documento_veiculo_id;

                    // True only when at least one row was removed; an absent key returns false.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MostraTela = true;
                    }
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return MostraTela;
        }


 

        /// <summary>
        /// Keys[0] is the only key read and is sent as int; calling with no keys throws
        /// IndexOutOfRangeException.
        /// </summary>
        public NfSaidaManifestoDocumentoVeiculo LocalizarRegistro(params Object[] Keys)
        {
  
            NfSaidaManifestoDocumentoVeiculo usuario = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
        
                    cmd.CommandText = sSqlPadrao + @" WHERE nf_saida_manifesto_documento_veiculo_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // When rows exist only the first is read; with none the method returns
                        // null. GetInt32 throws on NULL, so all four columns must have values.
                        if (reader.HasRows)
                        {
                            usuario = new NfSaidaManifestoDocumentoVeiculo();
                            reader.Read();
                            usuario.nf_saida_manifesto_documento_veiculo_id =
                            reader.GetInt32(0);
                            usuario.nf_saida_manifesto_documento_id = reader.GetInt32(1);
                            usuario.tipo_veiculo = reader.GetInt32(2);
                            usuario.veiculo_id = reader.GetInt32(3);




                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return usuario;
        }


        /// <summary>
        /// Runs lazily as an iterator; callers that enumerate twice run the query twice, and an
        /// unfinished enumeration keeps the reader open on the shared connection.
        /// </summary>
        public IEnumerable<NfSaidaManifestoDocumentoVeiculo> TodosRegistros(
        string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Passing "" or null returns every row; otherwise cWHERE, which must carry its own
                // WHERE or ORDER BY keyword, is appended unchanged.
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
                        yield return new NfSaidaManifestoDocumentoVeiculo()
                        {
                            nf_saida_manifesto_documento_veiculo_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.GetInt32(1),
                            tipo_veiculo = reader.GetInt32(2),
                            veiculo_id = reader.GetInt32(3)
                        };

                    }
                }
            }
        }
    }

}
