/*
 * Business layer for payable and receivable titles and cheques in a Windows Forms back office: it
 * checks input and user rights, shows message boxes, writes audit rows and hands persistence to
 * DAO classes. Simple lookups open a short-lived connection per call. The settlement operations
 * (payments, receipts, cheque compensation, reversal, invoices) open one connection into the conn
 * field, build their DAOs on it and begin a transaction in tran, then call private helpers that
 * all read those fields. A payment runs in this order: optional removal of an earlier payment, a
 * new payment header, one row per payment form with its form-specific postings, then a write-off
 * per selected title and a child title for any unpaid balance. Helpers share mutable model fields
 * such as rmPagamento, rmContaPagarReceber and rmContaMovimentacao, so values one step does not
 * reassign carry into the next.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Keeps per-instance connection, transaction, DAO and model fields that the transactional
    /// entry points set up before calling the private helpers. Two of those operations must
    /// therefore not run at once on the same instance. Results such as listaCheque and the static
    /// invoice ids are also kept in fields.
    /// </summary>
    public class ContaPagarReceberBll 
    {
        /// <summary>
        /// Rebuilt by GerarCheque on each call and filled by geraCheque; the ArrayList GerarCheque
        /// returns is this same object.
        /// </summary>
        ArrayList listaCheque;
        /// <summary>
        /// Static list of the ids of titles inserted by the latest GravaFatura run. It is replaced
        /// with a new list at the start of each run and is shared by all instances.
        /// </summary>
        public static ArrayList ArrayIdContaPagarReceber;
        /// <summary>
        /// Replaced by each transactional entry point before it opens conn; several of them call
        /// Close on it after the commit.
        /// </summary>
        private DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
        /// <summary>
        /// Connection of the current transactional operation, assigned by the using statement in
        /// each entry point. It is disposed when that method leaves, so helpers that use it must
        /// run inside that scope.
        /// </summary>
        private SqlConnection conn;
        /// <summary>
        /// Transaction begun on conn by each entry point. Every private helper passes it to its DAO
        /// calls so that all writes of one operation commit or roll back together.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// DAO fields are rebuilt on conn by each transactional entry point before its helpers run.
        /// A helper's DAO is bound to the current connection only when that entry point created it.
        /// </summary>
        private ContaPagarReceberDAO rmContaPagarReceberDAO;
        private PagamentoDAO rmPagamentoDAO;
        private ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        private CaixaMovimentoDAO rmCaixaMovimentoDAO;
        private Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        /// <summary>
        /// Shared title model. efetuarPagamento and efetuarRecebimento set the write-off fields on
        /// it, and geraContasPagarPagamento then overwrites most fields of the same object to
        /// insert the balance child. The cheque helpers either replace it or update it in place.
        /// </summary>
        private ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
        /// <summary>
        /// Payment header shared by all helpers. Its IdPagamento links form rows, movements,
        /// cheques and written-off titles to the payment. geraPagamento fills it, and the Refazer
        /// methods set IdPagamento from model.pagamento_id.
        /// </summary>
        private Pagamento rmPagamento = new Pagamento();
        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private PagamentoFormaDAO rmPagamentoFormaDAO;
        private PagamentoForma rmPagamentoForma;
        private RecebimentoFormaDAO rmRecebimentoFormaDAO;
        private RecebimentoForma rmRecebimentoForma;
        /// <summary>
        /// Movement model reused between inserts. geraContaMovimentacao and
        /// geraContaMovimentacao1para1 replace it with a new object. The cheque movement helpers
        /// overwrite fields on the existing one, so any field they leave out keeps the previous
        /// insert's value.
        /// </summary>
        private ContaMovimentacao rmContaMovimentacao = new ContaMovimentacao();
        /// <summary>
        /// Set by buscaFormaPagamento and BuscaFormaPagamentoReceber from the form of the current
        /// row. geraContaMovimentacao and the cheque-title builders read its accounts and centers,
        /// so that lookup has to run first.
        /// </summary>
        private FormaPagamento rmFormaPagamento = new FormaPagamento();
        private CaixaMovimento rmCaixaMovimento = new CaixaMovimento();

        /// <summary>
        /// Static id of the last title inserted by GeraFatura; the same id is also appended to
        /// ArrayIdContaPagarReceber.
        /// </summary>
        public static int IdContaPagarReceber;

        /// <summary>
        /// Deletes one title after permission checks and writes an audit row. NomeForm picks the
        /// audit title and the note id shown in the audit text: payable and issued-cheque forms use
        /// nf_entrada_id, receivable and received-cheque forms use nf_saida_id, and any other name
        /// leaves the title empty and the id 0. Returns the DAO result, or false when a right is
        /// missing.
        /// </summary>
        public bool ExcluirRegistro(ContaPagarReceber model, string NomeForm)
        {
            bool _ret = false;
            String Titulo = "";
            int IdNota = 0;
            if (NomeForm == "FrmContasPagarDetalhe")
            {
                Titulo = "Contas a Pagar";
                IdNota = model.nf_entrada_id;
            }
            if (NomeForm == "FrmContasReceberDetalhe")
            {
                Titulo = "Contas a Receber";
                IdNota = model.nf_saida_id;
            }
            if (NomeForm == "FrmChequesEmitidosDetalhe")
            {
                Titulo = "Cheques Emitidos";
                IdNota = model.nf_entrada_id;
            }
            if (NomeForm == "FrmChequesRecebidosDetalhe")
            {
                Titulo = "Cheques Recebidos";
                IdNota = model.nf_saida_id;
            }
            try
            {
                // The delete right "D" on the calling form is checked first; without it nothing is
                // touched.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // A title tied to an outgoing invoice (nf_saida_id above zero) also needs the
                // separate ExcluirContaReceberGeradaSistema right, whichever form is calling.
                if (Convert.ToInt32(model.nf_saida_id.ToString()) > 0)
                {
                    if (!UteisForms.Permissoes("D", "ExcluirContaReceberGeradaSistema", ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Documento não pode ser alterado!\nLançamento originado de uma nota fiscal !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    // Runs with a null transaction. The audit row is written only after the delete
                    // returns, so a delete that throws leaves no audit entry.
                    _ret = new ContaPagarReceberDAO(conn).ExcluirRegistro(model, null);
                    // Audit type "2" marks a deletion. The text records id, document, person,
                    // value, emission and due dates, and the note id chosen above.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                                     UteisForms.DataServidor(),
                                     Titulo,
                                     "Excluir o registro : " + model.conta_pagar_receber_id + " doc.n° : " + model.numero_documento + " Nome: " + model.pessoa_id + " - " + model.nome_pessoa + " - Valor:" + model.valor + " - Emissao:" + UteisForms.formataData(model.data_emissao.ToString()) + " - Venc.:" + UteisForms.formataData(model.data_vencimento.ToString()) + " - IdNota:" + IdNota.ToString(),
                                     NomeForm,
                                     "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.conta_pagar_receber_id + " documento n° : " + model.numero_documento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Failures are passed to the caller; no message box is shown here for them.
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Returns whatever LoginDAO.LocalizarLoginClonado gives for idLogin; the Login created
        /// first is replaced by that result.
        /// </summary>
        public Login RetornaLoginBaixa(int idLogin)
        {
            Login model = new Login();
            using (SqlConnection conn = new DB.ConexaoSql().Open())
            {
                model = new LoginDAO(conn).LocalizarLoginClonado(idLogin);
            }
            return model;
        }

        /// <summary>
        /// Loads one title from its id given as text. Returns null for an empty string or for text
        /// that UteisForms.ValidaConvertStringTOInt rejects, so callers must handle null before
        /// reading fields.
        /// </summary>
        public ContaPagarReceber LocalizarRegistro(string Id)
        {
            ContaPagarReceber model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql conexao = new DB.ConexaoSql();
                    using (SqlConnection conn = conexao.Open())
                    {
                        model = new ContaPagarReceberDAO(conn).LocalizarRegistro(Int32.Parse(Id), null);
                        // Close is called explicitly, and the using block then disposes the
                        // connection as well.
                        conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Returns the observation stored on a payment header. It returns an empty string when
        /// IdPagamento is 0 or no payment is found.
        /// </summary>
        public String RetornaObservacaoPagamento(int IdPagamento)
        {
            String Retorno = "";
            if (IdPagamento == 0)
                return "";
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    Pagamento rm = new PagamentoDAO(conn).LocalizarRegistro(new object[] { IdPagamento, null });
                    if (rm != null)
                        Retorno = rm.Observacao;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Inserts or updates a title together with its cost-center split. Validation runs before
        /// any connection is opened. _acao "alterar" then needs the "A" right and updates; any
        /// other value needs the "I" right and inserts. Returns true on success and false on failed
        /// validation or a missing right; exceptions are logged through MsgErroException and
        /// rethrown.
        /// </summary>
        public bool SalvarRegistro(ContaPagarReceber model, ContaPagarReceberRateio Rateio, string _acao, Form Form, string NomeForm, Boolean ExibirMensagem)
        {

            // The audit title follows the calling form; an unknown form name leaves it empty.
            String Titulo = "";
            if (NomeForm == "FrmContasPagarDetalhe") Titulo = "Contas a Pagar";
            if (NomeForm == "FrmContasReceberDetalhe") Titulo = "Contas a Receber";
            if (NomeForm == "FrmChequesEmitidosDetalhe") Titulo = "Cheques Emitidos";
            if (NomeForm == "FrmChequesRecebidosDetalhe") Titulo = "Cheques Recebidos";

            if (!ValidaSalvar(model, Form))
                return false;

            bool _ret = false;
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        // No transaction is passed, so the update and the audit insert that
                        // follows are separate writes.
                        rmContaPagarReceberDAO.AtualizarRegistro(model, Rateio, null);

                        // record the new values even if they were null          
                        if (model.data_vencimento_inicial == null) model.data_vencimento_inicial = model.data_vencimento.ToString();
                        if (model.valor_inicial == null) model.valor_inicial = model.valor.ToString();

                        // Example: with valor 150 and no stored valor_inicial, both "Valor Atual"
                        // and "Valor Orig" read 150 in this audit text. Audit type "1" marks an
                        // update.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                                     UteisForms.DataServidor(),
                                     Titulo,
                                     "Alterou o registro : " + model.conta_pagar_receber_id + " doc.n° : " + model.numero_documento + " Nome: " + model.pessoa_id + " - " + model.nome_pessoa + " - Valor Atual:" + model.valor + " - Valor Orig:" + model.valor_inicial + " - Venc. Atual:" + UteisForms.formataData(model.data_vencimento.ToString()) + " - Venc. Orig.:" + model.data_vencimento_inicial,
                                     NomeForm,
                                     "1", UteisEmpresa.IdEmpresa);
                        // When ExibirMensagem is false the save succeeds silently and only the
                        // return value reports it.
                        if (ExibirMensagem)
                        {
                            MessageBox.Show("Registro : " + model.conta_pagar_receber_id + " documento nº : " + model.numero_documento + " alterado com sucesso!",
                                                    "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        _ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        // Audit type "0" marks an insert; the text reads conta_pagar_receber_id
                        // from the model after InserirRegistro has run.
                        rmContaPagarReceberDAO.InserirRegistro(model, Rateio, null);
                        AuditoriaDAO.InsereRegistro(model.conta_pagar_receber_id,
                                     UteisForms.DataServidor(),
                                     Titulo,
                                     "Inseriu o registro : " + model.conta_pagar_receber_id + " documento n° : " + model.numero_documento,
                                     NomeForm,
                                     "0", UteisEmpresa.IdEmpresa);

                        if (ExibirMensagem)
                        {
                            MessageBox.Show("Registro : " + model.conta_pagar_receber_id + " documento n° : " + model.numero_documento + " inserido com sucesso!",
                                                    "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        _ret = true;
                    }
                    // Close runs before the using block ends; the block disposes the connection
                    // either way.
                    banco.Close();
                }
            }
            catch (Exception ex)
            {
                // The message names the method and the exception text, and the exception is then
                // passed on to the caller.
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Updates a title through ContaPagarReceberDAO.EditarRegistro and audits it under the
        /// given IdLogin, with TextoAlteracao appended to the text. Only _acao "alterar" writes
        /// anything and shows a confirmation. Any other value validates, opens and closes a
        /// connection, and returns false.
        /// </summary>
        public bool EditarRegistro(ContaPagarReceber model,  string _acao, Form Form, string NomeForm, string TextoAlteracao, int IdLogin)
        {

            String Titulo = "";
            if (NomeForm == "FrmContasPagarDetalhe") Titulo = "Contas a Pagar";
            if (NomeForm == "FrmContasReceberDetalhe") Titulo = "Contas a Receber";
            if (NomeForm == "FrmChequesEmitidosDetalhe") Titulo = "Cheques Emitidos";
            if (NomeForm == "FrmChequesRecebidosDetalhe") Titulo = "Cheques Recebidos";

            // Same validation as SalvarRegistro: a null form, a missing mandatory field or
            // pessoa_id -1 stops the save before any connection is opened.
            if (!ValidaSalvar(model, Form))
                return false;

            bool _ret = false;
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                    if (_acao == "alterar")
                    {
                        rmContaPagarReceberDAO.EditarRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(IdLogin,
                                     UteisForms.DataServidor(),
                                     Titulo,
                                     "Alterou o registro : " + model.conta_pagar_receber_id + " documento nº : " + model.numero_documento + " " + TextoAlteracao,
                                     NomeForm,
                                     "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.conta_pagar_receber_id + " documento nº : " + model.numero_documento + " alterado com sucesso!",
                                                "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        _ret = true;
                    }
                    banco.Close();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : ContaPagarReceberBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Returns false for a null form without showing a message. UteisForms.campoObrigatorio
        /// checks the form's mandatory controls. pessoa_id -1 means no person was chosen, and the
        /// message names the Fornecedor field whichever form is calling.
        /// </summary>
        public bool ValidaSalvar(ContaPagarReceber model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            if (model.pessoa_id == -1)
            {
                MessageBox.Show("Prenchimento obrigatório do campo : Fornecedor", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the cost-center split of a title. It follows the same rule as LocalizarRegistro:
        /// an empty or non-numeric id gives null.
        /// </summary>
        public ContaPagarReceberRateio LocalizarRegistroRateio(string Id)
        {
            ContaPagarReceberRateio model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql conexao = new DB.ConexaoSql();
                    using (SqlConnection conn = conexao.Open())
                    {
                        model = new ContaPagarReceberRateioDAO(conn).LocalizarRegistro(Int32.Parse(Id), null);
                        conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Lists the open titles of one person for the calling form. Form names map to a direction
        /// and a type: payables P/CP, receivables R/CR, issued cheques P/CHE, received cheques
        /// R/CHR. An unknown name leaves both empty, so the filters compare against empty strings.
        /// </summary>
        public DataTable CarregaTituloAberto(int IdPessoa, string NomeForm)
        {
            string ReceberPagar = "";
            String Tipo = "";
            if (NomeForm == "FrmContasPagarDetalhe")
            {
                ReceberPagar = "P";
                Tipo = "CP";
            }
            if (NomeForm == "FrmContasReceberDetalhe")
            {
                ReceberPagar = "R";
                Tipo = "CR";
            }
            if (NomeForm == "FrmChequesEmitidosDetalhe")
            {
                ReceberPagar = "P";
                Tipo = "CHE";
            }
            if (NomeForm == "FrmChequesRecebidosDetalhe")
            {
                ReceberPagar = "R";
                Tipo = "CHR";
            }

            // Open means situacao 'A' and no payment date, limited to the current company. The
            // NOLOCK hints read without shared locks, so rows from uncommitted transactions can
            // appear.
            String sql = " SELECT CP.conta_pagar_receber_id , CP.numero_documento , CP.data_emissao , CP.data_vencimento , " +
                       "        CP.valor , CP.data_pagamento , CP.valor_pago, TD.nome_tipo_documento , CP.observacao " +
                       "   FROM conta_pagar_receber CP (NOLOCK) " +
                       "  INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id) " +
                       "  WHERE CP.SITUACAO = 'A' AND CP.empresa_id = " + UteisEmpresa.IdEmpresa +
                       "  and CP.receber_pagar = '" + ReceberPagar + "' AND CP.tipo = '" + Tipo + "' AND CP.data_pagamento is null " +
                       "  AND CP.pessoa_id = " + IdPessoa;
            // For receivables, titles whose boleto was already printed are left out of the list.
            if (Tipo == "CR")
                sql += " AND  CP.boleto_impresso = 'N' ";

            DataTable tbl = null;
            try
            {
                tbl = UteisForms.getDataTable(sql);
            }
            catch (Exception ex)
            {
                // throw; passes the exception on with its original stack trace.
                throw;
            }
            return tbl;
        }

        /// <summary>
        /// Loads a person by id text, filtered by tipo_pessoa; an empty or non-numeric id gives
        /// null.
        /// </summary>
        public Pessoa LocalizarPessoa(string Id, string tipo_pessoa)
        {
            Pessoa model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql conexao = new DB.ConexaoSql();
                    using (SqlConnection conn = conexao.Open())
                    {
                        model = new PessoaDAO(conn).LocalizarRegistroTipoPessoa(Int32.Parse(Id), tipo_pessoa);
                        conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Returns the PagamentoForma rows of one payment as an ArrayList, in the order the DAO
        /// yields them. An id with no rows gives an empty list.
        /// </summary>
        public ArrayList CarregaPagamentoForma(int IdPagamento)
        {
            ArrayList lista = new ArrayList();
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    PagamentoFormaDAO rmPagamentoFormaDAO = new PagamentoFormaDAO(conn);
                    lista.Clear();
                    foreach (PagamentoForma model in rmPagamentoFormaDAO.TodosRegistros(" WHERE E.pagamento_id   = " + IdPagamento))
                    {
                        lista.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Wraps ContaPagarReceberDAO.ChequeProprio for one payment and type into an ArrayList of
        /// ChequeProprio items.
        /// </summary>
        public ArrayList CarregaChequeProprio(int IdPagamento, String Tipo)
        {
            ArrayList lista = new ArrayList();
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    foreach (ChequeProprio rm in rmContaPagarReceberDAO.ChequeProprio(IdPagamento, Tipo))
                    {
                        lista.Add(rm);
                    }
                    banco.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Wraps ContaPagarReceberDAO.ChequeTerceiro for one payment and type into an ArrayList of
        /// ChequeTerceiro items.
        /// </summary>
        public ArrayList CarregaChequeTerceiro(int IdPagamento, string Tipo )
        {
            ArrayList lista = new ArrayList();
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    foreach (ChequeTerceiro rm in rmContaPagarReceberDAO.ChequeTerceiro(IdPagamento, Tipo))
                    {
                        lista.Add(rm);
                    }
                    banco.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Lists the account movements of a payment by form as ContaMovimentacaoFormaPagamento
        /// items.
        /// </summary>
        public ArrayList CarregaContaMovimentacao(int IdPagamento)
        {
            ArrayList lista = new ArrayList();
            try
            {
                DB.ConexaoSql banco = new DB.ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    ContaMovimentacaoDAO rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    foreach (ContaMovimentacaoFormaPagamento rm in rmContaMovimentacaoDAO.FormaPagamentos(IdPagamento))
                    {
                        lista.Add(rm);
                    }
                    banco.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Settles payable titles in one transaction. A non-zero static PagamentoDAO.IdPagamento
        /// means an earlier payment is being redone; it is first removed unless one of its issued
        /// cheques is already compensated. Then a new "CP" header is created, each row of the forms
        /// grid is recorded and given its destination postings, and each selected title with a
        /// positive paid value is written off. A failed form check rolls back and returns false;
        /// exceptions are shown and rolled back.
        /// </summary>
        public bool GeraPagamento(DataGridView _gridSaidaPagamento, DataGridView _gridPagamentoSelecionado,
                                    DataGridView _gridChequeProprio, DataGridView _gridChequeTerceiro,
                                    ContaPagarReceberDadosPagRec model, string PagarReceber, string NomeForm)
        {

            if (!ValidaPagamento(model))
                return false;

            bool _ret = true;
            try
            {
                // conn and the DAOs are fields because the private helpers below use them instead
                // of parameters. They have to be assigned before BeginTransaction and before any
                // helper call.
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmPagamentoFormaDAO = new PagamentoFormaDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    tran = conn.BeginTransaction();

                    // A non-zero static PagamentoDAO.IdPagamento means an existing payment is
                    // being redone, so its header and movements are deleted first, inside the same
                    // transaction.
                    if (PagamentoDAO.IdPagamento != 0)
                    {
                        excluiPagamento(PagamentoDAO.IdPagamento);
                        excluiContaMovimento(PagamentoDAO.IdPagamento);
                        
                        // verificaPagamentos returns true when a CHE title linked to that payment
                        // already has a payment date; then the whole operation is rolled back and
                        // nothing changes. Otherwise ContaPagarReceberDAO.ExcluiPagamentos runs
                        // for direction "P" on that payment.
                        if (!verificaPagamentos(PagamentoDAO.IdPagamento))
                        {
                            rmContaPagarReceberDAO.ExcluiPagamentos(tran, "P", PagamentoDAO.IdPagamento, true);
                        }
                        else
                        {
                            tran.Rollback();
                            return false;
                        }
                    }

                    // Creates the new header; every later insert in this call links to
                    // rmPagamento.IdPagamento.
                    geraPagamento(model, "CP");

                    // Declared outside the loop, so once the loop ends it holds the form id of the
                    // last grid row, and that value goes to efetuarPagamento for every title
                    // below. With no form rows it stays 0.
                    int IdFormaPagamento = 0;

                    if (_gridSaidaPagamento.RowCount > 0)
                    {
                        for (int i = 0; i <= _gridSaidaPagamento.Rows.Count - 1; i++)
                        {
                            Decimal ValorPagamento = 0;
                            // Forms grid layout: cell 1 is the form id and cell 3 the amount. Both
                            // are parsed from text, so an empty or null cell throws and ends in
                            // the catch below.
                            IdFormaPagamento = Convert.ToInt32(_gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                            ValorPagamento = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());
                            // The form row is written before the form checks run; if a check
                            // fails, the rollback removes it again.
                            gravaPagamentos(rmPagamento.IdPagamento, IdFormaPagamento, ValorPagamento);
                            if (!buscaFormaPagamento(IdFormaPagamento, ValorPagamento, _gridChequeProprio, _gridChequeTerceiro, model, "P", NomeForm))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                    }

                    if (_gridPagamentoSelecionado.Rows.Count > 0)
                    {
                        // Conta_bancaria_id -1 means no account was chosen and is stored as 0. It
                        // is read after the forms loop, so an account that buscaFormaPagamento
                        // copied in from a form with exibir_conta_pagamento "N" is the one used
                        // for the titles.
                        Int32 IdContaBancaria = 0;
                        if (model.Conta_bancaria_id != -1)
                            IdContaBancaria = model.Conta_bancaria_id;

                        Int32 IdLocalPagamento = model.local_pagamento_id;
                        for (int i = 0; i <= _gridPagamentoSelecionado.Rows.Count - 1; i++)
                        {
                            // Titles grid layout: cell 0 is the title id, 1 the document number, 2
                            // the name and 3 the due date. Cells 5, 6, 9 and 10 hold the values
                            // passed to the write-off.
                            Decimal Verificado = Convert.ToDecimal(_gridPagamentoSelecionado.Rows[i].Cells[10].Value);
                            Decimal ValorAtual = Convert.ToDecimal(_gridPagamentoSelecionado.Rows[i].Cells[7].Value);
                            String DataVencimento = _gridPagamentoSelecionado.Rows[i].Cells[3].Value.ToString();
                            Decimal Valor = Convert.ToDecimal(_gridPagamentoSelecionado.Rows[i].Cells[5].Value);
                            Decimal ValorDesconto = Convert.ToDecimal(_gridPagamentoSelecionado.Rows[i].Cells[6].Value);
                            Decimal ValorPago = Convert.ToDecimal(_gridPagamentoSelecionado.Rows[i].Cells[9].Value);
                            Int32 IdContaPagarReceber = Convert.ToInt32(_gridPagamentoSelecionado.Rows[i].Cells[0].Value);
                            String NumeroDoc = _gridPagamentoSelecionado.Rows[i].Cells[1].Value.ToString();
                            String Nome = _gridPagamentoSelecionado.Rows[i].Cells[2].Value.ToString();

                            // Rows with a paid value of zero or less are skipped entirely, with no
                            // movement and no write-off.
                            if (ValorPago > 0)
                            {
                                // With PagarConta1para1 "S", one debit movement per title is
                                // posted here. buscaFormaPagamento posts cash movements per form
                                // only when the setting is "N", so the two paths never both post
                                // for the same payment.
                                if (ConfiguracaoSistema.PagarConta1para1 == "S")
                                {
                                    // Pagar Conta 1 a 1
                                    geraContaMovimentacao1para1(IdContaPagarReceber, model.Data, model.Observacao, ValorPago, NumeroDoc, Nome, "P", IdContaBancaria);
                                }
                                // baixar títulos/efetuar pagamentos
                                efetuarPagamento(IdContaPagarReceber, IdContaBancaria, IdLocalPagamento, IdFormaPagamento, Valor, ValorDesconto, ValorPago, Verificado, model.Data, PagarReceber, NomeForm, DataVencimento);
                            }
                        }
                    }
                    // The commit happens only after all forms and titles have been processed.
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                // The rollback undoes every write made through tran in this call, including the
                // deletion of the earlier payment.
                tran.Rollback();
            }
            return _ret;
        }

        /// <summary>
        /// Rebuilds the account movements of an existing payment without touching titles or forms.
        /// It deletes the movements of model.pagamento_id and, when PagarConta1para1 is "S", posts
        /// one debit per grid row with a positive paid value. With the setting "N" it only deletes.
        /// </summary>
        public bool RefazerPagamento(DataGridView _gridSaidaPagamento, ContaPagarReceberDadosPagRec model, string PagarReceber)
        {

            if (!ValidaPagamento(model))
                return false;

            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmPagamentoFormaDAO = new PagamentoFormaDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    tran = conn.BeginTransaction();

                    // Setting rmPagamento.IdPagamento makes the new movements link back to the
                    // same payment.
                    rmPagamento.IdPagamento = model.pagamento_id;

                    if (rmPagamento.IdPagamento != 0)
                    {
                        excluiContaMovimento(rmPagamento.IdPagamento);
                    }

                    if (_gridSaidaPagamento.Rows.Count > 0)
                    {
                        Int32 IdContaBancaria = 0;
                        if (model.Conta_bancaria_id != -1)
                            IdContaBancaria = model.Conta_bancaria_id;

                        Int32 IdLocalPagamento = model.local_pagamento_id;
                        for (int i = 0; i <= _gridSaidaPagamento.Rows.Count - 1; i++)
                        {
                            Decimal Verificado = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[10].Value);
                            Decimal ValorAtual = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[7].Value);
                            Decimal Valor = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[5].Value);
                            Decimal ValorDesconto = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[6].Value);
                            Decimal ValorPago = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[9].Value);
                            Int32 IdContaPagarReceber = Convert.ToInt32(_gridSaidaPagamento.Rows[i].Cells[0].Value);
                            String NumeroDoc = _gridSaidaPagamento.Rows[i].Cells[1].Value.ToString();
                            String Nome = _gridSaidaPagamento.Rows[i].Cells[2].Value.ToString();

                            if (ValorPago > 0)
                            {
                                if (ConfiguracaoSistema.PagarConta1para1 == "S")
                                {
                                    // Pagar Conta 1 a 1
                                    geraContaMovimentacao1para1(IdContaPagarReceber, model.Data, model.Observacao, ValorPago, NumeroDoc, Nome, "P", IdContaBancaria);
                                }
                            }
                        }
                    }
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                tran.Rollback();
            }
            return _ret;
        }

        /// <summary>
        /// Reverses a payment or receipt in one transaction. It deletes the header, account
        /// movements, till movements, credit vouchers and balance-child titles, calls
        /// EstornarContasPagarReceber for the given tipo, and writes audit type "3". Needs the "E"
        /// right on FrmPagamento. A pagamentoId of 0 skips the deletions but still audits and
        /// commits.
        /// </summary>
        public bool EstornarPagamento_Recebimento(int pagamentoId, string tipo)
        {
            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    String NomeForm = "FrmPagamento";
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmPagamentoFormaDAO = new PagamentoFormaDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                    rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                    tran = conn.BeginTransaction();

                    // The right is checked after BeginTransaction. Returning here leaves the using
                    // block, which closes the connection; closing a SqlConnection rolls back its
                    // uncommitted transaction.
                    if (!UteisForms.Permissoes("E", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem permissão para estornar Pagamento/Recebimento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (pagamentoId != 0)
                    {
                        excluiPagamento(pagamentoId);
                        excluiContaMovimento(pagamentoId);
                        excluiCaixaMovimento(pagamentoId);
                        excluiValeCredito(pagamentoId);
                        // Balance children are found through the titles that still carry this
                        // pagamento_id, and they are deleted before those titles are reversed.
                        ApagarFilhas(pagamentoId);
                        rmContaPagarReceberDAO.EstornarContasPagarReceber(tran, tipo, pagamentoId);

                    }
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                       UteisForms.DataServidor(),
                       "Estorno Pagamentos",
                       "Estornou o pagamento  nº: " + pagamentoId.ToString(),
                       NomeForm,
                       "3", UteisEmpresa.IdEmpresa);

                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                tran.Rollback();
            }
            return _ret;
        }

        /// <summary>
        /// Deletes the balance-child titles of each title linked to a payment. The titles are
        /// listed on a separate connection with no transaction, while each deletion goes through
        /// the shared rmContaPagarReceberDAO and tran. Errors go to UteisForms.ArquivoLogErros and
        /// become a false return instead of an exception.
        /// </summary>
        private Boolean ApagarFilhas(int idPagamento)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                    String Where = " WHERE  CP.pagamento_id = " + idPagamento;

                    foreach (ContaPagarReceber rm in rmContaPagarReceberDAO.TodosRegistros(Where, null))
                    {

                        if (rm != null)
                        {
                            // Passes the parent id; ExcluirFilha matches it against
                            // conta_pagar_receber_filha_id, the field geraContasPagarPagamento
                            // sets on each child.
                            apagaContaReceberFilha(rm.conta_pagar_receber_id);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// local_pagamento_id -1 means no place was chosen, and a null Data means no payment date.
        /// Either one shows a message and stops the operation before any connection is opened.
        /// </summary>
        private bool ValidaPagamento(ContaPagarReceberDadosPagRec model)
        {
            if (model.local_pagamento_id == -1)
            {
                MessageBox.Show("Prenchimento obrigatório do campo : Local Pagamento", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (model.Data == null)
            {
                MessageBox.Show("Prenchimento obrigatório do campo : Data Pagamento", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Posts one account movement for a single settled title; it runs when a one-to-one setting
        /// is "S". The title is reloaded inside tran for its chart account, revenue center and
        /// form. Tipo "P" gives a debit labelled Pagto.; any other value gives a credit labelled
        /// Recto. A title that is not found posts nothing.
        /// </summary>
        private void geraContaMovimentacao1para1(int IdContaPagarReceber, DateTime? DataLancamento, String Observacao, decimal Valor, String NumeroDoc, string Nome, string Tipo, int idContaBancaria)
        {
            try
            {
                ContaPagarReceber model = new ContaPagarReceber();
                model = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);
                if (model != null)
                {
                    // A fresh object is created, so nothing from the previous movement carries
                    // into this one.
                    rmContaMovimentacao = new ContaMovimentacao();
                    rmContaMovimentacao.plano_conta_id = model.plano_conta_id;
                    rmContaMovimentacao.conta_bancaria_id = idContaBancaria;
                    rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                    rmContaMovimentacao.centro_receita_id = model.centro_receita_id;
                    rmContaMovimentacao.centro_custo_id = 0;
                    rmContaMovimentacao.data_lancamento = DataLancamento;
                    if (Tipo == "P")
                    {
                        rmContaMovimentacao.valor_debito = Valor;
                        rmContaMovimentacao.observacao = "Pagto. Tit.: " + NumeroDoc + " - " + Nome;
                    }
                    else
                    {
                        rmContaMovimentacao.valor_credito = Valor;
                        rmContaMovimentacao.observacao = "Recto. Tit.: " + NumeroDoc + " - " + Nome;
                    }
                    // History code 2 is the same one geraContaMovimentacao uses; the cheque
                    // movement helpers use 1.
                    rmContaMovimentacao.historico_id = 2;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = 0;
                    rmContaMovimentacao.nf_entrada_id = 0;
                    rmContaMovimentacao.nf_saida_id = 0;
                    rmContaMovimentacao.data_competencia = DataLancamento;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacao.forma_pagamento_id = model.forma_pagamento_id;
                    rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes off one payable title on the shared rmContaPagarReceber model and audits it as
        /// type "5". When Saldo is above zero it also creates a child title for the balance. Any
        /// error is shown in a message box and returned as false rather than thrown, so the caller
        /// carries on with the next title.
        /// </summary>
        private bool efetuarPagamento(int IdContaPagarReceber, int IdContaBancaria, int IdLocalPagamento, int IdFormaPagamento, decimal ValorDesconto, decimal ValorJuros, decimal ValorPago, decimal Saldo, DateTime? Data, String PagarReceber, String NomeForm, String DataVencimento)
        {
            bool _ret = true;
            try
            {
                rmContaPagarReceber.conta_pagar_receber_id = IdContaPagarReceber;
                rmContaPagarReceber.valor_desconto = ValorDesconto;
                rmContaPagarReceber.valor_juros = ValorJuros;
                rmContaPagarReceber.valor_pago = ValorPago;
                rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
                rmContaPagarReceber.local_pagamento_id = IdLocalPagamento;
                rmContaPagarReceber.data_pagamento = Data;
                rmContaPagarReceber.pagamento_id = rmPagamento.IdPagamento;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                // The write-off stamp takes the server clock, while data_pagamento takes the
                // payment date passed in Data.
                rmContaPagarReceber.data_hora_baixa = UteisForms.DataServidor();
                rmContaPagarReceber.usuario_baixa_id = ConfigRetaguarda.IdUsuario;
                try
                {
                    rmContaPagarReceberDAO.efetuarPagamento(rmContaPagarReceber, tran);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                       UteisForms.DataServidor(),
                       "Baixa Contas Pagar",
                       "Efetuou o pagamento  nº: " + IdContaPagarReceber.ToString() + " valor pago : " + ValorPago.ToString(),
                       NomeForm,
                       "5", UteisEmpresa.IdEmpresa);
                    if (Saldo > 0)
                    {
                        // The child reuses rmContaPagarReceber, so it is created only after the
                        // write-off call has already used the object's values.
                        geraContasPagarPagamento(IdContaPagarReceber, Saldo, PagarReceber, DataVencimento);
                    }

                }
                catch (Exception)
                {
                    _ret = false;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                _ret = false;
            }
            return _ret;
        }

        /// <summary>
        /// Creates a new open title for the unpaid Saldo of a partly settled title. It copies
        /// person, accounts, department, document and notes from the reloaded parent and links back
        /// through conta_pagar_receber_filha_id. It fills the shared rmContaPagarReceber, so fields
        /// not assigned here, such as forma_pagamento_id, usuario_baixa_id and data_hora_baixa,
        /// keep what the write-off just set. Errors are shown and returned as false.
        /// </summary>
        private bool geraContasPagarPagamento(int IdContaPagarReceber, Decimal Saldo, String PagarReceber, String DataVencimento)
        {
            bool _ret = true;
            try
            {
                DateTime Hoje = DateTime.Now;
                ContaPagarReceber rmContaPagarReceberConsulta = new ContaPagarReceber();
                // Reloaded inside tran, so the values read are those after the write-off. A parent
                // that is not found creates nothing and still returns true.
                rmContaPagarReceberConsulta = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);
                if (rmContaPagarReceberConsulta != null)
                {
                    rmContaPagarReceber.tipo = rmContaPagarReceberConsulta.tipo;
                    rmContaPagarReceber.pessoa_id = rmContaPagarReceberConsulta.pessoa_id;
                    rmContaPagarReceber.plano_conta_id = rmContaPagarReceberConsulta.plano_conta_id;
                    rmContaPagarReceber.centro_receita_id = 0;
                    rmContaPagarReceber.departamento_id = rmContaPagarReceberConsulta.departamento_id;
                    rmContaPagarReceber.tipo_documento_id = rmContaPagarReceberConsulta.tipo_documento_id;
                    rmContaPagarReceber.nf_entrada_id = rmContaPagarReceberConsulta.nf_entrada_id;
                    rmContaPagarReceber.nf_saida_id = rmContaPagarReceberConsulta.nf_saida_id;

                    rmContaPagarReceber.data_lancamento = UteisForms.DataServidor();
                    rmContaPagarReceber.data_emissao = UteisForms.DataServidor();
                    // Due date rule: with the setting "S" the child keeps the parent's due date.
                    // Otherwise it keeps that date only if it is later than the server date, and
                    // falls back to the server date if not. Example: a title due last week gets
                    // today's server date, while one due next month keeps its date.
                    if (ConfiguracaoSistema.gerar_conta_filha_com_data_vecimento_original == "S")
                    {
                        // DataVencimento is grid text parsed with the current culture; text that
                        // is not a date throws and is caught below.
                        rmContaPagarReceber.data_vencimento = Convert.ToDateTime(DataVencimento);
                    }
                    else
                    {
                        if (Convert.ToDateTime(DataVencimento) > UteisForms.DataServidor())
                        {
                            rmContaPagarReceber.data_vencimento = Convert.ToDateTime(DataVencimento);
                        }
                        else
                        {
                            rmContaPagarReceber.data_vencimento = UteisForms.DataServidor();
                        }
                    }

                    rmContaPagarReceber.data_pagamento = null;
                    rmContaPagarReceber.data_devolucao = null;
                    rmContaPagarReceber.numero_documento = rmContaPagarReceberConsulta.numero_documento;
                    rmContaPagarReceber.valor_nota = rmContaPagarReceberConsulta.valor_nota;
                    rmContaPagarReceber.valor_documento = rmContaPagarReceberConsulta.valor_documento;
                    // Example: a title of 500 settled with 300 and a Saldo of 200 yields a child
                    // with valor and valor_atualizado of 200, and zero discount, interest and paid
                    // value.
                    rmContaPagarReceber.valor = Saldo;
                    rmContaPagarReceber.valor_desconto = 0;
                    rmContaPagarReceber.valor_juros = 0;
                    rmContaPagarReceber.valor_pago = 0;
                    rmContaPagarReceber.valor_atualizado = Saldo;
                    rmContaPagarReceber.conta_bancaria_id = rmContaPagarReceberConsulta.conta_bancaria_id;
                    rmContaPagarReceber.agencia = "";
                    rmContaPagarReceber.banco_id = 0;
                    rmContaPagarReceber.emitente_id = 0;
                    rmContaPagarReceber.local_pagamento_id = 0;
                    rmContaPagarReceber.observacao = rmContaPagarReceberConsulta.observacao;
                    rmContaPagarReceber.conciliado = "N";
                    rmContaPagarReceber.cheque_devolvido = "N";
                    rmContaPagarReceber.alinea = "";
                    // The direction comes from the caller's PagarReceber, not from the parent.
                    rmContaPagarReceber.receber_pagar = PagarReceber;

                    rmContaPagarReceber.conta_pagar_receber_filha_id = IdContaPagarReceber;
                    rmContaPagarReceber.conta_emitente = "";
                    rmContaPagarReceber.pagamento_id = 0;
                    rmContaPagarReceber.sincronizado = "S";
                    rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;

                    // The split is read on conn inside tran. When the parent has one, it is reused
                    // at 100 percent; when it has none, null is passed and the child is inserted
                    // without a split.
                    ContaPagarReceberRateioDAO rmContaPagarReceberRateio = new ContaPagarReceberRateioDAO(conn);
                    ContaPagarReceberRateio modelRateio = new ContaPagarReceberRateio();
                    modelRateio = rmContaPagarReceberRateio.LocalizarRegistro(IdContaPagarReceber, tran);

                    if (modelRateio != null)
                    {
                        modelRateio.IdCentroCusto = modelRateio.IdCentroCusto;
                        modelRateio.Percentual = 100;
                    }
                    try
                    {
                        rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, modelRateio, tran);
                    }
                    catch (Exception)
                    {
                        _ret = false;
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                _ret = false;
            }
            return _ret;
        }

        /// <summary>
        /// Applies the destination rules of one payment form for a payable. destino "1" posts a
        /// cash debit, but only when PagarConta1para1 is "N". destino "3" checks and creates own
        /// cheques, and "4" compensates the selected third-party cheques. Other destinations add
        /// nothing beyond the form row already written. A failed check shows a message and returns
        /// false, which makes GeraPagamento roll back.
        /// </summary>
        private bool buscaFormaPagamento(int IdFormaPagamento, decimal Valor, DataGridView _gridChequeProprio, DataGridView _gridChequeTerceiro, ContaPagarReceberDadosPagRec model, string TipoConta, string NomeForm)
        {
            bool _ret = true;
            try
            {
                // Loaded into the shared field so that geraContaMovimentacao and
                // gerarContasPagarChequeProprio can read its accounts. An unknown form id leaves
                // nothing to do, and the method returns true.
                rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, tran);

                if (rmFormaPagamento != null)
                {
                    //  destino : 1 = Carteira
                    if (rmFormaPagamento.destino == "1")
                    {
                        if (ConfiguracaoSistema.PagarConta1para1 == "N")
                        {
                            // exibir_conta_pagamento "S" means the user must have picked an
                            // account. "N" replaces model.Conta_bancaria_id with the form's own
                            // account, which also changes the account GeraPagamento later uses for
                            // the titles.
                            if (rmFormaPagamento.exibir_conta_pagamento == "S")
                            {
                                if (model.Conta_bancaria_id == -1)
                                {
                                    MessageBox.Show("Necessário ter uma conta para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            else if (rmFormaPagamento.exibir_conta_pagamento == "N")
                            {
                                model.Conta_bancaria_id = rmFormaPagamento.conta_bancaria_pagamento_Id;
                            }
                            // Passing 0 as the chart account makes geraContaMovimentacao use the
                            // form's plano_conta_pagamento_id.
                            geraContaMovimentacao(model.Data, Valor, IdFormaPagamento, model.Conta_bancaria_id, model.Observacao, 0, TipoConta);
                        }
                    }
                    //  destino : 3 = Cheque Proprio
                    if (rmFormaPagamento.destino == "3")
                    {
                        // Own-cheque checks run in this order: at least one cheque row, a cheque
                        // account, then number, value and due-date text in cells 0 to 2 of each
                        // row. A null cell makes Value.ToString() throw instead of showing the
                        // message.
                        if (_gridChequeProprio.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter cheques para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (model.cheque_Conta_bancaria_id == 0)
                        {
                            MessageBox.Show("Conta Bancária é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        for (int i = 0; i <= _gridChequeProprio.Rows.Count - 1; i++)
                        {
                            if (_gridChequeProprio.Rows[i].Cells[0].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (_gridChequeProprio.Rows[i].Cells[1].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (_gridChequeProprio.Rows[i].Cells[2].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // Example: cheques of 150 and 150 sum to 300, so model.ValorChequeProprio
                        // must be exactly 300; a value of 299.99 fails the check.
                        if (model.ValorChequeProprio != TotalChequeProprio(_gridChequeProprio))
                        {
                            MessageBox.Show("Valor dos cheques gerados não confere.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        gerarChequeProprio(IdFormaPagamento, _gridChequeProprio, model);
                    }

                    //  destino : 4 = Cheque Terceiro
                    if (rmFormaPagamento.destino == "4")
                    {
                        if (_gridChequeTerceiro.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter cheques para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // For third-party cheques, the total of the selected cheques must exactly
                        // equal this form row's amount.
                        if (model.TotalChequeTerceiro != Valor)
                        {
                            MessageBox.Show("Valor digitado diferente do valor dos cheques!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        gerarChequeTerceiros(model.Data, IdFormaPagamento, _gridChequeTerceiro, model.Observacao, NomeForm, model);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Sums cell 1 of every row. Convert.ToDecimal returns 0 for a null cell, while non-numeric
        /// text throws FormatException. An empty grid gives 0.
        /// </summary>
        public Decimal TotalChequeProprio(DataGridView _gridChequeProprio)
        {
            decimal ValorTotaPagamento = 0;
            if (_gridChequeProprio.Rows.Count > 0)
            {
                for (int i = 0; i <= _gridChequeProprio.Rows.Count - 1; i++)
                {
                    ValorTotaPagamento = ValorTotaPagamento + Convert.ToDecimal(_gridChequeProprio.Rows[i].Cells[1].Value);
                }
            }
            return ValorTotaPagamento;
        }

        /// <summary>
        /// Each selected third-party cheque, identified by cell 0, is marked as paid with this
        /// payment. It is then credited to model.Conta_bancaria_id as a movement linked to the
        /// cheque.
        /// </summary>
        private void gerarChequeTerceiros(DateTime? DataPagamento, int IdFormaPagamento, DataGridView _gridChequeTerceiro, string Observacao, string NomeForm, ContaPagarReceberDadosPagRec model)
        {
            try
            {
                for (int i = 0; i <= _gridChequeTerceiro.Rows.Count - 1; i++)
                {
                    int IdContaPagarReceber = Convert.ToInt32(_gridChequeTerceiro.Rows[i].Cells[0].Value);
                    compensarCheque(IdContaPagarReceber, IdFormaPagamento, DataPagamento, Observacao, NomeForm);
                    GeraContaMovimentacaoChequeRecebidos(IdContaPagarReceber, model);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks a third-party cheque as used for a payment. A fresh rmContaPagarReceber carries
        /// the payment date, form, observation and payment id to pagaChequeTerceiro, and then audit
        /// type "6" is written. Errors propagate to the caller.
        /// </summary>
        private bool compensarCheque( int IdContaPagarReceber, int IdFormaPagamento, DateTime? DataCompensacao, string Observacao, string NomeForm  )
        {
            bool _ret = true;
            try
            {
                // Replaces the shared model with a new object, so values left by an earlier
                // write-off do not reach this update.
                rmContaPagarReceber = new ContaPagarReceber();              
                rmContaPagarReceber.data_pagamento = DataCompensacao;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.observacao = Observacao;
                rmContaPagarReceber.conta_pagar_receber_id = IdContaPagarReceber;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = 0;
                rmContaPagarReceber.pagamento_id = rmPagamento.IdPagamento;
                rmContaPagarReceberDAO.pagaChequeTerceiro(rmContaPagarReceber, tran);
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                   UteisForms.DataServidor(),
                   "Compensação de Cheque",
                   "Compensou cheque  nº: " + IdContaPagarReceber.ToString(),
                   NomeForm,
                   "6", UteisEmpresa.IdEmpresa);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Reads number, value and due date from cells 0 to 2 of every row and creates one payable
        /// cheque title per row. The checks in buscaFormaPagamento have already rejected empty
        /// cells.
        /// </summary>
        private void gerarChequeProprio(int IdFormaPagamento, DataGridView _gridChequeProprio, ContaPagarReceberDadosPagRec model)
        {
            for (int i = 0; i <= _gridChequeProprio.Rows.Count - 1; i++)
            {
                string Numero = _gridChequeProprio.Rows[i].Cells[0].Value.ToString();
                decimal Valor = Convert.ToDecimal(_gridChequeProprio.Rows[i].Cells[1].Value.ToString());
                DateTime Vencimento = Convert.ToDateTime(_gridChequeProprio.Rows[i].Cells[2].Value.ToString());

                gerarContasPagarChequeProprio(Numero, Valor, Vencimento, IdFormaPagamento, model);

            }
        }

        /// <summary>
        /// Creates an open "CHE" payable title for one issued cheque, linked to the current payment
        /// and form. It uses the form's payment chart account and a 100 percent split to the form's
        /// purchase cost center. valor_nota holds the total of all the cheques, while valor and
        /// valor_documento hold this cheque's own value. Errors are rethrown.
        /// </summary>
        private bool gerarContasPagarChequeProprio(String NumeroDocumento, Decimal Valor, DateTime Vencimento, Int32 IdFormaPagamento, ContaPagarReceberDadosPagRec model)
        {
            bool _ret = true;
            try
            {
                rmContaPagarReceber = new ContaPagarReceber();

                rmContaPagarReceber.tipo = "CHE";
                rmContaPagarReceber.pessoa_id = model.pessoa_id;
                rmContaPagarReceber.plano_conta_id = rmFormaPagamento.plano_conta_pagamento_id;
                rmContaPagarReceber.centro_receita_id = 0;
                rmContaPagarReceber.departamento_id = model.departamento_id;
                rmContaPagarReceber.tipo_documento_id = 2;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = 0;

                rmContaPagarReceber.data_lancamento = model.Data;
                rmContaPagarReceber.data_emissao = model.Data;
                rmContaPagarReceber.data_vencimento = Vencimento;
                rmContaPagarReceber.data_pagamento = null;
                rmContaPagarReceber.data_devolucao = null;
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                rmContaPagarReceber.valor_nota = model.ValorChequeProprio;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0;
                rmContaPagarReceber.valor_juros = 0;
                rmContaPagarReceber.valor_pago = 0;
                rmContaPagarReceber.valor_atualizado = Valor;
                rmContaPagarReceber.conta_bancaria_id = model.cheque_Conta_bancaria_id;
                rmContaPagarReceber.agencia = "";
                rmContaPagarReceber.banco_id = 0;
                rmContaPagarReceber.emitente_id = 0;
                rmContaPagarReceber.local_pagamento_id = 0;  
                rmContaPagarReceber.observacao = model.Observacao;
                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "P"; ;
                // verificaPagamentos later reads this link to refuse redoing a payment whose
                // cheque is already compensated.
                rmContaPagarReceber.pagamento_id = rmPagamento.IdPagamento;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.conta_emitente = "";
                rmContaPagarReceber.valor_atual = 0;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                rmContaPagarReceber.sincronizado = "S";
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;

                ContaPagarReceberRateio modelRateio = new ContaPagarReceberRateio();
                modelRateio.IdCentroCusto = rmFormaPagamento.centro_custo_compra_id;
                modelRateio.Percentual = 100;
                try
                {
                    rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, modelRateio, tran);
                }
                catch (Exception)
                {
                    _ret = false;
                    throw;
                }
            }
            catch (Exception ex)
            {
                _ret = false;
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Inserts one account movement for the current payment, taking defaults from
        /// rmFormaPagamento; nothing is written when that field is null. A positive idPlanoConta
        /// overrides the form's payment chart account. TipoConta "P" puts Valor in valor_debito,
        /// any other value puts it in valor_credito, and the other side is set to 0.
        /// </summary>
        private void geraContaMovimentacao(DateTime? Data, Decimal Valor, int IdFormaPagamento, int IdContaBancaria, String Observacao, int idPlanoConta, String TipoConta)
        {
            try
            {
                if (rmFormaPagamento != null)
                {
                    rmContaMovimentacao = new ContaMovimentacao();

                    if (idPlanoConta > 0)
                        rmContaMovimentacao.plano_conta_id = idPlanoConta;
                    else
                        rmContaMovimentacao.plano_conta_id = rmFormaPagamento.plano_conta_pagamento_id;

                    rmContaMovimentacao.conta_bancaria_id = IdContaBancaria;
                    rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                    rmContaMovimentacao.centro_receita_id = 0;
                    rmContaMovimentacao.centro_custo_id = rmFormaPagamento.centro_custo_pagamento_id;
                    rmContaMovimentacao.data_lancamento = Data;
                    
                    if (TipoConta == "P")
                    {
                        rmContaMovimentacao.valor_debito = Valor;
                        rmContaMovimentacao.valor_credito = 0;
                    }
                    else
                    {
                        rmContaMovimentacao.valor_debito = 0;
                        rmContaMovimentacao.valor_credito = Valor;
                    }

                    rmContaMovimentacao.observacao = Observacao;
                    rmContaMovimentacao.historico_id = 2;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = 0;
                    rmContaMovimentacao.nf_entrada_id = 0;
                    rmContaMovimentacao.nf_saida_id = 0;
                    rmContaMovimentacao.data_competencia = Data;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacao.forma_pagamento_id = IdFormaPagamento;
                    rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records for payables which payment form paid how much; the row links to
        /// rmPagamento.IdPagamento inside tran.
        /// </summary>
        private void gravaPagamentos(int IdPagamento, int IdFormaPagamento, decimal Valor)
        {
            rmPagamentoForma = new PagamentoForma();
            rmPagamentoForma.IdPagamento = rmPagamento.IdPagamento;
            rmPagamentoForma.IdFormaPagamento = IdFormaPagamento;
            rmPagamentoForma.Valor = Valor;
            rmPagamentoFormaDAO.InserirRegistro(rmPagamentoForma, tran);
        }

        /// <summary>
        /// Inserts the payment header on the shared rmPagamento inside tran, with the given type
        /// ("CP", "CR", "CHE" or "CHR" in this class), date, total, company and observation.
        /// </summary>
        private void geraPagamento(ContaPagarReceberDadosPagRec model, String Tipo)
        {
            try
            {
                rmPagamento.Tipo = Tipo;
                rmPagamento.DataPagamento = model.Data;
                rmPagamento.Valor = model.TotalPagamento;
                rmPagamento.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmPagamento.Observacao = model.Observacao;
                rmPagamentoDAO.InserirRegistro(rmPagamento, tran);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes inside tran the titles whose conta_pagar_receber_filha_id equals the given
        /// parent id; the model it passes carries only that value.
        /// </summary>
        private void apagaContaReceberFilha(int idContaReceberMae)
        {
            try
            {
                ContaPagarReceber model = new ContaPagarReceber();
                model.conta_pagar_receber_filha_id = idContaReceberMae;
                rmContaPagarReceberDAO.ExcluirFilha(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when any "CHE" title linked to the payment has a payment date. Other types
        /// and unpaid cheques are ignored. The loop variable hides the rmContaPagarReceber field
        /// inside this method.
        /// </summary>
        private bool verificaPagamentos(int IdPagamento)
        {
            bool _ret = false;
            try
            {
                foreach (ContaPagarReceber rmContaPagarReceber in rmContaPagarReceberDAO.TodosRegistros(" WHERE CP.pagamento_id  =" + IdPagamento, tran))
                {
                    if (rmContaPagarReceber.tipo == "CHE")
                    {
                        if (rmContaPagarReceber.data_pagamento != null)
                            _ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Deletes inside tran all account movements linked to the payment id.
        /// </summary>
        private void excluiContaMovimento(int IdPagamento)
        {
            try
            {
                ContaMovimentacao rm = new ContaMovimentacao();
                rm.pagamento_id = IdPagamento;
                rmContaMovimentacaoDAO.ExcluirContaMovimentoPagamento(rm, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses rmCaixaMovimentoDAO, which only EstornarPagamento_Recebimento assigns.
        /// </summary>
        private void excluiCaixaMovimento(Int32 IdPagamento)
        {
            try
            {
                rmCaixaMovimentoDAO.ExcluirPagamento(IdPagamento, tran);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses rmPessoa_ValeCreditoDAO, which is assigned by EstornarPagamento_Recebimento and
        /// GeraRecebimento.
        /// </summary>
        private void excluiValeCredito(Int32 IdPagamento)
        {
            try
            {
                rmPessoa_ValeCreditoDAO.ExcluirPagamento(IdPagamento, tran);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Deletes the header row; only IdPagamento is filled on the model passed to the DAO.
        /// </summary>
        private void excluiPagamento(int IdPagamento)
        {
            try
            {
                Pagamento rm = new Pagamento();
                rm.IdPagamento = IdPagamento;
                rmPagamentoDAO.ExcluirRegistro(rm, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes off every title in the grid (id in cell 0) through the static
        /// ContaPagarReceberDAO.baixarTitulos with no transaction, so titles handled before an
        /// error stay written off. The caller's rm is reused for each row and ends up holding the
        /// last row's id.
        /// </summary>
        public void BaixaTitulos(DataGridView _gridBaixaTitulosSelecionados, ContaPagarReceber rm)
        {
            try
            {
                if (_gridBaixaTitulosSelecionados.Rows.Count > 0)
                {
                    for (int i = 0; i <= _gridBaixaTitulosSelecionados.Rows.Count - 1; i++)
                    {
                        int IdLanc = Convert.ToInt32(_gridBaixaTitulosSelecionados.Rows[i].Cells[0].Value);
                        rm.conta_pagar_receber_id = IdLanc;
                        ContaPagarReceberDAO.baixarTitulos(rm, null);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the static ContaPagarReceberDAO.estornoPagamento for one title with a null
        /// transaction; it returns true or rethrows.
        /// </summary>
        public bool BaixaIndividual(Int32 ContaReceberPagar)
        {
            bool _ret = true;
            try
            {
                ContaPagarReceberDAO.estornoPagamento(ContaReceberPagar, null);
            }
            catch (Exception ex)
            {
                _ret = false;
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Loads a payment form by id text; an empty or non-numeric id gives null.
        /// </summary>
        public FormaPagamento LocalizarRegistrFormaPagamento(string Id)
        {
            FormaPagamento model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql conexao = new DB.ConexaoSql();
                    using (SqlConnection conn = conexao.Open())
                    {
                        model = new FormaPagamentoDAO(conn).LocalizarRegistro(Int32.Parse(Id), null);
                        conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Builds a list of own-cheque proposals that split Valor into installments; it only reads
        /// the payment condition from the database. A Quantidade of 0 means the condition's
        /// installment count is used; if that is also 0, Valor / Quantidade throws
        /// DivideByZeroException.
        /// </summary>
        public ArrayList GerarCheque(Int32 IdCondicaoPagamento, Int32 Quantidade, DateTime Data, Decimal Valor, Int32 IdContabancaria,
                                     Int32 IdDepartamento, string Agencia, Int32 Idbanco, Int32 IdEmitente, string ContaEmitente )
        {
            listaCheque = new ArrayList();
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    CondicaoPagamentoPrazoDAO rmPrazoDAO = new CondicaoPagamentoPrazoDAO(conn);
                    Int32 Qtd = rmPrazoDAO.QuatidadeParcelas(IdCondicaoPagamento);
                    if (Quantidade == 0)
                        Quantidade = Qtd;
                        
                    decimal Diferenca = 0;
                        
                    decimal Total = 0;

                    Total = Valor / Quantidade;

                    // The rounding remainder goes to the first cheque. Example: Valor 100 over 3
                    // gives Total 33.333..., rounded to 33.33, and Diferenca = 100 - 3 × 33.33 =
                    // 0.01, so the cheques are 33.34, 33.33 and 33.33. Math.Round uses its default
                    // to-even rule for midpoints.
                    Diferenca  = Valor - (Quantidade * Math.Round(Total,2));

                    Int32 Parcela = 1;
                    Int32 Prazo = 30;
                    // A condition without terms produces Quantidade cheques due at 30, 60, 90 and
                    // so on days. Otherwise one cheque is made per term LocalizaPrazo returns,
                    // each with its own prazo. The amount is still split by Quantidade, so a
                    // caller-given Quantidade that differs from the term count changes each amount
                    // but not the number of cheques.
                    if (Qtd == 0)
                    {
                        while (Parcela <= Quantidade)
                        {
                            geraCheque(Data, Valor, Quantidade, Prazo, Parcela, IdContabancaria, IdDepartamento, Agencia, Idbanco, IdEmitente, ContaEmitente, Diferenca);
                            Parcela++;
                            Prazo = Prazo + 30;
                        }
                    }
                    else
                    {                                         
                        Int32 NumeroParcela = 1;
                        foreach (CondicaoPagamentoPrazo rm in rmPrazoDAO.LocalizaPrazo(IdCondicaoPagamento))
                        {
                            geraCheque(Data, Valor, Quantidade, rm.prazo, NumeroParcela, IdContabancaria, IdDepartamento, Agencia, Idbanco, IdEmitente, ContaEmitente, Diferenca);
                            NumeroParcela++;
                        }
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listaCheque;
        }

        /// <summary>
        /// Adds one ChequeProprio with an empty number to listaCheque, and installment 1 gets the
        /// rounding difference. The due date counts Prazo days from the server date, not from
        /// DataEmissao.
        /// </summary>
        private void geraCheque(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas,
                                int Prazo, int Parcela, Int32 IdContabancaria, Int32 IdDepartamento, string Agencia, Int32 Idbanco, Int32 IdEmitente, string ContaEmitente, decimal Diferenca )
        {
            try
            {         
                ChequeProprio rm = new ChequeProprio();
                rm.Numero = "";
                if (Parcela == 1)
                {
                    rm.Valor = Diferenca + Math.Round(TotalNota / QuantidadeParcelas, 2);
                }
                else
                {
                    rm.Valor = Math.Round(TotalNota / QuantidadeParcelas, 2);
                }
                DateTime Vencimento = UteisForms.DataServidor().AddDays(Prazo);
                // Keeps the first ten characters of the culture-formatted date and parses them
                // back. This drops the time of day when the date part is ten characters long, as
                // in dd/MM/yyyy.
                rm.Vencimento = Convert.ToDateTime(Vencimento.ToString().Substring(0, 10));
                rm.ContaBancaria = IdContabancaria;
                rm.Departamento = IdDepartamento;
                rm.agencia = Agencia;
                rm.banco_id = Idbanco;
                rm.emitente_id = IdEmitente;
                rm.conta_emitente = ContaEmitente;
                listaCheque.Add(rm);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Gera Recebimento de Cheques e  Carteira ( dinheiro contado )
        public bool GeraRecebimento(DataGridView _gridSaidaPagamento, DataGridView _gridRecebimentoSelecionado,
                                    DataGridView _gridCheque, ContaPagarReceberDadosPagRec model, string PagarReceber, string NomeForm )
        {

            // Mirrors GeraPagamento for receivables. It may remove the earlier payment named by
            // PagamentoDAO.IdPagamento, creates a "CR" header, records each form row through
            // gravaPagamentosReceber and BuscaFormaPagamentoReceber, and writes off each selected
            // title. Exceptions are rethrown without a message box; leaving the using block closes
            // the connection, which rolls back the open transaction.
            if (!ValidaPagamento(model))
                return false;

            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmRecebimentoFormaDAO = new RecebimentoFormaDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                    tran = conn.BeginTransaction();

                    if (PagamentoDAO.IdPagamento != 0)
                    {
                        excluiPagamento(PagamentoDAO.IdPagamento);
                        excluiContaMovimento(PagamentoDAO.IdPagamento);

                        if (!verificaPagamentos(PagamentoDAO.IdPagamento))
                        {
                            // With no compensated issued cheque on the earlier payment,
                            // ExcluiPagamentos runs for direction "R"; otherwise everything is
                            // rolled back and false is returned.
                            rmContaPagarReceberDAO.ExcluiPagamentos(tran, "R", PagamentoDAO.IdPagamento, true);
                        }
                        else
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                    geraPagamento(model, "CR");

                    int IdFormaPagamento = 0;

                    if (_gridSaidaPagamento.RowCount > 0)
                    {
                        for (int i = 0; i <= _gridSaidaPagamento.Rows.Count - 1; i++)
                        {
                            decimal Valor = 0;
                            IdFormaPagamento = Convert.ToInt32(_gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                            Valor = Convert.ToDecimal(_gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());
                            // The receiving forms grid carries a bank account per row in cell 6,
                            // and that account is used for the form's cash movement.
                            int IdContaBancaria = Convert.ToInt32(_gridSaidaPagamento.Rows[i].Cells[6].Value.ToString());
                            gravaPagamentosReceber(IdFormaPagamento, Valor);
                            if (!BuscaFormaPagamentoReceber(IdFormaPagamento, Valor, _gridCheque, model, IdContaBancaria))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                    }

                    if (_gridRecebimentoSelecionado.Rows.Count > 0)
                    {

                        Int32 IdContaBancaria = 0;
                        if (model.Conta_bancaria_id != -1)
                            IdContaBancaria = model.Conta_bancaria_id;
                        Int32 IdLocalPagamento = model.local_pagamento_id;
                        for (int i = 0; i <= _gridRecebimentoSelecionado.Rows.Count - 1; i++)
                        {
                            // Receivables grid columns: 0 id, 1 document, 2 name, 3 due date, and
                            // cells 5, 7, 8, 9, 11, 12 and 13 as the values passed on. Cell 13 is
                            // parsed as an integer.
                            Decimal TotalBruto = Convert.ToDecimal(_gridRecebimentoSelecionado.Rows[i].Cells[12].Value);
                            String DataVencimento = _gridRecebimentoSelecionado.Rows[i].Cells[3].Value.ToString();
                            Decimal Valor = Convert.ToDecimal(_gridRecebimentoSelecionado.Rows[i].Cells[5].Value);
                            Decimal ValorPago = Convert.ToDecimal(_gridRecebimentoSelecionado.Rows[i].Cells[9].Value);
                            Decimal ValorJuros = Convert.ToDecimal(_gridRecebimentoSelecionado.Rows[i].Cells[7].Value);
                            Decimal ValorReceber = Convert.ToDecimal(_gridRecebimentoSelecionado.Rows[i].Cells[11].Value);
                            Decimal ValorDesconto = Convert.ToDecimal(_gridRecebimentoSelecionado.Rows[i].Cells[8].Value);
                            Int32 ValorAtual = Convert.ToInt32(_gridRecebimentoSelecionado.Rows[i].Cells[13].Value);
                            Int32 IdContaPagarReceber = Convert.ToInt32(_gridRecebimentoSelecionado.Rows[i].Cells[0].Value);
                            String NumeroDoc = _gridRecebimentoSelecionado.Rows[i].Cells[1].Value.ToString();
                            String Nome = _gridRecebimentoSelecionado.Rows[i].Cells[2].Value.ToString();

                             
                            // With ReceberConta1para1 "S", each title gets its own credit movement
                            // for ValorReceber. With "N", the cash credit comes per form from
                            // BuscaFormaPagamentoReceber instead.
                            if (ConfiguracaoSistema.ReceberConta1para1 == "S")
                            {
                                if (ValorReceber != 0 || ValorPago != 0)
                                {
                                    // Receber Conta 1 a 1
                                    geraContaMovimentacao1para1(IdContaPagarReceber, model.Data, model.Observacao, ValorReceber, NumeroDoc, Nome, "R", IdContaBancaria);
                                }
                            }
                            // A title is written off when either its amount to receive or its paid
                            // amount is non-zero, so a row with only a paid value is still
                            // processed.
                            if (ValorReceber != 0 || ValorPago != 0)
                            {
                                efetuarRecebimento(IdContaPagarReceber, IdContaBancaria, IdLocalPagamento, IdFormaPagamento, ValorPago, ValorJuros, ValorReceber, TotalBruto, ValorDesconto, model.Data, PagarReceber, NomeForm, DataVencimento);
                            }

                        }
                    }
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Records a customer credit movement for the current payment with the value negated, so 50
        /// is stored as -50. It is stamped with the server date and this terminal and marked as not
        /// synchronised.
        /// </summary>
        private void geraValeCredito( decimal Valor, int PessoaId, int nf_saida_id)
        {

            Pessoa_ValeCredito rm = new Pessoa_ValeCredito();
            rm.nf_saida_id = nf_saida_id;
            rm.pessoa_id = PessoaId;
            rm.valor = Valor * -1;
            rm.terminal_id = ConfigFrenteCaixa.IdTerminal;
            rm.sincronizado = "N";
            rm.data_movimento = UteisForms.DataServidor();
            rm.pagamento_id = rmPagamento.IdPagamento;
            rm.observacao = "Baixa Conta Receber";
            try
            {
                rmPessoa_ValeCreditoDAO.InserirRegistro(rm, tran);
                return;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Runs after the insert whether it succeeded or not. When the front-till
                // connection type is 2, the static connection selector of ConexaoSql is set back
                // to "2".
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    DB.ConexaoSql.SetarConexao = "2";
            }
        }

        /// <summary>
        /// Replaces the account movements of an existing receipt with one credit of TotalPagamento
        /// on model's account and chart account, linked to model.pagamento_id. The form id is 0 and
        /// rmFormaPagamento is not reloaded, so the cost center comes from whatever that field
        /// holds on this instance.
        /// </summary>
        public bool RefazerRecebimento(DataGridView _gridSaidaPagamento, ContaPagarReceberDadosPagRec model, string PagarReceber)
        {

            if (!ValidaPagamento(model))
                return false;

            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmRecebimentoFormaDAO = new RecebimentoFormaDAO(conn);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    tran = conn.BeginTransaction();

                    rmPagamento.IdPagamento = model.pagamento_id;
                    if (model.pagamento_id != 0)
                    {
                        excluiContaMovimento(rmPagamento.IdPagamento);
                    }

                    geraContaMovimentacao(model.Data, model.TotalPagamento, 0, model.Conta_bancaria_id, model.Observacao, model.plano_conta_id,"R");
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Receivable counterpart of gravaPagamentos: writes a RecebimentoForma row linked to
        /// rmPagamento.IdPagamento inside tran. ChequesRecebidos also calls it with a fixed form
        /// id.
        /// </summary>
        private void gravaPagamentosReceber(int IdFormaPagamento, decimal Valor)
        {
            rmRecebimentoForma = new RecebimentoForma();
            rmRecebimentoForma.IdPagamento = rmPagamento.IdPagamento;
            rmRecebimentoForma.IdFormaPagamento = IdFormaPagamento;
            rmRecebimentoForma.Valor = Valor;
            rmRecebimentoFormaDAO.InserirRegistro(rmRecebimentoForma, tran);
        }

        /// <summary>
        /// Writes off one receivable title on the shared model, including valor_atual and a cleared
        /// emitente_id, and audits it as type "4". When Saldo is above zero it creates a balance
        /// child and returns that step's result. Errors are shown and returned as false.
        /// </summary>
        private bool efetuarRecebimento(int IdContaPagarReceber, int IdContaBancaria, int IdLocalPagamento, int IdFormaPagamento,
                                        decimal ValorDesconto, decimal ValorJuros, decimal ValorPago, decimal Saldo, decimal ValorAtual, DateTime? Data, String PagarReceber, String NomeForm,
                                         String DataVencimento)
        {
            bool _ret = true;
            try
            {
                rmContaPagarReceber.conta_pagar_receber_id = IdContaPagarReceber;
                rmContaPagarReceber.valor_desconto = ValorDesconto;
                rmContaPagarReceber.valor_juros = ValorJuros;
                rmContaPagarReceber.valor_pago = ValorPago;
                rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
                rmContaPagarReceber.local_pagamento_id = IdLocalPagamento;
                rmContaPagarReceber.data_pagamento = Data;
                rmContaPagarReceber.pagamento_id = rmPagamento.IdPagamento;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.valor_atual = ValorAtual;
                rmContaPagarReceber.emitente_id = 0;
                rmContaPagarReceber.usuario_baixa_id = ConfigRetaguarda.IdUsuario;
                rmContaPagarReceber.data_hora_baixa = UteisForms.DataServidor();
                try
                {
                    rmContaPagarReceberDAO.efetuarRecebimento(rmContaPagarReceber, tran);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                       UteisForms.DataServidor(),
                       "Baixa Contas Receber",
                       "Efetuou o recebimento  nº: " + IdContaPagarReceber.ToString() + " valor pago : " + ValorPago.ToString(),
                       NomeForm,
                       "4",
                       UteisEmpresa.IdEmpresa);
                    if (Saldo > 0)
                    {
                        _ret = geraContasPagarPagamento(IdContaPagarReceber, Saldo, PagarReceber, DataVencimento);
                    }

                }
                catch (Exception)
                {
                    _ret = false;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                _ret = false;
            }
            return _ret;
        }

        /// <summary>
        /// Applies the destination rules of one receiving form. "1" credits the row's bank account,
        /// but only when ReceberConta1para1 is "N". "4" checks the cheque details and creates
        /// received-cheque titles, and "6" gives the customer a credit voucher. Other destinations
        /// post nothing more. It returns false only from a failed cheque check.
        /// </summary>
        private bool BuscaFormaPagamentoReceber(int IdFormaPagamento, decimal Valor, DataGridView _gridCheque, ContaPagarReceberDadosPagRec model, Int32 _idContaBancaria )
        {
            try
            {
                rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, tran);

                if (rmFormaPagamento != null)
                {
                    //  destino : 1 = Carteira Dinheiro ( Caixa )
                    if (rmFormaPagamento.destino == "1")
                    {
                        if (ConfiguracaoSistema.ReceberConta1para1 == "N")
                        {
                            geraContaMovimentacao(model.Data, Valor, IdFormaPagamento, _idContaBancaria, model.Observacao, 0, "R");
                        }
                    }

                    //  destino : 4 = Cheque 
                    if (rmFormaPagamento.destino == "4")
                    {
                        if (_gridCheque.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        
                        // Emitter, emitter account, bank, branch, department and cheque account
                        // must all be chosen; -1 and empty text mean not chosen.
                        if (model.IdEmitente == -1)
                        {
                            MessageBox.Show("Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (model.ContaEmitente == "")
                        {
                            MessageBox.Show("Conta do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (model.IdBanco == -1)
                        {
                            MessageBox.Show("Banco do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (model.Agencia == "")
                        {
                            MessageBox.Show("Agência do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (model.departamento_id == -1)
                        {
                            MessageBox.Show("Departamento é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (model.cheque_Conta_bancaria_id == -1)
                        {
                            MessageBox.Show("Conta Bancária é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        for (int i = 0; i <= _gridCheque.Rows.Count - 1; i++)
                        {
                            if (_gridCheque.Rows[i].Cells[0].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (_gridCheque.Rows[i].Cells[1].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (_gridCheque.Rows[i].Cells[2].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // The cheque total is compared with model.ValorChequeProprio, the same
                        // field the own-cheque path uses.
                        if (model.ValorChequeProprio != TotalChequeProprio(_gridCheque))
                        {
                            MessageBox.Show("Valor dos cheques gerados não confere.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        GravaCheque(IdFormaPagamento, _gridCheque, model);
                    }

                    //  destino : 6 = Crédito com o Cliente
                    if (rmFormaPagamento.destino == "6")
                    {
                        // The credit goes to model.pessoa_id with no outgoing invoice (0).
                        geraValeCredito(Valor, model.pessoa_id, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Creates one received-cheque title per grid row from cells 0 to 2 (number, value, due
        /// date).
        /// </summary>
        private void GravaCheque(int IdFormaPagamento, DataGridView _gridCheque, ContaPagarReceberDadosPagRec model)
        {
            for (int i = 0; i <= _gridCheque.Rows.Count - 1; i++)
            {
                string Numero = _gridCheque.Rows[i].Cells[0].Value.ToString();
                decimal Valor = Convert.ToDecimal(_gridCheque.Rows[i].Cells[1].Value.ToString());
                DateTime Vencimento = Convert.ToDateTime(_gridCheque.Rows[i].Cells[2].Value.ToString());

                gerarContasPagarCheque(Numero, Valor, Vencimento, IdFormaPagamento, model);

            }
        }

        /// <summary>
        /// Inserts an open "CHR" receivable title for one received cheque, with the emitter as its
        /// person. It takes the form's receiving chart account and revenue center, bank details
        /// from model, and no split. Errors are shown and returned as false.
        /// </summary>
        private bool gerarContasPagarCheque(String NumeroDocumento, Decimal Valor, DateTime Vencimento, Int32 IdFormaPagamento, ContaPagarReceberDadosPagRec model)
        {
            bool _ret = true;
            try
            {
                rmContaPagarReceber = new ContaPagarReceber();

                rmContaPagarReceber.tipo = "CHR";
                rmContaPagarReceber.pessoa_id = model.IdEmitente;
                rmContaPagarReceber.plano_conta_id = rmFormaPagamento.plano_conta_recebimento_id;
                rmContaPagarReceber.centro_receita_id = rmFormaPagamento.centro_receita_recebimento_id;
                rmContaPagarReceber.departamento_id = model.departamento_id;
                rmContaPagarReceber.tipo_documento_id = 2;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = 0;

                rmContaPagarReceber.data_lancamento = model.Data;
                rmContaPagarReceber.data_emissao = model.Data;
                rmContaPagarReceber.data_vencimento = Vencimento;
                rmContaPagarReceber.data_pagamento = null;
                rmContaPagarReceber.data_devolucao = null;
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                rmContaPagarReceber.valor_nota = model.ValorChequeProprio;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0;
                rmContaPagarReceber.valor_juros = 0;
                rmContaPagarReceber.valor_pago = 0;
                rmContaPagarReceber.valor_atualizado = Valor;
                rmContaPagarReceber.conta_bancaria_id = model.cheque_Conta_bancaria_id;
                rmContaPagarReceber.agencia = model.Agencia;
                rmContaPagarReceber.banco_id = model.IdBanco;
                rmContaPagarReceber.emitente_id = model.IdEmitente;
                rmContaPagarReceber.local_pagamento_id = model.local_pagamento_id;
                rmContaPagarReceber.observacao = model.Observacao;
                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "R";
                rmContaPagarReceber.pagamento_id = rmPagamento.IdPagamento;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.conta_emitente = model.ContaEmitente;
                rmContaPagarReceber.valor_atual = 0;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                rmContaPagarReceber.sincronizado = "N";
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
                try
                {
                    rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, null, tran);
                }
                catch (Exception)
                {
                    _ret = false;
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                _ret = false;
            }
            return _ret;
        }

        /// <summary>
        /// Returns the emitter data ContaPagarReceberDAO.DadosEmitente finds for the emitter id and
        /// account text.
        /// </summary>
        public ContaPagarReceber LocalizarEmitente(Int32  IdEmitente, string Conta)
        {
            ContaPagarReceber model = null;
               
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    model = new ContaPagarReceberDAO(conn).DadosEmitente(IdEmitente, Conta);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Compensates the received cheques in the grid under a new "CHR" header. Each cheque is
        /// marked paid. When no supplier is chosen (pessoa_id -1) the cheque counts as deposited,
        /// and with baixar_cheque_recebido1para1 "S" it gets its own credit movement. With the
        /// setting "N" and an account chosen, one deposit movement for TotalPagamento is posted
        /// instead. An empty grid commits without writing anything.
        /// </summary>
        public bool ChequesRecebidos(DataGridView _gridCheques, ContaPagarReceberDadosPagRec model, string NomeForm)
        {
            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    rmRecebimentoFormaDAO = new RecebimentoFormaDAO(conn);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    tran = conn.BeginTransaction();

                    if (_gridCheques.Rows.Count > 0)
                    {
                        geraPagamento(model, "CHR");
                        // Read after the new header is created; when non-zero, that payment and
                        // its movements are deleted in the same transaction.
                        if (PagamentoDAO.IdPagamento != 0)
                        {
                            excluiPagamento(PagamentoDAO.IdPagamento);
                            excluiContaMovimento(PagamentoDAO.IdPagamento);
                        }


                        for (int i = 0; i <= _gridCheques.Rows.Count - 1; i++)
                        {
                            int IdContaPagarReceber = Convert.ToInt32(_gridCheques.Rows[i].Cells[0].Value);
                            // compensarCheque shows its own errors and returns false, so a failing
                            // cheque does not stop the loop.
                            compensarCheque( IdContaPagarReceber, model, "R", NomeForm);
                            if (model.pessoa_id == -1)
                            {
                                if (ConfiguracaoSistema.baixar_cheque_recebido1para1 == "S")
                                   GeraContaMovimentacaoChequeRecebidos(IdContaPagarReceber, model);
                            }
                        }

                        if (model.Conta_bancaria_id != -1)
                        {
                            if (ConfiguracaoSistema.baixar_cheque_recebido1para1 == "N")
                                GeraDepositoChequeRecebidos(model);
                        }

                        // Records the received total against payment form id 7 for the new header.
                        gravaPagamentosReceber(7, model.TotalPagamento);
                    }
                    tran.Commit();
                    MessageBox.Show("Cheques Compensados com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                _ret = false;
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Removes the movements of model.pagamento_id and posts a single deposit credit of
        /// TotalPagamento linked to that payment.
        /// </summary>
        public bool RefazerDepositoChequesRecebidos(DataGridView _gridCheques, ContaPagarReceberDadosPagRec model)
        {
            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    tran = conn.BeginTransaction();

                    rmPagamento.IdPagamento = model.pagamento_id;

                    if (rmPagamento.IdPagamento != 0)
                    {
                        excluiContaMovimento(rmPagamento.IdPagamento);
                    }
                    GeraDepositoChequeRecebidos(model);
                    tran.Commit();
                    MessageBox.Show("Cheques Compensados com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                _ret = false;
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Credits one cheque's valor_documento to model.Conta_bancaria_id, linked to both the
        /// payment and the cheque title; the cheque link lets ExcluiContaMovimentoContaPagar remove
        /// it on reversal. The shared rmContaMovimentacao is overwritten, not replaced, so
        /// forma_pagamento_id keeps the previous movement's value.
        /// </summary>
        private void GeraContaMovimentacaoChequeRecebidos(int IdContaPagarReceber, ContaPagarReceberDadosPagRec model)
        {
            try
            {
                ContaPagarReceber rm = new ContaPagarReceber();
                rm = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);
                if (rm != null)
                {
                    rmContaMovimentacao.plano_conta_id = rm.plano_conta_id;
                    rmContaMovimentacao.conta_bancaria_id = model.Conta_bancaria_id;
                    rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                    rmContaMovimentacao.centro_receita_id = 0;
                    rmContaMovimentacao.centro_custo_id = 0;
                    rmContaMovimentacao.data_lancamento = model.Data;
                    rmContaMovimentacao.valor_debito = 0;
                    rmContaMovimentacao.valor_credito = rm.valor_documento;
                    rmContaMovimentacao.observacao = "Cheque Dep. Nº: " + rm.numero_documento + " Banco: " + rm.banco_id + " Ag: " + rm.agencia;
                    rmContaMovimentacao.historico_id = 1;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = IdContaPagarReceber;
                    rmContaMovimentacao.nf_entrada_id = rm.nf_entrada_id;
                    rmContaMovimentacao.nf_saida_id = 0;
                    rmContaMovimentacao.data_competencia = model.Data;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Posts one credit of model.TotalPagamento as a cheque deposit on the chosen account and
        /// chart account. conta_pagar_receber_id and forma_pagamento_id are not assigned, so they
        /// keep whatever the shared movement object last held.
        /// </summary>
        private void GeraDepositoChequeRecebidos(ContaPagarReceberDadosPagRec model)
        {
            try
            {
                rmContaMovimentacao.plano_conta_id = model.plano_conta_id;
                rmContaMovimentacao.conta_bancaria_id = model.Conta_bancaria_id;
                rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                rmContaMovimentacao.centro_receita_id = 0;
                rmContaMovimentacao.centro_custo_id = 0;
                rmContaMovimentacao.data_lancamento = model.Data;
                rmContaMovimentacao.valor_debito = 0;
                rmContaMovimentacao.valor_credito = model.TotalPagamento;
                rmContaMovimentacao.observacao = "Deposito de Cheques";
                rmContaMovimentacao.historico_id = 1;
                rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                rmContaMovimentacao.nf_entrada_id = 0;
                rmContaMovimentacao.nf_saida_id = 0;
                rmContaMovimentacao.data_competencia = model.Data;
                rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Marks a cheque as compensated with the payment date and current payment id, paying its
        /// full valor. Tipo "R" sends it to model's account when no supplier is chosen; with a
        /// supplier the account is 0 and the note names the supplier. Tipo "E" uses the cheque's
        /// own account. Writes audit type "6"; errors are shown and returned as false.
        /// </summary>
        private bool compensarCheque(  int IdContaPagarReceber, ContaPagarReceberDadosPagRec model,  String Tipo , string NomeForm)
        {
            bool _ret = true;
            int IdContaBancaria = 0;
            string Observacao = "";
            try
            {
                ContaPagarReceber rm = new ContaPagarReceber();
                rm = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);
                if (rm != null)
                {
                    if (Tipo == "R")
                    {
                        if (model.pessoa_id == -1)
                        {
                            IdContaBancaria = model.Conta_bancaria_id;
                            Observacao = "Cheque nº : " + rm.numero_documento + " Compensado.";
                        }
                        else
                        {
                            Observacao = "Pago a Forcedor : " + model.NomePessoa + " de código : " + model.pessoa_id;
                        }

                    }
                    if (Tipo == "E")
                    {
                        IdContaBancaria = rm.conta_bancaria_id;
                        Observacao = "Cheque nº : " + rm.numero_documento + " Compensado.";
                    }

                    // rmContaPagarReceber is updated in place rather than replaced, so only the
                    // fields set here hold fresh values.
                    rmContaPagarReceber.conta_pagar_receber_id = IdContaPagarReceber;
                    rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
                    rmContaPagarReceber.local_pagamento_id = rm.local_pagamento_id;
                    rmContaPagarReceber.data_pagamento = model.Data;
                    rmContaPagarReceber.pagamento_id = rmPagamento.IdPagamento;
                    rmContaPagarReceber.forma_pagamento_id = rm.forma_pagamento_id;
                    rmContaPagarReceber.valor_pago = rm.valor;
                    rmContaPagarReceber.observacao = Observacao;
                    try
                    {
                        rmContaPagarReceberDAO.compensarCheque(rmContaPagarReceber, tran);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                            UteisForms.DataServidor(),
                            "Compensação de Cheque",
                            "Compensou Cheque  nº: " + rm.numero_documento + " valor : " + rm.valor.ToString(),
                            NomeForm,
                            "6", UteisEmpresa.IdEmpresa);
                    }
                    catch (Exception)
                    {
                        _ret = false;
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
                _ret = false;
            }
            return _ret;
        }

        /// <summary>
        /// Reverses only the grid's current row, not every row. The title's payment is undone
        /// through BaixaIndividual, its linked account movements are deleted, and the transaction
        /// commits. An empty grid returns true with no change.
        /// </summary>
        public bool EstornaCheque(DataGridView _gridCheques)
        {
            bool _ret = true;
            Int32 IdContaPagarReceber = 0;
            if (_gridCheques.RowCount > 0)
            {
                IdContaPagarReceber = Convert.ToInt32(_gridCheques.CurrentRow.Cells[0].Value.ToString());
                try
                {
                    conexaoSQL = new DB.ConexaoSql();
                    using (conn = conexaoSQL.Open())
                    {
                        rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                        rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                        tran = conn.BeginTransaction();
                        // BaixaIndividual passes a null transaction to its DAO, while the movement
                        // deletion that follows uses tran.
                        BaixaIndividual(IdContaPagarReceber);
                        ExcluiContaMovimentoContaPagar(IdContaPagarReceber);
                        tran.Commit();
                        MessageBox.Show("Cheque estornado com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return _ret;
        }

        /// <summary>
        /// Deletes within tran the movements linked to the title. An error only shows a message and
        /// does not stop EstornaCheque from committing.
        /// </summary>
        private void ExcluiContaMovimentoContaPagar(int IdContaPagarReceber)
        {
            try
            {
                ContaMovimentacao rm = new ContaMovimentacao();
                rm.conta_pagar_receber_id = IdContaPagarReceber;
                rmContaMovimentacaoDAO.ExcluirContaPagar(rm, tran);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Looks up the person through NfEntradaDAO, restricted to tipo_fornecedor 'S'.
        /// </summary>
        public NfEntrada LocalizarFornecedor(int IdFornecedor)
        {
            NfEntrada model = null;

            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    model = new NfEntradaDAO(conn).LocalizarPessoa(IdFornecedor, " tipo_fornecedor = 'S' ");
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Compensates the issued cheques in the grid under a new "CHE" header. Each cheque is
        /// marked paid on its own bank account and gets a debit movement; the total is then
        /// recorded against payment form id 8. The header and form row are written even when the
        /// grid is empty. A SqlException rolls back, shows a message and returns true; other
        /// exceptions roll back and are rethrown.
        /// </summary>
        public  bool  ChequesEmitidos(DataGridView _gridCheques, ContaPagarReceberDadosPagRec model, string NomeForm)
        {
            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    rmPagamentoFormaDAO = new PagamentoFormaDAO(conn);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    
                    try
                    {
                        tran = conn.BeginTransaction();

                        try
                        {
                            // The header is created before the grid check; the static
                            // PagamentoDAO.IdPagamento is then checked for an earlier payment to
                            // delete.
                            geraPagamento(model, "CHE");

                            if (_gridCheques.Rows.Count > 0)
                            {
                                if (PagamentoDAO.IdPagamento != 0)
                                {
                                    excluiPagamento(PagamentoDAO.IdPagamento);
                                    excluiContaMovimento(PagamentoDAO.IdPagamento);
                                }

                                for (int i = 0; i <= _gridCheques.Rows.Count - 1; i++)
                                {
                                    int IdContaPagarReceber = Convert.ToInt32(_gridCheques.Rows[i].Cells[0].Value);
                                    String Nome = _gridCheques.Rows[i].Cells[2].Value.ToString();
                                    compensarCheque(IdContaPagarReceber, model, "E", NomeForm);
                                    GeraContaMovimentacaoEmitidos(IdContaPagarReceber, model, Nome);
                                }
                            }
                            gravaPagamentos(rmPagamento.IdPagamento, 8, model.TotalPagamento);
                            tran.Commit();
                            MessageBox.Show("Cheques Compensados com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (SqlException ex)
                        {
                            tran.Rollback();
                            MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                      }
                    catch (Exception)
                    {
                        tran.Rollback();
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

        /// <summary>
        /// Deletes the movements of model.pagamento_id and posts one debit movement per grid cheque
        /// again, without touching the titles. It handles SqlException and rollback the same way as
        /// ChequesEmitidos.
        /// </summary>
        public  bool RefazerCompensarChequesEmitidos(DataGridView _gridCheques, ContaPagarReceberDadosPagRec model)
        {
            bool _ret = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmPagamentoDAO = new PagamentoDAO(conn);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                     try
                    {
                        tran = conn.BeginTransaction();
                        try
                        { 
                            if (model.pagamento_id != 0)
                            {
                                excluiContaMovimento(model.pagamento_id);
                            }

                            for (int i = 0; i <= _gridCheques.Rows.Count - 1; i++)
                            {
                                int IdContaPagarReceber = Convert.ToInt32(_gridCheques.Rows[i].Cells[0].Value);
                                String Nome = _gridCheques.Rows[i].Cells[2].Value.ToString();
                                GeraContaMovimentacaoEmitidos(IdContaPagarReceber, model, Nome);
                            }
                        
                            tran.Commit();
                            MessageBox.Show("Cheques Compensados com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (SqlException ex)
                        {
                            tran.Rollback();
                            MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                      }
                    catch (Exception)
                    {
                        tran.Rollback();
                        throw;
                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }


        /// <summary>
        /// Debits one issued cheque's valor_documento on the cheque's own bank account, noting its
        /// number and payee, and links it to the payment and the cheque title. Like the
        /// received-cheque helper, it overwrites the shared movement object instead of creating a
        /// new one.
        /// </summary>
        private void GeraContaMovimentacaoEmitidos(int IdContaPagarReceber, ContaPagarReceberDadosPagRec model, String NomePessoa)
        {
            try
            {
                ContaPagarReceber rm = new ContaPagarReceber();
                rm = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);
                if (rm != null)
                {
                    rmContaMovimentacao.plano_conta_id = rm.plano_conta_id;
                    rmContaMovimentacao.conta_bancaria_id = rm.conta_bancaria_id;
                    rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                    rmContaMovimentacao.centro_receita_id = 0;
                    rmContaMovimentacao.centro_custo_id = 0;
                    rmContaMovimentacao.data_lancamento = model.Data;
                    rmContaMovimentacao.valor_debito = rm.valor_documento;
                    rmContaMovimentacao.valor_credito = 0;
                    rmContaMovimentacao.observacao = "Cheque Comp. Nº: " + rm.numero_documento + " " + NomePessoa;
                    rmContaMovimentacao.historico_id = 1;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = IdContaPagarReceber;
                    rmContaMovimentacao.nf_entrada_id = rm.nf_entrada_id;
                    rmContaMovimentacao.nf_saida_id = 0;
                    rmContaMovimentacao.data_competencia = model.Data;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts one new title per grid row in one transaction and collects their ids in the
        /// static ArrayIdContaPagarReceber. Columns 0 to 17 hold, in order: type, person, chart
        /// account, revenue center, department, document type, entry and outgoing invoice ids,
        /// launch, emission and due dates, document number, note value, document value, value, bank
        /// account, cost center and observation. A cell that fails conversion throws, and the using
        /// block then closes the connection, rolling the transaction back.
        /// </summary>
        public void GravaFatura(DataGridView gridFatura)
        {
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    tran = conn.BeginTransaction();

                    // Replaced rather than cleared, so a list a caller kept from an earlier run is
                    // left unchanged.
                    ArrayIdContaPagarReceber = new ArrayList();
                  

                    for (int i = 0; i <= gridFatura.Rows.Count - 1; i++)
                    {
                        String Tipo =gridFatura.Rows[i].Cells[0].Value.ToString();
                        int IdPessoa = Convert.ToInt32(gridFatura.Rows[i].Cells[1].Value.ToString());
                        int IdPlanoConta = Convert.ToInt32(gridFatura.Rows[i].Cells[2].Value.ToString());
                        int IdCentroReceita =Convert.ToInt32(gridFatura.Rows[i].Cells[3].Value.ToString());
                        int IdDepartamento =Convert.ToInt32(gridFatura.Rows[i].Cells[4].Value.ToString());
                        int IdTipoDocumento = Convert.ToInt32(gridFatura.Rows[i].Cells[5].Value.ToString());
                        int IdNfEntrada = Convert.ToInt32(gridFatura.Rows[i].Cells[6].Value.ToString());
                        int IdNfSaida = Convert.ToInt32(gridFatura.Rows[i].Cells[7].Value.ToString());
                        DateTime DataLancamento = Convert.ToDateTime(gridFatura.Rows[i].Cells[8].Value.ToString());
                        DateTime DataEmissao = Convert.ToDateTime(gridFatura.Rows[i].Cells[9].Value.ToString());
                        DateTime DataVencimento = Convert.ToDateTime(gridFatura.Rows[i].Cells[10].Value.ToString());
                        String NumeroDocumento = gridFatura.Rows[i].Cells[11].Value.ToString();
                        Decimal ValorNota = Convert.ToDecimal(gridFatura.Rows[i].Cells[12].Value.ToString());
                        Decimal ValorDocumento = Convert.ToDecimal(gridFatura.Rows[i].Cells[13].Value.ToString());
                        Decimal Valor = Convert.ToDecimal(gridFatura.Rows[i].Cells[14].Value.ToString());
                        Int32 IdContaBancaria = Convert.ToInt32(gridFatura.Rows[i].Cells[15].Value.ToString());
                        Int32 IdCentroCusto = Convert.ToInt32(gridFatura.Rows[i].Cells[16].Value.ToString());
                        String Observacao = gridFatura.Rows[i].Cells[17].Value.ToString();
   
                        GeraFatura(Tipo, IdPessoa, IdPlanoConta, IdCentroReceita, IdDepartamento, IdTipoDocumento, IdNfEntrada, IdNfSaida,
                                   DataLancamento, DataEmissao, DataVencimento, NumeroDocumento, ValorNota, ValorDocumento, Valor, IdContaBancaria,
                                   IdCentroCusto, Observacao);
                    }
                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the title for one invoice row with no payment and zero discount, interest and
        /// updated value. Type "CR" sets direction R and "CP" sets P; other types leave
        /// receber_pagar at the new object's default. A cost center above 0 adds a 100 percent
        /// split; otherwise the title is inserted without one.
        /// </summary>
        private void GeraFatura(String Tipo, int IdPessoa, int IdPlanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento, int IdNfEntrada, int IdNfSaida,
                                DateTime DataLancamento, DateTime DataEmissao, DateTime DataVencimento, String NumeroDocumento, Decimal ValorNota, Decimal ValorDocumento, Decimal Valor, Int32 IdContaBancaria,
                                Int32 IdCentroCusto, string Observacao)
        {
          
                ContaPagarReceber _modelContaPagarReceber = new ContaPagarReceber();

                _modelContaPagarReceber.tipo = Tipo;
                _modelContaPagarReceber.pessoa_id = IdPessoa;
                _modelContaPagarReceber.plano_conta_id = IdPlanoConta;
                _modelContaPagarReceber.centro_receita_id = IdCentroReceita;
                _modelContaPagarReceber.departamento_id = IdDepartamento;
                _modelContaPagarReceber.tipo_documento_id = IdTipoDocumento;
                _modelContaPagarReceber.nf_entrada_id = IdNfEntrada;
                _modelContaPagarReceber.nf_saida_id = IdNfSaida;

                _modelContaPagarReceber.data_lancamento = DataLancamento;
                _modelContaPagarReceber.data_emissao = DataEmissao;
                _modelContaPagarReceber.data_vencimento = DataVencimento;
                _modelContaPagarReceber.data_pagamento = null;
                _modelContaPagarReceber.data_devolucao = null;
                _modelContaPagarReceber.numero_documento = NumeroDocumento;
                _modelContaPagarReceber.valor_nota = ValorNota;
                _modelContaPagarReceber.valor_documento = ValorDocumento;
                _modelContaPagarReceber.valor = Valor;
                _modelContaPagarReceber.valor_desconto = 0;
                _modelContaPagarReceber.valor_juros = 0;
                _modelContaPagarReceber.valor_pago = 0;
                _modelContaPagarReceber.valor_atualizado = 0;
                _modelContaPagarReceber.conta_bancaria_id = IdContaBancaria;
                _modelContaPagarReceber.agencia = "";
                _modelContaPagarReceber.banco_id = 0;
                _modelContaPagarReceber.emitente_id = 0;
                _modelContaPagarReceber.local_pagamento_id = 0;
                _modelContaPagarReceber.observacao = Observacao;
                _modelContaPagarReceber.conciliado = "N";
                _modelContaPagarReceber.cheque_devolvido = "N";
                _modelContaPagarReceber.alinea = "";
                if (Tipo == "CR")
                _modelContaPagarReceber.receber_pagar = "R";
                if (Tipo == "CP")
                    _modelContaPagarReceber.receber_pagar = "P";
                _modelContaPagarReceber.forma_pagamento_id = 0;
                _modelContaPagarReceber.conta_pagar_receber_filha_id = 0;
                _modelContaPagarReceber.conta_emitente = "";
                _modelContaPagarReceber.sincronizado = "N";
                _modelContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;

                ContaPagarReceberRateio Rateio = new ContaPagarReceberRateio();
                Rateio = null;
                if (IdCentroCusto > 0)
                { 
                    Rateio = new ContaPagarReceberRateio();
                    Rateio.Percentual = 100;
                    Rateio.IdCentroCusto = IdCentroCusto;
                }

                try
                {
                    rmContaPagarReceberDAO.InserirRegistro(_modelContaPagarReceber, Rateio, tran);
                    // The id is read back from the model after the insert and stored both in the
                    // static IdContaPagarReceber and in the list.
                    IdContaPagarReceber = _modelContaPagarReceber.conta_pagar_receber_id;
                    ArrayIdContaPagarReceber.Add(IdContaPagarReceber);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        /// <summary>
        /// Returns the bank account data ContaBancariaDAO.DadosContaBancaria finds for the id, on
        /// its own connection.
        /// </summary>
        public ContaBancaria DadosContaBancaria(Int32 IdContaBancaria)
        {
            ContaBancaria rm = null;
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    rm = new ContaBancariaDAO(conn).DadosContaBancaria(IdContaBancaria);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rm;
        }
        /// <summary>
        /// Calls ContaPagarReceberDAO.AtualizaSituacaoEnviados for one title on its own connection,
        /// outside any transaction.
        /// </summary>
        public void AtualizaSituacaoEnviados(Int32 IdContaReceberPagar)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    new ContaPagarReceberDAO(conn).AtualizaSituacaoEnviados(IdContaReceberPagar);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns unpaid CR titles whose boleto is printed but not yet sent, with the person's
        /// name, cpfcnpj document, address and city. The inner joins drop titles whose person lacks
        /// a document, an address or a matching city. A person with several documents or addresses
        /// yields one row per combination.
        /// </summary>
        public DataTable ArquivoRemessa()
        {
            // Street and number are joined with a comma into the logradouro column, and the city
            // is matched by its IBGE code. NOLOCK hints read without shared locks.
            String sql = " SELECT C.conta_pagar_receber_id , P.nome_pessoa ,  D.cpfcnpj , E.logradouro + ',' + E.numero AS logradouro , " +
                         "        E.bairro , CI.nome_cidade ,CI.estado , E.cep , C.numero_documento , C.valor , C.data_vencimento " +
                         "    FROM  conta_pagar_receber C (NOLOCK) " +
                         "    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id) " +
                         "  INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = C.pessoa_id) " +
                         " INNER JOIN pessoa_endereco E(NOLOCK) ON(E.pessoa_id = C.pessoa_id) " +
                         " INNER JOIN cidade CI(NOLOCK) ON(CI.cod_cidade = E.codibge) " +
                         " WHERE  C.boleto_impresso = 'S' and C.boleto_enviado = 'N'  " +
                         "  AND C.data_pagamento IS NULL " +
                         "  AND C.tipo = 'CR' " ;
            DataTable tbl = null;
            try
            {
                tbl = UteisForms.getDataTable(sql);
            }
            catch (Exception ex)
            {
                throw;
            }
            return tbl;
        }
    }
}
