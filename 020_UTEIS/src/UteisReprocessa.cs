/*
 * Rebuilds a product's stock movement history and catches up notes whose items were not yet
 * consolidated, all inside one SQL transaction. ReprocessaEstoque opens a connection and keeps it,
 * its transaction and the DAOs built on it in static fields. It wipes the product's stock and
 * movements at the configured output location, then replays balanço, note, recount, transfer and
 * production rows day by day through atualizaEstoque. The ReprocessaEstoqueNaoConsolidado entry
 * points reuse the same static connection and transaction to post pending note items and mark them
 * consolidated. Each helper reads its source rows on its own short-lived connection, while every
 * write goes through the shared transaction, so an entry point must set those fields before any
 * helper runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;
using DAO;
using System.Data;
using System.Management;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Net.Http.Headers;
using MaskedNumber;
using Newtonsoft.Json;

namespace UTEIS
{
    public static class UteisReprocessa
    {

        /// <summary>
        /// Text log that UteisForms.ArquivoLog appends to at each milestone of ReprocessaEstoque;
        /// the path is fixed once, under the application's startup folder, when the class is first
        /// used.
        /// </summary>
        private static string ArquivoMensagem = Application.StartupPath + "\\" + "LogReprocesa.txt";
 
        /// <summary>
        /// Connection and DAOs shared by the entry points and their helpers. Each entry point
        /// replaces them at start, and atualizaEstoque and zeraMovimento read them without checks,
        /// so they must be assigned before those helpers run. Because they are static, two runs at
        /// the same time would overwrite each other's connection and DAOs.
        /// </summary>
        private static DB.ConexaoSql conexaoSQL_TRAN = null;
        private static SqlConnection conn_TRAN = null;
        /// <summary>
        /// Holds the last movement built by atualizaEstoque; a new instance replaces it on every
        /// call.
        /// </summary>
        private static MovimentaEstoque rmMovimentaEstoque = null;
        /// <summary>
        /// Marks output-note items consolidated inside tran; both ReprocessaEstoqueNaoConsolidado
        /// entry points assign it, ReprocessaEstoque does not.
        /// </summary>
        private static NfSaidaItensDAO rmNfSaidaItensDAO = null;
        /// <summary>
        /// Marks input-note items consolidated inside tran; only ReprocessaEstoqueNaoConsolidado
        /// assigns it, so acertaEstoque_entrada_nao_consilidado depends on being reached from
        /// there.
        /// </summary>
        private static NfEntradaItensDAO rmNfEntradaItensDAO = null;
        /// <summary>
        /// Performs the actual stock write for each movement that atualizaEstoque builds.
        /// </summary>
        private static UteisEstoque rmUteisEstoque = null;
        private static ProdutoEstoqueDAO rmProdutoEstoqueDao = null;
        private static MovimentaEstoqueDAO rmMovimentaEstoqueDao = null;

        /// <summary>
        /// Public and overwritten with a progress line as each day, note or record is processed, so
        /// other code can read how far a run has got.
        /// </summary>
        public static string MensagemProcesando = "";

        #region "Reprocessa o estoque, de acordo com as movimentacoes de cada produto"

        /// <summary>
        /// Transaction opened on conn_TRAN by each entry point; atualizaEstoque, zeraMovimento and
        /// the consolidation markers all write through it, so one rollback undoes the whole run.
        /// </summary>
        private static SqlTransaction tran = null;

        /// <summary>
        /// Rebuilds one product's stock at the configured output location from scratch, returning
        /// true after Commit or false after a rollback. DataUltimoBalanco is used as given only
        /// when a balanço exists; otherwise it is replaced by a start date worked out below.
        /// Exceptions from setup, zeraMovimento or AcertaNfSaidaItensProducao are rethrown to the
        /// caller.
        /// </summary>
        public static bool ReprocessaEstoque(int idProduto, string DataUltimoBalanco)
        {
            bool rtn = true;

            try
            {

                UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ANTES TRANSACAO - ProdutoId : " + idProduto.ToString());

                // Kept in a static field so the helpers below can reach the connection and tran
                // without having them passed in.
                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                    // The DAOs are created on conn_TRAN before BeginTransaction and before
                    // zeraMovimento, which uses two of them.
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN);
                    rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);
                    // Everything from here to Commit is one unit: a false from any step rolls back
                    // both the wipe below and every movement posted so far.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    // Zeroes the stock row and deletes the existing movements for this product and
                    // location first, so the replay starts from an empty history instead of adding
                    // on top of the old one.
                    zeraMovimento(idProduto);

                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - APOS zeraMovimento - ProdutoId : " + idProduto.ToString());

                    // With no balanço on record (id zero or less) the replay starts at the
                    // earliest note date; otherwise the balanço quantities are posted first and
                    // the caller's date is kept as the start.
                    int idUltimoBalanco = UteisForms.RetornaIdUltimoBalanco();
                    if (idUltimoBalanco <= 0)
                    {
                        // Each call gives empty text when no note of that kind exists, which is
                        // how the checks below read it.
                        string dt1 = UteisForms.RetornaDataPrimeiraEntradaNotas();
                        string dt2 = UteisForms.RetornaDataPrimeiraSaidaNotas();
                        // Choosing the start: with neither date the server's current day is used;
                        // with only one date that one is taken; with both, the earlier is taken
                        // after converting both to DateTime.
                        if (dt1 == "" && dt2 == "")
                        {
                            DataUltimoBalanco = UteisForms.DataServidor().ToShortDateString();
                        }
                        else
                        {
                            if (dt1 != "" && dt2 == "")
                            {
                                DataUltimoBalanco = dt1;
                            }
                            else
                            {
                                if (dt1 == "" && dt2 != "")
                                {
                                    DataUltimoBalanco = dt2;
                                }
                                else
                                {
                                    // Convert.ToDateTime parses with the current culture, so a
                                    // date text in another format throws and reaches the outer
                                    // catch.
                                    if (Convert.ToDateTime(dt1) < Convert.ToDateTime(dt2))
                                    {
                                        DataUltimoBalanco = dt1;
                                    }
                                    else
                                    {
                                        DataUltimoBalanco = dt2;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Posts the counted quantities of this balanço as the product's opening
                        // movements dated DataUltimoBalanco; a false here discards the wipe as
                        // well.
                        if (!acertaEstoque_balanco(idProduto, idUltimoBalanco, DataUltimoBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }
                     

                    }

                    // The replay covers the days from the start date up to the server's current
                    // date and time.
                    DateTime DtServidor = UteisForms.DataServidor();
                    DateTime DtBalanco = Convert.ToDateTime(DataUltimoBalanco);

                    // The date moves forward before the steps run, so the start date itself is not
                    // replayed here and the final pass uses the day after the server date.
                    // Example: a start on day D with the server on day D+2 gives passes for D+1,
                    // D+2 and D+3, then D+4 exceeds the server date and the loop ends.
                    while (DtBalanco <= DtServidor)
                    {
                        MensagemProcesando = "Reprocessando ... " + DtBalanco.ToString();
                        DtBalanco = DtBalanco.AddDays(1);

                        // Within a day the steps run as: input notes with operation 1, recounts,
                        // incoming transfers, production entries, outgoing transfers, production
                        // exits, consumed inputs and finally output notes with operation 2. A
                        // false from any step rolls everything back and ends the run.
                        if (!acertaEstoque_entrada(1, idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - APOS acertaEstoque_entrada - ProdutoId : " + idProduto.ToString());



                        if (!acertaEstoque_recontagem(idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - APOS acertaEstoque_recontagem - ProdutoId : " + idProduto.ToString());

                        if (!acertaEstoque_transferencia_entrada(idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        if (!acertaEstoque_producao_entrada(idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        if (!acertaEstoque_transferencia_saida(idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        if (!acertaEstoque_producao_saida(idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        // AcertaNfSaidaItensProducao rethrows instead of returning false, so its
                        // failures leave through the catch below rather than through this rollback
                        // branch.
                        if (!AcertaNfSaidaItensProducao(idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }

                        if (!acertaEstoque_saida(2, idProduto, DtBalanco))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }

                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - APOS acertaEstoque_saida - ProdutoId : " + idProduto.ToString());

                    // Commit runs only after every day has been replayed; until then the open
                    // transaction lives on the connection held by the using block.
                    tran.Commit();
                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - APOS COMMIT - ProdutoId : " + idProduto.ToString());

                }
            }
            catch (Exception ex)
            {
                // Rethrown to the caller; rtn stays true on every path that reaches the return
                // below.
                throw ex;
            }

            return rtn;
        }

        /// <summary>
        /// Posts one movement per row of the given balanço for this product, each with operation
        /// 13, CFOP 1102, the counted quantity and the row's cost, dated DataUltimoBalanco. The
        /// rows are read on a separate connection, while the writes go through tran.
        /// </summary>
        private static bool acertaEstoque_balanco(int idProduto, int idBalanco, string DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    BalancoDAO rmDAO = new BalancoDAO(conn);
                    // The WHERE text is built by concatenating the two integer ids in the form
                    // ProdutosBalanco expects.
                    string Filtro = " WHERE b.balanco_id = " + idBalanco.ToString() + "  and p.produto_id = " + idProduto.ToString();
                    foreach (BalancoEstoque rmObj in rmDAO.ProdutosBalanco(Filtro))
                    {
                        int idOperacaoEstorno = 0;
                        // Every balanço row is posted to the configured output location, not to a
                        // location taken from the row.
                        int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);

                        decimal Quantidade = rmObj.quantidade;
                        decimal PrecoVenda = 0;
                        decimal QuantidadeAnterior = 0;
                        string CFOP = "1102";
                        string Historico = "";
                        int IdNfSaidaItens = 0;
                        string DataMovimento = DataUltimoBalanco;
                        decimal PrecoCusto = rmObj.preco_custo;

                        Historico = "(RI)Balanço -  id: " + idBalanco.ToString();

                        QuantidadeAnterior = 0;
                        // QuantidadeAnterior is passed as zero and the balanço id appears only in
                        // the history text; DataMovimento must parse as a date or the catch
                        // returns false.
                        atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, 13, idOperacaoEstorno, CFOP, PrecoCusto,0,0,Convert.ToDateTime(DataMovimento));
                    }

                    return true;

                }


            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false, which makes ReprocessaEstoque roll
                // back.
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }


        }

        /// <summary>
        /// Posts and marks as consolidated the unconsolidated items of one output note with
        /// operation 2, in a transaction of its own; returns false after a rollback and rethrows
        /// exceptions.
        /// </summary>
        public static bool ReprocessaEstoqueNaoConsolidadoNFSaida(int idNota)
        {
            bool rtn = true;

            try
            {

               
                 // Replaces the shared connection and DAOs; this transaction covers only the one
                 // note.
                 conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN);
                    rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);
                    // acertaEstoque_saida_nao_consilidado marks items through this DAO, so it has
                    // to be set before that call.
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Commit follows only when every item of the note was posted and marked; a
                    // false here discards partial postings.
                    if (!acertaEstoque_saida_nao_consilidado(2, idNota))
                    {
                        tran.Rollback();
                        return false;
                    }





                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rtn;

        }

        /// <summary>
        /// Tipo 1 consolidates pending input notes and Tipo 2 pending output notes, passing the
        /// matching operation code; any other value posts nothing, commits an empty transaction and
        /// returns true.
        /// </summary>
        public static bool ReprocessaEstoqueNaoConsolidado(int Tipo)
        {

            bool rtn = true;

            try
            {


                // DAOs for both note kinds are created because Tipo picks which consolidation runs
                // inside the single transaction.
                conexaoSQL_TRAN = new DB.ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN);
                    rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);

                    rmNfEntradaItensDAO = new NfEntradaItensDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (Tipo == 1)
                    {
                        if (!notas_entrada_nao_consolidadas(1))
                        {
                            tran.Rollback();
                            rtn = false;
                        }
                    }

                    if (Tipo == 2)
                    {
                        if (!notas_saida_nao_consolidadas(2))
                        {
                            tran.Rollback();
                            rtn = false;
                        }
                    }

                    
                    // A failed branch has already rolled back, so Commit runs only while rtn is
                    // still true.
                    if (rtn)
                    {
                        tran.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                rtn = false;
                // rtn is set, but the exception is rethrown, so callers see the exception rather
                // than a false.
                throw ex;
               
            }

            return rtn;
        }
        

        /// <summary>
        /// Replays the output-note items listed for this product, location and day, skipping items
        /// whose consolida_estoque is not "S". Movements are dated with the note's data_saida, not
        /// with the loop day.
        /// </summary>
        private static bool acertaEstoque_saida(int Operacao, int idProduto, DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    NfSaidaItensDAO rmDAO = new NfSaidaItensDAO(conn);

                    List<NfSaidaItens> objs = new List<NfSaidaItens>();

                    // ListarNotas is filtered by the configured output location, while the
                    // location posted comes from each item's local_estoque_id.
                    objs = rmDAO.ListarNotas(Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida), idProduto, DataUltimoBalanco).ToList();

                    foreach (NfSaidaItens rmObj in objs)
                    {
                        if (rmObj.consolida_estoque == "S")
                        {
                            int idOperacaoEstorno = 0;
                            int idLocalEstoque = rmObj.local_estoque_id;

                            decimal Quantidade = rmObj.quantidade;
                            decimal PrecoVenda = rmObj.preco_venda;
                            decimal QuantidadeAnterior = rmObj.quantidade_anterior;
                            string CFOP = rmObj.cfop;
                            string Historico = "";
                            string EAN = rmObj.EAN;
                            int IdNfSaidaItens = rmObj.nf_saida_itens_id;
                            string DataMovimento = rmObj.data_saida.ToString();
                            decimal PrecoCusto = rmObj.valor_custo;
                            Historico = "(RI)NF Mod.: " + EAN + " -  IdNota : " + rmObj.nf_saida_id.ToString();
                            int OperacaoItem = Operacao;
                            // A CFOP below 5000 switches the item's operation to 1, so it is
                            // posted like an entry. Example: CFOP 1202 gives 1202 < 5000 and
                            // operation 1, while 5102 keeps the operation passed in, which is 2
                            // from ReprocessaEstoque. A non-numeric CFOP makes Convert.ToInt32
                            // throw, and the method returns false.
                            if (Convert.ToInt32(CFOP) < 5000)
                            {
                                OperacaoItem = 1;
                            }

                            QuantidadeAnterior = 0;

                            // The product id comes from the parameter, and nf_saida_id is passed
                            // so the movement carries its note.
                            atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, OperacaoItem, idOperacaoEstorno, CFOP, PrecoCusto, rmObj.nf_saida_id,0, Convert.ToDateTime(DataMovimento));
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
        /// Posts each outgoing transfer of this product for the day as an operation 21 movement
        /// with CFOP 5102 at the configured output location, dated with the transfer's
        /// data_cadastro.
        /// </summary>
        private static bool acertaEstoque_transferencia_saida(int idProduto, DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    TransferenciaItensDAO rmDAO = new TransferenciaItensDAO(conn);
                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ANTES rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString());
                    List<TransferenciaItens> objs = new List<TransferenciaItens>();

                    objs = rmDAO.ListarTransferenciasItens_saida(UteisEmpresa.IdEmpresa, Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida), idProduto, DataUltimoBalanco).ToList();

                    // One movement per listed transfer item; the product id posted is the
                    // parameter, not the row's produto_id.
                    foreach (TransferenciaItens rmObj in objs)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ENTROU rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString() + " QTE:" + rmObj.quantidade);
                        
                        int idOperacaoEstorno = 0;
                        int idProduto2 = rmObj.produto_id;
                        int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal Quantidade = rmObj.quantidade;
                        decimal PrecoVenda = 0;
                        decimal QuantidadeAnterior = 0;
                        string CFOP = "";
                        string Historico = "";
                        int IdNfSaidaItens = 0;
                        string DataMovimento = rmObj.data_cadastro.ToString();
                        decimal PrecoCusto = rmObj.preco_custo;
                        CFOP = "5102";
                        // The listed quantity is made negative here, so 3 becomes -3; incoming
                        // transfers keep it positive.
                        Quantidade = Quantidade * -1;
                        Historico = "(RI)Transferência Estoque - Transf. Id:  " + rmObj.transferencia_id.ToString();
                        int Operacao = 21;
                        QuantidadeAnterior = 0;
                        atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto, 0,0, Convert.ToDateTime(DataMovimento));
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Posts the production rows from ListarProducaoItens_saida as operation 21 with CFOP 5102,
        /// dated with each row's data_producao.
        /// </summary>
        private static bool acertaEstoque_producao_saida(int idProduto, DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    ProducaoItemInsumosDAO rmDAO = new ProducaoItemInsumosDAO(conn);
                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ANTES rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString());
                    List<ProducaoItem> objs = new List<ProducaoItem>();

                    objs = rmDAO.ListarProducaoItens_saida(UteisEmpresa.IdEmpresa, idProduto, DataUltimoBalanco).ToList();

                    foreach (ProducaoItem rmObj in objs)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ENTROU rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString() + " QTE:" + rmObj.quantidade);

                        int idOperacaoEstorno = 0;
                        int idProduto2 = rmObj.produto_id;
                        int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal Quantidade = rmObj.quantidade;
                        decimal PrecoVenda = 0;
                        decimal QuantidadeAnterior = 0;
                        string CFOP = "";
                        string Historico = "";
                        int IdNfSaidaItens = 0;
                        string DataMovimento = rmObj.data_producao.ToString();
                        decimal PrecoCusto = rmObj.preco_custo;
                        CFOP = "5102";
                        // Unlike an outgoing transfer, the quantity is passed with the sign it has
                        // in the row.
                        Quantidade = Quantidade ;
                        Historico = "(RI)Produção Estoque - ProducaoId:  " + rmObj.producao_id.ToString();
                        int Operacao = 21;
                        QuantidadeAnterior = 0;
                        atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto,0,0, Convert.ToDateTime(DataMovimento));
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Posts each manual recount of the product for the day as operation 14 at the configured
        /// output location, dated with the recount's data_cadastro.
        /// </summary>
        private static bool acertaEstoque_recontagem(int idProduto, DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    ProdutoRecontagemEstoqueDAO rmDAO = new ProdutoRecontagemEstoqueDAO(conn);
                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ANTES rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString());
                    List<ProdutoRecontagemEstoque> objs = new List<ProdutoRecontagemEstoque>();

                    objs = rmDAO.ListarRecontagem(Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida), idProduto, DataUltimoBalanco).ToList();

                    foreach (ProdutoRecontagemEstoque rmObj in objs)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ENTROU rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString() + " QTE:" + rmObj.quantidade_atual);

                        int idOperacaoEstorno = 0;
                        int idProduto2 = rmObj.produto_id;
                        int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal Quantidade = rmObj.quantidade_atual;
                        decimal PrecoVenda = 0;
                        decimal QuantidadeAnterior = 0;
                        string CFOP = "";
                        string Historico = "";
                        int IdNfSaidaItens = 0;
                        string DataMovimento = rmObj.data_cadastro.ToString();
                        decimal PrecoCusto = rmObj.preco_custo;
                        // The sign picks the CFOP and is then dropped: a positive quantity keeps
                        // CFOP 1102, while zero or a negative one gets CFOP 5102 with the sign
                        // flipped, so -4 becomes 4 and 0 stays 0.
                        if (Quantidade > 0)
                        {
                            CFOP = "1102";
                        }
                        else
                        {
                            CFOP = "5102";
                            Quantidade = Quantidade * -1;
                        }

                        Historico = "(RI)Recontagem Manual de Estoque  ";
                        int Operacao = 14;
                        QuantidadeAnterior = 0;
                        atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto,0,0, Convert.ToDateTime(DataMovimento));
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Posts incoming transfers for the day as operation 21 with CFOP 1102, keeping the listed
        /// quantity as it is.
        /// </summary>
        private static bool acertaEstoque_transferencia_entrada(int idProduto, DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    TransferenciaItensDAO rmDAO = new TransferenciaItensDAO(conn);

                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ANTES rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString());
                    List<TransferenciaItens> objs = new List<TransferenciaItens>();

                    objs = rmDAO.ListarTransferenciasItens_entrada(UteisEmpresa.IdEmpresa, Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida), idProduto, DataUltimoBalanco).ToList();

                    foreach (TransferenciaItens rmObj in objs)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ENTROU rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString() + " QTE:" + rmObj.quantidade);
                        int idOperacaoEstorno = 0;
                        int idProduto2 = rmObj.produto_id;
                        int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal Quantidade = rmObj.quantidade;
                        decimal PrecoVenda = 0;
                        decimal QuantidadeAnterior = 0;
                        string CFOP = "";
                        string Historico = "";
                        int IdNfSaidaItens = 0;
                        string DataMovimento = rmObj.data_cadastro.ToString();
                        decimal PrecoCusto = rmObj.preco_custo;
                        CFOP = "1102";
                        Historico = "(RI)Transferência Estoque - Transf. Id:  " + rmObj.transferencia_id.ToString();
                        int Operacao = 21;
                        QuantidadeAnterior = 0;
                      
                        atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto,0,0, Convert.ToDateTime(DataMovimento));
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Posts produced items listed by ListarProducaoItens_entrada as operation 21 with CFOP
        /// 1102, dated with each row's data_producao.
        /// </summary>
        private static bool acertaEstoque_producao_entrada(int idProduto, DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    ProducaoItemDAO rmDAO = new ProducaoItemDAO(conn);

                    UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ANTES rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString());
                    List<ProducaoItem> objs = new List<ProducaoItem>();

                    objs = rmDAO.ListarProducaoItens_entrada(UteisEmpresa.IdEmpresa,idProduto,DataUltimoBalanco).ToList();

                    foreach (ProducaoItem rmObj in objs)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Reprocesa Estoque - ENTROU rmDAO.ListarRecontagem - ProdutoId : " + idProduto.ToString() + " QTE:" + rmObj.quantidade);

                        int idOperacaoEstorno = 0;
                        int idProduto2 = rmObj.produto_id;
                        int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal Quantidade = rmObj.quantidade;
                        decimal PrecoVenda = 0;
                        decimal QuantidadeAnterior = 0;
                        string CFOP = "";
                        string Historico = "";
                        int IdNfSaidaItens = 0;
                        string DataMovimento = rmObj.data_producao.ToString();
                        decimal PrecoCusto = rmObj.preco_custo;
                        CFOP = "1102";
                        Historico = "(RI)Produção Estoque - ProducaoId:  " + rmObj.producao_id.ToString();
                        int Operacao = 21;
                        QuantidadeAnterior = 0;
                        atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto,0,0, Convert.ToDateTime(DataMovimento));
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Replays the input-note items listed for this product, location and day, only those with
        /// consolida_estoque "S", using the Operacao passed in, which is 1 from ReprocessaEstoque.
        /// </summary>
        private static bool acertaEstoque_entrada(int Operacao, int idProduto, DateTime DataBalanco)
        {
            try
            {

                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn);

                    List<NfEntradaItens> objs = new List<NfEntradaItens>();
                    objs = rmDAO.ListarNotas(Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida), idProduto, DataBalanco).ToList();

                    foreach (NfEntradaItens rmObj in objs)
                    {
                        if (rmObj.consolida_estoque == "S")
                        {
                            int idOperacaoEstorno = 0;
                            int idLocalEstoque = rmObj.local_estoque_id;

                            // quantidade_unitaria is the quantity posted, and preco_custo_liquido
                            // fills both the price and the cost.
                            decimal Quantidade = rmObj.quantidade_unitaria;
                            decimal PrecoVenda = rmObj.preco_custo_liquido;
                            decimal QuantidadeAnterior = rmObj.quantidade_anterior;
                            string CFOP = rmObj.cfop;

                            string Historico = "";
                            // The entry item id travels in the IdNfItens argument and
                            // nf_entrada_id in IdNfEntrada, while IdNfSaida stays zero.
                            int IdNfSaidaItens = rmObj.nf_entrada_itens_id;
                            string DataMovimento = rmObj.data_entrada.ToString();
                            decimal PrecoCusto = rmObj.preco_custo_liquido;
                            Historico = "(RI)NF Entrada -  id: " + rmObj.nf_entrada_id.ToString();

                            QuantidadeAnterior = 0;

                            atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto, 0,rmObj.nf_entrada_id,Convert.ToDateTime(DataMovimento));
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
        /// Builds one MovimentaEstoque from the arguments, adding the current company and login,
        /// and hands it to rmUteisEstoque together with the shared tran, so every movement of a run
        /// belongs to the same transaction. Exceptions are logged and rethrown to the calling
        /// helper, whose catch either returns false or rethrows.
        /// </summary>
        private static void atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto, int IdNfSaida,int IdNfEntrada, DateTime DataMovimento)
        {
            try
            {
                // A fresh instance on each call, because rmUteisEstoque receives the object
                // itself.
                rmMovimentaEstoque = new MovimentaEstoque();
                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = ConfigRetaguarda.IdLogin;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = DataMovimento;
                rmMovimentaEstoque.nf_entrada_id = IdNfEntrada;
                rmMovimentaEstoque.nf_saida_id = IdNfSaida;
                // rmUteisEstoque and tran must already be set by an entry point; this is where the
                // stock change is written.
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("UteisReprocessa", "atualizaestoque", ex.Message);
                throw ex;
            }

        }
        #endregion "----------------------------------------------"


        #region "Acerta o estoque das notas de saida que não foram consolidadas."

        /// <summary>
        /// Posts each item of one output note whose consolida_estoque is "N" and then marks it
        /// consolidated within tran; it returns false only when listing or posting throws.
        /// </summary>
        private static bool acertaEstoque_saida_nao_consilidado(int Operacao, int idNota)
        {



            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    NfSaidaItensDAO rmDAO = new NfSaidaItensDAO(conn);
                    List<NfSaidaItens> objs = new List<NfSaidaItens>();
                    objs = rmDAO.ItensNaoConsolidado(idNota).ToList();

                    foreach (NfSaidaItens rmObj in objs)
                    {
                        if (rmObj.consolida_estoque == "N")
                        {
                            int idOperacaoEstorno = 0;
                            int idProduto = rmObj.produto_id;
                            int idLocalEstoque = rmObj.local_estoque_id;
                            decimal Quantidade = rmObj.quantidade;
                            decimal PrecoVenda = rmObj.preco_venda;
                            decimal QuantidadeAnterior = rmObj.quantidade_anterior;
                            string CFOP = rmObj.cfop;
                            string Historico = "";
                            int IdNfSaidaItens = rmObj.nf_saida_itens_id;
                            decimal PrecoCusto = rmObj.valor_custo;
                            string DataMovimento = rmObj.data_saida.ToString();
                            Historico = "(RI)NFe -  id: " + idNota.ToString();
                            // Items with these four CFOPs are skipped entirely: no movement is
                            // posted and no consolidation mark is written.
                            if (CFOP != "5929" && CFOP != "6929" && CFOP != "5922" && CFOP != "6922")
                            {
                                QuantidadeAnterior = 0;
                                // Posting comes before marking and both use tran, so a later
                                // rollback undoes the pair together.
                                atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto, rmObj.nf_saida_id, 0, Convert.ToDateTime(DataMovimento));
                                rmNfSaidaItensDAO.AtualizaConsolidadaEstoque(rmObj, tran);
                            }
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors become false here; notas_saida_nao_consolidadas does not check this
                // value.
                UteisForms.ArquivoLogErros("UteisReprocessa", "AceertaEstoque", ex.Message);
                return false;
            }


        }

        /// <summary>
        /// Posts consumed inputs tied to output notes of this product on the given day as operation
        /// 24 with CFOP 5102 and zero cost, only for rows with consolida_estoque "S". It returns
        /// true or throws, never false.
        /// </summary>
        private static bool AcertaNfSaidaItensProducao(int IdProduto,DateTime DataMovimento)
        {
            bool rtn = true;

            try
            {

                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    NfSaidaItensProducaoDAO rmDAO = new NfSaidaItensProducaoDAO(conn);

                    // The day goes into the filter as DateTime.ToString() text in quotes, so it
                    // follows the current culture's format and carries a time part.
                    string Filtro = " WHERE a.produto_id  = " + IdProduto.ToString() +" and c.data_saida = '" + DataMovimento.ToString() + "'";
                    List<NfSaidaItensProducao> objs = new List<NfSaidaItensProducao>();
                    objs =  rmDAO.ListarPorIdProdudo(Filtro).ToList();

                    foreach (NfSaidaItensProducao rmObj in objs)
                    {


                        int idLocalEstoque = rmObj.local_estoque_Id;
                        decimal Quantidade = rmObj.quantidade;
                        decimal PrecoCusto = 0;
                        string CFOP = "5102";
                        string ConsolidaEstoque = rmObj.consolida_estoque;
                        string Historico = "RI-Baixa Insumo: IdNota:" + rmObj.nf_saida_id .ToString() + " ProdutoId - " + IdProduto.ToString() +" IdItemNota:" + rmObj.nf_saida_itens_producao_id.ToString();
                        if (ConsolidaEstoque == "S")
                        {
                            // The production item id is recorded as the item id, and the movement
                            // is dated with the loop day rather than a date from the row.
                            atualizaEstoque(IdProduto, idLocalEstoque, Quantidade,PrecoCusto, Historico, rmObj.nf_saida_itens_producao_id, 0, 24, 0, CFOP, PrecoCusto,rmObj.nf_saida_id,0, Convert.ToDateTime(DataMovimento));
                        }
                        rtn = true;
                    }

                }

            }
            catch (Exception ex)
            {
                rtn = false;
                throw ex;
            }

            return rtn;

        }

        #endregion

        #region "Corrige CFOP e CST de um produto"

        /// <summary>
        /// Picks CFOP and CSOSN for one tax rate record and saves them with AtualizaCFOP_CST for
        /// the current company. By default CFOP is 1102 and CSOSN takes the record's cfop_venda; a
        /// cod_cst of "060" changes them to 1403 and 5403.
        /// </summary>
        private static bool atualizaCfopCstProduto(AliquotaEcf obj)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    ProdutoDAO rmDAO = new ProdutoDAO(conn);

                    string CFOP = "1102";
                    string CSOSN = obj.cfop_venda;
                    if (obj.cod_cst == "060")
                    {
                        CFOP = "1403";
                        CSOSN = "5403";
                    }

                    // Argument order: record id, derived CFOP, the record's cfop_venda, derived
                    // CSOSN, then cod_cst and the company.
                    rmDAO.AtualizaCFOP_CST(obj.aliquota_ecf_id, CFOP, obj.cfop_venda,CSOSN, obj.cod_cst,UteisEmpresa.IdEmpresa);

                    return true;

                }


            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("UteisReprocessa", "atualizaCfopCstProduto", ex.Message);
                return false;
            }


        }

        #endregion

        #region "Reprocessa pendencias "

        /// <summary>
        /// Lists the output notes of the current company that still have unconsolidated items and
        /// consolidates each through acertaEstoque_saida_nao_consilidado, updating
        /// MensagemProcesando with a running count.
        /// </summary>
        private static bool notas_saida_nao_consolidadas(int Operacao)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    

                    NfSaidaDAO rmDAO = new NfSaidaDAO(conn);
                    int COnta = 0;
                    // The query keeps notes with status_nf_saida 'F' whose status_sefaz is not 3
                    // or 101 and whose items have cfop above '5000' other than 5929 and 6929,
                    // grouped so each note id appears once.
                    string Filtro = "select b.nf_saida_id from nf_saida_itens (NOLOCK) a inner join nf_saida (NOLOCK) b on a.nf_saida_id =  b.nf_saida_id where consolida_estoque = 'N' AND b.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  and b.status_sefaz not in ( 3, 101) and b.status_nf_saida = 'F' and a.cfop > '5000' AND  a.cfop NOT IN('5929', '6929')  group by b.nf_saida_id";
                    foreach (NfSaida rmObj in rmDAO.NotasNaoConsilidadas(Filtro))
                    {
                        COnta++;
                        int idNota = rmObj.nf_saida_id;
                        MensagemProcesando = "Reprecessando Saida ...IdNota: " + idNota.ToString() + " " + COnta.ToString();
                        // The per-note result is not checked, so a failing note is logged by the
                        // helper and the loop goes on; this method still returns true and the
                        // caller commits the rest.
                        acertaEstoque_saida_nao_consilidado(Operacao, idNota);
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
        /// Same pattern for input notes: notes of the current company with status 'F', nf_saida_id
        /// zero and unconsolidated items, each passed to acertaEstoque_entrada_nao_consilidado.
        /// </summary>
        private static bool notas_entrada_nao_consolidadas(int Operacao)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    int COnta = 0;
                    NfEntradaDAO rmDAO = new NfEntradaDAO(conn);
                    string Filtro = "select b.nf_entrada_id from nf_entrada_itens a (nolock) inner join nf_entrada b (nolock) on a.nf_entrada_id =  b.nf_entrada_id where b.nf_saida_id = 0  AND a.consolida_estoque = 'N' AND b.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " and b.status_nf_entrada = 'F' GROUP BY b.nf_entrada_id";
                    foreach (NfEntrada rmObj in rmDAO.NotasNaoConsilidadas(Filtro))
                    {
                        COnta++;
                        int idNota = rmObj.nf_entrada_id;
                        MensagemProcesando = "Reprecessando Entradas ...IdNota: " + idNota.ToString() + " " + COnta.ToString();
                        // As with output notes, the result for each note is ignored.
                        acertaEstoque_entrada_nao_consilidado(Operacao, idNota);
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
        /// Posts each input-note item with consolida_estoque "N" and marks it consolidated in tran
        /// through rmNfEntradaItensDAO.
        /// </summary>
        private static bool acertaEstoque_entrada_nao_consilidado(int Operacao, int idNota)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn);


                    List<NfEntradaItens> objs = new List<NfEntradaItens>();
                    objs =  rmDAO.ItensNaoConsolidado(idNota).ToList();

                    foreach (NfEntradaItens rmObj in objs)
                    {
                        if (rmObj.consolida_estoque == "N")
                        {
                            int idOperacaoEstorno = 0;
                            int idProduto = rmObj.produto_id;
                            int idLocalEstoque = rmObj.local_estoque_id;
                            decimal Quantidade = rmObj.quantidade_unitaria;
                            decimal PrecoVenda = rmObj.preco_custo_liquido;
                            decimal QuantidadeAnterior = rmObj.quantidade_anterior;
                            string CFOP = rmObj.cfop;
                            string Historico = "";
                            int IdNfSaidaItens = rmObj.nf_entrada_itens_id;
                            string DataMovimento = rmObj.data_entrada.ToString();
                            decimal PrecoCusto = rmObj.preco_custo_liquido;
                            // An empty CFOP is posted as 1102.
                            if (CFOP == "")
                            {
                                CFOP = "1102";
                            }
                            Historico = "(RI)NF Entrada -  id: " + idNota.ToString();
                            QuantidadeAnterior = 0;
                            atualizaEstoque(idProduto, idLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfSaidaItens, QuantidadeAnterior, Operacao, idOperacaoEstorno, CFOP, PrecoCusto,0, rmObj.nf_entrada_id, Convert.ToDateTime(DataMovimento));
                            rmNfEntradaItensDAO.AtualizaConsolidadaEstoque(rmObj, tran);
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

        #endregion

        /// <summary>
        /// Clears the product's stock at the configured output location and deletes its movement
        /// history there, both through tran, so a rollback in ReprocessaEstoque restores them. Both
        /// DAOs must already exist on conn_TRAN.
        /// </summary>
        private static void zeraMovimento(int idProduto)
        {
            try
            {
                int idLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueSaida);
                rmProdutoEstoqueDao.ZerarEstoque(idLocalEstoque, idProduto, tran);
                MensagemProcesando = "Apagamento Historico Movimentação...";
                rmMovimentaEstoqueDao.ApagarMovimento(idLocalEstoque, idProduto, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("UteisReprocessa", "atualizaestoque", ex.Message);
                throw ex;
            }

        }

        public static bool reprocessa_produtos_cfop_cst_vasio()
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {

                    AliquotaEcfDAO rmDAO = new AliquotaEcfDAO(conn);
                    int Conta = 0;
                    foreach (AliquotaEcf rmObj in rmDAO.TodosRegistros(""))
                    {
                        Conta++;
                        MensagemProcesando = "Reprecessando " + Conta.ToString();
                        atualizaCfopCstProduto(rmObj);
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


    }
}
