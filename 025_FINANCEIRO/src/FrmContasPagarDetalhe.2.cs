/*
 * Handles the payment of selected payable titles on the detail form. Pressing Enter in the value
 * box calls lancamentoPagamento. That method calls setValores, which loads the chosen payment form
 * into the shared field rmFormaPagamento and fills the account combos. lancamentoPagamento then
 * checks the new entry against the rows already in gridSaidaPagamento, appends it to
 * listaPagamentoForma, rebinds the grid and recomputes the totals, and txtRestante is updated from
 * txtTotalPago's change event. btnConfirmarPagamento_Click requires the remaining balance to be
 * zero and a debit account to be chosen. It then passes the grids and a summary object to
 * bll.GeraPagamento, can print a receipt from the same grids, and closes the form. The closing
 * handler blocks closing while BaixaIndividual is "S" and clears static lists held on
 * ContaPagarReceberDAO.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Resources;
using RELATORIOS;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using DAO;
using BLL;

namespace FINANCEIRO
{
    public partial class FrmContasPagarDetalhe : FrmCadPadraoDetalhes
    {
        #region CHEQUE PROPRIO
        /// <summary>
        /// Rebuilds the column layout for gridChequeProprio from scratch. The spec list is cleared
        /// first, so calling this again replaces the previous layout instead of appending four more
        /// entries to it.
        /// </summary>
        private void formaChequeProprio()
        {
                al_colunasChequeProprio.Clear();

                formataColunaDataGrid = new FormataColunaDataGrid();
                formataColunaDataGrid.NomeColuna = "Id";
                formataColunaDataGrid.TamanhoColuna = "100";
                formataColunaDataGrid.FormatoColuna = "";
                // Of the four specs, only Id has InvisivelColuna set to "x"; Número, Valor and
                // Vencimento leave it blank.
                formataColunaDataGrid.InvisivelColuna = "x";
                formataColunaDataGrid.TravarColuna = "";
                formataColunaDataGrid.AlinharColuna = "";
                al_colunasChequeProprio.Add(formataColunaDataGrid);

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

                
                // Hands the grid and the four specs, in the order Id, Número, Valor, Vencimento,
                // to the shared grid formatter.
                UteisForms.formataGrade1(gridChequeProprio, al_colunasChequeProprio);

        }
        #endregion

        #region INICIA FORM

        private void rgChequeTerceiro_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnPlanoContasSelecionados_Click(object sender, EventArgs e)
        {
           
         
            // Opens the plan-of-accounts search as a modal dialog. The constructor receives this
            // form's name and the names of tab, page and text box controls as plain strings, so
            // renaming any of those controls in the designer is not caught by the compiler.
            FrmPesquisaPlanoContas frmpesquisaplanocontas = new FrmPesquisaPlanoContas("FrmContasPagarDetalhe", "detalhe", "Dados","tabSelecionados", "pageDados", "tabDadosPagamento", "", "txtPlanoContasSelecionados");
            frmpesquisaplanocontas.ShowDialog();

        }

        private void button2_Click_1(object sender, EventArgs e)
        {

        }

        private void txtCheque_Click(object sender, EventArgs e)
        {

        }

        private void btnCentroCustoSelecionados_Click(object sender, EventArgs e)
        {

        }

        private void txtCodFornecedorSelecionados_TextChanged(object sender, EventArgs e)
        {
            // Runs buscaPessoa on every text change while the box holds text, so typing a code
            // digit by digit triggers one lookup per keystroke. Clearing the box does no lookup.
            if (txtCodFornecedorSelecionados.Text != "")
            {

                buscaPessoa(txtCodFornecedorSelecionados.Text, "1"); 

            }
        }
        #endregion

        #region FRM FECHANDO
        private void FrmContasPagarDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {

            // While BaixaIndividual is "S" the close is cancelled and an error is shown. A
            // successful confirmation sets the flag to "N" before calling Close, which is what
            // lets that path through.
            if (BaixaIndividual == "S")
            {
                e.Cancel = true;
                MessageBox.Show("Necessário refazer o pagamento.", "Atenção",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (BaixaIndividual == "N")
            {
                // Only the "N" path resets the screen. It blanks the text boxes and then empties
                // the static DAO lists behind the two grids.
                UteisForms.limparTextBoxes(this);

                if (gridPagamentoSelecionado.RowCount > 0)
                {
                    // The grid is unbound before the static list is cleared, so it no longer holds
                    // the list that is being emptied. The clear happens only when the grid shows
                    // at least one row.
                    gridPagamentoSelecionado.DataSource = null;
                    ContaPagarReceberDAO.listaContasPagarReceberPagamento.Clear();
                }

                if (gridBaixaTitulosSelecionados.RowCount > 0)
                {
                    gridBaixaTitulosSelecionados.DataSource = null;
                    ContaPagarReceberDAO.listaBaixaTitulos.Clear();
                }
            }

            // Runs on every path, including the cancelled "S" path and any other flag value. After
            // any close attempt, therefore, the static payment list is null and later readers of
            // it must handle that.
            ContaPagarReceberDAO.listaContasPagarReceberPagamento = null;
           
        }
        #endregion

        #region CONTROLE CONTA
        private void txtConta_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region EVENTO OBJETOS

        private void rgChequeTerceiro_Click(object sender, EventArgs e)
        {

        }

        private void txtHistorico_Leave(object sender, EventArgs e)
        {
           
        }

        #endregion

        #region PAGAMENTO

        private void txtMultiplas_Click(object sender, EventArgs e)
        {

        }

        private void txtValor1_Leave(object sender, EventArgs e)
        {

        }

        private void txtValor2_Leave(object sender, EventArgs e)
        {

        }

        private void txtValor3_Leave(object sender, EventArgs e)
        {

        }
        #endregion

        #region CHEQUE TERCEIRO

        #region PESQUISA CHEQUE PARA BAIXAR

        private void btnLocalizarChequeTerceiro_Click(object sender, EventArgs e)
        {
            // The cheque search returns its selection through the static
            // DAO.ContaPagarReceberDAO.listaChequesTerceiros, not through a return value, so it is
            // read after ShowDialog returns.
            FrmPesquisaChequeTerceiros frmpesquisachequeterceiros = new FrmPesquisaChequeTerceiros();
            frmpesquisachequeterceiros.ShowDialog();

            // A null list leaves the grid and the total unchanged from before the search.
            if (DAO.ContaPagarReceberDAO.listaChequesTerceiros != null)
            {
                gridChequeTerceiro.DataSource = DAO.ContaPagarReceberDAO.listaChequesTerceiros;
                // Formatting follows binding because the columns being formatted are the ones
                // generated from the bound list.
                formataChequeTerceiro();

                // The total is recomputed from the grid rows just bound, not taken from the DAO
                // list.
                txtTotalChequeTerceiro.Text = TotalChequeTerceiros().ToString();
            }
        }

        /// <summary>
        /// Describes the five columns of gridChequeTerceiro. All five specs carry TravarColuna "x",
        /// and only Id. Cheque is also hidden. The list is cleared first so repeated searches do
        /// not stack specs.
        /// </summary>
        private void formataChequeTerceiro()
        {
            al_colunasChequeTerceiro.Clear();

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
        /// Adds up the fourth cell of every row. In the layout spec that position is labelled Valor
        /// Doc.
        /// </summary>
        private decimal TotalChequeTerceiros()
        {
            decimal Valor;

            Valor = 0;
            if (gridChequeTerceiro.Rows.Count > 0)
            {
                for (int i = 0; i <= gridChequeTerceiro.Rows.Count - 1; i++)
                {
                    // Convert.ToDecimal turns a null cell into 0, so an empty cell adds nothing.
                    // For example, rows of 150.00 and 49.90 give 199.90.
                    Valor = Valor + Convert.ToDecimal(this.gridChequeTerceiro.Rows[i].Cells[3].Value);
                }
            }
            return Valor;
        }

        #endregion

        #endregion

        #region PAGAMENTO CONTAS

        private void btnConfirmarPagamento_Click(object sender, EventArgs e)
        {
            
            // Nothing is validated or saved unless the user answers Yes.
            if (MessageBox.Show("Confirma o pagamento? ", "Diamante Retaguarda",  MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    

                    // The payment forms must add up exactly to the amount due. With 500 due and
                    // forms of 300 and 200, txtRestante is 0 and the code proceeds. With only 300
                    // entered it shows 200 and stops here.
                    if (txtRestante.Value != 0)
                    {
                        MessageBox.Show("O total a pagar difere da soma dos pagamentos  !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (txtTotalChequeTerceiro.Value == 0 && txtContaBancariaCheque.Text == "" && txtContaBancariaPagamentoSelecionados.Text == "")
                    {
                        MessageBox.Show("Informe a Conta de Débito !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    

                    POJOS.ContaPagarReceberDadosPagRec conta = new POJOS.ContaPagarReceberDadosPagRec();

                    // Default values sent when a field is left blank: the bank account stays -1,
                    // the other ids stay 0, and the date stays null.
                    conta.Conta_bancaria_id = -1;
                    conta.pessoa_id = 0;
                    conta.cheque_Conta_bancaria_id = 0;
                    conta.departamento_id = 0;
                    conta.local_pagamento_id = 0;
                   
                    conta.Data = null;

                    

                    // The payment account takes precedence. When it is blank the cheque account
                    // must be filled, so together with the earlier check a payment reaches
                    // GeraPagamento only when at least one of the two account combos has text.
                    if (txtContaBancariaPagamentoSelecionados.Text != "")
                    {
                        // A combo with text but no selected value makes this cast throw. The catch
                        // at the end then shows the message and the form stays open.
                        conta.Conta_bancaria_id = (int)txtContaBancariaPagamentoSelecionados.SelectedValue;
                    }
                    else if (txtContaBancariaCheque.Text == "")
                    {
                        MessageBox.Show("Informe a Conta de Débito !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                   

                    // The date is set only when IsDate accepts the text. Otherwise conta.Data is
                    // sent as null.
                    if (UteisForms.IsDate(txtPagamentoSelecionados.Text))
                    {
                        conta.Data = Convert.ToDateTime(txtPagamentoSelecionados.Text);
                    }

                    if (txtCodFornecedorSelecionados.Text != "")
                    {
                        // Non-numeric supplier text makes Convert.ToInt32 throw a FormatException,
                        // which is handled by the catch below.
                        conta.pessoa_id = Convert.ToInt32(txtCodFornecedorSelecionados.Text);
                    }

                    if (txtContaBancariaCheque.Text != "")
                    {
                        conta.cheque_Conta_bancaria_id = (int)txtContaBancariaCheque.SelectedValue;
                    }

                    //Departamento Compras
                    conta.departamento_id = 1;

                    if (txtLocalPagamentoSelecionados.Text != "")
                    {
                        conta.local_pagamento_id = (int)txtLocalPagamentoSelecionados.SelectedValue;
                    }

                    conta.ValorChequeProprio = txtValorChequeProprio.Value;
                    conta.TotalChequeTerceiro = txtTotalChequeTerceiro.Value;
                    // The typed observation is stored with a fixed prefix, so an empty box still
                    // yields "Pagto Titulos: ".
                    conta.Observacao = "Pagto Titulos: " + txtObservacaoSelecionados.Text;
                    conta.TotalPagamento = txtTotalPagamentoSelecionado.Value;                                                    

                    // GeraPagamento receives the four grids themselves plus the summary, the code
                    // "P" and this form's Name. When it returns false, none of the steps below run
                    // and every entry stays on screen.
                    if (bll.GeraPagamento( gridSaidaPagamento,  gridPagamentoSelecionado, gridChequeProprio,  gridChequeTerceiro, conta, "P", this.Name))
                    {
                        //Imprimi o Recibo de Pagamento

                        if (MessageBox.Show("Deseja Imprimir comprovante de Pagamento ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Printing happens before the clean-up below because the receipt is
                            // built from gridSaidaPagamento, gridPagamentoSelecionado and the text
                            // boxes as they stand now.
                            ImprimePagamento();
                        }

                        limpaPagamentos();
                        // Setting the flag to "N" before Close is what lets
                        // FrmContasPagarDetalhe_FormClosing accept the close and clear the DAO
                        // lists.
                        BaixaIndividual = "N";
                        gridPagamentoSelecionado.DataSource = null;
                        txtTotal2.Text = "0";
                        // The id text goes through empty and back to the same value, so it changes
                        // twice but ends where it started.
                        string VlMostraCtl = ctl_conta_pagar_receber_id.Text;
                        ctl_conta_pagar_receber_id.Clear();
                        ctl_conta_pagar_receber_id.Text = VlMostraCtl;
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the casts, conversions or GeraPagamento ends up here. It
                    // is shown as a message and nothing further runs.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        #endregion

        #region IMPRIMI PAGAMENTO

        private void ImprimePagamento()
        {
            try
            {
                // Builds a master list with one receipt row and a detail list with one row per
                // selected title, and shows both in the shared master-detail report viewer.
                ArrayList listaReciboPagamento = null;
                ArrayList listaDocumentos = null;

                listaReciboPagamento = SelecionaReciboPagamento();
                listaDocumentos = SelecionaListaDocumentos();

                if (listaReciboPagamento != null && listaDocumentos != null)
                {
                    string InforCab = " RECIBO DE PAGAMENTO";

                    string Filtros = "";

                    // The footer text lists the payment forms and then the observation. For
                    // example, with Dinheiro and Cheque it reads "Forma(s) de Pagamento(s) :
                    // \nDinheiro \nCheque \n\nOBS: ..." with the typed text at the end.
                    Filtros = GetFiltro();

                    Filtros = Filtros + "\nOBS: " + this.txtObservacaoSelecionados.Text;

                    // Passes the company data, the master list, the detail list, the report file,
                    // the names of the two datasets, the header line and the footer text, and
                    // shows the report modally.
                    RelPadraoMestreDetalhe gerar_relatorio = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, listaReciboPagamento, listaDocumentos,
                   "rptReciboPagamento.rdlc",
                   "DtsReciboPagamento", "DtsListaDocumentos",
                   InforCab,
                   Filtros);
                    gerar_relatorio.ShowDialog();


                }
            }
            catch (Exception ex)
            {
                // Errors from building the lists, such as an unparseable date, are shown here
                // instead of reaching the confirmation handler, so the payment has already been
                // recorded by then.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }

        private void ReimImprimePagamento()
        {
            try
            {
                ArrayList listaReciboPagamento = null;
                ArrayList listaDocumentos = null;

                // A reprint takes its data from the ctl_ fields of the loaded record instead of
                // the selection grids.
                listaReciboPagamento = SelecionaReciboPagamento_reimpressao();
                listaDocumentos = SelecionaListaDocumentos_reimpressao();
                
                // Overwrites the observation box with the stored observation for ctl_pagamento_id
                // before the footer is built. Empty id text makes Convert.ToInt32 throw, and the
                // catch below shows the error.
                this.txtObservacaoSelecionados.Text = bll.RetornaObservacaoPagamento(Convert.ToInt32(this.ctl_pagamento_id.Text));

                if (listaReciboPagamento != null && listaDocumentos != null)
                {
                    string InforCab = " REIMPRESSÃO - RECIBO DE PAGAMENTO";

                    string Filtros = "";
                    

                    // The list of payment forms still comes from the current gridSaidaPagamento,
                    // not from the stored payment.
                    Filtros = GetFiltro();

                    Filtros = Filtros + "\nOBS: " + this.txtObservacaoSelecionados.Text;

                    RelPadraoMestreDetalhe gerar_relatorio = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, listaReciboPagamento, listaDocumentos,
                   "rptReciboPagamento.rdlc",
                   "DtsReciboPagamento", "DtsListaDocumentos",
                   InforCab,
                   Filtros);
                    gerar_relatorio.ShowDialog();


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }



        /// <summary>
        /// Joins the third cell of each payment-form row under a heading, with each name followed
        /// by a space and a newline. An empty grid returns only the heading. A null cell makes
        /// ToString throw.
        /// </summary>
        private string GetFiltro()
        {
            string Formas = "Forma(s) de Pagamento(s) : \n";
            string FormasPagamento = "";

            if (gridSaidaPagamento.Rows.Count > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {

                    FormasPagamento = FormasPagamento + gridSaidaPagamento.Rows[i].Cells[2].Value.ToString() + " \n";
                    
                }

            }

            return Formas + FormasPagamento;

        }

        /// <summary>
        /// Returns a single-row list for the report's master section, taken from the date, location
        /// and account chosen on screen.
        /// </summary>
        private ArrayList SelecionaReciboPagamento()
        {

            ArrayList lista = new ArrayList();

            POJOS.ReciboPagamento rm = new POJOS.ReciboPagamento();

            // Unlike the confirmation handler, which sends a null date when the text is invalid,
            // this throws a FormatException. ImprimePagamento catches it.
            rm.DataEmissao = Convert.ToDateTime(this.txtPagamentoSelecionados.Text);
            rm.LocalPagamento = this.txtLocalPagamentoSelecionados.Text;
            rm.ContaDebitada = this.txtContaBancariaPagamentoSelecionados.Text;

            lista.Add(rm);

            return lista;

        }

        /// <summary>
        /// Maps each row of gridPagamentoSelecionado to a document by fixed cell positions: 1
        /// number, 2 name, 3 due date, 7 value, 6 interest, 5 discount and 9 amount paid.
        /// Reordering that grid's columns changes what lands in each field.
        /// </summary>
        private ArrayList SelecionaListaDocumentos()
        {
            ArrayList lista = new ArrayList();

            if (gridPagamentoSelecionado.Rows.Count > 0)
            {
                for (int i = 0; i <= gridPagamentoSelecionado.Rows.Count - 1; i++)
                {
                    POJOS.ListaDocumento rmLista = new POJOS.ListaDocumento();

                    rmLista.NumeroDocumento = this.gridPagamentoSelecionado.Rows[i].Cells[1].Value.ToString();
                    rmLista.Nome = this.gridPagamentoSelecionado.Rows[i].Cells[2].Value.ToString();
                    // The due date, value, interest, discount and amount paid go through ToString
                    // and a conversion, so a null cell throws and a non-numeric text throws a
                    // FormatException.
                    rmLista.Vencimento = Convert.ToDateTime(this.gridPagamentoSelecionado.Rows[i].Cells[3].Value.ToString());
                    rmLista.Valor = Convert.ToDecimal(this.gridPagamentoSelecionado.Rows[i].Cells[7].Value.ToString());
                    rmLista.Juros = Convert.ToDecimal(this.gridPagamentoSelecionado.Rows[i].Cells[6].Value.ToString());
                    rmLista.Desconto = Convert.ToDecimal(this.gridPagamentoSelecionado.Rows[i].Cells[5].Value.ToString());
                    rmLista.ValorPagamento = Convert.ToDecimal(this.gridPagamentoSelecionado.Rows[i].Cells[9].Value.ToString());

                    lista.Add(rmLista);
                }
            }

            return lista;

        }

        /// <summary>
        /// Reprint master row, built from the stored payment date, location and account fields of
        /// the loaded record.
        /// </summary>
        private ArrayList SelecionaReciboPagamento_reimpressao()
        {

            ArrayList lista = new ArrayList();

            POJOS.ReciboPagamento rm = new POJOS.ReciboPagamento();

            rm.DataEmissao = Convert.ToDateTime(this.ctl_data_pagamento.Text);
            rm.LocalPagamento = this.ctl_local_pagamento_id.Text;
            rm.ContaDebitada = this.ctl_conta_bancaria_id.Text;

            lista.Add(rm);

            return lista;

        }

        /// <summary>
        /// The reprint detail always has exactly one document, the record currently loaded on the
        /// form.
        /// </summary>
        private ArrayList SelecionaListaDocumentos_reimpressao()
        {
            ArrayList lista = new ArrayList();

                    POJOS.ListaDocumento rmLista = new POJOS.ListaDocumento();

                    rmLista.NumeroDocumento = this.ctl_numero_documento.Text;
                    rmLista.Nome = this.txtNome.Text;
                    rmLista.Vencimento = Convert.ToDateTime(this.ctl_data_vencimento.Text);
                    rmLista.Valor = this.ctl_valor.Value;
                    rmLista.Juros = this.ctl_valor_juros.Value;
                    rmLista.Desconto = this.ctl_valor_desconto.Value;
                    rmLista.ValorPagamento = this.ctl_valor_pago.Value;

                    lista.Add(rmLista);

            return lista;

        }

        #endregion

        #region RESTANTE PAGAR
        /// <summary>
        /// Loads the payable record by id inside the transaction held in tran. If the record is
        /// found, it inserts one debit movement for Valor, and if not, nothing is inserted and no
        /// error is raised. Plan of accounts, bank account and payment form are copied from that
        /// record, and pagamento_id comes from rmPagamento, so rmPagamento must already hold the
        /// saved payment.
        /// </summary>
        private void geraContaMovimentacao1para1(int IdContaPagarReceber, DateTime DataLancamento, string Observacao, decimal Valor)
        {
            try
            {

                POJOS.ContaPagarReceber conta = new POJOS.ContaPagarReceber();
                conta = rmContaPagarReceberDAO.LocalizarRegistro(IdContaPagarReceber, tran);

                if (conta != null)
                {
                    rmContaMovimentacao = new POJOS.ContaMovimentacao();

                    rmContaMovimentacao.plano_conta_id = conta.plano_conta_id;
                    rmContaMovimentacao.conta_bancaria_id = conta.conta_bancaria_id;
                    rmContaMovimentacao.pagamento_id = rmPagamento.IdPagamento;
                    rmContaMovimentacao.centro_receita_id = 0;
                    rmContaMovimentacao.centro_custo_id = 0;
                    // The launch date is used as both the entry date and the competence date, and
                    // the credit side is 0.
                    rmContaMovimentacao.data_lancamento = DataLancamento;
                    rmContaMovimentacao.valor_debito = Valor;
                    rmContaMovimentacao.valor_credito = 0;
                    // The observation stored on the movement is read from the on-screen text box.
                    rmContaMovimentacao.observacao = txtObservacaoSelecionados.Text;
                    rmContaMovimentacao.historico_id = 2;
                    rmContaMovimentacao.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = 0;
                    rmContaMovimentacao.nf_entrada_id = 0;
                    rmContaMovimentacao.nf_saida_id = 0;
                    rmContaMovimentacao.data_competencia = DataLancamento;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacao.forma_pagamento_id = conta.forma_pagamento_id;

                    // The insert uses the same transaction as the lookup, so it commits or rolls
                    // back together with the caller's other work.
                    rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao, tran);
                    
                }
            }
            catch (Exception ex)
            {
                // Exceptions are passed back to the caller, which owns the transaction.
                throw ex;
            }
        }


        #endregion

        #region FORMA DE PAGAMENTO

        private void txtTotalPago_TextChanged(object sender, EventArgs e)
        {
            // Remaining = total due minus total paid; for example 500 - 300 leaves 200. It runs on
            // every text change of txtTotalPago, including the temporary "0" written by
            // lancamentoPagamento.
            txtRestante.Text = (this.txtTotalPagar.Value - this.txtTotalPago.Value).ToString();
        }

        private void txtValorForma_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key adds a payment form, and only when the selected titles have a
            // positive total.
            if (e.KeyCode == Keys.Return)
            {
                if (txtTotalPagamentoSelecionado.Value <= 0)
                {
                    MessageBox.Show("Necessário existir valores para pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                lancamentoPagamento();
            }
        }

        private void lancamentoPagamento()
        {
            // Once the remaining value reaches 0 or below, pressing Enter does nothing and shows
            // no message.
            if (txtRestante.Value > 0)
            {
                if (this.txtFormaSelecionados.Text == "")
                {
                    MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Limpa a conta de pagamento selection
                txtContaBancariaPagamentoSelecionados.DataSource = null;
                txtContaBancariaPagamentoSelecionados.Items.Clear();

                // setValores must run before the check below because it fills rmFormaPagamento,
                // whose destino is passed in. It also writes txtValorChequeProprio and loads the
                // combos, and those changes stay even if the entry is then rejected. If no form
                // record is found, rmFormaPagamento is null and reading destino throws.
                setValores((int)txtFormaSelecionados.SelectedValue, this.txtValorForma.Value);

                if (validaPagamentoForma((int)txtFormaSelecionados.SelectedValue, rmFormaPagamento.destino) == false) return;

                // A fixed payment account on the form record is preselected in the combo that was
                // just reloaded.
                if (rmFormaPagamento.conta_bancaria_pagamento_Id != 0)
                {
                   this.txtContaBancariaPagamentoSelecionados.SelectedValue = rmFormaPagamento.conta_bancaria_pagamento_Id;
                }

                // Rejects entries that would exceed the amount due. For example, 300 already paid
                // plus 250 against 500 due is rejected, while 300 plus 200 is accepted.
                if (txtTotalPago.Value + txtValorForma.Value > txtTotalPagar.Value)
                {
                    MessageBox.Show("Valor supeior ao valor Total da Nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // Unbinding and then rebinding after the append makes the grid show the new item.
                this.gridSaidaPagamento.DataSource = null;

                rmPagamentoForma = new POJOS.PagamentoForma();

                // Only the form id, its name, the typed value and the destino from the lookup come
                // from the screen. The two ids stay 0.
                rmPagamentoForma.IdPagamentoForma = 0;
                rmPagamentoForma.IdPagamento = 0;
                rmPagamentoForma.IdFormaPagamento = (int)this.txtFormaSelecionados.SelectedValue;
                rmPagamentoForma.FormaPagamento = this.txtFormaSelecionados.Text;
                rmPagamentoForma.Valor = this.txtValorForma.Value;
                rmPagamentoForma.Destino = rmFormaPagamento.destino;

                listaPagamentoForma.Add(rmPagamentoForma);

                this.gridSaidaPagamento.DataSource = listaPagamentoForma;
                formataPagamentoForma();
                // Writing "0" first makes the text change even when the new total matches the old
                // text, so the remaining value is recomputed. It then holds the sum of all forms.
                this.txtTotalPago.Text = "0";
                this.txtTotalPago.Text = TotalPagamentoForma().ToString();

                limpaDados();

                // Prefills the next entry with what is still owed. For example, after 300 of 500
                // the value box shows 200.
                this.txtValorForma.Text = this.txtRestante.Text;

            }
        }
        
        /// <summary>
        /// Compares the candidate form with each existing row, using cell 1 for the form id and
        /// cell 5 for the destino. The same form id twice is refused, and at most one row may have
        /// destino "4" and at most one destino "3", as the messages state. An empty grid always
        /// passes.
        /// </summary>
        private bool validaPagamentoForma(int IdFormaPagamento, string Destino)
        {
            if (gridSaidaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    int IdBanco = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                    string Destino2 = gridSaidaPagamento.Rows[i].Cells[5].Value.ToString();

                    if (IdBanco == IdFormaPagamento)
                    {
                        MessageBox.Show("Forma pagamento já exite.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (Destino == "4" && Destino2 == "4")
                    {
                        MessageBox.Show("Forma pagamento Cheques Recebidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (Destino == "3" && Destino2 == "3")
                    {
                        MessageBox.Show("Forma pagamento Cheques Emitidos só pode haver uma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }


                }

            }

            return true;
        }

        /// <summary>
        /// Adds up the Valor column (cell 3) of the payment-form grid. For example, forms of 300
        /// and 200 give 500, which becomes txtTotalPago.
        /// </summary>
        private decimal TotalPagamentoForma()
        {
            decimal Valor;

            Valor = 0;
            if (gridSaidaPagamento.Rows.Count > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    Valor = Valor + Convert.ToDecimal(this.gridSaidaPagamento.Rows[i].Cells[3].Value);
                }
            }
            return Valor;
        }

        private void limpaDados()
        {
           
            // Resets the form selection and the value box after an entry. lancamentoPagamento then
            // refills the value with the remaining amount.
            this.txtFormaSelecionados.SelectedValue = -1;
            this.txtValorForma.Text = "0";
            
        }

        /// <summary>
        /// Lays out the six columns of the payment-form grid in the order Código, Id., Forma de
        /// Pagamento, Valor, Id. Nf, Destino. Código, Id. Nf and Destino are hidden. Cells 1, 2, 3
        /// and 5, which are read elsewhere, correspond to Id., Forma de Pagamento, Valor and
        /// Destino.
        /// </summary>
        private void formataPagamentoForma()
        {
            al_colunasPagamentoForma.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunasPagamentoForma.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Id.";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";

            al_colunasPagamentoForma.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Forma de Pagamento";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunasPagamentoForma.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";

            al_colunasPagamentoForma.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Id. Nf";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";

            al_colunasPagamentoForma.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();

            formataColunaDataGrid.NomeColuna = "Destino";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";

            al_colunasPagamentoForma.Add(formataColunaDataGrid);

           
            UteisForms.formataGrade1(gridSaidaPagamento, al_colunasPagamentoForma);
        }

        /// <summary>
        /// Opens its own connection, loads the payment form into the shared field rmFormaPagamento,
        /// and adjusts the screen by destino. Destinos other than "1", "3" and "4" change no
        /// combos.
        /// </summary>
        private void setValores(int IdFormaPagamento, decimal Valor)
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();

                using (SqlConnection conn = conexao.Open())
                {
                    FormaPagamentoDAO dao = new FormaPagamentoDAO(conn);

                    // If this lookup throws, the catch only shows the message, and
                    // rmFormaPagamento keeps whatever it held before.
                    rmFormaPagamento = dao.LocalizarRegistro(IdFormaPagamento, null);
                    
                    if (rmFormaPagamento != null)
                    {

                        // For destino "3" the typed value becomes the own-cheque value sent on
                        // confirmation, and the cheque account list is loaded.
                        if (rmFormaPagamento.destino == "3") //Cheque próprio
                        {

                            this.txtValorChequeProprio.Text = Valor.ToString();

                            carregaContaBancariaCheque();
                        }

                        // Destinos "1" and "4" load the payment account list only when
                        // exibir_conta_pagamento is "S". A fixed account on the form is loaded
                        // with the "N" argument and then preselected; otherwise "S" is passed and
                        // nothing is preselected.
                        if (rmFormaPagamento.destino == "1" && rmFormaPagamento.exibir_conta_pagamento == "S")
                        {
                            if (rmFormaPagamento.conta_bancaria_pagamento_Id > 0)
                            {
                                carregaContaBancariaPagamentoSelecionados("N");
                                this.txtContaBancariaPagamentoSelecionados.SelectedValue = rmFormaPagamento.conta_bancaria_pagamento_Id;
                            }
                            else
                            {
                                carregaContaBancariaPagamentoSelecionados("S");
                            }
                        }

                        if (rmFormaPagamento.destino == "4" && rmFormaPagamento.exibir_conta_pagamento == "S")
                        {
                            if (rmFormaPagamento.conta_bancaria_pagamento_Id > 0)
                            {
                                carregaContaBancariaPagamentoSelecionados("N");
                                this.txtContaBancariaPagamentoSelecionados.SelectedValue = rmFormaPagamento.conta_bancaria_pagamento_Id;
                            }
                            else
                            {
                                carregaContaBancariaPagamentoSelecionados("S");
                            }
                        }


                    }
                    // Closed explicitly inside the using block. The using still disposes the
                    // connection if anything above throws.
                    conexao.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

           
        }

        /// <summary>
        /// Fills the cheque account combo with every row of conta_bancaria. In SQL Server, NOLOCK
        /// reads without shared locks and can see uncommitted rows.
        /// </summary>
        private void carregaContaBancariaCheque()
        {
            DB.ConexaoSql conexao = new DB.ConexaoSql();

            using (SqlConnection conn = conexao.Open())
            {
                CondicaoPagamentoDAO dao = new CondicaoPagamentoDAO(conn);
                // DropDownList stops free typing, so the combo's text comes only from a chosen
                // item.
                this.txtContaBancariaCheque.DropDownStyle = ComboBoxStyle.DropDownList;
                this.txtContaBancariaCheque.DataSource = dao.getDataTable(" SELECT conta_bancaria_id, numero_conta " +
                                                                            " FROM conta_bancaria (NOLOCK)");
                this.txtContaBancariaCheque.ValueMember = "conta_bancaria_id";
                this.txtContaBancariaCheque.DisplayMember = "numero_conta";
                // Starting with no selection leaves the text empty. The confirmation handler's
                // "Informe a Conta de Débito" checks then apply until the user picks an account.
                this.txtContaBancariaCheque.SelectedIndex = -1;
                this.txtContaBancariaCheque.Update();
                conexao.Close();
            }
        }

        #endregion

    }//#fim FrmContasPagarDetalhe
}
