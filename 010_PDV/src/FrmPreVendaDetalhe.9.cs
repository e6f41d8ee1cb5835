/*
 * Handles the item, discount, surcharge and payment actions of the pre-sale detail form. It reads
 * the form's grids and controls and writes changes through the BLL and DAO objects. Item removal
 * and discount overrides check a named permission for the current login, and if that fails they
 * let another user authorize through a FrmLogin dialog. Discount and surcharge spreading open a
 * transactional connection and keep it, with the transaction and the item DAO, in shared form
 * fields that the per-item update helpers then use. After a database change the form reloads the
 * items, recalculates the model and header, and re-enters the same id into ctl_pre_venda_id. Once
 * payments cover the amount due, the discount is spread silently and the stored payment rows are
 * replaced in one transaction.
 */
using DB;
using DAO;
using FORMSNFCE;
using FORMSPADRAO;
using POJOS;
using POJOS.Utils;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {

        #region METODOS

        /// <summary>
        /// Removes the selected item unless a fiscal note is already linked, asking for
        /// confirmation and, when needed, another user's credentials; on success it reloads the
        /// items and recalculates the pre-sale.
        /// </summary>
        void ExcluirItem()
        {
            int tipo_documento_fiscal_id = 0;

            // A positive ctl_nf_saida_id means a note was issued for this pre-sale, so its items
            // are locked; the text is parsed without an empty check, so it must hold a number
            // here.
            if (Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {
                MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // An empty grid has no current row to read, so the method stops before the cell reads
            // below.
            if (gridPreVendaItem.RowCount == 0)
            {
                return;
            }

            // Column positions are fixed: 0 is the item id, 2 the product id, 3 the description
            // shown in the prompt and 4 the product name sent in the model; reordering the grid
            // columns changes what gets deleted.
            int PreVendaItemId = Convert.ToInt32(gridPreVendaItem.CurrentRow.Cells[0].Value.ToString());
            string Descricao = gridPreVendaItem.CurrentRow.Cells[3].Value.ToString();
            string ProdutoId = gridPreVendaItem.CurrentRow.Cells[2].Value.ToString();
            string NomeProduto = gridPreVendaItem.CurrentRow.Cells[4].Value.ToString();
            if (MessageBox.Show("Deseja realmente excluir o produto : " + Descricao + " ? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // The user recorded for the deletion defaults to the back-office ids, while
                    // the permission check below uses the front-desk login; both ids are replaced
                    // when another user authorizes.
                    int IdLogin = ConfigRetaguarda.IdLogin;
                    int IdPessoa = ConfigRetaguarda.IdUsuario;
                    if (!UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Pré-Venda - Excluir Item", "PDV"))
                    {
                        // When the current login lacks the right, a login dialog lets another user
                        // authorize; an empty txtIdLogin means the dialog was cancelled and
                        // nothing is deleted.
                        FrmLogin frmPermissao = new FrmLogin();
                        frmPermissao.ShowDialog();
                        if (frmPermissao.txtIdLogin.Text == "")
                        {
                            return;
                        }
                        IdLogin = Convert.ToInt32(frmPermissao.txtIdLogin.Text);
                        IdPessoa = Convert.ToInt32(frmPermissao.txtIdPessoa.Text);


                        // The authorizing user's own login must also hold the right, otherwise the
                        // method stops without a message.
                        if (!UTEIS.UteisForms.VerificarPermissao(IdLogin, "Pré-Venda - Excluir Item", "PDV"))
                        {
                            return;
                        }
                    }

                    PreVendaItem model = new PreVendaItem();
                    model.pre_venda_item_id = PreVendaItemId;
                    model.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
                    // The SNGPC movement id is looked up by item id and carried in the model
                    // passed to bll.ExcluirItem.
                    model.sngpc_movimento_id = retornaIdMovimentoSNGPC(PreVendaItemId);
                    model.produto_id = Convert.ToInt32(ProdutoId);
                    model.NomeProduto = NomeProduto;

                    // Name is the form's own name and IdPessoa the authorizing user; nothing is
                    // refreshed when the BLL reports failure.
                    if (bll.ExcluirItem(model, Name, IdPessoa))
                    {
                        int id = Convert.ToInt32(ctl_pre_venda_id.Text);
                        carregaPreVendaItens(id);

                        // An empty document-type combo is treated as type 0 for the recalculation.
                        if (ctl_tipo_documento_fiscal_id.Text != "")
                        {
                            tipo_documento_fiscal_id = (int)ctl_tipo_documento_fiscal_id.SelectedValue;
                        }
                        else
                        {
                            tipo_documento_fiscal_id = 0;
                        }

                        AtualizaModelo(id, tipo_documento_fiscal_id, null);

                        AtualizaCabecalho(id);
                        
                        // Clearing and re-entering the same id changes the Text twice, so any
                        // change handling on that box runs again for this id.
                        ctl_pre_venda_id.Clear();
                        ctl_pre_venda_id.Text = id.ToString();
                        
                        

                        // The current document type and delivery selections are read into locals
                        // and assigned back, with -1 standing for an empty combo.
                        int iTipoDoc = -1;
                        int iEntrega = -1;
                        if (ctl_tipo_documento_fiscal_id.Text != "")
                        {
                            iTipoDoc = (int)ctl_tipo_documento_fiscal_id.SelectedValue;
                        }
                        if (ctl_entrega.Text != "")
                        {
                            iEntrega = ctl_entrega.SelectedIndex;
                        }

                        ctl_tipo_documento_fiscal_id.SelectedValue = iTipoDoc;
                        ctl_entrega.SelectedIndex = iEntrega;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the permission checks, the BLL or the refresh is shown to
                    // the user instead of propagating.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// This label holds the item count that AtualizaDesconto compares against to find the last
        /// item, so it must be current before a discount is spread.
        /// </summary>
        void totalRegistros()
        {
            lblTotalRegistro.Text = gridPreVendaItem.RowCount.ToString();
        }

        /// <summary>
        /// Opens the pre-sale print preview; if payments were already entered and their total
        /// differs from the amount due, they must be redone first.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // With no payment rows the amount check is skipped. Example: due 100.00, payments
            // 90.00, difference 10.00, so printing is blocked.
            if (gridPreVendaPagamento.RowCount > 0 && txtTotalPagar.Value - txtTotal.Value != 0)
            {
                MessageBox.Show("Necessário refazer o pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ctl_pre_venda_id.Text != "")
            {
                int IdPreVenda = Convert.ToInt32(ctl_pre_venda_id.Text);
                string tipoImpressao = "";
                
                tipoImpressao = "P"; //formato de pré-venda

                FrmImpressaoOrcamentoPreVenda frmImpressao = new FrmImpressaoOrcamentoPreVenda(IdPreVenda, tipoImpressao);
                frmImpressao.ShowDialog();
            }
        }

        /// <summary>
        /// Reveals the secondary id box and puts the cursor in it.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ctl_pre_venda_id2.Visible = true;
            ctl_pre_venda_id2.Focus();
        }

        /// <summary>
        /// Clears the form, then opens the search dialog, which reports the chosen pre-sale through
        /// the static PreVendaDAO.IdPreVenda.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            limpaDadosItens();
            LimpaDadosVenda();
            btnNovo_Click(null, null);
            // Resetting the static to 0 before the dialog is what lets a value above 0 afterward
            // mean a pre-sale was picked; without it an id from an earlier search would be reused.
            PreVendaDAO.IdPreVenda = 0;
            FrmPreVendaPesquisa frm = new FrmPreVendaPesquisa();
            frm.ShowDialog();
            if (PreVendaDAO.IdPreVenda > 0)
            {
                // Only the id is written here; this method makes no other load call.
                ctl_pre_venda_id.Text = PreVendaDAO.IdPreVenda.ToString();

            }


        }

  
        /// <summary>
        /// Marks the pre-sale as open for editing only when the current login has the edit right;
        /// unlike item removal, no other user can authorize here.
        /// </summary>
        private void editarPréVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Pré-Venda - Editar", "PDV"))
            {
                return;

            }
            lblSituacaoPreVenda.Text = "Aberto";

        }

        /// <summary>
        /// Before deleting, LocalizarPreVenda must confirm the pre-sale is still available;
        /// otherwise the user is warned it was finished on another terminal and the same id is
        /// re-entered in the box.
        /// </summary>
        private void btnExcluirItem_Click(object sender, EventArgs e)
        {

            if (!LocalizarPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text)))
            {
                MessageBox.Show("Esta Pré-Venda já foi finalizada em outro terminal !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                string pre_venda_id1;
                pre_venda_id1 = "";
                pre_venda_id1 = ctl_pre_venda_id.Text;
                ctl_pre_venda_id.Text = "";
                ctl_pre_venda_id.Text = pre_venda_id1;
                return;
            }
            ExcluirItem();
        }

        /// <summary>
        /// Clears the item fields and moves the cursor to the EAN box for the next product.
        /// </summary>
        private void btnNovoItem_Click(object sender, EventArgs e)
        {
            limpaDadosItens();

            ctl_ean.Focus();
        }


        /// <summary>
        /// Asks for a delivery date and counts the items whose delivery column names one of the
        /// three delivery modes, then reports the count; nothing happens when the date is invalid
        /// or the grid is empty.
        /// </summary>
        void GerarEntrega()
        {

            FrmDataEntrega frm = new FrmDataEntrega();
            frm.ShowDialog();
            string DataEntrega = frm.ctl_data_entrega.Text;
            int qtdItens = 0;
            if (UTEIS.UteisForms.IsDate(DataEntrega) && gridPreVendaItem.RowCount > 0)
            {

                // Each row's entrega text is compared in upper case against the three labels; any
                // other text leaves entrega at 0 and the row is not counted.
                foreach (DataGridViewRow linha in gridPreVendaItem.Rows)
                {
                    var quantidade = linha.Cells["quantidade"].Value;
                    var produto = linha.Cells["produto_id"].Value;
                    var value = linha.Cells["entrega"].Value;

                     

                    int entrega = 0;

                    if (value.ToString().ToUpper() == "ENTREGA IMEDIATA")
                    {
                        entrega = (int)EnumEntrega.Imediato;
                    }
                    if (value.ToString().ToUpper() == "RETIRAR NO LOCAL")
                    {
                        entrega = (int)EnumEntrega.Retirar_no_Local;
                    }
                    if (value.ToString().ToUpper() == "ENTREGA A DOMICÍLIO")
                    {
                        entrega = (int)EnumEntrega.Domicilio;
                    }

                    // Quantity, product and customer are parsed for each counted row, so a
                    // non-numeric cell or an empty ctl_pessoa_id throws here.
                    if (entrega != 0)
                    {
                        decimal Qtd = Convert.ToDecimal(quantidade.ToString());
                        int produto_id = Convert.ToInt32(produto.ToString());
                        int pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                        qtdItens++;
                    }

                }

                // Example: five rows, two of them marked "Retirar no local", gives the message
                // "Foram gerados 2 produtos p/ entrega !".
                if (qtdItens > 0)
                {
                    MessageBox.Show("Foram gerados " + qtdItens.ToString() + " produtos p/ entrega !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else
                {
                    MessageBox.Show("Não existe existe produtos marcados p/ entrega !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// Returns true as soon as one item row has a recognized delivery mode, and false for an
        /// empty grid or when no row matches.
        /// </summary>
        bool verificaEntrega()
        {
            bool finalizar = false;

            foreach (DataGridViewRow linha in gridPreVendaItem.Rows)
            {
                //testando se tem algum item marcado p/ entrega
                var value2 = linha.Cells["entrega"].Value;


                // Each row's entrega cell is converted with ToString below, so every row must have
                // a non-null value there.
                int entrega2 = 0;

                if (value2.ToString().ToUpper() == "ENTREGA IMEDIATA")
                {
                    entrega2 = (int)EnumEntrega.Imediato;
                }
                if (value2.ToString().ToUpper() == "RETIRAR NO LOCAL")
                {
                    entrega2 = (int)EnumEntrega.Retirar_no_Local;
                }
                if (value2.ToString().ToUpper() == "ENTREGA A DOMICÍLIO")
                {
                    entrega2 = (int)EnumEntrega.Domicilio;
                }
                if (entrega2 != 0)
                {
                    finalizar = true;
                    break;
                }
            }


            return finalizar;

        }


        #endregion

        /// <summary>
        /// On leaving the percent box, derives the discount amount from the subtotal and the
        /// percent with calculaValor.
        /// </summary>
        private void ctl_pecentual_desconto_Leave(object sender, EventArgs e)
        {
            ctl_descontos.Text = UTEIS.UteisForms.calculaValor(ctl_subtotal.Value, ctl_pecentual_desconto.Value).ToString();

        }

        /// <summary>
        /// The inverse of the percent handler: recomputes the percent from the subtotal and the
        /// typed amount.
        /// </summary>
        private void ctl_descontos_Leave(object sender, EventArgs e)
        {
            ctl_pecentual_desconto.Text = UTEIS.UteisForms.calculaPercentual(ctl_subtotal.Value, ctl_descontos.Value).ToString();
        }

        /// <summary>
        /// While typing, the percent follows the amount only when both the subtotal and the amount
        /// are positive, so a zero amount leaves the percent as it was.
        /// </summary>
        private void ctl_descontos_TextChanged(object sender, EventArgs e)
        {
            if (ctl_subtotal.Value > 0 && ctl_descontos.Value > 0)
            {

                ctl_pecentual_desconto.Text = UTEIS.UteisForms.calculaPercentual(ctl_subtotal.Value, ctl_descontos.Value).ToString();
            }
        }

        /// <summary>
        /// Enter applies the typed discount; the issued-note and over-subtotal checks run only when
        /// ctl_nf_saida_id has text.
        /// </summary>
        private void ctl_descontos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {


                if (ctl_nf_saida_id.Text != "")
                {
                    if (Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
                    {
                        MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Example: a subtotal of 50.00 and a discount of 60.00 are rejected before any
                    // database work.
                    if (ctl_descontos.Value > ctl_subtotal.Value)
                    {
                        MessageBox.Show("O valor do desconto não pode ser superior ao SubTotal da Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Tipo 0 makes RatearDesconto show a success message and re-enter the id; the
                // payment flow passes 1 to stay silent.
                GerarDesconto(0);
            }
        }

        /// <summary>
        /// Checks the discount percent against the allowed maximum and then either spreads the
        /// discount, asks for an override or resets both fields to zero.
        /// </summary>
        void GerarDesconto(int Tipo)
        {
            if (ctl_pre_venda_id.Text != "" && ctl_descontos.Value >= 0)
            {

                decimal DescontoMaximo = 0;
                decimal DescontoMaximopre_venda_orcamento = 0;

                // The configured limit is stored with a percent sign, which is stripped before
                // Convert.ToDecimal parses it with the current culture.
                DescontoMaximopre_venda_orcamento = Convert.ToDecimal(ConfiguracaoSistema.desconto_maximo_pre_venda_orcamento.Replace("%", ""));


                // The effective limit is the larger of DescontoMaximoCliente and the configured
                // value. Example: customer 5 and config "10%" give 10, so a percent of 12 exceeds
                // it.
                if (DescontoMaximoCliente > DescontoMaximopre_venda_orcamento)
                {
                    DescontoMaximo = DescontoMaximoCliente;

                }
                else
                {
                    DescontoMaximo = DescontoMaximopre_venda_orcamento;
                }


                if (ctl_pecentual_desconto.Value > DescontoMaximo)
                {
                    if (MessageBox.Show("Desconto Excedeu o Limite MÁXIMO \nDesconto Máximo: " + DescontoMaximo.ToString("##0.00") + "%" +
                        "\nDesconto concedido: " + ctl_pecentual_desconto.Text + "%", "DESCONTO EXCEDIDO", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // A confirmed override goes to the permission check, which spreads the
                        // discount itself when authorized, so this method returns without
                        // spreading; Tipo is not passed on and the override always uses 0.
                        VerificaPermissaoDescontoSubTotal();

                        return;
                    }
                    else
                    {
                        // Declining clears both the amount and the percent so no discount is
                        // applied.
                        ctl_pecentual_desconto.Text = "0,00";
                        ctl_descontos.Text = "0,00";
                        return;
                    }
                }
                RatearDesconto(Tipo);
            }




        }

        /// <summary>
        /// Spreads the discount when the current login holds "Desconto Excedido" or another user
        /// who holds it logs in through FrmLogin; a cancelled or unauthorized login zeroes both
        /// discount fields.
        /// </summary>
        void VerificaPermissaoDescontoSubTotal()
        {

            if (!UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", "PDV"))
            {
                FrmLogin frmPermissao = new FrmLogin();
                frmPermissao.ShowDialog();
                if (frmPermissao.txtIdLogin.Text == "")
                {
                    ctl_pecentual_desconto.Text = "0,00";
                    ctl_descontos.Text = "0,00";
                    return;
                }


                if (UTEIS.UteisForms.VerificarPermissao(Convert.ToInt32(frmPermissao.txtIdLogin.Text), "Desconto Excedido", "PDV"))
                {

                    RatearDesconto(0);
                    return;
                }
                else
                {
                    ctl_pecentual_desconto.Text = "0,00";
                    ctl_descontos.Text = "0,00";
                    return;
                }
            }
            else
            {
                RatearDesconto(0);
            }




        }

        /// <summary>
        /// Same check as the subtotal version, but it only returns the result: true when the
        /// current login has the right, otherwise the check for the user from FrmLogin, and false
        /// if that dialog is cancelled; it never touches the discount fields.
        /// </summary>
        bool VerificaPermissaoDescontoItem()
        {

            bool verificaPermissao;
            verificaPermissao = UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", "PDV");
            if (!verificaPermissao)
            {
                FrmLogin frmPermissao = new FrmLogin();
                frmPermissao.ShowDialog();
                if (frmPermissao.txtIdLogin.Text == "")
                {

                    return false;
                }
                verificaPermissao = UTEIS.UteisForms.VerificarPermissao(Convert.ToInt32(frmPermissao.txtIdLogin.Text), "Desconto Excedido", "PDV");
            }
            else
            {
                verificaPermissao = true;
            }
            return verificaPermissao;

        }

        /// <summary>
        /// Spreads ctl_descontos over all items inside one transaction, then reloads the items and
        /// recomputes the model and header.
        /// </summary>
        void RatearDesconto(int Tipo)
        {

            decimal Percentual = 0;
            try
            {
                // The connection, transaction and DAOs are kept in form fields because
                // atualizaDesconto and atualizaTotalItem use rmPreVendaItemDAO and tran; they must
                // be assigned before AtualizaDesconto runs.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);


                    // A zero amount still runs the update with percent 0, so each item is
                    // rewritten with that percent.
                    if (ctl_descontos.Value == 0)
                    {
                        Percentual = 0;
                        if (!AtualizaDesconto(Percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }
                    if (ctl_descontos.Value > 0)
                    {
                        // The percent comes from calculaRateio of the discount over the subtotal;
                        // a negative amount matches neither branch and commits with no item
                        // changes.
                        Percentual = UTEIS.UteisForms.calculaRateio(ctl_descontos.Value, ctl_subtotal.Value);

                        if (!AtualizaDesconto(Percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }

                    #region CONFIRMA TRANSAÇÃO
                    // The item writes become permanent only here; an exception before this line
                    // leaves them uncommitted.
                    tran.Commit();
                    #endregion

                    carregaPreVendaItens(Convert.ToInt32(ctl_pre_venda_id.Text));

                    int IdTipoDocFiscal = 0;
                    if (ctl_tipo_documento_fiscal_id.Text != "")
                    {
                        IdTipoDocFiscal = (int)ctl_tipo_documento_fiscal_id.SelectedValue;

                    }


                    AtualizaModelo(Convert.ToInt32(ctl_pre_venda_id.Text), IdTipoDocFiscal, null);
                    AtualizaCabecalho(Convert.ToInt32(ctl_pre_venda_id.Text));
                    // Tipo 0 is the manual path: it confirms, re-enters the id and restores the
                    // document type afterwards; Tipo 1 skips all of this.
                    if (Tipo == 0)
                    {

                        MessageBox.Show("Desconto rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        string pre_venda_id1;
                        pre_venda_id1 = "";
                        pre_venda_id1 = ctl_pre_venda_id.Text;
                        int tipo_documento_fiscal_id2;
                        tipo_documento_fiscal_id2 = 0;
                        if (ctl_tipo_documento_fiscal_id.Text != "")
                        {
                            tipo_documento_fiscal_id2 = (int)ctl_tipo_documento_fiscal_id.SelectedValue;

                        }
                        ctl_pre_venda_id.Text = "";
                        ctl_pre_venda_id.Text = pre_venda_id1;
                        ctl_tipo_documento_fiscal_id.SelectedValue = tipo_documento_fiscal_id2;
                    }
                }
            }
            catch (Exception erro)
            {

                // Any failure, including one rethrown from the item updates, is reported in a
                // message box and the method ends.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + erro.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Computes each item's share of the discount and writes it through the shared transaction;
        /// it returns true unless an exception is thrown.
        /// </summary>
        bool AtualizaDesconto(decimal Percentual)
        {
            bool atualizou = true;
            try
            {
                decimal Base = 0;
                decimal ValorDesconto = 0;
                decimal TotalDesconto = 0;
                decimal DifRateio = 0;
                // Items are read through their own connection, while the writes go through the
                // tran opened by RatearDesconto.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PreVendaItemDAO preVendaItemDAO = new PreVendaItemDAO(conn);

                    int cont = 0;

                    foreach (PreVendaItem model in preVendaItemDAO.TodosRegistros(Convert.ToInt32(ctl_pre_venda_id.Text)))
                    {
                        cont++;
                        // An item's base is quantity times sold price, and its share is
                        // calculaValor of the percent on that base, rounded to 2 places.
                        Base = model.quantidade * model.preco_vendido;
                        ValorDesconto = UTEIS.UteisForms.ArredonaDecimal(UTEIS.UteisForms.calculaValor(Percentual, Base), 2);
                        TotalDesconto = TotalDesconto + ValorDesconto;
                        // DifRateio tracks how much of the typed total is still unassigned after
                        // the rounded shares so far.
                        DifRateio = ctl_descontos.Value - TotalDesconto;
                        // The last item, found by matching the counter to lblTotalRegistro,
                        // absorbs the rounding remainder so the shares add up to ctl_descontos.
                        // Example: 10.00 over three items whose rounded shares are 3.33 each gives
                        // TotalDesconto 9.99, DifRateio 0.01, so the third item gets 3.34.
                        if (Convert.ToInt32(lblTotalRegistro.Text) == cont)
                        {
                            ValorDesconto = ValorDesconto + DifRateio;
                        }
                        // The update model carries only the id, the discount, its percent and a
                        // zero surcharge percent; the discount is written before the item total.
                        PreVendaItem model2 = new PreVendaItem();
                        model2.descontos = ValorDesconto;
                        model2.percentual_desconto = Percentual;
                        model2.pre_venda_item_id = model.pre_venda_item_id;
                        model2.percentual_acrescimo = 0;
                        atualizaDesconto(model2);
                        atualizaTotalItem(model2);
                    }
                }
            }
            catch (Exception erro)
            {
                // Errors propagate to the handler in RatearDesconto.
                throw erro;
            }

            return atualizou;
        }

        /// <summary>
        /// Writes the item total through the shared rmPreVendaItemDAO and tran, so it only works
        /// while a Ratear method holds an open transaction.
        /// </summary>
        void atualizaTotalItem(PreVendaItem model)
        {
            try
            {
                rmPreVendaItemDAO.AtualizarTotalItem(model, tran);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Writes the item discount through the same shared DAO and transaction that RatearDesconto
        /// set up.
        /// </summary>
        void atualizaDesconto(PreVendaItem model)
        {
            try
            {
                rmPreVendaItemDAO.AtualizarDesconto(model, tran);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }


        #region ACRESCIMO
        /// <summary>
        /// Enter applies the surcharge after checking that no note was issued and asking for
        /// confirmation; unlike the discount, there is no limit or permission check.
        /// </summary>
        private void ctl_acrescimos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {


                if (ctl_nf_saida_id.Text != "")
                {
                    if (Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
                    {
                        MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                if (ctl_pre_venda_id.Text != "" && ctl_acrescimos.Value >= 0)
                {
                    if (MessageBox.Show("Deseja ratear o acréscimo? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        RatearAcrescimo(0);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as RatearDesconto for ctl_acrescimos, spreading it over the items
        /// in one transaction and then refreshing; here the items are reloaded before the commit
        /// rather than after it.
        /// </summary>
        void RatearAcrescimo(int Tipo)
        {

            decimal Percentual = 0;
            try
            {
                // These shared fields are what AtualizaAcrescimo(PreVendaItem) and
                // atualizaTotalItem write through.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (ctl_acrescimos.Value == 0)
                    {
                        Percentual = 0;
                        if (!AtualizaAcrescimo(Percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }
                    if (ctl_acrescimos.Value > 0)
                    {
                        // The percent comes from calculaRateio of the surcharge over the subtotal.
                        Percentual = UTEIS.UteisForms.calculaRateio(ctl_acrescimos.Value, ctl_subtotal.Value);

                        if (!AtualizaAcrescimo(Percentual))
                        {
                            tran.Rollback();
                            return;
                        }
                    }

                    carregaPreVendaItens(Convert.ToInt32(ctl_pre_venda_id.Text));

                    #region CONFIRMA TRANSAÇÃO
                    tran.Commit();
                    #endregion

                    int IdTipoDocFiscal = 0;
                    if (ctl_tipo_documento_fiscal_id.Text != "")
                    {
                        IdTipoDocFiscal = (int)ctl_tipo_documento_fiscal_id.SelectedValue;

                    }
                    // The model recalculation and header refresh run after the commit.
                    AtualizaModelo(Convert.ToInt32(ctl_pre_venda_id.Text), IdTipoDocFiscal, null);
                    AtualizaCabecalho(Convert.ToInt32(ctl_pre_venda_id.Text));
                    if (Tipo == 0)
                    {


                        MessageBox.Show("Acréscimo rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Saves the id and the document type, kept in _contabil_id, so they can be
                        // put back after the id box is cleared and refilled.
                        string pre_venda_id1;
                        pre_venda_id1 = ctl_pre_venda_id.Text;
                        int _contabil_id;
                        _contabil_id = 0;

                        if (ctl_tipo_documento_fiscal_id.Text != "")
                        {
                            _contabil_id = (int)ctl_tipo_documento_fiscal_id.SelectedValue;
                        }

                        ctl_pre_venda_id.Text = "";
                        ctl_pre_venda_id.Text = pre_venda_id1;
                        ctl_tipo_documento_fiscal_id.SelectedValue = _contabil_id;
                        pre_venda_id1 = "";
                    }

                }




            }
            catch (Exception erro)
            {

                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + erro.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes each item's surcharge share; unlike AtualizaDesconto there is no rounding and no
        /// last-item remainder, so the shares are not forced to add up to ctl_acrescimos.
        /// </summary>
        bool AtualizaAcrescimo(decimal Percentual)
        {
            bool atualizou = true;
            try
            {
                decimal ValorAcrescimo = 0;
                decimal Base = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PreVendaItemDAO preVendaItemDAO = new PreVendaItemDAO(conn);
                    foreach (PreVendaItem model in preVendaItemDAO.TodosRegistros(Convert.ToInt32(ctl_pre_venda_id.Text)))
                    {
                        Base = model.quantidade * model.preco_vendido;
                        ValorAcrescimo = UTEIS.UteisForms.calculaValor(Percentual, Base);
                        PreVendaItem model2 = new PreVendaItem();
                        model2.acrescimos = ValorAcrescimo;
                        model2.percentual_acrescimo = Percentual;
                        model2.pre_venda_item_id = model.pre_venda_item_id;
                        // The update model carries a zero discount along with the surcharge.
                        model2.descontos = 0;
                        // Calls the AtualizaAcrescimo(PreVendaItem) overload below, not this
                        // method.
                        AtualizaAcrescimo(model2);
                        atualizaTotalItem(model2);
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }

            return atualizou;
        }

        /// <summary>
        /// Writes the item surcharge through the shared DAO and transaction set by RatearAcrescimo.
        /// </summary>
        void AtualizaAcrescimo(PreVendaItem model)
        {
            try
            {
                rmPreVendaItemDAO.AtualizarAcrescimo(model, tran);
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        #endregion

        #region ABA FORMA PAGAMENTO

        /// <summary>
        /// Entering the payment tab puts the cursor in the amount box.
        /// </summary>
        private void tabDadosPagamento_Enter(object sender, EventArgs e)
        {
            txtValorPago.Focus();
        }
        /// <summary>
        /// Enter adds a payment only while an amount is still due.
        /// </summary>
        private void txtValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtRestante.Value > 0)
            {
                lancamentoPreVendaPagamento();
            }
        }
        /// <summary>
        /// Checks the typed amount against the chosen form's minimum and appends a payment row to
        /// the in-memory list; when nothing remains due, it spreads the discount silently and saves
        /// every payment row.
        /// </summary>
        void lancamentoPreVendaPagamento()
        {
            if (txtValorPago.Value > 0)
            {
                decimal ValorMinimo = 0;

                if (ctl_forma_pagamento_id.Text == "")
                {
                    MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ValorMinimo = ValorFormaPagamento((int)ctl_forma_pagamento_id.SelectedValue);

                // A minimum of 0 means the form has no minimum and the check is skipped. Example:
                // minimum 20.00 and typed 15.00 are rejected.
                if (ValorMinimo > 0)
                {
                    if (ValorMinimo > txtValorPago.Value)
                    {
                        MessageBox.Show("Valor Mímino de venda por esta forma de pagamento não atingido!\n Valor Mínimo : " + ValorMinimo.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // When setValores rejects the amount, the typed value is zeroed and nothing is
                // added.
                if (setValores((int)ctl_forma_pagamento_id.SelectedValue, txtValorPago.Value) == false)
                {
                    txtValorPago.Text="0";
                    return;
                }

                // Detaching and re-attaching the grid's DataSource around the Add makes the grid
                // re-read the list with the new entry.
                gridPreVendaPagamento.DataSource = null;
                rmPreVendaPagamento = new PreVendaPagamento();
                rmPreVendaPagamento.pre_venda_pagamentos_id = 0;
                rmPreVendaPagamento.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
                rmPreVendaPagamento.forma_pagamento_id = (int)ctl_forma_pagamento_id.SelectedValue;
                rmPreVendaPagamento.FormaPagamento = ctl_forma_pagamento_id.Text;
                rmPreVendaPagamento.valor = txtValorPago.Value;
                // Destino and Cartao are copied from the rmFormaPagamento field as it stands at
                // this point.
                rmPreVendaPagamento.Destino = rmFormaPagamento.destino;
                rmPreVendaPagamento.Cartao = rmFormaPagamento.cartao;
                // Change is recorded only when lblTroco is positive; Decimal.Parse throws if the
                // label does not hold a number.
                if (Decimal.Parse(lblTroco.Text) > 0)
                {

                    rmPreVendaPagamento.Troco = Convert.ToDecimal(lblTroco.Text);

                }
                else
                {
                    rmPreVendaPagamento.Troco = 0;
                }

                // No discount is applied per payment here, so ValorComDesconto equals the amount
                // paid.
                rmPreVendaPagamento.PercentualDesconto = 0;
                rmPreVendaPagamento.ValorComDesconto = txtValorPago.Value;
                
                listaPreVendaPagamento.Add(rmPreVendaPagamento);
                gridPreVendaPagamento.DataSource = listaPreVendaPagamento;

                formataPreVendaPagamento();

                txtTotal.Text = "0";
                // The paid total is recomputed from all grid rows, including the one just added.
                txtTotal.Text = TotalPreVendaPagamento().ToString();
                limpaDados();
                CalculaRestante();

                // The next suggested amount is whatever remains, so pressing Enter again pays off
                // the rest.
                txtValorPago.Text = txtRestante.Text;
                if (txtRestante.Value == 0)
                {
                    // Unless the configured type is "2", the discount is spread again with Tipo 1,
                    // with no message, before the payments are stored.
                    if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento != "2")
                    {
                        RatearDesconto(1);
         
                    }
                    AtualizaFormasPagamento();
                }
            }

        }

        /// <summary>
        /// Sums column 3 of every payment row and returns 0 for an empty grid; totalDesconto stays
        /// 0, so the result is that plain sum.
        /// </summary>
        decimal TotalPreVendaPagamento()
        {
            decimal total = 0;
            decimal total2 = 0;
            decimal totalDesconto = 0;
            if (gridPreVendaPagamento.Rows.Count > 0)
            {

                for (int i = 0; i <= gridPreVendaPagamento.Rows.Count - 1; i++)
                {
                    total2 = total2 + Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[3].Value);
                }

                total = total2 - totalDesconto;
            }
            return total;
        }

        /// <summary>
        /// Sets the discount to the rounded running sum of column 8 across the payment rows, then
        /// sets the pre-sale total to subtotal plus surcharge minus discount. Example: 100 + 5 - 10
        /// = 95.
        /// </summary>
        void CarregaDescontoForma()
        {
            decimal desconto = 0;
            if (gridPreVendaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridPreVendaPagamento.Rows.Count - 1; i++)
                {
                    decimal valor = Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[3].Value.ToString());

                    decimal ValorComDesconto = 0;
                    ValorComDesconto = Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[8].Value.ToString());
                    desconto = UTEIS.UteisForms.ArredonaDecimal(desconto + ValorComDesconto, 2);

                }
            }
            
            ctl_descontos.Text = desconto.ToString();
            ctl_total_pre_venda.Text = (ctl_subtotal.Value + ctl_acrescimos.Value - ctl_descontos.Value).ToString();
        }

        //exclui se houver e insere forma de pagamento
        void AtualizaFormasPagamento()
        {
            // Uses the conn field and the shared tran: it deletes the stored payments and
            // invoices, re-inserts the payments, writes invoices and cheques only when their grids
            // have rows, and commits once at the end.
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn);
                    rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn);
                    tran = conn.BeginTransaction();
                    rmPreVendaPagamentoDAO.ExcluirRegistroPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);
                    rmPreVendaFaturaDAO.ExcluirRegistroFaturaPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);

                    //Grava a Forma de Pagamento
                    AtualizaPreVendaPagamento();
                    if (gridFatura.RowCount > 0)
                    {
                        gravaFatura();
                    }


                    if (gridCheque.RowCount > 0)
                    {
                        gravaCheque();
                    }

                    tran.Commit();
                }
            }
            catch (Exception erro)
            {
                // A failure shows only the exception message, and the commit is skipped.
                MessageBox.Show(erro.Message);
            }
        }
  
        /// <summary>
        /// Returns the minimum sale value of the payment form, or 0 when the form is not found;
        /// exceptions propagate to the caller.
        /// </summary>
        decimal ValorFormaPagamento(int IdFormaPagamento)
        {
            decimal valor = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    FormaPagamentoDAO formaPagamentoDAO = new FormaPagamentoDAO(conn);

                    FormaPagamento model = new FormaPagamento();
                    model = formaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, null);

                    if (model != null)
                    {
                        valor = model.valor_minimo_venda;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }

            return valor;
        }


        /// <summary>
        /// Clears the payment-form selection and the amount after a row is added.
        /// </summary>
        void limpaDados()
        {
            ctl_forma_pagamento_id.SelectedValue = -1;
            txtValorPago.Text = "0";
        }

        #endregion

    }
}
