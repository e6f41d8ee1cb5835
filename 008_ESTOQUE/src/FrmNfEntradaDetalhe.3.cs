/*
 * Finalizes an incoming invoice (nota de entrada) from the detail form. The save button runs the
 * validations, asks for confirmation and calls FinalizarNota. Models 06, 21, 22 and 29 take path
 * 1: the note is saved with a single generated item, a due date is asked for, one BOLETO payment
 * and one payable are built, and the status is set to "F". Every other model takes path 0, which
 * updates status, CFOP, stock, validity, average cost, products and parametrization. All of these
 * run inside one transaction held in the shared fields conn_TRAN and tran, which the helper
 * methods read, so FinalizarNota must open both before calling them.
 */
using System;
using System.Windows.Forms;
using POJOS;
using DAO;
using System.Data.SqlClient;
using FORMSPADRAO;
using UTEIS;
using DB;
using System.Data;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Checks run in order and each one returns early with a message. The user needs
        /// permission, the note must not already show "Fechada", and ctl_nf_saida_id must be "0".
        /// Models 06/21/22/29 go to FinalizarNota(1); all others go to FinalizarNota(0).
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            string Erro = "";
            // Permission lookup for this form's Name and the logged-in user; without it nothing
            // else is evaluated.
            if (!UteisForms.Permissoes("C", Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota já Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Any value other than "0" in ctl_nf_saida_id blocks finalizing from this button.
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txtModelo.Text != "06" || txtModelo.Text != "21" || txtModelo.Text != "22" || txtModelo.Text != "29")
            {
                // Series and note number must be filled in before anything below runs.
                if (txtSerie.Text == "")
                {
                    MessageBox.Show("Série é campo obrigatório!!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (txtNumNota.Text == "")
                {
                    MessageBox.Show("Nº da nota é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Except for models 06/21/22/29, the remaining amount to pay must be exactly zero. The
            // payment tab is brought forward so the user sees what is still open.
            if (txtModelo.Text != "06" && txtModelo.Text != "21" && txtModelo.Text != "29" && txtModelo.Text != "22")
            {
                if (txtRestante.Value != 0)
                {
                    MessageBox.Show("Pagamento não finalizado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    pgNotaEntrada.SelectedTab = tabDadoPagamento;
                    return;
                }
            }
            // The same four models are exempt here too: they have no note code yet and no
            // conference check before saving.
            if (txtModelo.Text != "06" && txtModelo.Text != "21" && txtModelo.Text != "29" && txtModelo.Text != "22")
            {
                if (txtCodigo.Text == "")
                {
                    MessageBox.Show("Tem que existir uma nota para finalizá-la!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // PodeFinalizarNota runs only while lblPermitirFecharVenda is empty. Any text in
                // that label skips the product-conference check. A non-empty result is shown with
                // the unconferenced-products message.
                if (lblPermitirFecharVenda.Text == "")
                {
                    Erro = PodeFinalizarNota();
                    if (Erro != "")
                    {
                        MessageBox.Show(Erro + "\nProdutos não conferidos", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
            }
            // Nothing below runs unless the user answers Yes. Answering No just leaves the form as
            // it is.
            if (MessageBox.Show("Deseja finalizar esta nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
                {
                    // The four models have no real items to total, so product and note totals are
                    // required to be positive here. A zero or negative value stops before
                    // FinalizarNota.
                    if (txtTotalProduto.Value <= 0)
                    {
                        MessageBox.Show(Erro + "Total de produto tem que ser maior que zero", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    if (txtTotalNota.Value <= 0)
                    {
                        MessageBox.Show(Erro + "Total da nota tem que ser maior que zero", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
                {
                    FinalizarNota(1);
                }
                else
                {
                    // For regular models the form subtotal must equal the products total exactly.
                    // For example, 100.00 against 99.99 stops here.
                    if (txtSubTotal.Value != txtTotalProduto.Value)
                    {
                        MessageBox.Show("O sub total está diferente do total dos produtos.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    FinalizarNota(0);
                }
            }
        }

        /// <summary>
        /// Builds a single payable covering the whole note total, passing 1 installment of 1. It
        /// takes the account plan, cost center, department and document type from rmFormaPagamento,
        /// so SetaDadosFormaPagamento must have loaded it first. The grid is then rebound to
        /// listaFatura. Any exception is shown in full and not rethrown.
        /// </summary>
        private void gerarFaturaModelo0622(DateTime Vencimento)
        {
            try
            {
                geraContasPagarModelo0622(
                Convert.ToDateTime(txtEmissao.Text),
                txtTotalNota.Value,
                1, 1,
                rmFormaPagamento.plano_conta_compra_id,
                rmFormaPagamento.centro_custo_compra_id,
                rmFormaPagamento.departamento_compra_id,
                rmFormaPagamento.tipo_documento_id_compra_id,
                Vencimento);

                gridFatura.DataSource = listaFatura;
                formataFaturaNova();
            }
            catch (Exception e) { MessageBox.Show(e.ToString()); }
        }

        /// <summary>
        /// Appends one "CP" entry to listaFatura without clearing it. The supplier comes from
        /// txtCodFornecedor and the incoming note id from txtCodigo, and both must parse as
        /// integers or Int32.Parse throws. The issue date is used as both launch and issue date.
        /// </summary>
        private void geraContasPagarModelo0622(DateTime DataEmissao,
            decimal TotalNota,
            int QuantidadeParcelas,
            int Parcela,
            int IdplanoConta,
            int IdCentroReceita,
            int IdDepartamento,
            int IdTipoDocumento,
            DateTime Vencimento)
        {
            ContaPagarReceberFaturas fatura = new ContaPagarReceberFaturas();

            fatura.Tipo = "CP";
            fatura.IdPessoa = Int32.Parse(txtCodFornecedor.Text);
            fatura.IdplanoConta = IdplanoConta;
            fatura.IdCentroReceita = IdCentroReceita;
            fatura.IdDepartamento = IdDepartamento;
            fatura.IdTipoDocumento = IdTipoDocumento;
            fatura.IdNfEntrada = Int32.Parse(txtCodigo.Text);
            fatura.IdNfSaida = 0;
            fatura.DataLancamento = DataEmissao;
            fatura.DataEmissao = DataEmissao;
            fatura.DataVencimento = Vencimento;
            // Document number is the note number plus the installment. For example, note "1234"
            // with installment 1 gives "1234/1".
            fatura.NumeroDocumento = txtNumNota.Text + "/" + Parcela.ToString();
            fatura.ValorNota = (UteisForms.ArredonaDecimal(TotalNota, 2));
            // Per-installment value is TotalNota divided by QuantidadeParcelas, rounded through
            // ArredonaDecimal with 2. With the 1 installment passed by gerarFaturaModelo0622 it
            // equals ValorNota.
            fatura.ValorDocumento = (UteisForms.ArredonaDecimal((TotalNota / QuantidadeParcelas), 2));
            fatura.Valor = fatura.ValorDocumento;

            listaFatura.Add(fatura);
        }

        /// <summary>
        /// Loads payment form record 2 into rmFormaPagamento on its own connection, outside the
        /// transaction. On an exception only the message is shown and rmFormaPagamento keeps its
        /// previous value.
        /// </summary>
        private void SetaDadosFormaPagamento()
        {
            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (SqlConnection conn = _conexao.Open())
                {
                    FormaPagamentoDAO _formaDao = new FormaPagamentoDAO(conn);
                    rmFormaPagamento = _formaDao.LocalizarRegistro(2, null);
                    _conexao.Close();
                }
            }
            catch (Exception ERRO)
            {
                MessageBox.Show(ERRO.Message);
            }
        }

        /// <summary>
        /// Tipo 1 is the 06/21/22/29 path and Tipo 0 the regular one. Every failing check after
        /// BeginTransaction calls tran.Rollback and returns. Commit happens only once all steps for
        /// the chosen Tipo succeed. After commit, the audit entry, clearing of the form and reload
        /// of items happen outside the transaction.
        /// </summary>
        private void FinalizarNota(int Tipo)
        {
            try
            {
                if (Tipo == 1)
                {
                    // With an existing note code, RefazerNotaServico runs before the transaction
                    // is opened.
                    if (txtCodigo.Text != "")
                    {
                        RefazerNotaServico();
                    }
                }
                conexaoSQL_TRAN = new ConexaoSql();
                // conn_TRAN is assigned as a field as well as the using variable.
                // SalvarRegistroItemNotaServico, atualizaCustoProduto and AtualizaProduto build
                // their DAOs on it, so they must only be called while this block is active.
                using (var connTran = conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmDAOManifestacao = new ManifestacaoNotaDAO(conn_TRAN);
                    // ReadCommitted transaction stored in the tran field. DAO calls below and in
                    // the helpers pass this same tran.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    if (Tipo == 1)
                    {
                        // The item is inserted only after SalvarRegistro succeeds. If the item
                        // insert fails, the method returns without committing. On success
                        // txtCodigo is reloaded with IdNota so later steps parse the saved id.
                        if (SalvarRegistro())
                        {
                            if (SalvarRegistroItemNotaServico())
                            {
                                txtCodigo.Text = "";
                                txtCodigo.Text = IdNota.ToString();
                            }
                            else { return; }
                        }

                        // The due date is asked for in a modal dialog. Its ctl_data_inicial text
                        // must be a valid date or the method returns before any payment or payable
                        // is built.
                        var vencimento = new FrmNfEntradaVencimento();
                        vencimento.ShowDialog();
                        if (!UteisForms.IsDate(vencimento.ctl_data_inicial.Text))
                        {
                            MessageBox.Show("Data de Vencimento inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                        // The payment list is replaced by a single entry with form id 2, "BOLETO"
                        // and destination "2", for the whole note total. Clearing and nulling the
                        // DataSource first makes the grid show only this entry.
                        listaEntradaPagamento.Clear();
                        gridSaidaPagamento.DataSource = null;
                        NfEntradaPagamento entrada = new NfEntradaPagamento();
                        entrada.IdNfEntradaPagamento = 0;
                        entrada.IdNfEntrada = Convert.ToInt32(txtCodigo.Text);
                        entrada.IdFormaPagamento = 2;
                        entrada.FormaPagamento = "BOLETO";
                        entrada.Valor = txtTotalNota.Value;
                        entrada.Destino = "2";
                        listaEntradaPagamento.Add(entrada);
                        gridSaidaPagamento.DataSource = listaEntradaPagamento;
                        formataNfSaidaPagamento();
                        // rmFormaPagamento is loaded before gerarFaturaModelo0622, because that
                        // method reads its plan, cost center, department and document type ids.
                        SetaDadosFormaPagamento();
                        DateTime Vencimento;
                        Vencimento = Convert.ToDateTime(vencimento.ctl_data_inicial.Text);
                        gerarFaturaModelo0622(Vencimento);
                        // Status "F" is written through the DAO in the open transaction, and also
                        // through atualizaNF with the code now in txtCodigo.
                        rmEntradaDAO.AtualizaStatus("F", IdNota, tran);
                        atualizaNF(Int32.Parse(txtCodigo.Text), "F");
                    }
                    // Both paths require a zero difference. Any nonzero value rolls back,
                    // including the note and item saved above for Tipo 1.
                    if (txtDiferenca.Value != 0)
                    {
                        MessageBox.Show("Existem diferenças na nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        tran.Rollback();
                        return;
                    }
                    // Payment generation and the check of invoices against payments run in this
                    // order for both paths. Either one returning false undoes the whole
                    // transaction.
                    if (geraPagamento() == false)
                    {
                        tran.Rollback();
                        return;
                    }
                    if (ValidaFaturasVSPagamento() == false)
                    {
                        tran.Rollback();
                        return;
                    }
                    if (Tipo == 0)
                    {
                        string status = "F";
                        // Series is parsed as an integer. Model "01" with series 300 or higher
                        // gets status "X"; for example, series "300" gives "X" and series "1"
                        // gives "F". Other models always get "F".
                        if (Convert.ToInt32(txtSerie.Text) >= 300 && txtModelo.Text == "01")
                        {
                            status = "X";
                        }
                        // Each step is bracketed by log lines in LogFechaNfEntrada, so the last
                        // "APOS" entry shows how far the closing got.
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "Antes atualizaNF");
                            if (atualizaNF(Convert.ToInt32(txtCodigo.Text), status) == false)
                            {
                                tran.Rollback();
                            return;
                            }
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS atualizaNF");
                        // acertaCfop returns nothing here, so it cannot trigger a rollback. The
                        // steps that follow are checked one by one.
                        acertaCfop();
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS acertaCfop");
                        // Stock, then validity, average cost, product purchase data and
                        // parametrization, in this order. A false from any of them rolls back
                        // everything, including the status change from atualizaNF.
                        if (acertaEstoque(1) == false)
                        {
                            tran.Rollback();
                            return;
                        }
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS acertaEstoque");
                        if (AtualizaProdutoValidade() == false)
                        {
                            tran.Rollback();
                            return;
                        }
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS AtualizaProdutoValidade");
                        if (CustoMedio() == false)
                        {
                            tran.Rollback();
                            return;
                        }
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS CustoMedio");
                        if (AtualizaProduto() == false)
                        {
                            tran.Rollback();
                            return;
                        }
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS AtualizaProduto");
                        if (AtualizaParametrizacao(Convert.ToInt32(txtCodigo.Text), 1) == false)
                        {
                            tran.Rollback();
                            return;
                        }
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS AtualizaParametrizacao");
                        // The manifestation record for the note's access key is updated inside the
                        // same transaction, just before commit.
                        rmDAOManifestacao.AtualizarLancamento(txtChaveNfe.Text, tran);
                        UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS AtualizarLancamento");
                    }
                    tran.Commit();
                    UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS  tran.Commit()");
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Finalizou a Nota de Entrada :" + txtNumNota.Text + " série : " + txtSerie.Text, Name, "0", UteisEmpresa.IdEmpresa, null);
                    UteisForms.ArquivoLog(LogFechaNfEntrada, "APOS  AuditoriaDAO.InsereRegistro");
                    MessageBox.Show("Nota Finalizada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // After a successful close the form is reset: fields cleared, items reloaded
                    // with -1, difference zeroed and payments rebuilt.
                    UteisForms.limparTextBoxes(this);
                    txtCodigo.Enabled = false;
                    txtCodFornecedor.Focus();
                    carregaNfEntradaItens(-1);
                    txtDiferenca.Text = "0";
                    RefazerPagamentos();
                }
            }
            catch (Exception e)
            {
                // Any exception thrown in the block, including those from AtualizaProduto and
                // atualizaCustoProduto, ends up here as a message box.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + e.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Builds the single item for a 06/21/22/29 note and inserts it through conn_TRAN and tran,
        /// so FinalizarNota must have opened them. It returns false when the configured product id
        /// for the model is empty or an exception occurs. If the product is not found, nothing is
        /// inserted but the result is still true.
        /// </summary>
        private bool SalvarRegistroItemNotaServico()
        {
            bool retorno = false;
            try
            {
                string TipoProduto = "";
                // Model to configured product: 06 uses ProdutoIdEnergia, 21 and 22 use
                // ProdutoIdTelecomunicacao, and 29 uses ProdutoIdAgua. An empty setting stops here
                // with a message.
                if (txtModelo.Text == "06")
                {
                    TipoProduto = ConfiguracaoSistema.ProdutoIdEnergia;
                    if (TipoProduto == "")
                    {
                        MessageBox.Show("Produto não setado em parâmetros do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                if (txtModelo.Text == "21")
                {
                    TipoProduto = ConfiguracaoSistema.ProdutoIdTelecomunicacao;
                    if (TipoProduto == "")
                    {
                        MessageBox.Show("Produto não setado em parâmetros do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                if (txtModelo.Text == "22")
                {
                    TipoProduto = ConfiguracaoSistema.ProdutoIdTelecomunicacao;
                    if (TipoProduto == "")
                    {
                        MessageBox.Show("Produto não setado em parâmetros do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                if (txtModelo.Text == "29")
                {
                    TipoProduto = ConfiguracaoSistema.ProdutoIdAgua;
                    if (TipoProduto == "")
                    {
                        MessageBox.Show("Produto não setado em parâmetros do sistema!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn_TRAN);
                // The product lookup uses a separate, non-transactional connection. Only the item
                // insert and the audit use the transaction.
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    ProdutoDAO prodDAO = new ProdutoDAO(conn);
                    Produto Prod = null;
                    Prod = prodDAO.LocalizarRegistro(TipoProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (Prod != null)
                    {
                        nfEntradaItens.nf_entrada_id = IdNota;
                        nfEntradaItens.produto_id = Prod.produto_id;
                        nfEntradaItens.ref_fornecedor = "";
                        nfEntradaItens.unidademedida_id = Prod.unidade_medida_id;
                        // The whole note becomes one unit of the product, with the note total as
                        // supplier cost. Stock consolidation is "N".
                        nfEntradaItens.quantidade = 1;
                        nfEntradaItens.consolida_estoque = "N";
                        nfEntradaItens.quantidade_anterior = 0;

                        nfEntradaItens.MVA = 0;
                        nfEntradaItens.base_icms_MVA = 0;
                        //aba CUSTOS
                        nfEntradaItens.valor_despesas_nao_incluso = 0;
                        nfEntradaItens.valor_frete_nao_incluso = 0;
                        nfEntradaItens.valor_seguro_nao_incluso = 0;
                        nfEntradaItens.valor_icms_st_nao_incluso = 0;
                        nfEntradaItens.substituicao_tributacao_nao_incluso_nf = "N";
                        nfEntradaItens.frete_naoincluso_nf = "N";
                        nfEntradaItens.despesa_naoincluso_nf = "N";
                        nfEntradaItens.seguro_naoincluso_nf = "N";

                        nfEntradaItens.quantidade_embalagem = 1;
                        nfEntradaItens.quantidade_unitaria = 1;
                        nfEntradaItens.preco_custo_fornecedor = txtTotalNota.Value;
                        nfEntradaItens.preco_custo_descontado = 0;
                        nfEntradaItens.preco_custo_liquido = 0;
                        nfEntradaItens.preco_custo_final = 0;
                        nfEntradaItens.preco_venda_atual = 0;
                        nfEntradaItens.preco_venda_sugerido = 0;
                        nfEntradaItens.margem_padrao = 0;
                        nfEntradaItens.margem_lucro = 0;
                        nfEntradaItens.margem_lucro2 = 0;
                        nfEntradaItens.markup = 0;
                        nfEntradaItens.valor_frete = 0;
                        nfEntradaItens.valor_ipi = 0;
                        nfEntradaItens.valor_despesas = 0;
                        nfEntradaItens.valor_seguro = 0;
                        nfEntradaItens.valor_desconto = 0;
                        nfEntradaItens.valor_icms = txtIcms.Value;
                        decimal Aliquota;
                        nfEntradaItens.base_calc_icms = txtBaseIcms.Value;
                        Aliquota = 0;
                        if (txtBaseIcms.Value > 0)
                            Aliquota = (txtIcms.Value * 100) / (txtBaseIcms.Value);
                        nfEntradaItens.aliquota_icms_credito = Aliquota;
                        nfEntradaItens.tipo_pis_cofins_id = Prod.ProdutoCusto.tipo_piscofins_id;
                        // LocalizaCst runs with the product's PIS/COFINS type before AliquotaPis,
                        // AliquotaCofins and CstPisCofins are read below.
                        LocalizaCst(Prod.ProdutoCusto.tipo_piscofins_id);
                        decimal Valor = 0;
                        decimal Valor2 = 0;
                        decimal Base = 0;
                        // Only type 1 computes PIS/COFINS, on the full note total. For example, a
                        // total of 1000 with rates 1.65 and 7.6 gives 16.5 and 76. Any other type
                        // leaves base and values at 0. The results are also written to the form
                        // fields.
                        if (Prod.ProdutoCusto.tipo_piscofins_id == 1) //Debito em cima da Receita
                        {
                            Valor = (txtTotalNota.Value) * AliquotaPis / 100;
                            Valor2 = (txtTotalNota.Value) * AliquotaCofins / 100;
                            Base = txtTotalNota.Value;
                        }
                        txtBasePis.Text = Base.ToString();
                        txtBaseCofins.Text = Base.ToString();
                        txtPis.Text = Valor.ToString();
                        txtCofins.Text = Valor2.ToString();

                        nfEntradaItens.base_pis = Base;
                        nfEntradaItens.valor_pis = Valor;
                        nfEntradaItens.aliquota_pis = AliquotaPis;
                        nfEntradaItens.base_cofins = Base;
                        nfEntradaItens.valor_cofins = Valor2;
                        nfEntradaItens.aliquota_cofins = AliquotaCofins;
                        nfEntradaItens.cst_pis_cofins = CstPisCofins;
                        nfEntradaItens.cod_natureza_receita = Prod.ProdutoCusto.cod_natureza_receita;
                        nfEntradaItens.valor_iss = 0;
                        nfEntradaItens.valor_inss = 0;
                        nfEntradaItens.valor_bonificacao = 0;
                        nfEntradaItens.valor_despesa_financeira = 0;
                        nfEntradaItens.valor_icms_st = 0;
                        nfEntradaItens.valor_despesas_nao_incluso = 0;
                        nfEntradaItens.valor_frete_nao_incluso = 0;
                        nfEntradaItens.valor_seguro_nao_incluso = 0;
                        nfEntradaItens.valor_icms_st_nao_incluso = 0;
                        nfEntradaItens.valor_pauta_fiscal = 0;
                        nfEntradaItens.valor_antecipacao_parcial = 0;
                        nfEntradaItens.valor_simples_nacional = 0;
                        nfEntradaItens.percentual_frete = 0;
                        nfEntradaItens.percentual_ipi = 0;
                        nfEntradaItens.percentual_despesas = 0;
                        nfEntradaItens.percentual_seguro = 0;
                        nfEntradaItens.percentual_desconto = 0;
                        nfEntradaItens.percentual_mva = 0;
                        nfEntradaItens.percentual_inss = 0;
                        nfEntradaItens.percentual_antecipacao_parcial = 0;
                        nfEntradaItens.percentual_despesa_financeira = 0;
                        nfEntradaItens.aliquota_icms_debito = 0;
                        nfEntradaItens.aliquota_icms_st_credito = 0;
                        nfEntradaItens.aliquota_icms_st_debito = 0;
                        nfEntradaItens.aliquota_iss = 0;
                        nfEntradaItens.aliquota_simples_nacional = 0;
                        nfEntradaItens.base_calc_simples_nacional = 0;
                        nfEntradaItens.base_calc_icms_st = 0;
                        nfEntradaItens.cfop = Prod.cfop_entrada;
                        nfEntradaItens.cst = Prod.cst_entrada;
                        // When the company state differs from the note state, the first CFOP digit
                        // is replaced by "2". For example, "1556" becomes "2556". This needs a
                        // CFOP of at least four characters.
                        if (UteisEmpresa.Estado != txtEstado.Text)
                        {
                            string Cfop = "2" + Prod.cfop_entrada.Substring(1, 3);
                            nfEntradaItens.cfop = Cfop;
                        }
                        nfEntradaItens.reducao_base_caulculo = 0;
                        nfEntradaItens.local_estoque_id = 0;
                        nfEntradaItens.marcacao_preco = "N";
                        nfEntradaItens.data_validade = null;
                        nfEntradaItens.lote = "";
                        nfEntradaItens.tipo_credito_pis_cofins = "";
                        nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                        // PIS/COFINS data is zeroed for any type other than 1 or 10.
                        if (Prod.ProdutoCusto.tipo_piscofins_id != 1 && Prod.ProdutoCusto.tipo_piscofins_id != 10)
                        {
                            nfEntradaItens.aliquota_pis = 0;
                            nfEntradaItens.aliquota_cofins = 0;
                            nfEntradaItens.base_pis = 0;
                            nfEntradaItens.base_cofins = 0;
                            nfEntradaItens.valor_pis = 0;
                            nfEntradaItens.valor_cofins = 0;
                            nfEntradaItens.tipo_credito_pis_cofins = "";
                            nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                        }

                        // Company types "0" and "2" get no PIS/COFINS and CST "70", regardless of
                        // the product type.
                        if (ConfiguracaoSistema.TipoEmpresa == "0" || ConfiguracaoSistema.TipoEmpresa == "2")
                        {
                            nfEntradaItens.valor_pis = 0;
                            nfEntradaItens.aliquota_pis = 0;
                            nfEntradaItens.valor_cofins = 0;
                            nfEntradaItens.aliquota_cofins = 0;
                            nfEntradaItens.base_cofins = 0;
                            nfEntradaItens.base_pis = 0;
                            nfEntradaItens.cst_pis_cofins = "70";
                            nfEntradaItens.tipo_credito_pis_cofins = "";
                            nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                            nfEntradaItens.cst_pis_cofins = "70";
                        }
                        // Credit type and base nature are filled in only for CST "50" with a CFOP
                        // accepted by verificaCfop, and only when RegistroM105 returns true. They
                        // come from fields of the same name on the form.
                        if (nfEntradaItens.cst_pis_cofins == "50" && (verificaCfop(nfEntradaItens.cfop)))
                        {
                            if (RegistroM105(nfEntradaItens.cfop))
                            {
                                nfEntradaItens.tipo_credito_pis_cofins = tipo_credito_pis_cofins;
                                nfEntradaItens.natureza_base_calculo_pis_cofins = natureza_base_calculo_pis_cofins;
                            }
                        }
                        nfEntradaItens.conferido = "S";
                        // A CFOP rejected by verificaCfop again clears PIS/COFINS and forces CST
                        // "70". This overrides what the steps above set.
                        if (verificaCfop(nfEntradaItens.cfop) == false)
                        {
                            nfEntradaItens.valor_pis = 0;
                            nfEntradaItens.aliquota_pis = 0;
                            nfEntradaItens.valor_cofins = 0;
                            nfEntradaItens.aliquota_cofins = 0;
                            nfEntradaItens.base_cofins = 0;
                            nfEntradaItens.base_pis = 0;
                            nfEntradaItens.cst_pis_cofins = "70";
                            nfEntradaItens.tipo_credito_pis_cofins = "";
                            nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                        }
                        // The audit entry is written in the same transaction, before the item
                        // insert.
                        rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu o produto  :" + nfEntradaItens.produto_id.ToString() + " na nota  : " + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);
                        int numeroItem = 0;
                        // The item number is read through the same transaction before inserting,
                        // so it matches the note's current items.
                        numeroItem = rmDAO.NumeroItem(IdNota, tran);
                        nfEntradaItens.numero_item = numeroItem;
                        rmDAO.InserirRegistro(nfEntradaItens, tran);
                    }
                    retorno = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(" Erro :: " + e.Message);
                return false;
            }
            return retorno;
        }

        /// <summary>
        /// For each item of the note stored in the database, builds a ProdutoCusto and hands it to
        /// atualizaCustoProduto. The items are read on its own connection kept in this.conn, while
        /// the cost write uses conn_TRAN and tran. Exceptions are rethrown; otherwise it returns
        /// true.
        /// </summary>
        private bool atualizaCusto()
        {
            bool ret = true;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (var conn = this.conn = conexaoSQL.Open())
                {
                    NfEntradaItensDAO rmDAO = new NfEntradaItensDAO(conn);
                    foreach (var itens in rmDAO.TodosRegistros(Convert.ToInt32(txtCodigo.Text)))
                    {
                        POJOS.ProdutoCusto prodCusto = new POJOS.ProdutoCusto();
                        prodCusto.data_compra = Convert.ToDateTime(txtEntrada.Text);
                        prodCusto.qte_emb = itens.quantidade_embalagem;
                        prodCusto.quantidade = itens.quantidade;
                        prodCusto.nf_entrada_id = itens.nf_entrada_id;
                        // Supplier cost is per unit, the item cost over the package quantity. For
                        // example, 120 for a package of 12 gives 10.
                        prodCusto.custo_fornecedor1 = (itens.preco_custo_fornecedor / itens.quantidade_embalagem);
                        prodCusto.custo_fornecedor2 = (itens.preco_custo_descontado);
                        prodCusto.desconto = itens.percentual_desconto;
                        // FCP-ST and relieved ICMS are spread over quantidade_unitaria only when
                        // positive; otherwise they are 0.
                        if (itens.valor_FCP_ST > 0)
                        { prodCusto.valor_fcp_st = (itens.valor_FCP_ST / itens.quantidade_unitaria); }
                        else { prodCusto.valor_fcp_st = 0; }
                        if (itens.valor_icms_desonerado > 0)
                        { prodCusto.valor_icms_desonerado = (itens.valor_icms_desonerado / itens.quantidade_unitaria); }
                        else { prodCusto.valor_icms_desonerado = 0; }
                        decimal Credito = itens.aliquota_icms_credito;
                        // With a base reduction, the net credit (credit minus reversed) is reduced
                        // by that percentage. For example, credit 18, reversed 0 and reduction 50
                        // gives 18 - 9 = 9. Without a reduction it is simply credit minus
                        // reversed.
                        if (itens.reducao_base_caulculo > 0)
                        {
                            Credito = (itens.aliquota_icms_credito - itens.aliquota_icms_estornado) -
                                (((itens.aliquota_icms_credito - itens.aliquota_icms_estornado) * itens.reducao_base_caulculo) / 100);
                        }
                        else
                        {
                            Credito = (itens.aliquota_icms_credito);
                            Credito -= (itens.aliquota_icms_estornado);
                        }
                        // ICMS credit is carried into cost only when the setting is "N". Otherwise
                        // icms_credito is not set here.
                        if (ConfiguracaoSistema.calc_pv_nao_aproveitar_cred_piscofins_icms == "N")
                        {
                            prodCusto.icms_credito = Credito;
                        }
                        prodCusto.valor_ipi = itens.percentual_ipi;
                        prodCusto.valor_seguro = itens.percentual_seguro;
                        prodCusto.valor_antecipacaoparcial = itens.valor_antecipacao_parcial / itens.quantidade_unitaria;
                        prodCusto.valor_bonificacao = itens.valor_bonificacao / itens.quantidade_unitaria;
                        prodCusto.custo_liquido = itens.preco_custo_liquido;
                        prodCusto.custo_final = itens.preco_custo_final;
                        prodCusto.margem_lucro1 = itens.margem_lucro1;
                        prodCusto.markup = itens.markup;
                        prodCusto.mva = itens.MVA;
                        prodCusto.Icms_Credito_Mva = itens.aliquota_icms_st_credito;
                        prodCusto.Icms_Debito_Mva = itens.aliquota_icms_st_debito;
                        // The checked txtSubNaoNf takes the ST value not included in the note
                        // instead of the included one. Either value is also spread per unit by
                        // quantidade_unitaria.
                        if (txtSubNaoNf.Checked == false)
                        {
                            prodCusto.Valor_St_Mva = itens.valor_icms_st;
                            prodCusto.valor_st = (itens.valor_icms_st / itens.quantidade_unitaria);
                        }
                        else
                        {
                            prodCusto.Valor_St_Mva = itens.valor_icms_st_nao_incluso;
                            prodCusto.valor_st = (itens.valor_icms_st_nao_incluso / itens.quantidade_unitaria);
                        }
                        prodCusto.valor_frete = (itens.percentual_frete);
                        prodCusto.valor_despesas = itens.percentual_despesas;
                        // PIS/COFINS credit rates follow the same "N" setting as the ICMS credit
                        // above.
                        if (ConfiguracaoSistema.calc_pv_nao_aproveitar_cred_piscofins_icms == "N")
                        {
                            prodCusto.pis_credito = itens.aliquota_pis;
                            prodCusto.cofins_credito = itens.aliquota_cofins;
                        }
                        // With this setting at "S", the minimum price becomes the discounted cost.
                        if (ConfiguracaoSistema.preco_minimo_igual_preco_custo == "S")
                        {
                            prodCusto.preco_minimo = (itens.preco_custo_descontado);
                        }
                        prodCusto.despesa_financeira = itens.percentual_despesa_financeira;
                        prodCusto.produto_id = itens.produto_id;
                        prodCusto.margem_lucro2 = itens.margem_lucro2;
                        prodCusto.empresa_id = UteisEmpresa.IdEmpresa;
                        atualizaCustoProduto(prodCusto);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Writes one product cost through the transaction fields, so it must run while
        /// FinalizarNota's transaction is open. Failures are rethrown to the caller.
        /// </summary>
        private void atualizaCustoProduto(ProdutoCusto model)
        {
            try
            {
                ProdutoDAO prodDAO = new ProdutoDAO(conn_TRAN);
                prodDAO.AtualizarCusto(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each row in the items grid, updates the product's purchase data in the open
        /// transaction. The product id comes from cell 1 and the type from cell 39, so those
        /// columns must hold numbers. Exceptions are rethrown to FinalizarNota rather than returned
        /// as false.
        /// </summary>
        private bool AtualizaProduto()
        {
            bool ret = true;
            try
            {
                ProdutoDAO _prodDAO = new ProdutoDAO(conn_TRAN);
                for (int x = 0; x < gridItensNota.Rows.Count; x++)
                {
                    if (gridItensNota.RowCount > 0)
                    {
                        int prod = int.Parse(gridItensNota.Rows[x].Cells[1].Value.ToString());
                        int tipo = Convert.ToInt32(gridItensNota.Rows[x].Cells[39].Value.ToString());
                        // The supplier is passed as 0 unless alterar_fornecedor_produto is "S", in
                        // which case it is the note's supplier code.
                        int fornec = 0;
                        if (ConfiguracaoSistema.alterar_fornecedor_produto == "S")
                        {
                            fornec = Convert.ToInt32(txtCodFornecedor.Text);
                        }
                        _prodDAO.AtualizaDadosCompra(fornec, prod, tipo, tran);
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }

            return ret;
        }
    }
}
