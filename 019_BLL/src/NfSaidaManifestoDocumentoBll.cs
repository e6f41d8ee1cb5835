/*
 * Business layer for an electronic transport manifest: a header record plus contractor, CTe,
 * route, loading, unloading, driver and vehicle child records, each with its own DAO. SalvaNota is
 * the main write path. It opens one connection and one transaction, builds the DAOs over that
 * connection and stores them and the transaction in instance fields. The private Salvar* helpers
 * then write through those fields, so they only work during a SalvaNota call. Lookups, deletions
 * and AlterarCabecalho each open their own connection. Deletions check a permission first and
 * write an audit entry.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using POJOS;
using DAO;
using UTEIS;

namespace BLL
{
   public class NfSaidaManifestoDocumentoBll 
    {
        /// <summary>
        /// Transaction that SalvaNota or AlterarCabecalho begin on the connection they open. Each
        /// private Salvar* helper passes it to its DAO write, so all writes from one SalvaNota call
        /// share a single commit point.
        /// </summary>
        private SqlTransaction tran = null;
        /// <summary>
        /// Holds the connection opened by SalvaNota or AlterarCabecalho. The using block in those
        /// methods disposes it, so the field only refers to a live connection while one of those
        /// calls is running.
        /// </summary>
        private SqlConnection conn = null;
        /// <summary>
        /// Replaced with a fresh ConexaoSql at the start of SalvaNota and AlterarCabecalho. The
        /// lookup and delete methods create their own local ConexaoSql instead of using this one.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();

        /// <summary>
        /// DAO fields that SalvaNota rebuilds on every call over its shared connection. The Salvar*
        /// helpers use these fields rather than creating DAOs, so calling a helper before SalvaNota
        /// has set them would reach a null or stale DAO.
        /// </summary>
        private NfSaidaManifestoDocumentoDAO rmNfSaidaManifestoDocumentoDAO;
        private NfSaidaManifestoDocumentoContratanteDAO rmNfSaidaManifestoDocumentoContratanteDAO;
        private NfSaidaManifestoDocumentoCteDAO rmNfSaidaManifestoDocumentoCteDAO;
        private NfSaidaManifestoDocumentoPercursoDAO rmNfSaidaManifestoDocumentoPercursoDAO;

        /// <summary>
        /// The loading and unloading DAOs follow the same lifecycle: created in SalvaNota and used
        /// only by their Salvar* helpers inside the same transaction.
        /// </summary>
        private NfSaidaManifestoDocumentoCarregamentoDAO rmNfSaidaManifestoDocumentoCarregamentoDAO;
        private NfSaidaManifestoDocumentoDescarregamentoDAO rmNfSaidaManifestoDocumentoDescarregamentoDAO;

        /// <summary>
        /// The driver and vehicle DAOs are also created per SalvaNota call. The delete methods for
        /// these records build their own local DAO over a separate connection instead.
        /// </summary>
        private NfSaidaManifestoDocumentoMotoristaDAO rmNfSaidaManifestoDocumentoMotoristaDAO;
        private NfSaidaManifestoDocumentoVeiculoDAO rmNfSaidaManifestoDocumentoVeiculoDAO;


        /// <summary>
        /// Set by SalvarCabecalho to the header id read from the model right after the header
        /// insert.
        /// </summary>
        private int IdNfSaidaManifestacaoDocumento;

        /// <summary>
        /// Deletes a manifest header. It first checks the "D" permission for this form and the
        /// logged-in user, and returns false with a message if that is denied. Otherwise it deletes
        /// through a DAO on its own connection with no explicit transaction, records an audit entry
        /// of kind "2" and shows a confirmation. The return value is whatever the DAO's
        /// ExcluirRegistro returned.
        /// </summary>
        public bool ExcluirRegistro(POJOS.NfSaidaManifestoDocumento model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                // The permission check runs before any connection is opened. A denied user
                // therefore costs no database work here, and gets an information box rather than
                // an exception.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoDAO rmNfSaidaManifestoDocumentoDAO = new NfSaidaManifestoDocumentoDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoDAO.ExcluirRegistro(model);

                    // Unlike the child-record deletions, which log ConfigRetaguarda.IdUsuario,
                    // this audit entry takes its user from model.usuario_alteracao_id. The caller
                    // must fill that field on the model.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Manifesto Eletrônico de Documentos", "Excluir o registro : " + model.nf_saida_manifesto_documento_id.ToString() + "  Nº nota : " + model.nMDF.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_id.ToString() + " Nº nota : " + model.nMDF.ToString() + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                // Exceptions from the permission check, the DAO or the audit write all propagate
                // to the caller. No message is shown on failure.
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Loads a header by id given as text. An empty string returns null without touching the
        /// database. A string that UteisForms.ValidaConvertStringTOInt rejects also returns null,
        /// so int.Parse below only runs on text that passed that check. For example, "42" leads to
        /// a lookup with 42, while "" returns null straight away.
        /// </summary>
        public NfSaidaManifestoDocumento LocalizarRegistro(string Id)
        {
            NfSaidaManifestoDocumento model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoDAO(conn).LocalizarRegistro(int.Parse(Id));

                        // Closes through the ConexaoSql wrapper before the using block disposes
                        // the connection itself. The same pattern appears in every
                        // LocalizarRegistro* method.
                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }

        /// <summary>
        /// Saves a manifest inside one transaction. With _acao "incluir" it inserts the header and
        /// then each child section in a fixed order. Any other _acao skips the header and saves
        /// only the single section that Situacao names. Each child's own action string ("incluir"
        /// or "alterar") decides between insert and update in its helper. The call commits only if
        /// control reaches the end of the using block, and returns true in that case.
        /// </summary>
        public bool SalvaNota(NfSaidaManifestoDocumento model, NfSaidaManifestoDocumentoCte modelCte, NfSaidaManifestoDocumentoPercurso modelPercurso, String _acao, string _acaoCte, string _acaoPercurso, string NomeForm, String Situacao, NfSaidaManifestoDocumentoCarregamento modelCarregamento, string _acaoCarregamento,
            NfSaidaManifestoDocumentoDescarregamento modelDescarregamento, string _acaoDescarregamento, NfSaidaManifestoDocumentoMotorista modelMotorista, string _acaoMotorista, NfSaidaManifestoDocumentoVeiculo modelVeiculo, string _acaoVeiculo, NfSaidaManifestoDocumentoContratante modelContratante, string _acaoContratante)
        {
            Boolean ret = true;

            try
            {
                conexaoSQL = new ConexaoSql();
                // The connection is kept both in the local variable and in this.conn, and the DAOs
                // below are all created over it. Every helper write therefore goes to the same
                // connection that the transaction below belongs to.
                using (var conn = this.conn = conexaoSQL.Open())
                {
                    rmNfSaidaManifestoDocumentoDAO = new NfSaidaManifestoDocumentoDAO(conn);
                    rmNfSaidaManifestoDocumentoCteDAO = new NfSaidaManifestoDocumentoCteDAO(conn);
                    rmNfSaidaManifestoDocumentoPercursoDAO = new NfSaidaManifestoDocumentoPercursoDAO(conn);
                    rmNfSaidaManifestoDocumentoCarregamentoDAO = new NfSaidaManifestoDocumentoCarregamentoDAO(conn);
                    rmNfSaidaManifestoDocumentoDescarregamentoDAO = new NfSaidaManifestoDocumentoDescarregamentoDAO(conn);
                    rmNfSaidaManifestoDocumentoMotoristaDAO = new NfSaidaManifestoDocumentoMotoristaDAO(conn);
                    rmNfSaidaManifestoDocumentoVeiculoDAO = new NfSaidaManifestoDocumentoVeiculoDAO(conn);
                    rmNfSaidaManifestoDocumentoContratanteDAO = new NfSaidaManifestoDocumentoContratanteDAO(conn);

                    // The transaction must begin after the DAOs are built and before any helper
                    // runs, because each helper passes this.tran to its DAO call.
                    tran = conn.BeginTransaction();

                    // Only the exact string "incluir" takes the full-insert path. Any other value,
                    // including null or other casing, goes to the Situacao branch, which never
                    // writes the header.
                    if (_acao == "incluir")
                    {
                        // The header goes first because every child below is tagged with
                        // model.nf_saida_manifesto_documento_id after this call. SalvarCabecalho
                        // returns false only when the starting number is not configured. In that
                        // case none of the children are written.
                        ret = SalvarCabecalho(model, NomeForm);

                        if (ret)
                        {
                            // Each child gets the header's id before its helper runs, which links
                            // the child rows to this header. The helpers skip the insert for a
                            // child whose key field is empty, so optional sections can be passed
                            // with blank values.
                            modelContratante.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            // A false here ends the method inside the using block without reaching
                            // tran.Commit, so nothing written in this call is committed. The
                            // helpers shown only return true or throw, so in practice this exit is
                            // reached through exceptions rather than false.
                            if (!SalvarRegistroContratante(modelContratante, _acaoContratante)) return false;

                            modelCte.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroCte(modelCte, _acaoCte)) return false;

                            modelPercurso.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroPercurso(modelPercurso, _acaoPercurso)) return false;

                            modelCarregamento.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroCarregamento(modelCarregamento, _acaoCarregamento)) return false;

                            modelDescarregamento.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroDescarregamento(modelDescarregamento, _acaoDescarregamento)) return false;

                            modelMotorista.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroMotorista(modelMotorista, _acaoMotorista)) return false;

                            modelVeiculo.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroVeiculo(modelVeiculo, _acaoVeiculo)) return false;
                            

                        }
                        else
                        {
                            // Reached when SalvarCabecalho reports no configured starting number.
                            // The method exits without committing, and the header insert was never
                            // attempted.
                            return false;
                        }
                    }
                    else
                    {
                        // Situacao is compared against several fixed section names, and at most
                        // one of them can match. For example, Situacao "Percurso" with
                        // _acaoPercurso "alterar" updates only the route record. An unmatched
                        // Situacao writes nothing but still commits the empty transaction.
                        if (Situacao == "Contratante")
                        {
                            // The header id comes from the model passed in, because this branch
                            // never inserts a header. The caller must supply a model that already
                            // carries the existing id.
                            modelContratante.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroContratante(modelContratante, _acaoContratante)) return false;
                        }

                        if (Situacao == "Cte")
                        {
                            modelCte.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroCte(modelCte, _acaoCte)) return false;
                        }

                        if (Situacao == "Percurso")
                        {
                            modelPercurso.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroPercurso(modelPercurso, _acaoPercurso)) return false;
                        }

                        if (Situacao == "Carregamento")
                        {
                            modelCarregamento.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroCarregamento(modelCarregamento, _acaoCarregamento)) return false;
                        }

                        if (Situacao == "Descarregamento")
                        {
                            modelDescarregamento.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            if (!SalvarRegistroDescarregamento(modelDescarregamento, _acaoDescarregamento)) return false;
                        }

                        if (Situacao == "Motorista")
                        {
                            modelMotorista.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            // Driver and vehicle saves in this branch carry on to the commit
                            // without looking at the helper's result. Any exception still escapes
                            // to the catch below.
                            SalvarRegistroMotorista(modelMotorista, _acaoMotorista);
                        }

                        if (Situacao == "Veiculo")
                        {
                            modelVeiculo.nf_saida_manifesto_documento_id = model.nf_saida_manifesto_documento_id;
                            SalvarRegistroVeiculo(modelVeiculo, _acaoVeiculo);
                        }

                    }

                    // Commit runs only on the normal path through either branch. Every early
                    // return above skips it.
                    tran.Commit();
                }
            }
            catch (Exception Erro)
            {
                // Logs the message through MsgErroException and then rethrows, so the caller sees
                // the exception and no value is returned.
                MsgErroException.GeraMsgException("Metodo : PrevendaBll.SalvaNota\n Erro :" + Erro.Message);
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Inserts or updates the vehicle link within this.tran. With "incluir" a row is inserted
        /// only when veiculo_id is greater than 0, so a vehicle id of 0 means nothing is written.
        /// "alterar" always updates. Any other action does nothing. The result is true whenever the
        /// method returns, and failures come out as exceptions.
        /// </summary>
        private Boolean SalvarRegistroVeiculo(NfSaidaManifestoDocumentoVeiculo modelVeiculo, String _acaoVeiculo)
        {
            Boolean ret = true;
            try
            {
                if (_acaoVeiculo == "incluir")
                {
                    if (modelVeiculo.veiculo_id > 0)
                        rmNfSaidaManifestoDocumentoVeiculoDAO.InserirRegistro(modelVeiculo, tran);
                    
                }
                else if (_acaoVeiculo == "alterar")
                {
                    rmNfSaidaManifestoDocumentoVeiculoDAO.AtualizarRegistro(modelVeiculo, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                // A bare throw rethrows with the original stack trace after the message is logged.
                // All the child helpers use this pattern.
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Same contract as the vehicle helper, keyed on motorista_id: an insert only happens for
        /// an id above 0, "alterar" always updates, and any other action string leaves the database
        /// untouched.
        /// </summary>
        private Boolean SalvarRegistroMotorista(NfSaidaManifestoDocumentoMotorista modelMotorista, String _acaoMotorista)
        {
            Boolean ret = true;
            try
            {
                if (_acaoMotorista == "incluir")
                {
                    if (modelMotorista.motorista_id > 0)
                        rmNfSaidaManifestoDocumentoMotoristaDAO.InserirRegistro(modelMotorista, tran);
                }
                else if (_acaoMotorista == "alterar")
                {
                    rmNfSaidaManifestoDocumentoMotoristaDAO.AtualizarRegistro(modelMotorista, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Insert is skipped when cMunDescarga is the empty string. The check compares against ""
        /// only, so a null value is not treated as empty here. "alterar" updates whatever the model
        /// holds.
        /// </summary>
        private Boolean SalvarRegistroDescarregamento(NfSaidaManifestoDocumentoDescarregamento modelDescarregamento, String _acaoDescarregamento)
        {
            Boolean ret = true;
            try
            {
                if (_acaoDescarregamento == "incluir")
                {
                    if (modelDescarregamento.cMunDescarga != "")
                        rmNfSaidaManifestoDocumentoDescarregamentoDAO.InserirRegistro(modelDescarregamento, tran);
                }
                else if (_acaoDescarregamento == "alterar")
                {
                    rmNfSaidaManifestoDocumentoDescarregamentoDAO.AtualizarRegistro(modelDescarregamento, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Mirrors the unloading helper, keyed on cMunCarrega. An empty code skips the insert,
        /// "alterar" always updates, and the result is true unless an exception is thrown.
        /// </summary>
        private Boolean SalvarRegistroCarregamento(NfSaidaManifestoDocumentoCarregamento modelCarregamento, String _acaoCarregamento)
        {
            Boolean ret = true;
            try
            {
                if (_acaoCarregamento == "incluir")
                {
                    if (modelCarregamento.cMunCarrega != "")
                        rmNfSaidaManifestoDocumentoCarregamentoDAO.InserirRegistro(modelCarregamento, tran);
                }
                else if (_acaoCarregamento == "alterar")
                {
                    rmNfSaidaManifestoDocumentoCarregamentoDAO.AtualizarRegistro(modelCarregamento, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                throw;
            }
            return ret;
        }        

        /// <summary>
        /// Route helper, keyed on UFPer: an empty string means no route row is inserted, and
        /// "alterar" updates the row in this.tran.
        /// </summary>
        private Boolean SalvarRegistroPercurso(NfSaidaManifestoDocumentoPercurso modelPercurso, String _acaoPercurso)
        {
            Boolean ret = true;
            try
            {
                if (_acaoPercurso == "incluir")
                {
                    if (modelPercurso.UFPer != "")
                        rmNfSaidaManifestoDocumentoPercursoDAO.InserirRegistro(modelPercurso, tran);
                }
                else if (_acaoPercurso == "alterar")
                {
                    rmNfSaidaManifestoDocumentoPercursoDAO.AtualizarRegistro(modelPercurso, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// CTe helper. The action parameter plays the same "incluir"/"alterar" role as in the other
        /// helpers, and an insert needs a non-empty chCTe.
        /// </summary>
        private Boolean SalvarRegistroCte(NfSaidaManifestoDocumentoCte modelCte, String _acaoNfe)
        {
            Boolean ret = true;
            try
            {
                if (_acaoNfe == "incluir")
                {
                    if (modelCte.chCTe != "")
                        rmNfSaidaManifestoDocumentoCteDAO.InserirRegistro(modelCte, tran);
                }
                else if (_acaoNfe == "alterar")
                {
                    rmNfSaidaManifestoDocumentoCteDAO.AtualizarRegistro(modelCte, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Contractor helper: an insert needs contratante_id above 0, "alterar" always updates, and
        /// all writes go through this.tran.
        /// </summary>
        private Boolean SalvarRegistroContratante(NfSaidaManifestoDocumentoContratante model, String _acaoNfe)
        {
            Boolean ret = true;
            try
            {
                if (_acaoNfe == "incluir")
                {
                    if (model.contratante_id > 0)
                        rmNfSaidaManifestoDocumentoContratanteDAO.InserirRegistro(model, tran);
                }
                else if (_acaoNfe == "alterar")
                {
                    rmNfSaidaManifestoDocumentoContratanteDAO.AtualizarRegistro(model, tran);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + Erro.Message);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Assigns the manifest number and inserts the header within this.tran. It asks the DAO for
        /// a number for the current company, series and model. A result of exactly 1 is replaced by
        /// the configured UteisEmpresa.numero_inicial_cte, and any other result is used as is. For
        /// example, 1 with a configured start of 500 gives nMDF 500, while 37 gives nMDF 37. It
        /// returns false only when the configured start is needed but is 0 or less.
        /// </summary>
        private Boolean SalvarCabecalho(NfSaidaManifestoDocumento model, String NomeForm)
        {
            Boolean ret = true;
            try
            {
                int numero = 0;

                // The number lookup runs inside the same transaction as the insert that follows,
                // so both take part in a single commit.
                numero = rmNfSaidaManifestoDocumentoDAO.retornaNmdf(UteisEmpresa.IdEmpresa, model.serie, model.modelo, tran);

                if (numero == 1)
                {
                    // Reached only when the lookup gives 1. A starting number of 0 or below stops
                    // the save with an error box before anything is inserted.
                    if (UteisEmpresa.numero_inicial_cte <= 0)
                    {
                        MessageBox.Show("Favor configurar o número inicial da CTe", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    numero = UteisEmpresa.numero_inicial_cte;
                }

                model.nMDF = numero;

                rmNfSaidaManifestoDocumentoDAO.InserirRegistro(model, tran);

                // The audit entry of kind "1" is written after the insert and reads the header id
                // from the model at that point.
                AuditoriaDAO.InsereRegistro(Convert.ToInt32(ConfigRetaguarda.IdUsuario), UteisForms.DataServidor(), "Manifesto Eletrônico de Documentos", "Inseriu o registro : " + model.nf_saida_manifesto_documento_id.ToString() + " Nº Nota : " + model.nMDF.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                IdNfSaidaManifestacaoDocumento = model.nf_saida_manifesto_documento_id;
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarCabecalho\n Erro :" + Erro.Message);
                // ret is set to false but the rethrow follows at once, so callers never see false
                // from a failure. They get the exception instead.
                ret = false;
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Updates an existing header on its own connection and transaction, separate from
        /// SalvaNota. It replaces the shared conn, tran and header DAO fields while it runs. The
        /// audit entry is written only after the commit, so a failed update leaves no audit record.
        /// </summary>
        public Boolean AlterarCabecalho(NfSaidaManifestoDocumento model, String NomeForm)
        {
            Boolean ret = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (var conn = this.conn = conexaoSQL.Open())
                {
                    rmNfSaidaManifestoDocumentoDAO = new NfSaidaManifestoDocumentoDAO(conn);

                    tran = conn.BeginTransaction();

                    rmNfSaidaManifestoDocumentoDAO.AtualizarRegistro(model, tran);

                    // Committing before the audit call means the update is already durable if the
                    // audit write then throws. The caller would see an exception for a change that
                    // was saved.
                    tran.Commit();

                    AuditoriaDAO.InsereRegistro(Convert.ToInt32(ConfigRetaguarda.IdUsuario), UteisForms.DataServidor(), "Manifesto Eletrônico de Documentos", "Inseriu o registro : " + model.nf_saida_manifesto_documento_id.ToString() + " Nº Nota : " + model.nMDF.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception Erro)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarCabecalho\n Erro :" + Erro.Message);
                ret = false;
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Checks the form before saving. A null form gives false, and otherwise the result is
        /// UteisForms.campoObrigatorio applied to the form. It opens no connection and throws
        /// nothing of its own.
        /// </summary>
        public Boolean ValidaSalvar(NfSaidaManifestoDocumento model, Form NomeForm)
        {
            if (NomeForm == null) return false;

            if (!UteisForms.campoObrigatorio(NomeForm)) return false;
            
            return true;
        }

        /// <summary>
        /// Loads a CTe record by id text on its own connection. Empty or non-integer text returns
        /// null without a query, using the same checks as LocalizarRegistro.
        /// </summary>
        public NfSaidaManifestoDocumentoCte LocalizarRegistroCte(string Id)
        {
            NfSaidaManifestoDocumentoCte model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoCteDAO(conn).LocalizarRegistro(int.Parse(Id));

                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }
        /// <summary>
        /// Route lookup. It returns null for empty or non-integer text, and otherwise returns
        /// whatever the route DAO finds for the parsed id.
        /// </summary>
        public NfSaidaManifestoDocumentoPercurso LocalizarRegistroPercurso(string Id)
        {
            NfSaidaManifestoDocumentoPercurso model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoPercursoDAO(conn).LocalizarRegistro(int.Parse(Id));

                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }
        /// <summary>
        /// Loading lookup with the same rules: an early null for empty or invalid text, and one DAO
        /// call on a fresh connection otherwise.
        /// </summary>
        public NfSaidaManifestoDocumentoCarregamento LocalizarRegistroCarregamento(string Id)
        {
            NfSaidaManifestoDocumentoCarregamento model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoCarregamentoDAO(conn).LocalizarRegistro(int.Parse(Id));

                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }
        /// <summary>
        /// Unloading lookup with the same rules: null for empty or invalid text, and otherwise one
        /// DAO call on its own connection.
        /// </summary>
        public NfSaidaManifestoDocumentoDescarregamento LocalizarRegistroDescarregamento(string Id)
        {
            NfSaidaManifestoDocumentoDescarregamento model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoDescarregamentoDAO(conn).LocalizarRegistro(int.Parse(Id));

                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }
        /// <summary>
        /// Vehicle lookup with the same rules. Note that the id is passed as a string and parsed
        /// only after validation.
        /// </summary>
        public NfSaidaManifestoDocumentoVeiculo LocalizarRegistroVeiculo(string Id)
        {
            NfSaidaManifestoDocumentoVeiculo model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoVeiculoDAO(conn).LocalizarRegistro(int.Parse(Id));

                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }
        /// <summary>
        /// Driver lookup. It follows the same rules as the other LocalizarRegistro* methods, and
        /// exceptions from opening or querying propagate.
        /// </summary>
        public NfSaidaManifestoDocumentoMotorista LocalizarRegistroMotorista(string Id)
        {
            NfSaidaManifestoDocumentoMotorista model = null;
            if (Id == "") return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (var conn = conexao.Open())
                    {
                        model = new NfSaidaManifestoDocumentoMotoristaDAO(conn).LocalizarRegistro(int.Parse(Id));

                        conexao.Close();
                    }
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }

            return model;
        }

        /// <summary>
        /// Deletes a driver link after the "D" permission check. It works on a new connection
        /// without a transaction, writes an audit entry of kind "2" with the user from
        /// ConfigRetaguarda.IdUsuario, and shows a confirmation naming the record id and
        /// motorista_id.
        /// </summary>
        public bool ExcluirRegistroMotorista(NfSaidaManifestoDocumentoMotorista model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoMotoristaDAO rmNfSaidaManifestoDocumentoMotoristaDAO = new NfSaidaManifestoDocumentoMotoristaDAO(conn);

                    // The audit entry and confirmation run after this call regardless of its
                    // value. The boolean only decides what the method returns.
                    ret = rmNfSaidaManifestoDocumentoMotoristaDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - Motorista", "Excluir o registro : " + model.nf_saida_manifesto_documento_motorista_id.ToString() + " codigo motorista : " + model.motorista_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_motorista_id.ToString() + "  codigo motorista: " + model.motorista_id.ToString() + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Deletes a vehicle link. The permission check, the separate connection, the audit entry
        /// of kind "2" and the confirmation follow the same order as the driver deletion.
        /// </summary>
        public bool ExcluirRegistroVeiculo(NfSaidaManifestoDocumentoVeiculo model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoVeiculoDAO rmNfSaidaManifestoDocumentoVeiculoDAO = new NfSaidaManifestoDocumentoVeiculoDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoVeiculoDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - Veículo", "Excluir o registro : " + model.nf_saida_manifesto_documento_veiculo_id.ToString() + " codigo Veículo : " + model.veiculo_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_veiculo_id.ToString() + "  codigo Veículo: " + model.veiculo_id.ToString() + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Deletes an unloading record. The audit text and message identify it by record id and the
        /// cMunDescarga code.
        /// </summary>
        public bool ExcluirRegistroDescarrregamento(NfSaidaManifestoDocumentoDescarregamento model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoDescarregamentoDAO rmNfSaidaManifestoDocumentoDescarregamentoDAO = new NfSaidaManifestoDocumentoDescarregamentoDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoDescarregamentoDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - Carregamento", "Excluir o registro : " + model.nf_saida_manifesto_documento_descarregamento_id.ToString() + " codigo IBGE : " + model.cMunDescarga, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_descarregamento_id.ToString() + "  codigo IBGE: " + model.cMunDescarga + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Deletes a loading record. It uses the same permission-then-delete-then-audit order, and
        /// the audit text carries cMunCarrega.
        /// </summary>
        public bool ExcluirRegistroCarrregamento(NfSaidaManifestoDocumentoCarregamento model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoCarregamentoDAO rmNfSaidaManifestoDocumentoCarregamentoDAO = new NfSaidaManifestoDocumentoCarregamentoDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoCarregamentoDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - Carregamento", "Excluir o registro : " + model.nf_saida_manifesto_documento_carregamento_id.ToString() + " codigo IBGE : " + model.cMunCarrega, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_carregamento_id.ToString() + "  codigo IBGE: " + model.cMunCarrega + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Deletes a contractor link. A denied permission returns false before any connection is
        /// opened, and a granted one leads to the delete, an audit entry of kind "2" and a message.
        /// </summary>
        public bool ExcluirRegistroContratantes(NfSaidaManifestoDocumentoContratante model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoContratanteDAO rmNfSaidaManifestoDocumentoContratanteDAO = new NfSaidaManifestoDocumentoContratanteDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoContratanteDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - Carregamento", "Excluir o registro : " + model.nf_saida_manifesto_documento_contratante_id.ToString() + " Codigo : " + model.contratante_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_contratante_id.ToString() + "  codigo : " + model.contratante_id.ToString() + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Deletes a route record. The audit text and confirmation include UFPer, and the result is
        /// the DAO's return value.
        /// </summary>
        public bool ExcluirRegistroPercurso(NfSaidaManifestoDocumentoPercurso model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoPercursoDAO rmNfSaidaManifestoDocumentoPercursoDAO = new NfSaidaManifestoDocumentoPercursoDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoPercursoDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - Percurso", "Excluir o registro : " + model.nf_saida_manifesto_documento_percurso_id.ToString() + " UF : " + model.UFPer, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_percurso_id.ToString() + "  UF : " + model.UFPer + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }

        /// <summary>
        /// Deletes a CTe record identified in the audit text by its id and chCTe. Exceptions
        /// propagate to the caller with no message shown.
        /// </summary>
        public bool ExcluirRegistroCte(NfSaidaManifestoDocumentoCte model, String NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql conexao = new ConexaoSql();
                using (var conn = conexao.Open())
                {
                    NfSaidaManifestoDocumentoCteDAO rmNfSaidaManifestoDocumentoCteDAO = new NfSaidaManifestoDocumentoCteDAO(conn);

                    ret = rmNfSaidaManifestoDocumentoCteDAO.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Manifesto Documento - CTe", "Excluir o registro : " + model.nf_saida_manifesto_documento_cte_id.ToString() + " CTe : " + model.chCTe, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    System.Windows.Forms.MessageBox.Show("Registro : " + model.nf_saida_manifesto_documento_cte_id.ToString() + "  CTe : " + model.chCTe + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Erro)
            {
                throw Erro;
            }
            return ret;
        }
    }
}
