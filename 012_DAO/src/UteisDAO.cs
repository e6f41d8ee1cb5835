/*
 * Utility queries over a caller-supplied SqlConnection: listing the database's tables from schema
 * metadata, counting the rows of a named table, and turning arbitrary SQL into DataTables.
 * RetonarDataTableIgonorandoDadosCorrompidos builds its table row by row, so a row that fails to
 * load is dropped instead of aborting the whole read. ComboDataSource delegates to getDataTable.
 * Exceptions from each method propagate to the caller, and the connection is never opened or
 * closed here except by the adapter's own handling.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    public class UteisDAO
    {
        private SqlConnection _connection;
        private string sSqlPadrao = "";

        public UteisDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the connection's "Tables" schema collection, one row per table or view it can
        /// see; GetSchema requires the connection to be open already.
        /// </summary>
        public DataTable ListarTabelas()
        {
            DataTable tabelaRetorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    tabelaRetorno = _connection.GetSchema("Tables");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tabelaRetorno;
        }

        public Int32 TotalRegistros(string NomeTabela)
        {
            Int32 cTotalRecord = 0;
            // Any ] in the name is doubled before the name is wrapped in brackets, so a]b becomes
            // [a]]b] and is read as one identifier. Only a single name part fits this form: dbo.x
            // would be bracketed whole as [dbo.x].
            string cNomeTabelaComp = NomeTabela == null ? null : NomeTabela.Replace("]", "]]");
            string cSQL = "SELECT COUNT(*) FROM [" + cNomeTabelaComp + "]";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;

                    // COUNT(*) returns a SQL int, which is why the scalar is unboxed directly to
                    // Int32.
                    cTotalRecord = (Int32)command.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return cTotalRecord;
        }

        /// <summary>
        /// Fills a new DataTable with the first result set of the given SQL; Fill leaves the
        /// connection in the open or closed state it found.
        /// </summary>
        public DataTable getDataTable(string SqlConsulta)
        {
            DataTable tabelaRetorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlConsulta;
                    var adapter = new SqlDataAdapter(cmd);
                    tabelaRetorno = new DataTable();
                    adapter.Fill(tabelaRetorno);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tabelaRetorno;
        }

        /// <summary>
        /// Creates one column per reader field, using the reader's names and CLR types, then adds
        /// rows one at a time. A row that throws while its values are read or added is discarded
        /// and the loop continues, so the result can hold fewer rows than the query returned, with
        /// no sign of which rows were lost.
        /// </summary>
        public DataTable RetonarDataTableIgonorandoDadosCorrompidos(string SqlConsulta)
        {
            DataTable tabelaRetorno = null;
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = SqlConsulta;
                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        tabelaRetorno = new DataTable();
                        //recebe esase metodo das colunas existeste na tabela
                        for (int iColuna = 0; iColuna < dataReader.FieldCount; iColuna++)
                        {
                            tabelaRetorno.Columns.Add(dataReader.GetName(iColuna), dataReader.GetFieldType(iColuna));
                        }
                        while (dataReader.Read())
                        {
                            //tratamento para nao gerar o erro
                            // Conversion failed when converting the nvarchar value '1318582,29' to data type int.
                            try
                            {
                                DataRow dr = tabelaRetorno.NewRow();
                                for (int iconta = 0; iconta < dataReader.FieldCount; iconta++)
                                    if (!dataReader.IsDBNull(iconta))
                                        dr[iconta] = dataReader.GetValue(iconta);
                                tabelaRetorno.Rows.Add(dr);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tabelaRetorno;
        }

        /// <summary>
        /// Returns exactly what getDataTable returns for the same SQL, with the same behavior when
        /// the query fails.
        /// </summary>
        public DataTable ComboDataSource(string Sql)
        {
            DataTable dt = null;
            try
            {
                dt = getDataTable(Sql);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

    }
}
