/*
 * Stores and finds a product's barcodes in the produto_ean table, one row per barcode, with
 * produto_id linking it to the product. Instance methods work on a connection handed in by the
 * caller, and most accept an optional transaction to enlist in. Reads start from the fixed column
 * list in SqlPadrao, and positions 0 to 3 are read by index, so a query must keep that order. The
 * static LocalizaEan opens its own connection. It first tries the code zero-padded to 14 digits,
 * then falls back to the unpadded code prefixed with "#".
 */
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Every SQL statement here is built from fixed text plus typed parameters, except the two
    /// listing methods, which take SQL text from the caller.
    /// </summary>
    public class ProdutoEanDao
    {
        /// <summary>
        /// Supplied by the constructor and used by every instance method. This class never opens,
        /// closes or disposes it, so the caller owns its lifetime.
        /// </summary>
        private SqlConnection _connection;
        // --> SQL PADRAO PARA CONSULTAS
        // --> Static menos posso usar dentro do metodo
        private static string SqlPadrao = "SELECT produto_ean_id, "
                                + "        produto_id, "
                                + "        ean, "
                                + "        descricao "
                                + " FROM produto_ean (NOLOCK) ";
        public ProdutoEanDao(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one barcode row and returns the same model instance. When
        /// ConexaoSql.SetarConexao is "1", the id column is left for the database to fill, and the
        /// returned model's produto_ean_id is not updated with the value the database assigned.
        /// </summary>
        public ProdutoEan InserirRegistro(ProdutoEan model, SqlTransaction Tran = null )
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Under setting "1" the column list omits produto_ean_id. Under any other
                    // value, the model's id is written explicitly.
                    if (ConexaoSql.SetarConexao == "1")
                    {
                        command.CommandText = " INSERT INTO produto_ean " +
                                              "    (produto_id,      ean,     descricao) " +
                                              "  VALUES " +
                                              "    (@produto_id,   @ean,   @descricao) ";
                    }
                    else
                    {
                        command.CommandText = " INSERT INTO produto_ean " +
                                              "    (produto_ean_id,      produto_id,     ean,     descricao) " +
                                              "  VALUES " +
                                              "    (@produto_ean_id,   @produto_id,   @ean,   @descricao) ";
                    }

                   
                    // This test must match the one above. The @produto_ean_id parameter is added
                    // only when the SQL text references it, and a referenced parameter with no
                    // value makes execution fail.
                    if (ConexaoSql.SetarConexao != "1")
                    {
                        command.Parameters.Add(parameterName: "@produto_ean_id", System.Data.SqlDbType.Int).Value = model.produto_ean_id;
                    } 

                    command.Parameters.Add(parameterName: "@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add(parameterName: "@ean", System.Data.SqlDbType.NVarChar).Value = model.ean;
                    command.Parameters.Add(parameterName: "@descricao", System.Data.SqlDbType.NVarChar).Value = model.descricao;

                    if (Tran != null)
                    { command.Transaction = Tran;  }

                    command.ExecuteNonQuery();

                }
            }
            catch (Exception erro)
            {
                // Hands a message with the method label and the error text to
                // MsgErroException.GeraMsgException, then rethrows, so the caller still sees the
                // failure.
                MsgErroException.GeraMsgException("Metodo : ProdutoEanDao.InsereRegistro\n Erro :"+erro.Message);
                throw erro;              
            }

            return model;
        }
       
        /// <summary>
        /// Deletes every row in produto_ean on this connection, with no transaction and no filter.
        /// It returns true only when at least one row was removed, so an already empty table gives
        /// false.
        /// </summary>
        public Boolean LimparLocalDB()
        {
            Boolean ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM produto_ean ";

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return ret;
        }

        // editar
        public void AtualizarRegistro(ProdutoEan model, SqlTransaction Tran = null)
        {
            // Updates by matching on ean, not on the id. Every row whose ean equals model.ean gets
            // the model's produto_id and descricao, and ean is set to its own value, so it stays
            // unchanged. The @produto_ean_id parameter is bound, but the SQL never uses it. If no
            // row has that ean, nothing changes and no error is raised.
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "UPDATE produto_ean " +
                                            " SET produto_id = @produto_id, " +
                                            " ean = @ean  ," +
                                            "               descricao = @descricao" +
                                            "               WHERE ean = @ean ";

                    command.Parameters.Add(parameterName: "@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    command.Parameters.Add(parameterName: "@ean", System.Data.SqlDbType.NVarChar).Value = model.ean;
                    command.Parameters.Add(parameterName: "@descricao", System.Data.SqlDbType.NVarChar).Value = model.descricao;
                    command.Parameters.Add(parameterName: "@produto_ean_id", System.Data.SqlDbType.Int).Value = model.produto_ean_id;

                    if (Tran != null)
                    { command.Transaction = Tran;  }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }
        /// <summary>
        /// Replaces a barcode value in place. Every row whose ean equals EanAtual gets EanNovo, and
        /// their ids and product links are kept. Tran must be passed, but null is accepted and the
        /// command then runs without a transaction.
        /// </summary>
        public void AtualizarNovoEan(string EanAtual,string EanNovo, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "UPDATE produto_ean " +
                                            " SET  ean = @ean_novo" +
                                            "  WHERE ean = @ean ";

                    command.Parameters.Add(parameterName: "@ean_novo", System.Data.SqlDbType.NVarChar).Value = EanNovo;
                    command.Parameters.Add(parameterName: "@ean", System.Data.SqlDbType.NVarChar).Value = EanAtual;

                    if (Tran != null)
                    { command.Transaction = Tran; }

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        // funcao para retonar total de registros em produto_ean
        public int retornaTotalRegistros()
        {
            // Counts all produto_ean rows. Because of NOLOCK, rows from uncommitted transactions
            // may be counted.
            string sql = " SELECT count(*) AS tREG FROM produto_ean (NOLOCK)";
            int slReg = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sql;

                    using (var reader = command.ExecuteReader())
                    {
                        // COUNT(*) always returns one row. This guard and the NULL check only
                        // protect the read.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            slReg = reader.IsDBNull(i: 0) ? 0 :reader.GetInt32(i: 0);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return slReg;
        }

        /// <summary>
        /// Deletes one row by model.produto_ean_id alone, ignoring the model's other fields. It
        /// returns true if a row was deleted, and false for an id that does not exist.
        /// </summary>
        public Boolean ExcluirRegistro(ProdutoEan model)
        {
            Boolean ret = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "DELETE FROM produto_ean WHERE produto_ean_id=@Id";
                    command.Parameters.Add(parameterName: "@Id", System.Data.SqlDbType.Int).Value = model.produto_ean_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return ret;
        }
        /// <summary>
        /// Looks up one row by id and returns null when none matches. The id arrives as a string
        /// but is bound as Int, so "12" works while non-numeric text fails when the command
        /// executes. The typed GetString calls throw if ean or descricao is NULL in the database.
        /// </summary>
        public ProdutoEan LocalizarRegistroID(string id, SqlTransaction Tran)
        {
            ProdutoEan ret = null;
         
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    // Enlisting is needed when the connection has an open transaction. For
                    // example, this lets a row inserted earlier in that transaction be found
                    // before commit.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.CommandText = SqlPadrao + "  WHERE produto_ean_id=@Id";
                    command.Parameters.Add(parameterName: "@Id", System.Data.SqlDbType.Int).Value = id;

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ret = new ProdutoEan();
                            reader.Read();
                            ret.produto_ean_id = reader.GetInt32(i: 0);
                            ret.produto_id = reader.GetInt32(i: 1);
                            ret.ean = reader.GetString(i: 2);
                            ret.descricao = reader.GetString(i: 3);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return ret;
        }
        /// <summary>
        /// Exact-text lookup on ean with no padding or "#" fallback. A stored "07891234567895" is
        /// therefore not found with "7891234567895". Only the first matching row is read, and the
        /// method returns null when none exists.
        /// </summary>
        public ProdutoEan LocalizarRegistro(string EAN, SqlTransaction Tran = null) //sql
        {
            ProdutoEan ret = null;

            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;

                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }
                    command.CommandText = SqlPadrao + "  WHERE EAN=@Id";
                    command.Parameters.Add(parameterName: "@Id", System.Data.SqlDbType.NVarChar).Value = EAN;

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ret = new ProdutoEan();
                            reader.Read();
                            ret.produto_ean_id = reader.GetInt32(i: 0);
                            ret.produto_id = reader.GetInt32(i: 1);
                            ret.ean = reader.GetString(i: 2);
                            ret.descricao = reader.GetString(i: 3);
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return ret;
        }
        /// <summary>
        /// Returns as a DataTable the barcode rows of one product, in the SqlPadrao column layout.
        /// The filter below decides which rows are left out.
        /// </summary>
        public DataTable getDataTable(int IdProduto) //sql
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // Drops rows whose ean starts with "#", the prefix that LocalizaEan's fallback
                // looks for. An empty ean has an empty first character, so it is kept. A NULL ean
                // makes NOT IN unknown, so that row is dropped too.
                command.CommandText = SqlPadrao + " WHERE produto_id=@Id AND SUBSTRING(ean , 1 ,1 ) NOT IN('#')";
                command.Parameters.Add(parameterName: "@Id", System.Data.SqlDbType.Int).Value = IdProduto;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    // Fill runs the command and loads every row into the new table in one call.
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception erro)
                {
                    throw erro;
                }
            }
        }
        /// <summary>
        /// The text in cWHERE is appended straight after SqlPadrao, which ends in a space, so it
        /// must carry its own WHERE keyword. "" returns every row. Null also returns every row,
        /// because null is not equal to "" and appending null adds nothing.
        /// </summary>
        public IEnumerable<ProdutoEan> TodosRegistros(string cWHERE) // sql
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;

                if (cWHERE == ""){
                    command.CommandText = SqlPadrao;
                }else{
                    command.CommandText = SqlPadrao + cWHERE;
                }
              
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoEan
                        {
                            produto_ean_id = reader.GetInt32(i: 0)
                           ,produto_id = reader.GetInt32(i: 1)
                           ,ean = reader.GetString(i: 2)
                           ,descricao = reader.GetString(i: 3)
                        };
                    }
                }
            }
        }
        /// <summary>
        /// Runs the caller's complete SQL. The result must have the same four non-null columns in
        /// SqlPadrao order: int id, int product id, ean and description.
        /// </summary>
        public IEnumerable<ProdutoEan> TodosRegistros_LocalDB(string sql) // sql
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = sql;

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new ProdutoEan
                        {
                            produto_ean_id = reader.GetInt32(i: 0)
                           ,produto_id = reader.GetInt32(i: 1)
                           ,ean = reader.GetString(i: 2)
                           ,descricao = reader.GetString(i: 3)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a barcode to its produto_id on a fresh connection and returns 0 when neither
        /// lookup matches. Ean must be all digits that fit in a long. Text such as "ABC" makes
        /// long.Parse throw before any query runs, and the exception is rethrown.
        /// </summary>
        public static int LocalizaEan(string Ean)
        {
            int ProdutoId = 0;
            string cEanBusca = "";

            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        // The fallback query runs while the first reader is still open on the same
                        // connection. That path therefore relies on the connection allowing
                        // multiple active result sets.
                        using(SqlCommand command2 = connection.CreateCommand())
                        { 
                            command.CommandType = System.Data.CommandType.Text;
                            command.CommandText = SqlPadrao + "  WHERE ean = @Id";


                                // Pads to 14 digits: "7891234567895" becomes "07891234567895". A
                                // code with more than 14 digits is used unchanged.
                                cEanBusca = getCodigo(long.Parse(Ean), 14);
                                command.Parameters.Add(parameterName: "@Id", System.Data.SqlDbType.NVarChar).Value = cEanBusca;

                                using (var reader = command.ExecuteReader())
                                {
                                    if (reader.HasRows)
                                    {
                                        reader.Read();
                                        ProdutoId = reader.GetInt32(i: 1);

                                    }
                                    else
                                    {
                                        command2.CommandType = System.Data.CommandType.Text;
                                        command2.CommandText = SqlPadrao + "  WHERE ean = @Id";

                                        // The fallback uses the caller's original text, not the
                                        // padded form. "7891234567895" is searched as
                                        // "#7891234567895".
                                        cEanBusca = "#" + Ean;
                                        command2.Parameters.Add(parameterName: "@Id", System.Data.SqlDbType.NVarChar).Value = cEanBusca;

                                        using (var reader2 = command2.ExecuteReader())
                                        {
                                            if (reader2.HasRows)
                                            {
                                                reader2.Read();
                                                ProdutoId = reader2.GetInt32(i: 1);
                                            }
                                        }

                                    }
                                }
                          
                        }
                    } // end using
                }
            }
            catch (Exception erro)
            {
                ProdutoId = 0;
                throw erro;
            }
            return ProdutoId;
        }
        /// <summary>
        /// Formats a number with the "D" specifier, which zero-pads to at least iQtde digits and
        /// never truncates. For example, (42, 5) gives "00042" and (-42, 5) gives "-00042".
        /// </summary>
        public static string getCodigo(long iCodigo, int iQtde)
        {
            string cForm = "D" + iQtde.ToString();
            return iCodigo.ToString(cForm);
        }
    }
}
