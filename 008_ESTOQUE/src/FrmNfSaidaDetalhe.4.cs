/*
 * Drives the payment side of an outgoing-note detail form. SetValores reads the chosen payment
 * form through bll and pre-fills the cheque, invoice, card or store-credit fields according to its
 * destino code. It also stores that record in rmFormaPagamento, which the invoice generators later
 * read, so it must have run before invoices are built. Invoice installments are appended to
 * listaFatura and cheques are loaded into listaCheque; each list is then bound to its grid and the
 * grid's columns are formatted. ValidaPagamento checks the payment grid against the note total and
 * the invoice and card grids, and btnConfirmarPagamento_Click hands every grid and field to
 * bll.Pagamento. Each action button first refuses to run when lblSituacaoNota reads "Fechada".
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {

        /// <summary>
        /// Loads the payment form for IdFormaPagamento and pre-fills the matching tab with Valor.
        /// The destino branches are independent if statements, but their string tests do not
        /// overlap, so at most one runs. A destino of "1" whose cartao is not "S", an unmatched
        /// destino, or a null record changes nothing. Any exception, including a non-numeric
        /// ctl_pessoa_id in the credit branch, is logged and shown.
        /// </summary>
        private void SetValores(int IdFormaPagamento, decimal Valor)
        {
            try
            {
                // Kept in the form-level field, not a local, because gerarFatura and
                // gerarFaturaCondicaoPagamento pass rmFormaPagamento to GeraContasPagar later.
                rmFormaPagamento = bll.SetValores(IdFormaPagamento);
                if (rmFormaPagamento != null)
                {
                    if (rmFormaPagamento.destino == "4")
                    {
                        txtValorCheque.Text = Valor.ToString();
                        // The customer id becomes the emitente code; the
                        // txtCodEmitente_TextChanged handler in this class looks up the emitente
                        // name from that box's text.
                        txtCodEmitente.Text = ctl_pessoa_id.Text;
                    }
                    if (rmFormaPagamento.destino == "3")
                    {
                        txtValorCheque.Text = Valor.ToString();
                        txtCodEmitente.Text = ctl_pessoa_id.Text;
                    }
                    if (rmFormaPagamento.destino == "2")
                    {
                        txtValorFatura.Text = Valor.ToString();

                    }
                    if (rmFormaPagamento.destino == "1" && rmFormaPagamento.cartao == "S")
                    {
                        // The brand list and the card value are written before the change check
                        // below, so they stay filled even when that check returns early.
                        carregaBandeiraCartao(IdFormaPagamento);
                        ctl_forma_pagamento_cartao_id.Text = rmFormaPagamento.forma_pagamento_id.ToString();

                        txtValorCartaoCredito.Text = Valor.ToString();

                        decimal valorNota;
                        valorNota = 0;
                        valorNota = Valor;

                        // When troco is "N", an amount above txtTotalPagar is refused. For
                        // example, Valor 120 against a total of 100 shows the message and returns
                        // before the card-details prompt and the tab switch.
                        if (rmFormaPagamento.troco == "N")
                        {
                            if (valorNota > txtTotalPagar.Value)
                            {
                                MessageBox.Show("Cartão de Crédito não pode gerar troco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                        }


                        MessageBox.Show("Informe os dados do Cartão !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                        FormaPagamento.SelectedTab = tabCartaoCredito;
                    }
                    if (rmFormaPagamento.destino == "6")
                    {
                        decimal LimiteAtualCliente;
                        // Compares the customer's available store-credit balance with the
                        // requested amount. With a balance of 50 and Valor 80, the message shows
                        // "50.00" and ctl_valor_vale_credito is left untouched.
                        LimiteAtualCliente = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(ctl_pessoa_id.Text));
                        if (LimiteAtualCliente < Valor)
                        {
                            MessageBox.Show("Cliente não possui Crédito (Vale Crédito) !" + "\nSaldo Disponível:  " + LimiteAtualCliente.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        ctl_valor_vale_credito.Text = Valor.ToString();

                    }
                    
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "SetValores", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Refills the card-brand combo with the brands linked to this payment form, read through a
        /// forma_pagamento_cartao to bandeira_cartao join with NOLOCK hints.
        /// </summary>
        private void carregaBandeiraCartao(int IdFormaPagamento)
        {
            string sql = " SELECT BC.bandeira_cartao_id , BC.nome_bandeira FROM forma_pagamento_cartao FC (NOLOCK) " +
                   " INNER JOIN bandeira_cartao BC (NOLOCK) ON (BC.bandeira_cartao_id = FC.bandeira_cartao_id) " +
                   "  WHERE forma_pagamento_id =  " + IdFormaPagamento.ToString();

            try
            {
                // carregaCombo returns the combo, and its return value is assigned back to
                // txtBandeira.
                txtBandeira = UteisForms.carregaCombo(sql, txtBandeira, "bandeira_cartao_id", "nome_bandeira");
                // Sets the selected value to -1 right after loading, so no brand is chosen by
                // default.
                txtBandeira.SelectedValue = -1;
            }
            catch (Exception ex)
            {

                // Unlike the other handlers in this class, an error here is only shown and not
                // written through ArquivoLogErros.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Returns true only if the payment rows net to the note value and every invoice or card
        /// payment has its supporting rows. Most failures set OK to false and keep checking, so
        /// several messages can appear in turn. An invoice-total mismatch instead returns false at
        /// once and skips the remaining rows.
        /// </summary>
        private Boolean ValidaPagamento()
        {
            Boolean OK = true;

            decimal TotalPago;
            TotalPago = 0;

            decimal DescontoRecebido;
            DescontoRecebido = 0;

            if (gridSaidaPagamento.Rows.Count > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    // Cells are read by position: index 3 is the paid amount and index 7 the
                    // discount. Convert.ToDecimal turns a null cell into 0.
                    TotalPago = TotalPago + Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value);
                    DescontoRecebido = DescontoRecebido + Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[7].Value);
                }
            }

            // Net payment must equal the note exactly. For example, paid 110 with discount 10
            // passes for a note of 100, while paid 100 with discount 10 fails. This failure shows
            // no message.
            if (TotalPago - DescontoRecebido != ctl_valor_nf.Value)
            {
                OK = false;
            }


            foreach (DataGridViewRow item in gridSaidaPagamento.Rows)
            {
                object Destino = item.Cells["destino"].Value;
                object Valor = item.Cells["valor"].Value;
                object TemCartao = item.Cells["cartao"].Value;

                // A destino "2" row needs invoice rows whose ValorDocumento values add up exactly
                // to that row's valor.
                if (Destino.ToString() == "2")
                {
                    if (gridFatura.RowCount == 0)
                    {
                        MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        FormaPagamento.SelectedTab = tabFatura;
                        // OK is only flagged here; the sum below then runs over no rows, so
                        // TotalFatura is 0 and any non-zero valor also triggers the mismatch
                        // return.
                        OK = false;
                    }

                    decimal TotalFatura;
                    TotalFatura = 0;

                    foreach (object item2 in gridFatura.Rows)
                    {

                        object ValorFatura = ((DataGridViewRow)item2).Cells["ValorDocumento"].Value;
                        TotalFatura = TotalFatura + Convert.ToDecimal(ValorFatura.ToString());
                    }
                    if (Convert.ToDecimal(Valor.ToString()) != TotalFatura)
                    {
                        MessageBox.Show("Total das Faturas está diferente do Valor informado na Forma de Pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        FormaPagamento.SelectedTab = tabFatura;
                        return false;
                    }


                }

                // A card row whose cartao flag is "S" needs at least one row in gridVendaCartao.
                if (Destino.ToString() == "1" && Destino.ToString() == "1" && TemCartao.ToString() == "S" && gridVendaCartao.RowCount == 0)
                {
                    MessageBox.Show("Necessário informar dados do Cartão .", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    FormaPagamento.SelectedTab = tabCartaoCredito;
                    OK = false;
                }

            }

            return OK;
        }
        /// <summary>
        /// Confirms receipt and sends the note's data, the payment, invoice, cheque and card grids,
        /// and the chosen ids to bll.Pagamento. Nothing here saves the payment without that call.
        /// </summary>
        private void btnConfirmarPagamento_Click(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (MessageBox.Show("Confirma o recebimento? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    int IdFormaPagamento;
                    IdFormaPagamento = -1;
                    // Each combo id defaults to -1 when its text is empty. A non-empty text with a
                    // null or non-int SelectedValue makes the cast throw, which the catch logs and
                    // shows.
                    if (txtFormaPagamento.Text != "")
                    {
                        IdFormaPagamento = (int)txtFormaPagamento.SelectedValue;
                    }

                    int IdBanco;
                    IdBanco = -1;
                    if (txtBanco.Text != "")
                    {
                        IdBanco = (int)txtBanco.SelectedValue;
                    }

                    int IdDepartamento;
                    IdDepartamento = -1;
                    if (txtDepartamento.Text != "")
                    {
                        IdDepartamento = (int)txtDepartamento.SelectedValue;
                    }

                    int ContaBancaria;
                    ContaBancaria = -1;
                    if (txtContaBancaria.Text != "")
                    {
                        ContaBancaria = (int)txtContaBancaria.SelectedValue;
                    }

                    // A non-numeric customer or operation-nature id makes Convert.ToInt32 throw
                    // before bll.Pagamento runs; the catch below reports it.
                    bll.Pagamento(ctl_nf_saida_id.Text, gridSaidaPagamento, ctl_data_emissao.Text, ctl_numero_nota.Text, txtPessoa.Text, gridFatura, gridCheque,
                        txtCodEmitente.Text, txtEmitente.Text, txtContaEmitente.Text, IdBanco, txtAgencia.Text, IdDepartamento, ContaBancaria, txtValorCheque.Value,
                        TotalCheque(), ctl_valor_nf.Value, gridVendaCartao, Convert.ToInt32(ctl_pessoa_id.Text), Convert.ToInt32(ctl_natureza_operacao_id.Text));
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "btnConfirmarPagamento_Click", ex.Message);
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

        }
        /// <summary>
        /// Adds the cell at index 1 of each cheque row. Null cells count as 0, and an empty grid
        /// returns 0.
        /// </summary>
        private decimal TotalCheque()
        {
            decimal Total;
            Total = 0;

            if (gridCheque.Rows.Count > 0)
            {
                for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
                {
                    Total = Total + Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value);
                }
            }

            return Total;
        }
        /// <summary>
        /// Builds invoice installments for the value in txtValorFatura. When a payment condition is
        /// selected, its own terms are used; otherwise the installment count typed in
        /// txtQuantidadeParcelas is spread over 30-day steps.
        /// </summary>
        private void btnGerar_Click_1(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (MessageBox.Show("Deseja realmente gerar fatura? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Zero or negative values stop here, before any installment is built.
                if (txtValorFatura.Value <= 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                int IdCondicaoPagamento;
                IdCondicaoPagamento = 0;

                if (txtCondicaoPagamento.Text != "")
                {
                    IdCondicaoPagamento = (int)txtCondicaoPagamento.SelectedValue;
                    txtQuantidadeParcelas.Text = "0";
                    gerarFaturaCondicaoPagamento(IdCondicaoPagamento);

                }
                else
                {
                    // With no condition chosen, the combo is also set to -1 so that only the typed
                    // installment count drives gerarFatura.
                    txtCondicaoPagamento.SelectedValue = -1;
                    gerarFatura();
                }
                // Runs after either path, so the installment box always reads "0" once a
                // generation attempt ends.
                txtQuantidadeParcelas.Text = "0";


            }

        }




        /// <summary>
        /// Builds one installment per count in txtQuantidadeParcelas, due 30, 60, 90 days and so on
        /// after the emission date, then rebinds and formats the invoice grid. A count of "0" makes
        /// the division throw, and a non-numeric count makes int.Parse throw; both are shown in
        /// full by the catch.
        /// </summary>
        private void gerarFatura()
        {

            try
            {

                int o = 1;
                int Prazo;
                Prazo = 30;

                decimal Diferenca;
                Diferenca = 0;

                decimal ValorParcela;
                ValorParcela = 0;

                ValorParcela = txtValorFatura.Value / int.Parse(txtQuantidadeParcelas.Text);
                // Diferenca is the cent left over when every installment uses the two-place value
                // from ArredonaDecimal. If 100 over 3 gives 33.33, then Diferenca = 100 − 3 ×
                // 33.33 = 0.01. GeraContasPagar adds that amount to installment 1 so the
                // installments add up to the total.
                Diferenca = txtValorFatura.Value - (int.Parse(txtQuantidadeParcelas.Text) * UteisForms.ArredonaDecimal(ValorParcela, 2));

                while (o <= int.Parse(txtQuantidadeParcelas.Text))
                {


                    // Each call appends to the shared listaFatura. If rmFormaPagamento is null,
                    // the call throws inside GeraContasPagar and this method's catch reports it.
                    GeraContasPagar(Convert.ToDateTime(ctl_data_emissao.Text),
                    txtValorFatura.Value, int.Parse(txtQuantidadeParcelas.Text), Prazo, o, rmFormaPagamento, ctl_pessoa_id.Text,
                    ctl_nf_saida_id.Text, ctl_numero_nota.Text, Diferenca);

                    o += 1;
                    Prazo = Prazo + 30;
                }

                gridFatura.DataSource = listaFatura;

                formataFaturaNova();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// Same as gerarFatura, but the installment count and each due-date offset come from the
        /// condition's stored terms. These are read through CondicaoPagamentoPrazoDAO on a
        /// connection opened here.
        /// </summary>
        private void gerarFaturaCondicaoPagamento(int IdCondicaoPagamento)
        {

            try
            {
                if (txtQuantidadeParcelas.Text == "")
                {
                    txtQuantidadeParcelas.Text = "0";
                }

                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection con = conexao.Open())
                {
                    DAO.CondicaoPagamentoPrazoDAO prazoDAO = new DAO.CondicaoPagamentoPrazoDAO(con);
                    // The count is read separately from the term list below. The divisor uses this
                    // count, and the number of installments created follows the rows that
                    // LocalizaPrazo returns.
                    int QuantidadeParcelas = prazoDAO.QuatidadeParcelas(IdCondicaoPagamento);
                    int Parcela = 1;

                    decimal Diferenca;
                    Diferenca = 0;

                    decimal ValorParcela;
                    ValorParcela = 0;

                    // A condition with zero installments makes this division throw, and the catch
                    // shows the error. The rounding leftover is computed as in gerarFatura.
                    ValorParcela = txtValorFatura.Value / QuantidadeParcelas;
                    Diferenca = txtValorFatura.Value - (QuantidadeParcelas * UteisForms.ArredonaDecimal(ValorParcela, 2));

                    foreach (POJOS.CondicaoPagamentoPrazo itemPrazo in prazoDAO.LocalizaPrazo(IdCondicaoPagamento))
                    {
                        // itemPrazo.prazo is passed as the number of days added to the emission
                        // date to get this installment's due date.
                        GeraContasPagar(Convert.ToDateTime(ctl_data_emissao.Text),
                        txtValorFatura.Value, QuantidadeParcelas, itemPrazo.prazo, Parcela, rmFormaPagamento, ctl_pessoa_id.Text,
                        ctl_nf_saida_id.Text, ctl_numero_nota.Text, Diferenca);

                        Parcela += 1;
                    }
                }
                // The SqlConnection is already disposed by the using block; this then calls Close
                // on the ConexaoSql wrapper.
                conexao.Close();

                gridFatura.DataSource = listaFatura;

                formataFaturaNova();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// Creates one receivable (Tipo "CR") installment linked to this outgoing note and appends
        /// it to listaFatura. The ledger, revenue centre, department and document type are taken
        /// from the sales fields of the payment form passed as rmCondicaoPagamento.
        /// </summary>
        private void GeraContasPagar(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela,
            POJOS.FormaPagamento rmCondicaoPagamento, string Pessoa, string IdNfSaida, string NumeroNota, decimal Diferenca)
        {
            POJOS.ContaPagarReceberFaturas fatura = new POJOS.ContaPagarReceberFaturas();
            fatura.Tipo = "CR";
            fatura.IdPessoa = int.Parse(Pessoa);
            fatura.IdplanoConta = rmCondicaoPagamento.plano_conta_venda_id;
            fatura.IdCentroReceita = rmCondicaoPagamento.centro_receita_venda_id;
            fatura.IdDepartamento = rmCondicaoPagamento.departamento_venda_id;
            fatura.IdTipoDocumento = rmCondicaoPagamento.tipo_documento_id_venda_id;
            fatura.IdNfEntrada = 0;
            fatura.IdNfSaida = int.Parse(IdNfSaida);
            fatura.DataLancamento = DataEmissao;
            fatura.DataEmissao = DataEmissao;
            // For example, an emission date of the 1st plus Prazo 30 gives a due date 30 days
            // later.
            fatura.DataVencimento = DataEmissao.AddDays(Prazo);
            // Gives the document number as the note number, a slash, and the installment number;
            // note 1234, installment 2 becomes "1234/2".
            fatura.NumeroDocumento = NumeroNota + "/" + Parcela.ToString();
            // ValorNota holds the full rounded total on every installment, while Valor and
            // ValorDocumento hold that installment's share.
            fatura.ValorNota = UteisForms.ArredonaDecimal(TotalNota, 2);

            if (Parcela == 1)
            {
                // Only installment 1 absorbs the rounding leftover. Using the earlier example, it
                // gets 33.33 + 0.01 = 34.34 − 1.00... more precisely 33.34, while installments 2
                // and 3 get 33.33 each.
                fatura.Valor = UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2) + Diferenca;
                fatura.ValorDocumento = UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2) + Diferenca;
            }
            else
            {
                fatura.Valor = UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2);
                fatura.ValorDocumento = UteisForms.ArredonaDecimal(TotalNota / QuantidadeParcelas, 2);
            }

            listaFatura.Add(fatura);
        }
        /// <summary>
        /// Builds sixteen column specs for the invoice grid and applies them with formataGrade1.
        /// Only the three dates, Número Documento and Valor Documento have an empty
        /// InvisivelColuna; Valor Documento alone uses format "N2" and has AlinharColuna set.
        /// </summary>
        private void formataFaturaNova()
        {
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Plano de Conta";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Centro Receita";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Entrada";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Saída";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Lançamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            // The spec list is cleared after it is applied, so the next call starts from an empty
            // list instead of appending sixteen more entries.
            UteisForms.formataGrade1(gridFatura, al_colunasFaturaNova);
            al_colunasFaturaNova.Clear();

        }
        /// <summary>
        /// Leaving the condition combo asks bll for that condition's data and discards the result.
        /// On failure, the error is logged and rethrown, so it leaves the event handler.
        /// </summary>
        private void txtCondicaoPagamento_Leave(object sender, EventArgs e)
        {

            if (txtCondicaoPagamento.Text != "")
            {
                try
                {
                    bll.DadosCondicaoPagamento((int)txtCondicaoPagamento.SelectedValue);
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "txtCondicaoPagamento_Leave", ex.Message);
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Runs on every text change, including the write made by SetValores, so each non-empty
        /// value triggers a lookup.
        /// </summary>
        private void txtCodEmitente_TextChanged(object sender, EventArgs e)
        {
            if (txtCodEmitente.Text != "")
            {
                BuscaEmitente(txtCodEmitente.Text);
            }
        }
        /// <summary>
        /// Shows the name of the person whose id is typed. Text that is not a number makes
        /// Int32.Parse throw, and the error is logged and shown. If no person is found, txtEmitente
        /// keeps its previous text.
        /// </summary>
        private void BuscaEmitente(string IdPessoa)
        {

            try
            {
                POJOS.Pessoa pePessoa = null;
                pePessoa = bll.LocalizarRegistroEmitente(Int32.Parse(IdPessoa));

                if (pePessoa != null)
                {
                    txtEmitente.Text = pePessoa.nome_pessoa;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaEmitente", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Generates cheques after checking that the note is open, the user confirms, the value is
        /// not negative, and a department and a bank account are chosen. Without a selected cheque
        /// condition, 0 is passed as the condition id.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (MessageBox.Show("Deseja realmente gerar cheque? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {

                if (txtValorCheque.Value < 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (txtDepartamento.Text == "")
                {
                    MessageBox.Show("Departamento é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (txtContaBancaria.Text == "")
                {
                    MessageBox.Show("Conta Bancária é campo obrigatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (txtValorCheque.Value < 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (txtCondicaoCheque.SelectedValue != null)
                {
                    GerarCheque((int)txtCondicaoCheque.SelectedValue);
                }
                else
                {
                    GerarCheque(0);
                }

            }

        }
        /// <summary>
        /// Detaches the grid and empties listaCheque before asking bll for a new cheque list. If
        /// that call throws, listaCheque stays empty, so the grid is not rebound and remains blank.
        /// </summary>
        private void GerarCheque(int IdCondicaoPagamento)
        {
            gridCheque.DataSource = null;
            listaCheque.Clear();
            try
            {
                // The same selected bank account value is passed in both of the last two
                // arguments.
                listaCheque = bll.GerarCheque(IdCondicaoPagamento, txtQuantidadeCheque.Text, ctl_data_emissao.Text, txtValorCheque.Value,
                (int)txtContaBancaria.SelectedValue, (int)txtContaBancaria.SelectedValue);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "GerarCheque", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            if (listaCheque.Count > 0)
            {

                gridCheque.DataSource = listaCheque;
                formataChequeProprio();
            }
        }
        /// <summary>
        /// Unlike formataFaturaNova, this clears the spec list before building it, then applies
        /// five visible, unflagged columns to gridCheque.
        /// </summary>
        private void formataChequeProprio()
        {
            al_colunasCheque.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta bancaria";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCheque, al_colunasCheque);
        }

        /// <summary>
        /// Fills the bank and agency only once both the emitente code and the account number are
        /// present. A non-numeric emitente code makes int.Parse throw here, outside the try in
        /// carregaDadosEmitente.
        /// </summary>
        private void txtContaEmitente_TextChanged(object sender, EventArgs e)
        {
            if (txtCodEmitente.Text != "" && txtContaEmitente.Text != "")
            {
                carregaDadosEmitente(int.Parse(txtCodEmitente.Text), txtContaEmitente.Text);
            }
        }
        private void carregaDadosEmitente(int IdEmitente, string Conta)
        {
            try
            {
                POJOS.ContaPagarReceber reContaPagarReceber = null;
                // When a stored record matches this emitente and account, its bank, agency and
                // account are copied into the form. Otherwise the fields are left as typed.
                reContaPagarReceber = bll.DadosEmitente(IdEmitente, Conta);
                if (reContaPagarReceber != null)
                {
                    txtBanco.SelectedValue = reContaPagarReceber.banco_id;
                    txtAgencia.Text = reContaPagarReceber.agencia;
                    txtContaEmitente.Text = reContaPagarReceber.conta_emitente;
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaDadosEmitente", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Loads the saved payments for the note into listaSaidaPagamento. The grid is rebound and
        /// formatted only when rows exist, so an empty result leaves its current binding in place.
        /// txtTotal is updated in both cases.
        /// </summary>
        private void carregaNfSaidaPagamento(int IdNfSaida)
        {
            try
            {
                listaSaidaPagamento = bll.CarregaNfSaidaPagamento(IdNfSaida);
                if (listaSaidaPagamento.Count > 0)
                {
                    gridSaidaPagamento.DataSource = listaSaidaPagamento;
                    formataNfSaidaPagamento();
                }
                txtTotal.Text = TotalSaidaPagamento().ToString();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaNfSaidaPagamento", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
    }
}
