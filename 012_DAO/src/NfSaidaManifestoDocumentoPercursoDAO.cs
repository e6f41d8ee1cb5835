/*
 * Reads and writes the rows of nf_saida_manifesto_documento_percurso, each storing one UFPer value
 * under an nf_saida_manifesto_documento_id, on a connection the caller owns and keeps open.
 * Inserts and updates may join a caller transaction; deletes and reads do not. The lookup and the
 * list share sSqlPadrao and map its three columns by position. InserirRegistro returns the model
 * carrying the identity the database assigned, which the other key-based methods then take.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{

    public class NfSaidaManifestoDocumentoPercursoDAO
    {

        /// <summary>
        /// Never opened or closed here; every command is created on this caller-owned connection.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// No join, so every row of the table is visible. Positions 0, 1 and 2 here are the
        /// ordinals both readers use, so a column added or moved must be matched there.
        /// </summary>
        string sSqlPadrao = @" SELECT nf_saida_manifesto_documento_percurso_id,
            nf_saida_manifesto_documento_id ,
         UFPer
     FROM nf_saida_manifesto_documento_percurso (NOLOCK) ";


        public NfSaidaManifestoDocumentoPercursoDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Fills and returns the model's percurso key; with tran null the insert commits on its
        /// own.
        /// </summary>
        public NfSaidaManifestoDocumentoPercurso  InserirRegistro(
        NfSaidaManifestoDocumentoPercurso  model, SqlTransaction tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" INSERT INTO nf_saida_manifesto_documento_percurso (nf_saida_manifesto_documento_id , 
           UFPer
 ) VALUES (@nf_saida_manifesto_documento_id , 
           @UFPer
 ) SET @id = SCOPE_IDENTITY()";

                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_id;
                    // Typed NVarChar with no explicit size, so the sent length follows the string;
                    // a null UFPer throws when the command executes.
                    cmd.Parameters.Add("@UFPer", SqlDbType.NVarChar).Value = model.UFPer;

                    cmd.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();

                    // The output parameter holds SCOPE_IDENTITY from the same batch, e.g. 15 for
                    // the fifteenth identity handed out, and that 15 becomes the model's key.
                    model.nf_saida_manifesto_documento_percurso_id = Convert.ToInt32(cmd.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            return model;

        }

        /// <summary>
        /// Rewrites UFPer only; nf_saida_manifesto_documento_id stays as inserted, so moving a row
        /// to another document needs a delete and a new insert.
        /// </summary>
        public void AtualizarRegistro(NfSaidaManifestoDocumentoPercurso  model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @" UPDATE nf_saida_manifesto_documento_percurso 
     SET UFPer = @UFPer 
   WHERE nf_saida_manifesto_documento_percurso_id = 
@nf_saida_manifesto_documento_percurso_id";


                    cmd.Parameters.Add("@UFPer", SqlDbType.NVarChar).Value = model.UFPer;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_percurso_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_percurso_id;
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
        /// Removes one row by its percurso key, outside any transaction, and returns whether it
        /// existed.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaManifestoDocumentoPercurso model)
        {
            bool MostraTela = false;
            try
            {

                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"DELETE FROM nf_saida_manifesto_documento_percurso 
WHERE nf_saida_manifesto_documento_percurso_id=@nf_saida_manifesto_documento_percurso_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_percurso_id", SqlDbType.Int).Value =
                    model.nf_saida_manifesto_documento_percurso_id;

                    // Zero affected rows, as with a key of 0 from a model never inserted, makes
                    // the result false rather than an exception.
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
        /// Keys[0] must convert to int; with no keys the array access throws before any SQL runs.
        /// </summary>
        public NfSaidaManifestoDocumentoPercurso  LocalizarRegistro(params Object[] Keys)
        {

            NfSaidaManifestoDocumentoPercurso  usuario = null;

            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sSqlPadrao + @" WHERE nf_saida_manifesto_documento_percurso_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows guards the single Read, so a missing key returns null; extra
                        // matching rows are ignored and a NULL UFPer makes GetString throw.
                        if (reader.HasRows)
                        {
                            usuario = new NfSaidaManifestoDocumentoPercurso();
                            reader.Read();
                            usuario.nf_saida_manifesto_documento_percurso_id =
                            reader.GetInt32(0);
                            usuario.nf_saida_manifesto_documento_id = reader.GetInt32(1);
                            usuario.UFPer = reader.GetString(2);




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
        /// Deferred: building and running the command waits for the first MoveNext, and the command
        /// is not enlisted in any transaction.
        /// </summary>
        public IEnumerable<NfSaidaManifestoDocumentoPercurso> TodosRegistros(
        string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // A non-empty cWHERE is glued onto the base query, which ends with a space, so it
                // must supply its own keyword, for example "WHERE nf_saida_manifesto_documento_id
                // = 3".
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
                        yield return new NfSaidaManifestoDocumentoPercurso()
                        {
                            nf_saida_manifesto_documento_percurso_id = reader.GetInt32(0),
                            nf_saida_manifesto_documento_id = reader.GetInt32(1),
                            UFPer = reader.GetString(2)
                        };

                    }
                }
            }
        }
    }

}
