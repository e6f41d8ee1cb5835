/*
 * Implements the payment-entry side of the receivables detail form, where the user splits the
 * amount due across one or more payment methods and then confirms the receipt. lancamentoPagamento
 * checks and adds each method: setValores loads the method record into rmFormaPagamento and
 * prepares what its destino needs (a bank-movement preview, cheque fields or a vale-crédito
 * check), and validaPagamentoForma rejects repeats. Each accepted entry goes into
 * listaRecebimentoForma, which is bound to gridSaidaPagamento; the grid's total drives
 * txtTotalPago, and its change handler keeps txtRestante in step. btnConfirmarPagamento only
 * proceeds when txtRestante is zero, then hands the grids and a filled
 * ContaPagarReceberDadosPagRec to bll.GeraRecebimento. The receipt and collection-letter printers
 * build header text from form fields and show report dialogs.
 */
using BLL;
using DB;
using FINANCEIRO;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmContasReceberDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Adds the amount in txtValorForma as a new entry for the selected payment method. The
        /// checks run in this order because setValores loads rmFormaPagamento, and both
        /// validaPagamentoForma and the later code read its destino and fixed account. Any failed
        /// check returns before the list or the grid is touched.
        /// </summary>
        private void lancamentoPagamento()
        {
            if (txtFormaSelecionados.Text == "")
            {
                MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Besides validating, this has side effects that depend on the method's destino: it
            // fills the bank-movement preview grid, the cheque fields or the vale-crédito value.
            if (setValores(Convert.ToInt32(txtFormaSelecionados.SelectedValue), txtValorForma.Value) == false)
            {
                return;
            }
            if (validaPagamentoForma(Convert.ToInt32(txtFormaSelecionados.SelectedValue), rmFormaPagamento.destino) == false)
            {
                return;
            }
            // A method with a fixed receiving account forces that account into the bank combo, so
            // the entry built below records it even if the user picked another one.
            if (rmFormaPagamento.conta_bancaria_recebimento_Id != 0)
            {
                txtContaBancariaPagamentoSelecionados.SelectedValue = rmFormaPagamento.conta_bancaria_recebimento_Id;
            }

            // The running total may reach but not exceed the amount due. Example: with 100.00 due,
            // 60.00 already entered and 50.00 typed, 110.00 > 100.00, so the entry is refused;
            // 40.00 would be accepted.
            if ((txtTotalPago.Value + txtValorForma.Value) > txtTotalPagar.Value)
            {
                MessageBox.Show("Valor supeior ao valor Total da Nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Clearing the DataSource first and binding the list again after the Add makes the
            // grid rebind and show the grown list.
            gridSaidaPagamento.DataSource = null;
            rmRecebimentoForma = new RecebimentoForma();


            // With no account selected the entry stores 0, which btnConfirmarPagamento later reads
            // from the row's IdContaBancaria cell.
            if (txtContaBancariaPagamentoSelecionados.SelectedValue != null)
            {
                rmRecebimentoForma.IdContaBancaria = Convert.ToInt32(txtContaBancariaPagamentoSelecionados.SelectedValue);
            }
            else
            {
                rmRecebimentoForma.IdContaBancaria = 0;
            }

            // Both ids are 0 because the entry is not saved yet; saving happens later through
            // bll.GeraRecebimento.
            rmRecebimentoForma.IdRecebimentoForma = 0;
            rmRecebimentoForma.IdPagamento = 0;
            rmRecebimentoForma.IdFormaPagamento = Convert.ToInt32(txtFormaSelecionados.SelectedValue);
            rmRecebimentoForma.FormaPagamento = txtFormaSelecionados.Text;
            rmRecebimentoForma.Valor = txtValorForma.Value;
            // Destino is copied from the loaded method record, not from the combo, so
            // validaPagamentoForma and btnConfirmarPagamento can test it per row.
            rmRecebimentoForma.Destino = rmFormaPagamento.destino;
            listaRecebimentoForma.Add(rmRecebimentoForma);
            gridSaidaPagamento.DataSource = listaRecebimentoForma;
            formataPagamentoForma();
            // Writing "0" first means the next assignment is a text change, so
            // txtTotalPago_TextChanged runs and recomputes txtRestante from the new grid total.
            txtTotalPago.Text = "0";
            txtTotalPago.Text = TotalPagamentoForma().ToString();
            // limpaDados sets the value to "0", and the next line then pre-fills it with what is
            // still owed. Example: 100.00 due and 60.00 entered leaves 40.00 ready for the next
            // method.
            limpaDados();
            txtValorForma.Text = txtRestante.Text;
        }


        /// <summary>
        /// Scans the rows already entered and returns false, after a message, on the first
        /// conflict. A method may appear only once, and destinos "4" and "3" may each appear in
        /// only one row. It reads the method id from cell 1 and the destino from cell 5, so it
        /// depends on the grid's column order. An empty grid always passes.
        /// </summary>
        private bool validaPagamentoForma(int IdFormaPagamento, string Destino)
        {
            if (gridSaidaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= (gridSaidaPagamento.Rows.Count - 1); i++)
                {
                    // A cell whose Value is null would throw here; every row added by
                    // lancamentoPagamento has all of these properties set.
                    int ctl_forma_pgto = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                    string destino = gridSaidaPagamento.Rows[i].Cells[5].Value.ToString();

                    if (ctl_forma_pgto == IdFormaPagamento)
                    {
                        MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // This compares the candidate's destino (parameter) with the row's destino
                    // (local). Both must be "4" to block, so one destino-4 entry can sit alongside
                    // other methods.
                    if (Destino == "4" && destino == "4")
                    {
                        MessageBox.Show("Forma pagamento Cheques Recebidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (Destino == "3" && destino == "3")
                    {
                        MessageBox.Show("Forma pagamento Cheques Emitidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds up cell 3 (the value column) of every row in the payment grid; with no rows it
        /// returns 0. lancamentoPagamento uses the result to set txtTotalPago.
        /// </summary>
        private decimal TotalPagamentoForma()
        {
            decimal total = 0;

            if (gridSaidaPagamento.Rows.Count > 0)
            {
                for (int i = 0; i <= (gridSaidaPagamento.Rows.Count - 1); i++)
                {
                    total += Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value);
                }

            }
            return total;
        }

        /// <summary>
        /// Setting SelectedValue to -1 leaves the method combo with nothing selected, so the next
        /// entry needs a fresh choice.
        /// </summary>
        private void limpaDados()
        {
            txtFormaSelecionados.SelectedValue = -1;
            txtValorForma.Text = "0";
        }

        /// <summary>
        /// Rebuilds the column settings for the payment grid and passes them to
        /// UteisForms.formataGrade1. The entries are listed in the grid's column order. Only "Id.",
        /// "Forma de Pagamento" and "Valor" are left without the InvisivelColuna "x" mark; the rest
        /// stay in the grid but are hidden, and other methods still read them by index or name.
        /// </summary>
        private void formataPagamentoForma()
        {
            // Clearing first matters because the list is a shared field that would otherwise keep
            // growing on each call.
            al_colunasRecebimentoForma.Clear();
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Nf";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Destino";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta Bancaria";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoForma.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            UteisForms.formataGrade1(gridSaidaPagamento, al_colunasRecebimentoForma);
        }

        /// <summary>
        /// Loads the method record for IdFormaPagamento into rmFormaPagamento and prepares the form
        /// for its destino. Returns false when a rule fails or any exception is raised; the
        /// exception's message is shown to the user. lancamentoPagamento calls it before any other
        /// check that needs rmFormaPagamento.
        /// </summary>
        private bool setValores(int IdFormaPagamento, decimal Valor)
        {
            try
            {
                rmFormaPagamento = bll.LocalizarRegistrFormaPagamento(IdFormaPagamento.ToString());
                if (rmFormaPagamento != null)
                {
                    // For destino "1", a bank account is required only when ReceberConta1para1 is
                    // "N". The grid then gets a one-row preview of the movement, with the typed
                    // value as a credit and zero as the debit.
                    if (rmFormaPagamento.destino == "1")
                    {
                        if (ConfiguracaoSistema.ReceberConta1para1 == "N" && (txtContaBancariaPagamentoSelecionados.SelectedIndex == -1))
                        {
                            MessageBox.Show("Seleciona a Conta Bancária !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        gridContaMovimentacao.DataSource = null;
                        // A new ArrayList is bound each time, so the preview always shows just the
                        // current method's movement.
                        ArrayList formaPagamento = new ArrayList();
                        ContaMovimentacaoFormaPagamento alContaMoviemntacao = new ContaMovimentacaoFormaPagamento();
                        alContaMoviemntacao.FormaPagamento = txtFormaSelecionados.Text;
                        alContaMoviemntacao.NomeContaBancaria = txtContaBancariaPagamentoSelecionados.Text;
                        alContaMoviemntacao.DataLancamento = null;
                        alContaMoviemntacao.ValorDebito = 0;
                        alContaMoviemntacao.ValorCredito = txtValorForma.Value;
                        alContaMoviemntacao.Observacao = "";
                        formaPagamento.Add(alContaMoviemntacao);
                        gridContaMovimentacao.DataSource = formaPagamento;
                        formataContaMovimentacao();
                    }
                    // For destino "4" the cheque panel is primed: the value comes from the
                    // parameter, the issuer code from ctl_pessoa_id, and the condition combo is
                    // reloaded.
                    if (rmFormaPagamento.destino == "4")
                    {
                        txtValorCheque.Text = Valor.ToString();
                        txtCodEmitente.Text = ctl_pessoa_id.Text;
                        carregaComboCheque(IdFormaPagamento);
                    }
                }

                // Destino "6" checks the client's vale-crédito balance against the typed value
                // before accepting it; a missing client or a low balance returns false.
                if (rmFormaPagamento.destino == "6") //Vale Credito
                {
                    if (!ConsultarSaldoValeCredito(Convert.ToInt32(IdCliente), txtValorForma.Value))
                    {
                        return false;
                    }

                    txtValorValeCredito.Text = Valor.ToString();
                }

                conexaoSQL.Close();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false, after a message, when PessoaId is 0 or the balance from
        /// UteisForms.VerificaLimiteValeCredito is below valor. A balance equal to valor passes.
        /// Exceptions are rethrown to the caller, and setValores catches and shows them.
        /// </summary>
        private bool ConsultarSaldoValeCredito(int PessoaId, decimal valor)
        {
            if (PessoaId == 0)
            {
                MessageBox.Show("Informe o cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            try
            {
                decimal valor_vale_credito = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(PessoaId));
                if (valor_vale_credito < valor)
                {
                    // The balance is shown with the "##,##0.00" pattern, so 1234.5 appears as
                    // 1,234.50 (the separators follow the current culture).
                    MessageBox.Show("Saldo de Vale Crédito: " + valor_vale_credito.ToString("##,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Resets the bank-account combo to enabled, reloaded and unselected, then reloads the
        /// method record. When the method is destino "1", shown in receivables, and has a fixed
        /// account above 0, that account is selected and the combo is locked. Errors are shown in a
        /// message, not thrown.
        /// </summary>
        private void LocalizarFormaPagamento(int IdFormaPagamento)
        {
            try
            {
                txtContaBancariaPagamentoSelecionados.Enabled = true;
                carregaContaBancariaPagamentoSelecionados("S");
                rmFormaPagamento = bll.LocalizarRegistrFormaPagamento(IdFormaPagamento.ToString());
                if ((rmFormaPagamento != null) && rmFormaPagamento.destino == "1" && rmFormaPagamento.exibir_conta_recebimento == "S")
                {
                    if (rmFormaPagamento.conta_bancaria_recebimento_Id > 0)
                    {
                        txtContaBancariaPagamentoSelecionados.SelectedValue = rmFormaPagamento.conta_bancaria_recebimento_Id;
                        txtContaBancariaPagamentoSelecionados.Enabled = false;
                        string valor_setado = txtContaBancariaPagamentoSelecionados.Text;
                    }
                    else
                    {
                        carregaContaBancariaPagamentoSelecionados("S");
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the payment-condition combo used by GerarCheque and leaves nothing selected, so
        /// GerarCheque sends 0 unless the user picks a condition.
        /// </summary>
        private void carregaComboCheque(int IdFormaPagamento)
        {
            try
            {
                txtCondicaoCheque = UteisForms.carregaCombo("SELECT condicao_pagamento_id , nome_condicao_pagamento   FROM condicao_pagamento (NOLOCK) ", txtCondicaoCheque, "condicao_pagamento_id", "nome_condicao_pagamento");
                txtCondicaoCheque.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Loads the active bank accounts of the current company (UteisEmpresa.IdEmpresa) into the
        /// combo. Passing "S" also clears the selection; any other value keeps whatever selection
        /// carregaCombo left.
        /// </summary>
        private void carregaContaBancariaPagamentoSelecionados(string Carrega)
        {
            try
            {
                txtContaBancariaPagamentoSelecionados = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) where inativo = 'N' AND empresa_id=" + UteisEmpresa.IdEmpresa.ToString(), txtContaBancariaPagamentoSelecionados, "conta_bancaria_id", "numero_conta");
                if (Carrega == "S")
                {
                    txtContaBancariaPagamentoSelecionados.SelectedIndex = -1;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Loads the bank, payment-location and payment-method combos, each with nothing selected.
        /// The method list is limited to methods flagged for receivables and leaves out destinos
        /// "2", "3" and "7", so those can never be entered through lancamentoPagamento.
        /// </summary>
        private void carregaComboSelecionados()
        {
            try
            {
                txtBanco = UteisForms.carregaCombo("select banco_id , nome_banco from banco (NOLOCK)", txtBanco, "banco_id", "nome_banco");
                txtBanco.SelectedIndex = -1;
                txtLocalPagamentoSelecionados = UteisForms.carregaCombo("SELECT local_pagamento_id , nome_local_pagamento  FROM local_pagamento (NOLOCK)", txtLocalPagamentoSelecionados, "local_pagamento_id", "nome_local_pagamento");
                txtLocalPagamentoSelecionados.SelectedIndex = -1;
                txtFormaSelecionados = UteisForms.carregaCombo("SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) WHERE exibir_conta_recebimento = 'S' AND destino not in ('2' , '3', '7')", txtFormaSelecionados, "forma_pagamento_id", "nome_forma_pagamento");
                txtFormaSelecionados.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Keeps txtRestante equal to the amount due minus the amount entered. Example: 100.00 due
        /// and 60.00 paid gives 40.00. btnConfirmarPagamento requires this to be exactly 0.
        /// </summary>
        private void txtTotalPago_TextChanged(object sender, EventArgs e)
        {
            txtRestante.Text = (txtTotalPagar.Value - txtTotalPago.Value).ToString();
        }

        /// <summary>
        /// Asks for confirmation, then requires a positive cheque value and filled issuer account,
        /// bank, branch and issuer code before generating the cheques. Each failed check shows a
        /// message and stops.
        /// </summary>
        private void btnGerarCheque_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente gerar cheque? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (txtValorCheque.Value <= 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtValorCheque.Value < 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtContaEmitente.Text == "")
                {
                    MessageBox.Show("Conta Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtBanco.Text == "")
                {
                    MessageBox.Show("Conta Bancária do Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtAgencia.Text == "")
                {
                    MessageBox.Show("Agência do Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtCodEmitente.Text == "")
                {
                    MessageBox.Show("Emitente é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                GerarCheque();
            }
        }

        /// <summary>
        /// Asks bll.GerarCheque for the cheque rows and binds them to gridCheque, which
        /// btnConfirmarPagamento later passes to GeraRecebimento. The grid is cleared first, so a
        /// failure (for example a non-numeric quantity or an invalid date in
        /// txtPagamentoSelecionados) leaves it empty and shows the error.
        /// </summary>
        private void GerarCheque()
        {
            gridCheque.DataSource = null;

            try
            {
                int condicao_pagamentoId = 0;

                // An empty condition combo sends 0 as the condition id.
                if (txtCondicaoCheque.Text != "")
                {
                    condicao_pagamentoId = (int)txtCondicaoCheque.SelectedValue;
                }
                gridCheque.DataSource = bll.GerarCheque(condicao_pagamentoId, int.Parse(txtQuantidadeCheque.Text), Convert.ToDateTime(txtPagamentoSelecionados.Text), txtValorCheque.Value, 0, 1, txtAgencia.Text, (int)txtBanco.SelectedValue, Convert.ToInt32(txtCodEmitente.Text), txtContaEmitente.Text);
                formataChequeProprio();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Formats gridCheque in two passes. The first call to formataGrade1 applies the four
        /// leading columns, with "Departamento" hidden. The bank, branch, issuer and account
        /// columns are then appended as hidden entries, and the full list is applied again.
        /// </summary>
        private void formataChequeProprio()
        {
            // The list is a shared field, so it is cleared before each rebuild.
            al_colunasCheque.Clear();
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            UteisForms.formataGrade1(gridCheque, al_colunasCheque);
            //
            //Não visiveis - que vão estar no grid mas não aparecerão
            //
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta bancaria";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Agencia";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Banco Id.";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emitente";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);
            //---------------------------------------------------------------------
            UteisForms.formataGrade1(gridCheque, al_colunasCheque);
        }

        /// <summary>
        /// Confirms the receipt. After the user agrees, it requires txtRestante to be 0 and checks
        /// each destino-"1" row for an account. It then fills a ContaPagarReceberDadosPagRec from
        /// the form and calls bll.GeraRecebimento with the payment, selected-titles and cheque
        /// grids. On success it offers the receipt, clears the payment state and closes the form;
        /// any exception is shown and the form stays open.
        /// </summary>
        private void btnConfirmarPagamento_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o recebimento? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //valida o pagamento
                if (txtRestante.Value != 0)
                {
                    MessageBox.Show("O total a pagar difere da soma dos pagamentos  !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                foreach (DataGridViewRow row in gridSaidaPagamento.Rows)
                {
                    var destino = row.Cells["Destino"].Value;
                    var banco = row.Cells["IdContaBancaria"].Value;
                    // The account rule depends on ReceberConta1para1. With "N", each destino-"1"
                    // row must carry its own account in its IdContaBancaria cell; with "S", the
                    // form's single account combo must be filled instead.
                    if (destino.ToString() == "1")
                    {
                        if (ConfiguracaoSistema.ReceberConta1para1 == "N")
                        {
                            if (banco.ToString() == "")
                            {
                                MessageBox.Show("Informe a Conta de Credito !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Question);
                                return;
                            }
                        }
                        else
                        {
                            if (txtContaBancariaPagamentoSelecionados.Text == "")
                            {
                                MessageBox.Show("Informe a Conta de Débito !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                try
                {
                    ContaPagarReceberDadosPagRec rmConta_Dados_Pag_Rec = new ContaPagarReceberDadosPagRec();
                    // Optional ids start at -1 and keep that value when their control is empty.
                    // Only the bank, account, issuer and payment-location ids are replaced from
                    // the form below.
                    rmConta_Dados_Pag_Rec.Conta_bancaria_id = -1;
                    rmConta_Dados_Pag_Rec.IdEmitente = -1;
                    rmConta_Dados_Pag_Rec.cheque_Conta_bancaria_id = -1;
                    rmConta_Dados_Pag_Rec.departamento_id = -1;
                    rmConta_Dados_Pag_Rec.local_pagamento_id = -1;
                    rmConta_Dados_Pag_Rec.IdBanco = -1;
                    rmConta_Dados_Pag_Rec.Data = null;
                    rmConta_Dados_Pag_Rec.Agencia = txtAgencia.Text;
                    rmConta_Dados_Pag_Rec.ContaEmitente = txtContaEmitente.Text;
                    rmConta_Dados_Pag_Rec.pessoa_id = Convert.ToInt32(IdCliente);
                    if (txtBanco.Text != "")
                    {
                        rmConta_Dados_Pag_Rec.IdBanco = (int)txtBanco.SelectedValue;
                    }
                    if (txtContaBancariaPagamentoSelecionados.Text != "")
                    {
                        rmConta_Dados_Pag_Rec.Conta_bancaria_id = (int)txtContaBancariaPagamentoSelecionados.SelectedValue;
                    }
                    if (UteisForms.IsDate(txtPagamentoSelecionados.Text))
                    {
                        rmConta_Dados_Pag_Rec.Data = Convert.ToDateTime(txtPagamentoSelecionados.Text);
                    }
                    if (txtCodEmitente.Text != "")
                    {
                        rmConta_Dados_Pag_Rec.IdEmitente = Convert.ToInt32(txtCodEmitente.Text);
                    }

                    // These two values are set here no matter what the form holds, replacing the
                    // -1 defaults above.
                    rmConta_Dados_Pag_Rec.cheque_Conta_bancaria_id = 0;
                    rmConta_Dados_Pag_Rec.departamento_id = 1;

                    if (txtLocalPagamentoSelecionados.Text != "")
                    {
                        rmConta_Dados_Pag_Rec.local_pagamento_id = (int)txtLocalPagamentoSelecionados.SelectedValue;
                    }

                    rmConta_Dados_Pag_Rec.ValorChequeProprio = txtValorCheque.Value;

                    // With ReceberConta1para1 "S" the user's note is saved; otherwise the note is
                    // built from cell 2 of the current row in the selected-titles grid, which
                    // needs that grid to have a current row.
                    if (ConfiguracaoSistema.ReceberConta1para1 == "S")
                    {
                        rmConta_Dados_Pag_Rec.Observacao = txtObservacaoSelecionados.Text;
                    }
                    else
                    {
                        rmConta_Dados_Pag_Rec.Observacao = "Recto.Tit.:" + gridRecebimentoSelecionado.CurrentRow.Cells[2].Value.ToString();
                    }


                    rmConta_Dados_Pag_Rec.TotalPagamento = txtTotalPagamentoSelecionado.Value;


                    // "R" and the form name are passed unchanged to GeraRecebimento along with the
                    // three grids and the filled record.
                    if (bll.GeraRecebimento(gridSaidaPagamento, gridRecebimentoSelecionado, gridCheque, rmConta_Dados_Pag_Rec, "R", this.Name))
                    {
                        if (MessageBox.Show("Deseja Imprimir comprovante de Recebimento ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The receipt must be printed before the cleanup below, because
                            // ImprimeRecibo reads gridRecebimentoSelecionado and
                            // txtTotalPagamentoSelecionado, which are cleared afterwards.
                            ImprimeRecibo();
                        }

                        limpaPagamentos();
                        gridRecebimentoSelecionado.DataSource = null;
                        txtTotal2.Text = "0";
                        // The title id text is read before BaixaIndividual is reset and written
                        // back afterwards, so it keeps the same value when the form closes.
                        var ctl_conta_id = ctl_conta_pagar_receber_id.Text;
                        BaixaIndividual = "N";
                        ctl_conta_pagar_receber_id.Text = ctl_conta_id;
                        this.Close();
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        /// <summary>
        /// Prints the receipt for the payment just made. The document list and payment data come
        /// from SelecionaListaDocumentos and SelecionaReciboPagamento. The header text holds the
        /// payer (cell 2 of the current selected-title row), the total in figures and in words, the
        /// number of titles and the note. Nothing is printed when the document list is null; errors
        /// are shown in a message.
        /// </summary>
        private void ImprimeRecibo()
        {
            try
            {
                ArrayList alDados = null;
                ArrayList listaDocumentos = null;


                listaDocumentos = SelecionaListaDocumentos();
                alDados = SelecionaReciboPagamento();
                if (listaDocumentos != null)
                {
                    string Endereco = " RECIBO ";
                    String cliente = "";
                    string extenso = UteisForms.toExtenso(txtTotalPagamentoSelecionado.Value);

                    // With no selected-title rows the payer name stays empty, and the receipt is
                    // still produced.
                    if (gridRecebimentoSelecionado.Rows.Count > 0)
                    {
                        cliente = gridRecebimentoSelecionado.CurrentRow.Cells[2].Value.ToString();
                    }

                    String observacao = " RECIBI DE " + cliente + " A QUANTIA DE R$" + txtTotalPagamentoSelecionado.Value + "(" + extenso + ")\nREFERENTE A " + listaDocumentos.Count + " DE TÍTULOS LISTADOS ABAIXO\nOBS: " + txtObservacaoSelecionados.Text + "";
                    RelPadraoMestreDetalhe Rel = new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, alDados, listaDocumentos, "rptRecibo.rdlc", "DtsReciboPagamento", "DtsListaDocumentos", Endereco, observacao);
                    Rel.ShowDialog();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reprints the receipt of an existing payment using the _reimpressao selectors. The payer
        /// comes from txtNome and the amount from ctl_valor_pago. The stored note is fetched by
        /// ctl_pagamento_id and written into txtObservacaoSelecionados before the header text is
        /// built, so it replaces whatever note was on screen.
        /// </summary>
        private void ReimprimeImprimeRecibo()
        {
            try
            {
                ArrayList alDados = null;
                ArrayList listaDocumentos = null;


                listaDocumentos = SelecionaListaDocumentos_reimpressao();
                alDados = SelecionaReciboPagamento_reimpressao();
                // ctl_pagamento_id must hold a number here; otherwise Convert.ToInt32 throws, and
                // the catch shows the message.
                txtObservacaoSelecionados.Text = bll.RetornaObservacaoPagamento(Convert.ToInt32(ctl_pagamento_id.Text));
                if (listaDocumentos != null)
                {
                    String cliente = txtNome.Text;
                    string extenso = UteisForms.toExtenso(ctl_valor_pago.Value);
                    string Endereco = " RECIBO ";
                    String observacao = " RECIBI DE " + cliente + " A QUANTIA DE R$" + ctl_valor_pago.Value + "(" + extenso + ")\nREFERENTE A " + listaDocumentos.Count + " DE TÍTULOS LISTADOS ABAIXO\nOBS: " + txtObservacaoSelecionados.Text + "";
                    RelPadraoMestreDetalhe Rel = new RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, alDados, listaDocumentos, "rptRecibo.rdlc", "DtsReciboPagamento", "DtsListaDocumentos", Endereco, observacao);
                    Rel.ShowDialog();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints a collection letter for the client's documents. The text header holds the city
        /// and server date, the client name and the billing address lines.
        /// ConfiguracaoSistema.carta_cobranca is appended after it, and the whole text goes to the
        /// rptCartaCobranca report. Nothing is printed when the document list is null.
        /// </summary>
        private void ImprimirCartaCobranca()
        {
            try
            {
                string texto = "";
                ArrayList listaDocumentos = null;

                listaDocumentos = SelecionarDocumentosCartaCobranca();
                // This runs before the letter text is built, because the billing address,
                // district, postcode, city, state and phone fields are read from the form
                // afterwards.
                buscaPessoaCobranca(ctl_pessoa_id.Text);


                if (listaDocumentos != null)
                {
                    String cliente = "";
                    cliente = txtNome.Text;

                    // The long run of spaces pushes the city and date toward the right edge of the
                    // first line of the letter.
                    texto = texto + "                                                                                                           " + UteisEmpresa.Cidade + ",  " + UteisForms.DataServidor().ToString() + "\n";
                    texto = texto + "A\n";
                    texto = texto + cliente + "\n";
                    texto = texto + EnderecoCobranca + " " + BairroCobranca + "\n";
                    texto = texto + CepCobranca + " " + CidadeCobranca + " " + EstadoCobranca + "\n";
                    texto = texto + "Tel.: " + TelefoneCobranca + "\n";



                    string observacao = texto + "\n" + ConfiguracaoSistema.carta_cobranca;
                    RelPadrao Rel = new RelPadrao(UteisEmpresa.DadosEmpresa, listaDocumentos, "rptCartaCobranca.rdlc", "DtsListaDocumentos", observacao,"");
                    Rel.ShowDialog();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
