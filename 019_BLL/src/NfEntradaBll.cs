/*
 * Applies price remarking after an incoming invoice is entered. It reads the invoice's grid rows,
 * updates product purchase data and applies suggested sale prices. It also spreads those prices to
 * kit products and price families, flags products for sending to stores and marks the invoice as
 * remarked. NfEntradaBll keeps one SqlConnection and SqlTransaction in fields: RemarcacaoPreco
 * opens them and the private helpers write through them, so those helpers depend on that call
 * being in progress. Some reads open separate short-lived connections with no transaction.
 * RemarcarPrecoLojasBll and AlteracaoPrecoLojasBll take per-store price lists, each in its own
 * connection and transaction that either commits all rows or rolls back and shows the error in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DAO;
using DB;
using POJOS;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Works from a DataGridView of invoice items; every cell is read by column name, so a grid
    /// missing one of those columns fails with an exception when the row is read.
    /// </summary>
    public class NfEntradaBll
    {
        #region public

        /// <summary>
        /// Entry point of the remark flow. Opens the shared connection and transaction, then runs
        /// AtualizaProduto (purchase data) and acertaCustoPrecoVenda (sale prices) over the same
        /// grid before marking each row's invoice and committing. Returns true after the commit, or
        /// when the grid is empty. Any exception from the helpers lands in the catch, which shows a
        /// message and returns false without committing.
        /// </summary>
        public bool RemarcacaoPreco(DataGridView gridItensNota)
        {
            bool teste = true;
            bool erro = false;
                        
            try
            {
                // The loop ends once the rows are processed, or the grid is empty, because both
                // paths set teste to false before the commit.
                while (teste == true)
                {
                    // conexaoSQL_TRAN, conn_TRAN and tran are fields, not locals, because every
                    // write helper below builds its DAO on conn_TRAN and passes tran; they must be
                    // assigned before any helper is called.
                    conexaoSQL_TRAN = new ConexaoSql();
                    
                    // If an exception escapes before Commit, disposing the connection closes it
                    // with the transaction still pending, and ADO.NET rolls back a pending
                    // transaction on close.
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        // ReadCommitted: reads inside this transaction see only committed data
                        // from other sessions, plus this transaction's own writes.
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                        // Purchase data goes first; a false result rolls back and ends the whole
                        // remark. The helper rethrows its errors, which go to the catch below
                        // instead.
                        if (AtualizaProduto(gridItensNota) == false)
                        {
                            tran.Rollback();
                            return false;
                        }

                        // Applies the suggested sale prices row by row inside the same
                        // transaction, before the invoice is marked as remarked.
                        if (acertaCustoPrecoVenda(gridItensNota) == false)
                        {
                            tran.Rollback();
                            return false;
                        }

                        foreach (DataGridViewRow itensGrid in gridItensNota.Rows)
                        {

                            Object objNf_Entrada_Id = itensGrid.Cells["nf_entrada_id"].Value;                            
                            Object objNum_Nota = itensGrid.Cells["numero_nota"].Value;
                            Object objFornecedor_Id = itensGrid.Cells["fornecedor_id"].Value;
                            Object objDataEntrada = itensGrid.Cells["data_entrada"].Value;
                            Object objstNaoNf = itensGrid.Cells["substituicao_tributacao_nao_incluso_nf"].Value;

                            // Convert.ToInt32 on the cell text throws FormatException for empty or
                            // non-numeric cells; a null cell Value throws on ToString first. Both
                            // end in the catch.
                            int nfEntrada_Id = Convert.ToInt32(objNf_Entrada_Id.ToString());
                            int Fornecedor_Id = Convert.ToInt32(objFornecedor_Id.ToString());
                            int Numero_Nota = Convert.ToInt32(objNum_Nota.ToString());

                            string dataEntrada = (objDataEntrada.ToString());

                            string StNaoNf = (objstNaoNf.ToString());
                            string teste1 = "S";
                            UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - RemarcacaoPreco() -- Clicou em Remacarção Preços da nota: " + nfEntrada_Id);
                            if (teste1 == "N")
                            {
                                if (atualizaCusto(nfEntrada_Id, dataEntrada, StNaoNf) == false)
                                    erro = true;
                            }

                            if (erro == true)
                            {
                                if (MessageBox.Show("Ocorreu um erro ao remarcar preços!\n\n Deseja tentar novamente?", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                {
                                    teste = true;
                                    continue;
                                }
                                else
                                {
                                    UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - RemarcacaoPreco() -- ERRO");
                                    teste = false;
                                    tran.Rollback();
                                    return false;
                                }
                            }

                            // Runs once per grid row, so an invoice id that appears on several
                            // rows is marked and audited once for each of them.
                            atualizaMarcacaoNfEntrada(nfEntrada_Id);

                            teste = false;
                            // The audit call is not given tran; only the DAO writes above receive
                            // the transaction object.
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                            "Remarcação de Preços", "Remarcou os preços da Nota de Entrada - IdNota: " 
                            + nfEntrada_Id + " - NumeroNota = " + Numero_Nota.ToString(), "NfEntradaBll", "0", UteisEmpresa.IdEmpresa);

                        }

                        if (gridItensNota.Rows.Count == 0)
                            teste = false;

                        // Only after every row succeeds; this commit covers the purchase data,
                        // prices, load flags and marks written through conn_TRAN.
                        tran.Commit();
                    }//fim using connection

                } //fim While
            }
            catch (Exception ex)
            {
                // Reached for any exception thrown by the helpers, including the rethrown DAO and
                // conversion errors; the user sees the exception text.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota!\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #endregion}

        #region privado

        /// <summary>
        /// Holds per-column formatting entries for the invoice items grid; starts empty.
        /// </summary>
        readonly List<FormataColunaDataGrid> al_colunasNfEntradaItens = new List<FormataColunaDataGrid>();

        /// <summary>
        /// Built when the object is constructed from the server date text: its first ten characters
        /// with slashes removed, so a dd/MM/yyyy form gives eight digits, into a daily file under
        /// log_dia next to the executable.
        /// </summary>
        string ArquivoLogRetaguarda = Application.StartupPath + "\\log_dia\\" + "LogRetaguarda-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        ConexaoSql conexaoSQL = new ConexaoSql();

        readonly Pagamento rmPagamento = new Pagamento();
        FormaPagamento rmFormaPagamento = new FormaPagamento();
        NfEntradaPagamento rmNfEntradaPagamento = new NfEntradaPagamento();

        readonly ProdutoBll bllProduto = new ProdutoBll();
        string tipo_credito_pis_cofins = "";
        string natureza_base_calculo_pis_cofins = "";
        #region REMARCAÇÃO

        /// <summary>
        /// Shared with every write helper; set by RemarcacaoPreco and used with conn_TRAN, so the
        /// helpers must not run before it is assigned.
        /// </summary>
        private SqlTransaction tran;
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private FormataColunaDataGrid formataColunaDataGrid;

        /// <summary>
        /// Reads the invoice's saved items on its own connection and writes each product's cost
        /// through atualizaCustoProduto on the shared transaction. Returns true only if at least
        /// one item reached atualizaCustoProduto. An exception is logged with the invoice and last
        /// product id and ends the loop; the method then returns whatever teste held at that
        /// moment.
        /// </summary>
        private bool atualizaCusto(int idNfEntrada, string data_entrada, string stNaoNf)
        {
            bool teste = false;
            int produto_id = 0;
            try
            {     
                conexaoSQL = new ConexaoSql();
                // conn is a field; this assignment replaces it, and the connection is disposed at
                // the end of the block.
                using (conn = conexaoSQL.Open())
                {
                    NfEntradaItensDAO rmItensEntradaDAO = new NfEntradaItensDAO(conn);
                    foreach (NfEntradaItens item in rmItensEntradaDAO.TodosRegistros(idNfEntrada))
                    {

                        ProdutoCusto model = new ProdutoCusto();
                        model.data_compra = Convert.ToDateTime(data_entrada);
                        model.qte_emb = item.quantidade_embalagem;
                        model.quantidade = item.quantidade;
                        model.nf_entrada_id = item.nf_entrada_id;

                        // Unit cost from the packaged cost, e.g. 24.00 for a package of 12 gives
                        // 2.00. A zero quantidade_embalagem throws DivideByZeroException, which
                        // the catch logs.
                        model.custo_fornecedor1 = (item.preco_custo_fornecedor / item.quantidade_embalagem);
                        model.custo_fornecedor2 = (item.preco_custo_descontado);
                        model.desconto = (item.percentual_desconto);

                        // FCP-ST and the unburdened ICMS become per-unit values by dividing by
                        // quantidade_unitaria; a value of zero or less stores 0 without dividing.
                        if (item.valor_FCP_ST > 0)
                        {
                            model.valor_fcp_st = (item.valor_FCP_ST / item.quantidade_unitaria);
                        }
                        else
                        {
                            model.valor_fcp_st = 0;
                        }

                        if (item.valor_icms_desonerado > 0)
                        {
                            model.valor_icms_desonerado = (item.valor_icms_desonerado / item.quantidade_unitaria);
                        }
                        else
                        {
                            model.valor_icms_desonerado = 0;
                        }

                        decimal icms_credito = item.aliquota_icms_credito;
                        // Net ICMS credit after the reversed rate, with the base reduction applied
                        // when there is one. For example, credit 12, reversed 2 and reduction 50
                        // give (12 − 2) − (10 × 50 / 100) = 5. Without a reduction the same item
                        // gives 12 − 2 = 10.
                        if (item.reducao_base_caulculo > 0)
                        {
                            icms_credito = (item.aliquota_icms_credito - item.aliquota_icms_estornado) - ((item.aliquota_icms_credito - item.aliquota_icms_estornado) * item.reducao_base_caulculo / 100);
                        }
                        else
                        {
                            icms_credito = (item.aliquota_icms_credito);
                            icms_credito = (icms_credito - item.aliquota_icms_estornado);
                        }

                        // Tax credits are stored only when
                        // calc_pv_nao_aproveitar_cred_piscofins_icms is "N"; otherwise
                        // icms_credito, pis_credito and cofins_credito stay at whatever a new
                        // ProdutoCusto holds.
                        if (ConfiguracaoSistema.calc_pv_nao_aproveitar_cred_piscofins_icms == "N")
                            model.icms_credito = (icms_credito);

                        model.valor_ipi = (item.percentual_ipi);
                        model.valor_seguro = (item.percentual_seguro);
                        model.valor_antecipacaoparcial = (item.valor_antecipacao_parcial / item.quantidade_unitaria);
                        model.valor_bonificacao = (item.valor_bonificacao / item.quantidade_unitaria);
                        model.custo_liquido = (item.preco_custo_liquido);
                        model.custo_final = (item.preco_custo_final);
                        model.margem_lucro1 = (item.margem_lucro1);
                        model.markup = (item.markup);
                        model.mva = (item.MVA);
                        model.Icms_Credito_Mva = (item.aliquota_icms_st_credito);

                        model.Icms_Debito_Mva = (item.aliquota_icms_st_debito);
                        // stNaoNf "N" uses the ST value included in the invoice; any other value
                        // uses the ST not included. Either way valor_st is that total per unit and
                        // Valor_St_Mva keeps the total.
                        if (stNaoNf == "N")
                        {
                            model.Valor_St_Mva = (item.valor_icms_st);
                            model.valor_st = (item.valor_icms_st / item.quantidade_unitaria);
                        }
                        else
                        {
                            model.Valor_St_Mva = (item.valor_icms_st_nao_incluso);
                            model.valor_st = (item.valor_icms_st_nao_incluso / item.quantidade_unitaria);
                        }

                        model.valor_frete = (item.percentual_frete);
                        model.valor_despesas = (item.percentual_despesas);

                        if (ConfiguracaoSistema.calc_pv_nao_aproveitar_cred_piscofins_icms == "N")
                        {
                            model.pis_credito = (item.aliquota_pis);
                            model.cofins_credito = (item.aliquota_cofins);
                        }

                        // With preco_minimo_igual_preco_custo "S" the minimum price becomes the
                        // discounted cost; otherwise preco_minimo is not set here.
                        if (ConfiguracaoSistema.preco_minimo_igual_preco_custo == "S")
                        {
                            model.preco_minimo = (item.preco_custo_descontado);
                        }

                        model.despesa_financeira = (item.percentual_despesa_financeira);

                        model.produto_id = item.produto_id;
                        model.margem_lucro2 = item.margem_lucro2;

                        model.empresa_id = UteisEmpresa.IdEmpresa;
                        produto_id = item.produto_id;
                        atualizaCustoProduto(model);
                        teste = true;
                    }
                }//fim using connection
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - atualizaCusto() -- IdNota = " + idNfEntrada + " - idProduto = " + produto_id + " -- catch - " + ex.Message);
            }

            return teste;
        }

        /// <summary>
        /// For each grid row whose price is not yet marked, applies the suggested sale price, then
        /// flags the product's load for the stores, marks the row and writes an audit entry. All
        /// writes go through the shared transaction opened by RemarcacaoPreco. Exceptions are
        /// rethrown to that caller, so in practice this either returns true or throws.
        /// </summary>
        private bool acertaCustoPrecoVenda(DataGridView gridItensNota)
        {
            bool teste = true;
            decimal precoAtual;
            precoAtual = 0;
            decimal precoSugerido;
            precoSugerido = 0;
            int Produto_id = 0;
            int familiaPrecoId = 0;
            try
            {
                foreach (DataGridViewRow itensGrid in gridItensNota.Rows)
                {

                    Object objNf_Entrada_Id = itensGrid.Cells["nf_entrada_id"].Value;                    
                    Object objFornecedor_Id = itensGrid.Cells["fornecedor_id"].Value;
                    Object objNum_Nota = itensGrid.Cells["numero_nota"].Value;
                    Object objDataEntrada = itensGrid.Cells["data_entrada"].Value;
                    Object objstNaoNf = itensGrid.Cells["substituicao_tributacao_nao_incluso_nf"].Value;
                    Object objProdutoId = itensGrid.Cells["produto_id"].Value;
                    Object objPrecoCusto = itensGrid.Cells["preco_custo_fornecedor"].Value;
                    Object objQuantidadeEmbalagem = itensGrid.Cells["quantidade_embalagem"].Value;
                    Object objPrecoCustoLiquido = itensGrid.Cells["preco_custo_liquido"].Value;
                    Object objPrecoCustoFinal = itensGrid.Cells["preco_custo_final"].Value;
                    Object objKitInsumos = itensGrid.Cells["produto_kit_insumos"].Value;
                    Object objPreco_Atual = itensGrid.Cells["preco_venda_atual"].Value;
                    Object objPreco_Sugerido = itensGrid.Cells["preco_venda_sugerido"].Value;
                    Object objFamiliaPreco = itensGrid.Cells["familia_preco_id"].Value;
                    // marcacao_preco is compared to "N" below; any other value, including empty,
                    // skips the row.
                    Object objMarcacao_Preco = itensGrid.Cells["marcacao_preco"].Value;
                    
                    Produto_id = Convert.ToInt32(objProdutoId.ToString());
                    decimal Preco_Custo = Convert.ToDecimal(objPrecoCusto.ToString());
                    decimal QtdEmbalagem = Convert.ToDecimal(objQuantidadeEmbalagem.ToString());
                    decimal CustoLiquido = Convert.ToDecimal(objPrecoCustoLiquido.ToString());
                    decimal CustoFinal = Convert.ToDecimal(objPrecoCustoFinal.ToString());

                    // Fixed to "S" and passed down to ListaProdutoKit for every row.
                    string ReplicarCustoKit = "S";

                    string KitInsumos = (objKitInsumos.ToString());
                    precoAtual = Convert.ToDecimal(objPreco_Atual.ToString());
                    precoSugerido = Convert.ToDecimal(objPreco_Sugerido.ToString());
                    int Nf_Entrada_Id = Convert.ToInt32(objNf_Entrada_Id.ToString());
                    string dataEntrada = (objDataEntrada.ToString());
                    int Fornecedor_Id = Convert.ToInt32(objFornecedor_Id.ToString());
                    int Numero_Nota = Convert.ToInt32(objNum_Nota.ToString());

                    // familiaPrecoId is declared outside the loop, so an empty cell keeps the
                    // value from an earlier row, or 0 for the first row.
                    string v = objFamiliaPreco.ToString();
                    if (v != "")
                    {
                        familiaPrecoId = Convert.ToInt32(v);
                    }

                    // Reprices only unmarked rows with a positive suggestion that differs from the
                    // current price. For example, current 10.00 and suggested 10.50 reprice; a
                    // suggestion of 0, or one equal to the current price, is skipped.
                    if (objMarcacao_Preco.ToString() == "N" && precoAtual != precoSugerido && precoSugerido > 0)
                    {
                        // The unit cost is passed as package cost divided by package quantity, so
                        // a zero quantity throws DivideByZeroException here.
                        atualizaCustoPrecoVenda(Nf_Entrada_Id, dataEntrada, Produto_id, precoSugerido, precoAtual, familiaPrecoId, (Preco_Custo / QtdEmbalagem), CustoLiquido, CustoFinal, ReplicarCustoKit, KitInsumos);
                        //marcando a carga para enviar para filial vendas
                        atualizaCarga(Nf_Entrada_Id, Produto_id);
                        //marcando o item da nota atual como remarcado!
                        atualizaMarcacao(Nf_Entrada_Id, Nf_Entrada_Id);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                            "Remarcação de Preços", "IdNota = " + Nf_Entrada_Id + "  NF :" + Numero_Nota + "  - ProdutoId: " + Produto_id + " - Pr.Ant. :" + precoAtual + " Pr.Remarcado :" + precoSugerido, "NfEntradaBll", "0", UteisEmpresa.IdEmpresa);
                    }
                }
            }
            catch (Exception ex)
            {
                teste = false;
                throw ex;
            }
            return teste;
        }

        /// <summary>
        /// Sets the product's load flag to "S" with the server date, inside the shared transaction;
        /// errors are logged with the invoice and product ids, then rethrown.
        /// </summary>
        private void atualizaCarga(int idNfEntrada, int IdProduto)
        {
            try
            {
                ProdutoDAO rmDAO = new ProdutoDAO(conn_TRAN);
                rmDAO.AtualizarCarga(IdProduto, "S", UteisForms.DataServidor(), tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - atualizaMarcacao() -- IdNota = " + idNfEntrada + " - IdProduto = " + IdProduto + " -- catch - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Builds the new sale price record with term prices derived from the suggested price, plus
        /// a history record of old and new price. Saves both, with the price family, through the
        /// field-transaction overload. When KitInsumos is "N", also reprices the kits that contain
        /// this product. Errors are logged and rethrown with their stack trace intact.
        /// </summary>
        private bool atualizaCustoPrecoVenda(int idNfEntrada, string data_entrada, int ProdutoId, decimal PrecoSugerido, decimal PrecoAtual, int familiaPrecoid, decimal PrecoCusto, decimal CustoLiquido, decimal CustoFinal, string ReplicarCustoKit, string KitInsumos)
        {
            bool teste = true;

            try
            {
                ProdutoCusto model = new ProdutoCusto();

                // The converted value is discarded; the call only matters because a non-date
                // string throws FormatException into the catch.
                Convert.ToDateTime(data_entrada);
                model.preco_venda = PrecoSugerido;
                model.produto_id = ProdutoId;   
                //aqui calcula o preço a prazo
                ProdutoCusto produtoCusto = new ProdutoCusto();
                // CalcularPrecoPrazo supplies preco_venda2 to preco_venda5 from the suggested
                // price; only those four fields are copied into model.
                produtoCusto = UteisForms.CalcularPrecoPrazo(PrecoSugerido);
                model.preco_venda2 = produtoCusto.preco_venda2;
                model.preco_venda3 = produtoCusto.preco_venda3;
                model.preco_venda4 = produtoCusto.preco_venda4;
                model.preco_venda5 = produtoCusto.preco_venda5;

                model.empresa_id = UteisEmpresa.IdEmpresa;
                // With unificar_precos_todas_lojas "S" the DAO is told to change the price in
                // every store; any other value limits it to this store.
                if (ConfiguracaoSistema.unificar_precos_todas_lojas == "S")
                {
                    model.alterar_preco_todas_lojas = true;
                }
                else
                {
                    model.alterar_preco_todas_lojas = false;
                }

                ProdutoAlteracaoPreco model2 = new ProdutoAlteracaoPreco();
                model2.produto_id = ProdutoId;
                model2.preco_anterior = (PrecoAtual);
                model2.preco_atual = (PrecoSugerido);
                model2.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                model2.empresa_id = UteisEmpresa.IdEmpresa;
                // Records where the change came from, e.g. invoice 57 gives "nf_entrada_id 57".
                model2.origem = "nf_entrada_id " + idNfEntrada;

                atualizaCustoProdutoPrecoVenda(model, model2, familiaPrecoid);

                if (KitInsumos == "N")
                {
                    ListaProdutoKit(idNfEntrada, ProdutoId, PrecoAtual, PrecoCusto, CustoLiquido, CustoFinal, ReplicarCustoKit, tran);
                }                
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - atualizaCustoPrecoVenda() -- IdNota = " + idNfEntrada + " - IdProduto = " + ProdutoId + " -- catch - " + ex.Message);
                throw;
            }
            return teste;
        }

        /// <summary>
        /// Lists the kits linked to idProduto on a separate connection, recomputes each kit's sale
        /// and term prices, and saves them through the given transaction. Then it updates kit cost
        /// for the last listed kit only. The reads see only committed data, not this transaction's
        /// pending writes.
        /// </summary>
        public void ListaProdutoKit(int idNfEntrada, int idProduto, decimal PrecoAtual, decimal PrecoCusto, decimal CustoLiquido, decimal CustoFinal, string ReplicarCustoKit, SqlTransaction _tran)
        {
            int Produto_Id = 0;
            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    foreach (Produto item in (new ProdutoDAO(connection).ListarProdutosKit(idProduto, true, null)))
                    {
                        // Each call opens another connection, so the kit price is computed without
                        // the transaction's uncommitted changes.
                        decimal precoVenda = CalculaPrecoVendaProdutoKit(item.produto_id);
                        
                        ProdutoCusto produtoCusto = new ProdutoCusto();
                        produtoCusto = UteisForms.CalcularPrecoPrazo(precoVenda);

                        produtoCusto.preco_venda = precoVenda;                        
                        produtoCusto.produto_id = item.produto_id;
                        Produto_Id = item.produto_id;

                        ProdutoAlteracaoPreco model2 = new ProdutoAlteracaoPreco();
                        model2.produto_id = (item.produto_id);
                        // The history record for each kit uses the PrecoAtual passed in by the
                        // caller as its previous price.
                        model2.preco_anterior = (PrecoAtual);
                        model2.preco_atual = (precoVenda);
                        model2.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                        model2.empresa_id = UteisEmpresa.IdEmpresa;
                        model2.origem = "nf_entrada_id " + idNfEntrada;

                        atualizaCustoProdutoPrecoVenda(produtoCusto, model2, _tran);                        
                    }

                    // Produto_Id holds the last kit from the loop, so this cost step runs once,
                    // for that product, and is skipped when no kits were listed.
                    if (Produto_Id > 0)
                    {
                        ProdutoCusto model = CalculaPrecoCustoProdutoKit(Produto_Id);
                        ProdutoCusto modelKit = new ProdutoCusto();

                        //passando o rateio para o model do kit
                        modelKit.custo_fornecedor1 = (model.custo_fornecedor1);
                        modelKit.custo_fornecedor2 = (model.custo_fornecedor2);
                        modelKit.custo_liquido = (model.custo_liquido);
                        modelKit.custo_final = (model.custo_final);

                        modelKit.produto_id = model.produto_id;
                        modelKit.empresa_id = UteisEmpresa.IdEmpresa;

                        // Sets all-stores only for "S"; otherwise alterar_preco_todas_lojas stays
                        // as the new ProdutoCusto left it.
                        if (ConfiguracaoSistema.unificar_precos_custo_todas_lojas == "S")
                        {
                            modelKit.alterar_preco_todas_lojas = true;
                        }

                        atualizaCustoProdutoKit(modelKit, _tran);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes kit cost through conn_TRAN with the transaction given by the caller.
        /// </summary>
        private void atualizaCustoProdutoKit(ProdutoCusto model, SqlTransaction _tran)
        {
            try
            {
                ProdutoDAO rmDAO = new ProdutoDAO(conn_TRAN);
                rmDAO.AtualizarCustoProdutoKit(model, _tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Asks the DAO for a kit's price in the current company on a fresh connection with no
        /// transaction; returns 0 only if the DAO returns 0.
        /// </summary>
        public decimal CalculaPrecoVendaProdutoKit(int idProduto)
        {
            decimal preco = 0;
            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    preco = (new ProdutoDAO(connection).CalculaPrecoKit(idProduto, UteisEmpresa.IdEmpresa, null));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return preco;
        }

        /// <summary>
        /// Reads a kit's cost breakdown for the current company on a fresh connection; the result
        /// is whatever the DAO returns, and stays null only if that call throws before assignment.
        /// </summary>
        public ProdutoCusto CalculaPrecoCustoProdutoKit(int idProduto)
        {
            ProdutoCusto modelCusto = null;
            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    modelCusto = (new ProdutoDAO(connection).ListarCustosProdutosKit(idProduto, UteisEmpresa.IdEmpresa));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return modelCusto;
        }

        /// <summary>
        /// Overload for callers holding an explicit transaction (the kit path); it does not touch
        /// price families.
        /// </summary>
        private void atualizaCustoProdutoPrecoVenda(ProdutoCusto model, ProdutoAlteracaoPreco model2, SqlTransaction _tran)
        {
            try
            {
                ProdutoDAO rmDAO = new ProdutoDAO(conn_TRAN);
                rmDAO.AtualizarPrecoVenda(model, model2, _tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Overload for the main remark path: uses the field transaction, and when familiaPrecoId
        /// is positive also pushes the new price to the whole family. The percentages for prices
        /// 2–5 and the all-stores setting come from ConfiguracaoSistema.
        /// </summary>
        private void atualizaCustoProdutoPrecoVenda(ProdutoCusto model, ProdutoAlteracaoPreco model2, int familiaPrecoId)
        {
            try
            {
                ProdutoDAO rmDAO = new ProdutoDAO(conn_TRAN);
                rmDAO.AtualizarPrecoVenda(model, model2, tran);

                if (familiaPrecoId > 0)
                {
                    rmDAO.AlteracaoPrecoFamilia(
                        familiaPrecoId,
                        model.preco_venda,
                        ConfiguracaoSistema.PercentualPrecoVenda2,
                        ConfiguracaoSistema.PercentualPrecoVenda3,
                        ConfiguracaoSistema.PercentualPrecoVenda4,
                        ConfiguracaoSistema.PercentualPrecoVenda5,
                        tran,
                        model.empresa_id,
                        ConfiguracaoSistema.unificar_precos_todas_lojas
                    );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Marks one invoice item as remarked through the shared transaction; the item is
        /// identified only by nf_entrada_itens_id, taken from the second argument.
        /// </summary>
        private void atualizaMarcacao(int idNfEntrada, int IdNfEntradaItens)
        {
            try
            {
                NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn_TRAN);
                NfEntradaItens dados = new NfEntradaItens();
                dados.nf_entrada_itens_id = IdNfEntradaItens;
                rmDAO.AtualizaMarcacao(dados, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - atualizaMarcacao() -- IdNota = " + idNfEntrada + " - IdNfEntradaItem = " + IdNfEntradaItens + " -- catch - " + ex.Message);
                throw ex;
            }            
        }

        /// <summary>
        /// Marks the invoice itself as price-remarked, by nf_entrada_id, through the shared
        /// transaction.
        /// </summary>
        private void atualizaMarcacaoNfEntrada(int IdNfEntrada)
        {
            try
            {
                NfEntradaDAO rmDAO = new NfEntradaDAO(conn_TRAN);
                NfEntradaItens dados = new NfEntradaItens();
                dados.nf_entrada_id = IdNfEntrada;
                rmDAO.AtualizaMarcacaoPreco(dados, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - atualizaMarcacao() -- IdNota = " + IdNfEntrada + " - catch - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Saves a product cost model inside the shared transaction; called by atualizaCusto for
        /// each invoice item.
        /// </summary>
        private void atualizaCustoProduto(ProdutoCusto model)
        {
            try
            {
                ProdutoDAO rmDAO = new ProdutoDAO(conn_TRAN);
                rmDAO.AtualizarCusto(model, tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoLogRetaguarda, "[FrmNfEntradaDetalhe] - atualizaCustoProduto() -- catch - " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Updates each row's product with its supplier and unit of measure through the shared
        /// transaction. Returns true when every row succeeds; any parse or DAO error is rethrown to
        /// RemarcacaoPreco.
        /// </summary>
        private bool AtualizaProduto(DataGridView gridItensNota)
        {
            bool teste = true;
            try
            {
                ProdutoDAO rmDAO = new ProdutoDAO(conn_TRAN);

                foreach (DataGridViewRow itensGrid in gridItensNota.Rows)
                {
                    Object objFornecedor_Id = itensGrid.Cells["fornecedor_id"].Value;
                    Object objIdProduto = itensGrid.Cells["produto_id"].Value;
                    Object objUnidademedida_Id = itensGrid.Cells["unidademedida_id"].Value;

                    // Int32.Parse fails on empty or non-numeric text, and a null cell Value fails
                    // on ToString; both leave the method through the catch.
                    int produto_id = Int32.Parse(objIdProduto.ToString());
                    int unidademedida_id = Convert.ToInt32(objUnidademedida_Id.ToString());
                    int fornecedor_id = Convert.ToInt32(objFornecedor_Id.ToString());

                    rmDAO.AtualizaDadosCompra(fornecedor_id, produto_id, unidademedida_id, tran);
                }
            }
            catch (Exception ex)
            {
                teste = false;
                throw ex;
            }

            return teste;
        }

        #endregion

        /// <summary>
        /// Reassigned by atualizaCusto for its item query; the transactional writes use conn_TRAN
        /// instead.
        /// </summary>
        private SqlConnection conn;
        DAO.ManifestacaoNotaDAO rmDAOManifestacao;
        NfEntradaDAO rmEntradaDAO;
        NfEntradaItensDAO rmDAOItems;
        PagamentoDAO rmPagamentoDAO;
        FormaPagamentoDAO rmFormaPagamentoDAO;
        ContaMovimentacao rmContaMovimentacao;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        ContaPagarReceber rmContaPagarReceber;
        NfEntradaPagamentoDAO rmNfEntradaPagamentoDAO;
        readonly List<FormataColunaDataGrid> al_colunasFatura = new List<FormataColunaDataGrid>();
        private readonly string LogErroImportacaoNotaBalanco = Application.StartupPath + "\\LogErroImportacaoNotaBalanco.txt";
        private Produto rmProduto;
        readonly int IdTipoPisCofins;
        #endregion
    }

    /// <summary>
    /// One store's price change for one product: the store id, the previous price and the new
    /// price.
    /// </summary>
    public class AlteracaoPrecoLoja
    {
        public int produto_id { get; set; }
        public int empresa_id { get; set; }
        public decimal preco_novo { get; set; }
        public decimal preco_anterior { get; set; }
    }

    public class RemarcarPrecoLojasBll
    {
        /// <summary>
        /// Applies a list of per-store prices for products from one invoice in one transaction,
        /// flagging each product's load for the stores and writing one audit entry. A null or empty
        /// list returns false without opening a connection. Any failure rolls back and returns
        /// false after showing the error.
        /// </summary>
        public bool Salvar(System.Collections.Generic.List<AlteracaoPrecoLoja> lista, int nfEntradaId)
        {
            if (lista == null || lista.Count == 0) return false;

            using (var conn = new DB.ConexaoSql().Open())
            {
                var tran = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                try
                {
                    var produtoDAO = new DAO.ProdutoDAO(conn);

                    foreach (var item in lista)
                    {
                        var alteracao = new POJOS.ProdutoAlteracaoPreco
                        {
                            empresa_id = item.empresa_id,
                            produto_id = item.produto_id,
                            preco_anterior = item.preco_anterior,
                            preco_atual = item.preco_novo,
                            usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario,
                            origem = "remarcacao_lojas nf_entrada_id " + nfEntradaId.ToString()
                        };

                        // Each item carries its own product and store, so one list can touch
                        // several products and stores.
                        produtoDAO.AtualizarPrecoVendaLoja(item.produto_id, item.empresa_id, item.preco_novo, alteracao, tran);
                        produtoDAO.AtualizarCarga(item.produto_id, "S", UTEIS.UteisForms.DataServidor(), tran);
                    }

                    // One audit entry per call, with the item count, e.g. three changes give
                    // "Total de alterações: 3".
                    DAO.AuditoriaDAO.InsereRegistro(
                        POJOS.ConfigRetaguarda.IdUsuario,
                        UTEIS.UteisForms.DataServidor(),
                        "Remarcação de Preços - Lojas",
                        "Remarcou preços em outras lojas a partir da Nota de Entrada - IdNota: " + nfEntradaId.ToString() + " - Total de alterações: " + lista.Count.ToString(),
                        "RemarcarPrecoLojasBll",
                        "0",
                        UTEIS.UteisEmpresa.IdEmpresa);

                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Rollback errors are swallowed so the original exception is the one shown to
                    // the user.
                    try { tran.Rollback(); } catch { }
                    System.Windows.Forms.MessageBox.Show("Ocorreu um erro ao salvar os preços das lojas." + "\n\n" + ex.Message, "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }
        }
    }

    public class AlteracaoPrecoLojasBll
    {
        /// <summary>
        /// Sets a new price for one product in each listed store. In each store it also updates the
        /// price family and recomputes every kit that contains the product, all in one transaction.
        /// Returns false for a null or empty list, or after rolling back on any error.
        /// </summary>
        public bool Salvar(int produto_id, int familia_preco_id, System.Collections.Generic.List<AlteracaoPrecoLoja> lista)
        {
            if (lista == null || lista.Count == 0) return false;

            using (var conn = new DB.ConexaoSql().Open())
            {
                var tran = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                try
                {
                    var produtoDAO = new DAO.ProdutoDAO(conn);

                    // Busca filhos de kit antes do commit (usa a mesma conexão/transação)
                    var filhosKit = new System.Collections.Generic.List<POJOS.Produto>(
                        produtoDAO.ListarProdutosKit(produto_id, true, tran));

                    foreach (var item in lista)
                    {
                        //  1. Atualiza o pai
                        var custo = UTEIS.UteisForms.CalcularPrecoPrazo(item.preco_novo);
                        custo.produto_id     = produto_id;
                        custo.empresa_id     = item.empresa_id;
                        custo.preco_venda    = item.preco_novo;
                        // False keeps the change to item.empresa_id only; the loop handles each
                        // store separately.
                        custo.alterar_preco_todas_lojas = false;

                        var alteracao = new POJOS.ProdutoAlteracaoPreco
                        {
                            empresa_id          = item.empresa_id,
                            produto_id          = produto_id,
                            preco_anterior      = item.preco_anterior,
                            preco_atual         = item.preco_novo,
                            usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario,
                            origem              = "alteracao_preco_lojas"
                        };

                        // The parent price is written before the kits are recomputed.
                        // CalculaPrecoKit then runs in the same transaction, which sees this
                        // uncommitted write.
                        produtoDAO.AtualizarPrecoVenda(custo, alteracao, tran);

                        // Aplica preço em família de preços, se configurada
                        if (familia_preco_id > 0)
                            produtoDAO.AlteracaoPrecoFamilia(
                                familia_preco_id,
                                item.preco_novo,
                                POJOS.ConfiguracaoSistema.PercentualPrecoVenda2,
                                POJOS.ConfiguracaoSistema.PercentualPrecoVenda3,
                                POJOS.ConfiguracaoSistema.PercentualPrecoVenda4,
                                POJOS.ConfiguracaoSistema.PercentualPrecoVenda5,
                                tran,
                                item.empresa_id,
                                "N");

                        //  2. Atualiza os filhos de kit (desmembrado)
                        foreach (var filho in filhosKit)
                        {
                            // Recomputed per store, so 2 stores and 3 kits give 6 kit price
                            // updates, each followed by a load flag.
                            decimal precoKit = produtoDAO.CalculaPrecoKit(filho.produto_id, item.empresa_id, tran);
                            var custoKit = UTEIS.UteisForms.CalcularPrecoPrazo(precoKit);
                            custoKit.produto_id  = filho.produto_id;
                            custoKit.empresa_id  = item.empresa_id;
                            custoKit.preco_venda = precoKit;
                            custoKit.alterar_preco_todas_lojas = false;
                            // Kit updates pass no history record, unlike the parent, which records
                            // preco_anterior and preco_atual.
                            produtoDAO.AtualizarPrecoVenda(custoKit, null, tran);
                            produtoDAO.AtualizarCarga(filho.produto_id, "S", UTEIS.UteisForms.DataServidor(), tran);
                        }

                        //  3. Marca pai como pendente de envio
                        produtoDAO.AtualizarCarga(produto_id, "S", UTEIS.UteisForms.DataServidor(), tran);
                        // Marks the parent for a further send through AtualizaEnvioMercadapp; this
                        // runs again for each store in the list.
                        produtoDAO.AtualizaEnvioMercadapp(produto_id, "S", tran);
                    }

                    // Logged once after all stores, with the product id and store count, e.g. "em
                    // 3 loja(s).".
                    DAO.AuditoriaDAO.InsereRegistro(
                        POJOS.ConfigRetaguarda.IdUsuario,
                        UTEIS.UteisForms.DataServidor(),
                        "Alteração de Preço - Lojas",
                        "Alterou o preço de venda do produto " + produto_id.ToString() +
                        " em " + lista.Count.ToString() + " loja(s).",
                        "AlteracaoPrecoLojasBll",
                        "1",
                        UTEIS.UteisEmpresa.IdEmpresa);

                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    try { tran.Rollback(); } catch { }
                    System.Windows.Forms.MessageBox.Show(
                        "Ocorreu um erro ao salvar os preços das lojas.\n\n" + ex.Message,
                        "Aviso",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }
        }
    }
}
