/*
 * Closes a restaurant table's bill by turning each chosen payment method into financial records.
 * buscaFormaPagamento is the hub. It loads the payment method by id, checks its destino code,
 * validates the matching grid (card sales, invoices, cheques) or the customer, and calls the
 * writer methods. These insert receivable entries, cash movements or loyalty-point rows through
 * DAOs that share the form's tran transaction. The writers read shared form state (IdCliente,
 * IdNota, nfSaida and the loaded rmFormaPagamento), so that state must be set before
 * buscaFormaPagamento runs. Other helpers build card installments and in-memory invoice lists,
 * total grids, load advance payments and recompute a table's subtotal.
 */
using BLL;
using DAO;
using DB;
using MaskedNumber;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace RESTAURANTE
{
    public partial class FrmFechamentoConta : Form
    {
        /// <summary>
        /// Builds one receivable ("CR") installment in memory and appends it to listaFatura;
        /// nothing is written to the database here. Example: TotalNota 100, QuantidadeParcelas 3,
        /// Prazo 60, Parcela 2 gives NumeroDocumento "2", Valor 33.33 and a due date 60 days after
        /// DataEmissao, while ValorNota and ValorDocumento both stay 100.00.
        /// </summary>
        private void geraContasPagar(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela, int IdplanoConta, int IdCentroReceita, int IdContaBancaria, int IdDepartamento, int IdTipoDocumento)
        {
            var contaPagarReceber = new ContaPagarReceberFaturas
            {
                Tipo = "CR"
            };
            contaPagarReceber.IdPessoa = IdCliente;
            // When the connection type is 2, the caller's plan, revenue centre and document type
            // are replaced by the fixed values 143, 0 and 1. For any other type the arguments are
            // used as given.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                contaPagarReceber.IdplanoConta = 143;
                contaPagarReceber.IdCentroReceita = 0;
                contaPagarReceber.IdTipoDocumento = 1;
            }
            else
            {
                contaPagarReceber.IdplanoConta = IdplanoConta;
                contaPagarReceber.IdCentroReceita = IdCentroReceita;
                contaPagarReceber.IdTipoDocumento = IdTipoDocumento;
            }
            contaPagarReceber.IdDepartamento = IdDepartamento;
            contaPagarReceber.IdNfEntrada = 0;
            // Links the installment to the current outgoing invoice, so IdNota must already be
            // assigned.
            contaPagarReceber.IdNfSaida = IdNota;
            contaPagarReceber.DataLancamento = DataEmissao;
            contaPagarReceber.DataEmissao = DataEmissao;
            contaPagarReceber.DataVencimento = new DateTime?(DataEmissao.AddDays(Prazo));
            contaPagarReceber.NumeroDocumento = Parcela.ToString();
            contaPagarReceber.ValorNota = Math.Round(TotalNota, 2);
            contaPagarReceber.ValorDocumento = Math.Round(TotalNota, 2);
            // QuantidadeParcelas of zero makes this division throw DivideByZeroException.
            contaPagarReceber.Valor = Math.Round(TotalNota / QuantidadeParcelas, 2);
            contaPagarReceber.IdContaBancaria = IdContaBancaria;
            listaFatura.Add(contaPagarReceber);
        }

        /// <summary>
        /// Sums column 8 of the card-sale grid. Callers use it as the amount already split into
        /// card installments.
        /// </summary>
        private decimal TotalVendaCartao()
        {
            decimal total = 0.0M;
            if (gridVendaCartao.Rows.Count > 0)
            {
                for (int index = 0; index <= gridVendaCartao.Rows.Count - 1; ++index)
                {
                    var str = gridVendaCartao.Rows[index].Cells[8].Value;
                    // Convert.ToDecimal treats a null cell value as 0, so an empty cell adds
                    // nothing to the total.
                    total += Convert.ToDecimal(gridVendaCartao.Rows[index].Cells[8].Value);
                }
            }
            return total;
        }


        /// <summary>
        /// Adds card installments only while their sum stays within the credit-card amount typed
        /// for the sale. Example: card total 100, 60 already in the grid and a new 50 gives 110
        /// &gt; 100, so the addition is rejected.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (txtValorCartaoCredito.Value < 0.0M)
            {
                MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (TotalVendaCartao() + txtValorVendaCartao.Value > txtValorCartaoCredito.Value)
            {
                MessageBox.Show("Valor máximo excedido!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // The grid is unbound before regenerating so that rebinding to ListaVendaCartao
                // makes it re-read the list with the new rows.
                gridVendaCartao.DataSource = null;
                geraVendaCartao();
                gridVendaCartao.DataSource = ListaVendaCartao;
                formataVendaCartao();
                limpaDadosVendaCartao();
            }
        }

        /// <summary>
        /// Appends one VendaCartao per installment to ListaVendaCartao. Due dates start 30 days
        /// after the server date and step by 30. Example: 3 installments of 100 give three rows of
        /// 33.33, due at +30, +60 and +90 days.
        /// </summary>
        private void geraVendaCartao()
        {
            int parcela = 1;
            int prazo = 30;
            // Rows are generated only when no payment condition is typed and the installment field
            // is filled. Otherwise the method adds nothing.
            if (txtCondicaoPagamento.Text == "" && !(txtQuantidadeParcelas.Text == ""))
            {
                // The loop count comes from txtQtdeCartaoCredito, which int.Parse reads again on
                // each pass. A non-numeric value throws FormatException.
                while (parcela <= int.Parse(txtQtdeCartaoCredito.Text))
                {
                    var vendaCartao =  new VendaCartao
                    {
                        IdVendaCartao = 0,
                        IdBandeiraCartao = (int)txtBandeira.SelectedValue,
                        IdNfSaida = 0,
                        DataVencimento = new DateTime?(UteisForms.DataServidor().AddDays(prazo)),
                        DataBaixa = new DateTime?(),
                        ValorParcela = Math.Round(txtValorVendaCartao.Value / int.Parse(txtQtdeCartaoCredito.Text), 2),
                        ValorVenda = txtValorCartaoCredito.Value,
                        Nsu = txtNsu.Text,
                        ValorRecebido = 0.0M,
                        IdFormaPagamento = Convert.ToInt32(lblFormaPagamento.Text)
                    };
                    ListaVendaCartao.Add(vendaCartao);
                    ++parcela;
                    prazo += 30;
                }
            }
        }

        /// <summary>
        /// Returns true when the payment method needs no further input or its records were written,
        /// and false after showing a message. Each destino value is tested in its own if, so only
        /// the block whose code matches the loaded method runs. Exceptions from the DAOs and
        /// writers are caught below, shown, and turned into false so the caller can stop the
        /// closing.
        /// </summary>
        private bool buscaFormaPagamento(int IdFormaPagamento, Decimal Valor)
        {
            try
            {
                // The lookup runs inside the shared transaction. The result is kept in
                // rmFormaPagamento because gerarContasPagarCheque and geraContaMovimentacao read
                // its plan, bank account and revenue-centre ids.
                this.rmFormaPagamento = this.rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, this.tran);
                if (this.rmFormaPagamento != null)
                {
                    if (this.rmFormaPagamento.destino == "1")
                    {
                        // For destino "1", a card method with card-data generation switched on
                        // requires card rows first. The method resets IdNota to 0 and moves the
                        // user to the card tab before refusing.
                        if (this.rmFormaPagamento.cartao == "S" && ConfiguracaoSistema.GeraDadoscartao == "S" && this.gridVendaCartao.RowCount == 0)
                        {
                            MessageBox.Show("Necessário gerar dados do cartão.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.IdNota = 0;
                            this.Pagamento.SelectedTab = this.tabCartao;
                            return false;
                        }
                        // Only non-card methods with destino "1" post a cash movement here. A card
                        // method that passes the check above writes nothing in this method.
                        if (this.rmFormaPagamento.cartao == "N")
                            this.geraContaMovimentacao(UteisForms.DataServidor(), Valor, IdFormaPagamento);
                    }
                    if (this.rmFormaPagamento.destino == "2")
                    {
                        // Destino "2" needs at least one row in the invoice grid. Each row becomes
                        // a persisted receivable through gravaFatura.
                        if (this.gridFatura.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        this.gravaFatura();
                    }
                    if (this.rmFormaPagamento.destino == "6")
                    {
                        // Vale crédito and loyalty redemption both require a customer. The
                        // customer check uses IdCliente, but the id passed on comes from the
                        // lbl_pessoa_id label text.
                        if (this.IdCliente != 0)
                        {
                            this.geraValeCredito(Valor, Convert.ToInt32(this.lbl_pessoa_id.Text), this.IdNota);
                        }
                        else
                        {
                            MessageBox.Show("Necessário existir um cliente p/ venda (Vale Crédito) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    if (this.rmFormaPagamento.destino == "7")
                    {
                        if (this.IdCliente != 0)
                        {
                            this.ResgataPontoCartaoFidelidade(Convert.ToInt32(this.lbl_pessoa_id.Text), this.IdNota, Valor);
                        }
                        else
                        {
                            MessageBox.Show("Necessário existir um cliente p/ venda (Cartão Fidelidade) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    if (this.rmFormaPagamento.destino == "4")
                    {
                        // Destino "4" (cheques) refuses an empty cheque grid. It resets the cheque
                        // condition, switches to the cheque tab and focuses the issuer field so
                        // the user can start entering cheques.
                        if (this.gridCheque.RowCount == 0)
                        {
                            this.txtCondicaoCheque.SelectedValue = 0;
                            this.Pagamento.SelectedTab = this.tabCheque;
                            this.txtCodEmitente.Focus();
                            MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.txtCodEmitente.Focus();
                            return false;
                        }
                        // Every cheque row must have number, value and due date (cells 0, 1 and 2)
                        // filled. A null cell makes ToString throw, which the outer catch reports
                        // as a failure.
                        for (int index = 0; index <= this.gridCheque.Rows.Count - 1; ++index)
                        {
                            if (this.gridCheque.Rows[index].Cells[0].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (this.gridCheque.Rows[index].Cells[1].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (this.gridCheque.Rows[index].Cells[2].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        // The entered amount must equal the rounded cheque total exactly. Example:
                        // Valor 100 with cheques of 60 and 40 passes, while 60 and 39.99 is
                        // refused and both amounts are shown.
                        if (Valor != this.TotalCheque())
                        {
                            MessageBox.Show("Valor dos cheques gerados não confere.\nValor Lançado:" + Valor.ToString() + "\nSoma dos Cheques:" + this.TotalCheque().ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        this.gravaCheque(IdFormaPagamento);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records a loyalty redemption as a negative point movement for the sale. It returns
        /// silently when there is no customer or the loyalty program is disabled.
        /// </summary>
        private void ResgataPontoCartaoFidelidade(int PessoaId, int nf_saida_id, decimal valorCompra)
        {
            int pontos = 0;
            if (PessoaId == 0 || ConfiguracaoSistema.cartao_fidelidade_habilitar != "S")
                return;
            // A zero purchase-value parameter is reported as incomplete configuration, and no
            // movement is written.
            if (Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_compra) == 0M)
            {
                MessageBox.Show("Cartão Fidelidade habilitado, porém falta definir o restante dos parâmetros !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Points are the purchase value divided by the per-point value, truncated toward
                // zero. Example: 50.00 at 0.10 per point gives 500 points, stored as -500 so the
                // balance drops.
                pontos = Convert.ToInt32(decimal.Truncate(valorCompra / Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_ponto)));
                var fidelidade =  new PessoaCartaoFidelidade
                {
                    nf_saida_id = nf_saida_id,
                    pessoa_id = PessoaId,
                    quantidade_ponto = pontos * -1,
                    data_movimento = new DateTime?(UteisForms.DataServidor()),
                    sincronizado = "N",
                    terminal_id = POJOS.ConfigFrenteCaixa.IdTerminal
                };
                try
                {
                    // Any insert failure is rethrown unchanged to buscaFormaPagamento, whose catch
                    // shows it and returns false.
                    this.rmPessoaCartaoFidelidadeDAO.InserirRegistro(fidelidade, this.tran);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Turns each cheque-grid row into a receivable through gerarContasPagarCheque. Columns 0,
        /// 1 and 2 hold number, value and due date; 5 to 8 hold agency, bank id, issuer id and
        /// issuer account. The boolean that gerarContasPagarCheque returns is not checked here.
        /// </summary>
        private void gravaCheque(int IdFormaPagamento)
        {
            for (int index = 0; index <= gridCheque.Rows.Count - 1; ++index)
            {
                string NumeroDocumento = gridCheque.Rows[index].Cells[0].Value.ToString();
                Decimal Valor = Convert.ToDecimal(gridCheque.Rows[index].Cells[1].Value.ToString());
                DateTime Vencimento = Convert.ToDateTime(gridCheque.Rows[index].Cells[2].Value.ToString());
                int IdContaBancaria = 0;
                int IdDepartamento = 1;
                string Agencia = gridCheque.Rows[index].Cells[5].Value.ToString();
                int IdBanco = Convert.ToInt32(gridCheque.Rows[index].Cells[6].Value.ToString());
                int IdEmitente = Convert.ToInt32(gridCheque.Rows[index].Cells[7].Value.ToString());
                string ContaEmitente = gridCheque.Rows[index].Cells[8].Value.ToString();
                this.gerarContasPagarCheque(NumeroDocumento, Valor, Vencimento, IdFormaPagamento, Agencia, IdBanco, IdEmitente, ContaEmitente, IdDepartamento, IdContaBancaria);
            }
        }

        /// <summary>
        /// Inserts one cheque receivable ("CHR") for the current customer and invoice inside the
        /// shared transaction. It returns true on success. Any failure, including the rethrown
        /// insert error, reaches the outer catch, which shows "Erro :" with the message and returns
        /// false instead of propagating.
        /// </summary>
        private bool gerarContasPagarCheque(string NumeroDocumento, Decimal Valor, DateTime Vencimento, int IdFormaPagamento, string Agencia, int IdBanco, int IdEmitente, string ContaEmitente, int IdDepartamento, int IdContaBancaria)
        {
            Boolean flag = true;
            try
            {
                rmContaPagarReceber =  new ContaPagarReceber();
                rmContaPagarReceber.tipo = "CHR";
                rmContaPagarReceber.pessoa_id = IdCliente;
                // Department 1 and document type 2 are fixed here, and the bank account is fixed
                // to 0, whatever values the caller passed.
                rmContaPagarReceber.departamento_id = 1;
                rmContaPagarReceber.tipo_documento_id = 2;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = IdNota;
                rmContaPagarReceber.data_lancamento = new DateTime?(UteisForms.DataServidor());
                rmContaPagarReceber.data_emissao = new DateTime?(UteisForms.DataServidor());
                rmContaPagarReceber.data_vencimento = new DateTime?(Vencimento);
                rmContaPagarReceber.data_pagamento = new DateTime?();
                rmContaPagarReceber.data_devolucao = new DateTime?();
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                // valor_nota takes the total cheque amount from txtValorCheque, while
                // valor_documento, valor and valor_atualizado carry this single cheque's value.
                rmContaPagarReceber.valor_nota = txtValorCheque.Value;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0;
                rmContaPagarReceber.valor_juros = 0;
                rmContaPagarReceber.valor_pago = 0;
                rmContaPagarReceber.valor_atualizado = Valor;
                rmContaPagarReceber.conta_bancaria_id = 0;
                rmContaPagarReceber.agencia = Agencia;
                rmContaPagarReceber.banco_id = IdBanco;
                rmContaPagarReceber.emitente_id = IdEmitente;
                rmContaPagarReceber.conta_emitente = ContaEmitente;
                rmContaPagarReceber.local_pagamento_id = 0;
                // The note text reads nfSaida, so the outgoing invoice object must already be
                // loaded.
                string str = "Fatura gerada para a venda NF: " + this.nfSaida.numero_nota.ToString() + " - Serie: " + this.nfSaida.serie + " - Mod: " + this.nfSaida.modelo;
                rmContaPagarReceber.observacao = str;
                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "R";
                // forma_pagamento_id is set to 0 and then overwritten with the real method id a
                // few assignments later.
                rmContaPagarReceber.pagamento_id = 0;
                rmContaPagarReceber.forma_pagamento_id = 0;
                rmContaPagarReceber.valor_atual = 0.0M;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
                // Plan and revenue centre come from the payment method loaded by
                // buscaFormaPagamento; this call depends on that earlier lookup.
                rmContaPagarReceber.plano_conta_id = this.rmFormaPagamento.plano_conta_venda_id;
                // Connection type 1 marks the row as already synchronized and keeps the method's
                // revenue centre. Every other type leaves it unsynchronized with revenue centre 0.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    rmContaPagarReceber.sincronizado = "S";
                    rmContaPagarReceber.centro_receita_id = this.rmFormaPagamento.centro_receita_venda_id;
                }
                else
                {
                    rmContaPagarReceber.sincronizado = "N";
                    rmContaPagarReceber.centro_receita_id = 0;
                }
                try
                {
                    rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, (ContaPagarReceberRateio)null, tran);
                    return flag;
                }
                catch (Exception ex)
                {
                    flag = false;
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Sums the value column (cell 1) of the cheque grid and passes the total, with 2 decimal
        /// places, to UteisForms.ArredonaDecimal. buscaFormaPagamento compares this result directly
        /// with the amount entered for the payment.
        /// </summary>
        private Decimal TotalCheque()
        {
            Decimal total = 0.0M;
            if (this.gridCheque.Rows.Count > 0)
            {
                for (int index = 0; index <= this.gridCheque.Rows.Count - 1; ++index)
                    total += Convert.ToDecimal(this.gridCheque.Rows[index].Cells[1].Value);
            }
            return UteisForms.ArredonaDecimal(total, 2);
        }

        /// <summary>
        /// Persists every invoice-grid row as a receivable through geraFatura. Installment numbers
        /// are assigned 1, 2, 3 and so on by row order. A failing row throws out of the loop, so
        /// rows after it are not written.
        /// </summary>
        private void gravaFatura()
        {
            int NumeroParcela = 0;
            for (int index = 0; index <= this.gridFatura.Rows.Count - 1; ++index)
            {
                ++NumeroParcela;
                // The grid's columns are read by fixed position. Cells 0, 2 to 6 and 8 to 15 map
                // to the receivable fields, so reordering the grid's columns changes what is
                // stored.
                string Tipo = this.gridFatura.Rows[index].Cells[0].Value.ToString();
                Convert.ToInt32(this.gridFatura.Rows[index].Cells[1].Value.ToString());
                int IdPlanoConta = Convert.ToInt32(this.gridFatura.Rows[index].Cells[2].Value.ToString());
                int IdCentroReceita = Convert.ToInt32(this.gridFatura.Rows[index].Cells[3].Value.ToString());
                int IdDepartamento = Convert.ToInt32(this.gridFatura.Rows[index].Cells[4].Value.ToString());
                int IdTipoDocumento = Convert.ToInt32(this.gridFatura.Rows[index].Cells[5].Value.ToString());
                int IdNfEntrada = Convert.ToInt32(this.gridFatura.Rows[index].Cells[6].Value.ToString());
                DateTime DataLancamento = Convert.ToDateTime(this.gridFatura.Rows[index].Cells[8].Value.ToString());
                DateTime DataEmissao = Convert.ToDateTime(this.gridFatura.Rows[index].Cells[9].Value.ToString());
                DateTime DataVencimento = Convert.ToDateTime(this.gridFatura.Rows[index].Cells[10].Value.ToString());
                string NumeroDocumento = this.gridFatura.Rows[index].Cells[11].Value.ToString();
                Decimal ValorNota = Convert.ToDecimal(this.gridFatura.Rows[index].Cells[12].Value.ToString());
                Convert.ToDecimal(this.gridFatura.Rows[index].Cells[13].Value.ToString());
                Decimal Valor = Convert.ToDecimal(this.gridFatura.Rows[index].Cells[14].Value.ToString());
                int IdContaBancaria = Convert.ToInt32(this.gridFatura.Rows[index].Cells[15].Value.ToString());
                int IdCentroCusto = 0;
                // The row's cell 14 value is passed as both document value and value. The cost
                // centre is always 0 and the invoice id comes from IdNota, not the grid.
                this.geraFatura(Tipo, IdPlanoConta, IdCentroReceita, IdDepartamento, IdTipoDocumento, IdNfEntrada, this.IdNota, DataLancamento, DataEmissao, DataVencimento, NumeroDocumento, ValorNota, Valor, Valor, IdContaBancaria, IdCentroCusto, NumeroParcela);
            }
        }
        /// <summary>
        /// Inserts one receivable within the shared transaction. The document number is the invoice
        /// number and installment, for example "1234/2" for the second installment of invoice 1234.
        /// On failure it shows the message and rethrows, so buscaFormaPagamento reports it again
        /// and returns false.
        /// </summary>
        private void geraFatura(string Tipo, int IdPlanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento, int IdNfEntrada, int IdNfSaida, DateTime DataLancamento, DateTime DataEmissao, DateTime DataVencimento, string NumeroDocumento, Decimal ValorNota, Decimal ValorDocumento, Decimal Valor, int IdContaBancaria, int IdCentroCusto, int NumeroParcela)
        {
            rmContaPagarReceber = new ContaPagarReceber();
            rmContaPagarReceber.tipo = Tipo;
            rmContaPagarReceber.pessoa_id = IdCliente;
            rmContaPagarReceber.plano_conta_id = IdPlanoConta;
            rmContaPagarReceber.centro_receita_id = IdCentroReceita;
            rmContaPagarReceber.departamento_id = IdDepartamento;
            rmContaPagarReceber.tipo_documento_id = IdTipoDocumento;
            rmContaPagarReceber.nf_entrada_id = IdNfEntrada;
            rmContaPagarReceber.nf_saida_id = IdNfSaida;
            rmContaPagarReceber.data_lancamento = new DateTime?(DataLancamento);
            rmContaPagarReceber.data_emissao = new DateTime?(DataEmissao);
            rmContaPagarReceber.data_vencimento = new DateTime?(DataVencimento);
            rmContaPagarReceber.data_pagamento = new DateTime?();
            rmContaPagarReceber.data_devolucao = new DateTime?();
            rmContaPagarReceber.numero_documento = this.nfSaida.numero_nota.ToString() + "/" + NumeroParcela.ToString();
            rmContaPagarReceber.valor_nota = ValorNota;
            rmContaPagarReceber.valor_documento = ValorDocumento;
            rmContaPagarReceber.valor = Valor;
            rmContaPagarReceber.valor_desconto = 0M;
            rmContaPagarReceber.valor_juros = 0M;
            rmContaPagarReceber.valor_pago = 0M;
            // valor_atualizado and valor_atual both start at the full note value, not at the
            // installment value.
            rmContaPagarReceber.valor_atualizado = ValorNota;
            rmContaPagarReceber.valor_atual = ValorNota;
            rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
            rmContaPagarReceber.agencia = "";
            rmContaPagarReceber.banco_id = 0;
            rmContaPagarReceber.emitente_id = 0;
            rmContaPagarReceber.local_pagamento_id = 0;
            string str = "Fatura gerada para a venda NF: " + this.nfSaida.numero_nota.ToString() + " - Serie: " + this.nfSaida.serie + " - Mod: " + this.nfSaida.modelo;
            rmContaPagarReceber.observacao = str;
            rmContaPagarReceber.conciliado = "N";
            rmContaPagarReceber.cheque_devolvido = "N";
            rmContaPagarReceber.alinea = "";
            rmContaPagarReceber.receber_pagar = "R";
            rmContaPagarReceber.forma_pagamento_id = 0;
            rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
            rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
            rmContaPagarReceber.conta_emitente = "";
            // Connection type 1 stores the row as synchronized ("S"); any other type leaves it
            // "N".
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmContaPagarReceber.sincronizado = "S";
            }
            else
            {
                rmContaPagarReceber.sincronizado = "N";
            }
            try
            {
                rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, (ContaPagarReceberRateio)null, tran);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw ex;
            }
        }

        /// <summary>
        /// Posts a credit movement for a non-card payment to the bank account, plan and revenue
        /// centre of the loaded payment method. It does nothing when no method is loaded.
        /// </summary>
        private void geraContaMovimentacao(DateTime Data, decimal Valor, int IdFormaPagamento)
        {
            // The change label is parsed before the try, so a non-numeric label throws here
            // without the message box below.
            decimal troco = Convert.ToDecimal(this.lblTroco.Text);
            try
            {
                if (this.rmFormaPagamento != null)
                {
                    // For payment method 1, positive change is taken off the credited amount.
                    // Example: Valor 50.00 with change 5.00 credits 45.00.
                    if (IdFormaPagamento == 1 && troco > 0.0M)
                        Valor -= troco;
                    this.rmContaMovimentacao = new ContaMovimentacao();
                    this.rmContaMovimentacao.plano_conta_id = this.rmFormaPagamento.plano_conta_venda_id;
                    this.rmContaMovimentacao.conta_bancaria_id = this.rmFormaPagamento.conta_bancaria_venda_Id;
                    this.rmContaMovimentacao.pagamento_id = 0;
                    this.rmContaMovimentacao.centro_receita_id = this.rmFormaPagamento.centro_receita_venda_id;
                    this.rmContaMovimentacao.centro_custo_id = 0;
                    this.rmContaMovimentacao.data_lancamento = new DateTime?(Data);
                    this.rmContaMovimentacao.valor_debito = 0M;
                    this.rmContaMovimentacao.valor_credito = Valor;
                    this.rmContaMovimentacao.observacao = "Venda NFCE: " + this.nfSaida.numero_nota.ToString() + " - " + this.lbl_nome_pessoa.Text;
                    this.rmContaMovimentacao.historico_id = 2;
                    this.rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    this.rmContaMovimentacao.conta_pagar_receber_id = 0;
                    this.rmContaMovimentacao.nf_entrada_id = 0;
                    this.rmContaMovimentacao.nf_saida_id = this.IdNota;
                    this.rmContaMovimentacao.data_competencia = new DateTime?(Data);
                    this.rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    this.rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    this.rmContaMovimentacao.forma_pagamento_id = IdFormaPagamento;
                    // The movement is always inserted when posting at bill closing is enabled.
                    // When it is not, payment method 1 is skipped and any other method is still
                    // inserted.
                    if (ConfiguracaoSistema.lancar_conta_corrente_fechamento_venda == "S")
                    {
                        rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                    }
                    else if (IdFormaPagamento != 1)
                    {
                        rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw ex;
            }
        }
        /// <summary>
        /// Opens the payment-method combo's list as soon as it gets focus. The handler works only
        /// for a ComboBox sender, because the as-cast returns null for any other control.
        /// </summary>
        private void ctl_forma_pagamento_Enter(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            comboBox.DroppedDown = true;
        }

        /// <summary>
        /// Loads the advance payments of a table into gridAdiantamento with each method's name,
        /// destino and card flag, then formats the grid. Any error is only shown, leaving the grid
        /// as it was.
        /// </summary>
        private void CarregaAdiantamento(string IdContaMesa)
        {
            try
            {
                // The id is parsed to int first, so the text inserted into the SQL is always a
                // plain number, and a non-numeric id fails before any query runs.
                int idContaMesa = Convert.ToInt32(IdContaMesa);
                string sql = " SELECT  CA.conta_mesa_adiantamento_id ,  CA.forma_pagamento_id,  F.nome_forma_pagamento ,  CA.valor, F.destino, F.cartao   FROM  conta_mesa_adiantamento  CA (NOLOCk)   INNER JOIN forma_pagamento F (NOLOCk)  ON (F.forma_pagamento_id = CA.forma_pagamento_id)  WHERE CA.conta_mesa_id =  " + idContaMesa.ToString();
                gridAdiantamento.DataSource = UteisForms.getDataTable(sql);
                FormataAdiantamento();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns the table's subtotal as computed by ContaMesaItensDAO.SubTotal. It runs on its
        /// own connection, opened and disposed here, outside the form's transaction. Errors
        /// propagate to the caller.
        /// </summary>
        public Decimal RetornaSubTotal(int IdContaMesa)
        {
            Decimal subTotal = 0.0M;
            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                    subTotal = new ContaMesaItensDAO(connection).SubTotal(IdContaMesa);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return subTotal;
        }


        /// <summary>
        /// Shows the customer's accumulated points and their money value, points × per-point value.
        /// Example: 500 points at 0.10 shows R$ 50.00. It only warns when no customer is given.
        /// </summary>
        private void ConsultarSaldoCartaoFidelidade(int PessoaId)
        {
            if (PessoaId == 0)
            {
                MessageBox.Show("Informe o cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                try
                {
                    int pontos = UteisForms.VerificaPontosCartaoFidelidade(PessoaId);
                    Decimal valorPontos = Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * pontos;
                    MessageBox.Show("Cartão Fidelidade\nTotal de Pontos acumulados : " + pontos.ToString() + "\nValor R$ : " + valorPontos.ToString("##,##0.00") + "\nQuantidade Minima de Pontos p/ Resgate : " + ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Shows the customer's vale crédito balance. The PessoaId argument only gates the check,
        /// and the balance is looked up with the form's IdCliente.
        /// </summary>
        private void ConsultarSaldoValeCredito(int PessoaId)
        {
            if (PessoaId == 0)
            {
                MessageBox.Show("Informe o cliente !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                try
                {
                    decimal saldo = UteisForms.VerificaLimiteValeCredito(this.IdCliente);
                    MessageBox.Show("Saldo de Vale Crédito: " + saldo.ToString("##,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Awards loyalty points for a sale, inside the shared transaction, and tells the user how
        /// many were earned. It returns silently when there is no customer, the program is off, or
        /// the purchase is below the configured purchase value.
        /// </summary>
        private void geraPontoCartaoFidelidade(decimal ValorCompra, int PessoaId, int nf_saida_id)
        {
            int pontos = 0;
            if (PessoaId == 0 || ConfiguracaoSistema.cartao_fidelidade_habilitar != "S" || Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_compra) > ValorCompra)
                return;
            // A configured purchase value of 0 gets past the threshold above for any non-negative
            // purchase, and then stops here with the configuration warning.
            if (Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_compra) == 0M)
            {
                MessageBox.Show("Cartão Fidelidade habilitado, porém falta definir o restante dos parâmetros !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Program type "C" gives one point per whole purchase-value unit. Example:
                // threshold 10.00 and purchase 55.00 gives 5 points. Any other type gives exactly
                // 1 point per qualifying sale.
                pontos = ConfiguracaoSistema.cartao_fidelidade_tipo != "C" ? 1 : Convert.ToInt32(decimal.Truncate(ValorCompra / Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_compra)));
                var fidelidade =  new PessoaCartaoFidelidade
                {
                    nf_saida_id = nf_saida_id,
                    pessoa_id = PessoaId,
                    quantidade_ponto = pontos,
                    data_movimento = new DateTime?(UteisForms.DataServidor()),
                    terminal_id = POJOS.ConfigFrenteCaixa.IdTerminal,
                    sincronizado = "N"
                };
                try
                {
                    this.rmPessoaCartaoFidelidadeDAO.InserirRegistro(fidelidade, this.tran);
                    MessageBox.Show("Nesta compra foram acumulados " + pontos.ToString() + " no Cartão Fidelidade !" + "\nOs pontos poderão ser resgatados a partir de " + ConfiguracaoSistema.cartao_fidelidade_quantidade_minima_pontos_resgate + " pontos acumulados.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Runs whether or not the insert failed. With connection type 2 it sets
                    // ConexaoSql.SetarConexao back to "2" after the insert.
                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                        ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Recomputes a table's stored subtotal as the sum of quantity × sale price of its items,
        /// excluding mixed-pizza rows ('N' only), with 0 when there are none. Any exception,
        /// including a non-numeric id, is discarded, so the caller is not told when the update did
        /// not happen.
        /// </summary>
        private void AtualizaSubTotal(string IConta)
        {
            try
            {
                int idConta = Convert.ToInt32(IConta);
                UteisDB.ExecutaComandoSQl(" Update conta_mesa set subtotal =   ISNULL((SELECT SUM(quantidade * preco_venda)  FROM conta_mesa_itens (NOLOCK) WHERE conta_mesa_itens.conta_mesa_id = conta_mesa.conta_mesa_id and pizza_mista = 'N'), 0)   WHERE conta_mesa.conta_mesa_id = " + idConta.ToString());
            }
            catch (Exception)
            {
            }
        }
    }
}
