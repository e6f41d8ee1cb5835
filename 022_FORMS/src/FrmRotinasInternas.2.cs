/*
 * Maintenance routines for the FrmRotinasInternas form that repair database records in bulk: they
 * create missing person sub-records, rebuild output-invoice XML rows, keys and item numbering, and
 * check invoice totals. They also delete stray invoice items, rewrite audit descriptions and
 * rebuild card-brand and payment-form links. Most routines read the range typed in
 * ctl_data_inicial and ctl_data_final and write progress text to MensagemProcesando. Some reset or
 * raise the shared tErros counter. The transactional helpers reuse the form fields
 * conexaoSQL_TRAN, conn_TRAN and tran, so each call overwrites what the previous call left there.
 * Error handling differs by routine: some log and continue, some show a message box, others
 * rethrow to the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        #region VerificaPessoaVenda

        /// <summary>
        /// Creates the sales record for a person only when PessoaDAO.LocalizarPessoaVenda finds
        /// none, so calling it again for the same id adds nothing once a record exists.
        /// </summary>
        void VerificaPessoaVenda(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    PessoaDAO PessoaDao = new PessoaDAO(conn);
                    PessoaVenda rm = new PessoaVenda();
                    // The object built on the previous line is replaced by the lookup result; only
                    // a null result leads to an insert.
                    rm = PessoaDao.LocalizarPessoaVenda(IdPessoa);
                    if (rm == null)
                    {
                        // InserePessoaVenda opens its own second connection while this one is
                        // still open inside the using block.
                        InserePessoaVenda(IdPessoa);
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is only written to the error log under a fixed tag and is not
                // rethrown, so the caller cannot tell a failed check from a successful one.
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region VerificaPessoaDocumento

        /// <summary>
        /// Same check-then-insert pattern as VerificaPessoaVenda, applied to the person's document
        /// record.
        /// </summary>
        void VerificaPessoaDocumento(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    PessoaDAO PessoaDao = new PessoaDAO(conn);
                    PessoaDocumento rm = new PessoaDocumento();
                    rm = PessoaDao.LocalizarPessoaDocumento(IdPessoa);
                    if (rm == null)
                    {
                        InserePessoaDocumento(IdPessoa);
                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region VerificaPessoaEndereco

        /// <summary>
        /// Same check-then-insert pattern for the address record; the new address takes the
        /// company's CodIbge from UteisEmpresa rather than any value tied to the person.
        /// </summary>
        void VerificaPessoaEndereco(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    PessoaDAO PessoaDao = new PessoaDAO(conn);
                    PessoaEndereco rm = new PessoaEndereco();
                    rm = PessoaDao.LocalizarPessoaEndereco(IdPessoa);
                    if (rm == null)
                    {
                        InserePessoaEndereco(IdPessoa, UteisEmpresa.CodIbge);
                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region VerificaPessoaContato

        /// <summary>
        /// Same check-then-insert pattern for the contact record, with errors logged and swallowed.
        /// </summary>
        void VerificaPessoaContato(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    PessoaDAO PessoaDao = new PessoaDAO(conn);
                    PessoaContato rm = new PessoaContato();
                    rm = PessoaDao.LocalizarPessoaContato(IdPessoa);
                    if (rm == null)
                    {
                        InserePessoaContato(IdPessoa);
                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion


        #region InserePessoaInformacao

        /// <summary>
        /// Inserts the information record for a person without first checking whether one exists.
        /// </summary>
        void InserePessoaInformacao(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new PessoaDAO(conn).InserirPessoaInformacao(IdPessoa);
                    // A success line goes to the error log file, so created records can be traced
                    // there next to real failures.
                    UteisForms.ArquivoLogErros("InserirPessoaInformacao", "Id. Pessoa : ", IdPessoa.ToString() + " cadastrado.");
                    // tErros is raised once for each record created here. Routines that reset it
                    // to zero will therefore also count these inserts if they run in the same
                    // pass.
                    tErros++;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region InserePessoaVenda

        /// <summary>
        /// Inserts a sales record unconditionally, logs the person id as created and counts it in
        /// tErros; errors are logged and swallowed.
        /// </summary>
        void InserePessoaVenda(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new PessoaDAO(conn).InserirPessoaVenda(IdPessoa);
                    UteisForms.ArquivoLogErros("InserirPessoaVenda", "Id. Pessoa : ", IdPessoa.ToString() + " cadastrado.");
                    tErros++;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region InserePessoaDocumento

        /// <summary>
        /// Inserts a document record unconditionally, logs it and counts it in tErros; errors are
        /// logged and swallowed.
        /// </summary>
        void InserePessoaDocumento(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new PessoaDAO(conn).InserirPessoaDocumento(IdPessoa);
                    UteisForms.ArquivoLogErros("InserirPessoaDocumento", "Id. Pessoa : ", IdPessoa.ToString() + " cadastrado.");
                    tErros++;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region InserePessoaEndereco

        /// <summary>
        /// Inserts an address record with the given IBGE code through InserirPessoaEnderco, logs it
        /// and counts it in tErros.
        /// </summary>
        void InserePessoaEndereco(int IdPessoa, string codibge)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new PessoaDAO(conn).InserirPessoaEnderco(IdPessoa, codibge);
                    UteisForms.ArquivoLogErros("InserePessoaEndereco", "Id. Pessoa : ", IdPessoa.ToString() + " cadastrado.");
                    tErros++;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region InserePessoaContato

        /// <summary>
        /// Inserts a contact record unconditionally, logs it and counts it in tErros; errors are
        /// logged and swallowed.
        /// </summary>
        void InserePessoaContato(int IdPessoa)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new PessoaDAO(conn).InserirPessoaContato(IdPessoa);
                    UteisForms.ArquivoLogErros("InserePessoaContato", "Id. Pessoa : ", IdPessoa.ToString() + " cadastrado.");
                    tErros++;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        #endregion

        #region ReprocessaChave_XmlRetorno

        /// <summary>
        /// Rereads the access key of each authorized output invoice (status_sefaz 100) of the
        /// current company in the date range. It extracts the key from the stored return XML and
        /// saves it. Returns true when the loop finishes and false when any exception stops it.
        /// </summary>
        private bool ReprocessaChave_XmlRetorno()
        {
            try
            {
                int Cont = 0;
                // tErros is cleared so the count reflects only this run.
                tErros = 0;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO NfSaidaDao = new NfSaidaDAO(conn);
                    // The date texts go into the BETWEEN clause as typed, with each single quote
                    // doubled so the text cannot end the SQL literal early.
                    string strWhere = " WHERE NS.status_sefaz = 100 AND  NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString()
                            + " AND NS.data_emissao BETWEEN '" + (ctl_data_inicial.Text ?? "").Replace("'", "''") + "' AND '" + (ctl_data_final.Text ?? "").Replace("'", "''") + "'";

                    foreach (NfSaida rm in NfSaidaDao.ListaXmlRetorno(strWhere))
                    {
                        Cont++;
                        int IdNota = rm.nf_saida_id;
                        string sXmlRet = rm.xml_retorno;
                        string sChave = "";
                        // Progress text shows a running count and the current note id, for example
                        // "Reprocessando... 3 idNota:1520" for the third row.
                        MensagemProcesando = "Reprocessando... " + Cont.ToString() + " idNota:" + IdNota.ToString();
                        // An empty return XML is skipped, and so is an empty key extracted from
                        // it. That way AtualizaChave never writes a blank key.
                        if (sXmlRet != "")
                        {
                            sChave = ChaveNfce_XmlRetorno(sXmlRet);
                            if (sChave != "")
                            {
                                AtualizaChave(rm.nf_saida_id, sChave);
                            }

                        }
                    }
                    // Returning inside the using block still disposes the connection before the
                    // method exits.
                    return true;
                }

            }
            catch (Exception ex)
            {
                // One failing note stops the whole loop; the notes already updated keep their new
                // keys.
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
                return false;
            }


        }
        #endregion

        #region CompararValorNf_XmlRetorno

        /// <summary>
        /// Compares the invoice value read from each stored return XML with valor_nf in the table,
        /// for the same authorized-invoice filter as ReprocessaChave_XmlRetorno. Every mismatch is
        /// logged and counted in tErros.
        /// </summary>
        private bool CompararValorNf_XmlRetorno()
        {
            try
            {
                int Cont = 0;
                tErros = 0;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO NfSaidaDao = new NfSaidaDAO(conn);
                    string strWhere = " WHERE NS.status_sefaz = 100 AND  NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString()
                            + " AND NS.data_emissao BETWEEN '" + (ctl_data_inicial.Text ?? "").Replace("'", "''") + "' AND '" + (ctl_data_final.Text ?? "").Replace("'", "''") + "'";

                    foreach (NfSaida rm in NfSaidaDao.ListaXmlRetorno(strWhere))
                    {
                        Cont++;
                        int IdNota = rm.nf_saida_id;
                        string sXmlRet = rm.xml_retorno;
                        string ValorNf = "";

                        MensagemProcesando = "Reprocessando... " + Cont.ToString() + " idNota:" + IdNota.ToString();
                        if (sXmlRet != "")
                        {
                            // ValorNota_XmlRetorno returns the value as text, and
                            // Convert.ToDecimal parses it with the current culture.
                            ValorNf = ValorNota_XmlRetorno(sXmlRet);
                            // If the extracted text is empty or not a number, Convert.ToDecimal
                            // throws. The catch then ends the whole comparison and returns false.
                            if (Convert.ToDecimal(ValorNf) != rm.valor_nf)
                            {
                                tErros++;
                                // Each mismatch line holds the note id, the XML value and the
                                // table value, for example "NfSaidaId: 77 ValorNf Xml:10.50 -
                                // Valor Tabela:10.00".
                                UteisForms.ArquivoLog(LogErros, "NfSaidaId: " + rm.nf_saida_id.ToString() + " ValorNf Xml:" + ValorNf + " - Valor Tabela:" + rm.valor_nf.ToString());
                            }
                        }
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
                return false;
            }


        }
        #endregion

        #region ReprocessaXmlSaida

        /// <summary>
        /// Makes sure every output invoice of the current company with data_saida in the range has
        /// a row in the XML table. Missing rows are created with empty envio, retorno and
        /// cancelamento text.
        /// </summary>
        private void ReprocessaXmlSaida()
        {
            string sSqlBuscaNota = " SELECT nf_saida_id " +
                   "  FROM NF_SAIDA (NOLOCK) " +
                    "  WHERE " +
                   "  data_saida BETWEEN '" + (ctl_data_inicial.Text ?? "").Replace("'", "''") + "' AND '" + (ctl_data_final.Text ?? "").Replace("'", "''") + "' AND empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            int Cont = 1;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO NfSaidaDao = new NfSaidaDAO(conn);
                    foreach (NfSaida rm in NfSaidaDao.ReprocessaXmlSaida(sSqlBuscaNota))
                    {
                        MensagemProcesando = "Processando Notas fiscais de saida..." + Cont.ToString();

                        // InsereNfSaidaXml inserts only when no XML row exists for the note, so
                        // notes that already have one are left untouched.
                        InsereNfSaidaXml(rm.nf_saida_id, "", "", "");

                        Cont++;
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception from any note, including one rethrown by InsereNfSaidaXml, stops
                // the loop and is shown to the user; notes already handled stay committed.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #endregion

        #region ListaDeContasReceberExcluidas

        /// <summary>
        /// Finds audit entries of type '2' whose operation equals Tipo and whose registration date
        /// falls in the range, and rewrites each entry's description through
        /// CorrigirDescricaoAuditoria.
        /// </summary>
        private void ListaDeContasReceberExcluidas(string Tipo)
        {
            // The inner join with login keeps only audit entries whose usuario_id matches a login
            // pessoa_id. Casting data_cadastro to date makes the final date include that whole
            // day.
            string sSqlBuscaNota = "SELECT A.auditoria_id ," +
            "  A.descricao FROM auditoria A(NOLOCK) " +
                                "  INNER JOIN login P(NOLOCK) ON(P.pessoa_id = A.usuario_id) " +
                                " WHERE cast(A.data_cadastro as date) " +
                                " BETWEEN '" + (ctl_data_inicial.Text ?? "").Replace("'", "''") + "' AND '" + (ctl_data_final.Text ?? "").Replace("'", "''") + "' " +
                                " AND A.operacao = '" + (Tipo ?? "").Replace("'", "''") + "' " +
                                " AND A.tipo = '2'";

            int Cont = 1;

            // The full query is written to the audit recovery log before it runs, so the exact
            // filter used can be checked afterwards.
            UteisForms.ArquivoLog(ArquivoLogRecuperaAuditoria, "Sql : " + sSqlBuscaNota);
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    AuditoriaDAO AuditoriaDao = new AuditoriaDAO(conn);

                    foreach (Auditoria rm in AuditoriaDao.TodosRegistrosExcluidos(sSqlBuscaNota))
                    {
                        MensagemProcesando = "Processando .." + Cont.ToString();

                        // Each correction opens its own connection and handles its own errors, so
                        // one bad entry does not stop the loop.
                        CorrigirDescricaoAuditoria(rm);

                        Cont++;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region ConsultaContaReceberExcluida

        /// <summary>
        /// Loads a receivable record by id with the static ConexaoSql.SetarConexao switched to "3"
        /// for the connection opened here. Returns null when nothing is found or when an error is
        /// logged.
        /// </summary>
        private ContaPagarReceber ConsultaContaReceberExcluida(int ID)
        {
            ContaPagarReceber rm = null;

            try
            {
                // The setting is static, so it stays at "3" until the finally block below puts it
                // back to "1".
                ConexaoSql.SetarConexao = "3";
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ContaPagarReceberDAO ContaReceberDao = new ContaPagarReceberDAO(conn);
                    rm = ContaReceberDao.LocalizarRegistro(ID);
                }
                return rm;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
                ConexaoSql.SetarConexao = "1";
                return rm;
            }
            finally
            {
                // The finally block restores "1" on both the normal and the error path. The extra
                // reset in the catch block changes nothing further.
                ConexaoSql.SetarConexao = "1";
            }
        }

        #endregion

        #region CorrigirDescricaoAuditoria

        /// <summary>
        /// Rebuilds an audit description from the receivable it refers to. The receivable id is
        /// read from characters 21 through 26 of the current description. The new text lists that
        /// record's id, document number, person, value, dates and invoice id.
        /// </summary>
        private void CorrigirDescricaoAuditoria(Auditoria rm)
        {
            if (rm == null)
            {
                return;
            }

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    AuditoriaDAO AuditoriaDao = new AuditoriaDAO(conn);

                    // Only descriptions longer than 28 characters are handled. That guarantees
                    // Substring(21, 6), which needs at least 27 characters, never runs past the
                    // end; shorter descriptions are left unchanged.
                    if (rm.descricao.Length > 28)
                    {
                        // For example, with a description of 40 characters, the six characters at
                        // positions 21 to 26 are passed to UteisForms.SoNumeros. Convert.ToInt32
                        // then throws if the result is not a valid integer, and the catch logs it.
                        string sid = UteisForms.SoNumeros(rm.descricao.Substring(21, 6));
                        // The lookup switches the connection setting to "3" and back to "1" before
                        // returning. The update below then runs on the connection opened at the
                        // top of this method, which was opened before that switch.
                        ContaPagarReceber rmContaPagarReceber = ConsultaContaReceberExcluida(Convert.ToInt32(sid));

                        // When no receivable is found, the audit entry keeps its old description
                        // and nothing is logged.
                        if (rmContaPagarReceber != null)
                        {
                            string sDescricao = "Excluir o registro : " + rmContaPagarReceber.conta_pagar_receber_id.ToString() +
                                      " doc.n° : " + rmContaPagarReceber.numero_documento +
                                      " Nome: " + rmContaPagarReceber.pessoa_id.ToString() + " - " + rmContaPagarReceber.NomePessoa +
                                      " - Valor:" + rmContaPagarReceber.valor.ToString() +
                                      " - Emissao:" + UteisForms.formataData(rmContaPagarReceber.data_emissao.ToString()) +
                                      " - Venc.:" + UteisForms.formataData(rmContaPagarReceber.data_vencimento.ToString()) +
                                      " - IdNota:" + rmContaPagarReceber.nf_saida_id.ToString();

                            rm.descricao = sDescricao;

                            // The rewritten description is saved through AtualizarDescricao and
                            // then written to the recovery log with the audit id and date.
                            AuditoriaDao.AtualizarDescricao(rm);

                            UteisForms.ArquivoLog(ArquivoLogRecuperaAuditoria, "Atualizou : " + rm.auditoria_id.ToString() + " Data:" + rm.data_cadastro.ToString() + " - " + sDescricao);

                        }
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
                ConexaoSql.SetarConexao = "1";
                return;
            }
            finally
            {
                // SetarConexao is forced back to "1" on every exit, including the early return for
                // a null entry, which still passes through this finally block.
                ConexaoSql.SetarConexao = "1";
            }
        }

        #endregion

        #region InsereNfSaidaXml

        /// <summary>
        /// Inserts an XML row for the note inside its own ReadCommitted transaction, but only when
        /// LocalizarRegistroNfSaidaXml finds none. Any exception is rethrown to the caller.
        /// </summary>
        void InsereNfSaidaXml(int IdNfSaida, string XmlEnvio, string XmlRetorno, string XmlCancelamento)
        {
            try
            {
                // The connection and transaction are kept in form fields, so a later call replaces
                // the ones this call created.
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                NfSaidaDAO NfSaidaDao = new NfSaidaDAO(conn_TRAN);
                NfSaida NfSaidaAntiga = new NfSaida();
                // The lookup runs inside the same transaction as the insert that may follow.
                NfSaidaAntiga = NfSaidaDao.LocalizarRegistroNfSaidaXml(IdNfSaida, tran);

                if (NfSaidaAntiga == null)
                {
                    NfSaida rm = new NfSaida();
                    rm.nf_saida_id = IdNfSaida;
                    rm.xml_envio = XmlEnvio;
                    rm.xml_retorno = XmlRetorno;
                    rm.xml_cancelamento = XmlCancelamento;
                    NfSaidaDao.InserirNfSaidaXml(rm, tran);
                }

                // Commit happens even when nothing was inserted, which simply ends the
                // transaction.
                tran.Commit();

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // When an exception skips the commit, disposing the connection closes it, and
                // SqlClient rolls back the open transaction on close.
                if (conn_TRAN != null)
                {
                    conn_TRAN.Dispose();
                }
            }
        }

        #endregion

        #region ReprocessaXmlNfSaidaLimpar

        /// <summary>
        /// Selects output invoices whose xml_retorno is not empty in both NF_SAIDA and
        /// NF_SAIDA_xml, and clears the XML of each one through LimparNfSaidaXml. No date or
        /// company filter is applied.
        /// </summary>
        private void ReprocessaXmlNfSaidaLimpar()
        {
            string sSqlBuscaNota = "SELECT a.nf_saida_id, " +
            " b.xml_envio , " +
            " b.xml_retorno , " +
            " b.xml_cancelamento " +
            " FROM NF_SAIDA A(NOLOCK) " +
            " INNER JOIN NF_SAIDA_xml B(NOLOCK) ON A.NF_SAIDA_ID = B.NF_SAIDA_ID " +
            " WHERE b.xml_retorno <> ''  and a.xml_retorno <> ''";

            int Cont = 1;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO NfSaidaDao = new NfSaidaDAO(conn);
                    foreach (NfSaida rm in NfSaidaDao.ReprocessaXmlSaida(sSqlBuscaNota))
                    {
                        MensagemProcesando = "Processando Notas fiscais de saida..." + Cont.ToString();

                        // An exception rethrown from LimparNfSaidaXml ends the loop, and the
                        // message box in the catch reports it.
                        LimparNfSaidaXml(rm.nf_saida_id, rm.xml_envio, rm.xml_retorno, rm.xml_cancelamento);

                        Cont++;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region LimparNfSaidaXml

        /// <summary>
        /// Clears the XML of one note through NfSaidaDao.LimpaXml inside its own ReadCommitted
        /// transaction, using the shared transaction fields.
        /// </summary>
        void LimparNfSaidaXml(int IdNfSaida, string XmlEnvio, string XmlRetorno, string XmlCancelamento)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                NfSaidaDAO NfSaidaDao = new NfSaidaDAO(conn_TRAN);

                // Only IdNfSaida and the transaction are passed to LimpaXml.
                NfSaidaDao.LimpaXml(IdNfSaida, tran);
                tran.Commit();

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                if (conn_TRAN != null)
                {
                    conn_TRAN.Dispose();
                }
            }
        }

        #endregion

        #region RepreocessaCSTCFOPProdutos

        /// <summary>
        /// Resets product CFOP and CST data in three steps that must run in this order. Any
        /// exception is passed to the caller unchanged.
        /// </summary>
        void RepreocessaCSTCFOPProdutos()
        {
            try
            {
                // The UPDATE has no WHERE clause, so CFOP_ENTRADA is blanked on every PRODUTO row
                // before the two follow-up routines run.
                UteisDB.ExecutaComandoSQl(" UPDATE PRODUTO SET CFOP_ENTRADA = ''");

                UteisReprocessa.reprocessa_produtos_cfop_cst_vasio();
                AcertaCfopCst();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ExcluirItensErradosNFSaida

        /// <summary>
        /// Removes items that look misplaced from the notes returned by ExcluirItemNota65 for the
        /// date range. An item is removed when its id jumps by more than 10 above the last item
        /// kept in the same note.
        /// </summary>
        void ExcluirItensErradosNFSaida()
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList ListaNF = new ArrayList();

                    NfSaidaItensDAO NfSaidaItensDao = new NfSaidaItensDAO(conn);

                    // The date texts are passed to the DAO exactly as typed.
                    foreach (NfSaida NfSaidaTemp in NfSaidaItensDao.ExcluirItemNota65(ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        ListaNF.Add(NfSaidaTemp);
                    }

                    // The notes are copied into a list first, so that enumeration is finished
                    // before GeraNumeroItemItens runs on the same connection for each note.
                    foreach (NfSaida rm in ListaNF)
                    {
                        // tErros restarts at zero for every note, so after the loop it holds only
                        // the deletions of the last note.
                        tErros = 0;

                        int iNumeroItem = 0;
                        int UltItemId = 0;
                        bool Excluido = false;

                        foreach (NfSaidaItens Itens in NfSaidaItensDao.GeraNumeroItemItens(rm.nf_saida_id))
                        {
                            MensagemProcesando = "Processando notas de Saída... " + rm.nf_saida_id.ToString();

                            Excluido = false;
                            // The first item is always kept because UltItemId starts at 0. For
                            // example, with ids 100, 101 and 115, 115 - 101 = 14 > 10, so item 115
                            // is deleted.
                            if ((UltItemId > 0) && (Itens.nf_saida_itens_id - UltItemId > 10))
                            {
                                ExcluirItemErrado(Itens);
                                Excluido = true;
                            }
                            // A deleted item does not move UltItemId. Continuing the example, a
                            // following item 120 is compared with 101 (gap 19) and is also
                            // deleted.
                            if (!Excluido)
                            {
                                UltItemId = Itens.nf_saida_itens_id;
                            }

                            iNumeroItem++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region ExcluirItemErrado

        /// <summary>
        /// Deletes one output-invoice item on its own connection, logs the deleted item id and
        /// raises tErros by one; exceptions go to the caller.
        /// </summary>
        void ExcluirItemErrado(NfSaidaItens Obj)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO itemErradoDao = new NfSaidaItensDAO(conn);

                    itemErradoDao.ExcluirRegistro(Obj);

                    UteisForms.ArquivoLog(LogErros, "Excluir NFSaida: IdNFSaida: Item Excluido " + Obj.nf_saida_itens_id.ToString());

                    tErros++;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ReprocessaRazaoSocial

        /// <summary>
        /// Fills razao_social with nome_pessoa where it is an empty string. Rows where it is NULL
        /// do not match = '' and are left as they are.
        /// </summary>
        void ReprocessaRazaoSocial()
        {
            UteisDB.ExecutaComandoSQl(" UPDATE pessoa SET razao_social = nome_pessoa "
                                        + " WHERE razao_social = '' ");
        }

        #endregion

        #region ReprocessaDataAlteracaoProduto

        /// <summary>
        /// Sets each product's alteration date from the entry-invoice rows that
        /// NfEntradaDAO.AtualizaDataAlteracaoProduto returns for the current company and the date
        /// range.
        /// </summary>
        void ReprocessaDataAlteracaoProduto()
        {
            try
            {
                int iCont = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfEntradaDAO NfentradaDao = new NfEntradaDAO(conn);

                    foreach (NfEntrada NfEntradaTemp in NfentradaDao.AtualizaDataAlteracaoProduto(UteisEmpresa.IdEmpresa.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        MensagemProcesando = "Processando Data Alteração Produto..." + iCont.ToString();
                        // Each product is updated in its own transaction, so updates committed
                        // before a failure remain after the exception reaches the caller.
                        AtualizaProdutoDataAlteracao(NfEntradaTemp.produto_id, NfEntradaTemp.data_entrada);
                        iCont++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        #endregion

        #region AtualizaProdutoDataAlteracao

        /// <summary>
        /// Writes the given entry date as the product's alteration date inside a ReadCommitted
        /// transaction on the shared fields; a null date is passed on to the DAO as is.
        /// </summary>
        void AtualizaProdutoDataAlteracao(int idProduto, DateTime? DataEntrada)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                ProdutoDAO ProdutoDao = new ProdutoDAO(conn_TRAN);

                ProdutoDao.AtualizaDataAlteracao(DataEntrada, idProduto, tran);

                tran.Commit();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (conn_TRAN != null)
                {
                    conn_TRAN.Dispose();
                }
            }
        }
        #endregion


        /// <summary>
        /// Writes the empresa_id supplied by the DAO into each venda_cartao row the DAO returns for
        /// the date range, one UPDATE statement per row.
        /// </summary>
        void AcertaVendaCartaoEmpresa()
        {
            MensagemProcesando = "";
            try
            {
                int iCont = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    VendaCartaoDAO rmDao = new VendaCartaoDAO(conn);
                    foreach (VendaCartao rm in rmDao.AcertaVendaCartaoEmpresa(ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        MensagemProcesando = "Processando VendaCartaoEmpresa..." + iCont.ToString();
                        // Both values come from integers, so the statement has no quoted text to
                        // escape.
                        UteisDB.ExecutaComandoSQl(" UPDATE venda_cartao SET empresa_id  = " + rm.empresa_id.ToString() +
                                                    "       WHERE venda_cartao_id = " + rm.IdVendaCartao.ToString());
                        iCont++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets bandeira_cartao_id on card sales from their bandeira_tef text. The DAO rows decide
        /// which TEF codes are processed.
        /// </summary>
        void AcertaVendaCartao()
        {
            MensagemProcesando = "";
            int iCont = 0;
            try
            {
                int iCont1 = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    VendaCartaoDAO rmDao = new VendaCartaoDAO(conn);

                    foreach (VendaCartao rm in rmDao.AcertaVendaCartao())
                    {
                        MensagemProcesando = "Processando VendaCartao..." + iCont1.ToString();
                        // iCont holds the brand id found for this row's TEF code, not a count.
                        iCont = RetornaIdBandeiraCartao(rm.BandeiraTef);
                        // The UPDATE matches on bandeira_tef alone, so all sales with that code
                        // change at once. A code returned again by the DAO is simply rewritten
                        // with the same id.
                        UteisDB.ExecutaComandoSQl(" UPDATE venda_cartao SET bandeira_cartao_id = " + iCont.ToString() +
                                                    "       WHERE bandeira_tef = '" + (rm.BandeiraTef ?? "").Replace("'", "''") + "' ");
                        iCont1++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the bandeira_cartao_id whose TEF code matches bandeiraTef. It returns 14 when
        /// LocalizarCodTef finds no record, and lookup errors are rethrown.
        /// </summary>
        int RetornaIdBandeiraCartao(string bandeiraTef)
        {
            int iRetorno = 14;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    BandeiraCartaoDAO rmDao = new BandeiraCartaoDAO(conn);
                    BandeiraCartao rm1 = new BandeiraCartao();

                    rm1 = rmDao.LocalizarCodTef(bandeiraTef);
                    if (rm1 != null)
                    {
                        iRetorno = rm1.bandeira_cartao_id;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return iRetorno;
        }

        void AcertaFormaPagamento()
        {
            MensagemProcesando = "";
            try
            {
                int iCont = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    FormaPagamentoDAO rmDao = new FormaPagamentoDAO(conn);
                    foreach (FormaPagamento rm in rmDao.TodosRegistros(" WHERE cartao = 'S' "))
                    {
                        MensagemProcesando = "Processando Bandeiras..." + iCont.ToString();
                        // The old links are deleted before the new ones are inserted, so running
                        // the routine again does not duplicate them. No transaction wraps the two
                        // steps, so an error after the delete leaves only the links inserted so
                        // far.
                        ApagaFormaPagamentoCarta(rm.forma_pagamento_id);
                        CadastraFormaPagamentoCartao(rm.forma_pagamento_id);
                        iCont++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Inserts one payment-form link per registered brand, each through
        /// InsereFormaPagamentoCartao on a separate connection.
        /// </summary>
        void CadastraFormaPagamentoCartao(int forma_pagamento_id)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    BandeiraCartaoDAO rmDao = new BandeiraCartaoDAO(conn);
                    foreach (BandeiraCartao rm in rmDao.TodosRegistros(""))
                    {
                        InsereFormaPagamentoCartao(forma_pagamento_id, rm.bandeira_cartao_id);

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a FormaPagamentoCartao with the brand and payment-form ids and inserts it;
        /// exceptions go to the caller.
        /// </summary>
        void InsereFormaPagamentoCartao(int forma_pagamento_id, int bandeira_cartao_id)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    FormaPagamentoCartaoDAO rmDao = new FormaPagamentoCartaoDAO(conn);
                    FormaPagamentoCartao rm = new FormaPagamentoCartao();

                    rm.IdBandeira = bandeira_cartao_id;
                    rm.IdFormaPagamento = forma_pagamento_id;

                    rmDao.InserirRegistro(rm);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deletes all brand links of one payment form through ExcluirRegistroBandeiras; exceptions
        /// go to the caller.
        /// </summary>
        void ApagaFormaPagamentoCarta(int IdFormaPagamento)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    FormaPagamentoCartaoDAO rmDao = new FormaPagamentoCartaoDAO(conn);
                    rmDao.ExcluirRegistroBandeiras(IdFormaPagamento);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Makes sure each of the 24 fixed TEF codes listed below has a brand record, inserting
        /// only the codes that LocalizarCodTef does not find. Repeated runs add nothing new.
        /// </summary>
        void AcertaBandeira()
        {

            ArrayList listaRegistro = new ArrayList();
            listaRegistro.Add("ALIMENTACAO");
            listaRegistro.Add("DACASA");
            listaRegistro.Add("ELO CREDITO");
            listaRegistro.Add("ELO DEBITO");
            listaRegistro.Add("HIPERCARD");
            listaRegistro.Add("MAESTROCP");
            listaRegistro.Add("MASTERCARD");
            listaRegistro.Add("MASTERCARD DEB");
            listaRegistro.Add("REFEICAO");
            listaRegistro.Add("SODEXO ALIMENT");
            listaRegistro.Add("SODEXO REFEICA");
            listaRegistro.Add("SOFTWAY");
            listaRegistro.Add("TICKET ALIMENT");
            listaRegistro.Add("TICKET RESTAUR");
            listaRegistro.Add("TRICARD");
            listaRegistro.Add("VISA");
            listaRegistro.Add("VISA ELECTRON");
            listaRegistro.Add("VR ALIMENTACAO");
            listaRegistro.Add("ALIMENTACAO PA");
            listaRegistro.Add("AMEX");
            listaRegistro.Add("CABAL DEBITO");
            listaRegistro.Add("HIPER DEBITO");
            listaRegistro.Add("NUTRICASH");
            listaRegistro.Add("SOROCRED CREDI");

            int iCont = 0;
            foreach (string rm in listaRegistro)
            {
                MensagemProcesando = "Processando Bandeiras..." + rm + "  " + iCont.ToString();

                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        ArrayList listaRegistro1 = new ArrayList();
                        BandeiraCartaoDAO BandeiraDao = new BandeiraCartaoDAO(conn);
                        BandeiraCartao rmBandeira = new BandeiraCartao();

                        // Codes are compared exactly as written in the list, so a stored code that
                        // differs in spacing or case would not be found and would be inserted
                        // again.
                        rmBandeira = BandeiraDao.LocalizarCodTef(rm);

                        if (rmBandeira == null)
                        {
                            InsereBandeira(rm);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failure on one code stops the loop; codes inserted before it remain.
                    throw ex;
                }

                iCont++;
            }

        }



        /// <summary>
        /// Creates a brand whose name and TEF code are both the given code, with zero percentage,
        /// empty CNPJ and the current user from ConfigRetaguarda.IdUsuario as creator.
        /// </summary>
        void InsereBandeira(string CodTef)
        {

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList listaRegistro = new ArrayList();
                    BandeiraCartaoDAO BandeiraDao = new BandeiraCartaoDAO(conn);
                    BandeiraCartao rm = new BandeiraCartao();

                    rm.nome_bandeira = CodTef;
                    rm.percentual = 0;
                    rm.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rm.cnpj = "";
                    rm.codigo_tef = CodTef;
                    BandeiraDao.InserirRegistro(rm);



                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs ReprocessaDevolucaoSaida with entry-invoice, item and audit DAOs already bound to a
        /// new connection held in form fields. It commits only if that call returns without an
        /// exception, then tells the user.
        /// </summary>
        void processaDevolucao()
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                // The DAOs are stored in form fields and bound to conn_TRAN before the transaction
                // starts; the transaction itself is kept in the shared tran field.
                rmNfEntradaDAO = new NfEntradaDAO(conn_TRAN);
                rmNfEntradaItensDAO = new NfEntradaItensDAO(conn_TRAN);
                rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                // ReadUncommitted lets reads in this transaction see rows that other sessions have
                // not committed yet.
                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                this.Cursor = Cursors.WaitCursor;

                ReprocessaDevolucaoSaida();

                tran.Commit();

                MessageBox.Show("Notas Geradas com Sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (conn_TRAN != null)
                {
                    conn_TRAN.Dispose();
                }
            }
            // The catch does not rethrow, so the cursor is restored after both success and
            // failure.
            this.Cursor = Cursors.Default;
        }


        #region CorrigirNumeroItens

        /// <summary>
        /// Renumbers entry-invoice items first and then output-invoice items, both for the current
        /// date range.
        /// </summary>
        void CorrigirNumeroItens()
        {
            NumeroItensEntrada();
            NumeroItensSaida();
        }

        #endregion

        #region NumeroItensSaida

        /// <summary>
        /// Renumbers the items of each output invoice returned by GeraNumeroItem as 1, 2, 3 and so
        /// on, in the order GeraNumeroItemItens returns them.
        /// </summary>
        void NumeroItensSaida()
        {
            try
            {
                int iNumeroItem = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList ListaNF = new ArrayList();

                    NfSaidaItensDAO NfSaidaItensDao = new NfSaidaItensDAO(conn);
                    foreach (NfSaida NfSaidaTemp in NfSaidaItensDao.GeraNumeroItem(ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        ListaNF.Add(NfSaidaTemp);
                    }

                    // The invoices were collected into a list first, so their enumeration is
                    // finished before the item queries run on the same connection.
                    foreach (NfSaida rm in ListaNF)
                    {
                        // Numbering restarts at 1 for each invoice; for example, items with ids
                        // 501, 502 and 507 get numbers 1, 2 and 3.
                        iNumeroItem = 1;

                        foreach (NfSaidaItens Itens in NfSaidaItensDao.GeraNumeroItemItens(rm.nf_saida_id))
                        {
                            MensagemProcesando = "Processando notas de Saída... " + rm.nf_saida_id.ToString();

                            // Each item's new number is written through AtualizaSaidaItens, one
                            // call per item.
                            AtualizaSaidaItens(Itens.nf_saida_itens_id, iNumeroItem);
                            iNumeroItem++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region NumeroItensEntrada

        /// <summary>
        /// Renumbers the items of each entry invoice returned for the date range from 1 upward,
        /// following the same two-pass pattern as NumeroItensSaida.
        /// </summary>
        void NumeroItensEntrada()
        {
            try
            {
                int iNumeroItem = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ArrayList ListaNF = new ArrayList();

                    NfEntradaItensDAO NfEntradaItensDao = new NfEntradaItensDAO(conn);
                    foreach (NfEntrada NfEntradaTemp in NfEntradaItensDao.GeraNumeroItem(ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        ListaNF.Add(NfEntradaTemp);
                    }

                    foreach (NfEntrada rm in ListaNF)
                    {
                        iNumeroItem = 1;

                        foreach (NfEntradaItens Itens in NfEntradaItensDao.GeraNumeroItemItens(rm.nf_entrada_id))
                        {
                            MensagemProcesando = "Processando notas de Entrada... " + rm.nf_entrada_id.ToString();

                            // Each entry item's new number is written through AtualizaEntradaItens
                            // in the order the DAO returns the items.
                            AtualizaEntradaItens(Itens.nf_entrada_itens_id, iNumeroItem);
                            iNumeroItem++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


    }
}
