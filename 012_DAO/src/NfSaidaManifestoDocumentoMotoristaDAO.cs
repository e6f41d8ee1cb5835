/*
 * Reads and writes the rows of nf_saida_manifesto_documento_motorista, each tying one motorista_id
 * to one nf_saida_manifesto_documento_id, through a SqlConnection the caller supplies, opens and
 * closes. InserirRegistro and AtualizarRegistro can join a caller transaction, while
 * ExcluirRegistro and the reads run without one. Both reads build on the shared SELECT in
 * sSqlPadrao, which adds the motorista name and cpf, and map columns to the model by position.
 * InserirRegistro writes the new identity back into the model, and that key is what the update,
 * delete and lookup methods expect.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{

    public class NfSaidaManifestoDocumentoMotoristaDAO
    {

        private SqlConnection _connection;
        /// <summary>
        /// The INNER JOIN drops link rows whose motorista_id has no motorista row. The readers
        /// fetch columns by position 0 to 4, so reordering this list means changing both readers.
        /// </summary>
        string sSqlPadrao = @" SELECT M.nf_saida_manifesto_documento_motorista_id,
            M.nf_saida_manifesto_documento_id ,
         M.motorista_id ,
           MT.nome_motorista ,
         MT.cpf
     FROM nf_saida_manifesto_documento_motorista  M (NOLOCK)
  INNER JOIN motorista MT(NOLOCK) ON(MT.motorista_id = M.motorista_id) ";


        public NfSaidaManifestoDocumentoMotoristaDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Returns the same model instance with its key filled in; a null tran runs the insert
        /// outside any transaction, otherwise tran must belong to _connection.
        /// </summary>
        public NfSaidaManifestoDocumentoMotorista InserirRegistro(
        NfSaidaManifestoDocumentoMotorista model, SqlTransaction tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    // Both statements run as one batch, so SCOPE_IDENTITY returns the identity
                    // made by this INSERT and not one made by a trigger in another scope.
                    cmd.CommandText = @" INSERT INTO nf_saida_manifesto_documento_motorista (motorista_id , 
            nf_saida_manifesto_documento_id
 ) VALUES (@motorista_id , 
           @nf_saida_manifesto_documento_id
 ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_id;
                    cmd.Parameters.Add("@motorista_id", SqlDbType.Int).Value = model.motorista_id;

                    // Seeding with 0 makes AddWithValue type the parameter as int, so the server's
                    // numeric identity comes back as an int value.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();

                    // For example, a new row with identity 42 leaves the model with
                    // nf_saida_manifesto_documento_motorista_id = 42.
                    model.nf_saida_manifesto_documento_motorista_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Only motorista_id is rewritten; the link keeps its nf_saida_manifesto_documento_id, and
        /// a key matching no row changes nothing without raising an error.
        /// </summary>
        public void AtualizarRegistro(NfSaidaManifestoDocumentoMotorista model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" UPDATE nf_saida_manifesto_documento_motorista 
     SET motorista_id = @motorista_id 
   WHERE nf_saida_manifesto_documento_motorista_id = 
@nf_saida_manifesto_documento_motorista_id";


                    cmd.Parameters.Add("@motorista_id", SqlDbType.NVarChar).Value = model.motorista_id;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_motorista_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_motorista_id;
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

        public bool ExcluirRegistro(NfSaidaManifestoDocumentoMotorista  model)
        {
            bool  MostraTela = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"DELETE FROM nf_saida_manifesto_documento_motorista 
WHERE nf_saida_manifesto_documento_motorista_id=@nf_saida_manifesto_documento_motorista_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_motorista_id", SqlDbType.Int).Value = 
                    model.nf_saida_manifesto_documento_motorista_id;

                    // ExecuteNonQuery returns the affected row count, so a key of 0 or one already
                    // deleted gives 0 and the method returns false.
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
        /// Only Keys[0] is used, as the int key: an empty call throws IndexOutOfRangeException and
        /// extra keys are ignored. No match returns null.
        /// </summary>
        public NfSaidaManifestoDocumentoMotorista LocalizarRegistro(params Object[] Keys)
        {
  
            NfSaidaManifestoDocumentoMotorista usuario = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
        
                    cmd.CommandText = sSqlPadrao + @" WHERE M.nf_saida_manifesto_documento_motorista_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read. GetInt32 and GetString throw on NULL, so
                        // every selected column, nome_motorista and cpf included, must hold a
                        // value.
                        if (reader.HasRows)
                        {
                            usuario = new NfSaidaManifestoDocumentoMotorista();
                            reader.Read();
                            usuario.nf_saida_manifesto_documento_motorista_id =
                            reader.GetInt32(0);
                            usuario.nf_saida_manifesto_documento_id = reader.GetInt32(1);
                            usuario.motorista_id = reader.GetInt32(2);
                            usuario.nome = reader.GetString(3);
                            usuario.cpf = reader.GetString(4);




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
        /// An iterator, so the query runs only when the result is enumerated, and the reader holds
        /// the connection until enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<NfSaidaManifestoDocumentoMotorista> TodosRegistros(
        string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // cWHERE is appended verbatim and must bring its own keyword, as in " WHERE
                // M.motorista_id = 7"; null also yields the bare query, since concatenating null
                // adds nothing.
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
                        yield return new NfSaidaManifestoDocumentoMotorista()
                        {
                            nf_saida_manifesto_documento_motorista_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.GetInt32(1),
                            motorista_id = reader.GetInt32(2),
                            nome = reader.GetString(3),
                            cpf = reader.GetString(4)
                        };

                    }
                }
            }
        }
    }

}
