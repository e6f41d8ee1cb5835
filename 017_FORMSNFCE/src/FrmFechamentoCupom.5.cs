/*
 * Records the payment side of closing an NFC-e sale inside the shared transaction tran.
 * buscaFormaPagamento loads the payment method into rmFormaPagamento and, by its destino code,
 * either books a bank movement (geraContaMovimentacao), writes receivable instalments
 * (gravaFatura, then geraFatura per row), writes cheque receivables (gravaCheque, then
 * gerarContasPagarCheque per row), or hands off to the credit-voucher and loyalty routines. The
 * other methods write the sale's payment rows, the till movement and its per-method lines, load
 * the client's data and recompute the note header totals. Most builders log and rethrow failures,
 * and buscaFormaPagamento turns them into a message and a false result. gravaCaixaMovimento must
 * run before gravaCaixaFormaPagamentos, because it sets IdCaixaMovimento and IdCaixaMovimentoOff.
 */
#region UsingDirectives
using System;
using System.Collections;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;
using ACBrLib.NFe;
#endregion


namespace FORMSNFCE
{
	public partial class FrmFechamentoCupom : System.Windows.Forms.Form
	{

        /// <summary>
        /// Checks that the form holds what the chosen payment method needs, then books that
        /// method's records for Valor. It returns false after showing a message when a requirement
        /// is missing or anything throws. It returns true when the method is not found, or when its
        /// destino matches none of the handled codes. The destino tests are separate ifs, not
        /// else-ifs. Because each one compares the same single field, at most one branch runs.
        /// </summary>
        private bool buscaFormaPagamento(int IdFormaPagamento, decimal Valor)
        {
            try
            {
                // The lookup runs inside tran and stores its result in the shared field, which
                // geraContaMovimentacao and gerarContasPagarCheque later read for plan, account
                // and revenue-centre ids.
                rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, tran);

                if (rmFormaPagamento != null)
                {
                    if (rmFormaPagamento.destino == "1")    //BANCO
                    {
                        if (rmFormaPagamento.cartao == "S")
                        {
                            // Card data is required only when the system setting GeraDadoscartao
                            // is "S". With data present, or with the setting off, a card payment
                            // books nothing here.
                            if (ConfiguracaoSistema.GeraDadoscartao == "S")
                            {
                                if (gridVendaCartao.RowCount == 0)
                                {
                                    MessageBox.Show("Necessário gerar dados do cartão.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // Resetting IdNfsaida to 0 here is the only branch that clears
                                    // the note id. Switching to tabCartao takes the operator
                                    // straight to the card grid.
                                    IdNfsaida = 0;
                                    FormaPagamento.SelectedTab = tabCartao;
                                    return false;
                                }
                            }
                        }
                        // A non-card bank payment becomes a credit movement dated with the server
                        // clock. geraContaMovimentacao may still skip the insert, depending on the
                        // method id and a system setting.
                        if (rmFormaPagamento.cartao == "N")
                        {
                            geraContaMovimentacao(UteisForms.DataServidor(), Valor, IdFormaPagamento);
                        }
                    }
                    if (rmFormaPagamento.destino == "2")    //A Receber
                    {
                        // An empty invoice grid blocks the payment. Otherwise every grid row
                        // becomes one receivable instalment.
                        if (gridFatura.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        gravaFatura();
                    }
                    if (rmFormaPagamento.destino == "6")   // Vale Crédito
                    {
                        // Both the credit voucher here and the loyalty redemption below need a
                        // client id other than 0. The sale's note id goes along with the voucher
                        // so the two stay linked.
                        if (IdCliente != 0)
                        {
                            geraValeCredito(Valor, IdCliente, IdNfsaida);
                        }
                        else
                        {
                            MessageBox.Show("Necessário existir um cliente p/ venda (Vale Crédito) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    if (rmFormaPagamento.destino == "7")    //Resgata Ponto Fidelidade
                    {
                        if (IdCliente != 0)
                        {
                            ResgataPontoCartaoFidelidade(IdCliente, IdNfsaida, Valor);
                        }
                        else
                        {
                            MessageBox.Show("Necessário existir um cliente p/ venda (Cartão Fidelidade) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    if (rmFormaPagamento.destino == "4")    // CHEQUE
                    {
                        if (gridCheque.RowCount == 0)
                        {
                            txtCondicaoCheque.SelectedValue = 0;
                            FormaPagamento.SelectedTab = tabChequeProrio;
                            txtCodEmitente.Focus();
                            MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtCodEmitente.Focus();
                            return false;
                        }
                        // Every cheque row must have a number, a value and a due date (cells 0, 1
                        // and 2) before anything is written. The first blank cell stops the whole
                        // payment. A null cell makes ToString throw, which the catch below turns
                        // into a false result.
                        for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
                        {
                            if (gridCheque.Rows[i].Cells[0].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (gridCheque.Rows[i].Cells[1].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (gridCheque.Rows[i].Cells[2].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        // The comparison is exact against the cheque total rounded to two places.
                        // For example, rows of 60.00 and 40.004 sum to 100.004, which rounds to
                        // 100.00, so a Valor of 100.00 passes.
                        if (Valor != TotalCheque())
                        {
                            MessageBox.Show("Valor dos cheques gerados não confere.\n"
                                 + "Valor Lançado:" + Valor.ToString() + "\n"
                                 + "Soma dos Cheques:" + TotalCheque().ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        gravaCheque(IdFormaPagamento);
                    }
                }
            }
            catch (Exception erro)
            {
                // Exceptions rethrown by gravaFatura, gravaCheque and geraContaMovimentacao end up
                // here too. Those methods may already have shown their own message, so the
                // operator can see two dialogs for one failure.
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UteisForms.ArquivoLog(ArquivoMensagem, "buscaFormaPagamento    " + erro.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads each cheque grid row by fixed cell position (0, 1, 2 and 5 through 8) and writes
        /// one receivable per row. Cells 3 and 4 are not read. The bool returned by each call is
        /// not checked, so the loop goes on to the next row whatever the outcome.
        /// </summary>
        private void gravaCheque(int IdFormaPagamento)
        {
            for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
            {
                string NumeroCheque = gridCheque.Rows[i].Cells[0].Value.ToString();
                decimal ValorCheque = Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value.ToString());
                DateTime Vencimento = Convert.ToDateTime(gridCheque.Rows[i].Cells[2].Value.ToString());
                // Fixed values passed for the department and bank account, one per cheque row.
                int IdDepartamento = 0;      // VALOR NULO
                int IdContaBancaria = 1;
                string Agencia = gridCheque.Rows[i].Cells[5].Value.ToString();
                int IdBanco = Convert.ToInt32(gridCheque.Rows[i].Cells[6].Value.ToString());
                int IdEmitente = Convert.ToInt32(gridCheque.Rows[i].Cells[7].Value.ToString());
                string ContaEmitente = gridCheque.Rows[i].Cells[8].Value.ToString();

                gerarContasPagarCheque(NumeroCheque, ValorCheque, Vencimento, IdFormaPagamento, Agencia, IdBanco, IdEmitente, ContaEmitente, IdContaBancaria, IdDepartamento);
            }
        }
        /// <summary>
        /// Builds one cheque receivable of type "CHR" for the current client and note. It inserts
        /// the record in tran, and on failure logs, shows the error and returns false instead of
        /// throwing.
        /// </summary>
        private bool gerarContasPagarCheque(string NumeroDocumento, decimal Valor, DateTime Vencimento, int IdFormaPagamento, string Agencia,
                                                    int IdBanco, int IdEmitente, string ContaEmitente, int IdDepartamento, int IdContaBancaria)
        {
            bool verificar = true;
            try
            {
                // A new record is created on each call, so the shared field always ends up holding
                // the last cheque written.
                rmContaPagarReceber = new ContaPagarReceber();
                rmContaPagarReceber.tipo = "CHR";
                rmContaPagarReceber.pessoa_id = IdCliente;
                rmContaPagarReceber.departamento_id = 1;
                rmContaPagarReceber.tipo_documento_id = 2;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = IdNfsaida;

                rmContaPagarReceber.data_lancamento = UteisForms.DataServidor();
                // With fechar_pre_venda_data_anterior set to "S", the emission date comes from the
                // pre-sale date when one is held. In every other case it is the server date. The
                // launch date is always the server date.
                if (ConfiguracaoSistema.fechar_pre_venda_data_anterior == "S")
                {
                    if (data_emissao_pv != null)
                    {
                        rmContaPagarReceber.data_emissao = data_emissao_pv;
                    }
                    else
                    {
                        rmContaPagarReceber.data_emissao = UteisForms.DataServidor();
                    }
                }
                else
                {
                    rmContaPagarReceber.data_emissao = UteisForms.DataServidor();
                }
                rmContaPagarReceber.data_vencimento = Vencimento;
                rmContaPagarReceber.data_pagamento = null;
                rmContaPagarReceber.data_devolucao = null;
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                // The note value comes from the form's cheque value control, while the document,
                // current and updated values all take this cheque's own Valor.
                rmContaPagarReceber.valor_nota = txtValorCheque.Value;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0.00M;
                rmContaPagarReceber.valor_juros = 0.00M;
                rmContaPagarReceber.valor_pago = 0.00M;
                rmContaPagarReceber.valor_atualizado = Valor;
                rmContaPagarReceber.conta_bancaria_id = 0;
                rmContaPagarReceber.agencia = Agencia;
                rmContaPagarReceber.banco_id = IdBanco;
                rmContaPagarReceber.emitente_id = IdEmitente;
                rmContaPagarReceber.conta_emitente = ContaEmitente;
                rmContaPagarReceber.local_pagamento_id = 0;

                // The observation names the note number, series and model. When a pre-sale exists
                // it also gets " - Pre-VendaId: " plus the id, so pre-sale 7 adds " - Pre-VendaId:
                // 7".
                string ss;
                ss = "Fatura gerada para a venda NF: " + nfSaida.numero_nota.ToString() + " - Serie: " + nfSaida.serie + " - Mod: " + nfSaida.modelo;

                if (IdPreVenda > 0)
                {
                    ss = ss + " - Pre-VendaId: " + IdPreVenda.ToString();
                }

                rmContaPagarReceber.observacao = ss;

                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "R";
                rmContaPagarReceber.pagamento_id = 0;
                rmContaPagarReceber.forma_pagamento_id = 0;
                rmContaPagarReceber.valor_atual = 0.00M;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                // This overwrites the 0 set a few lines above, so the stored record carries the
                // real payment method id.
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
                rmContaPagarReceber.plano_conta_id = rmFormaPagamento.plano_conta_venda_id;

                // Only when Tipo_ConexaoBanco is 1 is the record marked synchronised and given the
                // payment method's sale revenue centre. Otherwise it is marked "N" with revenue
                // centre 0.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
                {
                    rmContaPagarReceber.sincronizado = "S";
                    rmContaPagarReceber.centro_receita_id = rmFormaPagamento.centro_receita_venda_id;
                }
                else
                {
                    rmContaPagarReceber.sincronizado = "N";
                    rmContaPagarReceber.centro_receita_id = 0;
                }

                // The inner catch logs and rethrows into the outer catch. A failed insert is
                // therefore logged twice before the message is shown and false is returned.
                try
                {
                    rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, null, tran);
                }
                catch (Exception erro)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerarContasPagarCheque    " + erro.Message);
                    verificar = false;
                    throw erro;
                }
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "gerarContasPagarCheque    " + erro.Message);
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                verificar = false;
            }
            return verificar;
        }
        /// <summary>
        /// Sums the value cell (index 1) of every cheque row and rounds the sum to two decimals. An
        /// empty grid gives 0.00. Convert.ToDecimal yields 0 for a null cell but throws
        /// FormatException on a blank string.
        /// </summary>
        private decimal TotalCheque()
        {
            decimal soma;
            soma = 0.00M;
            if (gridCheque.Rows.Count > 0)
            {
                for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
                {
                    soma = soma + (Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value));
                }
            }
            return UteisForms.ArredonaDecimal(soma, 2);
        }
        /// <summary>
        /// Turns each invoice grid row into a receivable, numbering instalments from 1 in grid
        /// order. The first row is instalment 1, the third is instalment 3. Cells are read by fixed
        /// position (0 to 6 and 8 to 15), so the grid's column order must stay in step with these
        /// indexes. Errors from geraFatura are not caught here and reach buscaFormaPagamento.
        /// </summary>
        private void gravaFatura()
        {
            int NumeroParcela = 0;
            for (int i = 0; i <= gridFatura.Rows.Count - 1; i++)
            {
                NumeroParcela = NumeroParcela + 1;

                string Tipo = gridFatura.Rows[i].Cells[0].Value.ToString();
                int IdPessoa = Convert.ToInt32(gridFatura.Rows[i].Cells[1].Value.ToString());
                int IdPlanoConta = Convert.ToInt32(gridFatura.Rows[i].Cells[2].Value.ToString());
                int IdCentroReceita = Convert.ToInt32(gridFatura.Rows[i].Cells[3].Value.ToString());
                int IdDepartamento = Convert.ToInt32(gridFatura.Rows[i].Cells[4].Value.ToString());
                int IdTipoDocumento = Convert.ToInt32(gridFatura.Rows[i].Cells[5].Value.ToString());
                int IdNfEntrada = Convert.ToInt32(gridFatura.Rows[i].Cells[6].Value.ToString());
                DateTime DataLancamento = Convert.ToDateTime(gridFatura.Rows[i].Cells[8].Value.ToString());
                DateTime DataEmissao = Convert.ToDateTime(gridFatura.Rows[i].Cells[9].Value.ToString());
                DateTime DataVencimento = Convert.ToDateTime(gridFatura.Rows[i].Cells[10].Value.ToString());
                string NumeroDocumento = gridFatura.Rows[i].Cells[11].Value.ToString();
                decimal ValorNota = Convert.ToDecimal(gridFatura.Rows[i].Cells[12].Value.ToString());
                decimal ValorDocumento = Convert.ToDecimal(gridFatura.Rows[i].Cells[13].Value.ToString());
                decimal Valor = Convert.ToDecimal(gridFatura.Rows[i].Cells[14].Value.ToString());
                int IdContaBancaria = Convert.ToInt32(gridFatura.Rows[i].Cells[15].Value.ToString());
                int IdCentroCusto = 0;

                if (ConfiguracaoSistema.ativar_log == "S")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : gravaFatura|: tipo_documento:" + IdTipoDocumento.ToString());
                }

                // The value from cell 14 is passed as both the document value and the value. The
                // note id comes from the form's IdNfsaida, not from the grid.
                geraFatura(Tipo, IdPlanoConta, IdCentroReceita, IdDepartamento, IdTipoDocumento, IdNfEntrada, IdNfsaida, DataLancamento, DataEmissao, DataVencimento,
                                    NumeroDocumento, ValorNota, Valor, Valor, IdContaBancaria, IdCentroCusto, NumeroParcela);
            }
        }
        /// <summary>
        /// Inserts one receivable instalment for the current client in tran. On failure it shows
        /// and logs the error, then rethrows so the caller stops.
        /// </summary>
        private void geraFatura(string Tipo, int IdPlanoConta, int IdCentroReceita, int IdDepartamento,
                                int IdTipoDocumento, int IdNfEntrada, int IdNfSaida, DateTime DataLancamento,
                                DateTime DataEmissao, DateTime DataVencimento, string NumeroDocumento,
                                decimal ValorNota, decimal ValorDocumento, decimal Valor,
                                int IdContaBancaria, int IdCentroCusto, int NumeroParcela)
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
            rmContaPagarReceber.data_lancamento = DataLancamento;
            // Same emission-date rule as for cheques, except that with the setting off the row's
            // own emission date is used instead of the server date.
            if (ConfiguracaoSistema.fechar_pre_venda_data_anterior == "S")
            {
                if (data_emissao_pv != null)
                {
                    rmContaPagarReceber.data_emissao = data_emissao_pv;
                }
                else
                {
                    rmContaPagarReceber.data_emissao = UteisForms.DataServidor();
                }
            }
            else
            {
                rmContaPagarReceber.data_emissao = DataEmissao;
            }
            rmContaPagarReceber.data_vencimento = DataVencimento;
            rmContaPagarReceber.data_pagamento = null;
            rmContaPagarReceber.data_devolucao = null;
            // The stored document number is the note number, a slash and the instalment number, so
            // note 120's third instalment is "120/3". The NumeroDocumento parameter only appears
            // in the log line below.
            rmContaPagarReceber.numero_documento = nfSaida.numero_nota.ToString() + "/" + NumeroParcela.ToString();
            rmContaPagarReceber.valor_nota = ValorNota;
            rmContaPagarReceber.valor_documento = ValorDocumento;
            rmContaPagarReceber.valor = Valor;
            rmContaPagarReceber.valor_desconto = 0.00M;
            rmContaPagarReceber.valor_juros = 0.00M;
            rmContaPagarReceber.valor_pago = 0.00M;
            // Both the updated and the current value start at the note value, with no payment
            // method id (0) and no bank, agency or issuer set.
            rmContaPagarReceber.valor_atualizado = ValorNota;
            rmContaPagarReceber.valor_atual = ValorNota;
            rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
            rmContaPagarReceber.agencia = "";
            rmContaPagarReceber.banco_id = 0;
            rmContaPagarReceber.emitente_id = 0;
            rmContaPagarReceber.local_pagamento_id = 0;

            string ss;
            ss = "Fatura gerada para a venda NF: " + nfSaida.numero_nota.ToString() + " - Serie: " + nfSaida.serie + " - Mod: " + nfSaida.modelo;

            if (IdPreVenda > 0)
            {
                ss = ss + " - Pre-VendaId: " + IdPreVenda.ToString();
            }

            rmContaPagarReceber.observacao = ss;

            rmContaPagarReceber.conciliado = "N";
            rmContaPagarReceber.cheque_devolvido = "N";
            rmContaPagarReceber.alinea = "";
            rmContaPagarReceber.receber_pagar = "R";
            rmContaPagarReceber.forma_pagamento_id = 0;
            rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
            rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
            rmContaPagarReceber.conta_emitente = "";
            // Unlike the cheque record, the revenue centre here always comes from the grid row,
            // whatever the connection type. Only the sync flag follows Tipo_ConexaoBanco.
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
                rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, null, tran);
                // The log reads conta_pagar_receber_id from the record as it stands after
                // InserirRegistro returns.
                UteisForms.ArquivoLog(ArquivoMensagem, "geraFatura : Fatura Id: " + rmContaPagarReceber.conta_pagar_receber_id + " Valor: " + Valor.ToString() + " ValorDoc: " + ValorDocumento.ToString()
                                   + " ValorNota: " + ValorNota.ToString()
                                   + "  NDoc:" + NumeroDocumento);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UteisForms.ArquivoLog(ArquivoMensagem, "geraFatura    " + erro.Message);
                throw erro;
            }
        }
        /// <summary>
        /// Books a credit entry in the bank account movements for a non-card bank payment. It takes
        /// plan, bank account and revenue centre from rmFormaPagamento, which must already hold the
        /// method loaded by buscaFormaPagamento. If it is null, nothing is built.
        /// </summary>
        private void geraContaMovimentacao(DateTime Data, decimal Valor, int IdFormaPagamento)
        {
            // The change is parsed from the label before the try, so a non-numeric label throws
            // straight to the caller without this method's logging.
            decimal Troco = Convert.ToDecimal(lblTroco.Text);
            try
            {
                if (rmFormaPagamento != null)
                {
                    // Only for payment method id 1 is the change taken off. Paying 50.00 with 5.00
                    // change credits 45.00. Other methods credit the full Valor.
                    if (IdFormaPagamento == 1)
                    {
                        if (Troco > 0)
                        {
                            Valor = Valor - Troco;
                        }
                    }
                    rmContaMovimentacao = new ContaMovimentacao();
                    rmContaMovimentacao.plano_conta_id = rmFormaPagamento.plano_conta_venda_id;
                    rmContaMovimentacao.conta_bancaria_id = rmFormaPagamento.conta_bancaria_venda_Id;
                    rmContaMovimentacao.pagamento_id = 0;
                    rmContaMovimentacao.centro_receita_id = rmFormaPagamento.centro_receita_venda_id;
                    rmContaMovimentacao.centro_custo_id = 0;
                    // The launch date follows the pre-sale date when the setting is "S" and a
                    // pre-sale date is held. The competence date is always the Data passed in.
                    if (ConfiguracaoSistema.fechar_pre_venda_data_anterior == "S")
                    {
                        if (data_emissao_pv != null)
                        {
                            rmContaMovimentacao.data_lancamento = data_emissao_pv;
                        }
                        else
                        {
                            rmContaMovimentacao.data_lancamento = Data;
                        }
                    }
                    else
                    {
                        rmContaMovimentacao.data_lancamento = Data;
                    }
                    rmContaMovimentacao.valor_debito = 0;
                    rmContaMovimentacao.valor_credito = Valor;
                    rmContaMovimentacao.observacao = "Venda NFCE: " + nfSaida.numero_nota.ToString() + " - " + NomeCliente;
                    rmContaMovimentacao.historico_id = 2;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = 0;
                    rmContaMovimentacao.nf_entrada_id = 0;
                    rmContaMovimentacao.nf_saida_id = IdNfsaida;
                    rmContaMovimentacao.data_competencia = Data;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacao.forma_pagamento_id = IdFormaPagamento;
                    // With lancar_conta_corrente_fechamento_venda set to "S", every method is
                    // inserted. Otherwise method id 1 is built but never saved, and all other ids
                    // are inserted.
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
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UteisForms.ArquivoLog(ArquivoMensagem, "geraContaMovimentacao    " + erro.Message);
                throw erro;
            }
        }
        /// <summary>
        /// Writes one payment line for the note in tran. When a pre-sale id above 0 is held, it
        /// also mirrors the line to the pre-sale payments with a final amount of 0.00. There is no
        /// try/catch, so insert errors go straight to the caller.
        /// </summary>
        private void gravaNfSaidaPagamentos(int IdNfSaida, int IdFormaPagamento, decimal Valor, string Cartao, decimal Troco)
        {
            rmNfSaidaPagamento = new NfSaidaPagamento();

            rmNfSaidaPagamento.nf_saida_id = IdNfSaida;
            rmNfSaidaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmNfSaidaPagamento.valor = Valor;
            rmNfSaidaPagamento.Troco = Troco;
            rmNfSaidaPagamento.Cartao = Cartao;
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmNfSaidaPagamento.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;
            }
            else
            {
                rmNfSaidaPagamento.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;
            }

            // The pre-sale copy is written only after this insert succeeds, so a failure here
            // leaves neither row written by this call.
            rmNfSaidaPagamentoDAO.InserirRegistro(rmNfSaidaPagamento, tran);
            if (Convert.ToInt32(IdPreVenda) > 0)
            {
                gravaPreVendaPagamentos(IdFormaPagamento, Valor, Cartao, Troco, 0.00M);
            }
        }
        /// <summary>
        /// Loads the client's name, address, phone and documents into form fields, and publishes
        /// the CPF/CNPJ to ConfigFrenteCaixa. It then drops the client from the sale when that
        /// document is invalid or equals the issuing company's CNPJ.
        /// </summary>
        private void dadosCliente(int _IdCliente)
        {
            // The address fields are blanked first so a missing client leaves no address from an
            // earlier lookup. NomeCliente, EstadoCliente, InscricaoEstadualCliente and
            // CPFCNPJCliente are not reset.
            _EnderecoCliente = "";
            _BairroCliente = "";
            _NumeroCliente = "";
            _CidadeCliente = "";
            _TelefoneCliente = "";
            _ComplementoCliente = "";
            _ReferenciaCliente = "";
            _CepCliente = "";

            try
            {
                // The lookup opens its own connection outside tran, so it reads committed data and
                // is not rolled back with the sale.
                ConexaoSql conBanco = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = conBanco.Open())
                {
                    PessoaDAO fCliente = new PessoaDAO(conn);
                    Pessoa cliente = new Pessoa();

                    cliente = fCliente.LocalizarRegistro(_IdCliente);

                    if (cliente != null)
                    {
                        NomeCliente = cliente.nome_pessoa;
                        _EnderecoCliente = cliente.EnderecoPessoa.logradouro;
                        _BairroCliente = cliente.EnderecoPessoa.bairro;
                        _NumeroCliente = cliente.EnderecoPessoa.numero;
                        _CidadeCliente = cliente.EnderecoPessoa.Cidade;
                        _CepCliente = cliente.EnderecoPessoa.cep;
                        _ComplementoCliente = cliente.EnderecoPessoa.complemento;
                        _ReferenciaCliente = cliente.EnderecoPessoa.referencia;
                        // The phone field joins the mobile and business numbers with a space.
                        _TelefoneCliente = cliente.ContatoPessoa.telefone_celular + " " + cliente.ContatoPessoa.telefone_comercial;
                        EstadoCliente = cliente.EnderecoPessoa.Estado;
                        InscricaoEstadualCliente = cliente.DocumentoPessoa.ie;

                        CPFCNPJCliente = cliente.DocumentoPessoa.cpfCnpj;
                        ConfigFrenteCaixa.CpfCnpj = cliente.DocumentoPessoa.cpfCnpj;

                        lblNome.Text = NomeCliente;
                        lblCpf.Text = ConfigFrenteCaixa.CpfCnpj;

                        // A blank document skips both checks. The two checks are independent, so
                        // once the first clears the CPF/CNPJ, the second compares an empty value
                        // with the company CNPJ.
                        if (ConfigFrenteCaixa.CpfCnpj != "")
                        {
                            // On an invalid document only the labels, the ConfigFrenteCaixa
                            // fields, IdCliente and txtCodCliente are cleared. The name, document
                            // and address fields keep the loaded values.
                            if (!UteisForms.ValidaCpfCnpj(ConfigFrenteCaixa.CpfCnpj))
                            {
                                lblNome.Text = "";
                                lblCpf.Text = "";
                                ConfigFrenteCaixa.CpfCnpj = "";
                                ConfigFrenteCaixa.Cliente = "";
                                IdCliente = 0;
                                txtCodCliente.Text = "0";
                            }
                            // A sale cannot be issued to the company's own CNPJ. The client is
                            // dropped the same way as for an invalid document, after a message.
                            if (UteisEmpresa.Cnpj == ConfigFrenteCaixa.CpfCnpj)
                            {
                                MessageBox.Show("Não é possivel emitir NFC-e para o Próprio Emitente.  \n" +
                                "CNPJ Inválido para emissão de Nota", "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                lblNome.Text = "";
                                lblCpf.Text = "";
                                ConfigFrenteCaixa.CpfCnpj = "";
                                ConfigFrenteCaixa.Cliente = "";
                                IdCliente = 0;
                                txtCodCliente.Text = "0";
                            }
                        }

                    }
                }
                // The using block has already disposed conn. This closes through the helper as
                // well.
                conBanco.Close();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "dadosCliente    " + erro.Message);
                throw erro;
            }
        }
        /// <summary>
        /// Writes the till line for one payment method, tied to the movement whose id
        /// gravaCaixaMovimento stored in IdCaixaMovimento. That method must run first, or the line
        /// links to a stale or zero movement.
        /// </summary>
        private void gravaCaixaFormaPagamentos(int IdFormaPagamento, decimal Valor)
        {
            rmCaixaFormaPagamentos = new CaixaFormaPagamentos();
            rmCaixaFormaPagamentos.IdCaixaMovimento = IdCaixaMovimento;
            rmCaixaFormaPagamentos.IdFormaPagamento = IdFormaPagamento;
            rmCaixaFormaPagamentos.IdNfSaida = IdNfsaida;
            rmCaixaFormaPagamentos.Valor = Valor;
            rmCaixaFormaPagamentos.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaFormaPagamentos.Sincronizado = "S";
            }
            else
            {
                rmCaixaFormaPagamentos.Sincronizado = "N";
            }
            rmCaixaFormaPagamentosDAO.InserirRegistro(rmCaixaFormaPagamentos, tran);
            // When the local database is enabled and Tipo_ConexaoBanco is 1, the same object is
            // repointed to the local movement id after the server insert and saved again locally.
            // The shared field then holds the local id.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaFormaPagamentos.IdCaixaMovimento = IdCaixaMovimentoOff;
                UteisNFCe.gravaCaixaFormasPagamentos_localDb(rmCaixaFormaPagamentos);
            }
        }
        /// <summary>
        /// Creates the till movement for the sale with the amount shown in lblTotalPagar. Operator
        /// and shift come from ConfigFrenteCaixa, while the supervisor is fixed at 1 and the type
        /// and payment method at 0. Its ids are kept for the per-method lines written afterwards.
        /// </summary>
        private void gravaCaixaMovimento()
        {
            rmCaixaMovimento = new CaixaMovimento();
            rmCaixaMovimento.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = 1;
            rmCaixaMovimento.IdFormaPagamento = 0;
            // A label text that does not parse as decimal throws here, before anything is
            // inserted.
            rmCaixaMovimento.Valor = Convert.ToDecimal(lblTotalPagar.Text);
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.Tipo = 0;
            rmCaixaMovimento.IdNfSaida = IdNfsaida;
            rmCaixaMovimento.modelo = nfSaida.modelo;
            rmCaixaMovimento.serie = nfSaida.serie;
            rmCaixaMovimento.numero_nota = NumeroNota;
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else
            {
                rmCaixaMovimento.sincronizado = "N";
            }

            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
            // The id is read back from the record after InserirRegistro and becomes the parent for
            // every later gravaCaixaFormaPagamentos call.
            IdCaixaMovimento = rmCaixaMovimento.IdCaixaMovimento;

            // The local copy is written from the same object, and its id is read again afterwards.
            // IdCaixaMovimentoOff therefore holds whatever id the record carries once the local
            // write returns.
            if (ConfigFrenteCaixa.HabilitarLocalDB == "S" && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                UteisNFCe.gravaCaixaMovimento_localDb(rmCaixaMovimento);
                IdCaixaMovimentoOff = rmCaixaMovimento.IdCaixaMovimento;
            }
        }
        /// <summary>
        /// Recomputes the note header from the item totals held in tran, builds the observation
        /// from the delivery fields and saves both with AtualizaTotaisSaida. Failures are logged
        /// and rethrown.
        /// </summary>
        private void atualizaCabecalho()
        {
            try
            {
                ArrayList listaTotal = new ArrayList();
                // Totals are taken by position, and the indexes are not in field order (base ICMS
                // is 8, ICMS value is 2). Any change to the list TotaisNfSaida returns must keep
                // these positions.
                listaTotal = rmNfSaidaDAO.TotaisNfSaida(tran, IdNfsaida);

                NfSaida atualizaNfSaida = new NfSaida();

                atualizaNfSaida.valor_produtos = Convert.ToDecimal(listaTotal[0].ToString());
                atualizaNfSaida.valor_desconto = Convert.ToDecimal(listaTotal[1].ToString());
                atualizaNfSaida.base_icms = Convert.ToDecimal(listaTotal[8].ToString());
                atualizaNfSaida.valor_icms = Convert.ToDecimal(listaTotal[2].ToString());
                atualizaNfSaida.valor_despesas = Convert.ToDecimal(listaTotal[7].ToString());
                atualizaNfSaida.valor_frete = Convert.ToDecimal(listaTotal[11].ToString());
                atualizaNfSaida.valor_ipi = Convert.ToDecimal(listaTotal[12].ToString());
                atualizaNfSaida.valor_seguro = Convert.ToDecimal(listaTotal[6].ToString());
                atualizaNfSaida.base_icms_st = Convert.ToDecimal(listaTotal[14].ToString());
                atualizaNfSaida.valor_icms_st = Convert.ToDecimal(listaTotal[13].ToString());
                atualizaNfSaida.base_cofins = Convert.ToDecimal(listaTotal[10].ToString());
                atualizaNfSaida.valor_cofins = Convert.ToDecimal(listaTotal[4].ToString());
                atualizaNfSaida.base_pis = Convert.ToDecimal(listaTotal[9].ToString());
                atualizaNfSaida.valor_pis = Convert.ToDecimal(listaTotal[3].ToString());
                atualizaNfSaida.ICMSUFDest = Convert.ToDecimal(listaTotal[16].ToString());
                atualizaNfSaida.ICMSUFRemet = Convert.ToDecimal(listaTotal[15].ToString());
                atualizaNfSaida.FCPUFDest = Convert.ToDecimal(listaTotal[17].ToString());
                atualizaNfSaida.valor_fcp_st = Convert.ToDecimal(listaTotal[18].ToString());
                atualizaNfSaida.valor_fcp = Convert.ToDecimal(listaTotal[19].ToString());

                // The note total is (products minus discount) plus freight, IPI, other expenses,
                // insurance and ICMS ST. With 100 products, 10 discount, 5 freight, 2 expenses and
                // 3 ICMS ST it comes to 100. The same value is kept in TotalNotalGeral.
                decimal VlTotalProduto = atualizaNfSaida.valor_produtos - atualizaNfSaida.valor_desconto;
                decimal VlTotalDespesas = atualizaNfSaida.valor_frete + atualizaNfSaida.valor_ipi + atualizaNfSaida.valor_despesas + atualizaNfSaida.valor_seguro + atualizaNfSaida.valor_icms_st;
                atualizaNfSaida.valor_nf = VlTotalProduto + VlTotalDespesas;
                TotalNotalGeral = atualizaNfSaida.valor_nf;

                atualizaNfSaida.data_ultima_alteracao = UteisForms.DataServidor();
                atualizaNfSaida.usuario_cadastro_id = ConfigFrenteCaixa.IdOperador;
                atualizaNfSaida.nf_saida_id = IdNfsaida;

                // When TipoEmpresa is "2", the ICMS, PIS and COFINS bases and values are zeroed.
                // This happens after the total is computed, which uses none of them, so valor_nf
                // is unchanged. ICMS ST, FCP and the interstate shares are kept.
                if (ConfiguracaoSistema.TipoEmpresa == "2")
                {
                    atualizaNfSaida.valor_icms = 0;
                    atualizaNfSaida.base_icms = 0;
                    atualizaNfSaida.base_pis = 0;
                    atualizaNfSaida.valor_pis = 0;
                    atualizaNfSaida.base_cofins = 0;
                    atualizaNfSaida.valor_cofins = 0;
                }
                // Delivery pieces are joined with spaces, and the house number is added only when
                // the street is filled. A street of "Main St", number "10", district "Centro" and
                // note "fragile" gives "Main St 10 Centro Obs:fragile".
                string endereco = "";

                if (ctl_entrega_logradouro.Text.Trim() != "")
                {
                    endereco = endereco + ctl_entrega_logradouro.Text + " " + ctl_entrega_numero.Text;
                }
                if (ctl_entrega_bairro.Text.Trim() != "")
                {
                    endereco = endereco + " " + ctl_entrega_bairro.Text;
                }
                if (ctl_entrega_referencia.Text.Trim() != "")
                {
                    endereco = endereco + " " + ctl_entrega_referencia.Text;
                }
                // With no delivery address, the observation is the raw note text, which may be
                // empty.
                if (endereco != "")
                {
                    if (ctl_observacao.Text != "")
                    {
                        atualizaNfSaida.observacao = endereco = endereco + " Obs:" + ctl_observacao.Text;
                    }
                    else
                    {
                        atualizaNfSaida.observacao = endereco;
                    }
                }
                else
                {
                    atualizaNfSaida.observacao = ctl_observacao.Text;
                }

                // The update runs inside tran, so it commits or rolls back together with the
                // payment records written by the other methods.
                rmNfSaidaDAO.AtualizaTotaisSaida(atualizaNfSaida, tran);
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "atualizaCabecalho    " + erro.Message);
                throw erro;
            }
        }
    }
}
