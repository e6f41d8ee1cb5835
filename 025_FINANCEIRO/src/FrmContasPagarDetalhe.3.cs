/*
 * Drives the accounts-payable detail form: typing an id into ctl_conta_pagar_receber_id fires
 * LocalizarRegistro, which fills the controls from bll, and the delete, edit, reprint and invoice
 * buttons then act on that loaded record. A second area builds a payment: own cheques go into
 * listaChequeProprio, payment methods into listaPagamentoForma, and payables into the static
 * ContaPagarReceberDAO.listaContasPagarReceberPagamento, with limpaPagamentos resetting all of
 * them together. Batch write-offs pass the titles grid and a date and note to bll.BaixaTitulos.
 * Supplier search writes its result through the static ConfiguracaoSistema.CodigoSelecionado.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.Serialization;
using ACBrConfig;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using MaskedNumber;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmContasPagarDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Binds the payment bank-account combo to the accounts of the current company
        /// (UteisEmpresa.IdEmpresa), using a connection that is disposed when the using block ends.
        /// DropDownList stops free text, so only a listed account can be chosen. With Carrega equal
        /// to "S" the selection is cleared after binding so no account starts selected; any other
        /// value keeps whatever row the binding selected.
        /// </summary>
        private void carregaContaBancariaPagamentoSelecionados(string Carrega)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                DAO.CondicaoPagamentoDAO pagamentoDAO = new DAO.CondicaoPagamentoDAO(conn);
                txtContaBancariaPagamentoSelecionados.DropDownStyle = ComboBoxStyle.DropDownList;
                // The query returns id/number pairs, and ValueMember and DisplayMember below map
                // them to SelectedValue and the visible text.
                txtContaBancariaPagamentoSelecionados.DataSource = pagamentoDAO.getDataTable(" SELECT conta_bancaria_id, numero_conta " +
                                                                         " FROM conta_bancaria (NOLOCK) where empresa_id=" + UteisEmpresa.IdEmpresa.ToString());
                txtContaBancariaPagamentoSelecionados.ValueMember = "conta_bancaria_id";
                txtContaBancariaPagamentoSelecionados.DisplayMember = "numero_conta";
                if (Carrega == "S")
                {
                    txtContaBancariaPagamentoSelecionados.SelectedIndex = -1;
                }
                txtContaBancariaPagamentoSelecionados.Update();
            }
        }

        /// <summary>
        /// F3 asks for confirmation and then resets every payment entry through limpaPagamentos.
        /// </summary>
        private void FrmContasPagarDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                if (System.Windows.Forms.MessageBox.Show("Deseja realmente rafazer os pagamentos? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    limpaPagamentos();
                }
            }
        }

        /// <summary>
        /// Returns the payment area to its starting state: cheque grids, payment-method list,
        /// totals, combos and the cheque quantity are all reset, and the payment date is set to the
        /// server date. The bank-account combo is left unbound and empty, so
        /// carregaContaBancariaPagamentoSelecionados must run again before an account can be
        /// chosen.
        /// </summary>
        private void limpaPagamentos()
        {
            gridChequeProprio.DataSource = null;
            ctl_conta_bancaria_id.SelectedValue = -1;
            txtValorChequeProprio.Text = "0";

            gridChequeTerceiro.DataSource = null;
            txtTotalChequeTerceiro.Text = "0";
            // The grid is unbound before listaPagamentoForma is cleared so it no longer shows rows
            // from the emptied list.
            gridSaidaPagamento.DataSource = null;
            listaPagamentoForma.Clear();
            ctl_forma_pagamento_id.SelectedValue = -1;
            txtValorForma.Text = "0";
            txtPagamentoSelecionados.Text = UteisForms.DataServidor().ToString();
            txtLocalPagamentoSelecionados.SelectedValue = -1;
            txtContaBancariaPagamentoSelecionados.SelectedValue = -1;
            txtContaBancariaCheque.SelectedIndex = -1;
            // DataSource is set to null first because WinForms does not allow Items to be changed
            // while a combo is data-bound.
            txtContaBancariaPagamentoSelecionados.DataSource = null;
            txtContaBancariaPagamentoSelecionados.Items.Clear();
            // Column 8 of the selected payables is zeroed here, before txtTotalPago is reset and
            // TotalPagamentoSelecionados runs, so those two steps see the zeroed values.
            cancelaValores();

            txtTotalPago.Text = "0";
            TotalPagamentoSelecionados();

            //cheque 
            txtQuantidadeCh.Text = "1";
            txtTotalContaMovimentacao.Text = "0";
            gridContaMovimentacao.DataSource = null;
        }

        /// <summary>
        /// Sets cell index 8 to decimal zero in every row of gridPagamentoSelecionado. The cell is
        /// chosen by position, so a change in column order changes which value is cleared. On an
        /// empty grid nothing happens.
        /// </summary>
        private void cancelaValores()
        {
            if (gridPagamentoSelecionado.Rows.Count > 0)
            {
                for (int i = 0; i <= gridPagamentoSelecionado.Rows.Count - 1; i++)
                {
                    gridPagamentoSelecionado.Rows[i].Cells[8].Value = 0m;
                }
            }
        }

        /// <summary>
        /// Splits the value typed in txtValorChequeProprio evenly into txtQuantidadeCh own cheques
        /// and binds them to gridChequeProprio. Quantity and value must be above zero and an
        /// account must be chosen. Convert.ToInt32 throws a FormatException on non-numeric quantity
        /// text, and nothing in this method catches it.
        /// </summary>
        private void btnGerarCheque_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente emitir cheque próprio? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (Convert.ToInt32(txtQuantidadeCh.Text) <= 0)
                {
                    MessageBox.Show("Quantidade tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (txtValorChequeProprio.Value <= 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The account is checked through the combo's visible text. An empty text means no
                // account was chosen.
                if (txtContaBancariaCheque.Text == "")
                {
                    MessageBox.Show("Conta Bancária é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (txtValorChequeProprio.Value < 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The grid is unbound before the list is cleared, so each run replaces the earlier
                // cheques instead of adding to them.
                gridChequeProprio.DataSource = null;
                listaChequeProprio.Clear();

                // The division is decimal and nothing rounds it: 1000 over 3 cheques gives
                // 333.3333… on each cheque.
                decimal valor = txtValorChequeProprio.Value / Convert.ToInt32(txtQuantidadeCh.Text);

                int i = 1;
                // Due dates step by 30 days from the server date. With 3 cheques they fall at +30,
                // +60 and +90 days.
                int diasVencimento = 30;
                while (i <= Convert.ToInt32(txtQuantidadeCh.Text))
                {
                    ChequeProprio cheque = new ChequeProprio();
                    cheque.Numero = "";
                    cheque.Valor = valor;
                    cheque.Vencimento = UteisForms.DataServidor().AddDays(diasVencimento);
                    // Unboxes SelectedValue as int, so the combo's value member has to hold int
                    // values.
                    cheque.ContaBancaria = (int)txtContaBancariaCheque.SelectedValue;
                    // Every generated cheque gets department 1.
                    cheque.Departamento = 1;
                    listaChequeProprio.Add(cheque);
                    i++;
                    diasVencimento = diasVencimento + 30;
                }
                // The list is bound directly, and formataChequeProprio then applies the column
                // layout to the new columns.
                gridChequeProprio.DataSource = listaChequeProprio;
                formataChequeProprio();
            }
        }

        /// <summary>
        /// Builds five column descriptors (Número, Valor, Vencimento, Conta bancaria, Departamento)
        /// in grid column order and hands them to UteisForms.formataGrade1. The list is cleared
        /// first so a repeated cheque generation does not stack descriptors. The shared
        /// formataColunaDataGrid field is replaced with a new instance before each Add, so every
        /// list entry is its own object.
        /// </summary>
        private void formataChequeProprio()
        {
            al_colunasChequeProprio.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeProprio.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeProprio.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeProprio.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta bancaria";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeProprio.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeProprio.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridChequeProprio, al_colunasChequeProprio);
        }

        /// <summary>
        /// Writes off one payable from the current payment individually. This runs only when
        /// PagamentoDAO.IdPagamento is set. When the grid holds exactly one row, the user is asked
        /// to redo the payment instead.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PagamentoDAO.IdPagamento != 0)
            {
                if (gridPagamentoSelecionado.RowCount == 1)
                {
                    MessageBox.Show("Por favor refaça o pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Cell 0 holds the payable id and cell 1 the document number shown in the
                // confirmation.
                int idContaPagarReceber = Convert.ToInt32(gridPagamentoSelecionado.CurrentRow.Cells[0].Value.ToString());
                string documento = gridPagamentoSelecionado.CurrentRow.Cells[1].Value.ToString();
                if (System.Windows.Forms.MessageBox.Show("Confirma a baixa individual do documento " + documento + "? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // On success the whole payment entry is reset and BaixaIndividual is flagged
                    // "S".
                    if (bll.BaixaIndividual(idContaPagarReceber))
                    {
                        limpaPagamentos();
                        BaixaIndividual = "S";
                    }
                    // The row is removed from the static list whatever BaixaIndividual returned.
                    // CurrentRow.Index matches the list index because the grid is bound straight
                    // to this list. Rebinding through null makes the grid read the shortened list,
                    // and formaPagamentoSelecionado reapplies the layout.
                    ContaPagarReceberDAO.listaContasPagarReceberPagamento.RemoveAt(gridPagamentoSelecionado.CurrentRow.Index);
                    gridPagamentoSelecionado.DataSource = null;
                    gridPagamentoSelecionado.DataSource = ContaPagarReceberDAO.listaContasPagarReceberPagamento;
                    formaPagamentoSelecionado();
                }
            }
        }

        /// <summary>
        /// Writes off every title in gridBaixaTitulosSelecionados with a single date and
        /// observation. Both the date and the observation are required.
        /// </summary>
        private void btnBaixaTitulos_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Confirma a Baixa? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                DateTime DataBaixaTitulos = Convert.ToDateTime(txtDataBaixaTitulos.Text);
                if (txtObservacaoBaixaTitulos.Text == "")
                {
                    MessageBox.Show("Observação é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                try
                {
                    // Only the payment date and the upper-cased observation travel in this object.
                    // Everything else comes from the grid passed to BaixaTitulos.
                    ContaPagarReceber conta = new ContaPagarReceber();
                    conta.data_pagamento = Convert.ToDateTime(txtDataBaixaTitulos.Text);
                    conta.observacao = txtObservacaoBaixaTitulos.Text.ToUpper();

                    bll.BaixaTitulos(gridBaixaTitulosSelecionados, conta);

                    // After success the grid, the static listaBaixaTitulos, the observation and
                    // the total are cleared so the same titles cannot be submitted twice. Any
                    // exception from BaixaTitulos is shown by its message and leaves them in
                    // place.
                    MessageBox.Show("Baixa efetuada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gridBaixaTitulosSelecionados.DataSource = null;
                    ContaPagarReceberDAO.listaBaixaTitulos.Clear();
                    txtObservacaoBaixaTitulos.Clear();
                    ((Control)txtTotalBaixaTitulos).Text = "0";

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Every text change reloads the form, including intermediate values while typing and the
        /// blank set by btnEditar_Click.
        /// </summary>
        private void ctl_conta_pagar_receber_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        /// <summary>
        /// Loads the payable whose id is in ctl_conta_pagar_receber_id. Tag holds "0" while loading
        /// and becomes "" only when the load ends without an exception; after an error it stays
        /// "0".
        /// </summary>
        private void LocalizarRegistro()
        {
            ctl_conta_pagar_receber_id.Tag = "0";

            try
            {
                String id_registro = ctl_conta_pagar_receber_id.Text;
                ContaPagarReceber conta_pagar_receber = null;

                // All text boxes are cleared before the lookup, so an unknown id leaves the form
                // blank instead of showing the previous record.
                UteisForms.limparTextBoxes(this);

                conta_pagar_receber = bll.LocalizarRegistro(id_registro);

                if (conta_pagar_receber != null)
                {
                    ctl_pessoa_id.Text = conta_pagar_receber.pessoa_id.ToString();
                    ctl_nf_entrada_id.Text = conta_pagar_receber.nf_entrada_id.ToString();
                    ctl_valor_nota.Text = conta_pagar_receber.valor_nota.ToString();
                    ctl_plano_conta_id.SelectedValue = conta_pagar_receber.plano_conta_id;
                    ctl_tipo_documento_id.SelectedValue = conta_pagar_receber.tipo_documento_id;
                    ctl_numero_documento.Text = conta_pagar_receber.numero_documento;
                    // A DateTimePicker cannot hold null, so missing dates show the current date.
                    ctl_data_emissao.Value = conta_pagar_receber.data_emissao ?? DateTime.Now;
                    ctl_data_vencimento.Value = conta_pagar_receber.data_vencimento ?? DateTime.Now;
                    ctl_valor_documento.Text = conta_pagar_receber.valor_documento.ToString();
                    ctl_valor.Text = conta_pagar_receber.valor.ToString();
                    // Keeps the due date and value as loaded, taken from the controls' text, so
                    // later code can compare against the original.
                    data_vencimento_inicial = ctl_data_vencimento.Text;
                    valor_inicial = ctl_valor.Text;

                    ctl_data_pagamento.Text = conta_pagar_receber.data_pagamento.ToString();
                    ctl_valor_pago.Text = conta_pagar_receber.valor_pago.ToString();
                    ctl_valor_juros.Text = conta_pagar_receber.valor_juros.ToString();
                    ctl_valor_desconto.Text = conta_pagar_receber.valor_desconto.ToString();
                    ctl_observacao.Text = conta_pagar_receber.observacao;

                    // Bank account, payment method and payment place are loaded only for records
                    // that have a payment date. Otherwise the combos are left as they were.
                    if (conta_pagar_receber.data_pagamento != null)
                    {
                        ctl_conta_bancaria_id.SelectedValue = conta_pagar_receber.conta_bancaria_id;
                        ctl_forma_pagamento_id.SelectedValue = conta_pagar_receber.forma_pagamento_id;
                        ctl_local_pagamento_id.SelectedValue = conta_pagar_receber.local_pagamento_id;
                    }

                    ctl_pagamento_id.Text = conta_pagar_receber.pagamento_id.ToString();

                    //LITCAR LOGIN DE QUEM FEZ BAIXA id, nome_login
                    string b_nome_login = "";
                    // The audit line reads "<date/time> - <user id> <login>". The login part is
                    // empty when RetornaLoginBaixa returns null, e.g. "… - 7 " for user 7 with no
                    // login found.
                    if (conta_pagar_receber.data_hora_baixa.ToString() != "")
                    {
                        Login login_baixa = bll.RetornaLoginBaixa(conta_pagar_receber.usuario_baixa_id);
                        if (login_baixa != null)
                        {
                            b_nome_login = login_baixa.nome_login;
                        }
                        ctl_dados_baixa.Text = conta_pagar_receber.data_hora_baixa.ToString() + " - " + conta_pagar_receber.usuario_baixa_id.ToString() + " " + b_nome_login;
                    }
                    else
                    {
                        ctl_dados_baixa.Text = "";
                    }

                    //Traz rateio 
                    ContaPagarReceberRateio rateio = null;

                    // Only the cost centre of the returned apportionment is shown. When none is
                    // found the combo is left unchanged.
                    rateio = bll.LocalizarRegistroRateio(conta_pagar_receber.conta_pagar_receber_id.ToString());

                    if (rateio != null)
                    {
                        ctl_centro_custo_id.SelectedValue = rateio.IdCentroCusto;
                    }

                }
                ctl_conta_pagar_receber_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Deletion is refused for settled records (the payment date text parses as a date) and for
        /// records created from an incoming invoice (nf_entrada_id &gt; 0). An empty id does
        /// nothing.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (UteisForms.IsDate(ctl_data_pagamento.Text))
            {
                MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if ((ctl_nf_entrada_id.Text != "") && (Convert.ToInt32(ctl_nf_entrada_id.Text) > 0))
            {
                MessageBox.Show("Documento não pode ser alterado!\nLançamento originado de uma nota fiscal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (ctl_conta_pagar_receber_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// After confirmation, sends the identifying fields plus this form's Name to
        /// bll.ExcluirRegistro. The form is cleared only when that returns true, and any conversion
        /// or business-layer exception is shown as a message.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_conta_pagar_receber_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    ContaPagarReceber contaPagarReceber = new ContaPagarReceber();
                    contaPagarReceber.conta_pagar_receber_id = Convert.ToInt32(ctl_conta_pagar_receber_id.Text);
                    contaPagarReceber.numero_documento = ctl_numero_documento.Text;
                    contaPagarReceber.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                    contaPagarReceber.nome_pessoa = txtNome.Text;
                    contaPagarReceber.valor = ctl_valor_documento.Value;
                    contaPagarReceber.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                    contaPagarReceber.data_vencimento = Convert.ToDateTime(ctl_data_vencimento.Text);
                    contaPagarReceber.nf_entrada_id = Convert.ToInt32(ctl_nf_entrada_id.Text);

                    if (bll.ExcluirRegistro(contaPagarReceber, this.Name))
                    {
                        limpaCampos();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The static payables flag "CP" is set before FrmParcelamento is opened by name through
        /// MenuSistema.
        /// </summary>
        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            FrmParcelamento.TipoContaRecebePagar = "CP";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmParcelamento", "", UteisForms.ModuloSistema);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Accepts only digits, comma and backspace (char 8). Any other key is swallowed.
        /// </summary>
        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each non-empty change looks the person up by code through buscaPessoa.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                buscaPessoa(ctl_pessoa_id.Text, "");
            }
        }

        private void ctl_valor_documento_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Delegates to the payment-confirmation handler, passing null as both sender and event
        /// args.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
           btnConfirmarPagamento_Click(null, null);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears only the selection; the payment-place list stays loaded.
        /// </summary>
        private void btnRemoveLocalPagamento_Click(object sender, EventArgs e)
        {
            txtLocalPagamentoSelecionados.SelectedIndex = -1;
        }

        /// <summary>
        /// Clears only the selection; the bank-account list stays loaded.
        /// </summary>
        private void button2_Click_2(object sender, EventArgs e)
        {
            txtContaBancariaPagamentoSelecionados.SelectedIndex = -1;
        }

        /// <summary>
        /// For a new record (no id yet) the document value mirrors the value. Once a record is
        /// loaded, the two fields are independent.
        /// </summary>
        private void ctl_valor_TextChanged(object sender, EventArgs e)
        {
            if (ctl_conta_pagar_receber_id.Text == "")
            {
                ctl_valor_documento.Text = ctl_valor.Text;
            }
        }

        /// <summary>
        /// F2 always opens the supplier search. Enter opens it only when no person code is filled
        /// in.
        /// </summary>
        private void txtNomeSelecionados_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoaSelecionado();
            }

            if (e.KeyCode == Keys.Return)
            {
                if (ctl_pessoa_id.Text == "")
                {
                    carregaPesquisaPessoaSelecionado();
                }
            }
        }

        /// <summary>
        /// Opens the standard search restricted to suppliers (tipo_fornecedor = 'S') joined to
        /// their documents. The hashtable maps each caption to the SQL column searched, and the
        /// captions match the column descriptors added below.
        /// </summary>
        private void carregaPesquisaPessoaSelecionado()
        {
            Hashtable hs_campoPesquisa = new Hashtable();
            hs_campoPesquisa.Add("Código", "P.pessoa_id");
            hs_campoPesquisa.Add("Nome", "P.nome_pessoa");
            hs_campoPesquisa.Add("Razão Social", "P.razao_social");
            hs_campoPesquisa.Add("CPF|CNPJ", "PD.cpfcnpj");
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            string stSqlPesquisa = "SELECT P.pessoa_id " +
                                 " , P.nome_pessoa " +
                                 " , P.razao_social " +
                                 " , PD.cpfcnpj" +
                                 " FROM pessoa P (NOLOCK) " +
                                 "  INNER JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = P.pessoa_id) " +
                                 " WHERE P.tipo_fornecedor = 'S' " +
                                 " ";

            FrmPesquisaPadrao f_psp = new FrmPesquisaPadrao("FrmContasPagarDetalhe", "detalhe", hs_campoPesquisa,
                    txtNomeSelecionados.Text, "Código", "pessoa", al_colunasPesquisa, stSqlPesquisa, "Razão Social", "P.nome_pessoa", 0, "R", "",true);
            // The shared code is cleared before the modal dialog, so closing it without choosing
            // writes "" instead of a code from an earlier search.
            ConfiguracaoSistema.CodigoSelecionado = "";
            f_psp.ShowDialog();
            txtCodFornecedorSelecionados.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtCodFornecedorSelecionados.Focus();

        }

        /// <summary>
        /// Opens the originating incoming invoice, only when the record is linked to one.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if ((ctl_nf_entrada_id.Text != "") && (Convert.ToInt32(ctl_nf_entrada_id.Text) > 0))
            {
                MenuSistema.menuPrincipal("ESTOQUE.FrmNfEntradaDetalhe", ctl_nf_entrada_id.Text, "RETAGUARDA");
            }
        }

        /// <summary>
        /// Opens the financial-data editor for the loaded record. Settled records can be edited
        /// only by the user named ADMIN. Without the editar_lancamento_financeiro permission
        /// another user must log in, and that user's id is the one checked and passed on. An empty
        /// login id means the login was abandoned.
        /// </summary>
        private void btnEditar_Click(object sender, EventArgs e)
        {
            if (ctl_conta_pagar_receber_id.Text == "")
            {
                return;
            }
            if ((ConfigRetaguarda.NomeUsuario != "ADMIN") && (UteisForms.IsDate(ctl_data_pagamento.Text)))
            {
                MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            int id_usuario = ConfigRetaguarda.IdLogin;
            if (!UteisForms.Permissoes("C", "editar_lancamento_financeiro", ConfigRetaguarda.IdLogin, "R"))
            {
                FrmLogin frm = new FrmLogin();
                frm.ShowDialog();
                if (frm.txtIdLogin.Text == "")
                {
                    return;
                }
                id_usuario = Convert.ToInt32(frm.txtIdLogin.Text);
                if (!UteisForms.Permissoes("C", "editar_lancamento_financeiro", id_usuario, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a : Editar Lançamento Financeiro ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            string id_conta_pagar_receber = ctl_conta_pagar_receber_id.Text;

            FrmAlterarDadosFinanceiro frmAlterar = new FrmAlterarDadosFinanceiro(Convert.ToInt32(ctl_conta_pagar_receber_id.Text), id_usuario, "P");
            frmAlterar.ShowDialog();
            // TextChanged fires only on a real change, so the id is blanked and then restored. The
            // second change makes LocalizarRegistro reload the record with the edits, and the
            // first one runs it with an empty id.
            ctl_conta_pagar_receber_id.Text = "";
            ctl_conta_pagar_receber_id.Text = id_conta_pagar_receber;

        }

        /// <summary>
        /// Applies the dd/MM/yyyy display once a value has been set.
        /// </summary>
        private void ctl_data_vencimento_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_vencimento.Format = DateTimePickerFormat.Custom;
            ctl_data_vencimento.CustomFormat = "dd/MM/yyyy";
        }

        /// <summary>
        /// Applies the dd/MM/yyyy display once a value has been set.
        /// </summary>
        private void ctl_data_emissao_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_emissao.Format = DateTimePickerFormat.Custom;
            ctl_data_emissao.CustomFormat = "dd/MM/yyyy";
        }

        /// <summary>
        /// Opens the person's registration only for a positive code. An empty code shows a prompt
        /// instead.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                if (Convert.ToInt32(ctl_pessoa_id.Text) > 0)
                {
                    MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", ctl_pessoa_id.Text, "RETAGUARDA");
                }
            }
            else
                MessageBox.Show("Por favor selecione o cliente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A reprint is offered only when something has been paid (valor pago above zero) and the
        /// user confirms.
        /// </summary>
        private void btnReimpressaoRecibo_Click(object sender, EventArgs e)
        {
            if (ctl_valor_pago.Value > 0)
            {
                if (System.Windows.Forms.MessageBox.Show("Deseja Reiimprimir comprovante de Pagamento ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ReimImprimePagamento();
                }
            }
        }

        /// <summary>
        /// On an explicit dispose the designer's component container is released, then the base
        /// form disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
