using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    /// <summary>
    /// Holds no state besides the injected connection and the base query, so one instance can serve
    /// repeated calls on the same open connection.
    /// </summary>
    public class EmpresaContabilidadeDAO
    {
        /// <summary>
        /// Shared by every command this class creates; the instance neither opens nor disposes it.
        /// </summary>
        private SqlConnection _connection;

       string sSqlPadrao = " SELECT "
                       +        "EC.empresa_contabilidade_id " 
                       +     ", EC.empresa_id " 
                       +     ", EC.nome_contador " 
                       +     ", EC.cnpj_empresa_contabilidade " 
                       +     ", EC.cpf_empresa_contabilidade " 
                       +     ", EC.crc_empresa_contabilidade " 
                       +     ", EC.logradouro_empresa_contabilidade " 
                       +     ", EC.numero_empresa_contabilidade " 
                       +     ", EC.complemento_empresa_contabilidade " 
                       +     ", EC.referencia_empresa_contabilidade " 
                       +     ", EC.bairro_empresa_contabilidade " 
                       +     ", EC.cep_empresa_contabilidade " 
                       +     ", EC.codibge_empresa_contabilidade " 
                       +     ", EC.email_empresa_contabilidade " 
                       +     ", EC.telefone_empresa_contabilidade "
                       +      "," 
                       +  "c.estado"
                       +   ",  c.nome_cidade"
                       + " FROM empresa_contabilidade EC(NOLOCK) " 
                       + "  INNER JOIN cidade C ON (C.cod_cidade = EC.codibge_empresa_contabilidade) ";
        /// <summary>
        /// Stores the connection as given; a null here only fails later, at the first CreateCommand
        /// call.
        /// </summary>
        public EmpresaContabilidadeDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one row and returns the same model instance with empresa_contabilidade_id filled
        /// in. When a transaction is passed it is attached to the command. SqlClient requires this
        /// whenever the connection has a pending local transaction, which is why callers inserting
        /// inside a transaction must pass it.
        /// </summary>
        public EmpresaContabilidade InserirRegistro(EmpresaContabilidade model, SqlTransaction tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Value "1" selects the form where the key comes from the database: the id
                    // column is left out and SCOPE_IDENTITY() is copied into the output parameter
                    // within the same batch. Any other value selects the form where the key comes
                    // from the model.
                    if (DB.ConexaoSql.SetarConexao == "1") { 
                    
                        command.CommandText =           " INSERT INTO empresa_contabilidade "
                                               + " (empresa_id " + " , nome_contador " + " , cnpj_empresa_contabilidade "
                                               + " , cpf_empresa_contabilidade " + " , crc_empresa_contabilidade "
                                               + " , logradouro_empresa_contabilidade " + " , numero_empresa_contabilidade "
                                               + " , complemento_empresa_contabilidade " + " , referencia_empresa_contabilidade "
                                               + " , bairro_empresa_contabilidade " + " , cep_empresa_contabilidade "
                                               + " , codibge_empresa_contabilidade " + " , email_empresa_contabilidade "
                                               + " , telefone_empresa_contabilidade ) " + "  VALUES " + " (@empresa_id " +
                                               "  , @nome_contador " + "  , @cnpj_empresa_contabilidade " + "  , @cpf_empresa_contabilidade " +
                                               "  , @crc_empresa_contabilidade " + "  , @logradouro_empresa_contabilidade " +
                                               "  , @numero_empresa_contabilidade " + "  , @complemento_empresa_contabilidade " +
                                               "  , @referencia_empresa_contabilidade " + "  , @bairro_empresa_contabilidade " +
                                               "  , @cep_empresa_contabilidade " + "  , @codibge_empresa_contabilidade " +
                                               "  , @email_empresa_contabilidade " + "  , @telefone_empresa_contabilidade ) " +
                                                 "  SET @id = SCOPE_IDENTITY()";
                    }
                    else
                    {

                        // In this form the key is written explicitly from
                        // model.empresa_contabilidade_id, so the caller must set a key that does
                        // not collide with an existing row.
                        command.CommandText = " INSERT INTO empresa_contabilidade "
                                              + " (empresa_contabilidade_id," + " empresa_id " + " , nome_contador " + " , cnpj_empresa_contabilidade "
                                              + " , cpf_empresa_contabilidade " + " , crc_empresa_contabilidade "
                                              + " , logradouro_empresa_contabilidade " + " , numero_empresa_contabilidade "
                                              + " , complemento_empresa_contabilidade " + " , referencia_empresa_contabilidade "
                                              + " , bairro_empresa_contabilidade " + " , cep_empresa_contabilidade "
                                              + " , codibge_empresa_contabilidade " + " , email_empresa_contabilidade "
                                              + " , telefone_empresa_contabilidade ) " + "  VALUES " +
                                              " (@Id " +"  , @empresa_id " +" , @nome_contador " + "  , @cnpj_empresa_contabilidade " + "  , @cpf_empresa_contabilidade " +
                                              "  , @crc_empresa_contabilidade " + "  , @logradouro_empresa_contabilidade " +
                                              "  , @numero_empresa_contabilidade " + "  , @complemento_empresa_contabilidade " +
                                              "  , @referencia_empresa_contabilidade " + "  , @bairro_empresa_contabilidade " +
                                              "  , @cep_empresa_contabilidade " + "  , @codibge_empresa_contabilidade " +
                                              "  , @email_empresa_contabilidade " + "  , @telefone_empresa_contabilidade ) ";


                    }
                    // Parameters are bound by name, so the order of these Add calls does not need
                    // to match the column order in the INSERT text.
                    command.Parameters.Add("@nome_contador", SqlDbType.NVarChar).Value = model.nome_contador;
                    command.Parameters.Add("@crc_empresa_contabilidade", SqlDbType.NVarChar).Value = model.crc_empresa_contabilidade;
                    command.Parameters.Add("@logradouro_empresa_contabilidade", SqlDbType.NVarChar).Value = model.logradouro_empresa_contabilidade;
                    command.Parameters.Add("@numero_empresa_contabilidade", SqlDbType.NVarChar).Value = model.numero_empresa_contabilidade;
                    command.Parameters.Add("@complemento_empresa_contabilidade", SqlDbType.NVarChar).Value = model.complemento_empresa_contabilidade;
                    command.Parameters.Add("@referencia_empresa_contabilidade", SqlDbType.NVarChar).Value = model.referencia_empresa_contabilidade;
                    command.Parameters.Add("@bairro_empresa_contabilidade", SqlDbType.NVarChar).Value = model.bairro_empresa_contabilidade;
                    command.Parameters.Add("@cep_empresa_contabilidade", SqlDbType.NVarChar).Value = model.cep_empresa_contabilidade;
                    command.Parameters.Add("@codibge_empresa_contabilidade", SqlDbType.NVarChar).Value = model.codibge_empresa_contabilidade;
                    command.Parameters.Add("@email_empresa_contabilidade", SqlDbType.NVarChar).Value = model.email_empresa_contabilidade;
                    command.Parameters.Add("@telefone_empresa_contabilidade", SqlDbType.NVarChar).Value = model.telefone_empresa_contabilidade;
                    command.Parameters.Add("@cnpj_empresa_contabilidade", SqlDbType.NVarChar).Value = model.cnpj_empresa_contabilidade;
                    command.Parameters.Add("@cpf_empresa_contabilidade", SqlDbType.NVarChar).Value = model.cpf_empresa_contabilidade;
                    // empresa_id is the only integer column among the data fields; every other
                    // field is sent as NVarChar.
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;

                    // The @id parameter has to match the INSERT form chosen above: an output
                    // parameter for the generated key, or an input carrying the model's key.
                    if (DB.ConexaoSql.SetarConexao == "1")
                    {
                        // The value 0 only gives AddWithValue an int type to infer. After
                        // ExecuteNonQuery the server overwrites it with the new identity value.
                        command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    }
                    else
                    {
                        // In this branch the value read back below is just the key that was sent,
                        // so the model keeps the id it already had.
                        command.Parameters.Add("@id", SqlDbType.Int).Value = model.empresa_contabilidade_id;
                    }

                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    command.ExecuteNonQuery();
                    // Reads the key back after execution in both modes. For example, if the server
                    // assigns identity 42, the model returns with empresa_contabilidade_id = 42.
                    model.empresa_contabilidade_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
                return model;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; nothing is rolled back here, so handling the transaction
                // is left to whoever passed it in.
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites every data column of the rows whose empresa_id matches model.empresa_id. The
        /// WHERE clause uses empresa_id rather than the row's own key, so if several rows share
        /// that empresa_id, all of them receive the same values. No transaction parameter is
        /// accepted.
        /// </summary>
        public void AtualizarRegistro(EmpresaContabilidade model)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE empresa_contabilidade "
                                     + "    SET nome_contador = @nome_contador, " +
                                    "        crc_empresa_contabilidade=@crc_empresa_contabilidade, " +
                                   "       logradouro_empresa_contabilidade=@logradouro_empresa_contabilidade, " +
                                 "         numero_empresa_contabilidade=@numero_empresa_contabilidade, " +
                                  "        complemento_empresa_contabilidade=@complemento_empresa_contabilidade, " +
                                    "      referencia_empresa_contabilidade=@referencia_empresa_contabilidade, " +
                                     "     bairro_empresa_contabilidade=@bairro_empresa_contabilidade, " +
                                   "       cep_empresa_contabilidade=@cep_empresa_contabilidade, " +
                                 "         codibge_empresa_contabilidade=@codibge_empresa_contabilidade " +
                                  "       , email_empresa_contabilidade=@email_empresa_contabilidade, " +
                               "          telefone_empresa_contabilidade=@telefone_empresa_contabilidade, " +
                             "            cpf_empresa_contabilidade=@cpf_empresa_contabilidade, " +
                           "              cnpj_empresa_contabilidade=@cnpj_empresa_contabilidade " +
                         " WHERE " + "    empresa_id = @empresa_id";

                    command.Parameters.Add("@nome_contador", SqlDbType.NVarChar).Value = model.nome_contador;
                    command.Parameters.Add("@crc_empresa_contabilidade", SqlDbType.NVarChar).Value = model.crc_empresa_contabilidade;
                    command.Parameters.Add("@logradouro_empresa_contabilidade", SqlDbType.NVarChar).Value = model.logradouro_empresa_contabilidade;
                    command.Parameters.Add("@numero_empresa_contabilidade", SqlDbType.NVarChar).Value = model.numero_empresa_contabilidade;
                    command.Parameters.Add("@complemento_empresa_contabilidade", SqlDbType.NVarChar).Value = model.complemento_empresa_contabilidade;
                    command.Parameters.Add("@referencia_empresa_contabilidade", SqlDbType.NVarChar).Value = model.referencia_empresa_contabilidade;
                    command.Parameters.Add("@bairro_empresa_contabilidade", SqlDbType.NVarChar).Value = model.bairro_empresa_contabilidade;
                    command.Parameters.Add("@cep_empresa_contabilidade", SqlDbType.NVarChar).Value = model.cep_empresa_contabilidade;
                    command.Parameters.Add("@codibge_empresa_contabilidade", SqlDbType.NVarChar).Value = model.codibge_empresa_contabilidade;
                    command.Parameters.Add("@email_empresa_contabilidade", SqlDbType.NVarChar).Value = model.email_empresa_contabilidade;
                    command.Parameters.Add("@telefone_empresa_contabilidade", SqlDbType.NVarChar).Value = model.telefone_empresa_contabilidade;
                    command.Parameters.Add("@cnpj_empresa_contabilidade", SqlDbType.NVarChar).Value = model.cnpj_empresa_contabilidade;
                    command.Parameters.Add("@cpf_empresa_contabilidade", SqlDbType.NVarChar).Value = model.cpf_empresa_contabilidade;
                    // This is the only key in the statement; an empresa_id with no rows updates
                    // nothing and raises no error.
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when the DELETE affected at least one row and false when it affected none;
        /// database errors are rethrown rather than turned into false.
        /// </summary>
        public bool ExcluirRegistro(EmpresaContabilidade model)
        {
            bool isDeleted = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM empresa_contabilidade " + " WHERE empresa_contabilidade_id=@Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.empresa_id;

                    // ExecuteNonQuery returns the affected row count, so any count of 1 or more
                    // counts as deleted.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        isDeleted = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return isDeleted;
        }

        /// <summary>
        /// Looks up a record by empresa_id, taking the value from Keys[0]. Extra keys are ignored,
        /// and an empty array throws before any query runs. Returns null when nothing matches.
        /// </summary>
        public EmpresaContabilidade LocalizarRegistro(params object[] Keys)
        {
            EmpresaContabilidade obj = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Filters on empresa_id, not on empresa_contabilidade_id, so the lookup is by
                    // owning company.
                    command.CommandText = sSqlPadrao + " WHERE EC.empresa_id = @Id";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Checking HasRows first is what leaves obj as null when there is no
                        // match, instead of returning an empty object.
                        if (reader.HasRows)
                        {
                            obj = new EmpresaContabilidade();
                            // Only the first matching row is read; any further rows for the same
                            // empresa_id are ignored.
                            reader.Read();
                            obj.empresa_contabilidade_id = reader.GetInt32(0);
                            obj.empresa_id = reader.GetInt32(1);
                            obj.nome_contador = reader.GetString(2);
                            obj.cnpj_empresa_contabilidade = reader.GetString(3);
                            obj.cpf_empresa_contabilidade = reader.GetString(4);
                            obj.crc_empresa_contabilidade = !reader.IsDBNull(5) ? reader.GetString(5) : "";
                            obj.logradouro_empresa_contabilidade = reader.GetString(6);
                            obj.numero_empresa_contabilidade = reader.GetString(7);
                            obj.complemento_empresa_contabilidade = reader.GetString(8);
                            obj.referencia_empresa_contabilidade = reader.GetString(9);
                            obj.bairro_empresa_contabilidade = reader.GetString(10);
                            obj.cep_empresa_contabilidade = reader.GetString(11);
                            obj.codibge_empresa_contabilidade = reader.GetString(12);
                            obj.email_empresa_contabilidade = reader.GetString(13);
                            obj.telefone_empresa_contabilidade = reader.GetString(14);
                            // estado and cidade come from the joined cidade row (ordinals 15 and
                            // 16), not from empresa_contabilidade.
                            obj.estado= reader.GetString(15);
                            obj.cidade = reader.GetString(16);

                        }                                                    
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return obj;
        }
        /// <summary>
        /// Runs the given SQL text unchanged and returns every row it yields in a new DataTable.
        /// Because Fill opens and closes the connection itself when it is closed, this method also
        /// works without the caller opening the connection first.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter myCommand = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    myCommand.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Deletes every row of empresa_contabilidade with no filter. Unlike the other methods it
        /// swallows any exception and reports failure only as false.
        /// </summary>
        public bool limpa_localDb()
        {
            string cSQL = "DELETE FROM empresa_contabilidade";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // The exception is discarded, so the caller cannot tell why the delete failed.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lazily yields one EmpresaContabilidade per row of the base query plus the given suffix.
        /// Because this is an iterator, the command runs only when enumeration starts, not when the
        /// method is called. The connection must stay open, and no other reader may be open on it,
        /// until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<EmpresaContabilidade> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // An empty string returns every joined row. A null cWHERE is not equal to "" and
                // takes the concatenation branch, where null adds nothing, so the result is the
                // same.
                if (cWHERE == "")
                {
                    command.CommandText = sSqlPadrao;
                }
                else
                {
                    // cWHERE is appended directly to the join, so it must supply its own leading
                    // space and WHERE keyword. For example, " WHERE EC.empresa_id = 5" produces
                    // "... ON (C.cod_cidade = EC.codibge_empresa_contabilidade)  WHERE
                    // EC.empresa_id = 5".
                    command.CommandText = sSqlPadrao + cWHERE;
                }
                // The reader and command stay open between yields and are disposed when the loop
                // ends or when the caller disposes the enumerator, for example by breaking out of
                // a foreach.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns 0 to 4, 6, 7 and 10 to 12 are read without a NULL check, so a
                        // NULL in any of them throws during enumeration. The remaining text
                        // columns become empty strings when NULL.
                        yield return new EmpresaContabilidade
                        {
                            empresa_contabilidade_id = reader.GetInt32(0),
                            empresa_id = reader.GetInt32(1),
                            nome_contador = reader.GetString(2),
                            cnpj_empresa_contabilidade = reader.GetString(3),
                            cpf_empresa_contabilidade = reader.GetString(4),
                            crc_empresa_contabilidade = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            logradouro_empresa_contabilidade = reader.GetString(6),
                            numero_empresa_contabilidade = reader.GetString(7),
                            complemento_empresa_contabilidade = !reader.IsDBNull(8) ? reader.GetString(8) : "",
                            referencia_empresa_contabilidade = !reader.IsDBNull(9) ? reader.GetString(9) : "",
                            bairro_empresa_contabilidade = reader.GetString(10),
                            cep_empresa_contabilidade = reader.GetString(11),
                            codibge_empresa_contabilidade = reader.GetString(12),
                            email_empresa_contabilidade = !reader.IsDBNull(13) ? reader.GetString(13) : "",
                            telefone_empresa_contabilidade = !reader.IsDBNull(14) ? reader.GetString(14) : "",
                            estado = !reader.IsDBNull(15) ? reader.GetString(15) : "",
                            cidade= !reader.IsDBNull(16) ? reader.GetString(16) : ""

                        };
                    }
                }
            }

        }

    }
}
