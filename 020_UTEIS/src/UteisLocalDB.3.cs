/*
 * Copies point-of-sale data from the local database to the server database and marks the local
 * rows as sent. Each public sender opens a server connection with transaction tran and a local
 * connection with transaction tran_local, both kept in shared static fields. It reads its source
 * rows through a third local connection and hands each row to a Tab* method and to per-child
 * Enviar* helpers. The static DB.ConexaoSql.SetarConexao switch chooses which database the next
 * ConexaoSql opens ("1" server, "2" local), so each step sets it before opening and puts it back
 * afterwards. The helpers return false instead of throwing, and a false result makes the top-level
 * sender roll back both transactions. Local marks are written under tran_local, so a rollback
 * removes them too.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace UTEIS
{
    public partial class UteisLocalDB
    {
        /// <summary>
        /// Walks the products returned by ProdutoDAO.ApagaProdutosLocalDb on the local connection
        /// and passes each one to ConsultaExclusaoProdutoLocalDb, refreshing the shared progress
        /// text per record. Unlike the senders below, it does not turn errors into false: it
        /// restores the switch and rethrows to the caller.
        /// </summary>
        static void ApagaProdutosLocalDb()
        {
            // Starts at 1, so the first product is shown as Reg.: 1, while the senders below count
            // from 0.
            int i = 1;

            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                DB.ConexaoSql conexaoSQLLocal = new DB.ConexaoSql();


                using (SqlConnection connLocal = conexaoSQLLocal.Open())
                {
                    DAO.ProdutoDAO rmConsProduto = new DAO.ProdutoDAO(connLocal);

                    foreach (POJOS.Produto fornecedor in rmConsProduto.ApagaProdutosLocalDb())
                    {
                        ConsultaExclusaoProdutoLocalDb(fornecedor);

                        MensagemProcesando = "Tabela: Produto -  Processando Tabela produto - ApagaProdutosLocalDb  Reg.: " + i.ToString();
                        // vInicio is not set in this method, so elapsed time runs from whatever
                        // the shared field holds, with vFim taken from the local clock
                        // (DateTime.Now.TimeOfDay).
                        vFim = DateTime.Now.TimeOfDay;
                        vTempo = vFim - vInicio;
                        // Substring(0, 8) keeps the hh:mm:ss part of the TimeSpan text, e.g.
                        // 00:01:23.4567890 becomes 00:01:23; that reading holds only while the
                        // span is non-negative and under one day.
                        MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);


                        i = i + 1;

                    }


                }




                conexaoSQLLocal.Close();
                // Returns the switch to "1" after the local work, so the next ConexaoSql opens the
                // server again.
                DB.ConexaoSql.SetarConexao = "1";

            }
            catch (Exception ex)
            {
                // Restores "1" before rethrowing, so a failure does not leave later connections
                // pointed at the local database.
                DB.ConexaoSql.SetarConexao = "1";
                throw ex;
            }


        }

        /// <summary>
        /// Sends cash-register sessions that have a closing date, together with their shifts, to
        /// the server. It then sends pending TEF transactions and audit rows, all inside one server
        /// transaction and one local transaction. With idCaixaAberturaFechamento = 0 it takes every
        /// local session with SINCRONIZADO = 'N' and a data_fechamento. With a non-zero id it takes
        /// only that session, whatever its flag. Returns true only when every step succeeded and
        /// both commits ran; exceptions are logged and turned into false.
        /// </summary>
        public static Boolean EnviarFechamentoServidor(int idCaixaTurnoPendente, int idCaixaAberturaFechamento)
        {
            Boolean ret = true;
            int n = 0;
            // Both ends come from the server clock, so vTempo starts near zero and grows as vFim
            // is refreshed for each session.
            vInicio = UteisForms.HoraServidor();
            vFim = UteisForms.HoraServidor();
            vTempo = vFim - vInicio;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                // Switch "1" selects the server for the ConexaoSql created next; the server DAOs
                // below are shared fields built on connServer.
                DB.ConexaoSql.SetarConexao = "1";
                conexaoSQLServer = new DB.ConexaoSql();


                using (connServer = conexaoSQLServer.Open())
                {


                    rmCaixaMovimentoDAO = new DAO.CaixaMovimentoDAO(connServer);
                    rmCaixaAberturaFechamentoDAO = new DAO.CaixaAberturaFechamentoDAO(connServer);
                    rmCaixaTurnosDAO = new DAO.CaixaTurnosDAO(connServer);
                    rmCaixaFormaPagamentosDAO = new DAO.CaixaFormaPagamentosDAO(connServer);
                    rmContasReceberDAO = new DAO.ContaPagarReceberDAO(connServer);
                    rmCaixaTurnosCancelamentoNfceAbertaDAO = new DAO.CaixaTurnosCancelamentoNfceAbertaDAO(connServer);
                    rmCaixaFormaPagamentosDAO = new DAO.CaixaFormaPagamentosDAO(connServer);
                    rmTransacaoTef = new DAO.TransacaoTefDAO(connServer);
                    rmAuditoriaDAO = new DAO.AuditoriaDAO(connServer);

                    // tran covers this run's server work and is settled only after the local
                    // transaction, using the same ret.
                    tran = connServer.BeginTransaction();


                    // From here the switch stays at "2", so the local connection, the read
                    // connection and the helpers that open their own connections all reach the
                    // local database.
                    DB.ConexaoSql.SetarConexao = "2";
                    conexaoSQLLocal = new DB.ConexaoSql();


                    // connLocal, tran_local and the _local DAOs are shared fields that helpers
                    // such as EnviarTransacaoTef and EnviarAuditoria use, so those helpers work
                    // only while this block is open.
                    using (connLocal = conexaoSQLLocal.Open())
                    {
                        rmCaixaAberturaFechamentoDAO_local = new DAO.CaixaAberturaFechamentoDAO(connLocal);
                        rmContasReceberDAO_local = new DAO.ContaPagarReceberDAO(connLocal);
                        rmCaixaTurnosDAO_local = new DAO.CaixaTurnosDAO(connLocal);
                        rmCaixaMovimentoDAO_local = new DAO.CaixaMovimentoDAO(connLocal);
                        rmCaixaTurnosCancelamentoNfceAbertaDAO_local = new DAO.CaixaTurnosCancelamentoNfceAbertaDAO(connLocal);
                        rmCaixaFormaPagamentoDAO_local = new DAO.CaixaFormaPagamentosDAO(connLocal);
                        rmTransacaoTef_local = new DAO.TransacaoTefDAO(connLocal);
                        rmAuditoriaDAO_local = new DAO.AuditoriaDAO(connLocal);

                        tran_local = connLocal.BeginTransaction();



                        // idMovimento and idCaixaTurno are shared fields reset to 0 here, so this
                        // run does not start from values left by an earlier call.
                        int idCaixa = 0;
                        int i = 0;
                        n = n + 1;
                        idMovimento = 0;
                        idCaixaTurno = 0;

                        // A third local connection is used only to read the sessions, which keeps
                        // the enumeration off connLocal, where updates run under tran_local.
                        conexaoSQL = new DB.ConexaoSql();

                        using (SqlConnection connRead = conexaoSQL.Open())
                        {

                            DAO.CaixaAberturaFechamentoDAO rmCaixaAberturaFechamentoDAO_att = new DAO.CaixaAberturaFechamentoDAO(connRead);
                            String cond = "";

                            // Example: 0 builds the filter for all unsent sessions with a closing
                            // date; 15 builds WHERE caixa_abertura_fechamento_id = 15.
                            if (idCaixaAberturaFechamento == 0)
                                cond = " WHERE SINCRONIZADO = 'N' and data_fechamento IS NOT NULL ";
                            else
                                cond = " WHERE caixa_abertura_fechamento_id = " + idCaixaAberturaFechamento.ToString();

                            foreach (POJOS.CaixaAberturaFechamento caixaAberturaFechamento in rmCaixaAberturaFechamentoDAO_att.TodosRegistros(cond))
                            {
                                idCaixa = caixaAberturaFechamento.IdCaixaAberturaFechamento;

                                // The flag is set to S on the object before
                                // TabCaixaAberturaFechamento receives it, so the copy already
                                // carries S.
                                caixaAberturaFechamento.sincronizado = "S";
                                TabCaixaAberturaFechamento(caixaAberturaFechamento);
                                // idCaixa equals
                                // caixaAberturaFechamento.IdCaixaAberturaFechamento, so
                                // EnviarTurnos gets the same id twice. A false result stops the
                                // loop before this session is marked, and ret = false later rolls
                                // back both transactions.
                                if (!EnviarTurnos(idCaixa, caixaAberturaFechamento.IdCaixaAberturaFechamento, idCaixaTurnoPendente)) { ret = false; break; }

                                MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + i.ToString();
                                vFim = UteisForms.HoraServidor();
                                vTempo = vFim - vInicio;

                                MensagemHora = "   Tempo decorrido :  " + vTempo.ToString().Substring(0, 8);
                                // The session is marked synchronized under tran_local, so a later
                                // rollback clears the mark again.
                                rmCaixaAberturaFechamentoDAO_local.AtualizaSincronizacao(idCaixa, tran_local);
                                i = i + 1;
                            }
                        }


                        // These two still run after a failed session loop; their own marks are
                        // also written under tran_local and are undone with it.
                        if (!EnviarTransacaoTef())
                        { ret = false; }   // so pesquisa se existe a transacao e grava

                        if (!EnviarAuditoria())
                        { ret = false; }

                        // The local commit or rollback happens first, inside the local using
                        // block; the server transaction follows with the same ret.
                        if (ret)
                            tran_local.Commit();
                        else
                            tran_local.Rollback();


                    }

                    if (ret)
                        tran.Commit();
                    else
                        tran.Rollback();

                    conexaoSQL.Close();

                }

                conexaoSQLServer.Close();


            }
            catch (Exception erro)
            {
                // Neither transaction is committed on this path; the using blocks have already
                // disposed both connections, which in SqlClient rolls back pending transactions.
                // The switch is left at "2" and the message goes to the LogsLocalDbErros file.
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarFechamentoServidor " + erro.Message.ToString());
                conexaoSQLServer.Close();

                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Sends each local sale with SINCRONIZADO = 'N' to the server with its items, payments,
        /// PessoaValeCredito, PessoaCartaoFidelidade, VendaCartao, ContasReceber and SPED rows, and
        /// deducts stock on the server transaction. The first failing step ends the loop, and both
        /// transactions are then rolled back. Exceptions are logged and returned as false.
        /// </summary>
        public static Boolean EnviarVendasServidor()
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "1";
                conexaoSQLServer = new DB.ConexaoSql();


                using (connServer = conexaoSQLServer.Open())
                {

                    rmNfSaidaDAO = new DAO.NfSaidaDAO(connServer);
                    rmNfSaidaItensDAO = new DAO.NfSaidaItensDAO(connServer);
                    rmNfSaidaItensProducaoDAO = new DAO.NfSaidaItensProducaoDAO(connServer);
                    rmProdutoValidadeDAO = new DAO.ProdutoValidadeDAO(connServer);
                    rmNfSaidaPagamentoDAO = new DAO.NfSaidaPagamentoDAO(connServer);
                    rmPessoa_ValeCreditoDAO = new DAO.Pessoa_ValeCreditoDAO(connServer);
                    rmPessoaCartaoFidelidadeDAO = new DAO.PessoaCartaoFidelidadeDAO(connServer);
                    rmRegistroSpedDAO = new DAO.RegistroSpedDAO(connServer);
                    rmContasReceberDAO = new DAO.ContaPagarReceberDAO(connServer);
                    rmVendaCartaoDAO = new DAO.VendaCartaoDAO(connServer);
                    rmUteisEstoque = new UteisEstoque(connServer);

                    tran = connServer.BeginTransaction();


                    DB.ConexaoSql.SetarConexao = "2";
                    conexaoSQLLocal = new DB.ConexaoSql();


                    using (connLocal = conexaoSQLLocal.Open())
                    {
                        rmNfSaidaDAO_local = new DAO.NfSaidaDAO(connLocal);
                        rmContasReceberDAO_local = new DAO.ContaPagarReceberDAO(connLocal);
                        rmRegistroSpedDAO_local = new DAO.RegistroSpedDAO(connLocal);
                        rmPessoa_ValeCreditoDAO_local = new DAO.Pessoa_ValeCreditoDAO(connLocal);
                        rmPessoaCartaoFidelidadeDAO_local = new DAO.PessoaCartaoFidelidadeDAO(connLocal);
                        rmVendaCartaoDAO_local = new DAO.VendaCartaoDAO(connLocal);

                        tran_local = connLocal.BeginTransaction();



                        int i = 0;
                        int idVenda = 0;
                        n = n + 1;
                        idMovimento = 0;
                        idCaixaTurno = 0;

                        conexaoSQL = new DB.ConexaoSql();

                        using (SqlConnection connVendas = conexaoSQL.Open())
                        {
                            // Sales are read through their own local connection in nf_saida_id
                            // order, so they are processed in local id order.
                            foreach (POJOS.NfSaida venda in new DAO.NfSaidaDAO(connVendas).TodosRegistrosVendasLocalDB(" WHERE SINCRONIZADO = 'N' ORDER BY NS.nf_saida_id"))
                            {
                                // idVenda keeps the id read before TabNFSaida receives the object.
                                // The helpers look up child rows by idVenda and stamp them with
                                // venda.nf_saida_id as it reads after that call.
                                idVenda = venda.nf_saida_id;

                                // When TabNFSaida returns false, the child steps and stock
                                // deduction are skipped, but the sale still reaches the local mark
                                // below.
                                if (TabNFSaida(venda))
                                {
                                    // The first false breaks the loop, so later sales are not read
                                    // and ret = false rolls back both transactions.
                                    if (!EnviarNFSaidaItens(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarNFSaidaPagamentos(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarPessoaValeCredito(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarPessoaCartaoFidelidade(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarVendaCartao(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarContasReceber(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarRegistrosSPED(idVenda, venda.nf_saida_id)) { ret = false; break; }

                                    // BaixaEstoqueNFSaida runs on tran with the switch at "1". The
                                    // switch goes back to "2" on both the failure and success
                                    // branches, so the next sale's helpers open the local database
                                    // again.
                                    DB.ConexaoSql.SetarConexao = "1";

                                    if (!UteisProdutos.BaixaEstoqueNFSaida(venda.nf_saida_id, venda.modelo, venda.terminal_id.ToString(), rmUteisEstoque, tran, venda.usuario_cadastro_id, venda.empresa_id))
                                    {
                                        DB.ConexaoSql.SetarConexao = "2";
                                        ret = false;
                                        break;
                                    }
                                    DB.ConexaoSql.SetarConexao = "2";


                                    MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + i.ToString();
                                }

                                // Runs under tran_local for every sale that got past the child
                                // steps, including sales TabNFSaida declined.
                                rmNfSaidaDAO_local.AtualizaSincronizacao(idVenda, "S", tran_local);
                                i = i + 1;
                            }
                        }


                        if (ret)
                            tran_local.Commit();
                        else
                            tran_local.Rollback();


                    }

                    if (ret)
                        tran.Commit();
                    else
                        tran.Rollback();

                    conexaoSQL.Close();

                }

                conexaoSQLServer.Close();


            }
            catch (Exception erro)
            {
                // Same recovery as the closing sender: the switch goes back to "2", the error is
                // logged, and false is returned.
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor " + erro.Message.ToString());
                conexaoSQLServer.Close();

                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Re-sends every local sale whose data_saida is in the given range, whatever its
        /// SINCRONIZADO flag, in the same way as EnviarVendasServidor. It has no SPED step and
        /// sends PessoaValeCredito and PessoaCartaoFidelidade last. Failures of the first four
        /// child steps are logged with the local nf_saida_id, and the commit or rollback outcome is
        /// logged as well.
        /// </summary>
        public static Boolean ReEnviarVendasServidor(string DataInicial, string DataFinal)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "1";
                conexaoSQLServer = new DB.ConexaoSql();


                using (connServer = conexaoSQLServer.Open())
                {

                    rmNfSaidaDAO = new DAO.NfSaidaDAO(connServer);
                    rmNfSaidaItensDAO = new DAO.NfSaidaItensDAO(connServer);
                    rmNfSaidaPagamentoDAO = new DAO.NfSaidaPagamentoDAO(connServer);
                    rmRegistroSpedDAO = new DAO.RegistroSpedDAO(connServer);
                    rmProdutoValidadeDAO = new DAO.ProdutoValidadeDAO(connServer);
                    rmContasReceberDAO = new DAO.ContaPagarReceberDAO(connServer);
                    rmPessoa_ValeCreditoDAO = new DAO.Pessoa_ValeCreditoDAO(connServer);
                    rmPessoaCartaoFidelidadeDAO = new DAO.PessoaCartaoFidelidadeDAO(connServer);
                    rmNfSaidaItensProducaoDAO = new DAO.NfSaidaItensProducaoDAO(connServer);
                    rmVendaCartaoDAO = new DAO.VendaCartaoDAO(connServer);
                    rmUteisEstoque = new UteisEstoque(connServer);

                    tran = connServer.BeginTransaction();


                    DB.ConexaoSql.SetarConexao = "2";
                    conexaoSQLLocal = new DB.ConexaoSql();


                    using (connLocal = conexaoSQLLocal.Open())
                    {
                        rmNfSaidaDAO_local = new DAO.NfSaidaDAO(connLocal);
                        rmContasReceberDAO_local = new DAO.ContaPagarReceberDAO(connLocal);
                        rmRegistroSpedDAO_local = new DAO.RegistroSpedDAO(connLocal);
                        rmVendaCartaoDAO_local = new DAO.VendaCartaoDAO(connLocal);

                        tran_local = connLocal.BeginTransaction();



                        int i = 0;
                        int idVenda = 0;
                        n = n + 1;
                        idMovimento = 0;
                        idCaixaTurno = 0;

                        conexaoSQL = new DB.ConexaoSql();

                        using (SqlConnection connRead = conexaoSQL.Open())
                        {
                            // Null bounds become empty strings and each single quote is doubled
                            // before the value goes between quotes, e.g. a'b becomes 'a''b'. The
                            // bounds reach SQL Server as text, so their format must be one it
                            // accepts.
                            foreach (POJOS.NfSaida venda in new DAO.NfSaidaDAO(connRead).TodosRegistros(" WHERE NS.data_saida between '" + (DataInicial ?? "").Replace("'", "''") + "' AND '" + (DataFinal ?? "").Replace("'", "''") + "' ORDER BY NS.nf_saida_id"))
                            {
                                idVenda = venda.nf_saida_id;

                                // grava id da nota ...
                                if (TabNFSaida(venda))
                                {
                                    // These log lines use the EnviarVendasServidor label, so
                                    // entries from this method are found under that name.
                                    if (!EnviarNFSaidaItens(idVenda, venda.nf_saida_id)) { UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / EnviarNFSaidaItens( rolback) nf_saida_id:" + idVenda.ToString()); ret = false; break; }
                                    if (!EnviarNFSaidaPagamentos(idVenda, venda.nf_saida_id)) { UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / EnviarNFSaidaPagamentos( rolback) nf_saida_id:" + idVenda.ToString()); ret = false; break; }
                                    if (!EnviarVendaCartao(idVenda, venda.nf_saida_id)) { UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / EnviarVendaCartao( rolback) nf_saida_id:" + idVenda.ToString()); ret = false; break; }
                                    if (!EnviarContasReceber(idVenda, venda.nf_saida_id)) { UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / EnviarContasReceber( rolback) nf_saida_id:" + idVenda.ToString()); ret = false; break; }
                                    if (!EnviarPessoaValeCredito(idVenda, venda.nf_saida_id)) { ret = false; break; }
                                    if (!EnviarPessoaCartaoFidelidade(idVenda, venda.nf_saida_id)) { ret = false; break; }

                                    DB.ConexaoSql.SetarConexao = "1";
                                    if (!UteisProdutos.BaixaEstoqueNFSaida(venda.nf_saida_id, venda.modelo, venda.terminal_id.ToString(), rmUteisEstoque, tran, venda.usuario_cadastro_id, venda.empresa_id))
                                    {
                                        DB.ConexaoSql.SetarConexao = "2";
                                        ret = false;
                                        break;
                                    }
                                    DB.ConexaoSql.SetarConexao = "2";

                                    MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + i.ToString();
                                    // Unlike EnviarVendasServidor, the mark is set only when
                                    // TabNFSaida returned true and every step passed.
                                    rmNfSaidaDAO_local.AtualizaSincronizacao(idVenda, "S", tran_local);
                                }
                                // i counts every sale read, including those TabNFSaida declined.
                                i = i + 1;
                            }
                        }
                        if (ret)
                        {
                            tran_local.Commit();
                            // The commit and rollback entries are also written under the
                            // EnviarVendasServidor label.
                            UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / comitou ");

                        }
                        else
                        {
                            tran_local.Rollback();
                            UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / rolback");
                        }


                    }

                    if (ret)
                        tran.Commit();
                    else
                        tran.Rollback();

                    conexaoSQL.Close();

                }

                conexaoSQLServer.Close();


            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor " + erro.Message.ToString());
                conexaoSQLServer.Close();

                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// For each local sale in the data_saida range, finds the matching server sale. If the
        /// server has no payment for it, sends the local payments stamped with the server id.
        /// Items, stock and other child rows are not sent. Step failures and the commit or rollback
        /// are logged under the EnviarVendasServidor label.
        /// </summary>
        public static Boolean ReEnviarPagamentosServidor(string DataInicial, string DataFinal)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "1";
                conexaoSQLServer = new DB.ConexaoSql();


                using (connServer = conexaoSQLServer.Open())
                {

                    rmNfSaidaDAO = new DAO.NfSaidaDAO(connServer);
                    rmNfSaidaItensDAO = new DAO.NfSaidaItensDAO(connServer);
                    rmNfSaidaPagamentoDAO = new DAO.NfSaidaPagamentoDAO(connServer);
                    rmRegistroSpedDAO = new DAO.RegistroSpedDAO(connServer);
                    rmContasReceberDAO = new DAO.ContaPagarReceberDAO(connServer);
                    rmVendaCartaoDAO = new DAO.VendaCartaoDAO(connServer);
                    rmUteisEstoque = new UteisEstoque(connServer);

                    tran = connServer.BeginTransaction();


                    DB.ConexaoSql.SetarConexao = "2";
                    conexaoSQLLocal = new DB.ConexaoSql();


                    using (connLocal = conexaoSQLLocal.Open())
                    {
                        rmNfSaidaDAO_local = new DAO.NfSaidaDAO(connLocal);
                        rmContasReceberDAO_local = new DAO.ContaPagarReceberDAO(connLocal);
                        rmRegistroSpedDAO_local = new DAO.RegistroSpedDAO(connLocal);
                        rmVendaCartaoDAO_local = new DAO.VendaCartaoDAO(connLocal);

                        tran_local = connLocal.BeginTransaction();



                        int i = 0;
                        int idVenda = 0;
                        n = n + 1;
                        idMovimento = 0;
                        idCaixaTurno = 0;

                        conexaoSQL = new DB.ConexaoSql();

                        using (SqlConnection connRead = conexaoSQL.Open())
                        {
                            foreach (POJOS.NfSaida venda in new DAO.NfSaidaDAO(connRead).TodosRegistros(" WHERE NS.data_saida between '" + (DataInicial ?? "").Replace("'", "''") + "' AND '" + (DataFinal ?? "").Replace("'", "''") + "' ORDER BY NS.nf_saida_id"))
                            {
                                idVenda = venda.nf_saida_id;

                                // grava id da nota ...
                                int idNotaServidor = LocalizarNotaServidor(venda);
                                // Sales with no server match (a result of 0 or less) are skipped
                                // and left unmarked.
                                if (idNotaServidor > 0)
                                {
                                    int id = LocalizarPagamentoServidor(idNotaServidor);


                                    // Because of &&, EnviarNFSaidaPagamentos runs only when
                                    // LocalizarPagamentoServidor returned 0. For example, a server
                                    // sale that already has payment id 55 is only marked, not sent
                                    // again.
                                    if (id == 0 && !EnviarNFSaidaPagamentos(idVenda, idNotaServidor)) { UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / EnviarNFSaidaPagamentos( rolback) nf_saida_id:" + idVenda.ToString()); ret = false; break; }

                                    MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA -   Reg.: " + i.ToString();
                                    rmNfSaidaDAO_local.AtualizaSincronizacao(idVenda, "S", tran_local);
                                }
                                i = i + 1;
                            }
                        }
                        if (ret)
                        {
                            tran_local.Commit();
                            UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / comitou ");

                        }
                        else
                        {
                            tran_local.Rollback();
                            UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor / rolback");
                        }


                    }

                    if (ret)
                        tran.Commit();
                    else
                        tran.Rollback();

                    conexaoSQL.Close();

                }

                conexaoSQLServer.Close();


            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendasServidor " + erro.Message.ToString());
                conexaoSQLServer.Close();

                ret = false;
            }



            return ret;
        }


        /// <summary>
        /// Copies the payments of local sale idNFsaida by setting each row's nf_saida_id to
        /// idNFsaidaServidor and passing it to TabNFSaidaPagamento, stopping at the first false. It
        /// reads through its own local connection and marks nothing locally, leaving that to the
        /// caller. Errors are logged and returned as false, so callers must check the result.
        /// </summary>
        public static Boolean EnviarNFSaidaPagamentos(int idNFsaida, int idNFsaidaServidor)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                // Sets "2" itself, so the read goes to the local database whatever setting the
                // caller left.
                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connSaidaPagamentos = conexaoSQL.Open())
                {

                    DAO.NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO_local = new DAO.NfSaidaPagamentoDAO(connSaidaPagamentos);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.NfSaidaPagamento pagamento in rmNfSaidaPagamentoDAO_local.TodosRegistros(" WHERE E.nf_saida_id  = " + idNFsaida.ToString(), null))
                    {
                        // Example: a payment read for local sale 8 is passed on with nf_saida_id
                        // 120 when the server id is 120.
                        pagamento.nf_saida_id = idNFsaidaServidor;
                        if (!TabNFSaidaPagamento(pagamento))
                        {
                            ret = false;
                            break;
                        }

                        // n is always 1 in this method, and i shows the row index from 0.
                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA_PAGAMENTO -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                }

                conexaoSQL.Close();

            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarNFSaidaPagamentos " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Follows the same flow as EnviarNFSaidaPagamentos for the Pessoa_ValeCredito rows of the
        /// local sale, sent through TabPessoaValeCredito. Its progress text reuses the
        /// NF_SAIDA_PAGAMENTO wording, and its errors are logged as EnviarValeCredito.
        /// </summary>
        public static Boolean EnviarPessoaValeCredito(int idNFsaida, int idNFsaidaServidor)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connValeCredito = conexaoSQL.Open())
                {

                    DAO.Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO_local = new DAO.Pessoa_ValeCreditoDAO(connValeCredito);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.Pessoa_ValeCredito vale in rmPessoa_ValeCreditoDAO_local.TodosRegistros(" WHERE nf_saida_id  = " + idNFsaida.ToString()))
                    {
                        vale.nf_saida_id = idNFsaidaServidor;
                        if (!TabPessoaValeCredito(vale))
                        {
                            ret = false;
                            break;
                        }

                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA_PAGAMENTO -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                }

                conexaoSQL.Close();

            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarValeCredito " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Follows the same flow for the PessoaCartaoFidelidade rows of the local sale, sent
        /// through TabPessoaCartaoFidelidade. Its errors are also logged under the
        /// EnviarValeCredito label.
        /// </summary>
        public static Boolean EnviarPessoaCartaoFidelidade(int idNFsaida, int idNFsaidaServidor)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connFidelidade = conexaoSQL.Open())
                {

                    // The variable named rmPessoa_ValeCreditoDAO_local here holds a
                    // PessoaCartaoFidelidadeDAO.
                    DAO.PessoaCartaoFidelidadeDAO rmPessoa_ValeCreditoDAO_local = new DAO.PessoaCartaoFidelidadeDAO(connFidelidade);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.PessoaCartaoFidelidade fidelidade in rmPessoa_ValeCreditoDAO_local.TodosRegistros(" WHERE a.nf_saida_id  = " + idNFsaida.ToString()))
                    {
                        fidelidade.nf_saida_id = idNFsaidaServidor;
                        if (!TabPessoaCartaoFidelidade(fidelidade))
                        {
                            ret = false;
                            break;
                        }

                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela NF_SAIDA_PAGAMENTO -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                }

                conexaoSQL.Close();

            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarValeCredito " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }


        /// <summary>
        /// Copies the CaixaTurnosCancelamentoNfceAberta rows of local shift turnoID through
        /// TabCancelamentos. When all succeed, it marks the local rows of turnoID under tran_local
        /// through the shared rmCaixaTurnosCancelamentoNfceAbertaDAO_local. It therefore depends on
        /// the local transaction and DAO set up by EnviarFechamentoServidor.
        /// </summary>
        public static Boolean EnviarCancelamentos(int turnoID)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connCancelamentos = conexaoSQL.Open())
                {

                    DAO.CaixaTurnosCancelamentoNfceAbertaDAO rmCancelamentosLeitura = new DAO.CaixaTurnosCancelamentoNfceAbertaDAO(connCancelamentos);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.CaixaTurnosCancelamentoNfceAberta pag in rmCancelamentosLeitura.TodosRegistros(" WHERE  caixa_turnos_id = " + turnoID.ToString()))
                    {
                        // Every copied row gets the shared idCaixaTurno at call time, not turnoID.
                        // The senders reset that field to 0 at the start of a run, so it must be
                        // filled before this runs, or the copies carry 0.
                        pag.caixa_turnos_id = idCaixaTurno;
                        if (!TabCancelamentos(pag))
                        {
                            ret = false;
                            break;
                        }

                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela MovimentoCaixa -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                    // The mark is written only when every row succeeded, and the caller's rollback
                    // undoes it if its run fails.
                    if (ret)
                        rmCaixaTurnosCancelamentoNfceAbertaDAO_local.AtualizaSincronizacao(turnoID, tran_local);
                }

                conexaoSQL.Close();

            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCancelamentos " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Sends the local TEF transactions returned for this terminal
        /// (ConfigFrenteCaixa.IdTerminal) through TabTransacaoTef, stopping at the first false. It
        /// needs the open local transaction of EnviarFechamentoServidor for the final mark.
        /// </summary>
        public static Boolean EnviarTransacaoTef()
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connTransacaoTef = conexaoSQL.Open())
                {

                    DAO.TransacaoTefDAO rmTransacaoTefLeitura = new DAO.TransacaoTefDAO(connTransacaoTef);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.TransacaoTef transef in rmTransacaoTefLeitura.TodosRegistrosLOCALDB(POJOS.ConfigFrenteCaixa.IdTerminal))
                    {
                        if (!TabTransacaoTef(transef))
                        {
                            ret = false;
                            break;
                        }

                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela MovimentoCaixa -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                    // Marks this terminal's transactions through the shared rmTransacaoTef_local
                    // under tran_local, only when all were sent.
                    if (ret)
                        rmTransacaoTef_local.AtualizaSincronizacao(POJOS.ConfigFrenteCaixa.IdTerminal, tran_local);
                }

                conexaoSQL.Close();

            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarTransacaoTef " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Sends local audit rows with sincronizado = 'N' through TabAutoria. When all succeed, it
        /// marks them under tran_local, so a rollback by the caller clears the mark.
        /// </summary>
        public static Boolean EnviarAuditoria()
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connAuditoria = conexaoSQL.Open())
                {

                    DAO.AuditoriaDAO rmAuditoriaLeitura = new DAO.AuditoriaDAO(connAuditoria);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.Auditoria auditoria in rmAuditoriaLeitura.TodosRegistros(" WHERE sincronizado = 'N'"))
                    {
                        if (!TabAutoria(auditoria))
                        {
                            ret = false;
                            break;
                        }

                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela MovimentoCaixa -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                    if (ret)
                    {
                        // A new AuditoriaDAO built on the shared connLocal replaces
                        // rmAuditoriaDAO_local before the update. connLocal must still be open,
                        // which holds only inside a sender's local using block.
                        rmAuditoriaDAO_local = new DAO.AuditoriaDAO(connLocal);
                        rmAuditoriaDAO_local.AtualizaSincronizacao(tran_local);
                    }
                }

                conexaoSQL.Close();

            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarAuditoria " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }

        /// <summary>
        /// Copies the ContaPagarReceber rows of local sale idNFsaida, stamped with
        /// idNFsaidaServidor, through TabContasReceber, stopping at the first false. Afterwards it
        /// marks the local rows of idNFsaida under tran_local through the shared
        /// rmContasReceberDAO_local. Errors are logged under the EnviarVendaCartao label.
        /// </summary>
        public static Boolean EnviarContasReceber(int idNFsaida, int idNFsaidaServidor)
        {
            Boolean ret = true;
            int n = 0;
            DB.ConexaoSql conexaoSQL = null;

            try
            {



                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQL = new DB.ConexaoSql();


                using (SqlConnection connPagarreceber = conexaoSQL.Open())
                {

                    DAO.ContaPagarReceberDAO rmContasReceberLeitura = new DAO.ContaPagarReceberDAO(connPagarreceber);
                    int i = 0;


                    n = n + 1;

                    foreach (POJOS.ContaPagarReceber pagarreceber in rmContasReceberLeitura.TodosRegistros(" WHERE nf_saida_id  = " + idNFsaida.ToString(), null))
                    {
                        pagarreceber.nf_saida_id = idNFsaidaServidor;
                        if (!TabContasReceber(pagarreceber))
                        {
                            ret = false;
                            break;
                        }

                        MensagemProcesando = "Tabela:" + n.ToString() + " -  Processando Tabela Contas a Receber -   Reg.: " + i.ToString();
                        i = i + 1;

                    }
                }

                conexaoSQL.Close();
                // The mark goes through connLocal rather than the read connection, so closing that
                // connection first does not affect it.
                if (ret)
                    rmContasReceberDAO_local.AtualizaSincronizacao(idNFsaida, tran_local);


            }
            catch (Exception erro)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendaCartao " + erro.Message.ToString());
                ret = false;
            }



            return ret;
        }

    }
}
