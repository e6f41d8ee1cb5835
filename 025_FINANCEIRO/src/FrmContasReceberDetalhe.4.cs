/*
 * Backs the receivables detail form with payment, discount, record-loading, deletion and
 * print-selection logic. Report lists for receipts and paid documents are built from either the
 * multi-title grid gridRecebimentoSelecionado or the single loaded record's fields. Keyboard
 * shortcuts rewrite that grid's interest, discount and paid columns and then call
 * TotalRecebimentoSelecionados to refresh totals. Typing an id into ctl_conta_pagar_receber_id
 * loads the record, and a double-click in gridTitulosAbertos sets that id. Checked rows of
 * gridTitulosAbertos become ContaReceberImpressao entries in listaReceber, which is handed to
 * FrmGeraBoletoCarne through a static property.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using BLL;
using UTEIS;
using System.Security.Cryptography;
using FORMSPADRAO;
using System.Threading;
using System.Globalization;
using RELATORIOS;
using DAO;
using System.Data.OleDb;
using System.Linq;
using PDV;

namespace FINANCEIRO
{
    public partial class FrmContasReceberDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Wraps the payment date, place and bank account typed for the selected titles into a
        /// one-element ArrayList; Convert.ToDateTime throws FormatException if the date text is not
        /// a valid date.
        /// </summary>
        private ArrayList SelecionaReciboPagamento()
        {
            ArrayList LstR = new ArrayList();
            POJOS.ReciboPagamento objeto = new POJOS.ReciboPagamento();
            objeto.DataEmissao = Convert.ToDateTime(txtPagamentoSelecionados.Text);
            objeto.LocalPagamento = txtLocalPagamentoSelecionados.Text;
            objeto.ContaDebitada = txtContaBancariaPagamentoSelecionados.Text;
            LstR.Add(objeto);
            return LstR;
        }

        /// <summary>
        /// Builds the document list for a reprint from the single loaded record's fields rather
        /// than from the grid, so the list holds at most one entry.
        /// </summary>
        private ArrayList SelecionaListaDocumentos_reimpressao()
        {
            ArrayList Lst = new ArrayList();
            POJOS.ListaDocumento objeto = new POJOS.ListaDocumento();
            objeto.NumeroDocumento = ctl_numero_documento.Text;
            objeto.Nome = txtNome.Text;
            objeto.Vencimento = Convert.ToDateTime(ctl_data_vencimento.Text);
            objeto.Valor = ctl_valor.Value;
            objeto.Juros = ctl_valor_juros.Value;
            objeto.Desconto = ctl_valor_desconto.Value;
            objeto.ValorPagamento = ctl_valor_pago.Value;
            // A document is listed only if something was paid or discounted: paid 0 and discount 0
            // gives an empty list, while paid 0 and discount 5 still adds it.
            if (objeto.ValorPagamento != 0 || objeto.Desconto != 0)
            {
                Lst.Add(objeto);
            }
            return Lst;
        }

        /// <summary>
        /// Reprint variant of SelecionaReciboPagamento, reading the loaded record's own payment
        /// controls; place and account come from the controls' Text, not their SelectedValue.
        /// </summary>
        private ArrayList SelecionaReciboPagamento_reimpressao()
        {
            ArrayList LstR = new ArrayList();
            POJOS.ReciboPagamento objeto = new POJOS.ReciboPagamento();
            objeto.DataEmissao = Convert.ToDateTime(ctl_data_pagamento.Text);
            objeto.LocalPagamento = ctl_local_pagamento_id.Text;
            objeto.ContaDebitada = ctl_conta_bancaria_id.Text;
            LstR.Add(objeto);
            return LstR;
        }

        /// <summary>
        /// Converts every row of gridRecebimentoSelecionado into a ListaDocumento. Columns used are
        /// 1 number, 2 name, 3 due date, 5 amount, 7 interest, 9 discount and 11 paid; a null cell
        /// throws on ToString. An empty grid returns an empty list.
        /// </summary>
        private ArrayList SelecionaListaDocumentos()
        {
            ArrayList Lst = new ArrayList();
            if (gridRecebimentoSelecionado.Rows.Count > 0)
            {
                for (int i = 0; i <= gridRecebimentoSelecionado.Rows.Count - 1; i++)
                {
                    POJOS.ListaDocumento objeto = new POJOS.ListaDocumento();
                    objeto.NumeroDocumento = gridRecebimentoSelecionado.Rows[i].Cells[1].Value.ToString();
                    objeto.Nome = gridRecebimentoSelecionado.Rows[i].Cells[2].Value.ToString();
                    objeto.Vencimento = Convert.ToDateTime(gridRecebimentoSelecionado.Rows[i].Cells[3].Value.ToString());
                    objeto.Valor = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[5].Value.ToString());
                    objeto.Juros = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[7].Value.ToString());
                    objeto.Desconto = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[9].Value.ToString());
                    objeto.ValorPagamento = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value.ToString());
                    // Same filter as the reprint path: rows with zero paid and zero discount are
                    // left out of the report list.
                    if (objeto.ValorPagamento != 0 || objeto.Desconto != 0)
                    {
                        Lst.Add(objeto);
                    }
                }
            }
            return Lst;
        }

        /// <summary>
        /// Counts the rows whose paid column (11) is zero. For example, three rows paid 50, 0 and 0
        /// give 2. An empty grid gives 0.
        /// </summary>
        private int VerificarDocumentoSemValorPago()
        {
            int Result = 0;
            if (gridRecebimentoSelecionado.Rows.Count > 0)
            {
                for (int i = 0; i <= gridRecebimentoSelecionado.Rows.Count - 1; i++)
                {
                    if (Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value.ToString()) == 0)
                    {
                        Result++;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Sums column 1 of gridCheque; Convert.ToDecimal on a null object yields 0, so a blank
        /// cell adds nothing.
        /// </summary>
        private decimal TotalCheque()
        {
            decimal Result = 0;
            if (gridCheque.Rows.Count > 0)
            {
                for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
                {
                    Result = Result + Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value);
                }
            }
            return Result;
        }

        /// <summary>
        /// Confirms, requires an observation, then passes the whole gridBaixaTitulosSelecionados
        /// grid and a ContaPagarReceber carrying only the date and upper-cased observation to
        /// bll.BaixaTitulos.
        /// </summary>
        private void btnBaixaTitulos_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a Baixa? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // This conversion sits outside the try block, so its FormatException is not shown
                // by the catch below.
                DateTime data_pagar = Convert.ToDateTime(txtDataBaixaTitulos.Text);
                if (txtObservacaoBaixaTitulos.Text == "")
                {
                    MessageBox.Show("Observação é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    POJOS.ContaPagarReceber objeto = new POJOS.ContaPagarReceber();
                    objeto.data_pagamento = Convert.ToDateTime(txtDataBaixaTitulos.Text);
                    objeto.observacao = txtObservacaoBaixaTitulos.Text.ToUpper();
                    bll.BaixaTitulos(gridBaixaTitulosSelecionados, objeto);
                    MessageBox.Show("Baixa efetuada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // On success the grid is unbound and then cleared, along with the observation
                    // and total, so the next batch starts from an empty state.
                    gridBaixaTitulosSelecionados.DataSource = null;
                    // listaBaixaTitulos is a static member of ContaPagarReceberDAO, so clearing it
                    // affects every user of that list, not just this form instance.
                    DAO.ContaPagarReceberDAO.listaBaixaTitulos.Clear();
                    ctl_observacao.Clear();
                    txtTotalBaixaTitulos.Text = "0";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Handles four independent shortcuts: F3, Ctrl+D, Ctrl+R and Ctrl+T. Each one is checked
        /// in its own if-block, so a single key press runs at most the block that matches it.
        /// </summary>
        private void FrmContasReceberDetalhe_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.F3)
            {
                // F3 discards every payment entered so far, after a confirmation, through
                // limpaPagamentos.
                if (MessageBox.Show("Deseja realmente rafazer os pagamentos? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    limpaPagamentos();
                }
            }

            if (e.Control == true)
            {
                // Ctrl+D removes interest. The key is matched by comparing the Keys enum name with
                // the string "D".
                if ((e.KeyCode.ToString() == "D"))
                {
                    if (MessageBox.Show("Deseja conceder descontos dos juros ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // When the logged-in user lacks the "Remover Juros" permission, a login
                        // dialog lets another user authorise. An empty id from that dialog ends
                        // the handler without changes.
                        if (UteisForms.Permissoes("A", "Remover Juros", POJOS.ConfigRetaguarda.IdLogin, "R") != true)
                        {
                            FrmLogin frm = new FrmLogin();
                            frm.ShowDialog();
                            if (frm.txtIdLogin.Text == "")
                            {
                                return;
                            }
                            // Convert.ToInt32 throws if the dialog leaves non-numeric text in
                            // txtIdLogin.
                            int IdUsuario = Convert.ToInt32(frm.txtIdLogin.Text);
                            if (UteisForms.Permissoes("A", "Remover Juros", IdUsuario, "R") == true)
                            {
                                RemoverJuros();
                            }
                            else
                            {
                                MessageBox.Show("Usuário sem acesso ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                        else
                        {
                            RemoverJuros();
                        }
                    }
                }
            }

            if (e.Control == true)
            {
                if ((e.KeyCode.ToString() == "R"))
                {
                    // Ctrl+R asks for a percentage in FrmDescontoFinanceiro, seeded with the
                    // current selected total. Only a percentage above zero is applied, so
                    // cancelling or entering 0 leaves the grid untouched.
                    if (MessageBox.Show("Deseja conceder descontos sobre todos os titulos ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        FrmDescontoFinanceiro frm = new FrmDescontoFinanceiro(txtTotalPagamentoSelecionado.Value);
                        frm.ShowDialog();
                        if (frm.percentual_desconto > 0)
                        {
                            ConcederDescontoTotal(frm.percentual_desconto);
                        }
                    }
                }
            }

            if (e.Control == true)
            {
                if ((e.KeyCode.ToString() == "T"))
                {
                    // Ctrl+T is refused while gridSaidaPagamento has any payment-form rows, so a
                    // typed paid amount is never spread over titles that already have payments
                    // entered.
                    if (gridSaidaPagamento.RowCount > 0)
                    {
                        MessageBox.Show("Operação permitida quando não existe forma de pagamento lançada !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    InformarValor();
                }
            }

        }

        /// <summary>
        /// Opens FrmInformarValorPago, and only on DialogResult.OK passes its value to
        /// RatearValorPago; any other result does nothing.
        /// </summary>
        private void InformarValor()
        {
            FrmInformarValorPago frm = new FrmInformarValorPago();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                decimal _ValorPago = 0;
                _ValorPago = frm.txtValorPago.Value;
                RatearValorPago(_ValorPago);
            }
        }

        /// <summary>
        /// Removes interest from every selected row by setting that row's discount equal to its
        /// interest, so the two cancel out. For example, amount 100 with interest 5 gets discount
        /// 5, adjusted total 100 + 5 - 5 = 100 in columns 10 and 11, and 0 in column 12. Totals are
        /// refreshed and an audit entry is written.
        /// </summary>
        private void RemoverJuros()
        {
            decimal var_brutoAjuste = 0;
            decimal var_liqAjuste = 0;
            decimal var_jurosAux = 0;
            decimal var_descAux = 0;
            for (int i = 0; i < gridRecebimentoSelecionado.Rows.Count; i++)
            {
                // Copies the interest in column 7 into the discount in column 9 before anything
                // else. The discount read back just below therefore equals the interest.
                gridRecebimentoSelecionado.Rows[i].Cells[9].Value = gridRecebimentoSelecionado.Rows[i].Cells[7].Value;
                var_brutoAjuste = 0;
                var_liqAjuste = 0;
                var_jurosAux = 0;
                var_descAux = 0;
                var_descAux = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[9].Value);
                decimal valorPago = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value);
                decimal valorTitulo = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[5].Value);
                var_jurosAux = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[7].Value);
                // The adjusted gross is amount + interest - discount, which with the copy above
                // reduces to the title amount alone.
                var_brutoAjuste = valorTitulo + var_jurosAux - var_descAux;
                gridRecebimentoSelecionado.Rows[i].Cells[10].Value = var_brutoAjuste;
                // The paid column is overwritten with the full adjusted value, so any partial
                // amount typed earlier in this row is replaced.
                gridRecebimentoSelecionado.Rows[i].Cells[11].Value = var_brutoAjuste;
                if (Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value) > var_brutoAjuste)
                {
                    MessageBox.Show("Valor Pago não pode ser maior que Valor Líquido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Column 12 receives the adjusted value minus the paid value, which is 0 here
                // because both were just set to the same number.
                var_liqAjuste = var_brutoAjuste - Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value);
                gridRecebimentoSelecionado.Rows[i].Cells[12].Value = var_liqAjuste;
                // Totals are recomputed after each row and once more after the loop, so the total
                // labels always reflect the grid even on an empty grid.
                TotalRecebimentoSelecionados();
            }
            TotalRecebimentoSelecionados();
            // The audit entry uses POJOS.ConfigRetaguarda.IdUsuario plus the client id and name.
            // The id typed in the Ctrl+D login dialog is not passed here.
            UteisForms.auditoria(POJOS.ConfigRetaguarda.IdUsuario, "Remover Juros", "Cliente :" + IdCliente + " - " + NomeCliente, this.Name); 
        }

        /// <summary>
        /// Applies one discount percentage to every selected row and replaces any discount already
        /// in column 9. The base for each row is amount + interest. The discount is whatever
        /// UteisForms.calculaValor returns for the percentage and that base, rounded to two places.
        /// For example, if that yields 10.50 on a base of 105, columns 10 and 11 become 94.50 and
        /// column 12 becomes 0.
        /// </summary>
        private void ConcederDescontoTotal(decimal Percentual)
        {
            decimal var_brutoAjuste = 0;
            decimal var_liqAjuste = 0;
            decimal var_jurosAux = 0;
            decimal var_descAux = 0;
            for (int i = 0; i < gridRecebimentoSelecionado.Rows.Count; i++)
            {
                var_brutoAjuste = 0;
                var_liqAjuste = 0;
                var_jurosAux = 0;
                var_descAux = 0;
                decimal valorPago = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value);
                decimal valorTitulo = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[5].Value);
                var_jurosAux = Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[7].Value);
                // Interest is included in the discount base, so a late title gets a discount on
                // its interest as well as its amount.
                decimal var_brutoTitulo = valorTitulo + var_jurosAux;
                var_descAux = UteisForms.ArredonaDecimal(UteisForms.calculaValor(Percentual, var_brutoTitulo),2);
                var_brutoAjuste = var_brutoTitulo - var_descAux;
                gridRecebimentoSelecionado.Rows[i].Cells[9].Value = var_descAux;
                gridRecebimentoSelecionado.Rows[i].Cells[10].Value = var_brutoAjuste;
                // As with removing interest, the paid column is set to the full discounted value,
                // so each row comes out fully paid.
                gridRecebimentoSelecionado.Rows[i].Cells[11].Value = var_brutoAjuste;
                var_liqAjuste = var_brutoAjuste - Convert.ToDecimal(gridRecebimentoSelecionado.Rows[i].Cells[11].Value);
                gridRecebimentoSelecionado.Rows[i].Cells[12].Value = var_liqAjuste;
                TotalRecebimentoSelecionados();
            }
            TotalRecebimentoSelecionados();
        }

        /// <summary>
        /// Resets the payment-entry state: all text boxes, the cheque and payment-form grids,
        /// listaRecebimentoForma, the cheque count and the account-movement grid and total.
        /// </summary>
        private void limpaPagamentos()
        {
            UteisForms.limparTextBoxes(this);
            gridCheque.DataSource = null;
            gridSaidaPagamento.DataSource = null;
            listaRecebimentoForma.Clear();
            // The payment date is reset from UteisForms.DataServidor() rather than the local
            // clock.
            txtPagamentoSelecionados.Text = UteisForms.DataServidor().ToString();
            txtQuantidadeCheque.Text = "0";
            // Column 10 is zeroed before TotalRecebimentoSelecionados runs, so the recomputed
            // totals see the reset values.
            cancelaValores();
            TotalRecebimentoSelecionados();
            txtTotalContaMovimentacao.Text = "0";
            gridContaMovimentacao.DataSource = null;
        }

        /// <summary>
        /// Resets column 10 of each selected row to 0.
        /// </summary>
        private void cancelaValores()
        {
            if (gridRecebimentoSelecionado.Rows.Count > 0)
            {
                for (int i = 0; i <= gridRecebimentoSelecionado.Rows.Count - 1; i++)
                {
                    // The literal 0m stores a boxed decimal, the same type the other methods write
                    // to this column.
                    gridRecebimentoSelecionado.Rows[i].Cells[10].Value = 0m;
                }
            }
        }

        /// <summary>
        /// Settles the current row on its own, but only while PagamentoDAO.IdPagamento is non-zero.
        /// When just one row is selected, the user is told to redo the payment instead. The row id
        /// is read from column 0 and the document number from column 1.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PagamentoDAO.IdPagamento != 0)
            {
                if (gridRecebimentoSelecionado.RowCount == 1)
                {
                    MessageBox.Show("Por favor refaça o pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                int ContaReceberPagar = Convert.ToInt32(gridRecebimentoSelecionado.CurrentRow.Cells[0].Value.ToString());
                string NumeroDocumento = gridRecebimentoSelecionado.CurrentRow.Cells[1].Value.ToString();
                if (MessageBox.Show("Confirma a baixa individual do documento " + NumeroDocumento + "? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        bll.BaixaIndividual(ContaReceberPagar);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // The row is removed from the static list at the grid's current index, which
                    // relies on the grid being bound directly to listaContasPagarReceberPagamento,
                    // as the rebinding below does.
                    DAO.ContaPagarReceberDAO.listaContasPagarReceberPagamento.RemoveAt(gridRecebimentoSelecionado.CurrentRow.Index);
                    // The data source is set to null first so that reassigning the same list makes
                    // the grid rebind and drop the removed row.
                    gridRecebimentoSelecionado.DataSource = null;
                    gridRecebimentoSelecionado.DataSource = DAO.ContaPagarReceberDAO.listaContasPagarReceberPagamento;
                    formaRecebimentoSelecionado();

                }
            }
        }

        /// <summary>
        /// Sets the BaixaIndividual flag to "S" before calling
        /// ContaPagarReceberDAO.estornoPagamento with a null second argument, then clears the
        /// payment entry. Errors are only shown in a message box.
        /// </summary>
        private void baixaIndividual(int ContaReceberPagar)
        {
            try
            {

                BaixaIndividual = "S";
                ContaPagarReceberDAO.estornoPagamento(ContaReceberPagar, null);
                limpaPagamentos();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Every edit of the issuer code triggers a lookup, and empty text skips it.
        /// </summary>
        private void txtCodEmitente_TextChanged(object sender, EventArgs e)
        {
            if (txtCodEmitente.Text != "")
            {
                buscaEmitente(txtCodEmitente.Text);
            }
        }

        /// <summary>
        /// Looks the person up as "tipo_emitente" and fills only the issuer name. A null result
        /// leaves txtEmitente unchanged.
        /// </summary>
        private void buscaEmitente(string IdPessoa)
        {
            try
            {
                POJOS.Pessoa objeto = null;
                objeto = bll.LocalizarPessoa(IdPessoa.ToString(), "tipo_emitente");
                if (objeto != null)
                {
                    txtEmitente.Text = objeto.nome_pessoa;
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_conta_pagar_receber_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Loads one receivable into the form by the id typed in ctl_conta_pagar_receber_id. The
        /// Tag is "0" while loading and becomes "" only if the load finishes without an exception;
        /// if it throws, the Tag stays "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_conta_pagar_receber_id.Tag = "0";
            try
            {
                var id = ctl_conta_pagar_receber_id.Text;
                POJOS.ContaPagarReceber objeto = null;
                // All text boxes are cleared before the lookup, so an id that is not found leaves
                // the form blank.
                UteisForms.limparTextBoxes(this);
                objeto = bll.LocalizarRegistro(id);
                if (objeto != null)
                {
                    ctl_pessoa_id.Text = objeto.pessoa_id.ToString();
                    ctl_plano_conta_id.SelectedValue = objeto.plano_conta_id;
                    ctl_tipo_documento_id.SelectedValue = objeto.tipo_documento_id;
                    ctl_numero_documento.Text = objeto.numero_documento;
                    // Null emission or due dates fall back to the current local time, because the
                    // date pickers need a value.
                    ctl_data_emissao.Value = objeto.data_emissao ?? DateTime.Now;
                    ctl_data_vencimento.Value = objeto.data_vencimento ?? DateTime.Now;
                    // The due date and amount as loaded are kept in data_vencimento_inicial and
                    // valor_inicial.
                    data_vencimento_inicial = ctl_data_vencimento.Text;
                    ctl_valor.Text = objeto.valor.ToString();
                    ctl_valor_documento.Text = objeto.valor_documento.ToString();
                    valor_inicial = objeto.valor.ToString();
                    ctl_data_pagamento.Text = objeto.data_pagamento.ToString();
                    ctl_valor_pago.Text = objeto.valor_pago.ToString();
                    ctl_valor_juros.Text = objeto.valor_juros.ToString();
                    ctl_valor_desconto.Text = objeto.valor_desconto.ToString();
                    ctl_observacao.Text = objeto.observacao;
                    ctl_centro_receita_id.SelectedValue = objeto.centro_receita_id;
                    ctl_nf_saida_id.Text = objeto.nf_saida_id.ToString();
                    ctl_valor_nota.Text = objeto.valor_documento.ToString();
                    ctl_valor.Text = objeto.valor.ToString();
                    ctl_valor_atual.Text = objeto.valor_atual.ToString();
                    // Bank account, payment form and payment place are set only when a payment
                    // date exists. An open title keeps whatever the selectors held after clearing.
                    if (objeto.data_pagamento != null)
                    {
                        ctl_conta_bancaria_id.SelectedValue = objeto.conta_bancaria_id;
                        ctl_forma_pagamento_id.SelectedValue = objeto.forma_pagamento_id;
                        ctl_local_pagamento_id.SelectedValue = objeto.local_pagamento_id;
                    }
                    ctl_pagamento_id.Text = objeto.pagamento_id.ToString();
                    string nome = "";
                    // For a null nullable DateTime, ToString returns an empty string, so this
                    // branch runs only when a settlement time exists. It is shown as "time - user
                    // id name".
                    if (objeto.data_hora_baixa.ToString() != "")
                    {
                        POJOS.Login objeto2 = bll.RetornaLoginBaixa(objeto.usuario_baixa_id);
                        if (objeto2 != null)
                        {
                            nome = objeto2.nome_login;
                        }
                        ctl_dados_baixa.Text = objeto.data_hora_baixa.ToString() + " - " + objeto.usuario_baixa_id.ToString() + " " + nome;
                    }
                    else
                    {
                        ctl_dados_baixa.Text = "";
                    }
                    BoletoImpresso = objeto.boleto_impresso;                    
                }
                ctl_conta_pagar_receber_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // A payment date that parses as a date marks the title as settled, and deletion is
            // then refused.
            if (UteisForms.IsDate(ctl_data_pagamento.Text))
            {
                MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ctl_conta_pagar_receber_id.Text != "")
            {
                excluirRegistro();
            }
        }



        /// <summary>
        /// Sends the identifying fields of the loaded title, together with the form name, to
        /// bll.ExcluirRegistro. Conversion errors from the text fields land in the catch. Only a
        /// true result clears the form, the open-titles grid and both print lists.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_conta_pagar_receber_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    POJOS.ContaPagarReceber objeto = new POJOS.ContaPagarReceber();
                    objeto.conta_pagar_receber_id = Convert.ToInt32(ctl_conta_pagar_receber_id.Text);
                    objeto.numero_documento = ctl_numero_documento.Text;
                    objeto.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                    objeto.nome_pessoa = txtNome.Text;
                    objeto.valor = ctl_valor.Value;
                    objeto.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                    objeto.data_vencimento = Convert.ToDateTime(ctl_data_vencimento.Text);
                    objeto.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);
                    objeto.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);
                    if (bll.ExcluirRegistro(objeto, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                        gridTitulosAbertos.DataSource = null;
                        // FrmGeraBoletoCarne.Lista is static, so it is reset along with
                        // listaReceber so that no deleted title stays queued for printing.
                        FrmGeraBoletoCarne.Lista = null;
                        listaReceber.Clear();
                        LimpaCampos();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            // The static TipoContaRecebePagar is set to "CR" before the parcelling form is opened
            // through the menu system.
            FrmParcelamento.TipoContaRecebePagar = "CR";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmParcelamento", "", UteisForms.ModuloSistema);
        }

        private void gridTitulosAbertos_CellDoubleClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (gridTitulosAbertos.RowCount > 0)
            {
                // Writing the id from column 1 raises TextChanged on ctl_conta_pagar_receber_id,
                // which runs LocalizarRegistro and loads that title.
                ctl_conta_pagar_receber_id.Text = gridTitulosAbertos.CurrentRow.Cells[1].Value.ToString();
            }
        }

        private void gridTitulosAbertos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                try
                {

                    // Space toggles the checkbox in column 0, and a null cell counts as unchecked,
                    // so its first toggle sets it to true.
                    if (gridTitulosAbertos.CurrentRow.Cells[0].Value == null || (bool)(gridTitulosAbertos.CurrentRow.Cells[0].Value) == false)
                    {
                        gridTitulosAbertos.CurrentRow.Cells[0].Value = true;
                    }
                    else if ((bool)(gridTitulosAbertos.CurrentRow.Cells[0].Value) == true)
                    {
                        gridTitulosAbertos.CurrentRow.Cells[0].Value = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Ticks column 0 in every row of gridTitulosAbertos. The catch rethrows unchanged, so
        /// exceptions still reach the caller.
        /// </summary>
        private void MarcarTodas()
        {
            try
            {
                if (gridTitulosAbertos.RowCount > 0)
                {
                    foreach (DataGridViewRow gridrow in gridTitulosAbertos.Rows)
                    {
                        gridrow.Cells[0].Value = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Counterpart of MarcarTodas: clears column 0 in every row, with the same rethrowing
        /// catch.
        /// </summary>
        private void DemarcarTodas()
        {
            try
            {
                if (gridTitulosAbertos.RowCount > 0)
                {
                    foreach (DataGridViewRow gridrow in gridTitulosAbertos.Rows)
                    {
                        gridrow.Cells[0].Value = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Rebuilds listaReceber from the checked rows and hands it to FrmGeraBoletoCarne through
        /// its static Lista. The modal form opens only when at least one row is checked. Afterwards
        /// the open titles are reloaded for the current client.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (gridTitulosAbertos.RowCount > 0)
            {
                FrmGeraBoletoCarne.Lista = null;
                listaReceber.Clear();
                SelecionaImpressao();
                FrmGeraBoletoCarne.Lista = listaReceber;
                if (FrmGeraBoletoCarne.Lista.Count > 0)
                {
                    FrmGeraBoletoCarne frm = new FrmGeraBoletoCarne();
                    frm.ShowDialog();
                    carregaTituloAberto(Convert.ToInt32(ctl_pessoa_id.Text));                
                }                
            }
        }

        /// <summary>
        /// Turns every checked row of gridTitulosAbertos into a ContaReceberImpressao with the
        /// client's name, address, CPF/CNPJ and state. The client is looked up once, as
        /// "tipo_cliente", and shared by all rows. If that lookup throws, the message is shown and
        /// the loop still runs with the empty Pessoa created above.
        /// </summary>
        private void SelecionaImpressao()
        {
            Pessoa objeto = new Pessoa();
            try
            {
                objeto = bll.LocalizarPessoa(ctl_pessoa_id.Text, "tipo_cliente");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // ordem numbers only the checked rows, in grid order: rows 1 and 3 checked become
            // ordem 1 and 2.
            int ordem = 1;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            foreach (DataGridViewRow gridrow in gridTitulosAbertos.Rows)
            {
                if (gridrow.Cells[0].Value != null && (bool)gridrow.Cells[0].Value == true)
                {
                    // Cells are read here by column name, not by index as in the other grid
                    // methods.
                    object numero_documento_Local = gridrow.Cells["numero_documento"].Value;
                    object data_vencimento_Local = gridrow.Cells["data_vencimento"].Value;
                    object data_emissao_Local = gridrow.Cells["data_emissao"].Value;
                    object valor_Local = gridrow.Cells["valor"].Value;
                    object observacao_Local = gridrow.Cells["observacao"].Value;
                    object conta_pagar_receber_id_Local = gridrow.Cells["conta_pagar_receber_id"].Value;
                    String numero_documento = numero_documento_Local.ToString();
                    DateTime data_vencimento = Convert.ToDateTime(data_vencimento_Local);
                    DateTime data_emissao = Convert.ToDateTime(data_emissao_Local);
                    decimal valor = Convert.ToDecimal(valor_Local);
                    int pessoa_id = objeto.pessoa_id;
                    String observacao = observacao_Local.ToString();
                    String Cpf = objeto.DocumentoPessoa.cpfCnpj;
                    String Estado = objeto.EnderecoPessoa.Estado;
                    int conta_pagar_receber_id = Convert.ToInt32(conta_pagar_receber_id_Local);
                    POJOS.ContaReceberImpressao _ContaReceber = new POJOS.ContaReceberImpressao();
                    _ContaReceber.IdContaPagarReceber = conta_pagar_receber_id;
                    _ContaReceber.IdPessoa = pessoa_id;
                    // ToTitleCase leaves all-capital words unchanged, so the text is lowered
                    // first: "JOSE DA SILVA" becomes "Jose Da Silva".
                    _ContaReceber.NomePessoa = culture.TextInfo.ToTitleCase(objeto.nome_pessoa.ToLower());
                    _ContaReceber.Endereco = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.logradouro.ToLower());
                    // The house number is not lowered before title-casing, unlike the other
                    // address parts.
                    _ContaReceber.Numero = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.numero);
                    _ContaReceber.Bairro = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.bairro.ToLower());
                    _ContaReceber.Cidade = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.Cidade.ToLower());
                    _ContaReceber.NumeroDocumento = numero_documento;
                    _ContaReceber.DataEmissao = data_emissao;
                    _ContaReceber.DataVencimento = data_vencimento;
                    _ContaReceber.Valor = valor;
                    _ContaReceber.Observacao = culture.TextInfo.ToTitleCase(observacao);
                    _ContaReceber.ordem = ordem;
                    _ContaReceber.Cpf = Cpf;
                    _ContaReceber.Estado = Estado;
                    _ContaReceber.Cep = objeto.EnderecoPessoa.cep;
                    listaReceber.Add(_ContaReceber);
                    ordem = ordem + 1;
                }
            }
        }

        /// <summary>
        /// Reprint variant that builds a single entry with ordem 1 from the loaded record's fields
        /// instead of the grid. It appends to listaReceber without clearing it first.
        /// </summary>
        private void SelecionaImpressao_REIMPRESAO()
        {
            int ordem = 1;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            POJOS.Pessoa objeto = new POJOS.Pessoa();
            try
            {
                objeto = bll.LocalizarPessoa(ctl_pessoa_id.Text, "tipo_cliente");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            String numero_documento = ctl_numero_documento.Text.ToString();
            DateTime data_vencimento = Convert.ToDateTime(ctl_data_vencimento.Text);
            DateTime data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
            decimal valor = Convert.ToDecimal(ctl_valor.Text);
            int pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
            String observacao = ctl_observacao.Text.ToString();
            String Cpf = objeto.DocumentoPessoa.cpfCnpj;
            String Estado = objeto.EnderecoPessoa.Estado;
            int conta_pagar_receber_id = Convert.ToInt32(ctl_conta_pagar_receber_id.Text);
            POJOS.ContaReceberImpressao _ContaReceber = new POJOS.ContaReceberImpressao();
            _ContaReceber.IdContaPagarReceber = conta_pagar_receber_id;
            _ContaReceber.IdPessoa = pessoa_id;
            _ContaReceber.NomePessoa = culture.TextInfo.ToTitleCase(objeto.nome_pessoa.ToLower());
            _ContaReceber.Endereco = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.logradouro.ToLower());
            _ContaReceber.Numero = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.numero);
            _ContaReceber.Bairro = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.bairro.ToLower());
            _ContaReceber.Cidade = culture.TextInfo.ToTitleCase(objeto.EnderecoPessoa.Cidade.ToLower());
            _ContaReceber.NumeroDocumento = numero_documento;
            _ContaReceber.DataEmissao = data_emissao;
            _ContaReceber.DataVencimento = data_vencimento;
            _ContaReceber.Valor = valor;
            _ContaReceber.Observacao = culture.TextInfo.ToTitleCase(observacao);
            _ContaReceber.ordem = ordem;
            _ContaReceber.Cpf = Cpf;
            _ContaReceber.Estado = Estado;
            _ContaReceber.Cep = objeto.EnderecoPessoa.cep;
            listaReceber.Add(_ContaReceber);
        }
        
        /// <summary>
        /// On every row's pre-paint, all rows are recoloured: checked rows yellow and unchecked
        /// rows white. Rows whose checkbox cell is still null keep their current colour.
        /// </summary>
        private void gridTitulosAbertos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            foreach (DataGridViewRow gridrow in gridTitulosAbertos.Rows)
            {
                if (gridrow.Cells[0].Value != null)
                {
                    if ((bool)gridrow.Cells[0].Value == true)
                    {
                        gridrow.DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else if ((bool)(gridrow.Cells[0].Value) == false)
                    {
                        gridrow.DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// F2 always opens the client search, while Enter opens it only while no client id has been
        /// loaded yet.
        /// </summary>
        private void txtNome_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaCliente();
            }
            if (e.KeyCode == Keys.Enter && ctl_pessoa_id.Text == "") 
            {
                carregaPesquisaCliente();
            }
        }

    }
}
