/*
 * Drives several tabs of the person detail form: purchase history (supplier notes and their
 * items), sales history items, supplier and client/seller statistics, statistics reports and
 * deletion of the person. Each load method builds either an id or a POJOS.HistoricoCompraVenda
 * filter from the form's text boxes and passes it to the shared bll object. It binds the result to
 * a grid, then rebuilds that grid's column list and hands it to UTEIS.UteisForms.formataGrade1. In
 * the date boxes, Enter on the start date moves to the end date, and Enter on the end date runs
 * the load and sends focus back. Grid clicks drill down by parsing the first cell of the current
 * row as a note id.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BLL;

namespace FORMSPADRAO
{
    public partial class FrmPessoaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Describes the five columns of the supplier notes grid, in order, as
        /// FormataColunaDataGrid entries and applies them to gridNotasFornecedor. The flag
        /// properties take "x" or an empty string; here only "Id Nota" has InvisivelColuna set.
        /// </summary>
        private void formataHistoricoCompraNotas()
        {
            // The list is a form field, so it is emptied first; without this, each call would
            // append another five entries to the ones from the previous call.
            al_colunasHistoricoCompraNotas.Clear();

            // formataColunaDataGrid is a shared field reused as scratch, so a new instance is
            // created before each entry; reusing one instance would add the same object five
            // times.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // First entry, describing the first column, whose cell value
            // gridNotasFornecedor_CellClick parses as the note id.
            formataColunaDataGrid.NomeColuna = "Id Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraNotas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Nota";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraNotas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Entrada";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasHistoricoCompraNotas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Fornecedor";
            formataColunaDataGrid.TamanhoColuna = "170";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraNotas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total Nota";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraNotas.Add(formataColunaDataGrid);
            // Runs after all five entries are added, so the grid is formatted from the complete
            // list.
            UTEIS.UteisForms.formataGrade1(gridNotasFornecedor, al_colunasHistoricoCompraNotas);
        }

        /// <summary>
        /// Each time the purchase history tab is entered, the cursor goes to its start date box.
        /// </summary>
        private void tabHistoricoCompra_Enter(object sender, EventArgs e)
        {
            ctl_Historico_compra_data_inicial.Focus();
        }

        /// <summary>
        /// Drill-down from a supplier note to its items: the current row's first cell is read as
        /// the entry note id and passed to CarregaHistoricoCompraItens, which fills
        /// gridItensFornecedor.
        /// </summary>
        private void gridNotasFornecedor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int idNFEntrada = 0;
            // With an empty grid there is no row to read, so the click does nothing.
            if (gridNotasFornecedor.RowCount > 0)
            {
                // The cell value is turned into text and parsed with int.Parse; this line has no
                // try block of its own.
                idNFEntrada = int.Parse(gridNotasFornecedor.CurrentRow.Cells[0].Value.ToString());
                CarregaHistoricoCompraItens(idNFEntrada);
            }
        }

        /// <summary>
        /// Loads the items of one sales note into the grid that matches the person type. "Cliente"
        /// and "Funcionario" use gridItensCliente, "Vendedor" uses gridItensFuncionario, and any
        /// other value leaves both grids as they are.
        /// </summary>
        private void CarregaHistoricoVendaItens(int IdNSaida, string Tipo)
        {
            try
            {
                if (Tipo == "Cliente" || Tipo == "Funcionario")
                {
                    // Setting DataSource to null first forces the grid to rebind, even if the BLL
                    // returns the same list object as before.
                    gridItensCliente.DataSource = null;
                    gridItensCliente.DataSource = bll.CarregaHistoricoVendaItens(IdNSaida);
                    // The formatter is given the _TipoPessoa field rather than the Tipo parameter;
                    // gridNotasCliente_CellClick passes that same field as Tipo, so from there
                    // both choose the same grid.
                    formataHistoicoVendaItens(_TipoPessoa);
                }
                if (Tipo == "Vendedor")
                {
                    gridItensFuncionario.DataSource = null;
                    gridItensFuncionario.DataSource = bll.CarregaHistoricoVendaItens(IdNSaida);
                    formataHistoicoVendaItens(_TipoPessoa);
                }

            }
            catch (Exception e)
            {
                // Any failure while loading or formatting is shown to the user in a message box
                // and is not rethrown.
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the seven column entries for a sales note's items (product id, description, EAN,
        /// quantity, sale price, discount, total) in the shared al_colunas list. Tipo then picks
        /// the grid they are applied to, using the same mapping as CarregaHistoricoVendaItens.
        /// </summary>
        private void formataHistoicoVendaItens(string Tipo)
        {
            // al_colunas is shared by both item grids, so it is cleared before each rebuild.
            al_colunas.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Produto";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "180";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            // EAN is the only entry in this list with InvisivelColuna set to "x".
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Preço Venda";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            // "Cliente" and "Funcionario" share the client items grid. A Tipo that matches neither
            // branch still rebuilds the list but applies it to no grid.
            if (Tipo == "Cliente" || Tipo == "Funcionario") {
                UTEIS.UteisForms.formataGrade1(gridItensCliente, al_colunas);
            }
            if (Tipo == "Vendedor")
            {
                UTEIS.UteisForms.formataGrade1(gridItensFuncionario, al_colunas);
            }

        }

        /// <summary>
        /// Loads the items of one purchase (entry) note into gridItensFornecedor and then formats
        /// its columns. The id comes from gridNotasFornecedor_CellClick.
        /// </summary>
        private void CarregaHistoricoCompraItens(int IdNfEntrada)
        {
            try
            {
                // Clearing the binding first makes the grid rebind to the list the BLL returns.
                gridItensFornecedor.DataSource = null;
                gridItensFornecedor.DataSource = bll.CarregaHistoricoCompraItens(IdNfEntrada);
                formataHistoicoCompraItens();
            }
            catch (Exception e)
            {
                // Load or format errors are reported in a message box, and the grid keeps whatever
                // state the failure left it in.
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Describes the twelve columns of the purchase item grid, from product id through cost,
        /// discount, IPI, freight, ST, expense and net cost to total. It then applies them to
        /// gridItensFornecedor.
        /// </summary>
        private void formataHistoicoCompraItens()
        {
            // Cleared so that repeated drill-downs do not pile up duplicate entries in the field
            // list.
            al_colunasHistoricoCompraItens.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Produto";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "180";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "EAN";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            // As in the sales item list, EAN is the one column marked with InvisivelColuna "x".
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "IPI";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Frete";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "ST";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Despesa";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Custo Líq.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);


            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasHistoricoCompraItens.Add(formataColunaDataGrid);
           // Formatting is applied only after the Total entry, so the list passed holds all twelve
           // columns.
           UTEIS.UteisForms.formataGrade1(gridItensFornecedor, al_colunasHistoricoCompraItens);

        }

        /// <summary>
        /// Resets the purchase history tab by unbinding its three grids and setting both date boxes
        /// to the text of UTEIS.UteisForms.DataServidor().
        /// </summary>
        private void LimpaHistoricoCompra()
        {
            gridValeCredito.DataSource = null;
            gridItensFornecedor.DataSource = null;
            gridNotasFornecedor.DataSource = null;
            // The date boxes receive the full ToString() text of the returned value, not a
            // date-only format.
            ctl_Historico_compra_data_inicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            ctl_Historico_compra_data_final.Text = UTEIS.UteisForms.DataServidor().ToString();


        }

        #region Exclusão
        /// <summary>
        /// Deletes the current person after two checks. An empty id box does nothing. A person for
        /// whom VerificaCarga reports a load already sent is refused with a warning. Otherwise
        /// excluirRegistro asks for confirmation and deletes.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                if (VerificaCarga(ctl_pessoa_id.Text))
                {
                    MessageBox.Show("Esta pessoa não pode ser excluida. \n Já foi enviado carga para os Terminais.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning here keeps excluirRegistro from running, so the confirmation
                    // dialog is never shown for a blocked person.
                    return;
                }
                excluirRegistro();
            }
        }

        /// <summary>
        /// Returns false for text that IsInteiro rejects, so a non-numeric id never reaches
        /// Convert.ToInt32. Otherwise it asks VerificarSeExisteCarga about the person with the
        /// second argument 1.
        /// </summary>
        private bool VerificaCarga(string id)
        {
            if (!UTEIS.UteisForms.IsInteiro(id))
            {
                return false;
            }
            // The id is converted from ctl_pessoa_id.Text rather than from the id parameter;
            // btnExcluir_Click passes that same text, so both hold the same value there.
            return UTEIS.UteisForms.VerificarSeExisteCarga(Convert.ToInt32(ctl_pessoa_id.Text), 1);
        }

        /// <summary>
        /// Asks for a Yes/No confirmation that shows the id, builds a POJOS.Pessoa from the id and
        /// name boxes, and passes it with the form name to bll.ExcluirRegistro.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_pessoa_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    POJOS.Pessoa oPessoa = new POJOS.Pessoa();
                    oPessoa.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                    oPessoa.nome_pessoa = ctl_nome_pessoa.Text;

                    if (bll.ExcluirRegistro(oPessoa, this.NomeFormulario))
                    {
                        // The form's text boxes are cleared only when the BLL reports success; on
                        // false the person's data stays on screen.
                        UTEIS.UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception e)
            {
                // Conversion or deletion errors end up here as a message box; nothing is cleared
                // in that case.
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Fills gridEstatisticaFornecedor with purchase statistics for this person between the two
        /// supplier-statistics dates.
        /// </summary>
        private void CarregaEstatisticaFornecedor()
        {
            try
            {
                POJOS.HistoricoCompraVenda hcv = new POJOS.HistoricoCompraVenda();
                // Dates start as null and pessoa_id as -1. Each is replaced only when its box
                // holds a valid date or a non-empty id, so the BLL receives nulls or -1 for the
                // missing parts.
                hcv.data_inicial = null;
                hcv.data_final = null;
                hcv.pessoa_id = -1;
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_fornecedor_data_inicial.Text))
                {
                    hcv.data_inicial = Convert.ToDateTime(ctl_estatistica_fornecedor_data_inicial.Text);
                }
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_fornecedor_data_final.Text))
                {
                    hcv.data_final = Convert.ToDateTime(ctl_estatistica_fornecedor_data_final.Text);
                }
                if (ctl_pessoa_id.Text != "")
                {
                    hcv.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }
                // Convert.ToDateTime on a null gives DateTime.MinValue, year 1. With a valid start
                // of 01/03/2023 and an invalid end date, the years are 2023 and 1, and the search
                // is refused. When both boxes are invalid, both years are 1 and the search
                // proceeds.
                int anoInicial = Convert.ToDateTime(hcv.data_inicial).Year;
                int anoFinal = Convert.ToDateTime(hcv.data_final).Year;
                // Start and end must fall in the same calendar year: 01/02/2023 to 31/12/2023
                // passes, but 01/12/2023 to 31/01/2024 gives 2023 against 2024 and stops here.
                if (anoInicial != anoFinal)
                {
                    MessageBox.Show("A pesquisa só pode ser executada dentro do ano !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                gridEstatisticaFornecedor.DataSource = null;
                gridEstatisticaFornecedor.DataSource = bll.CarregaEstatisticaCompra(hcv);

                // Columns are formatted only when rows came back; an empty result is left with its
                // default columns.
                if (gridEstatisticaFornecedor.RowCount > 0)
                {
                    FormataEstatisticaFornecedor();
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the two statistics columns, month/year and total, and applies them to
        /// gridEstatisticaFornecedor.
        /// </summary>
        private void FormataEstatisticaFornecedor()
        {
            al_colunasEstatisticaFornecedor.Clear();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Mês/Ano";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatisticaFornecedor.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasEstatisticaFornecedor.Add(formataColunaDataGrid);
            UTEIS.UteisForms.formataGrade1(gridEstatisticaFornecedor, al_colunasEstatisticaFornecedor);
        }

        /// <summary>
        /// Enter in the end date runs the supplier statistics search and moves the cursor back to
        /// the start date for the next range.
        /// </summary>
        private void ctl_estatistica_fornecedor_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CarregaEstatisticaFornecedor();
                ctl_estatistica_fornecedor_data_inicial.Focus();
            }
        }

        /// <summary>
        /// Enter in the start date only moves to the end date; the search runs from the end date
        /// box.
        /// </summary>
        private void ctl_estatistica_fornecedor_data_inicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ctl_estatistica_fornecedor_data_final.Focus();
            }
        }

        private void btnGerarGrafico_Click(object sender, EventArgs e)
        {
            GerarGrafico();
        }
        #region RELATORIO DE ESTATISTICA FORNECEDOR EM GRÁFICO
        /// <summary>
        /// Builds the same filter as CarregaEstatisticaFornecedor and loads the same BLL statistics
        /// into a list. It opens them in a modal report form together with company data and a
        /// header list of person details. Unlike the grid search, it does not check that both dates
        /// fall in the same year.
        /// </summary>
        private void GerarGrafico()
        {
            try
            {
                POJOS.HistoricoCompraVenda hcv = new POJOS.HistoricoCompraVenda();
                hcv.data_inicial = null;
                hcv.data_final = null;
                hcv.pessoa_id = -1;
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_fornecedor_data_inicial.Text))
                {
                    hcv.data_inicial = Convert.ToDateTime(ctl_estatistica_fornecedor_data_inicial.Text);
                }
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_fornecedor_data_final.Text))
                {
                    hcv.data_final = Convert.ToDateTime(ctl_estatistica_fornecedor_data_final.Text);
                }
                if (ctl_pessoa_id.Text != "")
                {
                    hcv.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }
                ArrayList alEstatisticaFornecedor = new ArrayList();
                alEstatisticaFornecedor = bll.CarregaEstatisticaCompra(hcv);
                ArrayList alPessoa = new ArrayList();
                // The header list holds, in this order, the name, the CPF/CNPJ text, the start
                // date and the end date.
                alPessoa.Add(ctl_nome_pessoa.Text);
                alPessoa.Add(ctl_cpfcnpj.Text);
                // Only the first ten characters of each date's text form are kept for the header,
                // dropping the rest of the ToString() output.
                alPessoa.Add(hcv.data_inicial.ToString().Substring(0, 10));
                alPessoa.Add(hcv.data_final.ToString().Substring(0, 10));

                // Receives company data, the header list, the statistics list, the report
                // definition file name and the dataset name, passed by position.
                RELATORIOS.PessoaEstatisticaFornecedorRpt RptPessoaEstatisticaFornecedorForm = new RELATORIOS.PessoaEstatisticaFornecedorRpt(UTEIS.UteisEmpresa.DadosEmpresa, alPessoa, alEstatisticaFornecedor, "PessoaEstatisticaFornecedor.rdlc", "DtsPessoaEstatisticaFornecedor");
                // ShowDialog blocks until the report window is closed.
                RptPessoaEstatisticaFornecedorForm.ShowDialog();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion


        /// <summary>
        /// Enter in the sales history start date moves to the end date, where Enter runs the
        /// search.
        /// </summary>
        private void ctl_Historico_venda_data_inicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ctl_Historico_venda_data_final.Focus();
            }
        }

        /// <summary>
        /// Enter in the end date loads the sales notes for the current person type and returns
        /// focus to the start date.
        /// </summary>
        private void ctl_Historico_venda_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CarregaHistoricoVendaNotas(_TipoPessoa);
                ctl_Historico_venda_data_inicial.Focus();
            }
        }

        /// <summary>
        /// Drill-down from a sales note: the first cell of the current row is parsed as the note id
        /// and its items are loaded into the item grid chosen by _TipoPessoa.
        /// </summary>
        private void gridNotasCliente_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int idNSaida = 0;
            // An empty grid is skipped, so nothing is parsed when there are no rows.
            if (gridNotasCliente.RowCount > 0)
            {
                idNSaida = int.Parse(gridNotasCliente.CurrentRow.Cells[0].Value.ToString());
                CarregaHistoricoVendaItens(idNSaida, _TipoPessoa);
            }
        }

        private void ctl_estatistica_cliente_data_inicial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ctl_estatistica_cliente_data_final.Focus();
            }
        }

        /// <summary>
        /// Enter in the end date runs the statistics in grid mode ("R") for the current person type
        /// and sends focus back to the start date.
        /// </summary>
        private void ctl_estatistica_cliente_data_final_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CarregaEstatisticaCliente("R", _TipoPessoa);
                ctl_estatistica_cliente_data_inicial.Focus();
            }
        }

        /// <summary>
        /// Loads sales statistics for this person between the client-statistics dates. Tipo "R"
        /// binds them to a grid and "G" opens them as a report; any other Tipo does nothing after
        /// the checks. The same-year rule and the null-to-year-1 behaviour are the same as in
        /// CarregaEstatisticaFornecedor, and they apply to both modes.
        /// </summary>
        private void CarregaEstatisticaCliente(string Tipo, string TipoPessoa)
        {
            try
            {
                POJOS.HistoricoCompraVenda hcv = new POJOS.HistoricoCompraVenda();
                hcv.data_inicial = null;
                hcv.data_final = null;
                // -1 stands in for an empty id box, as in the supplier statistics filter.
                hcv.pessoa_id = -1;
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_cliente_data_inicial.Text))
                {
                    hcv.data_inicial = Convert.ToDateTime(ctl_estatistica_cliente_data_inicial.Text);
                }
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_cliente_data_final.Text))
                {
                    hcv.data_final = Convert.ToDateTime(ctl_estatistica_cliente_data_final.Text);
                }
                if (ctl_pessoa_id.Text != "")
                {
                    hcv.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }
                int anoInicial = Convert.ToDateTime(hcv.data_inicial).Year;
                int anoFinal = Convert.ToDateTime(hcv.data_final).Year;
                if (anoInicial != anoFinal)
                {
                    MessageBox.Show("A pesquisa só pode ser executada dentro do ano !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Grid mode. "Cliente" and "Funcionario" fill gridEstatisticaCliente, "Vendedor"
                // fills gridEstatisticaFuncionario, and the columns are formatted only when rows
                // came back.
                if (Tipo == "R")
                {
                    if (TipoPessoa == "Cliente" || TipoPessoa == "Funcionario") {

                        gridEstatisticaCliente.DataSource = null;
                        gridEstatisticaCliente.DataSource = bll.CarregaEstatisticaVenda(hcv, TipoPessoa);

                        if (gridEstatisticaCliente.RowCount > 0)
                        {
                            FormataEstatisticaCliente(TipoPessoa);
                        }

                    }
                    if (TipoPessoa == "Vendedor")
                    {

                        gridEstatisticaFuncionario.DataSource = null;
                        gridEstatisticaFuncionario.DataSource = bll.CarregaEstatisticaVenda(hcv, TipoPessoa);

                        if (gridEstatisticaFuncionario.RowCount > 0)
                        {
                            FormataEstatisticaCliente(TipoPessoa);
                        }

                    }

                }
                // Report mode loads the statistics with the _TipoPessoa field rather than the
                // TipoPessoa parameter. It builds the same four-item person header as
                // GerarGrafico, plus a two-line title list.
                if (Tipo == "G")
                {
                    ArrayList alEstatisticaCliente = new ArrayList();
                    alEstatisticaCliente = bll.CarregaEstatisticaVenda(hcv, _TipoPessoa);
                    ArrayList alPessoa = new ArrayList();
                    alPessoa.Add(ctl_nome_pessoa.Text);
                    alPessoa.Add(ctl_cpfcnpj.Text);
                    alPessoa.Add(hcv.data_inicial.ToString().Substring(0, 10));
                    alPessoa.Add(hcv.data_final.ToString().Substring(0, 10));

                    ArrayList alCabecalho = new ArrayList();
                    // The title and label are chosen from TipoPessoa. "Cliente" gets client
                    // wording and "Funcionario" gets seller wording. Any other value, "Vendedor"
                    // included, leaves the title list empty when the report opens.
                    if (TipoPessoa == "Cliente") {
                       
                        alCabecalho.Add("Estatística de Cliente");
                        alCabecalho.Add("Cliente :");
                    }
                    if (TipoPessoa == "Funcionario")
                    {
                        alCabecalho.Add("Estatística de Vendedor");
                        alCabecalho.Add("Vendedor :");
                    }

                    // The client statistics report definition and dataset are used for every
                    // person type that reaches this line.
                    RELATORIOS.PessoaEstatisticaClienteRpt RptPessoaEstatisticaClienteForm = new RELATORIOS.PessoaEstatisticaClienteRpt(UTEIS.UteisEmpresa.DadosEmpresa, alPessoa, alEstatisticaCliente, "PessoaEstatisticaCliente.rdlc", "DtsPessoaEstatisticaCliente", alCabecalho);
                    RptPessoaEstatisticaClienteForm.ShowDialog();

                }


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads seller statistics from the employee-statistics date boxes. Tipo "F" binds them to
        /// gridEstatisticaFuncionario and "G" opens the client statistics report with seller
        /// titles. Unlike CarregaEstatisticaCliente, it has no same-year check, so any date range
        /// reaches the BLL.
        /// </summary>
        private void CarregaEstatisticaFuncionario(string Tipo, string TipoPessoa)
        {
            try
            {
                POJOS.HistoricoCompraVenda hcv = new POJOS.HistoricoCompraVenda();
                hcv.data_inicial = null;
                hcv.data_final = null;
                hcv.pessoa_id = -1;
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_funcionario_data_inicial.Text))
                {
                    hcv.data_inicial = Convert.ToDateTime(ctl_estatistica_funcionario_data_inicial.Text);
                }
                if (UTEIS.UteisForms.IsDate(ctl_estatistica_funcionario_data_final.Text))
                {
                    hcv.data_final = Convert.ToDateTime(ctl_estatistica_funcionario_data_final.Text);
                }
                if (ctl_pessoa_id.Text != "")
                {
                    hcv.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                }

                if (Tipo == "F")
                {
                    gridEstatisticaFuncionario.DataSource = null;
                    gridEstatisticaFuncionario.DataSource = bll.CarregaEstatisticaVenda(hcv, TipoPessoa);

                    // Formatting goes through FormataEstatisticaCliente with the given TipoPessoa,
                    // and only when rows were returned.
                    if (gridEstatisticaFuncionario.RowCount > 0)
                    {
                        FormataEstatisticaCliente(TipoPessoa);
                    }

                }
                if (Tipo == "G")
                {
                    ArrayList alEstatisticaFuncionario = new ArrayList();
                    // Report data is loaded with the _TipoPessoa field, while grid mode above uses
                    // the TipoPessoa parameter.
                    alEstatisticaFuncionario = bll.CarregaEstatisticaVenda(hcv, _TipoPessoa);
                    ArrayList alPessoa = new ArrayList();
                    alPessoa.Add(ctl_nome_pessoa.Text);
                    alPessoa.Add(ctl_cpfcnpj.Text);
                    alPessoa.Add(hcv.data_inicial.ToString().Substring(0, 10));
                    alPessoa.Add(hcv.data_final.ToString().Substring(0, 10));

                    ArrayList alCabecalho = new ArrayList();
                 
                        // This report mode always uses the seller title and label, whatever
                        // TipoPessoa holds.
                        alCabecalho.Add("Estatística de Vendedor");
                        alCabecalho.Add("Vendedor :");
                   

                    RELATORIOS.PessoaEstatisticaClienteRpt RptPessoaEstatisticaClienteForm = new RELATORIOS.PessoaEstatisticaClienteRpt(UTEIS.UteisEmpresa.DadosEmpresa, alPessoa, alEstatisticaFuncionario, "PessoaEstatisticaCliente.rdlc", "DtsPessoaEstatisticaCliente", alCabecalho);
                    RptPessoaEstatisticaClienteForm.ShowDialog();

                }


            }
            catch (Exception e)
            {
                // Errors from date or id conversion, loading or opening the report are shown in a
                // message box, and the method returns normally.
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
