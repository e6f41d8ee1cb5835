/*
 * Business rules for bank account movements. It saves and deletes single entries with permission
 * checks, audit records and message boxes. It builds running-balance statements from DAO result
 * sets, and it records transfers as a linked debit and credit pair inside one transaction. Each
 * public operation opens its own connection through ConexaoSql and hands it to a new DAO. Deletion
 * first calls buscaMovimento, which loads the record into instance fields that ExcluirRegistro
 * then reads. Transfers share their connection, transaction and DAO through fields, and the debit
 * must be written before the credit because the credit reuses the id that the debit produced.
 */
using System;
using System.Collections;
using POJOS;
using DAO;
using DB;
using UTEIS;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Implements IBLL for ContaMovimentacao and keeps state in the instance fields below, which
    /// deletion and transfer methods fill and read within a call.
    /// </summary>
    public class MovimentacaoContaCorrenteBll:IBLL<ContaMovimentacao>
    {
        #region Declaração Variaveis
        /// <summary>
        /// GeraTransferencia sets this DAO, the connection and the transaction before geraDebito,
        /// geraCredito and atualizarIdTransferencia use them; the other methods open their own
        /// connections instead.
        /// </summary>
        private ContaMovimentacaoDAO rmContaMovimentoDAO;
        private ConexaoSql conexaoSQL = new ConexaoSql();  
        private SqlConnection conn;
        private SqlTransaction tran;

        /// <summary>
        /// These hold the origin ids of the record last loaded by buscaMovimento. A nonzero value
        /// in any of the first three blocks deletion, and a nonzero transfer id switches
        /// ExcluirRegistro to deleting both sides of a transfer.
        /// </summary>
        private int IdNfSaida;
        private int IdNfEntrada;
        private int IdPagamento;
        private int IdContaMovimentacaoTransferencia;

        /// <summary>
        /// geraDebito writes the id of the debit row here, and geraCredito reuses it so both rows
        /// carry the same transfer id.
        /// </summary>
        private int idTransferencia;
        #endregion

        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes a movement once the delete permission "D" and buscaMovimento's origin checks
        /// pass. It returns false when either one refuses or when the user declines the transfer
        /// prompt, and true only after the DAO reports a deletion.
        /// </summary>
        public bool ExcluirRegistro(ContaMovimentacao model, string NomeForm)
        {
            bool excluir = false;
            try
            {

                // The permission is checked before any connection is opened, so a refused user
                // causes no database work here.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {

                    ContaMovimentacaoDAO bd = new ContaMovimentacaoDAO(con);


                    // buscaMovimento reloads the record and fills the Id fields, and the branches
                    // below read IdContaMovimentacaoTransferencia, so this call must come first.
                    if (buscaMovimento(model.conta_movimentacao_id.ToString()))
                    {
                        // A plain entry deletes only this row and writes an audit record with
                        // action code "2".
                        if (IdContaMovimentacaoTransferencia == 0)
                        {
                            excluir = bd.ExcluirRegistro(model, null);
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Movimentação Conta Corrente", "Excluir o registro : " + model.conta_movimentacao_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                            MessageBox.Show("Registro : " + model.conta_movimentacao_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        // For a transfer entry, after confirmation, the DAO receives the shared
                        // transfer id so it can remove both the debit and the credit; this branch
                        // writes no audit record.
                        if (IdContaMovimentacaoTransferencia != 0)
                        {
                            if (MessageBox.Show("Atenção! Lançamento de Trasnferência! Deseja realmente excluir o Débito e o Crédito do lançamento : " + IdContaMovimentacaoTransferencia.ToString() + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            {
                                model.conta_movimentacao_transferencia_id = IdContaMovimentacaoTransferencia;
                                excluir = bd.ExcluirContaMovimentacaoTransferencia(model,null);
                                MessageBox.Show("Registro : " + model.conta_movimentacao_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                      
                    }
                }




            }
            catch (Exception ex)
            {
                throw ex;
            }
            return excluir;
        }

        /// <summary>
        /// Returns false, after a message naming the source document, when the movement came from
        /// an outbound invoice, an inbound invoice or a payment. These are checked in that order,
        /// so only the first match is reported. It returns true when none applies, and also when
        /// LocalizarRegistro finds nothing, in which case the fields are left as they were.
        /// </summary>
        private bool buscaMovimento(string IdContaMovimentacao)
        {

            try
            {
                ContaMovimentacao CM = null;
                CM = LocalizarRegistro(IdContaMovimentacao);
                if (CM != null)
                {
                    IdNfSaida = CM.nf_saida_id;
                    IdNfEntrada = CM.nf_entrada_id;
                    IdPagamento = CM.pagamento_id;
                    IdContaMovimentacaoTransferencia = CM.conta_movimentacao_transferencia_id; 

                    if (IdNfSaida != 0)
                    {
                        MessageBox.Show("Nota não pode ser excluída , a sua origem é de uma Nota Fiscal de Saída Nº : " + IdNfSaida.ToString() + " .", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    if (IdNfEntrada != 0)
                    {
                        MessageBox.Show("Nota não pode ser excluída , a sua origem é de uma Nota Fiscal de Entrada Nº : " + IdNfEntrada.ToString() + " .", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    if (IdPagamento != 0)
                    {
                        MessageBox.Show("Nota não pode ser excluída , a sua origem é de um Pagamento Nº : " + IdPagamento.ToString() + " .", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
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
        /// Returns null for an empty string or for text that ValidaConvertStringTOInt rejects, so a
        /// value like "abc" never reaches int.Parse; otherwise it returns whatever the DAO finds
        /// for that id.
        /// </summary>
        public ContaMovimentacao LocalizarRegistro(string Id)
        {
            ContaMovimentacao CM = null;
            if (Id == "")
            {
                return CM;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql cc = new ConexaoSql();
                    using (SqlConnection con = cc.Open())
                    {
                        CM = new ContaMovimentacaoDAO(con).LocalizarRegistro(int.Parse(Id));
                        cc.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }



            return CM;
        }

        /// <summary>
        /// ValidaSalvar runs before any permission check, so a form with missing required fields is
        /// refused without a message from this method. Any _acao other than "alterar" is treated as
        /// an insert.
        /// </summary>
        public bool SalvarRegistro(ContaMovimentacao model, string _acao, Form Form, string NomeForm)
        {

            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            bool salvar = false;
            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    ContaMovimentacaoDAO bd = new ContaMovimentacaoDAO(con);
                    if (_acao == "alterar")
                    {

                        // An update needs permission "A" and is audited with action code "1".
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        bd.AtualizarRegistro(model,null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Movimentação Conta Corrente", "Alterou o registro : " + model.conta_movimentacao_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.conta_movimentacao_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvar = true;
                    }
                    else
                    {

                        // An insert needs permission "I" and is audited with code "0". The audit
                        // text and the message use the id the model holds after InserirRegistro
                        // returns.
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        bd.InserirRegistro(model,null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Movimentação Conta Corrente", "Inseriu o registro : " + model.conta_movimentacao_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.conta_movimentacao_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvar = true;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {

                // Failures are reported through MsgErroException and then rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : MovimentacaoContaCorrenteBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return salvar;
        }

        /// <summary>
        /// Returns false when no form is given or when UteisForms.campoObrigatorio rejects the
        /// form; the model itself is not inspected.
        /// </summary>
        public bool ValidaSalvar(ContaMovimentacao model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }
            return true;
        }




        /// <summary>
        /// Builds a statement. The opening balance comes from the DAO's SaldoInicial for this
        /// account and the current company at DataInicial. Each row produced by the caller-supplied
        /// SQL is then copied with a running balance.
        /// </summary>
        public ArrayList carregaMovimentecao(int IdContaBancaria, DateTime DataInicial, DateTime DataFinal, String SQL)
        {

            // GERA UM MOVIMENTO POR PERIODO

            ArrayList ListaMovimento = new ArrayList();

            Decimal SaldoInicial = 0;
            Decimal Debito = 0;
            Decimal Credito = 0;
            Decimal Saldo = 0;

            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    ContaMovimentacaoDAO bd = new ContaMovimentacaoDAO(con);
                   
                    SaldoInicial = bd.SaldoInicial(DataInicial, IdContaBancaria, UteisEmpresa.IdEmpresa);
                    
                    // Rows come from running the caller's SQL through GeraMovimento, and only the
                    // fields assigned below are copied into new objects.
                    foreach (MovimentacaoContaCorrente MC in bd.GeraMovimento(SQL))
                    {
                        MovimentacaoContaCorrente mcc = new MovimentacaoContaCorrente();
                        mcc.IdMovimentacaoContaCorrente = MC.IdMovimentacaoContaCorrente;
                        mcc.Historico = MC.Historico;
                        mcc.Data = MC.Data;
                        Debito = MC.Debito;
                        Credito = MC.Credito;
                        // Each row's balance is the previous balance minus its debit plus its
                        // credit. For example, an opening balance of 100 and a debit of 30 gives
                        // 70; a following credit of 50 gives 120, and that second row shows
                        // SaldoInicial 70.
                        Saldo = SaldoInicial - Debito + Credito;
                        mcc.SaldoInicial = SaldoInicial;
                        mcc.Debito = Debito; 
                        mcc.Credito = Credito; 
                        mcc.Saldo = Saldo;
                        mcc.IdPlanoConta = MC.IdPlanoConta;
                        mcc.PlanoConta = MC.PlanoConta;
                        mcc.CentroCusto = MC.CentroCusto;
                        mcc.CentroReceita = MC.CentroReceita;
                        ListaMovimento.Add(mcc);

                        // The balance is carried forward, so the row order returned by the SQL
                        // decides every intermediate balance.
                        SaldoInicial = Saldo;

                    }
                    cc.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ListaMovimento;
        }


        /// <summary>
        /// Performs the same running-balance pass as carregaMovimentecao but keeps no rows. It
        /// returns the balance after the last row, or the DAO's opening balance when the SQL
        /// returns no rows.
        /// </summary>
        public Decimal RetornaSaldoAnterior(int IdContaBancaria, DateTime DataInicial, DateTime DataFinal, String SQL)
        {
            Decimal SaldoInicial = 0;
            Decimal Debito = 0;
            Decimal Credito = 0;
            Decimal Saldo = 0;
            
            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    ContaMovimentacaoDAO bd = new ContaMovimentacaoDAO(con);
                  
                    SaldoInicial = bd.SaldoInicial(DataInicial, IdContaBancaria, UteisEmpresa.IdEmpresa);
                 
                    foreach (MovimentacaoContaCorrente MC in bd.GeraMovimento(SQL))
                    {
                        MovimentacaoContaCorrente mcc = new MovimentacaoContaCorrente
                        {
                            IdMovimentacaoContaCorrente = MC.IdMovimentacaoContaCorrente,
                            Historico = MC.Historico,
                            Data = MC.Data
                        };
                        Debito = MC.Debito;
                        Credito = MC.Credito;
                        Saldo = SaldoInicial - Debito + Credito;
                        mcc.SaldoInicial = SaldoInicial;
                        mcc.Debito = Debito;
                        mcc.Credito = Credito;
                        mcc.Saldo = Saldo;
                        mcc.IdPlanoConta = MC.IdPlanoConta;
                        mcc.PlanoConta = MC.PlanoConta;
                        mcc.CentroCusto = MC.CentroCusto;
                        mcc.CentroReceita = MC.CentroReceita;

                        // After the loop this variable holds the last row's balance, which is the
                        // value returned.
                        SaldoInicial = Saldo;

                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SaldoInicial;
        }


        /// <summary>
        /// Report variant built on RelGeraMovimento. It also copies ContaBancaria, and it copies
        /// the cost and revenue centre ids rather than their names.
        /// </summary>
        public ArrayList RelcarregaMovimentecao(int IdContaBancaria, DateTime DataInicial, DateTime DataFinal, String _sql)
        {


            ArrayList ListaMovimento = new ArrayList();

            Decimal SaldoInicial = 0;
            Decimal Debito = 0;
            Decimal Credito = 0;
            Decimal Saldo = 0;


            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    ContaMovimentacaoDAO bd = new ContaMovimentacaoDAO(con);

                    // When IdContaBancaria is 99999 the opening-balance lookup is skipped and the
                    // running balance starts at zero.
                    if (IdContaBancaria != 99999)
                    {
                       
                        SaldoInicial = bd.SaldoInicial(DataInicial, IdContaBancaria, UteisEmpresa.IdEmpresa);
                    }
                    foreach (MovimentacaoContaCorrente MC in bd.RelGeraMovimento(_sql))
                    {
                        MovimentacaoContaCorrente mcc = new MovimentacaoContaCorrente();
                        mcc.IdMovimentacaoContaCorrente = MC.IdMovimentacaoContaCorrente;
                        mcc.ContaBancaria = MC.ContaBancaria;
                        mcc.Historico = MC.Historico;
                        mcc.Data = MC.Data;
                        Debito = MC.Debito;
                        Credito = MC.Credito;
                        Saldo = SaldoInicial - Debito + Credito;
                        mcc.SaldoInicial = SaldoInicial;
                        mcc.Debito = Debito;
                        mcc.Credito = Credito;
                        mcc.Saldo = Saldo;
                        mcc.IdPlanoConta = MC.IdPlanoConta;
                        mcc.IdCentroCusto = MC.IdCentroCusto;
                        mcc.IdCentroReceita = MC.IdCentroReceita;
                        ListaMovimento.Add(mcc);

                        SaldoInicial = Saldo;

                    }
                    cc.Close();
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ListaMovimento;
        }

        /// <summary>
        /// Works like RelcarregaMovimentecao but never looks up an opening balance, so the first
        /// row's balance is just its credit minus its debit; for example, a debit of 40 with no
        /// credit gives -40.
        /// </summary>
        public ArrayList RelcarregaMovimentecaoGeral(DateTime DataInicial, DateTime DataFinal, String _sql)
        {


            ArrayList ListaMovimento = new ArrayList();

            Decimal SaldoInicial = 0;
            Decimal Debito = 0;
            Decimal Credito = 0;
            Decimal Saldo = 0;


            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    ContaMovimentacaoDAO bd = new ContaMovimentacaoDAO(con);

                    foreach (MovimentacaoContaCorrente MC in bd.RelGeraMovimento(_sql))
                    {
                        MovimentacaoContaCorrente mcc = new MovimentacaoContaCorrente();
                        mcc.IdMovimentacaoContaCorrente = MC.IdMovimentacaoContaCorrente;
                        mcc.ContaBancaria = MC.ContaBancaria;
                        mcc.Historico = MC.Historico;
                        mcc.Data = MC.Data;
                        Debito = MC.Debito;
                        Credito = MC.Credito;
                        Saldo = SaldoInicial - Debito + Credito;
                        mcc.SaldoInicial = SaldoInicial;
                        mcc.Debito = Debito;
                        mcc.Credito = Credito;
                        mcc.Saldo = Saldo;
                        mcc.IdPlanoConta = MC.IdPlanoConta;
                        mcc.IdCentroCusto = MC.IdCentroCusto;
                        mcc.IdCentroReceita = MC.IdCentroReceita;
                        ListaMovimento.Add(mcc);

                        SaldoInicial = Saldo;

                    }
                    cc.Close();
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ListaMovimento;
        }




        /// <summary>
        /// Each lookup helper opens its own connection and returns one descriptive field of the
        /// record with the given id. It returns an empty string when nothing is found or an error
        /// occurs, and it shows errors in a message box instead of throwing.
        /// </summary>
        private string buscaPlanoConta(int IdPlanoConta)
        {
            string Plano = "";
            try
            {

                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    PlanoContaDAO bd = new PlanoContaDAO(con);

                    PlanoConta PlC = null;
                    PlC = bd.LocalizarRegistro(IdPlanoConta);
                    if (PlC != null)
                    {
                        Plano = PlC.descricao_conta;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }


            return Plano;
        }

        /// <summary>
        /// Returns numero_conta of the bank account, or an empty string.
        /// </summary>
        private string buscaContaBancaria(int idConta)
        {

            string conta = "";
            try
            {

                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    ContaBancariaDAO bd = new ContaBancariaDAO(con);

                    ContaBancaria Plc = null;
                    Plc = bd.LocalizarRegistro(idConta);
                    if (Plc != null)
                    {
                        conta = Plc.numero_conta;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }


            return conta;
        }

        /// <summary>
        /// Returns nome_historico of the history record, or an empty string.
        /// </summary>
        private string buscaHistorico(int IdHistorico)
        {

            string Historico = "";
            try
            {

                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    HistoricoDAO bd = new HistoricoDAO(con);

                    Historico His = null;
                    His = bd.LocalizarRegistro(IdHistorico);
                    if (His != null)
                    {
                        Historico = His.nome_historico;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Historico;
        }

        /// <summary>
        /// Returns nome_centro_custo of the cost centre, or an empty string.
        /// </summary>
        private string buscaCentroCusto(int IdCentroCusto)
        {
            string nome = "";
            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {

                    CentroCustoDAO bd = new CentroCustoDAO(con);
                    CentroCusto CC = null;
                    CC = bd.LocalizarRegistro(IdCentroCusto);
                    if (CC != null)
                    {
                        nome = CC.nome_centro_custo;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return nome;
        }

        /// <summary>
        /// Returns nome_centro_receita of the revenue centre, or an empty string.
        /// </summary>
        private string buscaCentroReceita(int IdCentroReceita)
        {
            string nome = "";
            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {

                    CentroReceitaDAO bd = new CentroReceitaDAO(con);
                    CentroReceita CC = null;
                    CC = bd.LocalizarRegistro(IdCentroReceita);
                    if (CC != null)
                    {
                        nome = CC.nome_centro_receita;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return nome;
        }

        /// <summary>
        /// Writes a transfer as two rows in one transaction: model as the debit, then model2 as the
        /// credit. If either step throws, control leaves the using block before Commit, so neither
        /// row is committed, and the error is reported and rethrown. When no exception occurs the
        /// method returns true.
        /// </summary>
        public bool GeraTransferencia(ContaMovimentacao model, ContaMovimentacao model2)
        {
            
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmContaMovimentoDAO = new ContaMovimentacaoDAO(conn);
                    // The transaction is kept in the tran field because the helper methods pass it
                    // to every DAO call they make.
                    tran = conn.BeginTransaction();
                    // The debit must go first because it sets idTransferencia, which geraCredito
                    // reads.
                    geraDebito(model);
                    geraCredito(model2);
                    tran.Commit();
                    MessageBox.Show("Transferência efetuada com sucesso.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                conexaoSQL.Close();

            }
            catch (Exception ex)
            {
                
                MsgErroException.GeraMsgException("Metodo : MovimentacaoContaCorrenteBll.GeraTransferencia\n Erro :" + ex.Message);
                throw ex;
            }
            return true;
        }

        private  bool geraDebito(ContaMovimentacao model)
        {
            bool salvar = true;
            try
            {
                rmContaMovimentoDAO.InserirRegistro(model,tran);
                // The debit's own id, as it stands on the model after the insert, becomes the
                // transfer id, and the debit row is then stamped with it; for example, a debit
                // inserted as 500 gets transfer id 500.
                idTransferencia = model.conta_movimentacao_id;
                atualizarIdTransferencia(model.conta_movimentacao_id, idTransferencia);
              
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MovimentacaoContaCorrenteBll.geraDebito\n Erro :" + ex.Message);
                salvar = false;
                throw ex;
            }
            return salvar;
        }

        /// <summary>
        /// Sets the transfer id on the given row inside the shared transaction, reporting and
        /// rethrowing any failure so the transfer is not committed.
        /// </summary>
        private void atualizarIdTransferencia(int IdContaMovimentacao, int idTransf)
        {
            try
            {
                rmContaMovimentoDAO.atualizarIdTransferencia(IdContaMovimentacao, idTransf,tran);
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MovimentacaoContaCorrenteBll.atualizarIdTransferencia\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the credit and stamps it with the debit's idTransferencia, so in the example
        /// above both rows carry 500. That is the shared id ExcluirRegistro later passes to
        /// ExcluirContaMovimentacaoTransferencia.
        /// </summary>
        private  bool geraCredito(ContaMovimentacao model)
        {
            bool salvar = true;
            try
            {
                rmContaMovimentoDAO.InserirRegistro(model,tran);
                atualizarIdTransferencia(model.conta_movimentacao_id, idTransferencia);

               
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : MovimentacaoContaCorrenteBll.geraCredito\n Erro :" + ex.Message);
                salvar = false;
                throw ex;
            }
            return salvar;
        }

    }
}
