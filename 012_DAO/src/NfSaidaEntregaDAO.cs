/*
 * Reads and writes delivery rows in nf_saida_entrega on a SqlConnection the caller supplies and
 * keeps. Inserts put the new identity back into the model, while updates, deletes and single
 * lookups all match on nf_saida_id. Reads join nf_saida to add data_saida and valor_nf, and Map
 * then reads the result by column position, so Map depends on the column order of sSqlPadrao. The
 * connection is never opened or closed here, so the caller must open it first, and any transaction
 * passed in must belong to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using POJOS;

namespace DAO
{
    public class NfSaidaEntregaDAO
    {
        /// <summary>
        /// Set only by the constructor and never disposed here; every command in this class is
        /// created on it.
        /// </summary>
        private SqlConnection _connection;

        public NfSaidaEntregaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public NF_Saida_Entrega InserirRegistro(NF_Saida_Entrega model, SqlTransaction Tran)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
@"INSERT INTO nf_saida_entrega (nf_saida_id, cep, codcidade, endereco, numero, 
bairro, referencia, complemento, telefone, valor_entrega, nome_cliente) 
VALUES (@nf_saida_id, @cep, @codcidade, @endereco, @numero, @bairro, @referencia, @complemento, @telefone, @valor_entrega, @nome_cliente); 
SET @id = SCOPE_IDENTITY();";

                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    // A null string is sent as DBNull.Value, so the column is stored as NULL
                    // rather than as an empty string.
                    command.Parameters.Add("@nome_cliente", SqlDbType.VarChar, 100).Value = (object)model.nome_cliente ?? DBNull.Value;
                    command.Parameters.Add("@cep", SqlDbType.VarChar, 10).Value = (object)model.cep ?? DBNull.Value;
                    command.Parameters.Add("@codcidade", SqlDbType.VarChar, 10).Value = (object)model.codcidade ?? DBNull.Value;
                    command.Parameters.Add("@endereco", SqlDbType.VarChar, 100).Value = (object)model.endereco ?? DBNull.Value;
                    command.Parameters.Add("@numero", SqlDbType.VarChar, 20).Value = (object)model.numero ?? DBNull.Value;
                    command.Parameters.Add("@bairro", SqlDbType.VarChar, 100).Value = (object)model.bairro ?? DBNull.Value;
                    command.Parameters.Add("@referencia", SqlDbType.VarChar, 100).Value = (object)model.referencia ?? DBNull.Value;
                    command.Parameters.Add("@complemento", SqlDbType.VarChar, 100).Value = (object)model.complemento ?? DBNull.Value;
                    command.Parameters.Add("@telefone", SqlDbType.VarChar, 50).Value = (object)model.telefone ?? DBNull.Value;

                    var pEntrega = command.Parameters.Add("@valor_entrega", SqlDbType.Decimal);
                    // Precision 10 and scale 4 leave six digits before the decimal point and four
                    // after, for example 123456.7890. A null valor_entrega is stored as NULL.
                    pEntrega.Precision = 10; pEntrega.Scale = 4;
                    pEntrega.Value = (object)model.valor_entrega ?? DBNull.Value;

                    // AddWithValue with 0 makes this an Int parameter. Marked as Output, it
                    // receives SCOPE_IDENTITY() after ExecuteNonQuery, and Convert.ToInt32 turns
                    // that value into the id.
                    var pId = command.Parameters.AddWithValue("@id", 0);
                    pId.Direction = ParameterDirection.Output;

                    // Without a transaction the statement runs and commits on its own. With one,
                    // it commits or rolls back together with the caller's other work.
                    if (Tran != null) command.Transaction = Tran;
                    command.ExecuteNonQuery();
                    model.nf_saida_entrega_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Reports the failure and then uses a bare throw, so the caller still gets the
                // original exception and its stack trace.
                MsgErroException.GeraMsgException("Metodo : NfSaidaEntregaDAO.InserirRegistro\n Erro :" + ex.Message);
                throw;
            }
            return model;
        }

        /// <summary>
        /// Overwrites every delivery column of each row whose nf_saida_id matches.
        /// model.nf_saida_entrega_id is not used. If no row matches, nothing changes and no error
        /// is raised.
        /// </summary>
        public void AtualizarRegistro(NF_Saida_Entrega model, SqlTransaction Tran = null)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText =
@"UPDATE nf_saida_entrega SET 
 cep=@cep, codcidade=@codcidade, endereco=@endereco, numero=@numero, bairro=@bairro, 
 referencia=@referencia, complemento=@complemento, telefone=@telefone, nome_cliente = @nome_cliente, 
 valor_entrega=@valor_entrega
WHERE nf_saida_id=@nf_saida_id;";

                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    command.Parameters.Add("@nome_cliente", SqlDbType.VarChar, 100).Value = (object)model.nome_cliente ?? DBNull.Value;
                    command.Parameters.Add("@cep", SqlDbType.VarChar, 10).Value = (object)model.cep ?? DBNull.Value;
                    command.Parameters.Add("@codcidade", SqlDbType.VarChar, 10).Value = (object)model.codcidade ?? DBNull.Value;
                    command.Parameters.Add("@endereco", SqlDbType.VarChar, 100).Value = (object)model.endereco ?? DBNull.Value;
                    command.Parameters.Add("@numero", SqlDbType.VarChar, 20).Value = (object)model.numero ?? DBNull.Value;
                    command.Parameters.Add("@bairro", SqlDbType.VarChar, 100).Value = (object)model.bairro ?? DBNull.Value;
                    command.Parameters.Add("@referencia", SqlDbType.VarChar, 100).Value = (object)model.referencia ?? DBNull.Value;
                    command.Parameters.Add("@complemento", SqlDbType.VarChar, 100).Value = (object)model.complemento ?? DBNull.Value;
                    command.Parameters.Add("@telefone", SqlDbType.VarChar, 50).Value = (object)model.telefone ?? DBNull.Value;

                    var pEntrega = command.Parameters.Add("@valor_entrega", SqlDbType.Decimal);
                    pEntrega.Precision = 10; pEntrega.Scale = 4;
                    pEntrega.Value = (object)model.valor_entrega ?? DBNull.Value;

                    if (Tran != null) command.Transaction = Tran;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NfSaidaEntregaDAO.AtualizarRegistro\n Erro :" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Deletes each delivery row of the given nf_saida_id. Returns true when at least one row
        /// was removed and false when none matched.
        /// </summary>
        public bool ExcluirRegistro(int nf_saida_id, SqlTransaction Tran = null)
        {
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"DELETE FROM nf_saida_entrega WHERE nf_saida_id=@Id;";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = nf_saida_id;
                    if (Tran != null) command.Transaction = Tran;
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NfSaidaEntregaDAO.ExcluirRegistro\n Erro :" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// The column order here must match the ordinals Map reads, 0 to 13. The INNER JOIN leaves
        /// out delivery rows that have no matching nf_saida row. NOLOCK lets reads see rows that
        /// are not yet committed. The trailing space lets callers append a WHERE clause.
        /// </summary>
        private string sSqlPadrao = @"SELECT a.nf_saida_entrega_id, a.nf_saida_id, a.cep, a.codcidade, a.endereco, a.numero, a.bairro, 
a.referencia, a.complemento, a.telefone, a.valor_entrega, a.nome_cliente,
NS.data_saida, NS.valor_nf

  FROM nf_saida_entrega a (NOLOCK) 
  INNER JOIN nf_saida NS (NOLOCK) ON (a.nf_saida_id = NS.nf_saida_id) ";

        /// <summary>
        /// Only Keys[0] is used, and it is bound as the nf_saida_id. If Keys is empty, indexing it
        /// throws before the query runs, and the catch reports and rethrows that exception. The
        /// method returns null when no row matches.
        /// </summary>
        public NF_Saida_Entrega LocalizarRegistro(params object[] Keys)
        {
            NF_Saida_Entrega model = null;
            try
            {
                using (var command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE a.nf_saida_id=@Id;";
                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first row is mapped, even when several rows share the
                        // nf_saida_id.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            model = Map(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NfSaidaEntregaDAO.LocalizarRegistro\n Erro :" + ex.Message);
                throw;
            }
            return model;
        }

        /// <summary>
        /// This is an iterator, so the query runs only when enumeration starts. The reader and
        /// command stay open until enumeration ends or the enumerator is disposed. cWHERE is
        /// appended after a space, for example "WHERE a.cep = '01000-000'", and null or blank text
        /// returns every joined row. There is no try/catch here, so SQL errors surface during
        /// enumeration.
        /// </summary>
        public IEnumerable<NF_Saida_Entrega> TodosRegistros(string cWHERE)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = string.IsNullOrWhiteSpace(cWHERE) ? sSqlPadrao : (sSqlPadrao + " " + cWHERE);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        yield return Map(reader);
                }
            }
        }

        /// <summary>
        /// Runs any SQL text passed in and loads the whole result into a new DataTable.
        /// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, but leaves
        /// an open connection open.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                using (var da = new SqlDataAdapter(command))
                {
                    var dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }

        /// <summary>
        /// Reads columns by ordinal. Columns 0 and 1 are read without a null check, and every other
        /// column becomes null when it holds DBNull.
        /// </summary>
        private static NF_Saida_Entrega Map(SqlDataReader reader)
        {
            var r = new NF_Saida_Entrega
            {
                nf_saida_entrega_id = reader.GetInt32(0),
                nf_saida_id = reader.GetInt32(1),
                cep = reader.IsDBNull(2) ? (string)null : reader.GetString(2),
                codcidade = reader.IsDBNull(3) ? (string)null : reader.GetString(3),
                endereco = reader.IsDBNull(4) ? (string)null : reader.GetString(4),
                numero = reader.IsDBNull(5) ? (string)null : reader.GetString(5),
                bairro = reader.IsDBNull(6) ? (string)null : reader.GetString(6),
                referencia = reader.IsDBNull(7) ? (string)null : reader.GetString(7),
                complemento = reader.IsDBNull(8) ? (string)null : reader.GetString(8),
                telefone = reader.IsDBNull(9) ? (string)null : reader.GetString(9),
                valor_entrega = reader.IsDBNull(10) ? (decimal?)null : reader.GetDecimal(10),
                nome_cliente = reader.IsDBNull(11) ? (string)null : reader.GetString(11),
                data_saida = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12),
                valor_nf = reader.IsDBNull(13) ? (decimal?)null : reader.GetDecimal(13)
            };
            return r;
        }
    }
}
