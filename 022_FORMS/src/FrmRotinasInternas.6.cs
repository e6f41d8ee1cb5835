using DAO;
using DB;
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        /// <summary>
        /// Writes one line "EAN;Quantidade" to nome_arq, for example EAN "123" and Quantidade "5"
        /// give "123;5". It creates the file on first use and appends afterwards. An I/O error is
        /// logged under "FrmCaixa" and shown in a message box, and nothing is thrown to the caller.
        /// </summary>
        private void GravaArquivoBalanco(string nome_arq, string EAN, string Quantidade)
        {
            try
            {
                // Both branches write the same line. This check only decides whether the file must
                // be created or can be opened at its end.
                if (!System.IO.File.Exists(nome_arq))
                {
                    using (FileStream fs = System.IO.File.Create(nome_arq))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(EAN.ToString() + ";" + Quantidade.ToString());
                        }
                    }
                }
                else
                {

                    // AppendText positions the writer at the end of the existing file, so earlier
                    // lines are kept.
                    using (StreamWriter sw = System.IO.File.AppendText(nome_arq))
                    {
                        sw.WriteLine(EAN.ToString() + ";" + Quantidade.ToString());
                        sw.Close();
                        sw.Dispose();
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "Arquivo", ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        #region ReprocessaEstoque
        /// <summary>
        /// Full stock rebuild. Order matters: the transaction is opened, the location is zeroed,
        /// the start date is chosen, and then each day is replayed. Any replay step that returns
        /// false rolls everything back, including the zeroing. Nothing is committed until the last
        /// day succeeds.
        /// </summary>
        private void ReprocessaEstoque()
        {
            try
            {
                // Clears any transaction left from a previous run, so a stale object is never
                // committed or rolled back.
                this.tran = null;

                conexaoSQL_TRAN = new ConexaoSql();

                // conn_TRAN is a field, and the using block disposes it when the rebuild ends. The
                // helpers created just below must be bound to this connection because their writes
                // run under tran.
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN);

                    rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);
                    // ReadCommitted transaction shared through the tran field. zeraMovimento,
                    // atualizaEstoque and the helpers all pass it along, so it must exist before
                    // the first write.
                    this.tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Empties stock and movement history for the entry location first, so the
                    // replay below starts from zero instead of adding to old totals.
                    zeraMovimento();


                    string DataUltimoBalanco = UteisForms.RetornaDataUltimoBalanco();
                    int idBalanco = UteisForms.RetornaIdUltimoBalanco();
                    // A positive id means an inventory count exists. Its quantities become the
                    // opening stock, dated at the count's date.
                    if (idBalanco > 0)
                    {
                        if (!acertaEstoque_balanco(idBalanco, DataUltimoBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                    }
                    else
                    {
                        // With no count, the start is the earliest note date. An empty string
                        // means there is no note of that kind.
                        string data_entrada = UteisForms.RetornaDataPrimeiraEntradaNotas();
                        string data_saida = UteisForms.RetornaDataPrimeiraSaidaNotas();
                        if (data_entrada == "" && data_saida == "")
                        {
                            // No notes at all: the start falls back to the server's current date
                            // and time.
                            DataUltimoBalanco = UteisForms.DataServidor().ToString();
                        }
                        else if (data_entrada != "" && data_saida == "")
                        {
                            DataUltimoBalanco = data_entrada;
                        }
                        else if (data_entrada == "" && data_saida != "")
                        {
                            DataUltimoBalanco = data_saida;
                        }
                        else
                        {
                            // Both kinds of note exist, so the earlier date is used. For example,
                            // if the first entry is on day 5 and the first exit on day 3, the
                            // replay starts at day 3.
                            if (Convert.ToDateTime(data_entrada) < Convert.ToDateTime(data_saida))
                            {
                                DataUltimoBalanco = data_entrada;
                            }
                            else
                            {
                                DataUltimoBalanco = data_saida;
                            }
                        }
                    }


                    DateTime hoje = UteisForms.DataServidor();
                    // The start date was produced by DateTime.ToString or read as text, so it is
                    // parsed back here. An unparseable value throws and is caught below.
                    DateTime DataBalanco = Convert.ToDateTime(DataUltimoBalanco);
                    // The comparison is inclusive of the server's current moment, and the date
                    // advances before the day's work. Starting at day D with today T, the loop
                    // processes days D+1 through T+1, so the start day itself is only covered by
                    // the count replay.
                    while (DataBalanco <= hoje)
                    {
                        MensagemProcesando = "Reprocessando ... " + DataBalanco.ToString();
                        DataBalanco = DataBalanco.AddDays(1);
                        // Fixed order within each day: entry notes, recounts, incoming transfers,
                        // production output, production inputs, outgoing transfers, and finally
                        // exit notes. Each step rolls back and stops on a false result.
                        if (!notas_entrada(1, DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                        if (!acertaEstoque_recontagem(DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                        if (!acertaEstoque_transferencia_entrada(DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                        if (!acertaEstoque_producao_entrada(DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                        if (!acertaEstoque_producao_saida(DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                        if (!acertaEstoque_transferencia_saida(DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }
                        if (!notas_saida(2, DataBalanco))
                        {
                            this.tran.Rollback();
                            return;
                        }

                    }
                    // Commit happens only after every day has been replayed without a false
                    // result.
                    this.tran.Commit();
                    MessageBox.Show("ESTOQUE REPROCESADO", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the steps lands here. The transaction is never committed,
                // and disposing conn_TRAN discards it.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        #region ReprocessaEstoquePedidos
        /// <summary>
        /// Rebuilds stock reservations from open purchase orders. It uses the same transaction
        /// pattern as ReprocessaEstoque: open conn_TRAN, bind the helpers, begin tran, zero,
        /// replay, then commit or roll back.
        /// </summary>
        private void ReprocessaEstoquePedidos()
        {
            try
            {
                this.tran = null;

                conexaoSQL_TRAN = new ConexaoSql();

                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);

                    rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);
                    // Must begin before zeraMovimentoEstoquePedido and GeraReservaEstoque, because
                    // both read this.tran.
                    this.tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // Clears the existing order reservations for the entry location, so
                    // pedido_compras rebuilds them from scratch.
                    zeraMovimentoEstoquePedido();
                    // A false result covers both cancellation and an exception inside
                    // pedido_compras. Either way the zeroing is undone.
                    if (!pedido_compras())
                    {
                        this.tran.Rollback();
                        return;
                    }

                    this.tran.Commit();
                    MessageBox.Show("ESTOQUE REPROCESADO", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region acertaEstoque_balanco(int idBalanco)
        /// <summary>
        /// Posts each product of the given inventory count as an entry. It uses operation 13 and
        /// CFOP "1102", sends it to the configured entry location at the count's cost, and dates it
        /// at DataUltimoBalanco. Rows are read on a separate conn_work, while writes go through
        /// atualizaEstoque under tran.
        /// </summary>
        private bool acertaEstoque_balanco(int idBalanco, string DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {
                    BalancoDAO rdao = new BalancoDAO(conn_work);
                    // Restricts the count's product list to the single count being replayed.
                    string filtro = " WHERE b.balanco_id = " + idBalanco.ToString();
                    //--ENTRADA
                    foreach (POJOS.BalancoEstoque Row in rdao.ProdutosBalanco(filtro))
                    {
                        int idnfitens = 0;
                        int produtoid = Row.produto_id;
                        // Every counted product goes to the configured entry location, whatever
                        // location the count row came from.
                        int local_estoque_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
                        decimal quantidade = Row.quantidade;
                        decimal preco_venda = 0;
                        decimal quantidadeanterior = 0;
                        string Cfop = "1102";
                        string historico = "";
                        int nfitensid = 0;
                        string DataMovimento = DataUltimoBalanco;
                        decimal PrecoCusto = Row.preco_custo; ;
                        historico = "(RT)Balanço -  id: " + idBalanco.ToString();
                        quantidadeanterior = 0;

                        // Operation 13 marks these rows as the opening-count replay. The history
                        // text carries the count id for tracing.
                        atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, 13, idnfitens, Cfop, PrecoCusto, 0, 0, Convert.ToDateTime(DataMovimento));
                    }
                
                // Returns true even when the count has no products. Only an exception yields
                // false.
                return true;
                }
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region notas_saida
        /// <summary>
        /// Replays every exit note of the company dated exactly DataBalanco, skipping notes whose
        /// status_sefaz is 3 or 101. Operacao is passed through to acertaEstoque_saida for each
        /// note, one note at a time.
        /// </summary>
        private bool notas_saida(int Operacao, DateTime DataBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {
                    //--SAÍDA
                    NfSaidaDAO rdao = new NfSaidaDAO(conn_work);

                    // The date literal comes from DateTime.ToString with the current culture, so
                    // the text sent to SQL follows the machine's date format.
                    string filtro = " WHERE NS.status_sefaz not in(3,101) and NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and NS.data_saida = '" + DataBalanco.ToString() + "'";

                    int index = 0;
                    foreach (POJOS.NfSaida Row in rdao.ListarNotasId(filtro))
                    {
                        index++;
                        // A false result from CancelaOperacao stops the loop early. The same check
                        // after the loop turns that into a false return, so the caller rolls back
                        // instead of committing a partial day.
                        if (!CancelaOperacao())
                        {
                            break;
                        }

                        int nfsaidaid = Row.nf_saida_id;
                        // Progress text showing the day, the note id and the running count.
                        // timer1_Tick picks it up.
                        MensagemProcesando = "Reprecessando Saida ... Data: " + DataBalanco.ToString() + "  IdNota: " + nfsaidaid.ToString() + " " + index.ToString();
                        acertaEstoque_saida(Operacao, nfsaidaid);
                    }
                    // Re-checked after the loop so that a cancellation made during the last note
                    // is still reported.
                    if (!CancelaOperacao())
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region acertaEstoque_recontagem
        /// <summary>
        /// Replays manual recounts for the company on the given day as operation 14, with location
        /// and date taken from each recount row. The sign of quantidade_atual picks the direction.
        /// For example, +5 posts 5 with CFOP "1102", and −3 posts 3 with CFOP "5102".
        /// </summary>
        private bool acertaEstoque_recontagem(DateTime DataBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {

                    foreach (POJOS.ProdutoRecontagemEstoque Row in new ProdutoRecontagemEstoqueDAO(conn_work).ListarRecontagemPeriodo(UteisEmpresa.IdEmpresa, DataBalanco))
                    {
                        int idnfitens = 0;
                        int produtoid = Row.produto_id;
                        int local_estoque_id = Row.local_estoque_id;
                        decimal quantidade = Row.quantidade_atual;
                        decimal preco_venda = 0;
                        decimal quantidadeanterior = 0;
                        string Cfop = "";
                        string historico = "";
                        int nfitensid = 0;
                        string DataMovimento = Row.data_cadastro.ToString();
                        decimal PrecoCusto = 0; ;
                        // Zero is not greater than zero, so it takes the exit branch and posts 0
                        // with CFOP "5102".
                        if (quantidade > 0)
                        {
                            Cfop = "1102";
                        }
                        else
                        {
                            Cfop = "5102";
                            // The exit branch flips the sign, so the quantity passed on is
                            // positive and the CFOP alone marks the outflow.
                            quantidade = quantidade * -1;
                        }
                        historico = "(RT)Recontagem Manual de Estoque  ";


                        int nOperacao = 14;
                        quantidadeanterior = 0;


                        atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, nOperacao, idnfitens, Cfop, PrecoCusto, 0, 0, Convert.ToDateTime(DataMovimento));
                    }
                }
                return true;
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region acertaEstoque_transferencia_entrada
        /// <summary>
        /// Replays incoming transfer items for the company on the given day as operation 21 with
        /// CFOP "1102". The location and date come from each item, and the cost is 0.
        /// </summary>
        private bool acertaEstoque_transferencia_entrada(DateTime DataBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {

                    foreach (POJOS.TransferenciaItens rowItens in new TransferenciaItensDAO(conn_work).ListarTransferenciasItens_entrada_todas(UteisEmpresa.IdEmpresa, DataBalanco))
                    {
                        int idnfitens = 0;
                        int produtoid = rowItens.produto_id;
                        int local_estoque_id = rowItens.local_estoque_id;
                        decimal quantidade = rowItens.quantidade;
                        decimal preco_venda = 0;
                        decimal quantidadeanterior = 0;
                        string Cfop = "";
                        string historico = "";
                        int nfitensid = 0;
                        string DataMovimento = rowItens.data_cadastro.ToString();
                        decimal PrecoCusto = 0; ;
                        Cfop = "1102";
                        // The history text carries the transfer id, so each replayed row can be
                        // traced to its transfer.
                        historico = "(RT)Transferencia de Estoque - Id: " + rowItens.transferencia_id.ToString();
                        int nOperacao = 21;
                        quantidadeanterior = 0;

                        atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, nOperacao, idnfitens, Cfop, PrecoCusto, 0, 0, Convert.ToDateTime(DataMovimento));
                    }
                }
                return true;
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region acertaEstoque_producao_entrada
        /// <summary>
        /// Replays produced items for the given day as inflows, using operation 21, CFOP "1102" and
        /// each item's production cost. The parameter receives the loop's current day, not the
        /// count date. Every item goes to the configured exit stock location.
        /// </summary>
        private bool acertaEstoque_producao_entrada(DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {

                    foreach (POJOS.ProducaoItem rowItens in new ProducaoItemDAO(conn_work).ListarProducaoItens_entrada(UteisEmpresa.IdEmpresa, 0, DataUltimoBalanco))
                    {
                        int idnfitens = 0;
                        int produtoid = rowItens.produto_id;
                        // The target is IdLocalEstoqueSaida, the same location producao_saida
                        // draws inputs from. That differs from the entry location used by the
                        // count replay.
                        int local_estoque_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal quantidade = rowItens.quantidade;
                        decimal preco_venda = 0;
                        decimal quantidadeanterior = 0;
                        string Cfop = "";
                        string historico = "";
                        int nfitensid = 0;
                        string DataMovimento = rowItens.data_producao.ToString();
                        decimal PrecoCusto = rowItens.preco_custo; ;

                        Cfop = "1102";
                        historico = "(RT)Produção Estoque - ProducaoId:  " + rowItens.producao_id.ToString();
                        int nOperacao = 21;
                        quantidadeanterior = 0;

                        atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, nOperacao, idnfitens, Cfop, PrecoCusto, 0, 0, Convert.ToDateTime(DataMovimento));
                    }
                }
                return true;
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region acertaEstoque_producao_saida
        /// <summary>
        /// Replays production inputs for the given day as outflows, using operation 21, CFOP
        /// "5102", the configured exit location and each input's cost. Rows come from
        /// ProducaoItemInsumosDAO but are typed as ProducaoItem.
        /// </summary>
        private bool acertaEstoque_producao_saida(DateTime DataUltimoBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {

                    foreach (POJOS.ProducaoItem rowItens in new ProducaoItemInsumosDAO(conn_work).ListarProducaoItens_saida(UteisEmpresa.IdEmpresa, 0, DataUltimoBalanco))
                    {
                        int idnfitens = 0;
                        int produtoid = rowItens.produto_id;
                        int local_estoque_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida);
                        decimal quantidade = rowItens.quantidade;
                        decimal preco_venda = 0;
                        decimal quantidadeanterior = 0;
                        string Cfop = "";
                        string historico = "";
                        int nfitensid = 0;
                        string DataMovimento = rowItens.data_producao.ToString();
                        decimal PrecoCusto = rowItens.preco_custo; ;

                        Cfop = "5102";
                        // The quantity is passed as listed, with no sign change.
                        // acertaEstoque_transferencia_saida, by contrast, negates its quantity.
                        quantidade = quantidade;
                        historico = "(RT)Produção Estoque - ProducaoId:  " + rowItens.producao_id.ToString();
                        int nOperacao = 21;
                        quantidadeanterior = 0;

                        atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, nOperacao, idnfitens, Cfop, PrecoCusto, 0, 0, Convert.ToDateTime(DataMovimento));
                    }
                }
                return true;
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region acertaEstoque_transferencia_saida
        /// <summary>
        /// Replays outgoing transfer items for the given day as operation 21 with CFOP "5102". The
        /// location and date come from each item, and the cost is 0.
        /// </summary>
        private bool acertaEstoque_transferencia_saida(DateTime DataBalanco)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {

                    foreach (POJOS.TransferenciaItens rowItens in new TransferenciaItensDAO(conn_work).ListarTransferenciasItens_saida_todas(UteisEmpresa.IdEmpresa, DataBalanco))
                    {
                        int idnfitens = 0;
                        int produtoid = rowItens.produto_id;
                        int local_estoque_id = rowItens.local_estoque_id;
                        decimal quantidade = rowItens.quantidade;
                        decimal preco_venda = 0;
                        decimal quantidadeanterior = 0;
                        string Cfop = "";
                        string historico = "";
                        int nfitensid = 0;
                        string DataMovimento = rowItens.data_cadastro.ToString();
                        decimal PrecoCusto = 0; ;

                        Cfop = "5102";
                        // The sign is flipped here, so an item of 4 is posted as −4 alongside the
                        // exit CFOP.
                        quantidade = quantidade * -1;
                        historico = "(RT)Transferencia de Estoque - Id: " + rowItens.transferencia_id.ToString();
                        int nOperacao = 21;
                        quantidadeanterior = 0;

                        atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, nOperacao, idnfitens, Cfop, PrecoCusto, 0, 0, Convert.ToDateTime(DataMovimento));
                    }
                }
                return true;
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region notas_entrada
        /// <summary>
        /// Replays every entry note of the company dated exactly DataFiltro through
        /// acertaEstoque_entrada. It uses the same cancellation pattern as notas_saida: break on
        /// cancel, then return false so the day rolls back.
        /// </summary>
        private bool notas_entrada(int Operacao, DateTime DataFiltro)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {


                    //--ENTRADA
                    string filtro = " WHERE empresaid=" + UteisEmpresa.IdEmpresa.ToString() + " and data_entrada = '" + DataFiltro.ToString() + "'";

                    int index = 0;
                    foreach (POJOS.NfEntrada Row in  new NfEntradaDAO(conn_work).ListarNotasId(filtro))
                    {
                        index++;
                        int nfentradaid = Row.nf_entrada_id;
                        if (!CancelaOperacao())
                        {
                            break;
                        }
                        // Progress text showing the entry note id and how many notes of this day
                        // have been processed.
                        MensagemProcesando = "Reprecessando Entradas ...IdNota: " + nfentradaid.ToString() + " " + index.ToString();
                        acertaEstoque_entrada(Operacao, nfentradaid);
                    }
                    if (!CancelaOperacao())
                    {
                        return false;
                    }
                    
                    return true;
                }

            }


            
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion


        #region pedido_compras
        /// <summary>
        /// Lists purchase-order items whose consolida_estoque is 'S' and whose order has no
        /// delivery date. Each one becomes a "+" reservation of its quantity at its product and
        /// location. Cancellation or an exception returns false, so ReprocessaEstoquePedidos rolls
        /// back.
        /// </summary>
        private bool pedido_compras()
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {


                    //--ENTRADA
                    string filtro = " WHERE a.consolida_estoque = 'S' AND b.empresaid=" + UteisEmpresa.IdEmpresa.ToString();
                    // Only undelivered orders still hold a reservation. Delivered ones are
                    // skipped.
                    filtro = filtro + " and b.data_entrega is null ";

                    int index = 0;
                    foreach (POJOS.PedidoCompraItem Row in new PedidoCompraItemDAO(conn_work).listarReprocessaEstoque(filtro))
                    {
                        index++;
                        int nfentradaid = Row.IdPedidoCompra;
                        if (!CancelaOperacao())
                        {
                            break;
                        }
                        // The purchase-order id is what appears after "IdNota" in the progress
                        // text.
                        MensagemProcesando = "Reprecessando Entradas ...IdNota: " + nfentradaid.ToString() + " " + index.ToString();
                        // The reservation id argument is always 0 here.
                        GeraReservaEstoque("+", Row.Quantidade, Row.IdProduto, Row.IdLocalEstoque, 0);
                    }
                    if (!CancelaOperacao())
                    {
                        return false;
                    }

                    return true;
                }

            }



            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region GeraReservaEstoque 
        /// <summary>
        /// Forwards a reservation change to rmUteisEstoque.pedidoEstoque under the form's
        /// transaction. rmUteisEstoque and tran must already be set, as ReprocessaEstoquePedidos
        /// does. Exceptions are rethrown, so pedido_compras logs them and returns false.
        /// </summary>
        public void GeraReservaEstoque(string Tipo, decimal Quantidade, int IdProduto, int IdLocalEstoque, int idIem)
        {
            try
            {
                rmUteisEstoque.pedidoEstoque(Tipo, Quantidade, IdProduto, IdLocalEstoque, tran);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion


        #region acertaEstoque_saida(int Operacao, int idNota)
        /// <summary>
        /// Replays the items of one exit note. Only items with consolida_estoque "S" post a
        /// movement, dated at the item's exit date, with the note id as IdNfSaida.
        /// ReprocessaNfSaidaItensProducao runs for every item, flagged or not. Returns false on
        /// cancellation or any exception.
        /// </summary>
        private bool acertaEstoque_saida(int Operacao, int idNota)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {
                    // Cancellation is checked before the note's items are read, so a cancelled run
                    // touches no further items.
                    if (!CancelaOperacao())
                    {
                        return false;
                    }

                    foreach (POJOS.NfSaidaItens rowItens in new NfSaidaItensDAO(conn_work).TodosRegistros(idNota, null))
                    {
                        if (rowItens.consolida_estoque == "S")
                        {

                            int idnfitens = 0;
                            int produtoid = rowItens.produto_id;
                            int local_estoque_id = rowItens.local_estoque_id;
                            decimal quantidade = rowItens.quantidade;
                            decimal preco_venda = rowItens.preco_venda;
                            decimal quantidadeanterior = rowItens.quantidade_anterior;
                            string Cfop = rowItens.cfop;
                            string historico = "";
                            int nfitensid = rowItens.nf_saida_itens_id;
                            string DataMovimento = rowItens.data_saida.ToString();
                            decimal VlCusto = rowItens.valor_custo;
                            historico = "(RT)NFe -  id: " + idNota.ToString();
                            // The CFOP must be numeric, otherwise Convert throws and the method
                            // returns false. For example, "1202" gives 1202 < 5000 and switches
                            // Operacao to 1, while "5102" keeps the value passed in (2 from
                            // ReprocessaEstoque). Once switched, Operacao stays 1 for this note's
                            // remaining items.
                            if (Convert.ToInt32(Cfop) < 5000)
                            {
                                Operacao = 1;
                            }

                            // The quantity_anterior read from the row is overwritten with 0, so
                            // every replayed movement records no previous quantity.
                            quantidadeanterior = 0;

                            atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, Operacao, idnfitens, Cfop, VlCusto, rowItens.nf_saida_id, 0, Convert.ToDateTime(DataMovimento));
                        }
                        // Runs even for items not flagged for stock consolidation, using the
                        // item's own note id and exit date.
                        ReprocessaNfSaidaItensProducao(rowItens.nf_saida_id, rowItens.nf_saida_itens_id, Convert.ToDateTime(rowItens.data_saida));
                    }
                    return true;
                }
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region acertaEstoque_entrada(int Operacao, int idNota)
        /// <summary>
        /// Replays the flagged items of one entry note. It posts quantidade_unitaria with the
        /// note's Operacao (1 from ReprocessaEstoque) and the item's CFOP. preco_custo_liquido is
        /// used as both price and cost, and the note id is passed as IdNfEntrada with IdNfSaida 0.
        /// </summary>
        private bool acertaEstoque_entrada(int Operacao, int idNota)
        {
            try
            {
                using (SqlConnection conn_work = new ConexaoSql().Open())
                {

                    foreach (POJOS.NfEntradaItens rowItens in new NfEntradaItensDAO(conn_work).TodosRegistros(idNota))
                    {
                        if (rowItens.consolida_estoque == "S")
                        {
                            int idnfitens = 0;
                            int produtoid = rowItens.produto_id;
                            int local_estoque_id = rowItens.local_estoque_id;
                            // The unit quantity is used, not the quantity as invoiced, so the
                            // stock is counted in base units.
                            decimal quantidade = rowItens.quantidade_unitaria;
                            decimal preco_venda = rowItens.preco_custo_liquido;
                            decimal quantidadeanterior = rowItens.quantidade_anterior;
                            string Cfop = rowItens.cfop;
                            string historico = "";
                            int nfitensid = rowItens.nf_entrada_itens_id;
                            string DataMovimento = rowItens.data_entrada.ToString();
                            decimal PrecoCusto = rowItens.preco_custo_liquido; ;
                            historico = "(RT)NF Entrada -  id: " + idNota.ToString();
                            quantidadeanterior = 0;

                            atualizaEstoque(produtoid, local_estoque_id, quantidade, preco_venda, historico, nfitensid, quantidadeanterior, Operacao, idnfitens, Cfop, PrecoCusto, 0, rowItens.nf_entrada_id, Convert.ToDateTime(DataMovimento));
                        }
                    }
                    return true;
                }
            }
            catch (System.Exception x)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", x.Message);
                return false;
            }
        }
        #endregion

        #region atualizaEstoque
        /// <summary>
        /// Builds a fresh MovimentaEstoque for each call and hands it to
        /// rmUteisEstoque.atualizaEstoque with tran, so the write joins the rebuild's transaction.
        /// The company comes from UteisEmpresa and the user from ConfigRetaguarda.IdLogin. Every
        /// caller in this form passes its idnfitens, which is 0, as IdOperacaoEstorno. Exceptions
        /// are logged and shown here but not rethrown, so a failed movement does not make the
        /// calling step return false.
        /// </summary>
        private void atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto, int IdNfSaida, int IdNfEntrada, DateTime DataMovimento)
        {
            try
            {
                // A new object each time prevents values from the previous movement from carrying
                // over into this one.
                rmMovimentaEstoque = new MovimentaEstoque();

                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;

                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = POJOS.ConfigRetaguarda.IdLogin;

                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;

                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = DataMovimento;
                rmMovimentaEstoque.nf_entrada_id = IdNfEntrada;
                rmMovimentaEstoque.nf_saida_id = IdNfSaida;
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);
                int idoperacao = rmMovimentaEstoque.IdOperacaoMovimentaEstoque;

            }
            catch (Exception rErro)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaestoque", rErro.Message);
                MessageBox.Show(" Erro :: " + rErro.Message);
            }
        }
        #endregion

        #region zeraMovimento
        /// <summary>
        /// Zeroes the product stock of the configured entry location and deletes its movement
        /// history. Both calls run under tran, so a later rollback restores them.
        /// rmProdutoEstoqueDao, rmMovimentaEstoqueDao and tran must be set first. Errors are logged
        /// and shown, and ReprocessaEstoque then carries on with the replay.
        /// </summary>
        private void zeraMovimento()
        {
            try
            {
                int local_estoque_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
                rmProdutoEstoqueDao.ZerarEstoque(local_estoque_id, 0, this.tran);
                // Progress text is updated between the two deletions, because the history delete
                // can take noticeably longer.
                MensagemProcesando = "Apagamento Historico Movimentação...";
                rmMovimentaEstoqueDao.ApagarMovimento(local_estoque_id, 0, this.tran);
            }
            catch (Exception rErro)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaestoque", rErro.Message);
                MessageBox.Show(" Erro :: " + rErro.Message);
            }
        }
        #endregion


        #region zeraMovimentoEstoquePedido
        /// <summary>
        /// Clears order reservations for the configured entry location under tran, ahead of
        /// pedido_compras. Errors are logged and shown but do not stop ReprocessaEstoquePedidos.
        /// </summary>
        private void zeraMovimentoEstoquePedido()
        {
            try
            {
                int local_estoque_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoqueEntrada);
                rmProdutoEstoqueDao.ZerarEstoquePedidos(local_estoque_id, 0, this.tran);
          
            }
            catch (Exception rErro)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaestoque", rErro.Message);
                MessageBox.Show(" Erro :: " + rErro.Message);
            }
        }
        #endregion

        /// <summary>
        /// Starts both date boxes at the server's current date and time. It also removes any error
        /// file left by an earlier run, so that file only holds errors from this session.
        /// </summary>
        private void FrmRotinasInternas_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            if (File.Exists(ArquivoErroNfsaidaNfSaidaItens))
            {
                File.Delete(ArquivoErroNfsaidaNfSaidaItens);
            }

        }

        private void ctl_reprocessa_preco_custo_entrada_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Deletes the error log file if it exists. Calling it when the file is absent does
        /// nothing.
        /// </summary>
        private void ApagaLog()
        {
            if (File.Exists(LogErros))
            {
                File.Delete(LogErros);
            }
        }

        /// <summary>
        /// The processing methods only assign MensagemProcesando. This tick copies the text to the
        /// status bar, so the display refreshes at the timer's interval rather than on each
        /// assignment.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = MensagemProcesando;
        }

        #region CorrigirCstIcms
        /// <summary>
        /// Zeroes the ICMS rate, base and value on entry items with CST 060 or 070 or CFOP 1403 or
        /// 2403, then recomputes each entry note's totals as sums of its items. It does the same
        /// for exit items with CST 060 or 040 or CFOP 5405. Items are updated before headers so the
        /// totals reflect the zeroed values. The statements run one by one with no transaction
        /// shown here. In SQL, a note with no items gets NULL totals, because SUM over no rows is
        /// NULL.
        /// </summary>
        private void CorrigirCstIcms()
        {
            //--ENTRADA
            UteisDB.ExecutaComandoSQl("  UPDATE nf_entrada_itens SET aliquota_icms_credito = 0  , base_calc_icms = 0 , valor_icms = 0  WHERE cst IN ('060', '070') ");
            UteisDB.ExecutaComandoSQl("  UPDATE nf_entrada_itens SET aliquota_icms_credito = 0  , base_calc_icms = 0 , valor_icms = 0  WHERE cfop IN ('1403', '2403') ");
            UteisDB.ExecutaComandoSQl("  Update nf_entrada  set base_icms  =          (SELECT SUM(base_calc_icms)   FROM nf_entrada_itens WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id), \t\t  valor_icms = (SELECT SUM(valor_icms)      FROM nf_entrada_itens WHERE nf_entrada_itens.nf_entrada_id = nf_entrada.nf_entrada_id)");
            //--SAÍDA
            UteisDB.ExecutaComandoSQl("  UPDATE nf_saida_itens SET aliquota_icms_debito = 0  , base_calc_icms = 0 , valor_icms = 0  WHERE cst in ('060','040') ");
            UteisDB.ExecutaComandoSQl("  UPDATE nf_saida_itens SET aliquota_icms_debito = 0  , base_calc_icms = 0 , valor_icms = 0  WHERE cfop = '5405' ");
            UteisDB.ExecutaComandoSQl("  Update nf_saida  set base_icms  =          (SELECT SUM(base_calc_icms)   FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id), \t\t  valor_icms = (SELECT SUM(valor_icms)      FROM nf_saida_itens WHERE nf_saida_itens.nf_saida_id = nf_saida.nf_saida_id)");
        }
        #endregion

        /// <summary>
        /// Cancellation is cooperative: CancelAsync only sets CancellationPending on the worker,
        /// and the worker must check it. The buttons are swapped right away so a new run can be
        /// started.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
                btnCancelar.Enabled = false;
                btnIniciar.Enabled = true;
            }
        }



        #region Unidade Medida Entrada
        /// <summary>
        /// Inserts a unit of measure for each row the entry-items query returns for the company and
        /// the date range typed in the boxes, keeping the row's own unidademedida_id. The name gets
        /// a leading space. For example, quantidade_embalagem 12 gives " CX C/ 12 UN" with an entry
        /// factor of 12, an exit factor of 1 and operator '*'. Errors are shown in a message box.
        /// </summary>
        private void ValidaUnidadeMedidaEntrada()
        {
            string nomeunidade = "";
            int cont = 1;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conn_work = conexaoSql.Open())
                {
                    NfEntradaItensDAO dao = new NfEntradaItensDAO(conn_work);
                    int empresa_id = UteisEmpresa.IdEmpresa;
                    foreach (var item in dao.ValidaUnidadeMedidaEntrada(empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        MensagemProcesando = "Processando Entradas..." + cont.ToString();
                        // A char plus a string concatenates as text, so the name starts with a
                        // space.
                        nomeunidade = ' ' + "CX C/ " + item.quantidade_embalagem.ToString() + " UN";

                        // IDENTITY_INSERT must be ON to store an explicit value in an identity
                        // column. SQL Server allows it on only one table per session at a time, so
                        // it is switched back OFF in the same batch.
                        UteisDB.ExecutaComandoSQl("SET IDENTITY_INSERT" +
                            "[dbo].[unidade_medida]  ON " +
                            "  INSERT unidade_medida (unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, operador, usuario_cadastro_id) " +
                            " VALUES(" + item.unidademedida_id.ToString() + ", '" + nomeunidade + "' , " + item.quantidade_embalagem.ToString() + ", 1 , '*', " + ConfigRetaguarda.IdUsuario.ToString() + "  )" +
                            "  SET IDENTITY_INSERT" +
                            "[dbo].[unidade_medida]   OFF " +
                            " "
                            );
                        cont++;
                    }
                }
                // Closes the ConexaoSql after the using block has already disposed its
                // SqlConnection.
                conexaoSql.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Unidade Medida Saida
        /// <summary>
        /// Same pattern as ValidaUnidadeMedidaEntrada, driven by exit items over the typed date
        /// range. Every inserted unit is named " UN C/ 1 UN", with both conversion factors set to 1
        /// and operator '*'. Errors are shown in a message box.
        /// </summary>
        private void ValidaUnidadeMedidaSaida()
        {
            string nomeunidade = "";
            int cont = 1;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conn_work = conexaoSql.Open())
                {
                    NfSaidaItensDAO dao = new NfSaidaItensDAO(conn_work);
                    int empresa_id = UteisEmpresa.IdEmpresa;
                    foreach (var item in dao.ValidaUnidadeMedidaSaida(empresa_id.ToString(), ctl_data_inicial.Text, ctl_data_final.Text))
                    {
                        MensagemProcesando = "Processando Saídas..." + cont.ToString();
                        // The name is fixed, unlike the entry version, which builds it from the
                        // package quantity.
                        nomeunidade = ' ' + "UN C/ 1 UN";

                        UteisDB.ExecutaComandoSQl("SET IDENTITY_INSERT" +
                            "[dbo].[unidade_medida]  ON " +
                            "  INSERT unidade_medida (unidade_medida_id, nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, operador, usuario_cadastro_id) " +
                            " VALUES(" + item.unidademedida_id.ToString() + ", '" + nomeunidade + "' , 1 , 1 , '*' , " + ConfigRetaguarda.IdUsuario.ToString() + "  )" +
                            "  SET IDENTITY_INSERT" +
                            "[dbo].[unidade_medida]   OFF " +
                            " "
                            );

                        cont++;
                    }
                }
                conexaoSql.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


    }
}
