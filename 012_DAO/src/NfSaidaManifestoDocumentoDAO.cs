using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using POJOS;

namespace DAO
{
    public class NfSaidaManifestoDocumentoDAO
    {
        #region construtores

        /// <summary>
        /// Connection shared by every command this DAO creates. It is never opened, closed or
        /// disposed here, so its lifetime belongs to the caller.
        /// </summary>
        SqlConnection _connection;
        public NfSaidaManifestoDocumentoDAO(SqlConnection connection)
        {
            this._connection = connection;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Inseri informação no banco de dados
        /// </summary>
        /// <param name="model"></param>
        public NfSaidaManifestoDocumento InserirRegistro(NfSaidaManifestoDocumento model, SqlTransaction tran)
        {
            try
            {
                // Two inserts run in sequence. The header goes first because the XML row needs the
                // header's generated id as its nf_saida_manifesto_documento_id. Without a
                // transaction each insert commits on its own, so a failure in the second leaves
                // the header row in place; passing tran lets the caller roll both back.
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    // The batch ends with SET @id = SCOPE_IDENTITY(), which takes the identity
                    // generated by this INSERT in the current scope (not one produced by a
                    // trigger) and hands it back through the @id output parameter.
                    cmd.CommandText = " INSERT INTO nf_saida_manifesto_documento " +
                        "(tpEmit , " +
                        " modelo , " +
                        " serie , " +
                        " nMDF , " +
                        " dhEmi , " +
                        " UFIni , " +
                        " UFFim , " +
                        " qCTe , " +
                        " vCarga , " +
                        " cUnid , " +
                        " qCarga , " +
                        " usuario_cadastro_id , " +
                        " qNFe , " +
                        " produto_id , " +
                        "  tipo_carga , " +
                        "  empresa_id   ) " +
                        " VALUES " +
                        "(@tpEmit , " +
                        " @modelo , " +
                        " @serie , " +
                        " @nMDF , " +
                        " @dhEmi , " +
                        " @UFIni , " +
                        " @UFFim , " +
                        " @qCTe , " +
                        " @vCarga , " +
                        " @cUnid , " +
                        " @qCarga , " +
                        " @usuario_cadastro_id , " +
                        " @qNFe , " +
                        "  @produto_id , " +
                        "  @tipo_carga , " +
                        "  @empresa_id   ) SET @id = SCOPE_IDENTITY()";


                    // SqlClient matches parameters to the SQL text by name, so the order they are
                    // added in doesn't have to follow the column list.
                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@tipo_carga", System.Data.SqlDbType.Int).Value = model.tipo_carga;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = model.empresa_id;
                    cmd.Parameters.Add("@usuario_cadastro_id", System.Data.SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmd.Parameters.Add("@tpEmit", System.Data.SqlDbType.Int).Value = model.tpEmit;
                    cmd.Parameters.Add("@modelo", System.Data.SqlDbType.NVarChar).Value = model.modelo;
                    cmd.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = model.serie;
                    cmd.Parameters.Add("@nMDF", System.Data.SqlDbType.Int).Value = model.nMDF;
                    // A missing emission date is sent as DBNull.Value so the column receives SQL
                    // NULL instead of a default date.
                    if (model.dhEmi.HasValue)
                    {
                        cmd.Parameters.Add("@dhEmi", System.Data.SqlDbType.DateTime).Value = model.dhEmi;
                    }
                    else
                    {
                        cmd.Parameters.Add("@dhEmi", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@qNFe", System.Data.SqlDbType.Int).Value = model.qNFe;
                    cmd.Parameters.Add("@UFIni", System.Data.SqlDbType.NVarChar).Value = model.UFIni;
                    cmd.Parameters.Add("@UFFim", System.Data.SqlDbType.NVarChar).Value = model.UFFim;
                    cmd.Parameters.Add("@qCTe", System.Data.SqlDbType.Int).Value = model.qCTe;
                    cmd.Parameters.Add("@vCarga", System.Data.SqlDbType.Decimal).Value = model.vCarga;
                    cmd.Parameters.Add("@cUnid", System.Data.SqlDbType.NVarChar).Value = model.cUnid;
                    cmd.Parameters.Add("@qCarga", System.Data.SqlDbType.Decimal).Value = model.qCarga;


                    // AddWithValue with 0 types @id as Int, and marking it Output lets the SET at
                    // the end of the batch overwrite it.
                    cmd.Parameters.AddWithValue("@id", 0).Direction = System.Data.ParameterDirection.Output;
                    // The command joins tran only when one is given; with null it runs on the
                    // connection alone.
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // Copies the output value into the model's key. The same instance passed in is
                    // returned at the end, now carrying its new id for the XML insert below and
                    // for the caller.
                    model.nf_saida_manifesto_documento_id = Convert.ToInt32(cmd.Parameters["@id"].Value);

                }

                // Must stay after the first ExecuteNonQuery, since it uses the id that insert just
                // produced.
                using (var cmd2 = _connection.CreateCommand())
                {
                    cmd2.CommandType = System.Data.CommandType.Text;
                    cmd2.CommandText = "INSERT INTO nf_saida_manifesto_documento_xml(nf_saida_manifesto_documento_id, xml_envio ,   xml_cancelamento , xml_retorno)  VALUES(@nf_saida_manifesto_documento_id, @xml_envio ,   @xml_cancelamento , @xml_retorno )";
                    if (model.xml_envio == null)
                        cmd2.Parameters.Add("@xml_envio", System.Data.SqlDbType.NVarChar).Value = model.xml_envio;
                    else
                        cmd2.Parameters.Add("@xml_envio", System.Data.SqlDbType.NVarChar).Value = model.xml_envio;
                    if (model.xml_cancelamento == null)
                        cmd2.Parameters.Add("@xml_cancelamento", System.Data.SqlDbType.NVarChar).Value = model.xml_cancelamento;
                    else
                        cmd2.Parameters.Add("@xml_cancelamento", System.Data.SqlDbType.NVarChar).Value = model.xml_cancelamento;
                    if (model.xml_retorno == null)
                        cmd2.Parameters.Add("@xml_retorno", System.Data.SqlDbType.NVarChar).Value = model.xml_retorno;
                    else
                        cmd2.Parameters.Add("@xml_retorno", System.Data.SqlDbType.NVarChar).Value = model.xml_retorno;
                    cmd2.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

                    // Joining the same tran as the header insert makes both rows commit or roll
                    // back together.
                    if (tran != null)
                    {
                        cmd2.Transaction = tran;
                    }
                    cmd2.ExecuteNonQuery();
                }



            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Atualizar dados no banco
        /// </summary>
        /// <param name="model"></param>
        public void AtualizarRegistro(NfSaidaManifestoDocumento model, SqlTransaction Tran)
        {
            try
            {
                // Overwrites the editable columns of the header row located by
                // model.nf_saida_manifesto_documento_id. empresa_id, usuario_cadastro_id, the
                // SEFAZ fields, encerrado and the XML table are left untouched. Every listed
                // column takes the model's current value, so fields the caller left unset are
                // written with whatever the model holds.
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento " +
     "      SET tpEmit = @tpEmit," +
     "           modelo = @modelo ," +
     "          serie = @serie ," +
     "          nMDF=@nMDF," +
     "          dhEmi=@dhEmi," +
     "          UFIni=@UFIni ," +
     "         UFFim = @UFFim ," +
     "          qCTe=@qCTe," +
     "          vCarga=@vCarga ," +
     "           cUnid = @cUnid ," +
     "          qCarga=@qCarga," +
     "          tipo_carga=@tipo_carga," +
     "          produto_id=@produto_id," +
     "          qNFe=@qNFe," +
     "          data_ultima_alteracao=@data_ultima_alteracao," +
     "          usuario_alteracao_id=@usuario_alteracao_id" +
     "   WHERE nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id";

                    cmd.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = model.produto_id;
                    cmd.Parameters.Add("@tipo_carga", System.Data.SqlDbType.Int).Value = model.tipo_carga;
                    cmd.Parameters.Add("@qNFe", System.Data.SqlDbType.Int).Value = model.qNFe;
                    // The change timestamp and user come from the model; the method does not stamp
                    // the time itself.
                    cmd.Parameters.Add("@data_ultima_alteracao", System.Data.SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmd.Parameters.Add("@usuario_alteracao_id", System.Data.SqlDbType.Int).Value = model.usuario_alteracao_id;

                    cmd.Parameters.Add("@tpEmit", System.Data.SqlDbType.Int).Value = model.tpEmit;
                    cmd.Parameters.Add("@modelo", System.Data.SqlDbType.NVarChar).Value = model.modelo;
                    cmd.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = model.serie;
                    cmd.Parameters.Add("@nMDF", System.Data.SqlDbType.Int).Value = model.nMDF;
                    // Same NULL handling as the insert: no date means SQL NULL.
                    if (model.dhEmi.HasValue)
                    {
                        cmd.Parameters.Add("@dhEmi", System.Data.SqlDbType.DateTime).Value = model.dhEmi;
                    }
                    else
                    {
                        cmd.Parameters.Add("@dhEmi", System.Data.SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmd.Parameters.Add("@UFIni", System.Data.SqlDbType.NVarChar).Value = model.UFIni;
                    cmd.Parameters.Add("@UFFim", System.Data.SqlDbType.NVarChar).Value = model.UFFim;
                    cmd.Parameters.Add("@qCTe", System.Data.SqlDbType.Int).Value = model.qCTe;
                    cmd.Parameters.Add("@vCarga", System.Data.SqlDbType.Decimal).Value = model.vCarga;
                    cmd.Parameters.Add("@cUnid", System.Data.SqlDbType.NVarChar).Value = model.cUnid;
                    cmd.Parameters.Add("@qCarga", System.Data.SqlDbType.Decimal).Value = model.qCarga;


                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

                    if (Tran != null)
                    {
                        cmd.Transaction = Tran;
                    }

                    // The affected-row count is ignored, so an id that matches no row updates
                    // nothing and raises no error.
                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Excluir registros do banco de dados
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool ExcluirRegistro(NfSaidaManifestoDocumento model)
        {
            bool blnRetorno = false;
            try
            {
                // Returns true when at least one row was deleted and false when the id matched
                // none. It takes no transaction argument and deletes only from the header table.
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = "DELETE FROM nf_saida_manifesto_documento " +
                        " WHERE nf_saida_manifesto_documento_id=@nf_saida_manifesto_documento_id";
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        blnRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blnRetorno;
        }

        /// <summary>
        /// localizar registro no banco de dados atraves do ID
        /// </summary>
        /// <param name="Keys"></param>
        /// <returns></returns>
        /// 
        string sSqlPadrao = " SELECT A.nf_saida_manifesto_documento_id," +
                      "       A.tpEmit ,   " +
                      "      A.modelo ,      " +
                      "   A.serie ,      " +
                      "   A.nMDF ,      " +
                      "   A.dhEmi ,      " +
                      "   A.UFIni ,      " +
                      "   A.UFFim ,      " +
                      "   A.qCTe ,      " +
                      "   A.vCarga ,      " +
                      "   A.cUnid ,      " +
                      "   A.qCarga ,      " +
                      "   A.chave_mdfe ,      " +
                      "   A.status_sefaz ,      " +
                      "   A.recibo_sefaz ,      " +
                      "   A.protocolo_sefaz ,       " +
                      "   A.protocolo_cancelamento ,       " +
                      "   A.encerrado ,       " +
                      "   A.qNFe,      " +
                      "   A.produto_id,      " +
                      "   A.tipo_carga,      " +
                      "   B.EAN_PRINCIPAL,      " +
                      "   B.NOME_PRODUTO,      " +
                      "   B.NCM " +
                      "    FROM nf_saida_manifesto_documento A (NOLOCK)" +
                      " LEFT JOIN PRODUTO B (NOLOCK) ON A.PRODUTO_ID = B.PRODUTO_ID";

        /// <summary>
        /// Loads one header row by Keys[0] through sSqlPadrao, whose SELECT list fixes the ordinals
        /// read below. Positions 0–11 are the main columns, 12 chave_mdfe, 13–16 the SEFAZ status,
        /// receipt and protocols, 17 encerrado, 18–20 qNFe, produto_id and tipo_carga, and 21–23
        /// the product's EAN, name and NCM from the LEFT JOIN. Returns null when no row matches.
        /// </summary>
        public NfSaidaManifestoDocumento LocalizarRegistro(params object[] Keys)
        {
            NfSaidaManifestoDocumento model = null;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = sSqlPadrao + " WHERE nf_saida_manifesto_documento_id=@Id";
                    // Only the first key is used. Extra keys are ignored, and an empty array
                    // throws IndexOutOfRangeException before any query runs.
                    cmd.Parameters.Add("@Id", System.Data.SqlDbType.Int).Value = Keys[0];

                    using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows followed by one Read takes just the first row of the result.
                        if (reader.HasRows)
                        {
                            model = new NfSaidaManifestoDocumento();
                            reader.Read();
                            // Columns read with plain Get* calls must not be NULL, or the reader
                            // throws SqlNullValueException. The columns guarded by IsDBNull fall
                            // back to "" or 0.
                            model.nf_saida_manifesto_documento_id = reader.GetInt32(0);
                            model.tpEmit = reader.GetInt32(1);
                            model.modelo = reader.GetString(2);
                            model.serie = reader.GetString(3);
                            model.nMDF = reader.GetInt32(4);
                            model.dhEmi = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5);
                            model.UFIni = reader.GetString(6);
                            model.UFFim = reader.GetString(7);
                            model.qCTe = reader.GetInt32(8);
                            model.vCarga = reader.GetDecimal(9);
                            model.cUnid = reader.GetString(10);
                            model.qCarga = reader.GetDecimal(11);
                            model.chave_mdfe = !(reader.IsDBNull(12)) ? reader.GetString(12) : "";
                            model.status_sefaz = reader.GetInt32(13);
                            model.recibo_sefaz = !(reader.IsDBNull(14)) ? reader.GetString(14) : "";
                            model.protocolo_sefaz = !(reader.IsDBNull(15)) ? reader.GetString(15) : "";
                            model.protocolo_cancelamento = !(reader.IsDBNull(16)) ? reader.GetString(16) : "";
                            model.qNFe = reader.GetInt32(18);
                            // produto_id may be NULL, and the PRODUTO columns are NULL when no
                            // product matches the LEFT JOIN. Such a row yields 0 and empty strings
                            // here.
                            model.produto_id = !(reader.IsDBNull(19)) ? reader.GetInt32(19) : 0;
                            model.tipo_carga = !(reader.IsDBNull(20)) ? reader.GetInt32(20) : 0;
                            model.ean = !(reader.IsDBNull(21)) ? reader.GetString(21) : "";
                            model.nome_produto = !(reader.IsDBNull(22)) ? reader.GetString(22) : "";
                            model.ncm = !(reader.IsDBNull(23)) ? reader.GetString(23) : "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        public IEnumerable<NfSaidaManifestoDocumento> TodosRegistros(string cWHERE)
        {
            // Because of yield return, nothing executes until the caller enumerates. The command
            // and reader then stay open on _connection until the enumeration finishes or is
            // disposed, so other commands on that connection must wait unless it allows multiple
            // active result sets.
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // cWHERE is appended verbatim after the JOIN, so it must begin with a space and
                // its own keyword, for example " WHERE A.empresa_id = 1". Both "" and null (which
                // concatenates as empty) return every row.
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
                        // Each row becomes a new object, mapped by the same ordinals
                        // LocalizarRegistro uses.
                        yield return new NfSaidaManifestoDocumento()
                        {
                            nf_saida_manifesto_documento_id = reader.GetInt32(0),
                            tpEmit = reader.GetInt32(1),
                            modelo = reader.GetString(2),
                            serie = reader.GetString(3),
                            nMDF = reader.GetInt32(4),
                            dhEmi = reader.IsDBNull(5) ? (DateTime?)null : reader.GetDateTime(5),
                            UFIni = reader.GetString(6),
                            UFFim = reader.GetString(7),
                            qCTe = reader.GetInt32(8),
                            vCarga = reader.GetDecimal(9),
                            cUnid = reader.GetString(10),
                            qCarga = reader.GetDecimal(11),
                            chave_mdfe = !(reader.IsDBNull(12)) ? reader.GetString(12) : "",
                            status_sefaz = reader.GetInt32(13),
                            recibo_sefaz = !(reader.IsDBNull(14)) ? reader.GetString(14) : "",
                            protocolo_sefaz = !(reader.IsDBNull(15)) ? reader.GetString(15) : "",
                            protocolo_cancelamento = !(reader.IsDBNull(16)) ? reader.GetString(16) : "",
                            qNFe = reader.GetInt32(18),
                            produto_id = !(reader.IsDBNull(19)) ? reader.GetInt32(19) : 0,
                            tipo_carga = !(reader.IsDBNull(20)) ? reader.GetInt32(20) : 0,
                        };
                    }
                }
            }
        }
        #endregion

        #region Métodos Complementares
        /// <summary>
        /// retornar numero da proxima nota
        /// </summary>
        /// <param name="IdEmpresa"> Id da empresa que está emitindo</param>
        /// <returns></returns>
        public int retornaNmdf(int IdEmpresa, String Serie, String Modelo, SqlTransaction Tran)
        {
            // Takes the highest nMDF among rows with the same serie, modelo and empresa_id and
            // adds one. With numbers 1, 2 and 7 stored it returns 8. When no row matches, MAX is
            // NULL and NULL + 1 stays NULL, so the IsDBNull branch below returns 1 and a new
            // series starts at 1.
            String cSql = " SELECT MAX(nMDF) + 1 AS nCT" +
                            "   FROM nf_saida_manifesto_documento (NOLOCK)" +
                            " WHERE serie = @serie AND modelo = @modelo " +
                            " AND empresa_id = @empresa_id ";
            int nRetorno = 0;
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    // Enlisting in Tran is needed to run on a connection with an open transaction,
                    // and it lets the query see rows inserted earlier in that transaction. NOLOCK
                    // also reads rows other sessions have not committed.
                    if (Tran != null)
                        cmd.Transaction = Tran;

                    cmd.CommandText = cSql;

                    cmd.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = Serie;
                    cmd.Parameters.Add("@modelo", System.Data.SqlDbType.NVarChar).Value = Modelo;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = IdEmpresa;

                    using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // An aggregate without GROUP BY returns exactly one row, so this branch
                        // runs whenever the query succeeds.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            nRetorno = !(reader.IsDBNull(0)) ? reader.GetInt32(0) : 1;

                        }
                    }

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return nRetorno;
        }

        /// <summary>
        /// Stores the cancellation protocol and sets status_sefaz to the fixed value 101 written in
        /// the SQL. model.status_sefaz is not read; only protocolo_cancelamento and the id come
        /// from the model.
        /// </summary>
        public void AtualizaConhecimentoCancelado(NfSaidaManifestoDocumento model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento " +
                     "  SET protocolo_cancelamento = @protocolo_cancelamento , " +
                     "    status_sefaz = 101" +
                     "   WHERE nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id";

                    cmd.Parameters.Add("@protocolo_cancelamento", System.Data.SqlDbType.NVarChar).Value = model.protocolo_cancelamento;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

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
        /// Copies status_sefaz, chave_mdfe, recibo_sefaz and protocolo_sefaz from the model onto
        /// the header row with the model's id, all in one UPDATE.
        /// </summary>
        public void AtualizaConhecimentoAutorizado(NfSaidaManifestoDocumento model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento " +
                     "  SET status_sefaz = @status_sefaz , " +
                     "    chave_mdfe = @chave_mdfe , " +
                     "    recibo_sefaz = @recibo_sefaz , " +
                     "    protocolo_sefaz = @protocolo_sefaz " +
                     "   WHERE nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id";

                    cmd.Parameters.Add("@recibo_sefaz", System.Data.SqlDbType.NVarChar).Value = model.recibo_sefaz;
                    cmd.Parameters.Add("@chave_mdfe", System.Data.SqlDbType.NVarChar).Value = model.chave_mdfe;
                    cmd.Parameters.Add("@protocolo_sefaz", System.Data.SqlDbType.NVarChar).Value = model.protocolo_sefaz;
                    cmd.Parameters.Add("@status_sefaz", System.Data.SqlDbType.Int).Value = model.status_sefaz;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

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
        /// Changes only xml_retorno in the XML row that InserirRegistro created for this id. If
        /// that row is absent, the UPDATE matches nothing and no error is raised.
        /// </summary>
        public void AtualizaConhecimentoXml(NfSaidaManifestoDocumento model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento_xml " +
                     "  SET xml_retorno = @xml_retorno " +
                     "   WHERE nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id";

                    cmd.Parameters.Add("@xml_retorno", System.Data.SqlDbType.NVarChar).Value = model.xml_retorno;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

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
        /// Sets encerrado and protocolo_encerramento together on the header row. encerrado is bound
        /// as NVarChar, whatever type the model property has.
        /// </summary>
        public void AtualizaEncerramento(NfSaidaManifestoDocumento model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento " +
                     "  SET encerrado = @encerrado  , " +
                     "  protocolo_encerramento = @protocolo_encerramento  " +
                     "   WHERE nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id";

                    cmd.Parameters.Add("@encerrado", System.Data.SqlDbType.NVarChar).Value = model.encerrado;
                    cmd.Parameters.Add("@protocolo_encerramento", System.Data.SqlDbType.NVarChar).Value = model.protocolo_encerramento;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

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
        /// Counterpart of AtualizaConhecimentoXml for xml_cancelamento, with the same zero-row
        /// behaviour when the XML row is missing.
        /// </summary>
        public void AtualizaConhecimentoXmlCancelado(NfSaidaManifestoDocumento model, SqlTransaction Tran = null)
        {
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = " UPDATE nf_saida_manifesto_documento_xml " +
                     "  SET xml_cancelamento = @xml_cancelamento " +
                     "   WHERE nf_saida_manifesto_documento_id = @nf_saida_manifesto_documento_id";

                    cmd.Parameters.Add("@xml_cancelamento", System.Data.SqlDbType.NVarChar).Value = model.xml_cancelamento;
                    cmd.Parameters.Add("@nf_saida_manifesto_documento_id", System.Data.SqlDbType.Int).Value = model.nf_saida_manifesto_documento_id;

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
        /// Checks whether a number exists. It returns an object holding only nMDF when a row with
        /// modelo 58, the given series, number and company exists, and null otherwise. modelo is
        /// compared with the literal 58 in the SQL rather than a parameter, and the query takes no
        /// transaction.
        /// </summary>
        public NfSaidaManifestoDocumento LocalizarMdfe(String Serie, Int32 NumNota, Int32 EmpresaID)
        {
            NfSaidaManifestoDocumento Obj = null;

            String cSql = " SELECT nMDF FROM nf_saida_manifesto_documento (NOLOCK) " +
                          "     WHERE modelo = 58 AND" +
                          "           empresa_id =  @empresa_id " +
                          "           AND serie =  @serie" +
                          "           AND nMDF =  @nMDF ";
            try
            {
                using (var cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = cSql;
                    cmd.Parameters.Add("@serie", System.Data.SqlDbType.NVarChar).Value = Serie;
                    cmd.Parameters.Add("@nMDF", System.Data.SqlDbType.Int).Value = NumNota;
                    cmd.Parameters.Add("@empresa_id", System.Data.SqlDbType.Int).Value = EmpresaID;

                    using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Obj = new NfSaidaManifestoDocumento();
                            reader.Read();
                            Obj.nMDF = reader.GetInt32(0);
                        }
                    }

                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return Obj;
        }

        #endregion

    }
}
