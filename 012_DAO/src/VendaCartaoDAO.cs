/*
 * Reads and writes rows of the venda_cartao table and maps them to and from VendaCartao objects.
 * Every method creates its commands from one SqlConnection that the caller supplies. This class
 * never opens, closes or disposes that connection, so it must already be open, including while any
 * returned enumerable is being iterated. Methods that take a SqlTransaction enlist their command
 * only when it is non-null; the other methods never set a transaction on their command. The list
 * methods are iterators that run their query on first enumeration, while the single-row lookups
 * map only the first row read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using System.Windows.Forms;

namespace DAO
{
    public class VendaCartaoDAO 
    {
        private SqlConnection _connection;

        string sSqlPadrao = "SELECT venda_cartao_id, bandeira_cartao_id, nsu, nf_saida_id, data_vencimento,   data_baixa, valor_parcela, valor_venda , valor_recebido , forma_pagamento_id , bandeira_tef , empresa_id     FROM venda_cartao  (NOLOCK)";

        /// <summary>
        /// Stores the connection as given; a null connection only shows up as a
        /// NullReferenceException when a method calls CreateCommand.
        /// </summary>
        public VendaCartaoDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Inserts one row and writes the generated key back into model.IdVendaCartao, returning
        /// the same instance it received. data_baixa and valor_recebido are not in the column list,
        /// so the new row gets whatever the table supplies for omitted columns.
        /// </summary>
        public VendaCartao InserirRegistro(VendaCartao model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // SET @id = SCOPE_IDENTITY() runs in the same batch as the INSERT, so it picks
                    // up the identity created by this statement rather than one produced in
                    // another scope such as a trigger.
                    command.CommandText = @"INSERT INTO venda_cartao(bandeira_cartao_id, nsu , nf_saida_id , data_vencimento,  valor_parcela , valor_venda , forma_pagamento_id , bandeira_tef, empresa_id)"+
                                                        @"  VALUES(  @bandeira_cartao_id, @nsu , @nf_saida_id , @data_vencimento,  @valor_parcela , @valor_venda , @forma_pagamento_id, @bandeira_tef , @empresa_id) SET @id = SCOPE_IDENTITY()";

                     // Parameters are matched by name, so the order they are added in need not
                     // follow the column list.
                     command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = model.IdFormaPagamento;
                    command.Parameters.Add("@bandeira_cartao_id", SqlDbType.Int).Value = model.IdBandeiraCartao;
                    command.Parameters.Add("@nsu", SqlDbType.NVarChar).Value = model.Nsu;
                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.IdNfSaida;
                    command.Parameters.Add("@data_vencimento", SqlDbType.DateTime).Value = model.DataVencimento;
                    command.Parameters.Add("@valor_parcela", SqlDbType.Decimal).Value = model.ValorParcela;
                    command.Parameters.Add("@valor_venda", SqlDbType.Decimal).Value = model.ValorVenda;
                    command.Parameters.Add("@bandeira_tef", SqlDbType.NVarChar).Value = model.BandeiraTef;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;

                    // AddWithValue with 0 gives the parameter an Int type. Marking it Output makes
                    // ExecuteNonQuery fill in its Value.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;

                    // A supplied transaction is only attached here; committing or rolling it back
                    // stays with the caller.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.ExecuteNonQuery();

                    // The output value is read only after execution. If it came back as DBNull,
                    // Convert.ToInt32 throws and the key is not set.
                    model.IdVendaCartao = Convert.ToInt32(command.Parameters["@id"].Value);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Deletes all rows that share the given nf_saida_id in a single statement. Returns true
        /// when at least one row was removed, and false when nothing matched, for example an
        /// invoice id with no card rows.
        /// </summary>
        public bool EstornaLancamento(int IdNfSaida, SqlTransaction Tran)
        {
            bool flag = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"DELETE FROM venda_cartao  WHERE nf_saida_id=@nf_saida_id";

                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;

        }

        /// <summary>
        /// Deletes a single row by its primary key venda_cartao_id, unlike EstornaLancamento, which
        /// removes by invoice. No transaction is ever set on this command.
        /// </summary>
        public bool ExcluirRegistro(VendaCartao model)
        {
            bool flag = false;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"DELETE FROM venda_cartao  WHERE venda_cartao_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = model.IdVendaCartao;

                    // Zero affected rows, meaning the key did not exist, yields false rather than
                    // an exception.
                    if (command.ExecuteNonQuery() > 0)
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// _id is compared with nf_saida_id, not venda_cartao_id. Every row of that invoice is
        /// therefore flagged sincronizado = 'S', which makes those rows candidates for deletion by
        /// limpa_localDb.
        /// </summary>
        public void AtualizaSincronizacao(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE venda_cartao "+
                                            @"  SET sincronizado = 'S' " +
                                            @"  WHERE nf_saida_id = @id";

                    command.Parameters.Add("@id", SqlDbType.Int).Value = _id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes data_baixa on the one row whose venda_cartao_id equals _id. EstornaDados reverses
        /// this by setting the column back to NULL.
        /// </summary>
        public void AtualizaDataBaixa(int _id, DateTime dataBaixa, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE venda_cartao " +
                                            @"  SET data_baixa = @data_baixa " +
                                            @"  WHERE venda_cartao_id = @venda_cartao_id";

                    command.Parameters.Add("@venda_cartao_id", SqlDbType.Int).Value = _id;
                    command.Parameters.Add("@data_baixa", SqlDbType.DateTime).Value = dataBaixa;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears data_baixa back to NULL on one row chosen by venda_cartao_id, undoing
        /// AtualizaDataBaixa. The row itself is kept.
        /// </summary>
        public void EstornaDados(int _id, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {

                    command.CommandType = CommandType.Text;

                    command.CommandText = " UPDATE venda_cartao " +
                                            @"  SET data_baixa = null " +
                                            @"  WHERE venda_cartao_id = @venda_cartao_id";

                    command.Parameters.Add("@venda_cartao_id", SqlDbType.Int).Value = _id;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.ExecuteNonQuery();


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes every row that AtualizaSincronizacao has flagged as synchronized. Unlike the
        /// other methods, it turns any exception into a false return, so callers learn only whether
        /// it succeeded, not why it failed.
        /// </summary>
        public bool limpa_localDb()
        {
            string sqlDelete = @"DELETE FROM venda_cartao  "+
                                 " WHERE " +
                                 "   SINCRONIZADO='S'";

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sqlDelete;


                    // The affected-row count is not checked, so deleting zero rows still returns
                    // true.
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception)
            {

                return false;
            }

            return true;

        }
        
        /// <summary>
        /// Looks up by nf_saida_id, not venda_cartao_id, and uses only Keys[0]; an empty Keys array
        /// makes the indexer throw. Returns null when no row matches. When an invoice has several
        /// rows, only the first row the reader returns is mapped.
        /// </summary>
        public VendaCartao LocalizarRegistro(params object[] Keys)
        {
            VendaCartao mObj = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows is checked first so that the Read() below is known to land on a
                        // row.
                        if (reader.HasRows)
                        {
                            mObj = new VendaCartao();
                            reader.Read();

                            mObj.IdVendaCartao = reader.GetInt32(0);
                            mObj.IdBandeiraCartao = reader.GetInt32(1);
                            // Only the two date columns are NULL-checked. GetString, GetInt32 and
                            // GetDecimal throw on NULL, so a NULL in nsu, bandeira_tef or any
                            // numeric column makes the lookup fail.
                            mObj.Nsu = reader.GetString(2);
                            mObj.IdNfSaida = reader.GetInt32(3);
                            // A NULL due date becomes a null DateTime? instead of throwing or
                            // defaulting to DateTime.MinValue.
                            mObj.DataVencimento = !reader.IsDBNull(4) ? (DateTime?)reader.GetDateTime(4) : null;
                            mObj.DataBaixa = !reader.IsDBNull(5) ? (DateTime?)reader.GetDateTime(5) : null;
                            mObj.ValorParcela = reader.GetDecimal(6);
                            mObj.ValorVenda = reader.GetDecimal(7);
                            mObj.ValorRecebido = reader.GetDecimal(8);
                            mObj.IdFormaPagamento = reader.GetInt32(9);
                            mObj.BandeiraTef = reader.GetString(10);
                            mObj.empresa_id = reader.GetInt32(11);
                            


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return mObj;
        }

        /// <summary>
        /// Returns the card brand, NSU, brand CNPJ and bandeira_nfe_id used for one invoice and
        /// payment method. GROUP BY collapses rows that share these values, so three rows with the
        /// same brand and NSU give one group. If two different groups exist, only the first one
        /// read is returned. Returns null when nothing matches.
        /// </summary>
        public VendaCartao DadosCartao(int IdNfSaida,int IdFormaPagamento)
        {

            // ISNULL turns a missing CNPJ into '' so that GetString(2) does not throw. The other
            // three columns have no such guard.
            string sSql = @"    SELECT  b.bandeira_cartao_id , V.nsu ,ISNULL(B.Cnpj,'') as Cnpj , b.bandeira_nfe_id "+
                            @"from venda_cartao v (nolock)    "+
                            @"INNER JOIN bandeira_cartao B ON (B.bandeira_cartao_id = V.bandeira_cartao_id)    "+
                            @"WHERE v.nf_saida_id = @nf_saida_id and v.forma_pagamento_id = @forma_pagamento_id    "+
                            @"GROUP BY B.bandeira_cartao_id , v.nsu , B.Cnpj , b.bandeira_nfe_id";                          


            VendaCartao mObj = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSql;

                    command.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;
                    command.Parameters.Add("@forma_pagamento_id", SqlDbType.Int).Value = IdFormaPagamento;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            mObj = new VendaCartao();
                            reader.Read();

                            mObj.IdBandeiraCartao = reader.GetInt32(0);
                            mObj.Nsu = reader.GetString(1);
                            mObj.Cnpj = reader.GetString(2);
                            mObj.bandeira_nfe_id = reader.GetInt32(3);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return mObj;
        }

        /// <summary>
        /// Runs the given SQL text as is and returns every row in a new DataTable.
        /// SqlDataAdapter.Fill opens and closes the connection itself only if it finds it closed.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {

                    SqlDataAdapter SDA = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    SDA.Fill(dt);
                    return dt;

                }
                catch (Exception ex)
                {

                    throw ex;
                }

            }
        }

        /// <summary>
        /// The query runs only when enumeration starts. The reader stays open on the shared
        /// connection until enumeration finishes or the enumerator is disposed.
        /// </summary>
        public IEnumerable<VendaCartao> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // Only an exact empty string uses the base query alone. A null also falls through
                // to the else branch, but concatenating null adds nothing. Any other text is
                // appended as is, so it must bring its own WHERE keyword, e.g. " WHERE empresa_id
                // = 1".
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

                        // Each row becomes a new object, using the same ordinal mapping as
                        // LocalizarRegistro. As there, only the two dates may be NULL.
                        VendaCartao mObj = new VendaCartao
                        {
                            IdVendaCartao = reader.GetInt32(0),
                            IdBandeiraCartao = reader.GetInt32(1),
                            Nsu = reader.GetString(2),
                      
                            IdNfSaida = reader.GetInt32(3),
                            DataVencimento = !reader.IsDBNull(4) ? (DateTime?)reader.GetDateTime(4): null,
                            DataBaixa = !reader.IsDBNull(5) ?(DateTime?)reader.GetDateTime(5): null,
                            ValorParcela = reader.GetDecimal(6),
                            ValorVenda = reader.GetDecimal(7),
                            ValorRecebido = reader.GetDecimal(8),
                            IdFormaPagamento = reader.GetInt32(9),
                            BandeiraTef = reader.GetString(10),
                            empresa_id = reader.GetInt32(11)




        };

                        yield return mObj;
                    }
                }
            }
        }

       /// <summary>
       /// Yields one object per distinct non-empty bandeira_tef, with only BandeiraTef filled in.
       /// GROUP BY removes duplicates. NULL values are left out too, because NULL &lt;&gt; '' does
       /// not evaluate to true.
       /// </summary>
       public IEnumerable<VendaCartao> AcertaVendaCartao()
        {
            string sqlQueryPadrao = " SELECT bandeira_tef " +
                                     " FROM venda_cartao " +
                                     " WHERE bandeira_tef <> '' " +
                                     " GROUP BY bandeira_tef";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = sqlQueryPadrao;
               
                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        VendaCartao mObj = new VendaCartao
                        {

                            BandeiraTef = reader.GetString(0)
                            

                        };

                        yield return mObj;
                    }
                }
            }

        }

        /// <summary>
        /// Pairs each card-sale row with the empresa_id of its invoice, for invoices whose
        /// data_emissao falls between DataInicial and DataFinal. BETWEEN includes both ends. Only
        /// IdVendaCartao and empresa_id are set on each result.
        /// </summary>
        public IEnumerable<VendaCartao> AcertaVendaCartaoEmpresa(string DataInicial ,  string DataFinal)
        {
            string sqlQueryPadrao = " SELECT  V.venda_cartao_id , S.empresa_id " +
                                    " FROM venda_cartao V(NOLOCK) " +
                                    " INNER JOIN nf_saida S (NOLOCK)ON(S.nf_saida_id = V.nf_saida_id) " +
                                    " WHERE S.data_emissao BETWEEN @DataInicial AND @DataFinal";

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = sqlQueryPadrao;

                // The dates are passed as VarChar text, so SQL Server must be able to convert them
                // for the comparison with data_emissao. A null argument is sent as '' rather than
                // as NULL.
                command.Parameters.Add("@DataInicial", SqlDbType.VarChar).Value = DataInicial ?? "";
                command.Parameters.Add("@DataFinal", SqlDbType.VarChar).Value = DataFinal ?? "";

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        VendaCartao mObj = new VendaCartao
                        {
                            IdVendaCartao = reader.GetInt32(0),
                            empresa_id = reader.GetInt32(1)


                        };

                        yield return mObj;
                    }
                }
            }

        }

        /// <summary>
        /// Runs caller-built SQL whose first seven columns must be, in order: sale date, due date,
        /// invoice number, series, NSU, sale value and brand name. Each NULL falls back to a null
        /// date, 0 or ''. Column types must still match the Get calls, e.g. an int invoice number,
        /// or the read throws.
        /// </summary>
        public IEnumerable<VendaCartao> VendaCartaoAnalitico(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        VendaCartao mObj = new VendaCartao
                        {

                            DataVenda = !reader.IsDBNull(0) ? (DateTime?)reader.GetDateTime(0) : null,
                            DataVencimento = !reader.IsDBNull(1) ? (DateTime?)reader.GetDateTime(1) : null,
                            NumeroNota = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0,
                            Serie = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            Nsu = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            ValorVenda = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            nome_bandeira = !reader.IsDBNull(6) ? reader.GetString(6) : ""
                        };

                        yield return mObj;
                    }
                }
            }
        }

        /// <summary>
        /// Expects caller SQL whose first column is the brand name and whose second is a decimal
        /// value. A NULL name becomes '' and a NULL value becomes 0.
        /// </summary>
        public IEnumerable<VendaCartao> VendaCartaoSinteticoBandeira(string Sql)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {

                        VendaCartao mObj = new VendaCartao
                        {
                            
                            nome_bandeira = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            ValorVenda = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0

                        };

                        yield return mObj;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as VendaCartaoSinteticoBandeira, except column 0 fills nome_forma_pagamento
        /// instead of the brand name. NULLs again become '' and 0.
        /// </summary>
        public IEnumerable<VendaCartao> VendaCartaoSinteticoFormaPagamento(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                command.CommandText = Sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        VendaCartao mObj = new VendaCartao
                        {
                            nome_forma_pagamento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            ValorVenda = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                        };
                        yield return mObj;
                    }
                }
            }
        }

    }
}
