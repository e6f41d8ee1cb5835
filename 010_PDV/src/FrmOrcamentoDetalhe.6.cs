/*
 * Handles the detail screen of a quote ("orçamento") and is one part of a partial form class. It
 * resolves a typed or scanned code to a product id, saves items and checks stock, and prints or
 * searches quotes. It also spreads a header discount or surcharge over every item of the quote.
 * For the spread, RatearDesconto or RatearAcrescimo opens a connection and transaction and stores
 * them in the shared fields conn_TRAN, tran, rmOrcamentoItemDAO and rmOrcamentoDAO. The per-item
 * helpers then write through those fields, so the fields must be set first. Several handlers clear
 * an id field and write its text back so that its TextChanged handling runs again.
 */
using BLL;
using DAO;
using DB;
using ESTOQUE;
using FORMS;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    public partial class FrmOrcamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Pesquisar por EAN
        /// </summary>
        private void PesquisaEan()
        {
            // An empty field only clears the product id, because the substring checks below need
            // at least one character.
            if (ctl_ean.Text != "")
            {
                try
                {
                    // Ends as "-1" when no product matches the code, and as the product id
                    // otherwise.
                    String strValor = "";
                    //Verificar se foi digitado o ID do produto
                    if (ctl_ean.Text.Substring(0, 1) == "#")
                    {
                        //Referencia cadastrada no ERP
                        strValor = UteisForms.RetornaProdutoId_porReferencia_porEan(ctl_ean.Text.Replace("#", ""), "CODINTERNO").ToString();
                    }
                    else if (ctl_ean.Text.Substring(0, 1) == "@")
                    {
                        // Codes starting with "@" end the search at once and leave every field
                        // unchanged.
                        return;
                    }
                    else
                    {
                        // A plain code is padded to 14 digits, so "7891234567" becomes
                        // "00007891234567". The padded form also stays visible in the field.
                        ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                        strValor = UteisForms.RetornaProdutoId(ctl_ean.Text.PadLeft(14, '0')).ToString();
                    }

                    // Clearing the id first means that assigning the same id as before still
                    // changes Text and raises TextChanged.
                    ctl_produto_id.Text = "";
                    if (strValor != "-1")
                    {
                        ctl_ean.Text = "";
                        ctl_produto_id.Text = strValor;

                        // txtProduto is read right after the id is set. If it is still empty, the
                        // product counts as not registered and the fields are reset.
                        if (txtProduto.Text == "")
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                        }
                    }
                    else
                    {
                        if (txtProduto.Text == "")
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any lookup error is only shown. The fields keep whatever values they had
                    // reached when it was thrown.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                ctl_produto_id.Text = "";
            }
        }

        private void txtObservacao_Leave(object sender, EventArgs e)
        {
            // Sends focus back to the barcode field so the next item can be scanned after the note
            // is typed.
            ctl_ean.Focus();
        }

        private void gridOrcamentoItem_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key runs the same removal as the remove-item button.
            if (e.KeyCode == Keys.Delete)
                ExcluirItem();
        }

        private void FrmOrcamentoDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when a quote id is loaded and the grid has no rows left. Id
            // "0" closes without asking.
            if (ctl_orcamento_id.Text != "" && gridOrcamentoItem.RowCount == 0)
            {
                if (ctl_orcamento_id.Text != "0")
                {
                    if (MessageBox.Show("Foram excluídos todos os ítens , Confirma a Exclusão do cabeçalho da nota? "
                        , "Lorbemex Retaguarda",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        //Monta o Registro
                        Orcamento objOrcamentoprev = new Orcamento();
                        // Only the id is filled in, since the header is deleted by key.
                        objOrcamentoprev.orcamento_id = Convert.ToInt32(ctl_orcamento_id.Text);

                        //Chama a função para excluir o cabeçalho sem itens
                        if (this.bll.ExcluirRegistroCabecalhoSemItens(objOrcamentoprev, this.Name))
                        {
                            // If the deletion returns false, e.Cancel is left as it was.
                            e.Cancel = false;

                        }
                    }
                    else
                    {
                        // Answering No keeps the form open, so the quote still shows its empty
                        // header.
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        private void ctl_descontos_TextChanged(object sender, EventArgs e)
        {
            // The percentage is recalculated only when both subtotal and discount are positive.
            // Otherwise the percentage field keeps its value.
            if (ctl_subtotal.Value > 0 && ctl_descontos.Value > 0)
                this.ctl_pecentual_desconto.Text = UteisForms.calculaPercentual(this.ctl_subtotal.Value, this.ctl_descontos.Value).ToString();
        }

        private void lbl_descontos_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Alimenta detalhe do item com total de registros
        /// </summary>
        private void totalRegistros()
        {
            // RowCount is the number AtualizaDesconto compares against to find the last item, so
            // this label has to be current before a discount is spread.
            this.lblTotalRegistro.Text = gridOrcamentoItem.RowCount.ToString();
        }

        private void btnImprimir_Click_1(object sender, EventArgs e)
        {
            if (ctl_orcamento_id.Text != "")
            {
                // Printing needs a loaded quote id. The second argument is passed on to the print
                // form as given.
                FrmImpressaoOrcamentoPreVenda impress = new FrmImpressaoOrcamentoPreVenda(Convert.ToInt32(ctl_orcamento_id.Text), "O");
                impress.ShowDialog();
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // The id field is enabled only here, which lets the user type a quote number directly.
            ctl_orcamento_id.Enabled = true;
            ctl_orcamento_id.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // The current note is saved before the search form replaces what is on screen.
            AtualizarObservacao();
            FrmOrcamentoPesquisa frm = new FrmOrcamentoPesquisa();
            frm.ShowDialog();

            // The search form reports its choice through the static OrcamentoDAO.orcamento_id.
            // Only values above zero are taken as a selection.
            if (OrcamentoDAO.orcamento_id > 0)
            {
                ctl_orcamento_id.Text = OrcamentoDAO.orcamento_id.ToString();
            }
        }

        private void editarOrcçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without the "Orçamento - Editar" permission nothing changes. With it, only the
            // status label is set to "Aberto" here.
            if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Orçamento - Editar", "PDV"))
                return;

            MessageBox.Show("Orçamento foi reaberto ! ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            lblSituacaoOrcamento.Text = "Aberto";
        }

        private void ctl_descontos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter spreads the discount only for a loaded quote and a non-negative value.
                // Zero is allowed and clears the item discounts.
                if (ctl_orcamento_id.Text != "" && this.ctl_descontos.Value >= 0)
                {
                    // The configured limit may hold a "%" sign, so "10%" becomes 10. The text is
                    // parsed with the current culture.
                    decimal dcMaxDesconto = Convert.ToDecimal(ConfiguracaoSistema.desconto_maximo_pre_venda_orcamento.Replace("%", ""));
                    // For example, with a limit of 10, a percentage of 12 asks for permission,
                    // while 8 spreads the discount directly.
                    if (this.ctl_pecentual_desconto.Value > dcMaxDesconto)
                    {
                        VerificaPermissaoDesconto();
                    }
                    else
                        RatearDesconto();
                }
            }
        }

        private void VerificaPermissaoDesconto()
        {
            // The logged-in user is checked first. Only without the "Desconto Excedido" permission
            // is another user asked to log in.
            if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", "PDV"))
            {
                FORMSPADRAO.FrmLogin frm = new FORMSPADRAO.FrmLogin();
                frm.ShowDialog();
                // An empty login id means the dialog was left without logging in. A user without
                // the permission also ends here, and no message is shown.
                if (frm.txtIdLogin.Text == "")
                    return;
                else if (UteisForms.VerificarPermissao(Convert.ToInt32(frm.txtIdLogin.Text), "Desconto Excedido", "PDV"))
                {
                    RatearDesconto();
                }
            }
            else
                RatearDesconto();
        }

        private void RatearDesconto()
        {
            decimal decDesconto = 0;
            try
            {
                // The connection, both DAOs and the transaction are stored in form fields, because
                // atualizaDesconto and AtualizaRegistro write through them.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    this.rmOrcamentoItemDAO = new OrcamentoItemDAO(this.conn_TRAN);
                    this.rmOrcamentoDAO = new OrcamentoDAO(conn_TRAN);
                    this.tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    //Caso nao tenha desconto zera os valores
                    if (this.ctl_descontos.Value == 0)
                    {
                        decDesconto = 0;
                        if (!AtualizaDesconto(decDesconto))
                        {
                            this.tran.Rollback();
                            return;
                        }
                    }

                    if (this.ctl_descontos.Value > 0)
                    {
                        //Calcula o percentual de desconto do cabeçalho
                        decDesconto = UteisForms.calculaRateio(this.ctl_descontos.Value, this.ctl_subtotal.Value);

                        if (!AtualizaDesconto(decDesconto))
                        {
                            this.tran.Rollback();
                            return;
                        }
                    }

                    // The items are reloaded before the header is updated in the same transaction,
                    // so the header update follows the new item values.
                    this.carregaOrcamentoItens(Convert.ToInt32(this.ctl_orcamento_id.Text));
                    //Atualiza o cabeçalho
                    AtualizaRegistro("A", rmOrcamentoDAO, this.tran);

                    // If anything throws before this commit, the transaction is not committed.
                    // Disposing the connection at the end of the using block rolls back a pending
                    // transaction.
                    tran.Commit();

                    // Runs after the commit, outside the transaction.
                    AtualizaCabecalho(Convert.ToInt32(this.ctl_orcamento_id.Text));

                    MessageBox.Show("Desconto rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    string strOrcamentoId = ctl_orcamento_id.Text;
                    // Emptying and restoring the id changes Text twice, so the quote's TextChanged
                    // handling runs again even though the final id is the same.
                    ctl_orcamento_id.Text = "";
                    ctl_orcamento_id.Text = strOrcamentoId;
                    strOrcamentoId = "";
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the spread ends here as a message, including exceptions
                // rethrown by AtualizaDesconto.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);


            }

        }

        private bool AtualizaDesconto(decimal Percentual)
        {

            // Never set to false, so the method returns true whenever it returns. Failures reach
            // the caller as exceptions.
            bool Result = true;
            try
            {

                decimal decItemDesconto = 0;
                decimal decVlTotal = 0;
                decimal decVlDescontoDivisaoItem = 0;
                decimal decVlDescontoUltimoItem = 0;

                // Items are read on a separate connection outside the transaction, while the
                // updates go through the shared tran.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    OrcamentoItemDAO OrcamentoItemDAO = new OrcamentoItemDAO(conn);
                    int Count = 0;
                    IEnumerable<OrcamentoItem> lst = OrcamentoItemDAO.TodosRegistros(Convert.ToInt32(ctl_orcamento_id.Text), null);
                    foreach (OrcamentoItem orcamentoInfo in lst)
                    {
                        Count++;

                        // The discount base for each item is quantity times the price sold.
                        decVlTotal = orcamentoInfo.quantidade * orcamentoInfo.preco_vendido;
                        decItemDesconto = UteisForms.calculaValor(Percentual, decVlTotal);
                        decVlDescontoDivisaoItem = decVlDescontoDivisaoItem + decItemDesconto;
                        // Holds the header discount minus everything handed out so far, including
                        // this item's share.
                        decVlDescontoUltimoItem = this.ctl_descontos.Value - decVlDescontoDivisaoItem;

                        // The last item is found by comparing the loop count with the grid row
                        // count in lblTotalRegistro. If the two counts differ, no item receives
                        // the remainder.
                        if (Convert.ToInt32(this.lblTotalRegistro.Text) == Count)
                        {
                            // The rounding remainder goes onto the last item, so the item
                            // discounts add up to the header value. For example, a header of 10.00
                            // split as 3.33, 3.33, 3.33 leaves 0.01, and the third item gets 3.34.
                            decItemDesconto = decItemDesconto + decVlDescontoUltimoItem;
                        }

                        // Only the id, discount and percentage are filled in the object passed to
                        // the update.
                        OrcamentoItem objNotaItem = new OrcamentoItem();
                        objNotaItem.descontos = decItemDesconto;
                        objNotaItem.percentual_desconto = Percentual;
                        objNotaItem.orcamento_item_id = orcamentoInfo.orcamento_item_id;

                        atualizaDesconto(objNotaItem);
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Result;
        }

        private void atualizaDesconto(OrcamentoItem model)
        {
            try
            {
                // Depends on RatearDesconto or RatearAcrescimo having set rmOrcamentoItemDAO and
                // tran beforehand.
                rmOrcamentoItemDAO.AtualizarDesconto(model, this.tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnNovoItem_Click(object sender, EventArgs e)
        {
            // Clears the item entry fields and puts the cursor back on the barcode field for the
            // next item.
            limpaDadosItens();
            ctl_ean.Focus();
        }

        private void btnExcluirItem_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }

        private void ctl_pecentual_desconto_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pecentual_desconto.Value > 0 && ctl_total_orcamento.Value > 0)
            {
            }
        }

        private void ctl_descontos_Leave(object sender, EventArgs e)
        {
            // Leaving the value field recomputes the percentage from the subtotal.
            this.ctl_pecentual_desconto.Text = UteisForms.calculaPercentual(this.ctl_subtotal.Value, this.ctl_descontos.Value).ToString();
        }

        private void ctl_pecentual_desconto_Leave(object sender, EventArgs e)
        {
            // Leaving the percentage field recomputes the value from the subtotal. Together with
            // the handler above, this keeps the two fields matching.
            this.ctl_descontos.Text = UteisForms.calculaValor(this.ctl_subtotal.Value, this.ctl_pecentual_desconto.Value).ToString();
        }


        private void ctl_acrescimos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Unlike discounts, a surcharge has no configured limit or permission check, only
                // a confirmation.
                if (ctl_orcamento_id.Text != "" && this.ctl_acrescimos.Value >= 0)
                {
                    if (MessageBox.Show("Deseja ratear o acréscimo? "
                        , "Lorbemex Retaguarda",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        RatearAcrescimo();
                    }
                }
            }
        }

        /// Função cria conexcao inicia e finaliza a transaçao rateia o aacréscimo
        private void RatearAcrescimo()
        {
            decimal decAcrescimo = 0;
            try
            {
                // Follows the same pattern as RatearDesconto: the shared fields are set before
                // AtualizaAcrescimo writes through tran.
                conexaoSQL_TRAN = new ConexaoSql();

                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    this.rmOrcamentoItemDAO = new OrcamentoItemDAO(this.conn_TRAN);
                    this.rmOrcamentoDAO = new OrcamentoDAO(conn_TRAN);
                    this.tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    //Caso nao tenha acréscimo zera os valores
                    if (this.ctl_acrescimos.Value == 0)
                    {
                        decAcrescimo = 0;
                        if (!AtualizaAcrescimo(decAcrescimo))
                        {
                            this.tran.Rollback();
                            return;
                        }
                    }

                    if (this.ctl_acrescimos.Value > 0)
                    {
                        //Calcula o percentual de acréscimo do cabeçalho
                        decAcrescimo = UteisForms.calculaRateio(this.ctl_acrescimos.Value, this.ctl_subtotal.Value);

                        if (!AtualizaAcrescimo(decAcrescimo))
                        {
                            this.tran.Rollback();
                            return;
                        }
                    }
                    // Reloads the items and updates the header inside the transaction, and only
                    // then commits.
                    this.carregaOrcamentoItens(Convert.ToInt32(this.ctl_orcamento_id.Text));
                    //Atualiza o cabeçalho
                    AtualizaRegistro("A", rmOrcamentoDAO, this.tran);

                    tran.Commit();

                    // Reloads the header after the commit.
                    AtualizaCabecalho(Convert.ToInt32(this.ctl_orcamento_id.Text));
                    MessageBox.Show("Acréscimo rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    string strOrcamentoId = ctl_orcamento_id.Text;
                    // Emptying and restoring the id makes its TextChanged handling run again to
                    // show the new totals.
                    ctl_orcamento_id.Text = "";
                    ctl_orcamento_id.Text = strOrcamentoId;
                    strOrcamentoId = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);


            }
        }

        /// <summary>
        /// Função rateia o acréscimo por item
        /// </summary>
        /// <param name="Percentual"></param>
        /// <returns></returns>
        private bool AtualizaAcrescimo(decimal Percentual)
        {

            // Stays true; errors reach RatearAcrescimo as exceptions.
            bool Result = true;
            try
            {

                decimal decItemAcrescimo = 0;
                decimal decVlTotal = 0;

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    OrcamentoItemDAO OrcamentoItemDAO = new OrcamentoItemDAO(conn);

                    IEnumerable<OrcamentoItem> lst = OrcamentoItemDAO.TodosRegistros(Convert.ToInt32(ctl_orcamento_id.Text), null);
                    foreach (OrcamentoItem orcamentoInfo in lst)
                    {

                        // The surcharge base for each item is quantity times the price sold.
                        decVlTotal = orcamentoInfo.quantidade * orcamentoInfo.preco_vendido;

                        // No remainder is pushed onto the last item. Each item gets only its own
                        // computed share of the percentage.
                        decItemAcrescimo = UteisForms.calculaValor(Percentual, decVlTotal);

                        OrcamentoItem objNotaItem = new OrcamentoItem();
                        objNotaItem.acrescimos = decItemAcrescimo;
                        objNotaItem.percentual_acrescimo = Percentual;
                        objNotaItem.orcamento_item_id = orcamentoInfo.orcamento_item_id;

                        atualizaAcrescimo(objNotaItem);
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Result;
        }

        private void atualizaAcrescimo(OrcamentoItem model)
        {
            try
            {
                // Uses the shared rmOrcamentoItemDAO and tran set by RatearAcrescimo.
                rmOrcamentoItemDAO.AtualizarAcrescimo(model, this.tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ctl_quantidade_TextChanged(object sender, EventArgs e)
        {
            // Any change to quantity recalculates the item total.
            calculaTotal();
        }

        private void ctl_preco_vendido_TextChanged(object sender, EventArgs e)
        {
            // Any change to the price recalculates the item total.
            calculaTotal();
        }

        private void ctl_total_item_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The item is saved only when validaEstoque accepts the quantity. Otherwise the
                // quantity resets to 1 and takes the focus.
                if (validaEstoque(ctl_quantidade.Value))
                {
                    SalvarItem();
                }
                else
                {
                    ctl_quantidade.Text = "1";
                    ctl_quantidade.Focus();
                }
            }
        }

        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            // A typed id whose name lookup left the name empty is treated as not found and
            // cleared.
            if (this.ctl_vendedor_id.Text != "" && txtVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK,
                   MessageBoxIcon.Hand);

                this.ctl_vendedor_id.Clear();
                this.ctl_vendedor_id.Focus();
            }
        }

        //Events Handles
        private void ctl_pessoa_id_Leave(object sender, EventArgs e)
        {
            // Id "0" is accepted even with no name. Any other id without a name is rejected and
            // cleared.
            if (ctl_pessoa_id.Text != "" && this.txtPessoa.Text == "" && ctl_pessoa_id.Text != "0")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK,
                   MessageBoxIcon.Hand);

                this.ctl_pessoa_id.Clear();
                this.ctl_pessoa_id.Focus();
            }
        }

        private void txtLocalEstoque_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restoring the same product id makes TextChanged run again for the newly chosen stock
            // location.
            if (ctl_produto_id.Text != "")
            {
                String strProdutoId = ctl_produto_id.Text;
                this.ctl_produto_id.Text = "";
                this.ctl_produto_id.Text = strProdutoId;
            }
        }

        private void btnSair_Click_1(object sender, EventArgs e)
        {
        }

        private void txtPessoa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing into the name is blocked when a real customer id is set. A free name is
            // possible only when the id is empty or "0".
            if (this.ctl_pessoa_id.Text != "0" && this.ctl_pessoa_id.Text != "")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Importar dados do coletor pedido de compra
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportarColetor_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Desja importar dados do COLETOR  ? "
                        , "Lorbemex Retaguarda",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The collector form fills listaRetorno, which stays null when there is nothing to
                // import.
                FrmBaixarDadosColetor frmBaixarDadosColetor = new FrmBaixarDadosColetor(0, "COTACAO");
                frmBaixarDadosColetor.ShowDialog();

                ArrayList PedidoCompra = frmBaixarDadosColetor.listaRetorno;
                //Verifica se a lista de retorno é nula
                if (PedidoCompra != null)
                {
                    //---------------For do Balanço--------------------
                    foreach (BalancoProduto balancoProdutoInfo in PedidoCompra)
                    {
                        CotacaoProduto itemPedidoCompra = new CotacaoProduto
                        {
                            quantidade = balancoProdutoInfo.quantidade,
                            produto_id = balancoProdutoInfo.produto_id
                        };
                        // Each collected product goes into the entry fields and through
                        // SalvarItem, the same save path as manual entry.
                        ctl_produto_id.Text = balancoProdutoInfo.produto_id.ToString();
                        ctl_quantidade.Text = balancoProdutoInfo.quantidade.ToString();
                        SalvarItem();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
