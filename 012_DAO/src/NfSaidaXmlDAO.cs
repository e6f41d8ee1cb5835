/*
 * Reads and writes rows of nf_saida_xml, which keep the envio, retorno and cancelamento XML texts
 * of an nf_saida record keyed by nf_saida_id. Every method creates its own SqlCommand on the one
 * SqlConnection given to the constructor, binds parameters and runs it. No method opens or closes
 * that connection, so the caller must open it first and keep it open. Only InserirRegistro and
 * ArquivarXml can enlist their command in a caller's SqlTransaction. The read methods map columns
 * by position, so each select list and its GetXxx indexes must keep the same order.
 */
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace DAO
{
    /// <summary>
    /// The only state is the caller's connection and the base select text, so one instance can
    /// serve repeated calls on the same connection.
    /// </summary>
    public class NfSaidaXmlDAO
    {
        private SqlConnection _connection;
        private string sSqlPadrao = "SELECT nf_saida_id " +
                           "    ,xml_retorno " +
                               "    ,xml_envio " +
                               "    ,xml_cancelamento " +
                               "    FROM nf_saida_xml (NOLOCK)";
        public NfSaidaXmlDAO(SqlConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Inserts one row with all seven columns taken from model and returns the same model
        /// instance. The key is not generated here: nf_saida_id must already be set on the model.
        /// With a null tran the command runs with no transaction set.
        /// </summary>
        public NfSaidaXml InserirRegistro(NfSaidaXml model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = " INSERT INTO nf_saida_xml " +
                        " (empresa_id " +
                        " ,nf_saida_id " +
                        " ,data_emissao " +
                        " ,chavenfe " +
                        " ,xml_retorno " +
                        " ,xml_envio " +
                        " ,xml_cancelamento)" +
                        " VALUES " +
                        " (@empresa_id " +
                        " ,@nf_saida_id " +
                        " ,@data_emissao " +
                        " ,@chavenfe " +
                        " ,@xml_retorno " +
                        " ,@xml_envio " +
                        " ,@xml_cancelamento )";

                    // Parameters bind by name, so the order they are added in need not match the
                    // column list above.
                    sql.Parameters.Add("@xml_retorno", SqlDbType.NVarChar).Value = model.xml_retorno;
                    sql.Parameters.Add("@xml_cancelamento", SqlDbType.NVarChar).Value = model.xml_cancelamento;
                    sql.Parameters.Add("@xml_envio", SqlDbType.NVarChar).Value = model.xml_envio;
                    sql.Parameters.Add("@empresa_id", SqlDbType.NVarChar).Value = model.empresa_id;

                    // A data_emissao with no value must be sent as DBNull.Value rather than null,
                    // because SqlClient treats a null Value as a parameter that was never supplied
                    // and the INSERT would fail.
                    if (model.data_emissao.HasValue)
                    {
                        sql.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        sql.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }

                    sql.Parameters.Add("@chavenfe", SqlDbType.NVarChar).Value = model.chavenfe;
                    sql.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;
                    // Enlisting in tran makes the insert commit or roll back together with the
                    // caller's other work in that transaction.
                    if (tran != null)
                    {
                        sql.Transaction = tran;
                    }

                    sql.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Overwrites only xml_retorno on the rows with model.nf_saida_id. The affected-row count
        /// is not checked, so an id with no row changes nothing and raises no error.
        /// </summary>
        public void AtualizarXmlRetorno(NfSaidaXml model)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = " UPDATE nf_saida_xml  " +
                                    "    SET xml_retorno = @xml_retorno" +
                                    "  WHERE nf_saida_id = @nf_saida_id";


                    sql.Parameters.Add("@xml_retorno", SqlDbType.NVarChar).Value = model.xml_retorno;
                    sql.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;


                    sql.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                // Passes the method name and error text to MsgErroException.GeraMsgException, then
                // rethrows so the caller still receives the failure.
                MsgErroException.GeraMsgException("Metodo : NfSaidaXmlDAO.AtualizarXmlRetorno" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Same pattern as AtualizarXmlRetorno but for xml_cancelamento only. Other columns are
        /// left as they are, and an unmatched id raises no error.
        /// </summary>
        public void AtualizarXmlCancelamento(NfSaidaXml model)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = " UPDATE nf_saida_xml  " +
                                    "    SET xml_cancelamento = @xml_cancelamento" +
                                    "  WHERE nf_saida_id = @nf_saida_id";


                    sql.Parameters.Add("@xml_cancelamento", SqlDbType.NVarChar).Value = model.xml_cancelamento;
                    sql.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = model.nf_saida_id;


                    sql.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : NfSaidaXmlDAO.AtualizarXmlCancelamento" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Deletes by model.nf_saida_id. It returns true when at least one row was removed and
        /// false when none matched. Errors are rethrown without being reported first.
        /// </summary>
        public bool ExcluirRegistro(NfSaidaXml model)
        {

            bool retorno = false;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"DELETE FROM nf_saida_xml " +
                        " WHERE nf_saida_id=@Id";

                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_saida_id;


                    if (cmd.ExecuteNonQuery() > 0)
                        retorno = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        public void ArquivarXml(int IdNotaFiscal, SqlTransaction Tran, string xml_retorno, string xml_cancelamento, string arquivar_xml)
        {
            try
            {
                using (SqlCommand sql = _connection.CreateCommand())
                {
                    sql.CommandType = CommandType.Text;
                    sql.CommandText = " UPDATE nf_saida_xml  " +
                                    "  SET  " +
                        "  xml_retorno = @xml_retorno," +
                        "  xml_cancelamento = @xml_cancelamento," +
                        "  xml_envio = 'x' ," +
                        "  xml_arquivado = @arquivar_xml " +
                                    "  WHERE nf_saida_id = @nf_saida_id";


                    sql.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNotaFiscal;
                    sql.Parameters.Add("@xml_retorno", SqlDbType.NVarChar).Value = xml_retorno;
                    sql.Parameters.Add("@xml_cancelamento", SqlDbType.NVarChar).Value = xml_cancelamento;
                    sql.Parameters.Add("@arquivar_xml", SqlDbType.NVarChar).Value = arquivar_xml;

                    if (Tran != null)
                    {
                        sql.Transaction = Tran;
                     }

                    sql.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }


        /// <summary>
        /// Only Keys[0] is read, as the nf_saida_id, so an empty Keys array throws
        /// IndexOutOfRangeException before any query runs. The method returns null when no row
        /// matches. Only the id and the three XML columns are selected, so data_emissao, chavenfe
        /// and empresa_id are left unset on the result.
        /// </summary>
        public NfSaidaXml LocalizarRegistro(params object[] Keys)
        {
            NfSaidaXml obj = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_saida_id=@Id";
                    cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];
                    using (var reader = cmd.ExecuteReader())
                    {
                        // HasRows followed by a single Read takes only the first row. Any further
                        // rows for the same id are ignored.
                        if (reader.HasRows)
                        {
                            obj = new NfSaidaXml();
                            reader.Read();
                            obj.nf_saida_id = reader.GetInt32(0);
                            // GetString throws on a NULL column, so all three XML columns must
                            // hold a value for the lookup to succeed.
                            obj.xml_retorno = reader.GetString(1);
                            obj.xml_envio = reader.GetString(2);
                            obj.xml_cancelamento = reader.GetString(3);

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
        /// cWHERE is appended verbatim after the base SELECT. Because that text has no trailing
        /// space, cWHERE must begin with one, as in " WHERE nf_saida_id &gt; 10". A null cWHERE
        /// also gives the bare select, since concatenating null adds nothing. As an iterator, the
        /// method runs nothing until enumeration starts, so the connection must still be open then.
        /// The reader and command are disposed when enumeration ends or the enumerator is disposed.
        /// </summary>
        public IEnumerable<NfSaidaXml> TodosRegistros(string cWHERE)
        {

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                if (cWHERE == "")
                    command.CommandText = sSqlPadrao;
                else
                    command.CommandText = sSqlPadrao + cWHERE;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        NfSaidaXml item = new NfSaidaXml()
                        {

                            nf_saida_id = reader.GetInt32(0),
                            xml_retorno = reader.GetString(1),
                            xml_envio = reader.GetString(2),
                            xml_cancelamento = reader.GetString(3)
                        };
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Lists up to 1000 rows for company idEmpresa whose data_emissao is before DataFinal and
        /// whose status_sefaz is 100 or 101, joined to their XML row. It keeps archived rows ('S')
        /// when Arquivado is true and the others ('N') otherwise. There is no ORDER BY, so which
        /// 1000 rows come back is left to SQL Server.
        /// </summary>
        public IEnumerable<NfSaidaXml> TodosRegistros_ArquivarXML_top(Int32 idEmpresa, string DataFinal,Boolean Arquivado)
        {
            string sCampos = "SELECT  top 1000 ns.nf_saida_id, ns.data_emissao, ns.chavenfe  " +
"  , NFX.xml_retorno, NFX.xml_envio ,  NFX.xml_cancelamento, ns.empresa_id " +
"     FROM nf_saida NS (NOLOCK) " +
"        INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id)" +
"   WHERE NS.empresa_id = @IdEmpresa AND" +
"  NS.data_emissao < @data_final and NS.status_sefaz in(100,101) ";

            if (Arquivado)
            {
                sCampos = sCampos + " and NFX.xml_arquivado = 'S' ";
            }
            else
            {
                sCampos = sCampos + " and NFX.xml_arquivado = 'N' ";

            }


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = idEmpresa;
                // Convert.ToDateTime parses DataFinal under the current culture, and the Date type
                // drops the time. The cut-off is therefore midnight at the start of that day, and
                // the strict < excludes every note issued on that day. An unparsable string throws
                // FormatException on the first MoveNext, not at the call.
                command.Parameters.Add("@data_final", SqlDbType.Date).Value = Convert.ToDateTime(DataFinal);

                command.CommandText = sCampos;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        // All seven columns are read without null checks, so a NULL in any of them
                        // makes its Get call throw partway through enumeration.
                        NfSaidaXml item = new NfSaidaXml()
                        {

                            nf_saida_id = reader.GetInt32(0),
                            data_emissao = reader.GetDateTime(1) ,
                            chavenfe = reader.GetString(2) ,

                            xml_retorno = reader.GetString(3),
                            xml_envio = reader.GetString(4),
                            xml_cancelamento = reader.GetString(5),

                            empresa_id = reader.GetInt32(6) 
                        };
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Same join, status and archived-flag filters as the _top variant, but without a row limit
        /// and over an inclusive BETWEEN range on data_emissao.
        /// </summary>
        public IEnumerable<NfSaidaXml> TodosRegistros_ArquivarXML(Int32 idEmpresa, string DataInicial, string DataFinal, Boolean Arquivado)
        {
            string sCampos = "SELECT  ns.nf_saida_id, ns.data_emissao, ns.chavenfe  " +
"  , NFX.xml_retorno, NFX.xml_envio ,  NFX.xml_cancelamento, ns.empresa_id " +
"     FROM nf_saida NS (NOLOCK) " +
"        INNER JOIN nf_saida_xml NFX (NOLOCK) ON (NFX.nf_saida_id = NS.nf_saida_id)" +
"   WHERE NS.empresa_id = @IdEmpresa AND" +
"  NS.data_emissao BETWEEN @data_inicial AND @data_final and NS.status_sefaz in(100,101) ";

            if (Arquivado)
            {
                sCampos = sCampos + " and NFX.xml_arquivado = 'S' ";
            }
            else
            {
                sCampos = sCampos + " and NFX.xml_arquivado = 'N' ";

            }


            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = idEmpresa;
                // Both bounds go out as Date, so BETWEEN compares against midnight on each day.
                // The whole DataInicial day is included, but on the DataFinal day only a note
                // stamped exactly 00:00 falls inside the range.
                command.Parameters.Add("@data_inicial", SqlDbType.Date).Value = Convert.ToDateTime(DataInicial);
                command.Parameters.Add("@data_final", SqlDbType.Date).Value = Convert.ToDateTime(DataFinal);
                    
                    command.CommandText = sCampos;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {

                        NfSaidaXml item = new NfSaidaXml()
                        {

                            nf_saida_id = reader.GetInt32(0),
                            data_emissao = reader.GetDateTime(1) ,
                            chavenfe = reader.GetString(2) ,
                         
                            xml_retorno = reader.GetString(3),
                            xml_envio = reader.GetString(4),
                            xml_cancelamento = reader.GetString(5),

                            empresa_id = reader.GetInt32(6) 
                        };
                        yield return item;
                    }
                }
            }
        }
         
    }
}
