/*
 * Handles the payment step of closing a restaurant bill: it lays out the columns of the payment
 * grid and the card-sale grid, checks and applies a chosen payment method, records card sales, and
 * keeps the remaining, change, discount and service-fee fields up to date as the user types.
 * SetValores is the hub. It resets the shared card fields (_bandeiraCartaoID, _NSU, _valorPagoNSU,
 * _formapagtoIdNSU), fetches the method into rmFormaPagamento, and branches on its destino,
 * cartao, tef and troco codes. It may open dialogs and hand off to geraGradeVendaCartao or
 * btnGerar_Click. Typing Enter in the paid-value box launches the payment and closes the bill once
 * nothing remains.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using UTEIS;
using BLL;
using FORMSNFCE;

namespace RESTAURANTE
{
    public partial class FrmFechamentoConta : Form
    {
        /// <summary>
        /// Builds nine column descriptors for gridSaidaPagamento and applies them. The list is
        /// cleared first, so calling this again replaces the layout instead of appending a second
        /// set. Flags are switched on with "x" and left empty otherwise. ValidaSaidaPagamento reads
        /// this grid's cells by index (1, 5 and 6), so reordering or inserting entries here changes
        /// what that check compares.
        /// </summary>
        private void formataNfSaidaPagamento()
        {
            al_colunas.Clear();
            // A fresh descriptor is created for every column because the list keeps the object
            // reference; reusing one instance would make every entry carry the last values
            // assigned.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Destino";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cartão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Troco";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Caixa Turnos";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            // Formatting runs only after all nine descriptors are in al_colunas.
            UteisForms.formataGrade1(gridSaidaPagamento, al_colunas);
        }

        /// <summary>
        /// Checks whether the payment method IdFormaPagamento can take the amount Valor, then fills
        /// the form fields that method needs. It returns false as soon as a rule fails or the user
        /// cancels a dialog, and true otherwise. If an exception is thrown, it is logged and shown,
        /// and the method still reaches the final return true.
        /// </summary>
        private bool SetValores(int IdFormaPagamento, decimal Valor)
        {
            bool ListarCartao = false;
            try
            {

                // The card fields are cleared before any check, so a failed or cancelled attempt
                // never leaves the brand or NSU of an earlier payment in place.
                _bandeiraCartaoID = 0;
                _NSU = "";
                _valorPagoNSU = 0;
                _formapagtoIdNSU = 0;


                // When no method comes back, none of the branches below run, ListarCartao stays
                // false and the method returns true.
                rmFormaPagamento = bll.SetValores(IdFormaPagamento);
                if (rmFormaPagamento != null)
                {
                    // A minimum of zero turns this check off. For example, a minimum of 20 with
                    // Valor 15 is refused, while Valor 20 passes.
                    if (rmFormaPagamento.valor_minimo_venda > 0 && rmFormaPagamento.valor_minimo_venda > Valor)
                    {
                        MessageBox.Show("Valor Mímino de venda por esta forma de pagamento não atingido!\n Valor Mínimo : " + rmFormaPagamento.valor_minimo_venda.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Destinos "4" and "2" both require a client and share the no-change rule.
                    // With txtTotal 80, txtValorPago 30 and txtTotalPagar 100, the sum 110 exceeds
                    // 100 and is refused when troco is "N".
                    if (rmFormaPagamento.destino == "4" || rmFormaPagamento.destino == "2")
                    {
                        if (IdCliente == 0)
                        {
                            MessageBox.Show("Necessário existir um Cliente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        decimal Total = 0;
                        Total = txtTotal.Value + txtValorPago.Value;
                        if (rmFormaPagamento.troco == "N" && Total > txtTotalPagar.Value)
                        {
                            MessageBox.Show("Forma de Pagamento não pode Gerar Troco", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    if (rmFormaPagamento.destino == "4")
                    {
                        // When a discount percentage is set, the amount that calculaValor returns
                        // for Valor and that percentage is subtracted. Otherwise the full Valor is
                        // used.
                        decimal ValorCheque = 0, Percentual = 0;
                        if (ctl_percentual_desconto.Value > 0)
                        {
                            Percentual = UTEIS.UteisForms.calculaValor(Valor, ctl_percentual_desconto.Value);
                            ValorCheque = Valor - Percentual;
                        }
                        else ValorCheque = Valor;


                        txtValorCheque.Text = ValorCheque.ToString();
                        // The cheque issuer code is the current client id, already known to be
                        // non-zero from the check above.
                        txtCodEmitente.Text = IdCliente.ToString();

                    }

                    if (rmFormaPagamento.destino == "6") // CREDITO CLIENTE
                    {
                        // The available credit balance must cover the whole amount; any shortfall
                        // is refused with the balance shown.
                        decimal _valorDisponivel = UTEIS.UteisForms.VerificaLimiteValeCredito(IdCliente);
                        if (_valorDisponivel < Valor)
                        {
                            MessageBox.Show("Cliente não possui Crédito (Vale Crédito) !\nSaldo Disponível:  " + _valorDisponivel.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        ctl_valor_vale_credito.Text = Valor.ToString();
                    }

                    if (rmFormaPagamento.destino == "7")
                    {
                        // Loyalty-card payment is refused outright unless the system configuration
                        // enables it.
                        if(ConfiguracaoSistema.cartao_fidelidade_habilitar != "S")
                        {
                            MessageBox.Show("Cartão Fidelidade não está habilitado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        decimal _valorPonto = 0;
                        int _Ponto = UteisForms.VerificaPontosCartaoFidelidade(IdCliente);

                        // The configured minimum is a string. It is trimmed, parsed as a double,
                        // reduced to its integer part and compared with the client's accumulated
                        // points, so a configured "100.7" asks for at least 100 points.
                        if (Convert.ToInt32(UteisForms.RetornaParteInteira(Convert.ToDouble(ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate.Trim()))) > _Ponto)
                        {
                            MessageBox.Show("Cartão Fidelidade. \nQuantidade de Pontos Mínima não atingido p/ resgate!\nQuantidade Mínima:" + ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate + "\nQuantidade Acumulada: " + _Ponto.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // The redeemable value is points times the configured per-point value. For
                        // example, 300 points at 0.10 each gives 30.
                        _valorPonto = Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * _Ponto;

                        if (ConfiguracaoSistema.cartao_fidelidade_habilitar == "S" && _valorPonto > Valor)
                        {
                            // The redeemed value is capped at the amount being paid. With 30
                            // available and Valor 25, only 25 is used.
                            _valorPonto = Valor;
                        }

                        ctl_valor_cartao_fidelidade.Text = _valorPonto.ToString();
                        // The paid-value box is overwritten with the capped loyalty value, so what
                        // follows sees the redeemed amount rather than the typed one.
                        txtValorPago.Text = ctl_valor_cartao_fidelidade.Text;
                    }

                    if (rmFormaPagamento.destino == "2")
                    {
                        // Applies the same discount calculation as the cheque branch before the
                        // invoice value is shown.
                        decimal ValorFatura = 0, Percentual = 0;
                        if (ctl_percentual_desconto.Value > 0)
                        {
                            Percentual = UTEIS.UteisForms.calculaValor(Valor, ctl_percentual_desconto.Value);
                            ValorFatura = Valor - Percentual;
                        }
                        else ValorFatura = Valor;


                        txtValorFatura.Text = ValorFatura.ToString();

                        // With installment sales enabled, the installment dialog must be
                        // confirmed. Cancelling it aborts the whole payment with false.
                        if (POJOS.ConfiguracaoSistema.VendaParcelada == "S")
                        {
                            FORMSNFCE.FrmVendaParcela FrmVendaParcela = new FORMSNFCE.FrmVendaParcela();
                            if (FrmVendaParcela.ShowDialog() == DialogResult.OK)
                            {
                                txtQuantidadeParcelas.Text = FrmVendaParcela.txtQteParcelas.Text;
                            }
                            else return false;
                        }
                        // The generate handler is invoked directly with null sender and args,
                        // after the invoice value and installment count are in place.
                        btnGerar_Click(null, null);
                    }
                    // Card with TEF integration. lblFormaPagamento is set here because
                    // geraGradeVendaCartao later converts its text to the method id.
                    if (rmFormaPagamento.destino == "1" && rmFormaPagamento.cartao == "S" && rmFormaPagamento.tef == "S")
                    {
                        decimal Valores = 0;
                        Valores = ctl_total.Value + txtValorPago.Value;
                        if (rmFormaPagamento.troco == "N" && Valores > txtValorPago.Value)
                        {
                            MessageBox.Show("Cartão de Crédito não pode gerar troco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        lblFormaPagamento.Text = IdFormaPagamento.ToString();
                        if (ConfigFrenteCaixa.Tef == "S")
                        {
                            // The shared TEF fields are cleared before the transaction dialog
                            // opens, so the values copied back on OK can only come from this
                            // transaction.
                            ConfigFrenteCaixa.HoraTransacaoTef = null;
                            ConfigFrenteCaixa.DataTransacaoTef = null;
                            ConfigFrenteCaixa.IdTransacaoTef = 0;

                            FORMSNFCE.FrmTEFTransacao FrmTEFTransacao = new FORMSNFCE.FrmTEFTransacao(1, IdFormaPagamento, "0");
                            if (FrmTEFTransacao.ShowDialog() == DialogResult.OK)
                            {
                                HoraTransacaoTef = ConfigFrenteCaixa.HoraTransacaoTef;
                                DataTransacaoTef = ConfigFrenteCaixa.DataTransacaoTef;
                                IdTransacaoTef = ConfigFrenteCaixa.IdTransacaoTef;
                                // DataTransacaoTef is converted with Convert.ToDateTime. The
                                // card-sale row is added only when the TEF dialog returns OK.
                                geraGradeVendaCartao(Convert.ToDateTime(DataTransacaoTef), Convert.ToDecimal(Valor));
                            }
                            else return false;
                        }
                        else ListarCartao = true;
                    }
                    else if (rmFormaPagamento.destino == "1" && rmFormaPagamento.cartao == "S" && rmFormaPagamento.tef == "N")
                    {
                        // Card without TEF. The amount is added to the running card total, and the
                        // brand list is loaded for this method before card data is collected
                        // below.
                        decimal ValorCartaoCredito = 0;
                        ValorCartaoCredito = txtValorCartaoCredito.Value + Valor;
                        txtValorCartaoCredito.Text = ValorCartaoCredito.ToString();
                        txtValorVendaCartao.Text = Valor.ToString();
                        carregaBandeiraCartao(IdFormaPagamento);
                        decimal Troco = 0;
                        Troco = ctl_total.Value + txtValorPago.Value;
                        // Change rule for cards that may not give change: the paid value must not
                        // exceed ctl_total plus itself.
                        if (rmFormaPagamento.troco == "N" && txtValorPago.Value > Troco)
                        {
                            MessageBox.Show("Cartão de Crédito não pode gerar troco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        lblFormaPagamento.Text = IdFormaPagamento.ToString();
                        ListarCartao = true;
                    }
                }

                // Card data is collected only for the card branches that set ListarCartao: TEF
                // methods when the terminal has TEF off, and every non-TEF card method.
                if (ListarCartao)
                {
                    // When card details are required, the NSU dialog must be confirmed. Its brand,
                    // NSU, paid value and method id go into both the private fields and the
                    // visible card controls. Cancelling returns false.
                    if (POJOS.ConfiguracaoSistema.GeraDadoscartao == "S")
                    {
                        MessageBox.Show("Necessário lançar os dados do cartão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        BLL.FrmNSU FrmNSU = new BLL.FrmNSU(IdFormaPagamento, Convert.ToDecimal(txtValorPago.Value));
                        if (FrmNSU.ShowDialog() == DialogResult.OK)
                        {

                            _bandeiraCartaoID = Convert.ToInt32(FrmNSU.txtBandeira.SelectedValue);
                            _NSU = FrmNSU.txtNsu.Text;
                            _valorPagoNSU =  Convert.ToDecimal(FrmNSU.lblValorPago.Text);
                            _formapagtoIdNSU = Convert.ToInt32(FrmNSU.lblIdFormaPagto.Text);


                            txtBandeira.SelectedValue = Convert.ToInt32(FrmNSU.txtBandeira.SelectedValue);
                            txtNsu.Text = FrmNSU.txtNsu.Text;
                            txtValorVendaCartao.Text = FrmNSU.lblValorPago.Text;
                            txtQtdeCartaoCredito.Text = FrmNSU.txtQuantidadeParcelas.Text;
                        }
                        else return false;
                    }
                    else
                    {
                        // Without required card details, fixed defaults are stored: brand id 1,
                        // NSU "00000", the current paid value and a single installment.
                        _bandeiraCartaoID = 1;
                        _NSU = "00000";
                        _valorPagoNSU = txtValorPago.Value;
                        _formapagtoIdNSU = IdFormaPagamento;

                        txtBandeira.SelectedValue = 1;
                        txtNsu.Text = "00000";
                        txtValorVendaCartao.Text = txtValorPago.Text;
                        txtQtdeCartaoCredito.Text = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the "FrmNfSaidaDetalhes" name and shown to the user.
                UTEIS.UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "SetValores", ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }


        /// <summary>
        /// Fills the brand combo with the brands linked to the given payment method. The id is an
        /// int, so the concatenated WHERE clause can only receive digits.
        /// </summary>
        private void carregaBandeiraCartao(int IdFormaPagamento)
        {
            string sqlx = " SELECT BC.bandeira_cartao_id , BC.nome_bandeira" +
                          " FROM forma_pagamento_cartao FC (NOLOCK) " +
                          " INNER JOIN bandeira_cartao BC (NOLOCK) ON (BC.bandeira_cartao_id = FC.bandeira_cartao_id) " +
                          "  WHERE forma_pagamento_id =  " + IdFormaPagamento.ToString();

            ConexaoSql MYCONN = new ConexaoSql();
            using (SqlConnection cn = MYCONN.Open())
            {
                BandeiraCartaoDAO dao = new BandeiraCartaoDAO(cn);

                // DropDownList stops free text, so SelectedValue can only be one of the loaded
                // brand ids.
                txtBandeira.DropDownStyle = ComboBoxStyle.DropDownList;
                // The DataSource is assigned before ValueMember and DisplayMember, and the ids and
                // names come from the two selected columns.
                txtBandeira.DataSource = dao.getDataTable(sqlx);
                txtBandeira.ValueMember = "bandeira_cartao_id";
                txtBandeira.DisplayMember = "nome_bandeira";
                txtBandeira.Update();
            }

            // The helper's Close is still called after the using block has disposed the
            // connection.
            MYCONN.Close();
        }

        /// <summary>
        /// Adds one card-sale row built from the last TEF transaction and rebinds the grid. The
        /// amount goes in as both installment and sale value, and the transaction date is used as
        /// the due date.
        /// </summary>
        private void geraGradeVendaCartao(DateTime Data, decimal Valor)
        {
            // The DataSource is set to null first, so reassigning the same list after Add makes
            // the grid re-read it and show the new row.
            gridVendaCartao.DataSource = null;
            POJOS.VendaCartao myVendaCartao = new POJOS.VendaCartao();
            myVendaCartao.IdVendaCartao = 0;
            // The brand is looked up from the network name reported by UteisTef. retornaIdBandeira
            // yields 0 when the lookup throws.
            myVendaCartao.IdBandeiraCartao = retornaIdBandeira(UteisTef.NomeRede);
            myVendaCartao.IdNfSaida = 0;
            myVendaCartao.DataVencimento = Data;
            myVendaCartao.DataBaixa = null;
            myVendaCartao.ValorParcela = Valor;
            myVendaCartao.ValorVenda = Valor;
            myVendaCartao.Nsu = UteisTef.Nsu;
            myVendaCartao.ValorRecebido = 0;
            // This throws if lblFormaPagamento does not hold an integer, so SetValores must have
            // set it before this call.
            myVendaCartao.IdFormaPagamento = Convert.ToInt32(lblFormaPagamento.Text);
            ListaVendaCartao.Add(myVendaCartao);
            gridVendaCartao.DataSource = ListaVendaCartao;

            formataVendaCartao();
            // Card inputs are reset after each row, ready for the next payment.
            limpaDadosVendaCartao();
        }

        /// <summary>
        /// Returns the card inputs to their starting state: no brand selected, empty NSU, value 0
        /// and one installment.
        /// </summary>
        private void limpaDadosVendaCartao()
        {
            txtBandeira.SelectedValue = -1;
            txtNsu.Clear();
            txtValorVendaCartao.Text = "0";
            txtQtdeCartaoCredito.Text = "1";
        }

        /// <summary>
        /// Builds the eleven column descriptors for the card-sale grid. It runs after every rebind
        /// in geraGradeVendaCartao, and clearing the list first keeps those repeated calls from
        /// adding duplicate columns.
        /// </summary>
        private void formataVendaCartao()
        {
            al_colunasVendaCartao.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Bandeira";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NSU";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Nf. Saida";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Baixa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Parcela";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Venda";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Recebido";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Forma Pagamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cnpj";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridVendaCartao, al_colunasVendaCartao);
        }

        /// <summary>
        /// Converts the network name from TEF into a brand id through BandeiraCartaoDAO. The result
        /// stays 0 when an exception occurs, after the error is logged and shown.
        /// </summary>
        private int retornaIdBandeira(string CodigoTef)
        {
            int Id = 0;
            try
            {
                ConexaoSql MYCONN = new ConexaoSql();
                using (SqlConnection cn = MYCONN.Open())
                {
                    Id = new BandeiraCartaoDAO(cn).retornaCodigoCartao(CodigoTef);

                }
                MYCONN.Close();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogErros("FrmFechamentoCupom", "retornaIdBandeira   ", ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Id;
        }

        /// <summary>
        /// Checks a new payment method against every row already in the payment grid. The same
        /// method id is refused unless the row's cell 6 reads "S". Destinos "4" and "2" may each
        /// appear only once. For example, adding a second destino "2" payment is refused even with
        /// a different method id.
        /// </summary>
        private bool ValidaSaidaPagamento(int IdFormaPagamento , string Destino)
        {
            if (gridSaidaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    // The cells are read by position and converted with ToString, so an empty cell
                    // would throw here.
                    int Id = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                    string Destinos = gridSaidaPagamento.Rows[i].Cells[5].Value.ToString();
                    string Troco = gridSaidaPagamento.Rows[i].Cells[6].Value.ToString();
                    if (Id == IdFormaPagamento && Troco != "S")
                    {
                        MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if(Destino == "4" && Destinos == "4")
                    {
                        MessageBox.Show("Forma pagamento Cheques Recebidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (Destino == "2" && Destinos == "2")
                    {
                        MessageBox.Show("Forma pagamento Contas a Receber só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Enter records the payment. If nothing remains to pay, the bill is closed at once;
        /// otherwise focus returns to the method field for the next payment.
        /// </summary>
        private void txtValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                LancamentoPagamento();
                if(txtRestante.Value == 0) { btnFechar_Click(null, null); return; }
                ctl_forma_pagamento.Focus();
            }

        }
        /// <summary>
        /// The remaining amount is the amount to pay minus what has been totalled so far, for
        /// example 100 - 60 = 40. It is updated only when there is an amount to pay.
        /// </summary>
        private void ctl_total_TextChanged(object sender, EventArgs e)
        {
            if (txtTotalPagar.Value > 0)
            {
                txtRestante.Text = (txtTotalPagar.Value - txtTotal.Value).ToString();
            }
        }

        private void txtValorPago_TextChanged(object sender, EventArgs e)
        {
            if (txtTotalPagar.Value > 0)
            {
                CalculaTROCO();
            }
        }

        /// <summary>
        /// Change equals the total already paid plus the value being typed, minus the amount due.
        /// With 60 paid, 50 typed and 100 due, it shows 10.00, and a negative result means money is
        /// still owed.
        /// </summary>
        private void CalculaTROCO()
        {
            decimal Troco = 0;
            Troco = txtTotalPagar.Value;
            decimal Soma = 0;
            Soma = txtTotal.Value + txtValorPago.Value;
            decimal Resto = 0;
            Resto = (Soma - Troco);
            // The format groups thousands and keeps two decimals, using the current culture's
            // separators.
            lblTroco.Text = Resto.ToString("###,##0.00");
        }

        /// <summary>
        /// Leaving the tip field recalculates the total and then moves focus to the payment method.
        /// </summary>
        private void ctl_valor_gorjeta_Leave(object sender, EventArgs e)
        {
            CalculaTotal();
            ctl_forma_pagamento.Focus();
        }

        private void ctl_forma_pagamento_Leave(object sender, EventArgs e)
        {
            txtValorPago.Focus();
        }

        private void ctl_percentual_desconto_TextChanged(object sender, EventArgs e)
        {
            // The discount value is recomputed from the subtotal label on every keystroke, so the
            // label's text must always convert to a decimal.
            ctl_valor_desconto.Text = UTEIS.UteisForms.calculaValor(Convert.ToDecimal(lblSubTotal.Text), ctl_percentual_desconto.Value).ToString();
        }

        private void ctl_percentual_desconto_Leave(object sender, EventArgs e)
        {
            CalculaTotal();
        }
        private void ctl_percentual_servico_TextChanged(object sender, EventArgs e)
        {
            // The service fee is worked out from the subtotal label and the service percentage, in
            // the same way as the discount.
            ctl_taxa_servico.Text = UTEIS.UteisForms.calculaValor(Convert.ToDecimal(lblSubTotal.Text), ctl_percentual_servico.Value).ToString();
        }

        private void ctl_percentual_servico_Leave(object sender, EventArgs e)
        {
            CalculaTotal();
        }

        private void ctl_valor_couvert_Leave(object sender, EventArgs e)
        {
            CalculaTotal();
        }

        /// <summary>
        /// The bill is closed only when the remaining amount is exactly zero, and a log line is
        /// written before FecharConta runs.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            if (txtRestante.Value == 0)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] -  FecharConta()  - Antes ");
                FecharConta();
            }
        }
    }
}
