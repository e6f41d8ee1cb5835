/*
 * Reads and writes rows of the nf_saida_conhecimento_frete_nfe table in SQL Server through a
 * connection supplied by the caller, mapping each row to an NfSaidaConhecimentoFreteNfe with its
 * own id, the parent nf_saida_conhecimento_frete_id and the chavenfe string. Insert and update can
 * join a caller's transaction, while delete, the single lookup and the listing assign none. The
 * connection is never opened or closed here, so it must already be open before any method runs.
 * Both read methods take columns by position, following the column order of the shared SELECT
 * text.
 */
using MySql.Data.MySqlClient;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAO
{
    public class NfSaidaConhecimentoFreteNfeDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// The readers depend on this column order (id, parent id, key) through GetInt32(0),
        /// GetInt32(1) and GetString(2), so reordering the list breaks both read methods. NOLOCK
        /// lets these reads go ahead without waiting on other sessions' locks.
        /// </summary>
        private string sSqlPadrao = " SELECT nf_saida_conhecimento_frete_nfe_id,            nf_saida_conhecimento_frete_id ,         chavenfe   FROM nf_saida_conhecimento_frete_nfe (NOLOCK) ";


        /// <summary>
        /// Keeps the connection as given; this object neither opens nor disposes it.
        /// </summary>
        public NfSaidaConhecimentoFreteNfeDAO(SqlConnection connection)
        {
            _connection = connection;

        }

        /// <summary>
        /// Inserts one row and writes the generated identity back onto the same model instance,
        /// which is then returned.
        /// </summary>
        public NfSaidaConhecimentoFreteNfe InserirRegistro(NfSaidaConhecimentoFreteNfe model, SqlTransaction tran)
        {


            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @" INSERT INTO nf_saida_conhecimento_frete_nfe (nf_saida_conhecimento_frete_id ,  chavenfe   ) VALUES (@nf_saida_conhecimento_frete_id ,  @chavenfe   ) SET @id = SCOPE_IDENTITY()";

                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", System.Data.SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;
                    command.Parameters.Add("@chavenfe", System.Data.SqlDbType.NVarChar).Value = model. chavenfe;
                    // SCOPE_IDENTITY in the same batch yields the identity created by this INSERT,
                    // and the output parameter carries it back; if the new row got 57,
                    // model.nf_saida_conhecimento_frete_nfe_id becomes 57.
                    command.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;

                    // SqlClient requires the pending transaction to be set on the command when the
                    // connection has one open; passing null runs the insert outside any
                    // transaction.
                    if (tran != null)
                    {
                        command.Transaction = tran;

                    }

                    command.ExecuteNonQuery();

                    model.nf_saida_conhecimento_frete_nfe_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }





            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }


        /// <summary>
        /// Changes only chavenfe, picking the row by the model's own id; the parent id is left
        /// untouched, and no error is raised when no row matches.
        /// </summary>
        public void AtualizarRegistro(NfSaidaConhecimentoFreteNfe model, SqlTransaction Tran)
        {

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @" UPDATE nf_saida_conhecimento_frete_nfe
      SET chavenfe = @chavenfe 
   WHERE nf_saida_conhecimento_frete_nfe_id = @nf_saida_conhecimento_frete_nfe_id";

                    command.Parameters.Add("@chavenfe", System.Data.SqlDbType.NVarChar).Value = model.chavenfe;
                    command.Parameters.Add("@nf_saida_conhecimento_frete_nfe_id", System.Data.SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_nfe_id;


                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Assigns no transaction, so it must be called while no local transaction is pending on
        /// the connection.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaConhecimentoFreteNfe model)
        {
            bool processado = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM nf_saida_conhecimento_frete_nfe  WHERE nf_saida_conhecimento_frete_nfe_id=@nf_saida_conhecimento_frete_nfe_id";
                    command.Parameters.Add("@nf_saida_conhecimento_frete_nfe_id", System.Data.SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_nfe_id;

                    // True when at least one row was removed, false when the id matched nothing.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        processado = true;
                    }
                }


            }
            catch (Exception e)
            {
                throw e;
            }
            return processado;
        }

        /// <summary>
        /// Only Keys[0] is used, as the integer id; calling with no arguments throws
        /// IndexOutOfRangeException.
        /// </summary>
        public NfSaidaConhecimentoFreteNfe LocalizarRegistro(params object[] Keys)
        {
            NfSaidaConhecimentoFreteNfe model = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_conhecimento_frete_nfe_id=@Id";
                    command.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];


                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The HasRows check makes a missing row return null instead of an empty
                        // model; Read is called once, so only the first row is mapped. A NULL
                        // chavenfe makes GetString throw.
                        if (reader.HasRows)
                        {
                            model = new NfSaidaConhecimentoFreteNfe();

                            reader.Read();
                            model.nf_saida_conhecimento_frete_nfe_id = reader.GetInt32(0);
                            model.nf_saida_conhecimento_frete_id = reader.GetInt32(1);
                            model.chavenfe = reader.GetString(2);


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
        /// As an iterator, this runs the query only when enumeration starts and keeps the reader
        /// open on the connection until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NfSaidaConhecimentoFreteNfe> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                // cWHERE is appended as raw text, so it must start with a space, e.g. " WHERE
                // chavenfe = '...'"; a null value also falls to the else branch and concatenates
                // to the bare SELECT, returning every row.
                if (cWHERE == "")
                {


                    command.CommandText = this.sSqlPadrao;
                }
                else
                {
                    command.CommandText = this.sSqlPadrao + cWHERE;

                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new NfSaidaConhecimentoFreteNfe()
                        {
                            nf_saida_conhecimento_frete_nfe_id=reader.GetInt32(0),
                            nf_saida_conhecimento_frete_id=reader.GetInt32(1),
                            chavenfe = reader.GetString(2)
                        };
                    }
                }
            }
        }


    }
}
