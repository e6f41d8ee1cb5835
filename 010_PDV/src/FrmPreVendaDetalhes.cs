/*
 * Part of a point-of-sale pre-sale form. It checks a chosen payment method against its configured
 * limits and fills the cheque or invoice tabs to match. It maps keyboard shortcuts to actions, and
 * it re-prices items and clears payments when the sale type is redone. It closes the sale in two
 * steps: first a transaction that rewrites payments, invoices and cheques, then a closing dialog
 * that may issue a fiscal note. Helpers such as AtualizarPrecoTrocaTipoVenda,
 * AtualizaPreVendaPagamento and gravaNfSaidaPagamentos use the shared `tran` and DAO fields, so
 * the caller must open the connection and transaction and assign those fields before calling them.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using DAO;
using DB;
using POJOS;

using FORMSNFCE;
using System.Data.SqlClient;
using System.Data;


namespace PDV
{
    public partial class FrmPreVendaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        
        /// <summary>
        /// Returns false when a rule blocks the payment method for amount Valor, and true
        /// otherwise. It also sets the shared fields `rmFormaPagamento`, `Cartao` and
        /// `VerificaLimiteCliente`, which other code reads after this call. When the catch block
        /// runs, the message is shown and execution falls through to `return true`.
        /// </summary>
        private bool setValores(int IdFormaPagamento, decimal Valor)
        {
            // These flags are reset on every call, so values left by a previously chosen payment
            // method never carry over to this one.
            VerificaLimiteCliente = false;
            decimal ValorDesconto = 0;
            Cartao = "N";

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using(SqlConnection conn = conexaoSQL.Open())
                {
                    FormaPagamentoDAO rmFormaPagDAO = new FormaPagamentoDAO(conn);
                    // Kept in a field so the rest of the form sees the last method located. If the
                    // lookup returns null, every check below is skipped and the method returns
                    // true.
                    rmFormaPagamento = rmFormaPagDAO.LocalizarRegistro(IdFormaPagamento);

                    if (rmFormaPagamento != null)
                    {
                        // Only discount mode "3" enforces a per-method ceiling. For example, a
                        // method allowing 5.00 with 7.50 typed in ctl_pecentual_desconto shows the
                        // error.
                        if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "3")
                        {
                            if (rmFormaPagamento.percentual_desconto < ctl_pecentual_desconto.Value)
                            {
                                MessageBox.Show("Desconto Excedeu para esta forma de pagamento !" + "\n" +
                                                " Desconto Máximo : " + rmFormaPagamento.percentual_desconto.ToString("##0.00") + "%",
                                                "Atenção",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                                // If the current login lacks the "Desconto Excedido" permission,
                                // another user may log in to authorise the discount. If the
                                // current login already has it, execution continues to the checks
                                // below.
                                if (!UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", "PDV"))
                                {
                                    FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                                    frm.ShowDialog();
                                    // An empty login id means the login dialog was closed without
                                    // authenticating, so the payment is refused.
                                    if (frm.txtIdLogin.Text == "")// "IdLogin" é o código da sessão que está trabalhando no sistema
                                    {
                                        return false;
                                    }
                                    int idlogin = Convert.ToInt32(frm.txtIdLogin.Text);
                                    int idPessoa = Convert.ToInt32(frm.txtIdPessoa.Text);

                                    // A granted override returns true at once, so the
                                    // minimum-value, change and destination steps below are not
                                    // run for this payment.
                                    if (UTEIS.UteisForms.VerificarPermissao(idlogin, "Desconto Excedido", "PDV"))
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                            }
                        }
                        // A minimum of zero disables this check. For example, a minimum of 50 with
                        // Valor 40 is rejected.
                        if ((rmFormaPagamento.valor_minimo_venda > 0) && (rmFormaPagamento.valor_minimo_venda > Valor))
                        {
                            MessageBox.Show("Valor Mímino de venda por esta forma de pagamento não atingido!"
                                + "\n Valor Mínimo : " + rmFormaPagamento.valor_minimo_venda.ToString(), "Atenção", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            return false;
                        }



                        // Methods that cannot give change may not exceed the remaining balance.
                        // For example, with txtRestante at 30, paying 50 is refused when troco is
                        // "N".
                        if (rmFormaPagamento.troco == "N" && Valor > Convert.ToDecimal(txtRestante.Value))
                        {
                            MessageBox.Show("Forma de Pagamento não pode Gerar Troco", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // Destination "4" fills the cheque tab. The cheque value is Valor minus
                        // the amount calculaValor derives from the method's percentage, and that
                        // amount is taken only in discount mode "3".
                        if (rmFormaPagamento.destino == "4")
                        {
                            ValorDesconto = 0;
                            if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "3")
                            {
                                ValorDesconto = UteisForms.calculaValor(Valor, rmFormaPagamento.percentual_desconto);
                            }
                            txtValorCheque.Text = (Valor - ValorDesconto).ToString();

                            // The cheque emitter defaults to the current customer code.
                            txtCodEmitente.Text = ctl_pessoa_id.Text;
                            Cartao = "N";
                            
                            // When the customer has a default payment condition, it is selected.
                            // If the combo resolves it to a non-empty entry, the cheque-generation
                            // handler runs as if its button were clicked.
                            if (IdCondicaoPagamentoCliente > 0)
                            {
                                txtCondicaoCheque.SelectedValue = IdCondicaoPagamentoCliente;
                                if (txtCondicaoCheque.Text != "")
                                {
                                    button3_Click(null, null);
                                }
                            }
                            
                            
                        }
                                               

                        // Adicionado para quando for vale crédito
                        if (rmFormaPagamento.destino == "6")//VALE CRÉDITO
                        {
                            // Convert.ToInt32 throws on an empty customer field; that exception
                            // ends up in the catch block below.
                            decimal totalValeCredito = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(ctl_pessoa_id.Text));

                            // For example, a balance of 80 against a Valor of 100 is refused.
                            // txtValorPago is then set to 80, so the user can retry with the
                            // amount available.
                            if (totalValeCredito < Valor)
                            {
                                MessageBox.Show("Cliente não possui Crédito (Vale Crédito) !" + "\n" + "Saldo Disponível:  "
                                                + totalValeCredito.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtValorPago.Text = totalValeCredito.ToString();
                                return false;
                            }
                            Cartao = "N";
                        }

                        // Adicionado para quando for Cartão fidelidade
                        if (rmFormaPagamento.destino == "7")//CARTÃO FIDELIDADE
                        {
                            // Loyalty-card payment requires the feature to be enabled in system
                            // configuration.
                            if (ConfiguracaoSistema.cartao_fidelidade_habilitar != "S")
                            {
                                MessageBox.Show("Cartão Fidlidade não está habilitado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            decimal TotalCartaoFidelidade = 0;

                            int TotalPontosCartaoFidelidade = UteisForms.VerificaPontosCartaoFidelidade(Convert.ToInt32(ctl_pessoa_id.Text));
                            // The configured minimum is stored as text and converted here. A
                            // customer below it cannot redeem points at all.
                            if (Convert.ToInt32(ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate) > TotalPontosCartaoFidelidade)
                            {
                                MessageBox.Show("Cartão Fidlidade. \nQuantidade de Pontos Mínima não atingido p/ resgate!" +
                                    "\nQuantidade Mínima:" + ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate +
                                                "\nQuantidade Acumulada: " + TotalPontosCartaoFidelidade.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // Credit is the configured value per point times the points held. For
                            // example, 0.10 × 300 = 30.00.
                            TotalCartaoFidelidade = Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_ponto) *
                                                        (decimal)TotalPontosCartaoFidelidade;
                           
                            // Redeemed credit may not exceed the purchase amount. When it fits,
                            // txtValorPago is set to the full credit below, so the payment equals
                            // the whole point balance rather than Valor.
                            if ((ConfiguracaoSistema.cartao_fidelidade_habilitar == "S") && (TotalCartaoFidelidade > Valor))
                            {
                                MessageBox.Show("O Valor da Compra deve ser maior que o Valor do Credito !" + "\n" + "Saldo Disponível:  "
                                                + TotalCartaoFidelidade.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtValorPago.Text = TotalCartaoFidelidade.ToString();
                                return false;
                            }
                            Cartao = "N";
                            txtValorPago.Text = TotalCartaoFidelidade.ToString();
                        }

                        // Destination "2" fills the invoice tab. It uses the same discount rule as
                        // the cheque branch and auto-generates installments from the customer's
                        // default condition.
                        if (rmFormaPagamento.destino == "2")
                        {
                            ValorDesconto = 0;
                            if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "3")
                            {
                                ValorDesconto = UteisForms.calculaValor(Valor,
                                                                 rmFormaPagamento.percentual_desconto);
                            }

                            txtValorFatura.Text = (Valor - ValorDesconto).ToString();
                            
                            Cartao = "N";

                            if (IdCondicaoPagamentoCliente > 0)
                            {
                                txtCondicaoPagamento.SelectedValue = IdCondicaoPagamentoCliente;
                                if (txtCondicaoPagamento.Text != "")
                                {
                                    btnGerar_Click(null, null);
                                }
                            }
                            
                            // The revenue centre is taken from the payment method's sales setting.
                            ctl_centro_receita.SelectedValue = rmFormaPagamento.centro_receita_venda_id;
                        }

                        // With destination "1" and cartao "S", Cartao becomes "S" whether tef is
                        // "S" or "N". Any other combination leaves it "N".
                        if (rmFormaPagamento.destino == "1" && rmFormaPagamento.cartao == "S" && rmFormaPagamento.tef == "S")
                        {
                            Cartao = "S";
                        }
                        if (rmFormaPagamento.destino == "1" && rmFormaPagamento.cartao == "S" && rmFormaPagamento.tef == "N")
                        {
                            Cartao = "S";
                        }
                        // The customer credit-limit check is flagged only for cheque and invoice
                        // payments, the two destinations that create amounts owed later.
                        if (rmFormaPagamento.destino == "4" || rmFormaPagamento.destino == "2")
                        {
                            VerificaLimiteCliente = true;
                        }

                       
                    }
                    // Closes through the wrapper before the using block also disposes the
                    // connection.
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
            return true;
        }

        /// <summary>
        /// Each shortcut is tested in its own `if` rather than an else-if chain, so one key event
        /// passes through every test. The `return` statements inside the F8, F3 and F11 blocks end
        /// the whole handler.
        /// </summary>
        private void FrmPreVendaDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
            // Botão Gerar Codigo Pre Venda
            if ((e.KeyCode == Keys.F4) && (MessageBox.Show("Deseja realmente gerar Código para a Pré Venda? ", "Diamante Retaguarda",
            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes))
            {

                if (ctl_codigo_pre_venda.Text == "")
                {
                    geraCodigoPreVenda();
                }
            }

            //Remove os valores dos descontos
            if (e.Control)
            {
                // Ctrl+D zeroes the discount using the comma-decimal format the field expects. It
                // then spreads a zero discount over the items through RatearDesconto.
                if (e.KeyCode.ToString() == "D")
                {


                    if (MessageBox.Show("Deseja remover o desconto nos Produtos ? ", "Diamante Retaguarda",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {

                        ctl_descontos.Text = "0,00";
                        RatearDesconto(0);
                        
                    }
                }
            }

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "J")
                {
                    // Ctrl+J opens the discount-card flow only when that feature is switched on in
                    // configuration.
                    if (ConfiguracaoSistema.cartao_desconto == "S")
                    {
                        CartaoDesconto();
                    }
                    

                }
            }

            if (e.Control)
            {
                if (e.KeyCode.ToString() == "I")
                {
                    gerarDevoluçãoToolStripMenuItem_Click(null, null);
                }
            }

            //Visualizar todas as pré-vendas
            if (e.KeyCode == Keys.F7)
            {
                // F7 clears the items, sale data and form before the search opens, so a selection
                // loads into an empty form.
                limpaDadosItens();

                LimpaDadosVenda();

                btnNovo_Click(null, null);

                // The static id is zeroed before the search, so a value left from an earlier
                // search is not mistaken for a new selection. It is zeroed again afterwards for
                // the same reason.
                DAO.PreVendaDAO.IdPreVenda = 0;
                FrmPreVendaPesquisa frmPesquisaPre = new FrmPreVendaPesquisa();
                frmPesquisaPre.ShowDialog();

                if (DAO.PreVendaDAO.IdPreVenda > 0)
                {
                    // Only a positive id counts as a selection. It is written into the pre-sale id
                    // control.
                    ctl_pre_venda_id.Text = DAO.PreVendaDAO.IdPreVenda.ToString();
                }
                DAO.PreVendaDAO.IdPreVenda = 0;

                ctl_quantidade.Text = "1";
            }

            //--> Venda Atalho Para o Produto
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    FrmPesquisaRapidaProduto ss = new FrmPesquisaRapidaProduto();
                    ss.ShowDialog();
                }
            }

            // Botão refazer forma de pagamento
            if (e.KeyCode == Keys.F8)
            {
                int acaoIdLogin = 0;
                int acaoIdPessoa = 0;
                // Once a fiscal note exists for this pre-sale, its sale type can no longer be
                // redone.
                if ((ctl_nf_saida_id.Text != "") && (Convert.ToInt32(ctl_nf_saida_id.Text) > 0))
                {
                    MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Permission uses the same fallback-login pattern as the discount override. When
                // the current user already has permission, acaoIdPessoa stays 0, and that 0 is
                // passed to the audit record.
                if (!UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Refazer Tipo de Venda", "PDV"))
                {
                    FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                    frm.ShowDialog();

                    if (frm.txtIdLogin.Text == "")// "IdLogin" é o código da sessão que está trabalhando no sistema
                    {
                        return;
                    }

                    acaoIdLogin = Convert.ToInt32(frm.txtIdLogin.Text);
                    acaoIdPessoa = Convert.ToInt32(frm.txtIdPessoa.Text); ;

                    if (!UTEIS.UteisForms.VerificarPermissao(acaoIdLogin, "Refazer Tipo de Venda", "PDV"))
                    {
                        return;
                    }
                }

                if (MessageBox.Show("Deseja realmente refazer os valores? ", "Diamante Retaguarda",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Discounts and surcharges are zeroed before the transaction starts, since
                    // prices are about to be recalculated.
                    ZeraDescontoAcrescimo(Convert.ToInt32(ctl_pre_venda_id.Text), null);
                    
                    try
                    {
                        conexaoSQL_TRAN = new ConexaoSql();
                        
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            // These DAO fields and `tran` must be assigned before RefazerTipoVenda
                            // runs. Its item updates go through AtualizarPrecoTrocaTipoVenda,
                            // which reads `rmPreVendaItemDAO` and `tran`.
                            rmPreVendaItemDAO = new PreVendaItemDAO(conn_TRAN);
                            rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn_TRAN);
                            rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                            // The invoice and payment deletions, the re-pricing and the audit
                            // entry all share this transaction. A SqlException before Commit
                            // leaves it uncommitted, and the using block then disposes the
                            // connection.
                            tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                            rmPreVendaFaturaDAO.ExcluirRegistroFaturaPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);
                            rmPreVendaPagamentoDAO.ExcluirRegistroPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);

                            RefazerTipoVenda();


                            auditoria(acaoIdPessoa, "Refazer Tipo de Venda", "Pre-Venda Id:" + ctl_pre_venda_id.Text +
                                    " -  Nome : " + txtPessoa.Text);

                            tran.Commit();

                            MessageBox.Show("Troca de Tipo de Venda efetuada com sucesso!", "Atenção!",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // These run after the commit and outside the transaction.
                            // AtualizaTipoVenda stores the type chosen in the dialog, read from
                            // its static IdTipoVenda.
                            AtualizaCabecalho(Convert.ToInt32(ctl_pre_venda_id.Text));
                            AtualizaTipoVenda(Convert.ToInt32(ctl_pre_venda_id.Text), FrmRefazerTipoVenda.IdTipoVenda);
                            // Clearing and restoring the same id makes the control's TextChanged
                            // event fire again for this pre-sale.
                            String forceCtl = ctl_pre_venda_id.Text;
                            ctl_pre_venda_id.Text = "";
                            ctl_pre_venda_id.Text = forceCtl;
                            RefazerPagamentos();
                            // The static sale type goes back to 1 so the next dialog starts from
                            // that default.
                            FrmRefazerTipoVenda.IdTipoVenda = 1;
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // Excluir Pagamentos
            if (e.KeyCode == Keys.F3)
            {
                // F3 applies the same issued-note guard before payments are cleared.
                if ((ctl_nf_saida_id.Text != "") && (Convert.ToInt32(ctl_nf_saida_id.Text) > 0))
                {
                    MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                RefazerPagamentos();
            }            

            // Selecionar Local Estoque
            if (e.KeyCode == Keys.F11)
            {
                int acaoIdLogin = 0;
                // F11 requires permission to change the stock location, with the same fallback
                // login.
                if (!UTEIS.UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Selecionar Local Estoque", "PDV"))
                {
                    FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                    frm.ShowDialog();

                    if (frm.txtIdLogin.Text == "")// "IdLogin" é o código da sessão que está trabalhando no sistema
                        return;

                    acaoIdLogin = Convert.ToInt32(frm.txtIdLogin.Text);

                    if (!UTEIS.UteisForms.VerificarPermissao(acaoIdLogin, "Pré-Venda - Selecionar Local Estoque", "PDV"))
                        return;
                }

                FrmSelecionarLocalEstoque frmLocalEstoque = new FrmSelecionarLocalEstoque();

                if (frmLocalEstoque.ShowDialog() == DialogResult.OK)
                {
                    // Copies the index rather than the value, so both combos must list the same
                    // locations in the same order.
                    txtLocalEstoque.SelectedIndex = frmLocalEstoque.txtLocalEstoque.SelectedIndex;
                }
                // Focus returns to the EAN field so scanning can continue.
                ctl_ean.Focus();
            }

            //Fechar Venda
            if (e.KeyCode == Keys.F10)
            {
                // F10 closes the sale through the save button's handler.
                btnSalvar_Click(null, null);
            }


            // Limpar item para digitar novo produto
            if (e.KeyCode == Keys.Insert)
            {
                // Insert clears only the current item fields, leaving the rest of the pre-sale
                // intact.
                limpaDadosItens();
                ctl_ean.Focus();
            }

            // Limpar Pré-venda
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "N")
                {
                    // Ctrl+N resets the whole form and moves focus to the salesperson field.
                    btnNovo_Click(null, null);
                    ctl_vendedor_id.Focus();
                }
            }
        }

        
        /// <summary>
        /// Runs a standalone update through UteisDB, outside any transaction held by this form.
        /// Both values are ints, so the SQL text contains only their digits.
        /// </summary>
        private void AtualizaTipoVenda(int IdPreVenda, int IdTipoVenda)
        {
            UteisDB.ExecutaComandoSQl(" Update pre_venda set tipo_venda_id = "+IdTipoVenda.ToString()+"  WHERE pre_venda_id = "+ IdPreVenda.ToString());
        }

        /// <summary>
        /// Prices every item of the current pre-sale again, using the sale type picked in the
        /// dialog. It must run inside the F8 transaction, because each item update uses the shared
        /// `tran`.
        /// </summary>
        private void RefazerTipoVenda()
        {
            FrmRefazerTipoVenda frm = new FrmRefazerTipoVenda();
            frm.ShowDialog();
            // The loop below selects the price column through TipoPreco and, for an empty
            // TipoPreco, the table id IdTabelPreco.
            CarregaDadosTipoVenda(FrmRefazerTipoVenda.IdTipoVenda);

            try
            {
                // Items are read through a separate connection, while each update goes through the
                // transactional DAO field.
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PreVendaItemDAO daoItens = new PreVendaItemDAO(cn);  
                    System.Collections.Generic.List<POJOS.PreVendaItem> listaItens = new System.Collections.Generic.List<POJOS.PreVendaItem>(daoItens.TodosRegistros(Convert.ToInt32(ctl_pre_venda_id.Text)));

                    foreach (PreVendaItem item in listaItens)
                    {
                        decimal valor = 0;
                        POJOS.Produto prod = bll.BuscaProduto(item.produto_id.ToString(),"C"); // seleciona produto

                        //Troca do preco  banco de dados com base no Tipo de Venda (tabela de preco)
                        if (TipoPreco == "1") 
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_venda, 2);
                        if (TipoPreco == "2")
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_venda2, 2);
                        if (TipoPreco == "3")
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_venda3, 2);
                        if (TipoPreco == "4")
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_venda4, 2);
                        if (TipoPreco == "5")
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_venda5, 2);
                        if (TipoPreco == "6")
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_atacado, 2);
                        if (TipoPreco == "7")
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_especial, 2);

                        // With no price column set, the base price is adjusted by the table's
                        // percentage. For example, 10.00 with 15 gives 10.00 + 1.50 = 11.50.
                        if (TipoPreco == "") //no Frente de Caixa Padrão
                        {
                            PercentualTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                            valor = UteisForms.ArredonaDecimal(prod.ProdutoCusto.preco_venda + ((prod.ProdutoCusto.preco_venda * PercentualTabelaPreco) / 100), 2); // trabalha com tabela de preço                           
                        }

                        decimal total = 0;
                        // The line total is not rounded again. For example, 11.50 × 3 = 34.50.
                        total = valor * item.quantidade;                       
                        // Only the item id and the three price fields are filled. This record is
                        // what AtualizaValores receives.
                        POJOS.PreVendaItem rmItem = new POJOS.PreVendaItem();

                        rmItem.preco_venda = valor;
                        rmItem.preco_vendido = valor;
                        rmItem.total_item = total;
                        rmItem.pre_venda_item_id = item.pre_venda_item_id;

                        AtualizarPrecoTrocaTipoVenda(rmItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is passed to the caller. In the F8 block only SqlException is
                // caught.
                throw ex;
            }
        }
       
        private void AtualizarPrecoTrocaTipoVenda(POJOS.PreVendaItem rm)
        {
            // Relies on `rmPreVendaItemDAO` and `tran` having been set by the caller for this
            // connection.
            rmPreVendaItemDAO.AtualizaValores(rm, tran);
        }

        private void RefazerPagamentos()
        {
            // Without permission this returns silently. Unlike the other checks, it offers no
            // fallback login.
            if (!UTEIS.UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Excluir Pagamentos", "PDV"))
            {
                return;
            }
            gridPreVendaPagamento.DataSource = null;
            // Each grid is detached before its list is cleared, so the grid does not display a
            // list that is being emptied.
            listaPreVendaPagamento.Clear();
            txtTotal.Text = "0";

            gridFatura.DataSource = null;
            txtValorFatura.Text = "0";
            listaFatura.Clear();
            // The invoice fields go back to one installment with a 30-day term, and the cheque
            // fields are emptied.
            txtQuantidadeParcelas.Text = "1";
            ctl_prazo.Text = "30";

            listaCheque.Clear();
            gridCheque.DataSource = null;
            txtValorCheque.Text = "0";
            txtCodEmitente.Clear();
            txtEmitente.Clear();
            txtContaEmitente.Clear();
            txtAgencia.Clear();
            txtBanco.SelectedValue = -1;
            txtQuantidadeCheque.Text = "1";

            try
            {
                // Stored payments are removed before the customer's default payment method is
                // applied again.
                excluirPagamentos();

                // The customer lookup supplies the default payment method. A default of 0 or less
                // leaves the combo without a selection.
                POJOS.PreVenda rm = bll.BuscaPessoa(Convert.ToInt32(ctl_pessoa_id.Text), "C");

                if (rm != null)
                {
                    ctl_forma_pagamento_id.SelectedValue = rm.forma_pagamento_id;

                    if (rm.forma_pagamento_id > 0)
                    {

                        // A fixed default may be changed only when configuration allows it.
                        if (ConfiguracaoSistema.PermitirTrocarFormaPagamento == "S")
                        {
                            ctl_forma_pagamento_id.Enabled = true;
                        }
                        else
                        {
                            ctl_forma_pagamento_id.Enabled = false;
                        }
                    }
                    else
                    {
                        ctl_forma_pagamento_id.SelectedValue = -1;
                    }
                }
                // The amount paid is preset to the full pre-sale total, and change is reset to
                // zero.
                txtValorPago.Text = ctl_total_pre_venda.Value.ToString();
                txtValorPago.Focus();
                lblTroco.Text = "0";
                // Enables the combo after the branch above, so it ends enabled on every path that
                // reaches this line.
                ctl_forma_pagamento_id.Enabled = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }
       

        // Fecha Venda
        private bool FechaVenda()
        {
            // Returns true once the sale is closed or sent to note generation. It returns false
            // when a precondition, the stock check or the first save fails, or when no note is
            // issued.
            int idTipoVenda;
            try
            {
                // A pre-sale and a customer are both required. Without them, nothing is written.
                if (ctl_pre_venda_id.Text == "")
                {
                    MessageBox.Show("Necessário existir uma Pré-Venda!", "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    return false;                    
                }
                if (ctl_pessoa_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um Cliente!", "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    return false;                    
                }

                // The first two characters of the fiscal document type are taken as the model
                // code. A shorter text makes Substring throw, and the outer catch handles it.
                string modelo = ctl_tipo_documento_fiscal_id.Text.Substring(0, 2);

                int IdPreVenda = Convert.ToInt32(ctl_pre_venda_id.Text);
                // The sale type defaults to 1 when the combo shows nothing.
                idTipoVenda = 1;
                if (ctl_tipo_venda_id.Text != "")
                {
                    idTipoVenda = (int)ctl_tipo_venda_id.SelectedValue;
                }

                // These static values describe the sale to code outside this form that runs later,
                // including the closing dialog.
                UteisPreVendaOrcamento.Tipo = "P";
                UteisPreVendaOrcamento.IdPreVendaOrcamento = IdPreVenda;
                UteisPreVendaOrcamento.Modelo = modelo;
                UteisPreVendaOrcamento.IdPessoa = Convert.ToInt32(ctl_pessoa_id.Text);
                UteisPreVendaOrcamento.IdTipoVenda = idTipoVenda;
                UteisPreVendaOrcamento.IdVendedor = Convert.ToInt32(ctl_vendedor_id.Text);

                // When configuration forbids selling without stock, a failed divergence check
                // stops the close before anything is saved.
                if (ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N")
                {
                    if (!GeraDivergenciaEstoque())
                    {
                        return false;
                    }
                }

                try
                {
                    conexaoSQL = new ConexaoSql();

                    using (conn = conexaoSQL.Open())
                    {
                        rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn);
                        rmPreVendaDAO = new PreVendaDAO(conn);
                        rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn);
                        
                        // Within one transaction, the stored payments and invoices are deleted and
                        // then rewritten from the grids. The record is then marked "F", and all of
                        // it commits together.
                        tran = conn.BeginTransaction();

                        rmPreVendaPagamentoDAO.ExcluirRegistroPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);
                        rmPreVendaFaturaDAO.ExcluirRegistroFaturaPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);


                        AtualizaPreVendaPagamento();

                        if (gridFatura.RowCount > 0)
                        {
                            // Invoices and cheques are written only when their grids have rows.
                            gravaFatura();
                        }

                        if (gridCheque.RowCount > 0)
                        {
                            gravaCheque();
                        }

                        AtualizaRegistro("F", tran, rmPreVendaDAO, Convert.ToInt32(ctl_pre_venda_id.Text));

                        tran.Commit();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                String forceCtl = ctl_pre_venda_id.Text;
                int IdPre = Convert.ToInt32(forceCtl);
                // Operations whose nature contains CONSUMO, PERDA, TRANSF or BONIFIC skip the
                // closing dialog. They are marked "F" and sent straight to model-55 note
                // generation.
                if (ctl_natureza_operacao.Text.ToUpper().Contains("CONSUMO") || 
                    ctl_natureza_operacao.Text.ToUpper().Contains("PERDA") || 
                    ctl_natureza_operacao.Text.ToUpper().Contains("TRANSF") || 
                    ctl_natureza_operacao.Text.ToUpper().Contains("BONIFIC"))
                {
                    AtualizaRegistro("F", null, null, Convert.ToInt32(ctl_pre_venda_id.Text));
                    ctl_pre_venda_id.Clear();
                    ctl_pre_venda_id.Text = forceCtl;
                    btnGerar55_Click(null, null);
                    return true;
                }
                
                // The presence indicator is "1" for in-person sales and "9" otherwise.
                if (ctl_operacao_presencial.Checked)
                {
                    UteisPreVendaOrcamento.IndPres = "1";
                }
                else
                {
                    UteisPreVendaOrcamento.IndPres = "9";
                }

                if (ctl_tipo_venda_id.Text != "")
                {
                    idTipoVenda = (int)ctl_tipo_venda_id.SelectedValue;
                }

                // The sale type is read again here, since it may have been set after the first
                // read.
                CarregaDadosTipoVenda(idTipoVenda);



                String Promocao = "N";
                if (produtoPromocao)
                {
                    Promocao = "S";
                }

                // The external transaction runs only when its token is configured.
                if (ConfiguracaoSistema.token_cresce_vendas != "")
                {
                    TransacaoCresceVendas();
                }

                // The observation is passed through a static property before the dialog is
                // constructed.
                FrmFechamentoCupom.ObservacaoProxy = ctl_observacao.Text;
                FrmFechamentoCupom frm = new FrmFechamentoCupom(UteisPreVendaOrcamento.IdPessoa,
                    Convert.ToInt32(ctl_pre_venda_id.Text), POJOS.ConfigFrenteCaixa.Modulo, null, Promocao);
                frm.ShowDialog();

                // The dialog reports through the static GerouNota whether a note was produced.
                if (ConfigFrenteCaixa.GerouNota == "S")
                {
                    // Any leftover file at strPathFile is deleted, and each step is logged.
                    if (System.IO.File.Exists(strPathFile))
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes apagar arquivo");
                        System.IO.File.Delete(strPathFile);
                        UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois apagar arquivo");
                    }

                    // A flag of "S" with a note number of 0 skips this block and still returns
                    // true.
                    if (FrmFechamentoCupom.NumeroNotaGerada > 0)
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa : antes log venda");
                        gerarArquivoLogVenda();
                        UteisForms.ArquivoLog(ArquivoMensagem1, "FrmCaixa : depois log venda");
                        forceCtl = ctl_pre_venda_id.Text;
                        ctl_pre_venda_id.Clear();
                        ctl_pre_venda_id.Text = forceCtl;
                        try
                        {
                            conexaoSQL = new ConexaoSql();

                            using (conn = conexaoSQL.Open())
                            {

                                UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes estoque");


                                rmUteisEstoque = new UTEIS.UteisEstoque(conn);

                                rmPreVendaDAO = new PreVendaDAO(conn);
                                rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn);
                                rmPessoaDAO = new PessoaDAO(conn);
                                rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn);

                                // The issued note number is written into the form before
                                // AtualizaPreVenda runs, inside a second transaction.
                                tran = conn.BeginTransaction();


                                ctl_nf_saida_id.Text = FrmFechamentoCupom.NumeroNotaGerada.ToString();


                                AtualizaPreVenda();
                                tran.Commit();

                                UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois estoque");

                                // The static results are reset so the next sale does not see this
                                // note.
                                FrmFechamentoCupom.NumeroNotaGerada = 0;
                                ConfigFrenteCaixa.GerouNota = "N";

                                // When the stock reservation is reversed, the record is marked "F"
                                // again and the item and sale fields are cleared.
                                if (bll.EstornarReserva(gridPreVendaItem))
                                {
                                    IdPre = Convert.ToInt32(ctl_pre_venda_id.Text);
                                    AtualizaRegistro("F", null, null, Convert.ToInt32(ctl_pre_venda_id.Text));
                                    ctl_pre_venda_id.Clear();
                                    ctl_pre_venda_id.Text = IdPre.ToString();
                                    limpaDadosItens(); //Limpa os itens e totais
                                    LimpaDadosVenda();
                                }
                                     // The form is reset whether or not the reservation was
                                     // reversed.
                                     btnNovo_Click(null, null); //Limpa Tudo Novamente
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    // With no note generated, the pre-sale is set back to "A", its id is
                    // refreshed, and false is returned.
                    AtualizaRegistro("A", null, null, Convert.ToInt32(ctl_pre_venda_id.Text));
                    ctl_pre_venda_id.Clear();
                    ctl_pre_venda_id.Text = forceCtl;
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rewrites each payment grid row through gravaPreVendaPagamentos, inside the caller's
        /// transaction. Cells are read by position: 1 is the method id, 3 the amount, 7 the change
        /// and 8 the discount.
        /// </summary>
        private void AtualizaPreVendaPagamento()
        {
            if (gridPreVendaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridPreVendaPagamento.Rows.Count - 1; i++)
                {
                    decimal Troco = 0;
                    int IdFormaPagamento = 0;
                    // This local shadows the Cartao field, so every row is saved with an empty
                    // card flag.
                    string Cartao = "";

                    decimal Valor = 0;
                    decimal ValorDesconto = 0;

                    // A null cell throws on ToString. FechaVenda catches it, and the transaction
                    // stays uncommitted.
                    IdFormaPagamento = Convert.ToInt32(gridPreVendaPagamento.Rows[i].Cells[1].Value.ToString());
                    Valor = Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[3].Value.ToString());
                    Troco = Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[7].Value.ToString());
                    ValorDesconto = Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[8].Value.ToString());

                    gravaPreVendaPagamentos(IdFormaPagamento, Valor, Cartao, Troco, ValorDesconto);

                }
            }

        }

        /// <summary>
        /// Builds a payment record for the note in IdNota and the current till shift. The caller
        /// must already have set `rmNfSaidaPagamentoDAO` and `tran`.
        /// </summary>
        private void gravaNfSaidaPagamentos(int IdFormaPagamento, decimal Valor, string cartao, decimal Troco)
        {
            rmNfSaidaPagamento = new NfSaidaPagamento();

            rmNfSaidaPagamento.nf_saida_id = IdNota;
            rmNfSaidaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmNfSaidaPagamento.valor = Valor;
            rmNfSaidaPagamento.Troco = Troco;
            rmNfSaidaPagamento.Cartao = cartao;
            rmNfSaidaPagamento.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;

            rmNfSaidaPagamentoDAO.InserirRegistro(rmNfSaidaPagamento, tran);
        }

    }
}
