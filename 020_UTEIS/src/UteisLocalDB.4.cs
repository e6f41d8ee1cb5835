/*
 * Copies a terminal's unsynchronized cash data into another database and upserts reference data
 * the other way. The public Enviar* methods open a connection after setting
 * DB.ConexaoSql.SetarConexao to "2", read rows whose SINCRONIZADO is 'N', and replace local
 * foreign keys with ids from the other side. They then hand each row to a private Tab* writer,
 * which switches the setting to "1" and inserts through shared static DAOs and the shared tran
 * object before switching back. Turns cascade into cash movements, and movements cascade into
 * payment rows, so each child query uses the parent's local id while the copy carries its new id.
 * Local rows are marked synchronized through the *_local DAOs and tran_local only after a whole
 * batch succeeds. The Tab* methods for configuration, people, banks, CST and natureza work in
 * reverse: they select "2", upsert, and leave "1" selected.
 */
using MaskedNumber;
using Newtonsoft.Json;
using POJOS;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;

namespace UTEIS
{
    public partial class UteisLocalDB
    {
        #region Funcao_Acesso_BD   
        /// <summary>
        /// Envia as vendas de Cartão
        /// </summary>
        /// <param name="idNFsaida">Id da nota no caixa</param>
        /// <param name="idNFsaidaServidor">Id da nota no servidor</param>
        /// <returns></returns>
        /// false retorno de erro.
        public static Boolean EnviarVendaCartao(int idNFsaida, int idNFsaidaServidor)
        {
            // Returns true when every unsynchronized card sale of the local note was inserted, or
            // when there were none. Returns false on the first failed insert or on any exception;
            // a failure also leaves the local rows unmarked so they are picked up again on a later
            // run.
            Boolean relatorio = true;
            int itemtabela = 0;
            DB.ConexaoSql conn = null;

            try
            {
                // The switch is set before ConexaoSql is created so the read uses connection "2".
                // Each Tab* writer flips it to "1" and back to "2", so it is "2" again at the top
                // of the next loop pass.
                DB.ConexaoSql.SetarConexao = "2";
                conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.VendaCartaoDAO rmVendaCartaoDAO = new DAO.VendaCartaoDAO(SQLConn);
                    int x = 0;
                    itemtabela++;
                    // Only rows still flagged 'N' for this local note are read, and the id is
                    // formatted straight into the SQL text. An empty list skips the loop, leaves
                    // relatorio true and still runs the sync update below.
                    List<VendaCartao> lstvendacartao = rmVendaCartaoDAO.TodosRegistros($" WHERE SINCRONIZADO = 'N' AND nf_saida_id  = {idNFsaida.ToString()}").ToList();
                    foreach (POJOS.VendaCartao item in lstvendacartao)
                    {
                        // The local note id is replaced by the server note id before insertion, so
                        // the inserted copy points at the note already written on the other side.
                        item.IdNfSaida = idNFsaidaServidor;
                        // The first insert failure stops the loop, so later card rows are not sent
                        // and the sync update below is skipped.
                        if (!TabVendaCARTAO(item))
                        {
                            relatorio = false;
                            break;
                        }
                        // itemtabela is incremented once and is always 1 here. x counts the
                        // records sent before this one: after the third record the text ends in
                        // "Reg.: 2".
                        MensagemProcesando = "Tabela:" + itemtabela.ToString() + " -  Processando Tabela VendaCartao -   Reg.: " + x.ToString();
                        x++;
                    }
                }
                conn.Close();
                if (relatorio)
                {
                    // Marks the local note's card rows as synchronized through the shared _local
                    // DAO and tran_local, not through SQLConn. It runs after the read connection
                    // is closed, and only when every insert succeeded.
                    rmVendaCartaoDAO_local.AtualizaSincronizacao(idNFsaida, tran_local);
                }
            }
            catch (Exception ex)
            {
                // Any exception restores connection "2", logs with the method name and makes the
                // method return false.
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarVendaCartao " + ex.Message.ToString());
                relatorio = false;
            }
            return relatorio;
        }
        /// <summary>
        /// Copies the payment rows of one local cash movement and turn, rewriting their keys to the
        /// server ids passed in, and returns false on the first failed insert or any exception. It
        /// sets no sync flag itself; the payment rows are marked by EnviarTurnos after all of a
        /// turn's movements succeed.
        /// </summary>
        public static Boolean EnviarCaixaFormaPagamento(int idCaixaMovimentoLocal, int idCaixaMovimento, int idTurnoLocal, int idTurnoServer)
        {
            Boolean relatorio = true;
            int itemtabela = 0;
            DB.ConexaoSql conn = null;

            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.CaixaFormaPagamentosDAO rmCaixaFormaPagamentoDAO = new DAO.CaixaFormaPagamentosDAO(SQLConn);
                    int x = 0;
                    itemtabela++;
                    // Unlike the other readers, this query has no SINCRONIZADO condition, so it
                    // selects every payment row of the local movement and turn pair.
                    List<CaixaFormaPagamentos> lstCaixaFormaPAgamento = rmCaixaFormaPagamentoDAO.TodosRegistros($" WHERE caixa_movimento_id = {idCaixaMovimentoLocal.ToString()} AND caixa_turnos_id = {idTurnoLocal.ToString()}").ToList();

                    foreach (POJOS.CaixaFormaPagamentos item in lstCaixaFormaPAgamento)
                    {
                        // IdNfSaida is forced to 0, and the movement and turn ids become the
                        // server ids passed in, so the inserted row references the copied movement
                        // and turn rather than local keys.
                        item.IdNfSaida = 0;
                        item.IdCaixaMovimento = idCaixaMovimento;
                        item.IdCaixaTurnos = idTurnoServer;
                        if (!TabCaixaFormaPagamento(item))
                        {
                            relatorio = false;
                            break;
                        }
                        MensagemProcesando = "Tabela:" + itemtabela.ToString() + " -  Processando Tabela MovimentoCaixa -   Reg.: " + x.ToString();
                        x++;
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaFormaPagamento " + ex.Message.ToString());
                relatorio = false;
            }
            return relatorio;
        }
        /// <summary>
        ///  Envia os turnos
        /// </summary>
        /// <param name="idCaixaAbertura">id aberttura no caixa</param>
        /// <param name="idCaixaAberturaServidor">id aberttura no servidor</param>
        /// <param name="idCaixaTurnoPendente">Id de caixa turno que nao foi enviado anteriormente , caso seja null passar 0.(ZERO) </param>
        /// <returns></returns>
        public static Boolean EnviarTurnos(int idCaixaAbertura, int idCaixaAberturaServidor, int idCaixaTurnoPendente)
        {
            // Sends a cash opening's turns, and for each turn its movements, their payment rows
            // and its cancellations, in that order. Returns false when a movement or cancellation
            // batch fails or when any exception occurs. On success it marks the opening's turns
            // and one turn's payment rows as synchronized.
            Boolean relatorio = true;
            int itemtabela = 0;
            int idCaixaTurnoCorrenteLocal = 0;
            int idCaixaTurnoCorrenteServer = 0;
            DB.ConexaoSql conn = null;
            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.CaixaTurnosDAO rmCaixaTurnosDAO = new DAO.CaixaTurnosDAO(SQLConn);
                    int x = 0;
                    itemtabela++;

                    string whereTurnos;
                    whereTurnos = "";
                    // A positive idCaixaTurnoPendente selects only that turn. For example, 7 reads
                    // the 'N' turn with id 7 whatever opening it belongs to, while 0 reads every
                    // 'N' turn of idCaixaAbertura.
                    if (idCaixaTurnoPendente > 0)
                    {
                        whereTurnos = $"  WHERE SINCRONIZADO = 'N' AND T.caixa_turnos_id = {idCaixaTurnoPendente.ToString()}";
                    } else
                    {
                        whereTurnos = $"  WHERE SINCRONIZADO = 'N' AND T.caixa_abertura_fechamento_id = {idCaixaAbertura.ToString()}";
                    }
                    
                    List<POJOS.CaixaTurnos> lstCaixaTurnos = rmCaixaTurnosDAO.TodosRegistros(whereTurnos).ToList();

                    foreach (POJOS.CaixaTurnos item in lstCaixaTurnos)
                    {
                        // The turn is re-pointed to the opening's server id before being written.
                        item.IdCaixaAberturaFechamento = idCaixaAberturaServidor;
                        // The local turn id is captured before TabCaixaTurnos, because the
                        // children are queried by it. The value read after the call is what is
                        // passed on as the server turn id. The boolean result of TabCaixaTurnos is
                        // not checked here.
                        idCaixaTurnoCorrenteLocal = item.IdCaixaTurnos;
                        TabCaixaTurnos(item);
                        idCaixaTurnoCorrenteServer = item.IdCaixaTurnos;
                        // The movements, with their payments, must be sent before the
                        // cancellations. A false from either call stops the loop and skips the
                        // sync updates.
                        if (!EnviarMovimentoCaixaTurno(idCaixaTurnoCorrenteLocal, idCaixaTurnoCorrenteServer))
                        {
                            relatorio = false;
                            break;
                        }
                        if (!EnviarCancelamentos(idCaixaTurnoCorrenteLocal))
                        {
                            relatorio = false;
                            break;
                        }
                        MensagemProcesando = "Tabela:" + itemtabela.ToString() + " -  Processando Tabela NF_SAIDA_ITENS -   Reg.: " + x.ToString();
                        x++;

                    }
                    // Turns are marked by idCaixaAbertura, even when a single pending turn was
                    // selected. Payment rows are marked by idCaixaTurnoCorrenteLocal, which holds
                    // the last turn processed, or 0 if the query returned no turns.
                    if (relatorio)
                    {
                        rmCaixaTurnosDAO_local.AtualizaSincronizacao(idCaixaAbertura, tran_local);
                        rmCaixaFormaPagamentoDAO_local.AtualizaSincronizacao(idCaixaTurnoCorrenteLocal, tran_local);
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarNFSaidaItens " + ex.Message.ToString());
                relatorio = false;
            }
            return relatorio;
        }

        /// <summary>
        /// Sends the unsynchronized cash movements of one local turn, re-pointed at the server
        /// turn. Right after each movement it sends that movement's payment rows. Returns false on
        /// the first failure or on any exception, and marks the turn's movements synchronized only
        /// when all succeeded.
        /// </summary>
        public static Boolean EnviarMovimentoCaixaTurno(int TurnoIDLocal, int TurnoIDServer)
        {
            Boolean relatorio = true;
            int itemtabela = 0;
            int idCaixaMovimentoLocal = 0;
            DB.ConexaoSql conn = null;
            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO = new DAO.CaixaMovimentoDAO(SQLConn);
                    int x = 0;
                    itemtabela++;
                    List<CaixaMovimento> lstCaixaMovimento = rmCaixaMovimentoDAO.TodosRegistros($" WHERE SINCRONIZADO = 'N' AND caixa_turnos_id = {TurnoIDLocal.ToString()}").ToList();

                    foreach (POJOS.CaixaMovimento item in lstCaixaMovimento)
                    {
                        // The movement takes the server turn id, so the copy belongs to the turn
                        // already written by TabCaixaTurnos.
                        item.IdCaixaTurnos = TurnoIDServer;
                        // The local movement id is saved before the insert because
                        // EnviarCaixaFormaPagamento queries payments by it. The value read back
                        // after TabMovimentoCaixa is passed on as the server movement id.
                        idCaixaMovimentoLocal = item.IdCaixaMovimento;
                        if (!TabMovimentoCaixa(item))
                        {
                            relatorio = false;
                            break;
                        }
                        // idMovimento and idCaixaTurno are static members of the class,
                        // overwritten for each record, so after the loop they hold the last
                        // movement's values.
                        idMovimento = item.IdCaixaMovimento;

                        idCaixaTurno = item.IdCaixaTurnos;
                        if (!EnviarCaixaFormaPagamento(idCaixaMovimentoLocal, idMovimento,TurnoIDLocal,TurnoIDServer))
                        {
                            relatorio = false;
                            break;
                        }
                        MensagemProcesando = "Tabela:" + itemtabela.ToString() + " -  Processando Tabela MovimentoCaixa -   Reg.: " + x.ToString();
                        x++;
                    }
                    if (relatorio)
                    {
                        // Runs only when every movement and its payments were sent, and marks by
                        // the local turn id.
                        rmCaixaMovimentoDAO_local.AtualizaSincronizacao(TurnoIDLocal, tran_local);
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarMovimentoCaixaTurno " + ex.Message.ToString());
                relatorio = false;
            }
            return relatorio;
        }
        /// <summary>
        /// Sends the unsynchronized cash movements tied to one local note, re-pointing only their
        /// note id to the server note. Unlike EnviarMovimentoCaixaTurno, it sends no payment rows
        /// and leaves the turn id as read. The idTurnoLocal parameter is not used in the body.
        /// </summary>
        public static Boolean EnviarMovimentoCaixa(int idNFSaidaLocal, int idNFsaidaServidor ,int idTurnoLocal)
        {
            Boolean relatorio = true;
            int itemtabela = 0;
            DB.ConexaoSql conn = null;
            try
            {
                DB.ConexaoSql.SetarConexao = "2";
                conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.CaixaMovimentoDAO rmCaixaMovimentoDAO = new DAO.CaixaMovimentoDAO(SQLConn);
                    int x = 0;
                    itemtabela++;
                    List<CaixaMovimento> lstCaixaMovimento = rmCaixaMovimentoDAO.TodosRegistros($" WHERE SINCRONIZADO = 'N' AND nf_saida_id = {idNFSaidaLocal.ToString()}").ToList();

                    foreach (POJOS.CaixaMovimento item in lstCaixaMovimento)
                    {                        
                        item.IdNfSaida = idNFsaidaServidor;
                        if (!TabMovimentoCaixa(item))
                        {
                            relatorio = false;
                            break;
                        }
                        // As in the turn variant, these static members end up holding the last
                        // movement sent.
                        idMovimento = item.IdCaixaMovimento;

                        idCaixaTurno = item.IdCaixaTurnos;
                        MensagemProcesando = "Tabela:" + itemtabela.ToString() + " -  Processando Tabela MovimentoCaixa -   Reg.: " + x.ToString();
                        x++;
                    }
                    if (relatorio)
                    {
                        // Marks by the local note id and only after all movements were inserted.
                        rmCaixaMovimentoDAO_local.AtualizaSincronizacao(idNFSaidaLocal, tran_local);
                    }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "2";
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaMovimento " + ex.Message.ToString());
                relatorio = false;
            }
            return relatorio;
        }
        #endregion

        #region Metodos_GRAVAR_BD


        /// <summary>
        /// Inserts the note only when no note with the same serie, numero_nota, modelo and company
        /// is found through connection "1". A duplicate flags the local note as synchronized
        /// instead. True means the note was inserted; false covers null input, duplicates and
        /// errors alike.
        /// </summary>
        private static bool TabNFSaida(NfSaida obj)
        {
            Boolean relatorio = false;
            try
            {
                if (obj != null)
                {
                    DB.ConexaoSql.SetarConexao = "1";
                    DB.ConexaoSql conn = new DB.ConexaoSql();
                    using (SqlConnection SQLConn = conn.Open())
                    {
                        DAO.NfSaidaDAO nfSaidaServidorDAO = new DAO.NfSaidaDAO(SQLConn);
                        // verifica duplicidade
                        POJOS.NfSaida notaServer = nfSaidaServidorDAO.LocalizarNota(obj.serie, obj.numero_nota, obj.modelo, UteisEmpresa.IdEmpresa);

                        if (notaServer == null)
                        {
                            // The insert goes through the shared rmNfSaidaDAO and tran, while the
                            // DAO built on SQLConn only performs the duplicate lookup.
                            rmNfSaidaDAO.InserirRegistro(obj, tran);
                            relatorio = true;
                        }
                        else
                        {
                            // For a duplicate, relatorio stays false, so callers stop as on a
                            // failure even though the local note has been marked 'S'.
                            SincronizarNotaDuplicada(obj);
                        }
                    }
                }
                // This is reached after a null input too, so the switch always ends on "2" unless
                // an exception occurs, in which case the catch restores it.
                DB.ConexaoSql.SetarConexao = "2";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaida - idNfsaida : " + obj.nf_saida_id.ToString() + "  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return relatorio;
            }
            return relatorio;
        }

        /// <summary>
        /// Returns the nf_saida_id of the note that matches obj's serie, number, model and company
        /// through connection "1". Returns 0 when obj is null, when no note matches, or when an
        /// exception is logged.
        /// </summary>
        private static int LocalizarNotaServidor(NfSaida obj)
        {
            int retorno = 0;
            try
            {
                if (obj != null)
                {
                    POJOS.NfSaida notaServer = null;
                    DB.ConexaoSql.SetarConexao = "1";
                    DB.ConexaoSql conn = new DB.ConexaoSql();
                    using (SqlConnection SQLConn = conn.Open())
                    {
                        DAO.NfSaidaDAO rmNfSaidaDAO = new DAO.NfSaidaDAO(SQLConn);
                        // verifica duplicidade
                        notaServer = rmNfSaidaDAO.LocalizarNota(obj.serie, obj.numero_nota, obj.modelo, UteisEmpresa.IdEmpresa);

                        if (notaServer != null)
                        {
                            retorno = notaServer.nf_saida_id;
                        }
                    }
                }
                DB.ConexaoSql.SetarConexao = "2";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaida - idNfsaida : " + obj.nf_saida_id.ToString() + "  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return retorno;
            }
            return retorno;
        }

        /// <summary>
        /// Returns whatever LocalizarNotaPagamentos yields for the id through connection "1", or 0
        /// when an exception is logged. The switch ends on "2" either way.
        /// </summary>
        private static int LocalizarPagamentoServidor(int id)
        {
            int retorno = 0;
            try
            {

                DB.ConexaoSql.SetarConexao = "1";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.NfSaidaDAO rmNfSaidaDAO = new DAO.NfSaidaDAO(SQLConn);
                    // verifica duplicidade

                    retorno = rmNfSaidaDAO.LocalizarNotaPagamentos(id);

                }

                DB.ConexaoSql.SetarConexao = "2";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaida - idNfsaida : " + id.ToString() + "  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return retorno;
            }
            return retorno;
        }

        /// <summary>
        /// Sets the note's sync flag to "S" through connection "2" and logs its number and series.
        /// Returns false only on an exception, so a null obj still returns true without writing.
        /// </summary>
        private static Boolean SincronizarNotaDuplicada(NfSaida obj)
        {
            try
            {
                if (obj != null)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                    DB.ConexaoSql conn = new DB.ConexaoSql();
                    using (SqlConnection SQLConn = conn.Open())
                    {
                        DAO.NfSaidaDAO rmNfSaidaDAO = new DAO.NfSaidaDAO(SQLConn);
                        // null is passed where other sync updates pass tran_local, so this update
                        // is not tied to tran_local.
                        rmNfSaidaDAO.AtualizaSincronizacao(obj.nf_saida_id, "S", null);
                        UteisForms.ArquivoLog(LogsLocalDbErros, "SincronizarNotaDuplicada : Numero Nota" + obj.numero_nota + " Serie:" + obj.serie);
                    }
                    conn.Close();
                }
                DB.ConexaoSql.SetarConexao = "2";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "SincronizarNotaDuplicada  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Upserts a cash opening. An existing row is looked up by opening id and terminal through
        /// connection "1", then the shared DAO and tran either update it or insert it. A null obj
        /// returns false before the connection switch is touched.
        /// </summary>
        private static bool TabCaixaAberturaFechamento(CaixaAberturaFechamento obj)
        {
            try
            {
                if (obj == null)
                    return false;
                DB.ConexaoSql.SetarConexao = "1";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.CaixaAberturaFechamentoDAO caixaAberturaFechamentoServidorDAO = new DAO.CaixaAberturaFechamentoDAO(SQLConn);
                    //Buscar no caixa o registro , caso exista devemos fazer o update como a alteraçao
                    CaixaAberturaFechamento rgCaixaAberturaFechamento = caixaAberturaFechamentoServidorDAO.LocalizarRegistro_localdb(obj.IdCaixaAberturaFechamento, obj.IdTerminal);
                    if (rgCaixaAberturaFechamento != null)
                    {
                        rmCaixaAberturaFechamentoDAO.AtualizarRegistro(obj, tran);
                    }
                    else
                    {
                        rmCaixaAberturaFechamentoDAO.InserirRegistro(obj, tran);
                    }
                }
                conn.Close();
                DB.ConexaoSql.SetarConexao = "2";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaMovimento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Upserts a cash turn in the same way as TabCaixaTurnos' opening counterpart. The lookup
        /// is keyed by turn id and opening id, and a null obj returns false without touching the
        /// switch.
        /// </summary>
        private static bool TabCaixaTurnos(CaixaTurnos obj)
        {
            try
            {
                if (obj == null)
                    return false;
                DB.ConexaoSql.SetarConexao = "1";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    // Pega horario servidor
                    DAO.CaixaTurnosDAO caixaTurnosServidorDAO = new DAO.CaixaTurnosDAO(SQLConn);
                    // grava hora fechamento caso a operador caixa esteja realizando export dos turnos anteriores sem fechar, 
                    //assim pegamos a data em que o admin excutou, pegando data do servidor
                    obj.HoraFechamento = UteisForms.HoraServidor();
                    // The closing time and the "S" flag are written into the caller's object
                    // before the lookup, so both the update and the insert carry them, and the
                    // item in EnviarTurnos is changed as well.
                    obj.sincronizado = "S";

                    //Buscar no caixa o registro , caso exista devemos fazer o update como a alteraçao
                    POJOS.CaixaTurnos rgCaixaTurnos = caixaTurnosServidorDAO.LocalizarRegistro_LocalDB(obj.IdCaixaTurnos, obj.IdCaixaAberturaFechamento);
                    // An existing row is updated rather than inserted again, so re-sending a turn
                    // that is already present does not duplicate it.
                    if (rgCaixaTurnos != null)
                    {
                        rmCaixaTurnosDAO.AtualizarRegistro(obj, tran);
                    }
                    else
                    {
                        rmCaixaTurnosDAO.InserirRegistro(obj, tran);
                    }

                }
                conn.Close();
                DB.ConexaoSql.SetarConexao = "2";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaMovimento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Insert-only writer: selects "1", inserts through the shared DAO and tran, and restores
        /// "2". A null obj writes nothing and still returns true. Any exception is logged and
        /// returns false. The writers down to TabPessoaCartaoFidelidade follow the same pattern.
        /// </summary>
        private static bool TabMovimentoCaixa(CaixaMovimento obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmCaixaMovimentoDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaMovimento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        private static bool TabVendaCARTAO(VendaCartao obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmVendaCartaoDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaMovimento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        private static bool TabContasReceber(ContaPagarReceber obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {

                    // Unlike the other inserts, this one passes an extra null before tran.
                    rmContasReceberDAO.InserirRegistro(obj, null, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "EnviarCaixaMovimento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        private static bool TabCaixaFormaPagamento(CaixaFormaPagamentos obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmCaixaFormaPagamentosDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabCaixaFormaPagamento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts a note item, then writes the kit component rows and the expiry allocations that
        /// belong to it. Exceptions rethrown by those helpers land in this catch and return false;
        /// the item insert already issued is not undone here.
        /// </summary>
        private static bool TabNFSaidaItens(NfSaidaItens obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {

                    // The returned object supplies the ids used below, such as nf_saida_itens_id,
                    // rather than the input obj.
                    POJOS.NfSaidaItens boj = rmNfSaidaItensDAO.InserirRegistro(obj, tran);


                    // The kit flag is read from the input obj, while the ids and quantity come
                    // from the inserted item.
                    if (obj.produto_kit_insumos == "S")
                    {
                        SalvarRegistroSaidaItemInsumo(boj.nf_saida_itens_id, boj.produto_id, boj.quantidade);
                        // envia kit de insumo
                    }

                    if (POJOS.ConfiguracaoSistema.ValidadeProduto == "S")
                    {

                        // este trecho localiza a validade, quando nao tem produtos o suficiente com a validades anteriores, então enviar vazio a validade

                        decimal quantidadeAtendida = 0;
                        // Splits the item quantity across the oldest expiry batches. For example,
                        // with quantity 10: a first batch of 6 records 6 and reaches 6, then a
                        // batch of 8 covers the remaining 4, records 4 and reaches 10. The loop
                        // ends only when the attended amount reaches the quantity or the lookup
                        // returns null.
                        while (quantidadeAtendida < boj.quantidade)
                        {

                            NfSaidaItens itenRetorno = LocalizarEstoqueValidade(boj.produto_id, boj.local_estoque_id);

                            if (itenRetorno != null)
                            {
                                decimal valorrestante = boj.quantidade - quantidadeAtendida;
                                // A batch at least as large as what remains records only the
                                // remainder, which finishes the loop. A smaller batch records its
                                // whole quantity and another pass follows.
                                if (itenRetorno.quantidade >= valorrestante)
                                {
                                    SalvarProdutoValidadeSaida(boj.nf_saida_itens_id, itenRetorno.data_validade.ToString(), boj.produto_id, boj.nf_saida_id, valorrestante, boj.local_estoque_id);
                                    quantidadeAtendida = quantidadeAtendida + valorrestante;
                                }
                                else
                                {
                                    SalvarProdutoValidadeSaida(boj.nf_saida_itens_id, itenRetorno.data_validade.ToString(), boj.produto_id, boj.nf_saida_id, itenRetorno.quantidade, boj.local_estoque_id);
                                    quantidadeAtendida = quantidadeAtendida + itenRetorno.quantidade;

                                }
                            }
                            else
                            {
                                // With no batch found, the rest is treated as attended, so that
                                // part of the quantity gets no expiry record.
                                quantidadeAtendida = boj.quantidade;
                            }

                        }
                    }
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaidaItens : ProdutoId: " + obj.produto_id.ToString() + " -  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }
        #region validadeproduto

        /// <summary>
        /// Uses whatever connection SetarConexao currently selects, since it does not set it.
        /// Int32.Parse throws for text that is not a whole number, and every exception is rethrown
        /// to the caller.
        /// </summary>
        public static POJOS.ProdutoValidade RetornaProdutoValidadeMaisAntigo(string IdProduto, int idLocalEstoque)
        {
            POJOS.ProdutoValidade parametro = null;
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.ProdutoValidadeDAO rmProdutoValidade = new DAO.ProdutoValidadeDAO(SQLConn);
                    parametro = rmProdutoValidade.retornaProdutoValidadeMaisAntigo(Int32.Parse(IdProduto), idLocalEstoque);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parametro;
        }


        /// <summary>
        /// Selects "1" and leaves it selected. Returns the oldest batch as an item holding only
        /// quantity and expiry date. Returns null when no batch exists or when an error is shown in
        /// a message box; a null return ends the allocation loop in TabNFSaidaItens.
        /// </summary>
        private static POJOS.NfSaidaItens LocalizarEstoqueValidade(int _idProduto, int idLocalEstoque)
        {
            POJOS.NfSaidaItens retorno = null;
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                POJOS.ProdutoValidade prodValidDao = RetornaProdutoValidadeMaisAntigo(_idProduto.ToString(), idLocalEstoque);

                if (prodValidDao != null)
                {
                    retorno = new POJOS.NfSaidaItens();
                    retorno.quantidade = prodValidDao.quantidade_saida;
                    // The date is rebuilt through UteisForms.formataData before conversion, rather
                    // than copied directly.
                    retorno.data_validade = Convert.ToDateTime(UteisForms.formataData(prodValidDao.data_validade.ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retorno;
        }

        /// <summary>
        /// Inserts one outgoing expiry row through the shared DAO and tran. Exceptions are
        /// rethrown, so the false assignment is never returned; the method returns true both when a
        /// row is written and when nothing is written.
        /// </summary>
        private static Boolean SalvarProdutoValidadeSaida(int idItem, String DataValidade, int produtoID, int idNota, decimal quantidade, int idLocalEstoque)
        {
            Boolean relatorio = true;

            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                // Only text that UteisForms.IsDate accepts is stored. Any other text writes
                // nothing and the method still returns true.
                if (UteisForms.IsDate(DataValidade))
                {
                    // GRAVA A VALIDADE
                    POJOS.ProdutoValidade prodValidade = new POJOS.ProdutoValidade();
                    prodValidade.item_id = idItem;
                    prodValidade.produto_id = produtoID;
                    // This is an outgoing movement, so the entry note and entry quantity are 0,
                    // lote is empty and consolidado is "N".
                    prodValidade.nf_entrada_id = 0;
                    prodValidade.nf_saida_id = idNota;
                    prodValidade.quantidade_entrada = 0;
                    prodValidade.quantidade_saida = quantidade;
                    prodValidade.data_validade = Convert.ToDateTime(DataValidade);
                    prodValidade.lote = "";
                    prodValidade.consolidado = "N";
                    prodValidade.local_estoque_id = idLocalEstoque;
                    prodValidade.empresa_id = UteisEmpresa.IdEmpresa;
                    rmProdutoValidadeDAO.InserirRegistro(prodValidade, tran);
                }
            }
            catch (Exception ex)
            {
                relatorio = false;
                throw ex;
            }
            return relatorio;
        }


        #endregion


        /// <summary>
        /// For each component of the product's kit in the current company, inserts one production
        /// row under the note item through the shared DAO and tran. Selects "1", never restores it,
        /// and rethrows any exception.
        /// </summary>
        private static void SalvarRegistroSaidaItemInsumo(int idNFSaidaItens, int produtoId, decimal quantidade)
        {
            DB.ConexaoSql.SetarConexao = "1";
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    DAO.ProdutoKitDAO rmProdutoKitDAO = new DAO.ProdutoKitDAO(SQLConn);

                    //Localiza produtos que sao kit,
                    List<POJOS.ProdutoKit> listaKit = rmProdutoKitDAO.TodosRegistros(" WHERE pc.empresa_id= " + UteisEmpresa.IdEmpresa.ToString() + " and pk.produto_id=" + produtoId.ToString()).ToList();
                    foreach (POJOS.ProdutoKit kit in listaKit)
                    {
                        POJOS.NfSaidaItensProducao boj = new POJOS.NfSaidaItensProducao();
                        boj.consolida_estoque = "N";
                        boj.nf_saida_itens_id = idNFSaidaItens;
                        // The component quantity scales with the item quantity: 2 per kit times 3
                        // units sold writes 6 units of produto_id_2.
                        boj.quantidade = kit.quantidade_kit * quantidade;
                        boj.produto_id = kit.produto_id_2;
                        rmNfSaidaItensProducaoDAO.InserirRegistro(boj, tran);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Insert-only writer for SPED rows, with the same null, switch and error rules as
        /// TabMovimentoCaixa.
        /// </summary>
        private static bool TabRegistroSPED(RegistroSped obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmRegistroSpedDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabRegistroSPED  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Insert-only writer for cancellations of open NFC-e. It follows the same rules as
        /// TabMovimentoCaixa.
        /// </summary>
        private static bool TabCancelamentos(CaixaTurnosCancelamentoNfceAberta obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmCaixaTurnosCancelamentoNfceAbertaDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabCancelamentos  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Insert-only writer for TEF transactions. It follows the same rules as TabMovimentoCaixa.
        /// </summary>
        private static bool TabTransacaoTef(TransacaoTef obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmTransacaoTef.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabTransacaoTef  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike its neighbours, it does not select "1" first. Each non-null call builds a new
        /// AuditoriaDAO on connServer, assigns it to the shared rmAuditoriaDAO, and then inserts
        /// with tran.
        /// </summary>
        private static bool TabAutoria(Auditoria obj)
        {
            try
            {
                if (obj != null)
                {
                    rmAuditoriaDAO = new DAO.AuditoriaDAO(connServer);
                    rmAuditoriaDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabAutoria  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        private static bool TabNFSaidaPagamento(NfSaidaPagamento obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    rmNfSaidaPagamentoDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaidaPagamento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Insert-only writer that also sets the caller's object to sincronizado "S" before
        /// inserting, so the copy is stored already flagged.
        /// </summary>
        private static bool TabPessoaValeCredito(Pessoa_ValeCredito obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    obj.sincronizado = "S";
                    rmPessoa_ValeCreditoDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaidaPagamento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as TabPessoaValeCredito, for loyalty cards: the object is flagged "S" before the
        /// insert.
        /// </summary>
        private static bool TabPessoaCartaoFidelidade(PessoaCartaoFidelidade obj)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                if (obj != null)
                {
                    obj.sincronizado = "S";
                    rmPessoaCartaoFidelidadeDAO.InserirRegistro(obj, tran);
                }
                DB.ConexaoSql.SetarConexao = "2";

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNFSaidaPagamento  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "2";
                return false;
            }
            return true;
        }



        /// <summary>
        /// Upserts a configuration parameter through connection "2", keyed by Parametro and
        /// company, and leaves "1" selected whether it succeeds or fails. Null input returns
        /// without switching. Exceptions are logged and rethrown, not turned into false.
        /// </summary>
        private static void TabConfig(ConfiguracaoSistema config)
        {
            try
            {
                if (config == null)
                    return;
                DB.ConexaoSql.SetarConexao = "2";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    POJOS.ConfiguracaoSistema cfg;
                    DAO.ConfiguracaoSistemaDAO rmConfiguracaoSistema = new DAO.ConfiguracaoSistemaDAO(SQLConn);
                    cfg = rmConfiguracaoSistema.LocalizarRegistro(config.Parametro, UteisEmpresa.IdEmpresa);
                    if (cfg != null)
                    {
                        // The update and the insert are given no transaction, so they do not join
                        // tran or tran_local.
                        rmConfiguracaoSistema.AtualizarRegistro(config);
                    }
                    else
                    {
                        rmConfiguracaoSistema.InserirRegistro(config, null);
                    }
                }
                conn.Close();
                DB.ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabConfig  " + ex.Message.ToString());
                DB.ConexaoSql.SetarConexao = "1";
                throw ex;
            }
        }
        /// <summary>
        /// Upserts a person through connection "2", found by pessoa_id with
        /// LocalizarRegistroLocalDB, then leaves "1" selected. Null returns early, and errors are
        /// logged with the id and rethrown.
        /// </summary>
        private static void TabPessoa(POJOS.Pessoa pessoa)
        {
            try
            {
                if (pessoa == null)
                    return;

                DB.ConexaoSql.SetarConexao = "2";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    POJOS.Pessoa pes;
                    DAO.PessoaDAO rmPessoaDAO = new DAO.PessoaDAO(SQLConn);
                    pes = rmPessoaDAO.LocalizarRegistroLocalDB(pessoa.pessoa_id);

                    if (pes != null)
                    {
                        rmPessoaDAO.AtualizarRegistro(pessoa, null);
                    }
                    else
                    {
                        rmPessoaDAO.InserirRegistro(pessoa, null);
                    }
                }
                conn.Close();
                DB.ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "1";

                UteisForms.ArquivoLog(LogsLocalDbErros, "TabPessoa  TabPessoa - id:" + pessoa.pessoa_id.ToString() + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a bank by banco_id through connection "2" and leaves "1" selected. Null returns
        /// early, and errors are logged with the id and rethrown.
        /// </summary>
        private static void TabBanco(POJOS.Banco banco)
        {
            try
            {
                if (banco == null)
                    return;

                DB.ConexaoSql.SetarConexao = "2";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    POJOS.Banco pes;
                    DAO.BancoDAO rmBancoDAO = new DAO.BancoDAO(SQLConn);
                    pes = rmBancoDAO.LocalizarRegistro(banco.banco_id);

                    if (pes != null)
                    {
                        rmBancoDAO.AtualizarRegistro(banco);
                    }
                    else
                    {
                        rmBancoDAO.InserirRegistro(banco);
                    }
                }
                conn.Close();
                DB.ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "1";

                UteisForms.ArquivoLog(LogsLocalDbErros, "TabBanco  TabBanco - id:" + banco.banco_id.ToString() + ex.Message.ToString());
                throw ex;
            }

        }


        /// <summary>
        /// Upserts a PIS/COFINS CST by cst_piscofins_id through connection "2" and leaves "1"
        /// selected. Null returns early, and errors are logged and rethrown.
        /// </summary>
        private static void TabCST_PisCofins(POJOS.CstPisCofins obj)
        {
            try
            {
                if (obj == null)
                    return;

                DB.ConexaoSql.SetarConexao = "2";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    POJOS.CstPisCofins pes;
                    DAO.CstPisCofinsDAO rmCstPisCofinsDAO = new DAO.CstPisCofinsDAO(SQLConn);
                    pes = rmCstPisCofinsDAO.LocalizarRegistro(obj.cst_piscofins_id);

                    if (pes != null)
                    {
                        rmCstPisCofinsDAO.AtualizarRegistro(obj);
                    }
                    else
                    {
                        rmCstPisCofinsDAO.InserirRegistro(obj);
                    }
                }

                conn.Close();
                DB.ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabCST_PisCofins " + ex.Message.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Upserts a natureza de operação through connection "2" and leaves "1" selected. The
        /// lookup passes the id with an empty second argument. Null returns early, and errors are
        /// logged and rethrown.
        /// </summary>
        private static void TabNaturezaOperacao(POJOS.NaturezaOperacao natureza)
        {
            try
            {
                if (natureza == null)
                    return;


                DB.ConexaoSql.SetarConexao = "2";
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection SQLConn = conn.Open())
                {
                    POJOS.NaturezaOperacao pes;
                    DAO.NaturezaOperacaoDAO rmNaturezaOperacaoDAO = new DAO.NaturezaOperacaoDAO(SQLConn);
                    pes = rmNaturezaOperacaoDAO.LocalizarRegistro(natureza.natureza_operacao_id, "");

                    if (pes != null)
                    {
                        rmNaturezaOperacaoDAO.AtualizarRegistro(natureza);
                    }
                    else
                    {
                        rmNaturezaOperacaoDAO.InserirRegistro(natureza);
                    }
                }
                conn.Close();
                DB.ConexaoSql.SetarConexao = "1";
            }
            catch (Exception ex)
            {
                DB.ConexaoSql.SetarConexao = "1";
                UteisForms.ArquivoLog(LogsLocalDbErros, "TabNaturezaOperacao " + ex.Message.ToString());
                throw ex;
            }

        }

        #endregion
    }

}
