/*
 * Handles the payment step of closing a sale. It defines the payment grid's columns and works out
 * change and remaining balance from the total, received and typed-value controls. setValores
 * checks the chosen payment method and sends it to cheque, invoice, credit voucher, loyalty, TEF
 * or manual card handling. Helpers load pre-sale cheque and invoice rows, card brands and payment
 * conditions. The steps share form controls (lblTotalPagar, lblTotalRecebido, txtValorPago,
 * lblFormaPagamento) and the lists listaCheque, listaFatura and ListaVendaCartao. Several steps
 * rely on values that an earlier step wrote into those controls.
 */
using BLL;
using DAO;
using DB;
using POJOS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the column specs for gridSaidaPagamento and applies them. There are eight specs,
        /// in the order added here. Each flag property holds "x" or an empty string. Only "Forma de
        /// Pagamento", "Valor" and "Troco" leave InvisivelColuna empty.
        /// </summary>
        private void formataNfSaidaPagamento()
        {
            // The list is cleared first, so a repeated call rebuilds the eight specs instead of
            // adding another eight.
            al_colunasNfSaidaPagamento.Clear();

            // A fresh spec object per column keeps each column's settings separate inside
            // al_colunasNfSaidaPagamento.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Nf";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Destino";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cartao";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Troco";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasNfSaidaPagamento.Add(formataColunaDataGrid);
            // formataGrade1 receives the finished list together with the grid it formats.
            UTEIS.UteisForms.formataGrade1(gridSaidaPagamento, al_colunasNfSaidaPagamento);
        }


        /// <summary>
        /// Change is (lblTotalRecebido + txtValorPago) - lblTotalPagar, shown with grouping and two
        /// decimals. Example: total 50,00, already received 20,00, typed 40,00 gives 10,00. If the
        /// payment falls short, the result is negative: received 20,00, typed 10,00 gives -20,00.
        /// Both labels must hold text that Convert.ToDecimal can parse, or a FormatException is
        /// thrown.
        /// </summary>
        private void CalculaTROCO()
        {

            decimal supTotalPagar = new decimal();
            supTotalPagar = 0;
            supTotalPagar = Convert.ToDecimal(lblTotalPagar.Text);
            decimal supTotalRecebido = Convert.ToDecimal(lblTotalRecebido.Text) + txtValorPago.Value;
            decimal supTroco = new decimal();
            supTroco = 0;
            supTroco = supTotalRecebido - supTotalPagar;
            lblTroco.Text = supTroco.ToString("###,##0.00");
        }

        /// <summary>
        /// Adds the typed value to the received total. If the new total exceeds the amount due, the
        /// excess goes to lblTroco and the balance is 0. Otherwise the balance is due minus
        /// received. Because it also writes the new sum back into lblTotalRecebido, each call
        /// counts txtValorPago again, so it must run once per payment.
        /// </summary>
        private void CalculaRestante()
        {
            decimal supTotalPagar = new decimal();
            supTotalPagar = 0;
            supTotalPagar = Convert.ToDecimal(lblTotalPagar.Text);
            decimal supTotalRecebido = 0;
            supTotalRecebido = Convert.ToDecimal(lblTotalRecebido.Text) + txtValorPago.Value;
            decimal supSaldo = new decimal();
            supSaldo = 0;
            decimal supTroco = new decimal();
            supTroco = 0;

            // When received exactly equals the total, this takes the else branch: the balance
            // becomes 0 and lblTroco keeps whatever it held before.
            if (supTotalRecebido > Convert.ToDecimal(lblTotalPagar.Text))
            {

                supTroco = supTotalRecebido - supTotalPagar;
                lblTroco.Text = supTroco.ToString("###,##0.00");
                supSaldo = 0;
            }
            else
            {   
                // On this path supTroco is still 0. Example: total 100,00, received 30,00, typed
                // 50,00 leaves a balance of 20,00.
                supSaldo = (supTotalPagar - supTotalRecebido + supTroco);
            }
            decimal otP = Convert.ToDecimal(lblDesconto.Text);
            decimal otA = Convert.ToDecimal(lblAcrescimo.Text);
            lblSaldoRestante.Text = supSaldo.ToString("###,##0.00");
            // Writing the sum back here is what makes the typed payment part of the running
            // received total for later calls.
            lblTotalRecebido.Text = supTotalRecebido.ToString("###,##0.00");
        }
      
        /// <summary>
        /// Looks up a payment method by its name and returns its forma_pagamento_id. Returns 0 when
        /// no record matches. Errors are rethrown to the caller with `throw;`, which keeps the
        /// original stack trace. The connection is released by the using block on every path.
        /// </summary>
        private int RetornaIdFormaPagamento(string nomeForma)
        {
            try
            {
                ConexaoSql bancoDados = new ConexaoSql();
                using (SqlConnection conn = bancoDados.Open())
                {
                    FormaPagamentoDAO formaPagamentoDAO = new FormaPagamentoDAO(conn);

                    FormaPagamento fmp = formaPagamentoDAO.LocalizarRegistroPorNomeForma(nomeForma);
                    if (fmp != null)
                    {
                        return fmp.forma_pagamento_id;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return 0;
        }

        /// <summary>
        /// Checks one payment of Valor by method IdFormaPagamento and prepares the controls that
        /// method needs. Checks run in order, and the first failure shows a message and returns
        /// false. Routing depends on the record's destino, tef, cartao and forma_pagamento_nfe_id
        /// values, and some steps open modal dialogs. A true result also covers the case where no
        /// record was found.
        /// </summary>
        private bool setValores(int IdFormaPagamento, decimal Valor , decimal PercentualDesconto)
        {
            // These per-payment flags are reset on every call, so a previous payment's card or
            // limit state does not carry over.
            VerificaLimiteCliente = false;
            Cartao = "N";
            bool ModalidadeCartao = false;
            try
            {
                // Clears the NSU data of any earlier card payment before this one is handled.
                _bandeiraCartaoID = 0;
                _NSU = "";
                _valorPagoNSU = 0;
                _formapagtoIdNSU = 0;


                ConexaoSql bancoDados = new ConexaoSql();
                using (SqlConnection conn = bancoDados.Open())
                {
                    FormaPagamentoDAO formaPagamentoDao = new FormaPagamentoDAO(conn);
                    // rmFormaPagamento is a form field, so the loaded record stays available after
                    // this method returns. When it is null, every check below is skipped.
                    rmFormaPagamento = formaPagamentoDao.LocalizarRegistro(IdFormaPagamento);

                    if (rmFormaPagamento != null)
                    {
                        // The discount limit applies only when the pre-sale discount type is "3"
                        // and _produtoPromocao is "N". PercentualDescontoGeral is rounded to two
                        // decimals through "N2" for the comparison and truncated to two decimals
                        // for verificarDesconto. Example: a limit of 5 against 7,456 compares with
                        // 7,46 and passes 7,45 to verificarDesconto.
                        if (POJOS.ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "3" && _produtoPromocao == "N")
                        {
                             if (rmFormaPagamento.percentual_desconto < Convert.ToDecimal(PercentualDescontoGeral.ToString("N2")))
                             {                              
                                decimal percLimite = Convert.ToDecimal(rmFormaPagamento.percentual_desconto);
                                if(!UteisFORMSNFCE.verificarDesconto(UTEIS.UteisForms.TruncateDecimal(PercentualDescontoGeral, 2), percLimite))
                                {                                   
                                        // A refused discount is undone before returning: the
                                        // amount due goes back to the subtotal and the discount
                                        // label to zero.
                                        lblTotalPagar.Text = lblSubTotal.Text;
                                        lblDesconto.Text = "0,00";
                                        MessageBox.Show("Desconto não Permitido !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Stop);                                     
                                        return false;
                                    
                                }
                            }
                        }
                        // A zero minimum switches this check off. Example: minimum 100,00 with
                        // Valor 80,00 is refused, while minimum 0 accepts any Valor.
                        if (rmFormaPagamento.valor_minimo_venda > 0 && rmFormaPagamento.valor_minimo_venda > Valor)
                        {
                            MessageBox.Show("Valor Mímino de venda por esta forma de pagamento não atingido!\n Valor Mínimo : " + rmFormaPagamento.valor_minimo_venda.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;

                        }
                        // Destinations "4", "2", "6" and "7" all need a customer. When the
                        // method's troco is "N", they also refuse a payment that would push the
                        // received total above the amount due.
                        if (rmFormaPagamento.destino == "4" || rmFormaPagamento.destino == "2"  || rmFormaPagamento.destino == "6" || rmFormaPagamento.destino == "7")
                        {
                            if (IdCliente == 0)
                            {
                                MessageBox.Show("Necessário existir um Cliente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                Cartao = "N";
                                return false;
                            }
                            decimal supTotalRecebido = 0;
                            supTotalRecebido = Convert.ToDecimal(lblTotalRecebido.Text) + txtValorPago.Value;

                            if (rmFormaPagamento.troco == "N" && supTotalRecebido > Convert.ToDecimal(lblTotalPagar.Text))
                            {
                                MessageBox.Show("Forma de Pagamento não pode Gerar Troco", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                            // For destination "2" this only raises VerificaLimiteCliente; nothing
                            // in this method acts on the flag.
                            if (rmFormaPagamento.destino == "2")
                            {
                                VerificaLimiteCliente = true;
                            }

                        }

                        // The same no-change rule applies to forma_pagamento_nfe_id "17", whatever
                        // its destination.
                        if (rmFormaPagamento.forma_pagamento_nfe_id == "17")
                        {
                            decimal supTotalRecebido = 0;
                            supTotalRecebido = Convert.ToDecimal(lblTotalRecebido.Text) + txtValorPago.Value;
                            if (rmFormaPagamento.troco == "N" && supTotalRecebido > Convert.ToDecimal(lblTotalPagar.Text))
                            {
                                MessageBox.Show("Forma de Pagamento não pode Gerar Troco", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        }

                        // For destination "4", the cheque value is Valor minus the amount returned
                        // by calculaValor when a discount percentage is given. For example, Valor
                        // 200,00 with calculaValor giving 20,00 leaves 180,00. The customer
                        // becomes the cheque's issuer, and the pre-sale's cheques are loaded into
                        // the cheque grid.
                        if (rmFormaPagamento.destino == "4")
                        {
                            decimal valorParcela;
                            decimal valorTotalDesconto;
                            if (PercentualDesconto > 0)
                            {
                                valorTotalDesconto = UTEIS.UteisForms.calculaValor(Valor, PercentualDesconto);
                                valorParcela = Valor - valorTotalDesconto;
                            }
                            else
                            {
                                valorParcela = Valor;
                            }
                            txtValorCheque.Text = valorParcela.ToString();
                            txtCodEmitente.Text = IdCliente.ToString();
                            Cartao = "N";
                            GeraChequePreVenda(txtValorFatura.Value);
                        }

                        // For destination "6", the customer's voucher balance must cover Valor.
                        // Example: a balance of 50,00 against Valor 80,00 is refused and shows
                        // 50,00.
                        if (rmFormaPagamento.destino == "6")
                        {
                            decimal LimiteValeCredito = UTEIS.UteisForms.VerificaLimiteValeCredito(IdCliente);
                            if (LimiteValeCredito < Valor )
                            {
                                MessageBox.Show("Cliente não possui Crédito (Vale Crédito) !\nSaldo Disponível:  " + LimiteValeCredito.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                           
                            Cartao = "N";
                            this.ctl_valor_vale_credito.Text = Valor.ToString();
                        }

                        // For destination "7", the loyalty card must be enabled in the
                        // configuration and the customer's points must reach the configured
                        // minimum. The credit is points times the per-point value, capped at
                        // Valor. Example: 300 points at 0,10 gives 30,00; with Valor 25,00 the
                        // credit becomes 25,00.
                        if (rmFormaPagamento.destino == "7")
                        {
                            if (POJOS.ConfiguracaoSistema.cartao_fidelidade_habilitar  != "S")
                            {
                                MessageBox.Show("Cartão Fidlidade não está habilitado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                            decimal valorCartaoFidelidade = 0;
                            int QteCartaoFidelidade = UTEIS.UteisForms.VerificaPontosCartaoFidelidade(IdCliente);
                            if (System.Convert.ToInt32(POJOS.ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate) > QteCartaoFidelidade)
                            {
                                MessageBox.Show("Cartão Fidlidade. \nQuantidade de Pontos Mínima não atingido p/ resgate!\nQuantidade Mínima:" + POJOS.ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate + "\nQuantidade Acumulada: " + QteCartaoFidelidade.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                            valorCartaoFidelidade = System.Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * QteCartaoFidelidade;
                            if ((POJOS.ConfiguracaoSistema.cartao_fidelidade_habilitar == "S") 
                                && (valorCartaoFidelidade > Valor))
                            {
                                valorCartaoFidelidade = Valor;
                            }

                            Cartao = "N";
                            this.ctl_valor_cartao_fidelidade.Text = valorCartaoFidelidade.ToString();

                            // Putting the credit into txtValorPago lets CalculaRestante add it to
                            // the received total and update the balance. lblTroco is then set to
                            // 0,00 regardless of what CalculaRestante wrote.
                            this.txtValorPago.Text = this.ctl_valor_cartao_fidelidade.Text;
                                CalculaRestante();
                                this.lblTroco.Text = "0,00";
                        }

                        // For destination "2", the invoice value is worked out the same way as the
                        // cheque value. The installment dialog appears only when there is no
                        // pre-sale or quote id and VendaParcelada is "S". Cancelling that dialog
                        // refuses the payment.
                        if (rmFormaPagamento.destino == "2")
                        {

                            decimal valorParcela;
                            decimal valorTotalDesconto;
                            if (PercentualDesconto > 0)
                            {
                                valorTotalDesconto = UTEIS.UteisForms.calculaValor(Valor, PercentualDesconto);
                                valorParcela = Valor - valorTotalDesconto;
                            }
                            else
                            {
                                valorParcela = Valor;
                            }
                            txtValorFatura.Text = valorParcela.ToString();

                            if(UTEIS.UteisPreVendaOrcamento.IdPreVendaOrcamento == 0 && POJOS.ConfiguracaoSistema.VendaParcelada == "S")
                            {                                
                                    FrmVendaParcela frm = new FrmVendaParcela();
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        this.txtQuantidadeParcelas.Text = frm.txtQteParcelas.Text;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                            }
                            // With a pre-sale that has its own payment rows, its "CR" rows are
                            // loaded first. btnGerar_Click creates invoices only if that loading
                            // left gridFatura empty. In every other case btnGerar_Click runs
                            // directly, and it relies on the txtValorFatura value set just above.
                            if (IdPreVenda != 0)
                            {
                                if (ExisteFormaPagamentoPreVenda)
                                {
                                    GeraFaturaPreVenda(txtValorFatura.Value);
                                    if(gridFatura.RowCount == 0)
                                    {
                                        btnGerar_Click(null, null);                                     
                                    }
                                    
                                }
                                else
                                {
                                    btnGerar_Click(null, null);                                        
                                }
                            }
                            else
                            {
                                btnGerar_Click(null, null);
                                
                            }
                            Cartao = "N";
                        }


                        // A TEF method marks the payment as card and applies the no-change rule.
                        // lblFormaPagamento is set before the TEF dialog opens because
                        // geraGradeVendaCartao reads the method id back from that label. The
                        // method is refused when the terminal itself has TEF switched off.
                        if (rmFormaPagamento.tef == "S")
                        {
                            Cartao = "S";
                            decimal supTotalRecebido = 0;
                            supTotalRecebido = Convert.ToDecimal(lblTotalRecebido.Text) + txtValorPago.Value;
                            if (rmFormaPagamento.troco == "N" && supTotalRecebido > Convert.ToDecimal(lblTotalPagar.Text))
                            {
                                MessageBox.Show("Cartão de Crédito não pode gerar troco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }

                            lblFormaPagamento.Text = IdFormaPagamento.ToString();
                            ModalidadeCartao = false;
                            

                            if (POJOS.ConfigFrenteCaixa.Tef == "S")
                            {
                                // Method id 17 switches the TEF request mode from 1 to 4.
                                int ModTransacaoTef = 1; // 1 - Venda
                                if(IdFormaPagamento == 17)
                                {
                                    ModTransacaoTef = 4; // 4 - Saldo
                                }
                                // The shared ConfigFrenteCaixa TEF fields are cleared before the
                                // dialog opens and read after it closes. A stale confirmation from
                                // an earlier transaction therefore cannot be taken as this one's
                                // result. SairFluxoTEF stays true only while the dialog is open.
                                POJOS.ConfigFrenteCaixa.SairFluxoTEF = true;
                                POJOS.ConfigFrenteCaixa.HoraTransacaoTef = null;
                                POJOS.ConfigFrenteCaixa.DataTransacaoTef = null;
                                POJOS.ConfigFrenteCaixa.IdTransacaoTef = 0;
                                POJOS.ConfigFrenteCaixa.TransacaoTefConfirmada = false;
                                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "chama FrmTEFTransacao() IdNota: " + IdNfsaida.ToString() + " IdFormaPagamento:" + IdFormaPagamento.ToString() + " ValorTransacao:" + Valor.ToString("###,##0.00"));
                                FrmTEFTransacao frmTefTransacao = new FrmTEFTransacao(ModTransacaoTef , IdFormaPagamento);
                                frmTefTransacao.ctl_valor_transacao.Text = Valor.ToString("###,##0.00");
                                frmTefTransacao.ShowDialog();
                                POJOS.ConfigFrenteCaixa.SairFluxoTEF = false;
                                // A confirmed transaction copies its time, date and id into the
                                // form's fields. Every confirmed method except 17 also adds a card
                                // sale row for Valor. An unconfirmed transaction is logged and the
                                // payment is refused.
                                if (POJOS.ConfigFrenteCaixa.TransacaoTefConfirmada)
                                {
                                    HoraTransacaoTef = POJOS.ConfigFrenteCaixa.HoraTransacaoTef;
                                    DataTransacaoTef = POJOS.ConfigFrenteCaixa.DataTransacaoTef;
                                    IdTransacaoTef = POJOS.ConfigFrenteCaixa.IdTransacaoTef;
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "apos retorno FrmTEFTransacao() IdNota: " + IdNfsaida.ToString() + " - IdTransacaoTef " + IdTransacaoTef.ToString());
                                    if (IdFormaPagamento != 17) // Saldo Cartao
                                    {
                                        geraGradeVendaCartao(Convert.ToDateTime(DataTransacaoTef), Convert.ToDecimal(Valor));
                                    }
                                }
                                else
                                {
                                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "apos sem retorno FrmTEFTransacao() IdNota: " + IdNfsaida.ToString());
                                    return false;
                                }


                            }
                            else
                            {
                                MessageBox.Show("TEF habilidado na Forma de Pagamento, porém \ndesabilitado no Terminal de Caixa !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        }
                        else if (rmFormaPagamento.destino == "1" && rmFormaPagamento.cartao == "S" && rmFormaPagamento.tef == "N")
                        {
                            decimal valorCartao = txtValorCartaoCredito.Value + Valor;
                            txtValorCartaoCredito.Text = valorCartao.ToString();
                            txtValorVendaCartao.Text = Valor.ToString();

                            carregaBandeiraCartao(IdFormaPagamento);
                            Cartao = "S";
                            decimal supTotalRecebido = 0;
                            supTotalRecebido = Convert.ToDecimal(lblTotalRecebido.Text) + txtValorPago.Value;
                            if (rmFormaPagamento.troco == "N" && supTotalRecebido > Convert.ToDecimal(lblTotalPagar.Text))
                            {
                                MessageBox.Show("Cartão de Crédito não pode gerar troco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }

                            lblFormaPagamento.Text = IdFormaPagamento.ToString();
                            ModalidadeCartao = true;
                        }
                    }
                    bancoDados.Close();
                    // ModalidadeCartao is set to true only in the non-TEF card branch.
                    if (ModalidadeCartao == true) // CC ou CD
                    {
                        // When GeraDadoscartao is "S", FrmNSU collects the NSU, brand, paid value
                        // and installments, and cancelling it refuses the payment. Otherwise fixed
                        // defaults are written: brand value 1, NSU "00000", the typed value and
                        // one installment.
                        if (POJOS.ConfiguracaoSistema.GeraDadoscartao == "S")
                        {
                            FrmNSU formNSU = new FrmNSU(IdFormaPagamento, Valor);
                            if (formNSU.ShowDialog() == DialogResult.OK)
                            {
                                _NSU = formNSU.txtNsu.Text;

                                this.txtBandeira.SelectedValue = Convert.ToInt32(formNSU.txtBandeira.SelectedValue);
                                txtNsu.Text = formNSU.txtNsu.Text;
                                txtValorVendaCartao.Text = formNSU.lblValorPago.Text;
                                txtQtdeCartaoCredito.Text = formNSU.txtQuantidadeParcelas.Text;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            txtBandeira.SelectedValue = 1;
                            txtNsu.Text = "00000";
                            txtValorVendaCartao.Text = txtValorPago.Text;
                            txtQtdeCartaoCredito.Text = "1"; 
                        }

                    }
                }
            }
            catch (Exception falha)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "setValores    " + falha.Message);
                ErroNoFechamento = true;
                MessageBox.Show(falha.Message);
            }
            return true;
        }



        /// <summary>
        /// Reads every pre_venda_fatura row of IdPreVenda, with the issuer's name from a left join.
        /// The name is null when no pessoa row matches. Only "CHR" rows become ChequeProprio
        /// entries. They are appended to listaCheque without clearing it, so each call adds to what
        /// is already there. Any error is shown in full and swallowed.
        /// </summary>
        private void GeraChequePreVenda(decimal value)
        {
            string sql = " SELECT a.pre_venda_fatura_id , a.pre_venda_id , a.tipo , a.pessoa_id , a.plano_conta_id , " +
                        "        a.centro_receita_id , a.tipo_documento_id , a.data_vencimento , a.numero_documento , " +
                        "        a.valor , a.conta_bancaria_id , a.agencia , a.banco_id , a.emitente_id , " +
                        "       a.conta_emitente , a.departamento_id, p.nome_pessoa as nome_emitente  FROM pre_venda_fatura(NOLOCK) a " +
                        " left JOIN pessoa (nolock) p on a.emitente_id = p.pessoa_id " +
                        " WHERE pre_venda_id = " + IdPreVenda.ToString() + " ORDER BY tipo ";
            try
            {
                ConexaoSql bancoDados = new ConexaoSql();
                using (SqlConnection conn = bancoDados.Open())
                {
                    PreVendaFaturaDAO preVendaFaturaDAO = new PreVendaFaturaDAO(conn);
                    List<PreVendaFatura> ListaPreVendaFatura = new List<PreVendaFatura>(preVendaFaturaDAO.TodosRegistros_SQL(sql));
                    // perimeiro counts the "CHR" rows seen so far, so only the first cheque fills
                    // the issuer, account, bank and branch fields.
                    int perimeiro = 0;
                    foreach (POJOS.PreVendaFatura pvf in ListaPreVendaFatura)
                    {
                        if (pvf.tipo == "CHR")
                        {
                            ChequeProprio cp = new ChequeProprio();
                            cp.Numero = pvf.numero_documento;
                            cp.Valor = pvf.valor;
                            cp.Vencimento = pvf.data_vencimento;
                            cp.ContaBancaria = pvf.conta_bancaria_id;
                            cp.Departamento = pvf.departamento_id;
                            cp.agencia = pvf.agencia;
                            cp.banco_id = pvf.banco_id;
                            cp.emitente_id = pvf.emitente_id;
                            cp.conta_emitente = pvf.conta_emitente;
                            cp.nome_emitente = pvf.nome_emitente;
                            listaCheque.Add(cp);
                            if(perimeiro == 0)
                            {
                                txtCodEmitente.Text = pvf.emitente_id.ToString();
                                txtContaEmitente.Text = pvf.conta_emitente;
                                txtBanco.SelectedValue = pvf.banco_id;
                                txtAgencia.Text = pvf.agencia;
                            }
                            perimeiro++;
                        }
                    }

                    // The grid is bound to the same listaCheque instance; formatting runs only
                    // when the grid ends up with rows.
                    this.gridCheque.DataSource = listaCheque;

                    if (this.gridCheque.RowCount > 0)
                    {
                        formataChequeProprio();
                    }
                }
                bancoDados.Close();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Turns the pre-sale's "CR" rows into ContaPagarReceberFaturas entries and appends them to
        /// listaFatura. Each entry takes the current customer and note id, the server date for both
        /// launch and issue, ValorNota as the note value, and the row's own value. The grid is
        /// bound only when listaFatura has entries. setValores then checks gridFatura.RowCount to
        /// decide whether btnGerar_Click still has to generate invoices.
        /// </summary>
        private void GeraFaturaPreVenda(decimal ValorNota)
        {
            string sql = " SELECT a.pre_venda_fatura_id , a.pre_venda_id , a.tipo , a.pessoa_id , a.plano_conta_id , " +
                        "        a.centro_receita_id , a.tipo_documento_id , a.data_vencimento , a.numero_documento , " +
                        "        a.valor , a.conta_bancaria_id , a.agencia , a.banco_id , a.emitente_id , " +
                        "       a.conta_emitente , a.departamento_id, p.nome_pessoa as nome_emitente  FROM pre_venda_fatura(NOLOCK) a " +
                        " left JOIN pessoa (nolock) p on a.emitente_id = p.pessoa_id " +
                        " WHERE pre_venda_id = " + IdPreVenda.ToString() + " ORDER BY tipo ";
            try
            {
                ConexaoSql bancoDados = new ConexaoSql();
                using (SqlConnection conn = bancoDados.Open())
                {
                    PreVendaFaturaDAO preVendaFaturaDAO = new PreVendaFaturaDAO(conn);
                    List<PreVendaFatura> ListaPreVendaFatura = new List<PreVendaFatura>(preVendaFaturaDAO.TodosRegistros_SQL(sql));
                    
                    foreach (POJOS.PreVendaFatura pvf in ListaPreVendaFatura)
                    {
                        if (pvf.tipo == "CR")
                        {
                            
                            ContaPagarReceberFaturas cpf = new ContaPagarReceberFaturas();
                            cpf.Tipo = "CR";
                            // The customer comes from the form's IdCliente rather than from the
                            // row's pessoa_id.
                            cpf.IdPessoa = IdCliente;
                            cpf.IdplanoConta = pvf.plano_conta_id;
                            cpf.IdCentroReceita = pvf.centro_receita_id;
                            cpf.IdTipoDocumento = pvf.tipo_documento_id;                          
                            cpf.IdDepartamento = pvf.departamento_id;
                            cpf.IdNfEntrada = 0 ;
                            cpf.IdNfSaida = this.IdNfsaida;
                            cpf.DataLancamento = UTEIS.UteisForms.DataServidor();
                            cpf.DataEmissao = UTEIS.UteisForms.DataServidor();
                            cpf.DataVencimento = pvf.data_vencimento;
                            cpf.NumeroDocumento = pvf.numero_documento;
                            cpf.ValorNota = ValorNota;
                            cpf.ValorDocumento = pvf.valor;
                            cpf.Valor = pvf.valor;
                            cpf.IdContaBancaria = pvf.conta_bancaria_id;
                            cpf.IdCentroCusto = 0;
                            cpf.Observacao = "";
                            listaFatura.Add(cpf);                            
                        }                        
                    }
                    if (listaFatura.Count > 0)
                    {
                        this.gridFatura.DataSource = listaFatura;

                        if (this.gridFatura.RowCount > 0)
                        {
                            formataFaturaNova();
                        }
                    }
                }
                bancoDados.Close();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Asks TerminalDAO for the note number of the current terminal and NFC-e series, both
        /// taken from ConfigFrenteCaixa. A failure is logged and rethrown, so the initial 0 is
        /// never returned on an error.
        /// </summary>
        private int RetornaNumeroNotaTerminal()
        {
            int notaTerminal = 0;
            try
            {
                ConexaoSql banco = new ConexaoSql();

                using (SqlConnection conn = banco.Open())
                {
                    TerminalDAO terminalDAO = new TerminalDAO(conn);
                    notaTerminal = terminalDAO.retornaNumeroNota(POJOS.ConfigFrenteCaixa.IdTerminal, POJOS.ConfigFrenteCaixa.SerieNfce);


                }
            }
            catch (Exception falha)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "RetornaNumeroNota    " + falha.Message);
                throw falha;
            }

            return notaTerminal;
        }

        /// <summary>
        /// Adds one card sale row built from the TEF result. The brand is matched by the trimmed
        /// network name in UteisTef.NomeRede; if the lookup returns null, brand id 14 with a
        /// one-day term is used. The due date is Data plus the brand's term: a 30-day term on a
        /// sale dated the 1st falls due on the 31st.
        /// </summary>
        private void geraGradeVendaCartao(DateTime Data, decimal Valor)
        {

            // Clearing DataSource first makes the later assignment of the same ListaVendaCartao
            // instance a real rebind, so the new row shows up.
            this.gridVendaCartao.DataSource = null;

            POJOS.VendaCartao vc = new POJOS.VendaCartao();
            POJOS.BandeiraCartao bc = null;

            String nome = UTEIS.UteisTef.NomeRede.Trim();

            bc = retornaIdBandeira(nome);
            if (bc == null)
            {
                bc = new POJOS.BandeiraCartao();
                bc.bandeira_cartao_id = 14;
                bc.prazo_recebimento = 1;
            }
           

            vc.IdVendaCartao = 0;
            vc.IdBandeiraCartao = bc.bandeira_cartao_id;
            // The row is not yet tied to a note (IdNfSaida 0), nothing has been received, and the
            // NSU comes from the static UteisTef.Nsu set during the TEF flow.
            vc.IdNfSaida = 0;
            vc.DataVencimento = Data.AddDays(bc.prazo_recebimento);
            vc.DataBaixa = null;
            vc.ValorParcela = Valor;
            vc.ValorVenda = Valor;
            vc.Nsu = UTEIS.UteisTef.Nsu;

            vc.ValorRecebido = 0;
            // This assumes lblFormaPagamento holds a numeric id; setValores writes it before
            // calling this method.
            vc.IdFormaPagamento = Convert.ToInt32(lblFormaPagamento.Text);
            this.ListaVendaCartao.Add(vc);
            this.gridVendaCartao.DataSource = this.ListaVendaCartao;
            formataVendaCartao();
            limpaDadosVendaCartao();
        }

        /// <summary>
        /// Finds a card brand by its TEF code. If the lookup throws, the error is logged and shown,
        /// and the empty BandeiraCartao created at the start is returned instead of null. In that
        /// case geraGradeVendaCartao's null fallback does not apply.
        /// </summary>
        private POJOS.BandeiraCartao retornaIdBandeira(string CodigoTef)
        {


            POJOS.BandeiraCartao bc = new POJOS.BandeiraCartao();
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection objConn = conn.Open())
                {
                    DAO.BandeiraCartaoDAO BandeiraCartaoDAO = new DAO.BandeiraCartaoDAO(objConn);


                    bc = BandeiraCartaoDAO.LocalizarCodTef(CodigoTef);
                }
                
                conn.Close();
            }
            catch (Exception falha)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "retornaIdBandeira    " + falha.Message);
                MessageBox.Show("Erro :  " + falha.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return bc;
        }

        /// <summary>
        /// Returns the receiving term in days for a brand id. It returns 0 when the brand is
        /// missing or the lookup fails, after logging and showing the error.
        /// </summary>
        private int retornaPrazoBandeira(int idBandeira)
        {


            POJOS.BandeiraCartao bc = new POJOS.BandeiraCartao();
            int prazo = 0;
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection objConn = conn.Open())
                {
                    DAO.BandeiraCartaoDAO BandeiraCartaoDAO = new DAO.BandeiraCartaoDAO(objConn);


                    bc = BandeiraCartaoDAO.LocalizarRegistro(idBandeira);
                    if (bc != null)
                    {
                        prazo = bc.prazo_recebimento;
                    }
                }
                conn.Close();
            }
            catch (Exception falha)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "retornaIdBandeira    " + falha.Message);
                MessageBox.Show("Erro :  " + falha.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return prazo;
        }

        /// <summary>
        /// Fills the brand combo with only the brands linked to this payment method through
        /// forma_pagamento_cartao. DropDownList stops the operator from typing a brand that is not
        /// in the list. No exception is caught here, so a failure goes up to setValores' handler.
        /// </summary>
        private void carregaBandeiraCartao(int IdFormaPagamento)
        {

            string strBandeiraCartao = " SELECT BC.bandeira_cartao_id , BC.nome_bandeira FROM forma_pagamento_cartao FC (NOLOCK) " +
                                        " INNER JOIN bandeira_cartao BC (NOLOCK) ON (BC.bandeira_cartao_id = FC.bandeira_cartao_id) " +
                                        "  WHERE forma_pagamento_id =  " + IdFormaPagamento.ToString();

            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (SqlConnection objConn = conn.Open())
            {
                DAO.BandeiraCartaoDAO bandeiraCartaoDAO = new DAO.BandeiraCartaoDAO(objConn);


                txtBandeira.DropDownStyle = ComboBoxStyle.DropDownList;
                txtBandeira.DataSource = bandeiraCartaoDAO.getDataTable(strBandeiraCartao);
                txtBandeira.ValueMember = "bandeira_cartao_id";
                txtBandeira.DisplayMember = "nome_bandeira";
                txtBandeira.Update();
            }
            conn.Close();  
            

        }

        /// <summary>
        /// Binds every payment condition to txtCondicaoPagamento. SelectedIndex is reset to -1
        /// because binding selects the first row, and the operator has to pick a condition on
        /// purpose.
        /// </summary>
        private void carregaCondicaoPagamento()
        {


            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (SqlConnection objConn = conn.Open())
            {
                DAO.CondicaoPagamentoDAO formaPagamentoCondicaoPagamentoDao = new DAO.CondicaoPagamentoDAO(objConn);
                string strCondicaoPagamento = " SELECT condicao_pagamento_id , nome_condicao_pagamento " +
                                                "  FROM condicao_pagamento (NOLOCK)  ";

                txtCondicaoPagamento.DropDownStyle = ComboBoxStyle.DropDownList;
                txtCondicaoPagamento.DataSource = formaPagamentoCondicaoPagamentoDao.getDataTable(strCondicaoPagamento);
                txtCondicaoPagamento.ValueMember = "condicao_pagamento_id";
                txtCondicaoPagamento.DisplayMember = "nome_condicao_pagamento";
                txtCondicaoPagamento.SelectedIndex = -1;
                txtCondicaoPagamento.Update();
            }
            conn.Close();

        }

        /// <summary>
        /// Same binding as carregaCondicaoPagamento, but for the cheque condition combo, again
        /// starting with nothing selected.
        /// </summary>
        private void carregaCondicaoPagamentoCheque()
        {

            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (SqlConnection objConn = conn.Open())
            {
                DAO.CondicaoPagamentoDAO formaPagamentoCondicaoPagamentoDao = new DAO.CondicaoPagamentoDAO(objConn);
                string strCondicaoPagamento = " SELECT condicao_pagamento_id , nome_condicao_pagamento " +
                                                "  FROM condicao_pagamento (NOLOCK) ";

                txtCondicaoCheque.DropDownStyle = ComboBoxStyle.DropDownList;
                txtCondicaoCheque.DataSource = formaPagamentoCondicaoPagamentoDao.getDataTable(strCondicaoPagamento);
                txtCondicaoCheque.ValueMember = "condicao_pagamento_id";
                txtCondicaoCheque.DisplayMember = "nome_condicao_pagamento";
                txtCondicaoCheque.SelectedIndex = -1;
                txtCondicaoCheque.Update();

                conn.Close();
            }

        }

        /// <summary>
        /// Generates invoices only when txtValorFatura holds a positive value. Otherwise it warns
        /// and switches to the payment data tab. setValores calls it directly with null sender and
        /// args, so this handler must not rely on them.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (txtValorFatura.Value <= 0)
            {
                MessageBox.Show("Favor confirmar a Forma de Pagamento p/ Gerar Fatura !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.FormaPagamento.SelectedTab = this.tabDadosFormaPagamento;
                return;
            }
            gerarFatura();
        }
    }



}
