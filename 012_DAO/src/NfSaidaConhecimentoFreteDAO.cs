/*
 * Maps rows of nf_saida_conhecimento_frete and its companion table nf_saida_conhecimento_frete_xml
 * to NfSaidaConhecimentoFrete objects, using plain-text ADO.NET commands on one SqlConnection
 * supplied by the caller. An insert writes the main row, gets the generated key back through an
 * output parameter, and then uses that key to insert the xml row, so the two statements must run
 * in that order. The two full readers share the column list in sSqlPadrao and read it by ordinal
 * position. Narrow update methods change only the status, key or xml columns, and retornaNct
 * computes the next nCT for a serie, modelo and empresa_id. Methods that accept a SqlTransaction
 * attach it only when it is non-null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class NfSaidaConhecimentoFreteDAO
    {
        /// <summary>
        /// Only a reference is kept; nothing here opens, closes or disposes the connection. Every
        /// method except getDataTable runs its command directly, which needs an open connection.
        /// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
        /// </summary>
        private SqlConnection _connection;
        private String sSqlPadrao = " SELECT nf_saida_conhecimento_frete_id,            cfop ,         natureza_operacao_id ,         modelo ,         serie ,         nCT ,         data_emissao ,         tpEmis ,         tpCTe ,         remetente_id ,         destinatario_id ,         pessoa_coleta_id ,         tpServ ,         retira ,         vTPrest ,         vRec ,         vCarga ,         proPred ,         chave_cte ,         status_sefaz ,         recibo_sefaz ,         protocolo_sefaz ,          cst ,         aliquota_icms ,         valor_icms ,         aliquota_pis ,         aliquota_cofins ,         valor_pis ,         valor_cofins,          observacao   FROM nf_saida_conhecimento_frete (NOLOCK) ";

        /// <summary>
        /// The argument is not validated; a null connection fails at the first CreateCommand call.
        /// </summary>
        public NfSaidaConhecimentoFreteDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Runs two INSERT statements and returns the same model instance, with
        /// nf_saida_conhecimento_frete_id now set to the generated key. If tran is supplied and the
        /// caller rolls back after an exception, neither row persists. With tran null, each
        /// statement commits on its own.
        /// </summary>
        public NfSaidaConhecimentoFrete InserirRegistro(NfSaidaConhecimentoFrete model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The trailing SET @id = SCOPE_IDENTITY() returns the identity created by this
                    // INSERT in the current scope, so identities generated by triggers in other
                    // scopes do not affect it. chave_cte, status_sefaz, recibo_sefaz and
                    // protocolo_sefaz are not listed. They receive their column defaults or NULL
                    // until AtualizaConhecimentoAutorizado writes them.
                    command.CommandText = " INSERT INTO nf_saida_conhecimento_frete (cfop ,  natureza_operacao_id ,  modelo ,  serie ,  nCT ,  data_emissao ,  tpEmis ,  tpCTe ,  remetente_id ,  destinatario_id ,  pessoa_coleta_id ,  tpServ ,  retira ,  vTPrest ,  vRec ,    vCarga ,  usuario_cadastro_id ,  empresa_id ,  cst ,  aliquota_icms ,  valor_icms ,  aliquota_pis ,  aliquota_cofins ,  valor_pis ,  valor_cofins ,  observacao ,  proPred    ) VALUES (@cfop ,  @natureza_operacao_id ,  @modelo ,  @serie ,  @nCT ,  @data_emissao ,  @tpEmis ,  @tpCTe ,  @remetente_id ,  @destinatario_id ,  @pessoa_coleta_id ,  @tpServ ,  @retira ,  @vTPrest ,  @vRec ,    @vCarga ,  @usuario_cadastro_id ,  @empresa_id ,  @cst ,  @aliquota_icms ,  @valor_icms ,  @aliquota_pis ,  @aliquota_cofins ,  @valor_pis ,  @valor_cofins ,  @observacao ,  @proPred   ) SET @id = SCOPE_IDENTITY()";

                    // Parameters are bound by name, so their order need not match the SQL text.
                    // Values are assigned as they are: only data_emissao and the three xml fields
                    // are mapped to DBNull. SqlClient reports a parameter whose Value is a CLR
                    // null as not supplied, so the other reference-typed fields must be non-null
                    // when the command runs.
                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.cst;
                    command.Parameters.Add("@aliquota_icms", SqlDbType.Decimal).Value = model.aliquota_icms;
                    command.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    command.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    command.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    command.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    command.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = model.empresa_id;
                    command.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = model.natureza_operacao_id;
                    command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    command.Parameters.Add("@nCT", SqlDbType.Int).Value = model.nCT;

                    // data_emissao is nullable, as the readers show by assigning
                    // Nullable<DateTime> to it. A null is sent as DBNull.Value, so the column
                    // stores SQL NULL and reads back as null.
                    if (model.data_emissao != null)
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    else
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;

                    command.Parameters.Add("@tpEmis", SqlDbType.Int).Value = model.tpEmis;
                    command.Parameters.Add("@tpCTe", SqlDbType.Int).Value = model.tpCTe;
                    command.Parameters.Add("@remetente_id", SqlDbType.Int).Value = model.remetente_id;
                    command.Parameters.Add("@destinatario_id", SqlDbType.Int).Value = model.destinatario_id;
                    command.Parameters.Add("@pessoa_coleta_id", SqlDbType.Int).Value = model.pessoa_coleta_id;
                    command.Parameters.Add("@tpServ", SqlDbType.Int).Value = model.tpServ;
                    command.Parameters.Add("@retira", SqlDbType.Int).Value = model.retira;
                    command.Parameters.Add("@vTPrest", SqlDbType.Decimal).Value = model.vTPrest;
                    command.Parameters.Add("@vRec", SqlDbType.Decimal).Value = model.vRec;
                    command.Parameters.Add("@vCarga", SqlDbType.Decimal).Value = model.vCarga;
                    command.Parameters.Add("@proPred", SqlDbType.NVarChar).Value = model.proPred;
                    // AddWithValue with 0 infers an Int parameter. Output direction lets the
                    // server write the SCOPE_IDENTITY result into it, and that value can be read
                    // only after ExecuteNonQuery returns.
                    command.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // SqlClient rejects executing a command on a connection with a pending local
                    // transaction unless command.Transaction is set to that transaction. Because
                    // of this, the caller's transaction is attached before execution.
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }
                    command.ExecuteNonQuery();

                    // Convert.ToInt32 accepts the boxed numeric returned by the server. Writing
                    // the key back onto the model lets the second INSERT below and the caller both
                    // see it. If the first INSERT fails, ExecuteNonQuery throws before this line
                    // and the xml insert never runs.
                    model.nf_saida_conhecimento_frete_id = Convert.ToInt32(command.Parameters["@id"].Value);
                }

                // Exactly one companion xml row is created per record, keyed by the id obtained
                // above. This block depends on the first command having completed, because the id
                // comes from the model.
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    command.CommandText = "INSERT INTO nf_saida_conhecimento_frete_xml(nf_saida_conhecimento_frete_id, xml_envio ,   xml_cancelamento , xml_retorno)  " +
                        "VALUES(@nf_saida_conhecimento_frete_id, @xml_envio ,   @xml_cancelamento , @xml_retorno )";

                    // Each xml column accepts NULL, so a record can be created before any xml
                    // exists. AtualizaConhecimentoXml and AtualizaConhecimentoXmlCancelado later
                    // fill in xml_retorno and xml_cancelamento on this same row.
                    if (model.xml_envio == null)
                        command.Parameters.Add("@xml_envio", SqlDbType.NVarChar).Value = DBNull.Value;
                    else
                        command.Parameters.Add("@xml_envio", SqlDbType.NVarChar).Value = model.xml_envio;

                    if (model.xml_cancelamento == null)
                        command.Parameters.Add("@xml_cancelamento", SqlDbType.NVarChar).Value = DBNull.Value;
                    else
                        command.Parameters.Add("@xml_cancelamento", SqlDbType.NVarChar).Value = model.xml_cancelamento;

                    if (model.xml_retorno == null)
                        command.Parameters.Add("@xml_retorno", SqlDbType.NVarChar).Value = DBNull.Value;
                    else
                        command.Parameters.Add("@xml_retorno", SqlDbType.NVarChar).Value = model.xml_retorno;

                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;
                    if (tran != null)
                    {
                        command.Transaction = tran;
                    }

                    command.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return model;
        }

        /// <summary>
        /// Overwrites every editable column of the row whose id equals
        /// model.nf_saida_conhecimento_frete_id. It does not touch chave_cte, status_sefaz,
        /// recibo_sefaz, protocolo_sefaz, empresa_id, usuario_cadastro_id or the xml table. The
        /// affected-row count is not checked, so an id that matches no row returns normally with
        /// nothing changed.
        /// </summary>
        public void AtualizarRegistro(NfSaidaConhecimentoFrete model, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE nf_saida_conhecimento_frete      SET cfop = @cfop,           natureza_operacao_id = @natureza_operacao_id ,          modelo = @modelo ,          serie = @serie ,          nCT=@nCT,          data_emissao=@data_emissao,          tpEmis=@tpEmis ,         tpCTe = @tpCTe ,          remetente_id=@remetente_id,          destinatario_id=@destinatario_id,          pessoa_coleta_id=@pessoa_coleta_id ,           tpServ = @tpServ ,          retira=@retira,          vTPrest=@vTPrest,          vRec=@vRec   ,         vCarga=@vCarga,          data_ultima_alteracao=@data_ultima_alteracao,          usuario_alteracao_id=@usuario_alteracao_id,          cst = @cst ,          aliquota_icms=@aliquota_icms,          valor_icms=@valor_icms,          aliquota_pis=@aliquota_pis   ,         aliquota_cofins=@aliquota_cofins,          observacao=@observacao,          valor_pis=@valor_pis,          valor_cofins=@valor_cofins,          proPred=@proPred     WHERE nf_saida_conhecimento_frete_id = @nf_saida_conhecimento_frete_id";

                    command.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    command.Parameters.Add("@cst", SqlDbType.NVarChar).Value = model.cst;
                    command.Parameters.Add("@aliquota_icms", SqlDbType.Decimal).Value = model.aliquota_icms;
                    command.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    command.Parameters.Add("@aliquota_pis", SqlDbType.Decimal).Value = model.aliquota_pis;
                    command.Parameters.Add("@aliquota_cofins", SqlDbType.Decimal).Value = model.aliquota_cofins;
                    command.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    command.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    // The last-change timestamp and user are not generated here. The caller must
                    // set them on the model before the call, or the stored values will be whatever
                    // the model carries.
                    command.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    command.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    command.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                    command.Parameters.Add("@natureza_operacao_id", SqlDbType.Int).Value = model.natureza_operacao_id;
                    command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    command.Parameters.Add("@nCT", SqlDbType.Int).Value = model.nCT;

                    // The same null-to-DBNull mapping as in the insert, so an update can clear the
                    // emission date.
                    if (model.data_emissao != null)
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    else
                        command.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;

                    command.Parameters.Add("@tpEmis", SqlDbType.Int).Value = model.tpEmis;
                    command.Parameters.Add("@tpCTe", SqlDbType.Int).Value = model.tpCTe;
                    command.Parameters.Add("@remetente_id", SqlDbType.Int).Value = model.remetente_id;
                    command.Parameters.Add("@destinatario_id", SqlDbType.Int).Value = model.destinatario_id;
                    command.Parameters.Add("@pessoa_coleta_id", SqlDbType.Int).Value = model.pessoa_coleta_id;
                    command.Parameters.Add("@tpServ", SqlDbType.Int).Value = model.tpServ;
                    command.Parameters.Add("@retira", SqlDbType.Int).Value = model.retira;
                    command.Parameters.Add("@vTPrest", SqlDbType.Decimal).Value = model.vTPrest;
                    command.Parameters.Add("@vRec", SqlDbType.Decimal).Value = model.vRec;
                    command.Parameters.Add("@vCarga", SqlDbType.Decimal).Value = model.vCarga;
                    command.Parameters.Add("@proPred", SqlDbType.NVarChar).Value = model.proPred;
                    // The id is the only WHERE condition, so at most the row with that key is
                    // updated.
                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;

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
        /// Deletes by id from the main table only; the statement does not remove the matching
        /// nf_saida_conhecimento_frete_xml row. It returns true when at least one row was deleted
        /// and false when the id matched nothing. No transaction parameter exists, so this cannot
        /// be combined with the other methods inside a transaction pending on the same connection.
        /// </summary>
        public Boolean ExcluirRegistro(NfSaidaConhecimentoFrete model)
        {
            bool retorno = false;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = "DELETE FROM nf_saida_conhecimento_frete  WHERE nf_saida_conhecimento_frete_id=@nf_saida_conhecimento_frete_id";

                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;

                    if (command.ExecuteNonQuery() > 0)
                    {
                        retorno = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Only Keys[0] is used, as the id. An empty Keys array throws IndexOutOfRangeException,
        /// and the object value is converted to int when the command executes. Returns null when no
        /// row matches, and otherwise a fully populated object from the first row.
        /// </summary>
        public NfSaidaConhecimentoFrete LocalizarRegistro(params object[] Keys)
        {
            NfSaidaConhecimentoFrete retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sSqlPadrao + " WHERE nf_saida_conhecimento_frete_id=@Id";

                    command.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // HasRows guards the single Read. The filter is on the id, and only the
                        // first row is mapped anyway.
                        if (reader.HasRows)
                        {
                            retorno = new NfSaidaConhecimentoFrete();
                            reader.Read();

                            retorno.nf_saida_conhecimento_frete_id = reader.GetInt32(0);
                            // Columns read without an IsDBNull check (cfop, modelo, serie, nCT,
                            // tpEmis, tpCTe, the three person ids, tpServ, retira, the three
                            // values, proPred, status_sefaz) must be non-NULL in the database.
                            // GetString, GetInt32 and GetDecimal throw SqlNullValueException on a
                            // NULL. Nullable columns fall back to 0, 0m, "" or a null date.
                            retorno.cfop = reader.GetString(1);
                            retorno.natureza_operacao_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                            retorno.modelo = reader.GetString(3);
                            retorno.serie = reader.GetString(4);
                            retorno.nCT = reader.GetInt32(5);
                            // new Nullable<DateTime>() is a null DateTime?, so a NULL emission
                            // date is kept as null rather than turned into DateTime.MinValue.
                            retorno.data_emissao = (reader.IsDBNull(6) ? new Nullable<DateTime>() : reader.GetDateTime(6));
                            retorno.tpEmis = reader.GetInt32(7);
                            retorno.tpCTe = reader.GetInt32(8);
                            retorno.remetente_id = reader.GetInt32(9);
                            retorno.destinatario_id = reader.GetInt32(10);
                            retorno.pessoa_coleta_id = reader.GetInt32(11);
                            retorno.tpServ = reader.GetInt32(12);
                            retorno.retira = reader.GetInt32(13);
                            retorno.vTPrest = reader.GetDecimal(14);
                            retorno.vRec = reader.GetDecimal(15);
                            retorno.vCarga = reader.GetDecimal(16);
                            retorno.proPred = reader.GetString(17);
                            retorno.chave_cte = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                            retorno.status_sefaz = reader.GetInt32(19);
                            retorno.recibo_sefaz = !reader.IsDBNull(20) ? reader.GetString(20) : "";
                            retorno.protocolo_sefaz = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                            retorno.cst = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                            retorno.aliquota_icms = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0m;
                            retorno.valor_icms = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0m;
                            retorno.aliquota_pis = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0m;
                            retorno.aliquota_cofins = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0m;
                            retorno.valor_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0m;
                            retorno.valor_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0m;
                            retorno.observacao = !reader.IsDBNull(29) ? reader.GetString(29) : "";

                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return retorno;
        }

        /// <summary>
        /// Searches by nCT alone, without serie, modelo or empresa_id, and joins pessoa on
        /// remetente_id. The result has only chave_cte and nome_remetente set; every other field
        /// keeps its default. Because of the INNER JOIN, a matching record whose remetente_id has
        /// no pessoa row produces null. With several matches and no ORDER BY, the row returned
        /// first is used, and its choice is unspecified.
        /// </summary>
        public NfSaidaConhecimentoFrete LocalizarChave(params object[] Keys)
        {

            String cSQL = "SELECT n.chave_cte , p.nome_pessoa " +
            " FROM nf_saida_conhecimento_frete  N(NOLOCK) " +
            " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = N.remetente_id) " +
            "  WHERE N.nCT = @nCT ";
            NfSaidaConhecimentoFrete retorno = null;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;

                    // Keys[0] is the nCT number; an empty Keys array throws
                    // IndexOutOfRangeException.
                    command.Parameters.Add("@nCT", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            retorno = new NfSaidaConhecimentoFrete();

                            reader.Read();

                            retorno.chave_cte = !reader.IsDBNull(0) ? reader.GetString(0) : "";
                            retorno.nome_remetente = !reader.IsDBNull(1) ? reader.GetString(1) : "";
                        }
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return retorno;
        }

        /// <summary>
        /// Runs whatever complete SQL text the caller supplies and buffers every result row into a
        /// new DataTable. No transaction is attached, so this fails while a local transaction is
        /// pending on the connection.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sqlConsulta;
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(command);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// This is an iterator: no SQL runs until the result is enumerated, and any exception
        /// surfaces from MoveNext rather than from this call. The reader stays open for the whole
        /// enumeration. Unless the connection allows multiple active result sets, no other command
        /// can run on it until enumeration ends or the enumerator is disposed. cWHERE is appended
        /// raw, so it must carry its own WHERE keyword and any ORDER BY. Both "" and null yield
        /// every row, since concatenating null adds nothing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NfSaidaConhecimentoFrete> TodosRegistros(string cWHERE)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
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
                        // Each row gets a new object, mapped with the same ordinals and NULL
                        // handling as LocalizarRegistro; the two mappings must be kept in step.
                        NfSaidaConhecimentoFrete model = new NfSaidaConhecimentoFrete
                        {
                            nf_saida_conhecimento_frete_id = reader.GetInt32(0),
                            cfop = reader.GetString(1)
                        };
                        model.natureza_operacao_id = !reader.IsDBNull(2) ? reader.GetInt32(2) : 0;
                        model.modelo = reader.GetString(3);
                        model.serie = reader.GetString(4);
                        model.nCT = reader.GetInt32(5);
                        model.data_emissao = (reader.IsDBNull(6) ? new Nullable<DateTime>() : reader.GetDateTime(6));
                        model.tpEmis = reader.GetInt32(7);
                        model.tpCTe = reader.GetInt32(8);
                        model.remetente_id = reader.GetInt32(9);
                        model.destinatario_id = reader.GetInt32(10);
                        model.pessoa_coleta_id = reader.GetInt32(11);
                        model.tpServ = reader.GetInt32(12);
                        model.retira = reader.GetInt32(13);
                        model.vTPrest = reader.GetDecimal(14);
                        model.vRec = reader.GetDecimal(15);
                        model.vCarga = reader.GetDecimal(16);
                        model.proPred = reader.GetString(17);
                        model.chave_cte = !reader.IsDBNull(18) ? reader.GetString(18) : "";
                        model.status_sefaz = reader.GetInt32(19);
                        model.recibo_sefaz = !reader.IsDBNull(20) ? reader.GetString(20) : "";
                        model.protocolo_sefaz = !reader.IsDBNull(21) ? reader.GetString(21) : "";
                        model.cst = !reader.IsDBNull(22) ? reader.GetString(22) : "";
                        model.aliquota_icms = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0m;
                        model.valor_icms = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0m;
                        model.aliquota_pis = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0m;
                        model.aliquota_cofins = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0m;
                        model.valor_pis = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0m;
                        model.valor_cofins = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0m;
                        model.observacao = !reader.IsDBNull(29) ? reader.GetString(29) : "";

                        yield return model;
                    }
                }
            }
        }

        /// <summary>
        /// Returns MAX(nCT) + 1 within one serie, modelo and empresa_id. Example: existing numbers
        /// 10, 11 and 15 give 16. An aggregate without GROUP BY always returns one row. When no
        /// record matches, MAX is NULL, NULL + 1 stays NULL, and the IsDBNull branch returns 1. If
        /// the maximum is already int.MaxValue, the addition raises an arithmetic overflow error on
        /// the server.
        /// </summary>
        public int retornaNct(int empresaId, string Serie, string Modelo, SqlTransaction Tran = null)
        {
            string sSQL = " SELECT MAX(nCT) + 1 AS nCT   FROM nf_saida_conhecimento_frete (NOLOCK) WHERE serie = @serie AND modelo = @modelo  AND empresa_id = @empresa_id ";
            int retorno = 0;
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The optional transaction is attached so the number can be computed inside
                    // the same transaction as the following InserirRegistro call.
                    if (Tran != null)
                    {
                        command.Transaction = Tran;
                    }

                    command.CommandText = sSQL;

                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = Serie;
                    command.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = Modelo;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            reader.Read();
                            // GetInt32 works because nCT is an int column, as the insert binding
                            // and the readers both treat it; MAX(int) + 1 stays int.
                            retorno = (!reader.IsDBNull(0) ? reader.GetInt32(0) : 1);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;
        }

        /// <summary>
        /// Stores the cancellation protocol and sets status_sefaz to the fixed value 101, whatever
        /// model.status_sefaz holds. The xml of the cancellation is stored separately through
        /// AtualizaConhecimentoXmlCancelado.
        /// </summary>
        public void AtualizaConhecimentoCancelado(NfSaidaConhecimentoFrete model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Only protocolo_cancelamento and status_sefaz change. An id matching no row
                    // affects zero rows, and the count is not checked.
                    command.CommandText = " UPDATE nf_saida_conhecimento_frete  SET protocolo_cancelamento = @protocolo_cancelamento ,     status_sefaz = 101   WHERE nf_saida_conhecimento_frete_id = @nf_saida_conhecimento_frete_id";

                    command.Parameters.Add("@protocolo_cancelamento", SqlDbType.NVarChar).Value = model.protocolo_cancelamento;
                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;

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
        /// Writes status_sefaz, chave_cte, recibo_sefaz and protocolo_sefaz from the model; unlike
        /// the cancel path, the status value comes from the caller. These are the only methods that
        /// set these columns after insert, since AtualizarRegistro leaves them alone. Values are
        /// bound without null mapping, so they must be non-null.
        /// </summary>
        public void AtualizaConhecimentoAutorizado(NfSaidaConhecimentoFrete model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE nf_saida_conhecimento_frete  SET status_sefaz = @status_sefaz ,     chave_cte = @chave_cte ,    recibo_sefaz = @recibo_sefaz ,    protocolo_sefaz = @protocolo_sefaz    WHERE nf_saida_conhecimento_frete_id = @nf_saida_conhecimento_frete_id";

                    command.Parameters.Add("@recibo_sefaz", SqlDbType.NVarChar).Value = model.recibo_sefaz;
                    command.Parameters.Add("@chave_cte", SqlDbType.NVarChar).Value = model.chave_cte;
                    command.Parameters.Add("@protocolo_sefaz", SqlDbType.NVarChar).Value = model.protocolo_sefaz;
                    command.Parameters.Add("@status_sefaz", SqlDbType.Int).Value = model.status_sefaz;
                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;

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
        /// Overwrites xml_retorno on the companion row that InserirRegistro created for this id. If
        /// that row does not exist, zero rows are updated and no error is raised. xml_envio and
        /// xml_cancelamento are left unchanged.
        /// </summary>
        public void AtualizaConhecimentoXml(NfSaidaConhecimentoFrete model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE nf_saida_conhecimento_frete_xml  SET xml_retorno = @xml_retorno      WHERE nf_saida_conhecimento_frete_id = @nf_saida_conhecimento_frete_id";

                    // Bound directly with no DBNull mapping, so model.xml_retorno must be non-null
                    // here, unlike in InserirRegistro.
                    command.Parameters.Add("@xml_retorno", SqlDbType.NVarChar).Value = model.xml_retorno;
                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;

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
        /// Overwrites only xml_cancelamento on the companion row for this id, with the same
        /// zero-row behaviour as AtualizaConhecimentoXml. model.xml_cancelamento must be non-null,
        /// because it is bound without DBNull mapping.
        /// </summary>
        public void AtualizaConhecimentoXmlCancelado(NfSaidaConhecimentoFrete model, SqlTransaction Tran = null)
        {
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = " UPDATE nf_saida_conhecimento_frete_xml  SET xml_cancelamento = @xml_cancelamento      WHERE nf_saida_conhecimento_frete_id = @nf_saida_conhecimento_frete_id";

                    command.Parameters.Add("@xml_cancelamento", SqlDbType.NVarChar).Value = model.xml_cancelamento;
                    command.Parameters.Add("@nf_saida_conhecimento_frete_id", SqlDbType.Int).Value = model.nf_saida_conhecimento_frete_id;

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
        /// Looks up one record by empresa_id, serie and nCT, restricted to the literal modelo = 57
        /// written in the SQL text rather than passed as a parameter. The result carries only nCT,
        /// or is null when nothing matches, so callers can treat null as "not found".
        /// </summary>
        public NfSaidaConhecimentoFrete LocalizarCTe(string Serie, Int32 NumNota, int EmpresaID)
        {
            NfSaidaConhecimentoFrete retorno = null;
            String cSQL = " SELECT nCT FROM nf_saida_conhecimento_frete (NOLOCK) " +
                     "     WHERE modelo = 57 " +
                     "                      AND empresa_id =  @empresa_id " +
                     "                      AND serie =  @serie   " +
                     "                      AND nCT =  @nCT   ";
            try
            {
                using (SqlCommand command = _connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = cSQL;
                    command.Parameters.Add("@serie", SqlDbType.NVarChar).Value = Serie;
                    command.Parameters.Add("@nCT", SqlDbType.Int).Value = NumNota;
                    command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = EmpresaID;



                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {

                            // Only the first matching row is read, and only its nCT is copied;
                            // every other field keeps its default.
                            retorno = new NfSaidaConhecimentoFrete();
                            reader.Read();

                            retorno.nCT = reader.GetInt32(0);

                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;

        }
    }
}
