/*
 * Reads and writes the representatives attached to a person in pessoa_representante, through the
 * caller's SqlConnection. Insert, update and delete use parameterized commands. Lookups share the
 * SqlPadrao select list, either loading one representative by its id into a model or filling a
 * DataTable with all representatives of a person. Only InserirRegistro can join a caller's
 * transaction.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace DAO
{
    public class PessoaRepresentanteDAO
    {
        /// <summary>
        /// Owned by the caller; no method here opens or closes it, except that SqlDataAdapter.Fill
        /// in getDataTable opens it temporarily if it is closed.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Shared SELECT. LocalizarRegistro reads its columns by position: id, pessoa_id, name,
        /// phone, email. NOLOCK reads without waiting on locks and may see uncommitted rows.
        /// </summary>
        private String SqlPadrao = "SELECT pessoa_representante_id, " +
                                   "        pessoa_id, " +
                                   "        nome_representante, "+
                                   "        telefone_representante, "+
                                   "        email_representante " +
                                   "   FROM pessoa_representante (NOLOCK) ";

        public PessoaRepresentanteDAO(SqlConnection connection)
        {
            _connection = connection;
        }


        /// <summary>
        /// Adds a representative for model.pessoa_id and returns the same model. No identity is
        /// read back, so model.pessoa_representante_id keeps the value it had on entry. With the
        /// default null Tran, the insert commits on its own.
        /// </summary>
        public POJOS.PessoaRepresentante InserirRegistro(POJOS.PessoaRepresentante model, SqlTransaction Tran = null)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " INSERT INTO pessoa_representante " +
                                          "   (pessoa_id, " +
                                          "    nome_representante, " +
                                          "    telefone_representante, " +
                                          "    email_representante)" +
                                          "  VALUES "+
                                          "  ( @pessoa_id, "+
                                          "    @nome_representante, "+
                                          "    @telefone_representante, " +
                                          "    @email_representante)";


                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@nome_representante", SqlDbType.NVarChar).Value = model.nome_representante;
                    command.Parameters.Add("@telefone_representante", SqlDbType.NVarChar).Value = model.telefone_representante;
                    command.Parameters.Add("@email_representante", SqlDbType.NVarChar).Value = model.email_representante;


                    // The transaction is attached only when given, since SqlCommand refuses to
                    // execute on a connection with a pending local transaction unless this is set.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();
                                        
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return model;

        }

        /// <summary>
        /// Rewrites pessoa_id, name, phone and email on the row matching
        /// model.pessoa_representante_id. No transaction can be passed, and a missing id changes
        /// nothing and raises no error.
        /// </summary>
        public void AtualizarRegistro(POJOS.PessoaRepresentante model)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "UPDATE pessoa_representante " +
                                          " SET pessoa_id = @pessoa_id, " +
                                          " nome_representante = @nome_representante  ,  " +
                                          "              telefone_representante = @telefone_representante , " +
                                          "                 email_representante = @email_representante " +
                                          "               WHERE pessoa_representante_id = @pessoa_representante_id";


                    command.Parameters.Add("@pessoa_id", SqlDbType.Int).Value = model.pessoa_id;
                    command.Parameters.Add("@nome_representante", SqlDbType.NVarChar).Value = model.nome_representante;
                    command.Parameters.Add("@telefone_representante", SqlDbType.NVarChar).Value = model.telefone_representante;
                    command.Parameters.Add("@email_representante", SqlDbType.NVarChar).Value = model.email_representante;

                    command.Parameters.Add("@pessoa_representante_id", SqlDbType.Int).Value = model.pessoa_representante_id;

                    command.ExecuteNonQuery();
                    
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Deletes by pessoa_representante_id. Returns true when a row was removed, and false when
        /// none matched.
        /// </summary>
        public bool ExcluirRegistro(POJOS.PessoaRepresentante model)
        {
            bool ok = false;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM pessoa_representante " +
                                          "WHERE pessoa_representante_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.pessoa_representante_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return ok;
        }
                
        /// <summary>
        /// Only Keys[0] is used, as the id; an empty array throws IndexOutOfRangeException before
        /// any query runs. Returns null when no row matches.
        /// </summary>
        public POJOS.PessoaRepresentante LocalizarRegistro(params object[] Keys)
        {
            POJOS.PessoaRepresentante model = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = SqlPadrao + "  WHERE pessoa_representante_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Only the first returned row is read into the model.
                            model = new POJOS.PessoaRepresentante();

                            reader.Read();
                            
                            model.pessoa_representante_id = reader.GetInt32(0);
                            model.pessoa_id = reader.GetInt32(1);
                            // SqlDataReader.GetString throws on SQL NULL, so the stored name,
                            // phone and email must all be non-NULL for the lookup to succeed.
                            model.nome_representante = reader.GetString(2);
                            model.telefone_representante = reader.GetString(3);
                            model.email_representante = reader.GetString(4);
                            
                        }
                    }

                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return model;
         }

        /// <summary>
        /// Returns every representative of one person as a DataTable, in no guaranteed order
        /// because the query has no ORDER BY. An unknown person gives an empty table that still has
        /// its columns.
        /// </summary>
        public DataTable getDataTable(int IdPessoa)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = SqlPadrao + " WHERE pessoa_id=@Id";
                command.Parameters.Add("@Id", SqlDbType.Int).Value = IdPessoa;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception Ex)
                {
                    // Rethrows the failure to the caller without logging it.
                    throw Ex;
                }
            }
        }
    }
        
}
