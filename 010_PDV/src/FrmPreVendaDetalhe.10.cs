/*
 * Turns a closed pre-sale on this form into a model 55 or 01 outbound invoice inside one database
 * transaction, and sets up the pre-sale payment grid. btnGerar55_Click checks the pre-sale state,
 * payment rows, invoice rows and cheque rows, then calls GerarNota55. GerarNota55 opens a
 * connection, builds every DAO on it and starts a transaction. It then runs these steps in order:
 * the note header (SalvarRegistroSaida), the items, one payment record per grid row, receivables
 * (gravaFaturaNf), linking the pre-sale to the note, and recomputing header totals. All steps
 * share the form fields tran, IdNota and NumeroNotaPreVenda, so they must run after the header
 * insert sets them and before the post-commit reset clears them.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DB;
using BLL;
using DAO;
using FORMSPADRAO;
using System.Data.SqlClient;
using FORMSNFCE;
using MaskedNumber;
using CRESCEVENDAS;
using System.Drawing.Printing;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {

        private void formataPreVendaPagamento() 
        {
             // Emptied first so that calling this method again rebuilds the descriptor list
             // instead of appending a second set of ten entries.
             al_colunasPreVenda.Clear();

            // Each descriptor carries string flags where "x" turns a flag on and "" leaves it off.
            // UteisForms.formataGrade1 applies them to gridPreVendaPagamento. Only the "Forma de
            // Pagamento" and "Valor" entries leave InvisivelColuna empty.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Nf";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Destino";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cartão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Troco";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor2";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVenda.Add(formataColunaDataGrid);

            // Applies the ten descriptors to the payment grid in the order they were added.
            UteisForms.formataGrade1(this.gridPreVendaPagamento, al_colunasPreVenda);
        }

        private void btnGerar55_Click(object sender, EventArgs e)
        {
            // Only a pre-sale whose status label reads exactly "Fechada" can become a note. Any
            // other text, including an empty label, stops here.
            if (lblSituacaoPreVenda.Text != "Fechada")
            {
                MessageBox.Show("Pré-Venda não finalizada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A positive note id in this field means a note already exists for the pre-sale.
            // Checking for empty first keeps Convert.ToInt32 from running on "", where it would
            // throw.
            if (ctl_nf_saida_id.Text != "" && Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {
                MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // The customer has a payment method selected (non-zero SelectedValue) but the grid has
            // no payment rows. The user may go on without payment data. Answering No switches to
            // the payment tab and cancels.
            if (ctl_forma_pagamento_id.Text != "" && ((int)ctl_forma_pagamento_id.SelectedValue) != 0 && gridPreVendaPagamento.RowCount == 0)
            {
                if (MessageBox.Show("Cliente não possui forma de pagamento , deseja gerar nota sem dados do pagamento? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    Dados.SelectedTab = tabFormaPagamento;
                    return;
                }
            }
            if (gridPreVendaPagamento.RowCount > 0)
            {
                // Each payment row is checked on its destino cell. Rows with destino 2 need
                // invoice rows, and rows with destino 4 need cheque rows. Any other destino passes
                // through unchecked.
                foreach (DataGridViewRow dgrDadosGrid in gridPreVendaPagamento.Rows)
                {
                    object destino = dgrDadosGrid.Cells["destino"].Value;
                    object valor = dgrDadosGrid.Cells["valor"].Value;

                    if (destino.ToString() == "2")
                    {
                        if (gridFatura.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The row value must equal the invoice sum exactly. Example: a payment of
                        // 300.00 with invoices of 100.00 and 200.00 passes, while invoices of
                        // 100.00 and 150.00 (250.00) stop the process and show the invoice tab.
                        decimal somaFatura = 0;
                        foreach (DataGridViewRow dgrDadosGridFatura in gridFatura.Rows)
                        {
                            object valorfatura = dgrDadosGridFatura.Cells["valor"].Value;
                            somaFatura = somaFatura + Convert.ToDecimal(valorfatura.ToString());

                        }

                        if (Convert.ToDecimal(valor.ToString()) != somaFatura)
                        {
                            MessageBox.Show("Total das Faturas está diferente do Valor informado na Forma de Pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FormaPagamento.SelectedTab = tabFatura;
                            return;
                        }
                    }

                    if (destino.ToString() == "4")
                    {
                        if (gridCheque.RowCount == 0)
                        {
                            MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        decimal SomaCheque = 0;
                        // Cheque cells are read by position: 8 is the number, 9 the value, 7 the
                        // due date. A cell whose value is the empty string stops the process. The
                        // value in cell 9 must also parse as a decimal for the sum.
                        for (int LI = 0; LI <= gridCheque.Rows.Count - 1; LI++)
                        {
                            if (gridCheque.Rows[LI].Cells[8].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            if (gridCheque.Rows[LI].Cells[9].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            if (gridCheque.Rows[LI].Cells[7].Value.ToString() == "")
                            {
                                MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            SomaCheque = SomaCheque + Convert.ToDecimal(gridCheque.Rows[LI].Cells[9].Value.ToString());

                        }
                        // Cheques may equal the pre-sale total but not exceed it. Example: a total
                        // of 300.00 with cheques of 200.00 and 150.00 (350.00) is rejected.
                        if (ctl_total_pre_venda.Value < SomaCheque)
                        {
                            MessageBox.Show("Total dos Cheques não podem ser Superior ao Total da Pre-Venda.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            FormaPagamento.SelectedTab = tabChequeProrio;
                            return;
                        }
                    }
                }

            }

            // When payment rows exist, the amount to pay and the entered total must match to the
            // cent. Any difference, positive or negative, forces the user to redo the payment.
            if (gridPreVendaPagamento.RowCount > 0 && (txtTotalPagar.Value - txtTotal.Value) != 0)
            {
                MessageBox.Show("Necessário refazer o pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // GerarNota55 reports its own outcome and returns nothing. The clearing calls and
            // btnNovo_Click below therefore run whether the note was committed, rolled back or
            // refused by the permission check.
            GerarNota55();
            limpaDadosItens();
            LimpaDadosVenda();

            btnNovo_Click(null, null);

        }
    
        /// <summary>
        /// Runs the whole note generation as one transaction. If a step returns false, the
        /// transaction is rolled back. If a step throws, the using block is left without Commit, so
        /// nothing is committed. Only SqlException is caught and shown here, and other exceptions
        /// reach the caller. It relies on SalvarRegistroSaida to set IdNota and NumeroNotaPreVenda
        /// before any later step uses them.
        /// </summary>
        private void GerarNota55()
            {
            try
                {
                // Checks the logged-in user's permission before any connection is opened. A
                // refusal simply returns, so the caller still goes on to clear the form.
                if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Pré-Venda - Gerar NFe", "PDV"))
                {
                    return;
                }

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    // Every DAO used by the later steps is built on the same connection, so their
                    // writes can join the transaction started below.
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn_TRAN);
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
                    rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn_TRAN);
                    rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn_TRAN);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                    rmNfSaidaNotaGeradaDAO = new DAO.NfSaidaNotaGeradaDAO(conn_TRAN);
                    rmPessoa_ValeCreditoDAO = new DAO.Pessoa_ValeCreditoDAO(conn_TRAN);
                    rmNfSaidaItensProducaoDAO = new DAO.NfSaidaItensProducaoDAO(conn_TRAN);
                    rmUteisEstoque = new UTEIS.UteisEstoque(conn_TRAN);


                    // The transaction is started after the DAOs exist and is stored in the form
                    // field tran. The helper methods pass tran to each DAO call instead of
                    // receiving it as a parameter.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                    if (SalvarRegistroSaida())
                    {
                        // SalvarRegistroSaidaItem runs only after the header insert has set
                        // IdNota, which the items attach to.
                        if (SalvarRegistroSaidaItem())
                        {
                            if (gridPreVendaPagamento.RowCount > 0)
                            {
                                // Payment cells are read by position: 1 is the payment method id,
                                // 3 the value, 6 the destino and 7 the change. All four must be
                                // convertible, because any null or non-numeric cell throws and
                                // leaves the transaction uncommitted.
                                for (int L = 0; L <= gridPreVendaPagamento.Rows.Count - 1; L++)
                                {
                                    decimal valor = 0;
                                    int id_forma = 0;
                                    string destino = "";
                                    decimal troco = 0;

                                    id_forma = Convert.ToInt32(gridPreVendaPagamento.Rows[L].Cells[1].Value.ToString());
                                    valor = Convert.ToDecimal(gridPreVendaPagamento.Rows[L].Cells[3].Value.ToString());
                                    destino = gridPreVendaPagamento.Rows[L].Cells[6].Value.ToString();
                                    troco = Convert.ToDecimal(gridPreVendaPagamento.Rows[L].Cells[7].Value.ToString());

                                    gravaNfSaidaPagamentos(id_forma, valor, destino, troco);
                                }

                                // Receivables are created only when payment rows exist. With no
                                // payment rows, gridFatura is not turned into receivables even if
                                // it has rows.
                                gravaFaturaNf();
                            }
                        }
                        else
                        {
                            tran.Rollback();
                            return;
                        }

                    }
                    else
                    {
                        tran.Rollback();
                        return;
                    }



                    // Runs after items and payments so that the pre-sale link and the totals read
                    // from TotaisNfSaida include the rows just inserted in this transaction.
                    AtualizaIdNfSaidaPreVenda();
                    AtualizaCabecalho();

                    tran.Commit();

                    MessageBox.Show("Nota gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);


                    // Opens the generated note's detail form using IdNota, which must happen
                    // before IdNota is reset to 0 below.
                    MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaDetalhe", IdNota.ToString(), ConfigFrenteCaixa.Modulo);

                    // Clears the shared note fields so that a later generation cannot reuse this
                    // note's id, number, model or series.
                    NumeroNotaPreVenda = "";
                    ModeloNotaGerada = "";
                    SerieNotaPreVenda = "";
                    IdNota = 0;
                    // Setting the text to empty and then back to the same id changes Text twice,
                    // so any TextChanged handler on this field runs again for the current
                    // pre-sale.
                    string pre_venda = ctl_pre_venda_id.Text;
                    ctl_pre_venda_id.Text = "";
                    ctl_pre_venda_id.Text = pre_venda;
                }
               
            }
            catch (SqlException SQLex)
            {
                MessageBox.Show(SQLex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    
        /// <summary>
        /// Looks up a bank account on its own connection, outside the note transaction. The result
        /// is stored in the static field rmContaBancaria.
        /// </summary>
        private static ContaBancaria DadosContaBancaria(int IdContaBancaria)
        {
            ContaBancaria retorno = null;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ContaBancariaDAO ContaBancariaTemp = new ContaBancariaDAO(conn);
                    rmContaBancaria = ContaBancariaTemp.DadosContaBancaria(IdContaBancaria);

                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Offers bank slip printing for the receivables of the note in IdNota. It must run while
        /// IdNota still holds the note id, because GerarNota55 resets it to 0 after commit.
        /// </summary>
        private void GerarBoleto()
        {
            try
            {
                ACBrConfig.UtilBoleto Geraboleto = new ACBrConfig.UtilBoleto();
                String Condicao = "";
                // An empty condition string means no slips are to be printed, and the method ends
                // without asking the user.
                Condicao = ACBrConfig.UtilBoleto.RetornaCondicaoInBoletos(IdNota);
                if (Condicao != "")
                {
                    if (MessageBox.Show("Deseja Gerar Boleto? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Uses the system-wide slip bank account. The user is told whether
                        // ImprimeBoleto returned true or false.
                        if (Geraboleto.ImprimeBoleto(POJOS.ConfiguracaoSistema.ContaBancariaIdBoleto, Condicao, "I"))
                        {
                            MessageBox.Show("Boletos gerados com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);;
                        }
                        else
                        {
                            MessageBox.Show("Não foi possível gerar o(s) boleto(s)!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }


                }
            }
            catch (SqlException SQLex)
            {
                MessageBox.Show(SQLex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns each invoice row into a receivable through GeraFatura under the current
        /// transaction, numbering the documents after the note. It needs IdNota and
        /// NumeroNotaPreVenda set by SalvarRegistroSaida.
        /// </summary>
        private void gravaFaturaNf()
        {
            int propNumero = 1;
            // Invoice cells are read by position: 1 is the pre-sale id, 2 the type, 4 the
            // chart-of-accounts id, 5 the revenue centre, 6 the document type, 7 the due date, 8
            // the document and 9 the value.
            for (int LI = 0; LI <= gridFatura.Rows.Count - 1; LI++)
            {
                int pre_venda_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[1].Value.ToString());
                string tipoFatura = gridFatura.Rows[LI].Cells[2].Value.ToString();
                int pessoa_id = 0;
                // The person comes from the form's person field rather than from cell 3. An empty
                // field gives 0.
                if (ctl_pessoa_id.Text != "")
                {
                    pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }
                int plano_conta_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[4].Value.ToString());
                int centro_receita_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[5].Value.ToString());
                int tipo_documento_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[6].Value.ToString());
                DateTime vencimentoFatura = Convert.ToDateTime(gridFatura.Rows[LI].Cells[7].Value.ToString());
                string documento = gridFatura.Rows[LI].Cells[8].Value.ToString();
                decimal valorFatura = Convert.ToDecimal(gridFatura.Rows[LI].Cells[9].Value.ToString());

               
                POJOS.PreVendaFatura preVendaFatura = new PreVendaFatura();
                preVendaFatura.pre_venda_id = pre_venda_id;
                preVendaFatura.tipo = tipoFatura;
                preVendaFatura.pessoa_id = pessoa_id;
                preVendaFatura.plano_conta_id = plano_conta_id;
                preVendaFatura.centro_receita_id = centro_receita_id;
                preVendaFatura.tipo_documento_id = tipo_documento_id;
                preVendaFatura.data_vencimento = vencimentoFatura;
                preVendaFatura.numero_documento = documento;
                preVendaFatura.valor = valorFatura;
                preVendaFatura.conta_bancaria_id = 0;
                preVendaFatura.agencia = "";
                preVendaFatura.banco_id = 0;
                preVendaFatura.emitente_id = 0;
                preVendaFatura.conta_emitente = "";
                preVendaFatura.departamento_id = 1;

                try
                {
                   

                    // The document number is the note number plus a running suffix. Example: note
                    // 1045 with three invoice rows gives "1045/1", "1045/2" and "1045/3". Emission
                    // and entry dates both take the server date, and the note value comes from
                    // txtValorFatura.
                    GeraFatura(tipoFatura, pessoa_id, plano_conta_id, centro_receita_id, 1,
                              tipo_documento_id, 0, IdNota, UteisForms.DataServidor(), UteisForms.DataServidor(),
                              vencimentoFatura, NumeroNotaPreVenda + "/" + propNumero.ToString(), txtValorFatura.Value, valorFatura, valorFatura, 0, 0, NumeroNotaPreVenda, txtPessoa.Text);

                    // The counter advances only after GeraFatura returns. A failure is rethrown
                    // and ends the loop, so the numbering never skips a suffix.
                    propNumero = propNumero + 1;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Writes each invoice row as a pre-sale invoice record under the current transaction.
        /// Unlike gravaFaturaNf, it takes the person id from cell 3 of the row.
        /// </summary>
        private void gravaFatura()
        {
            int propNumero = 1;
            for (int LI = 0; LI <= gridFatura.Rows.Count - 1; LI++)
            {
                int pre_venda_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[1].Value.ToString());
                string tipoFatura = gridFatura.Rows[LI].Cells[2].Value.ToString();
                int pessoa_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[3].Value.ToString());
                int plano_conta_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[4].Value.ToString());
                int centro_receita_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[5].Value.ToString());
                int tipo_documento_id = Convert.ToInt32(gridFatura.Rows[LI].Cells[6].Value.ToString());
                DateTime vencimentoFatura = Convert.ToDateTime(gridFatura.Rows[LI].Cells[7].Value.ToString());
                string documento = gridFatura.Rows[LI].Cells[8].Value.ToString();
                decimal valorFatura = Convert.ToDecimal(gridFatura.Rows[LI].Cells[9].Value.ToString());

                POJOS.PreVendaFatura preVendaFatura = new PreVendaFatura();
                preVendaFatura.pre_venda_id = pre_venda_id;
                preVendaFatura.tipo = tipoFatura;
                preVendaFatura.pessoa_id = pessoa_id;
                preVendaFatura.plano_conta_id = plano_conta_id;
                preVendaFatura.centro_receita_id = centro_receita_id;
                preVendaFatura.tipo_documento_id = tipo_documento_id;
                preVendaFatura.data_vencimento = vencimentoFatura;
                preVendaFatura.numero_documento = documento;
                preVendaFatura.valor = valorFatura;
                preVendaFatura.conta_bancaria_id = 0;
                preVendaFatura.agencia = "";
                preVendaFatura.banco_id = 0;
                preVendaFatura.emitente_id = 0;
                preVendaFatura.conta_emitente = "";
                preVendaFatura.departamento_id = 1;

                try
                {
                    // The insert joins tran, so this method must run while GerarNota55's
                    // transaction is open.
                    rmPreVendaFaturaDAO.InserirRegistro(preVendaFatura, tran);

                    propNumero = propNumero + 1;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Builds one receivable ("R") linked to the outbound note IdNfSaida and inserts it under
        /// tran. It starts with no payment or return date, and with discount, interest, paid and
        /// updated values at 0. It is flagged as not reconciled, not a returned cheque and not
        /// synchronized, and belongs to the current company.
        /// </summary>
        private void GeraFatura(String Tipo, int IdPessoa, int IdPlanoConta, int IdCentroReceita, int IdDepartamento,
                                int IdTipoDocumento, int IdNfEntrada, int IdNfSaida, DateTime DataLancamento, DateTime DataEmissao,
                                DateTime DataVencimento, String NumeroDocumento, Decimal ValorNota, Decimal ValorDocumento,
                                Decimal Valor, int IdContaBancaria, int IdCentroCusto, String NumeroNota, String Pessoa)
        {

            ContaPagarReceber contaPagarReceber = new ContaPagarReceber();
            contaPagarReceber.tipo = Tipo;
            contaPagarReceber.pessoa_id = IdPessoa;
            contaPagarReceber.plano_conta_id = IdPlanoConta;
            contaPagarReceber.centro_receita_id = IdCentroReceita;
            contaPagarReceber.departamento_id = IdDepartamento;
            contaPagarReceber.tipo_documento_id = IdTipoDocumento;
            contaPagarReceber.nf_entrada_id = IdNfEntrada;
            contaPagarReceber.nf_saida_id = IdNfSaida;
            contaPagarReceber.data_lancamento = DataLancamento;
            contaPagarReceber.data_emissao = DataEmissao;
            contaPagarReceber.data_vencimento = DataVencimento;
            contaPagarReceber.data_pagamento = null;
            contaPagarReceber.data_devolucao = null;
            contaPagarReceber.numero_documento = NumeroDocumento;
            contaPagarReceber.valor_nota = ValorNota;
            contaPagarReceber.valor_documento = ValorDocumento;
            contaPagarReceber.valor = Valor;
            contaPagarReceber.valor_desconto = 0;
            contaPagarReceber.valor_juros = 0;
            contaPagarReceber.valor_pago = 0;
            contaPagarReceber.valor_atualizado = 0;
            contaPagarReceber.conta_bancaria_id = IdContaBancaria;
            contaPagarReceber.agencia = "";
            contaPagarReceber.banco_id = 0;
            contaPagarReceber.emitente_id = 0;
            contaPagarReceber.local_pagamento_id = 0;
            // Example: note number "1045" gives the text "Fatura gerada para a venda NF: 1045 - "
            // followed by the person name from the form.
            contaPagarReceber.observacao = "Fatura gerada para a venda NF: " + NumeroNota + " - " + Pessoa;
            contaPagarReceber.conciliado = "N";
            contaPagarReceber.cheque_devolvido = "N";
            contaPagarReceber.alinea = "";
            contaPagarReceber.receber_pagar = "R";
            contaPagarReceber.forma_pagamento_id = 0;
            contaPagarReceber.conta_pagar_receber_filha_id = 0;
            contaPagarReceber.conta_emitente = "";
            contaPagarReceber.sincronizado = "N";
            contaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;

            try
            {
                // The null second argument and tran are passed as they stand. Any exception is
                // rethrown so that the surrounding transaction is not committed.
                rmContaPagarReceberDAO.InserirRegistro(contaPagarReceber, null, tran);
                
                    
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Records a credit voucher movement for a person and note under the current transaction,
        /// tagged with this terminal and the server date.
        /// </summary>
        private void geraValeCredito(decimal Valor, int PessoaId, int nf_saida_id)
        {

            POJOS.Pessoa_ValeCredito dadosValeCredito = new POJOS.Pessoa_ValeCredito();
            dadosValeCredito.nf_saida_id = nf_saida_id;
            dadosValeCredito.pessoa_id = PessoaId;
            // The amount is stored negated. Example: Valor 50.00 is saved as -50.00.
            dadosValeCredito.valor = Valor * (-1);
            dadosValeCredito.terminal_id = Convert.ToInt32(ConfigFrenteCaixa.IdTerminal);
            dadosValeCredito.sincronizado = "N";
            dadosValeCredito.observacao = "Ref. a Nf de Venda - Id: " + nf_saida_id.ToString();
            dadosValeCredito.data_movimento = UteisForms.DataServidor();
            try
            {
                rmPessoa_ValeCreditoDAO.InserirRegistro(dadosValeCredito, tran);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block runs whether or not the insert succeeded. When the configured
                // connection type is 2, it sets ConexaoSql.SetarConexao to "2".
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }
            }

        }

        /// <summary>
        /// Recomputes the note header totals from the rows saved so far in this transaction and
        /// writes them back with AtualizaTotaisSaida. It must run after items are inserted and
        /// before the commit.
        /// </summary>
        public void AtualizaCabecalho()
        {
            try
            {
                ArrayList totaisNfSaida = new ArrayList();
                // TotaisNfSaida returns an ArrayList whose positions are not in field order. For
                // example, 0 is products, 1 discount, 8 ICMS base and 11 freight. All indices up
                // to 14 must exist and be convertible to decimal.
                totaisNfSaida = rmNfSaidaDAO.TotaisNfSaida(tran, IdNota);

                POJOS.NfSaida dadosNfSaida = new POJOS.NfSaida();
                dadosNfSaida.valor_produtos = Convert.ToDecimal(totaisNfSaida[0].ToString());
                dadosNfSaida.valor_desconto = Convert.ToDecimal(totaisNfSaida[1].ToString());
                dadosNfSaida.base_icms = Convert.ToDecimal(totaisNfSaida[8].ToString());
                dadosNfSaida.valor_icms = Convert.ToDecimal(totaisNfSaida[2].ToString());
                dadosNfSaida.valor_despesas = Convert.ToDecimal(totaisNfSaida[7].ToString());
                dadosNfSaida.valor_frete = Convert.ToDecimal(totaisNfSaida[11].ToString());
                dadosNfSaida.valor_ipi = Convert.ToDecimal(totaisNfSaida[12].ToString());
                dadosNfSaida.valor_seguro = Convert.ToDecimal(totaisNfSaida[6].ToString());
                dadosNfSaida.base_icms_st = Convert.ToDecimal(totaisNfSaida[14].ToString());
                dadosNfSaida.valor_icms_st = Convert.ToDecimal(totaisNfSaida[13].ToString());
                dadosNfSaida.base_cofins = Convert.ToDecimal(totaisNfSaida[10].ToString());
                dadosNfSaida.valor_cofins = Convert.ToDecimal(totaisNfSaida[4].ToString());
                dadosNfSaida.base_pis = Convert.ToDecimal(totaisNfSaida[9].ToString());
                dadosNfSaida.valor_pis = Convert.ToDecimal(totaisNfSaida[3].ToString());

                // Note value = (products - discount) + freight + IPI + expenses + insurance +
                // ICMS-ST. Example: 100.00 - 10.00 + 5.00 + 2.00 + 0 + 0 + 3.00 = 100.00. ICMS,
                // PIS and COFINS are stored but do not add to the total.
                decimal totalDesconto = dadosNfSaida.valor_produtos - dadosNfSaida.valor_desconto;
                decimal somaValores = dadosNfSaida.valor_frete + dadosNfSaida.valor_ipi + dadosNfSaida.valor_despesas + dadosNfSaida.valor_seguro + dadosNfSaida.valor_icms_st;
                dadosNfSaida.valor_nf = totalDesconto + somaValores;
                dadosNfSaida.data_ultima_alteracao = UteisForms.DataServidor();
                dadosNfSaida.usuario_cadastro_id = ConfigFrenteCaixa.IdOperador;
                dadosNfSaida.nf_saida_id = IdNota;

                dadosNfSaida.observacao = ctl_observacao.Text.Trim();
                dadosNfSaida.valor_desconto_digitado = 0;

                // For company type "2", the ICMS, PIS and COFINS bases and values are zeroed
                // before saving. This does not change valor_nf, which was already computed without
                // them.
                if (POJOS.ConfiguracaoSistema.TipoEmpresa == "2")
                {
                    dadosNfSaida.valor_icms = 0;
                    dadosNfSaida.base_icms = 0;
                    dadosNfSaida.base_pis = 0;
                    dadosNfSaida.valor_pis = 0;
                    dadosNfSaida.base_cofins = 0;
                    dadosNfSaida.valor_cofins = 0;
                }

                rmNfSaidaDAO.AtualizaTotaisSaida(dadosNfSaida, tran);

            }
            catch (Exception ex)
            {
                // The failure is written to the error log before being rethrown, so GerarNota55
                // never reaches Commit.
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "atualizaCabecalho ", ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Links the pre-sale in ctl_pre_venda_id to the generated note IdNota inside the
        /// transaction. An empty or non-numeric pre-sale id throws.
        /// </summary>
        private void AtualizaIdNfSaidaPreVenda()
        {
            try
            {
                rmPreVendaDAO.AtualizarPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text),IdNota, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fills the shared nfSaida object from the form, asks the user for the note model, takes
        /// the next note number and inserts the header under tran. It returns false only when the
        /// model dialog is not confirmed, and any failure is rethrown. On success, it sets IdNota,
        /// NumeroNotaPreVenda, ModeloNotaGerada and SerieNotaPreVenda for the later steps.
        /// </summary>
        private bool SalvarRegistroSaida()
        {
            bool vlRet = true;
            int vendedor = 0;
            int pessoa = 0;
            // Read before the try, so a null or non-int SelectedValue throws straight to
            // GerarNota55 rather than through the catch below.
            int natureza_operacao = (int)ctl_natureza_operacao.SelectedValue;
            String tpFrete = "";
            String modelo = "";
            Int32 numeroNota = 0;

            try
            {

                // Empty seller or person fields leave 0 in the record.
                if (ctl_vendedor_id.Text != "")
                {
                    vendedor = Convert.ToInt32(ctl_vendedor_id.Text);
                }
                if (ctl_pessoa_id.Text != "")
                {
                    pessoa = Convert.ToInt32(ctl_pessoa_id.Text);
                }


                nfSaida.modelo_importado = "";
                nfSaida.lista_notas_importada = "";
                nfSaida.orcamento_id = 0;
                nfSaida.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
                nfSaida.vendedor_id = vendedor;
                nfSaida.pessoa_id = pessoa;
                nfSaida.natureza_operacao_id = natureza_operacao;


                int numeroInicial = UteisEmpresa.NumeroInicial;
                string SerieEmp = UteisEmpresa.Serie;
                FrmModeloNota frmModeloNota = new FrmModeloNota("Modelo 55");

                // The modal dialog is shown while the transaction is already open. Cancelling
                // returns false, and GerarNota55 then rolls back.
                if (frmModeloNota.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                nfSaida.serie = SerieEmp;
                nfSaida.subserie = "";

                // With neither option checked, modelo stays "" and is passed as such to numbering
                // and to the record.
                if (frmModeloNota.ctl_modelo_01.Checked == true)
                {
                    modelo = "01";
                }
                else if (frmModeloNota.ctl_modelo_55.Checked == true)
                {
                    modelo = "55";
                }

                // The next number is looked up per company, series, subseries and model inside the
                // transaction.
                numeroNota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, nfSaida.serie, nfSaida.subserie, modelo,tran);

                // The configured starting number only matters when the lookup returns 1. Example:
                // a starting number of 500 with a lookup of 1 gives 500. A lookup of 37 is kept as
                // 37 whatever the starting number.
                if (numeroNota == 1)
                {
                    if (numeroInicial > numeroNota)
                    {
                        numeroNota = numeroInicial;
                    }
                }

                nfSaida.modelo = modelo;
                nfSaida.numero_nota = numeroNota;
                // Both the exit date and the emission date come from the emission date field and
                // must parse as dates.
                nfSaida.data_saida = Convert.ToDateTime(ctl_data_emissao.Text);
                nfSaida.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                nfSaida.observacao = ctl_observacao.Text.Trim();
                nfSaida.chavenfe = "";
                // All tax and value totals start at 0. AtualizaCabecalho fills them in after the
                // items exist.
                nfSaida.base_icms = 0;
                nfSaida.base_pis = 0;
                nfSaida.base_cofins = 0;
                nfSaida.base_pis = 0;
                nfSaida.valor_icms = 0;
                nfSaida.valor_icms_st = 0;
                nfSaida.valor_cofins = 0;
                nfSaida.valor_pis = 0;
                nfSaida.valor_iss = 0;
                nfSaida.valor_frete = 0;
                nfSaida.valor_despesas = 0;
                nfSaida.valor_ipi = 0;
                nfSaida.valor_seguro = 0;
                nfSaida.valor_desconto = 0;
                nfSaida.valor_produtos = 0;
                nfSaida.valor_nf = 0;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                nfSaida.status_sefaz = 2;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = POJOS.ConfiguracaoSistema.TipoEmissaoNFe;
                nfSaida.finNFe = "1";
                nfSaida.indFinal = "1";
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                // The presence indicator is "1" when the in-person checkbox is checked and "9"
                // otherwise.
                if (ctl_operacao_presencial.Checked == true)
                {
                    nfSaida.indPres = "1";
                }
                else
                {
                    nfSaida.indPres = "9";
                }
                nfSaida.nf_importada = "N";
                nfSaida.status_nf_saida = "A";
                nfSaida.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;
                nfSaida.FCPUFDest = 0;
                nfSaida.ICMSUFDest = 0;
                nfSaida.ICMSUFRemet = 0;
                nfSaida.terminal_id = 0;
                nfSaida.cpfcnpj = CpfCnpj;
                tpFrete = "9";
                nfSaida.tipo_frete = tpFrete;
                nfSaida.nome_pessoa = txtPessoa.Text;
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_retorno = "";
                nfSaida.xml_envio = "";

                // The new note id is read from nfSaida right after the insert. The items,
                // payments, receivables, pre-sale link and totals all key on IdNota.
                rmNfSaidaDAO.InserirRegistro(nfSaida, tran);

                IdNota = nfSaida.nf_saida_id;
                NumeroNotaPreVenda = nfSaida.numero_nota.ToString();
                ModeloNotaGerada = nfSaida.modelo;
                SerieNotaPreVenda = nfSaida.serie;
                vlRet = true;

            }
            catch (Exception ex)
            {
                // The exception is rethrown after the flag is set, so callers see the exception
                // rather than a false return.
                vlRet = false;
                throw ex;
            }

            return vlRet;
        }

    }
}
