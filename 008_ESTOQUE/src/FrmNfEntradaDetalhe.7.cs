/*
 * Builds the payment side of an incoming-note detail form. It lays out the grids for third-party
 * cheques, own cheques and installments, and generates installment and own-cheque rows from values
 * typed into the form. It also loads stored payments, cheques and installments through DAO classes
 * and compares grid totals with the amounts in the payment rows. The generators share listaFatura
 * and listaChequeProprio with their grids: each unbinds the grid, clears the list, appends new
 * objects, then rebinds and reapplies the column layout. btnGerar_Click_1 picks
 * gerarFaturaCondicaoPagamento or gerarFatura, both of which call geraContasPagar once per
 * installment, and RefazerPagamentos empties the lists and fields so payments can be entered
 * again.
 */
using System;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Collections;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Rebuilds the five-entry layout for gridChequeTerceiro, clearing al_colunasChequeTerceiro
        /// first so repeated calls do not stack entries. Flag properties are strings that are
        /// either "x" or empty, and the cheque id is the only entry with InvisivelColuna set.
        /// TotalChequeTerceiros sums cell index 3 of this grid, the position of the fourth entry,
        /// "Valor Doc.".
        /// </summary>
        private void formataChequeTerceiro()
        {
            al_colunasChequeTerceiro.Clear();
            // formataColunaDataGrid is a shared field reassigned before each entry; every Add
            // stores a newly created object, so later reassignments leave the stored entries
            // unchanged.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Cheque";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeTerceiro.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Cheque";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeTerceiro.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Emitente";
            formataColunaDataGrid.TamanhoColuna = "250";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeTerceiro.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeTerceiro.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasChequeTerceiro.Add(formataColunaDataGrid);
            UteisForms.formataGrade1(gridChequeTerceiro, al_colunasChequeTerceiro);
        }

        /// <summary>
        /// Sums cell index 3 of every row in gridChequeTerceiro. Convert.ToDecimal returns 0 for a
        /// null cell, so empty cells add nothing, and an empty grid skips the loop and returns 0. A
        /// cell holding text that is not a number throws FormatException, which this method does
        /// not catch.
        /// </summary>
        private decimal TotalChequeTerceiros()
        {
            decimal r = 0;
            if (gridChequeTerceiro.Rows.Count > 0)
            {
                for (int i = 0; i <= gridChequeTerceiro.Rows.Count - 1; i++)
                {
                    r += Convert.ToDecimal(gridChequeTerceiro.Rows[i].Cells[3].Value);
                }
            }

            return r;
        }

        /// <summary>
        /// Sums cell index 1 of every row in gridChequeProprio, the position of the "Valor" entry
        /// in formataChequeProprio. Null cells count as 0 and an empty grid returns 0.
        /// </summary>
        private decimal TotalChequeProprio()
        {
            decimal r = 0;
            if (gridChequeProprio.Rows.Count > 0)
            {
                for (int i = 0; i <= gridChequeProprio.Rows.Count - 1; i++)
                {
                    r += Convert.ToDecimal(gridChequeProprio.Rows[i].Cells[1].Value);
                }
            }

            return r;
        }

        /// <summary>
        /// Splits the value in txtValorChequeProprio into txtQuantidadeCh equal own cheques and
        /// shows them in gridChequeProprio, replacing the list that was there. The model guard and
        /// the closed-note guard run before the confirmation dialog, so the user is not asked
        /// anything when either applies.
        /// </summary>
        private void button1_Click_4(object sender, EventArgs e)
        {
            // For these four model codes no cheques are generated; the message tells the user that
            // only finalizing the note is needed.
            if (this.txtModelo.Text == "06" || this.txtModelo.Text == "21" || this.txtModelo.Text == "22" || this.txtModelo.Text == "29")
            {
                MessageBox.Show("Para notas de Energia , Frete ou Telecomunicação : Somente é necessario finalizar a nota.", "Aviso",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // A note whose status label reads "Fechada" is finalized, so its payments are not
            // regenerated.
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("Deseja realmente emitir cheque próprio? ", "Diamante Retaguarda",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                if (txtValorChequeProprio.Value < 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // The bank account combo must show text, because its SelectedValue is cast to int
                // for every cheque built below.
                if (txtContaBancaria.Text == "")
                {
                    MessageBox.Show("Conta Bancária é campo obrigatório!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                if (txtValorChequeProprio.Value < 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // An empty count defaults to one cheque, which then carries the whole value.
                if (txtQuantidadeCh.Text == "")
                {
                    this.txtQuantidadeCh.Text = "1";
                }

                // The grid is unbound before the shared list is cleared and refilled, and rebound
                // only after the loop, so it is never bound to a partly built list.
                gridChequeProprio.DataSource = null;
                listaChequeProprio.Clear();

                // Each cheque gets an equal share: 300.00 over "3" gives 100.00 each, while 100.00
                // over 3 keeps the remainder as extra decimal places, 33.3333… per cheque.
                decimal valorCheque = txtValorChequeProprio.Value / Convert.ToInt32(txtQuantidadeCh.Text);

                // dias counts cheques from 1 up to the requested quantity while prazo starts at 30
                // and grows by 30, so three cheques fall due at the server date plus 30, 60 and 90
                // days.
                int dias = 1;
                int prazo = 30;
                while (dias <= Convert.ToInt32(txtQuantidadeCh.Text))
                {
                    ChequeProprio chequeProprio = new ChequeProprio();
                    // Numero starts empty; nothing in this handler assigns cheque numbers.
                    chequeProprio.Numero = "";
                    chequeProprio.Valor = valorCheque;
                    chequeProprio.Vencimento = UteisForms.DataServidor().AddDays(prazo);
                    chequeProprio.ContaBancaria = (int)txtContaBancaria.SelectedValue;
                    // The department comes from the loaded rmFormaPagamento record, the same
                    // source the installments use.
                    chequeProprio.Departamento = rmFormaPagamento.departamento_compra_id;
                    listaChequeProprio.Add(chequeProprio);

                    dias += 1;
                    prazo += 30;
                }

                gridChequeProprio.DataSource = listaChequeProprio;
                formataChequeProprio();
            }
        }

        /// <summary>
        /// Builds the five-entry layout for gridChequeProprio, listed in the same order in which
        /// button1_Click_4 fills each cheque: number, value, due date, bank account and department.
        /// Every flag string is empty here, unlike the third-party layout, and the list is cleared
        /// first so that calls do not accumulate.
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
        /// Regenerates the installment list after the same model and closed-note guards used for
        /// own cheques and a yes/no confirmation. With a payment condition chosen, the installment
        /// count and the terms come from the database; without one, the count typed in
        /// txtQtdeParcelas drives a fixed 30-day spacing.
        /// </summary>
        private void btnGerar_Click_1(object sender, EventArgs e)
        {

            if (this.txtModelo.Text == "06" || this.txtModelo.Text == "21" || this.txtModelo.Text == "22" || this.txtModelo.Text == "29")
            {
                MessageBox.Show("Para notas de Energia , Frete ou Telecomunicação : Somente é necessario finalizar a nota.", "Aviso",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                return;
            }


            if (MessageBox.Show("Deseja realmente gerar fatura? ", "Diamante Retaguarda",
               MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Zero and negative totals stop here, so the generated installments carry positive
                // amounts.
                if (txtValorFatura.Value <= 0)
                {
                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // Unbinding and emptying listaFatura before either generator appends means a
                // second click replaces the installments instead of adding to them.
                gridFatura.DataSource = null;
                listaFatura.Clear();
                int IdCondicaoPagamento = 0;

                if (txtCondicaoPagamento.Text != "")
                {
                    IdCondicaoPagamento = (int)txtCondicaoPagamento.SelectedValue;
                    // The typed count is zeroed because gerarFaturaCondicaoPagamento takes the
                    // installment count from the condition's stored terms, not from this box.
                    this.txtQtdeParcelas.Text = "0";
                    gerarFaturaCondicaoPagamento(IdCondicaoPagamento);
                }
                else
                {
                    // SelectedValue -1 clears the condition selection, and gerarFatura then reads
                    // the count from txtQtdeParcelas; a count of "0" makes it generate nothing.
                    txtCondicaoPagamento.SelectedValue = -1;
                    gerarFatura();
                }
                // Reset after both branches, so the next click generates nothing from the typed
                // path unless the user enters a new count.
                this.txtQtdeParcelas.Text = "0";

            }
        }
        /// <summary>
        /// Returns false and switches to the relevant tab when a payment row points to installments
        /// (destino "2") or own cheques (destino "3") and the matching grid is empty, or when that
        /// grid's total differs by more than 0.01 and the user declines to confirm. Each such row
        /// is compared with the full total of its grid, and rows with other destinos are not
        /// checked. Example: a 100.00 row against installments summing to 99.99 differs by exactly
        /// 0.01 and passes silently, while 99.98 prompts.
        /// </summary>
        private bool ValidaFaturasVSPagamento()
        {
            foreach (DataGridViewRow item in gridSaidaPagamento.Rows)
            {
                // Cells are read by column name, so the bound payment objects must provide columns
                // named destino and valor.
                var vDestino = item.Cells["destino"].Value;
                var vValor = item.Cells["valor"].Value;

                if (vDestino.ToString() == "2")
                {
                    if (gridFatura.RowCount == 0)
                    {
                        MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        FormaPagamento.SelectedTab = tabFatura;
                        return false;
                    }

                    // Sums the valor column of every installment row, recomputed for each destino
                    // "2" payment row.
                    decimal valorFatura = 0;
                    foreach (DataGridViewRow item1 in gridFatura.Rows)
                    {
                        var val = item1.Cells["valor"].Value;
                        valorFatura += Convert.ToDecimal(val.ToString());
                    }

                    decimal valorDiferenca = Convert.ToDecimal(vValor.ToString()) - valorFatura;

                    // A one-cent tolerance in either direction lets totals pass that differ only
                    // by the rounding left over when a total is split into installments.
                    if ((valorDiferenca > (decimal)0.01) || (valorDiferenca < (decimal)-0.01))
                    {
                        // Yes accepts the difference and the loop continues with the next payment
                        // row; No sends the user to the installment tab.
                        if (MessageBox.Show("Total das Faturas está diferente do Valor informado na Forma de Pagamento! \nTotal Fatura: " + valorFatura.ToString("##,##0.00") + "\nTotal Forma: " + vValor + "\nConfirmar as Informações ? ", "Diamante Retaguarda",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        {
                            FormaPagamento.SelectedTab = tabFatura;
                            return false;
                        }
                    }

                }

                if (vDestino.ToString() == "3")
                {
                    if (gridChequeProprio.RowCount == 0)
                    {
                        MessageBox.Show("Necessário ter Cheques para Pagamento", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        FormaPagamento.SelectedTab = tabChequeProrio;
                        return false;
                    }

                    decimal valorChequeProprio = 0;
                    // Own-cheque values are read by position, cell index 1, the same column that
                    // TotalChequeProprio sums.
                    for (int i = 0; i <= gridChequeProprio.Rows.Count - 1; i++)
                    {
                        valorChequeProprio += Convert.ToDecimal(gridChequeProprio.Rows[i].Cells[1].Value.ToString());
                    }

                    decimal valorDiferenca = Convert.ToDecimal(vValor.ToString()) - valorChequeProprio;

                    if ((valorDiferenca > (decimal)0.01) || (valorDiferenca < (decimal)-0.01))
                    {
                        if (MessageBox.Show("Total dos Cheques está diferente do Valor informado na Forma de Pagamento! \nTotal Cheque: " + valorChequeProprio.ToString("##,##0.00") + "\nTotal Forma: " + vValor + "\nConfirmar as Informações ? ", "Diamante Retaguarda",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        {
                            FormaPagamento.SelectedTab = tabChequeProrio;
                            return false;
                        }
                    }
                }
            }

            // Reached when no row failed, which includes a payment grid with no rows.
            return true;
        }

        /// <summary>
        /// Appends one installment per stored term of the given payment condition, numbered from 1
        /// in the order LocalizaPrazo returns them, each one the note total divided by the count
        /// from QuatidadeParcelas. One connection serves both DAO calls. Any exception, including a
        /// failed parse of txtEmissao, is shown in full through ToString; installments appended
        /// before it stay in listaFatura, and the grid stays unbound because btnGerar_Click_1 had
        /// already cleared it.
        /// </summary>
        private void gerarFaturaCondicaoPagamento(int IdCondicaoPagamento)
        {
            try
            {
                if (this.txtQtdeParcelas.Text == "")
                {
                    this.txtQtdeParcelas.Text = "0";
                }

                ConexaoSql cs = new ConexaoSql();
                using (SqlConnection sqlConnection1 = cs.Open())
                {
                    CondicaoPagamentoPrazoDAO condicaoPagamentoPrazoDAO = new CondicaoPagamentoPrazoDAO(sqlConnection1);
                    // Every installment divides the total by this count, not by the number of
                    // terms the loop visits; with a count of 2 and three terms, each installment
                    // is half the total and together they make 1.5 times it.
                    int QtdeParcelas = condicaoPagamentoPrazoDAO.QuatidadeParcelas(IdCondicaoPagamento);

                    int parcela = 1;
                    foreach (CondicaoPagamentoPrazo item in condicaoPagamentoPrazoDAO.LocalizaPrazo(IdCondicaoPagamento))
                    {
                        // Each term's prazo is added in days to the emission date, and parcela
                        // becomes the suffix of the document number.
                        geraContasPagar(Convert.ToDateTime(txtEmissao.Text),
                                       txtValorFatura.Value,
                                       QtdeParcelas,
                                       item.prazo, parcela,
                                       rmFormaPagamento.plano_conta_compra_id,
                                       rmFormaPagamento.centro_custo_compra_id,
                                       rmFormaPagamento.departamento_compra_id,
                                       rmFormaPagamento.tipo_documento_id_compra_id);

                        parcela += 1;
                    }
                }

                cs.Close();

                // Binding happens only after every installment is appended, and then the
                // installment column layout is reapplied.
                gridFatura.DataSource = listaFatura;
                formataFaturaNova();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.ToString());
            }

        }

        /// <summary>
        /// Appends installments spaced 30 days apart, with the count read from txtQtdeParcelas on
        /// every pass: with "3", the due dates fall 30, 60 and 90 days after txtEmissao. A count of
        /// 0 appends nothing but still binds the emptied list. Text that does not parse, such as an
        /// empty box, throws inside the try block, and the only result is the error dialog.
        /// </summary>
        private void gerarFatura()
        {
            try
            {
                int parcela = 1;
                int prazo = 30;

                while (parcela <= int.Parse(this.txtQtdeParcelas.Text))
                {
                    geraContasPagar(Convert.ToDateTime(txtEmissao.Text),
                                    txtValorFatura.Value,
                                    int.Parse(this.txtQtdeParcelas.Text),
                                    prazo, parcela, 
                                    rmFormaPagamento.plano_conta_compra_id,
                                    rmFormaPagamento.centro_custo_compra_id,
                                    rmFormaPagamento.departamento_compra_id, 
                                    rmFormaPagamento.tipo_documento_id_compra_id);
                    parcela += 1;
                    prazo += 30;
                }

                gridFatura.DataSource = listaFatura;
                formataFaturaNova();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.ToString());
            }
        }

        /// <summary>
        /// Builds one payable ("CP") installment for the supplier in txtCodFornecedor and the note
        /// in txtCodigo, then appends it to listaFatura. The due date is DataEmissao plus Prazo
        /// days, and the document number is the note number, a slash and the installment number, so
        /// note 123, installment 2 gives "123/2". The amount is TotalNota divided by
        /// QuantidadeParcelas, passed to UteisForms.ArredonaDecimal with 2. Both codes go through
        /// int.Parse, so empty or non-numeric boxes throw to the caller.
        /// </summary>
        private void geraContasPagar(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas,
                                    int Prazo, int Parcela, int IdplanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento)
        {
            ContaPagarReceberFaturas ps = new ContaPagarReceberFaturas();
            ps.Tipo = "CP";
            ps.IdPessoa = int.Parse(txtCodFornecedor.Text);
            ps.IdplanoConta = IdplanoConta;
            ps.IdCentroReceita = IdCentroReceita;
            ps.IdDepartamento = IdDepartamento;
            ps.IdTipoDocumento = IdTipoDocumento;
            ps.IdNfEntrada = int.Parse(txtCodigo.Text);
            ps.IdNfSaida = 0;
            // The launch date and the emission date are both taken from the note's emission date.
            ps.DataLancamento = DataEmissao;
            ps.DataEmissao = DataEmissao;
            ps.DataVencimento = DataEmissao.AddDays(Prazo);
            ps.NumeroDocumento = (txtNumNota.Text + "/" + Parcela.ToString());
            ps.ValorNota = UteisForms.ArredonaDecimal(TotalNota, 2);
            ps.ValorDocumento = UteisForms.ArredonaDecimal((TotalNota / QuantidadeParcelas), 2);
            // Valor starts equal to the installment's document value.
            ps.Valor = ps.ValorDocumento;

            listaFatura.Add(ps);
        }

        /// <summary>
        /// Defines eighteen installment entries and applies them to gridFatura. Unlike the cheque
        /// layouts, the list is cleared after it is applied rather than before. Only the three date
        /// entries set FormatoColuna "d", and only the dates, the document number and the document
        /// value leave InvisivelColuna empty. Of those, only the due date, the document number and
        /// the document value also leave TravarColuna empty.
        /// </summary>
        private void formataFaturaNova()
        {
            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            // The type entry is the only one with AlinharColuna set.
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Pessoa";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Plano de Conta";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Centro Receita";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Documento";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Entrada";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nf Saída";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Lançamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Emissão";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "d";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Nota";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Documento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Conta";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Centro Custo";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            //Adiciona uma nova coluna na grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasFaturaNova.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridFatura, al_colunasFaturaNova);
            // Cleared after use so the next call does not append a second copy of the layout.
            al_colunasFaturaNova.Clear();
        }


        /// <summary>
        /// Unlocks the installment count once the payment condition has text; nothing in this
        /// handler locks it again when the condition is cleared.
        /// </summary>
        private void txtCondicaoPagamento_Leave(object sender, EventArgs e)
        {
            if (txtCondicaoPagamento.Text != "")
            {
                this.txtQtdeParcelas.ReadOnly = false;
            }
        }
        /// <summary>
        /// Copies the third-party cheques stored for this note and type, read through
        /// ContaPagarReceberDAO.ChequeTerceiro, into a new ArrayList. On any exception it shows the
        /// message and returns null, so callers must check for null before binding to the result or
        /// iterating over it.
        /// </summary>
        private ArrayList carregaChequeTerceiro(int IdNfEntrada, string Tipo)
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();
                using (SqlConnection sqlConnection1 = cs.Open())
                {
                    ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(sqlConnection1);
                    ArrayList lista = new ArrayList();
                    foreach (var item in contaPagarReceberDAO.ChequeTerceiro(IdNfEntrada, Tipo))
                    {
                        lista.Add(item);
                    }

                    cs.Close();

                    return lista;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }
        /// <summary>
        /// Follows the same pattern as carregaChequeTerceiro but reads through ChequeProprio: it
        /// returns a new list on success, or null after showing the error message.
        /// </summary>
        private ArrayList carregaChequeProprio(int IdNfEntrada, string Tipo)
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();
                using (SqlConnection sqlConnection1 = cs.Open())
                {
                    ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(sqlConnection1);
                    ArrayList lista = new ArrayList();
                    foreach (var item in contaPagarReceberDAO.ChequeProprio(IdNfEntrada, Tipo))
                    {
                        lista.Add(item);
                    }

                    cs.Close();

                    return lista;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        private void carregaNfEntradaPagamento(int IdNfEntrada)
        {
            using (SqlConnection sqlConnection1 = new ConexaoSql().Open())
            {
                NfEntradaPagamentoDAO dao = new NfEntradaPagamentoDAO(sqlConnection1);
                listaEntradaPagamento.Clear();
                foreach (NfEntradaPagamento item in dao.TodosRegistros(" WHERE E.nf_entrada_id  = " + IdNfEntrada.ToString()))
                {
                    listaEntradaPagamento.Add(item);
                }

                // With no records the grid keeps its current binding, but txtTotalPago is still
                // rewritten from TotalEntradaPagamento.
                if (listaEntradaPagamento.Count > 0)
                {
                    // Unbinding first makes the grid pick up the refilled list, which may be the
                    // same object it is already bound to.
                    gridSaidaPagamento.DataSource = null;
                    gridSaidaPagamento.DataSource = listaEntradaPagamento;
                    formataNfSaidaPagamento();
                }
                this.txtTotalPago.Text = TotalEntradaPagamento().ToString();
            }
        }

        /// <summary>
        /// Loads the stored installments of the given type for this note through
        /// ContaPagarReceberDAO.Faturas into a new ArrayList, or returns null after showing the
        /// error message.
        /// </summary>
        private ArrayList carregaFatura(int IdNfEntrada, string Tipo)
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();
                using (SqlConnection sqlConnection1 = cs.Open())
                {
                    ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(sqlConnection1);
                    ArrayList lista = new ArrayList();
                    foreach (var item in contaPagarReceberDAO.Faturas(IdNfEntrada, Tipo))
                    {
                        lista.Add(item);
                    }

                    cs.Close();

                    return lista;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns ContaPagarReceberDAO.VerificaBoletoFechado for the note, using a new connection.
        /// Exceptions are rethrown, so the caller handles failures, and the initial true is never
        /// returned on its own.
        /// </summary>
        private Boolean VerificaBoletoFechado(int IdNfEntrada)
        {
            Boolean Retorno = true;
            try
            {
                using (SqlConnection sqlConnection1 = new ConexaoSql().Open())
                {
                    ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(sqlConnection1);
                    Retorno = contaPagarReceberDAO.VerificaBoletoFechado(IdNfEntrada);
                }

            }
            catch (Exception erro)
            {
                throw erro;
            }

            return Retorno;
        }

        private void FrmNfEntrataDetalhe_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Resets every payment tab so payments can be entered again: the installment, own-cheque,
        /// third-party cheque and payment grids are unbound, their value boxes are zeroed and the
        /// combo selections are cleared. For third-party cheques only the grid and its total are
        /// reset; no list is emptied for them here.
        /// </summary>
        private void RefazerPagamentos()
        {
            //Fatura
            gridFatura.DataSource = null;
            this.txtValorFatura.Text = "0";
            listaFatura.Clear();

            //Cheque Próprio
            gridChequeProprio.DataSource = null;
            txtContaBancaria.SelectedValue = -1;
            this.txtValorChequeProprio.Text = "0";
            listaChequeProprio.Clear();

            //Cheque Terceiro
            gridChequeTerceiro.DataSource = null;
            this.txtTotalChequeTerceiro.Text = "0";

            //Saída de Dinheiro
            gridSaidaPagamento.DataSource = null;
            listaEntradaPagamento.Clear();
            // A SelectedValue of -1 clears the combo's selection.
            txtFormaPagamento.SelectedValue = -1;
            this.txtValorPago.Text = "0";
            this.txtTotalPago.Text = "0.00";
            // txtValorPago is zeroed and then overwritten with txtRestante's text, so the next
            // payment entry starts from the amount shown there.
            this.txtValorPago.Text = this.txtRestante.Text;

            txtCondicaoPagamento.SelectedValue = -1;
            txtQtdeParcelas.Text = "0";
            // Re-enabled so that a new payment condition can be chosen.
            txtCondicaoPagamento.Enabled = true;
        }
    }
}
