/*
 * Event handlers and helpers for a product detail form: adding sizes to a list, keeping linked
 * pricing fields in step, printing reports built from grid rows, picking a supplier, linking the
 * product to menu printers and loading grids for promotions and cattle-part simulation. The
 * pricing text boxes feed one another through TextChanged, KeyDown and Leave handlers, so writing
 * one field's Text can start further recalculations. Grid layouts are built as lists of
 * FormataColunaDataGrid and handed to UteisForms.formataGrade1. Shared state includes the form
 * fields al_colunas, formataColunaDataGrid and PrecoVendaAtual, plus the statics
 * ConfiguracaoSistema.CodigoSelecionado and UteisForms.TituloRelatorio.
 */
using System;
using System.Collections.Generic;
using FORMSPADRAO;
using System.Collections;
using BLL;
using POJOS;
using System.Windows.Forms;
using UTEIS;
using System.Data;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Adds the typed size to listTamanho after two checks, then clears the box and refocuses
        /// it so the next size can be typed straight away. It reads neither sender nor e, which is
        /// why the key handler can call it with nulls.
        /// </summary>
        private void btnIncluirTamanho_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string is rejected; text made of spaces passes this check and
            // can be added.
            if (txtTamanho.Text == "")
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UM TAMANHO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Duplicates are looked up in ListaTamanhos, not in listTamanho.Items. A repeat keeps
            // its text in the box so the user can edit it after the warning.
            if (!ListaTamanhos.Contains(txtTamanho.Text))
            {
                listTamanho.Items.Add(txtTamanho.Text);
                txtTamanho.Text = "";
                txtTamanho.Focus();
            }
            else
            {
                MessageBox.Show("TAMANHO : " + txtTamanho.Text + " EXISTENTE.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtTamanho.Focus();
            }

        }
        private void txtTamanho_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter acts as the include button, so typing a size and pressing Enter adds it.
                btnIncluirTamanho_Click(null, null);
            }
        }
        private void txtCorGrade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the colour include handler, and focus is then set back on the colour
                // box for the next entry.
                btnIncluirCor_Click(null, null);
                txtCorGrade.Focus();
            }
        }
        private void ctl_data_final_movimenta_grade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the final date reloads the grid movement grid, then focus returns to
                // the initial date so another range can be typed.
                CarregaMovimentaGrade();
                ctl_data_inicial_movimenta_grade.Focus();
            }
        }
        /// <summary>
        /// Sets up six columns for gridMovimentaGrade: date, colour, size, the two note ids and
        /// quantity. Widths are strings such as "100", and an "x" marks the lock and align options.
        /// </summary>
        private void formataMovimentaGrade()
        {
            // al_colunas is a form field that other code may have filled. Without this Clear,
            // earlier entries would be passed to formataGrade1 along with these six.
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data ";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cor";
            formataColunaDataGrid.TamanhoColuna = "200";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tamanho";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idNotaEntrada";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "idNotaSaida";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quantidade";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            // The layout is applied only after all six entries are in the list, in the same order
            // as they were added.
            UteisForms.formataGrade1(gridMovimentaGrade, al_colunas);
        }
        private void ctl_codigo_anp_Click(object sender, EventArgs e)
        {
            // A click on the ANP combo drops its selection, leaving the field with no code.
            ctl_codigo_anp.SelectedIndex = -1;
        }
        private void button8_Click_1(object sender, EventArgs e)
        {
            limpaProdutoFichaTecnica();
        }
        private void button9_Click_1(object sender, EventArgs e)
        {
            ExcluirRegistroProdutoFichaTecnica();
        }
        private void button30_Click(object sender, EventArgs e)
        {
            AplicaPercentuais();
        }

        private void button31_Click(object sender, EventArgs e)
        {
            ;
        }
        private void btnPesquisarEstatistica_Click(object sender, EventArgs e)
        {
            Estatistica();
        }
        private void btnPesquisarVenda_Click(object sender, EventArgs e)
        {
            CarregaHistoricoVenda();
        }
        private void btnPesquisarComprar_Click(object sender, EventArgs e)
        {
            CarregaHistoricoCompra();
        }
        private void button31_Click_1(object sender, EventArgs e)
        {
            ctl_familia_preco_id.SelectedIndex = -1;
        }
        /// <summary>
        /// Enter on the package cost works out the unit cost. Writing that field then fires its
        /// TextChanged, which rewrites this package cost in formatted form and refreshes the
        /// margins.
        /// </summary>
        private void ctl_preco_custo_embalagem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CalcularPrecoUnitario();
            }
        }
        /// <summary>
        /// Passes the package quantity and unit cost to UteisForms.CalculaSubTotal and shows the
        /// result with "##,##0.00", for example 1234.5 as 1,234.50 with the current culture's
        /// separators.
        /// </summary>
        private void CalcularPrecoEmbalagem()
        {
            ctl_preco_custo_embalagem.Text = UteisForms.CalculaSubTotal(txtQtdeEmb.Value, ctl_custo_fornecedor1.Value).ToString("##,##0.00");
        }
        /// <summary>
        /// Fills both margin fields from sale price and cost 2. Both are set to "0" when the price
        /// is not positive, and to "100" when the price is positive but the cost is not.
        /// </summary>
        private void CalcularMargemBruta()
        {
            if (ctl_preco_venda.Value > 0)
            {
                if (ctl_custo_fornecedor2.Value > 0)
                {
                    // Example: price 100 and cost 80 give a difference of 20. It is passed once
                    // against the cost for ML1 and once against the price for ML2.
                    decimal Valor = ctl_preco_venda.Value - ctl_custo_fornecedor2.Value;
                    ctl_margem_bruta.Text = UteisForms.calculaPercentual_round(ctl_custo_fornecedor2.Value, Valor).ToString("##,##0.00");
                    ctl_margem_bruta2.Text = UteisForms.calculaPercentual_round(ctl_preco_venda.Value, Valor).ToString("##,##0.00");
                }
                else
                {
                    ctl_margem_bruta.Text = "100";
                    ctl_margem_bruta2.Text = "100";
                }
            }
            else
            {
                ctl_margem_bruta.Text = "0";
                ctl_margem_bruta2.Text = "0";
            }
        }

        /// <summary>
        /// Works in the opposite direction to CalcularPrecoEmbalagem, sending the package quantity
        /// and package cost to CalculaPrecoCustoUnitario. The new text fires
        /// ctl_custo_fornecedor1_TextChanged.
        /// </summary>
        private void CalcularPrecoUnitario()
        {
            ctl_custo_fornecedor1.Text = UteisForms.CalculaPrecoCustoUnitario(txtQtdeEmb.Value, ctl_preco_custo_embalagem.Value).ToString("##,##0.00");
        }
        /// <summary>
        /// Runs on every change to the unit cost, including each keystroke and each write from
        /// CalcularPrecoUnitario. The discounted cost is worked out first, then the package cost
        /// and then the margins.
        /// </summary>
        private void ctl_custo_fornecedor1_TextChanged(object sender, EventArgs e)
        {
            calculaCustoDesconto(ctl_custo_fornecedor1.Value, ctl_desconto.Value);
            CalcularPrecoEmbalagem();
            CalcularMargemBruta();

        }
        /// <summary>
        /// A change in package quantity recomputes only the package cost from the existing unit
        /// cost; the unit cost itself stays as it is.
        /// </summary>
        private void txtQtdeEmb_TextChanged(object sender, EventArgs e)
        {
            CalcularPrecoEmbalagem();
        }
        private void btnImprimirMovEstoque_Click(object sender, EventArgs e)
        {
            ImprimirRelatorioMovEstoque();
        }
        /// <summary>
        /// Prints the stock movement report from the rows already shown in gridMovimentaEstoque,
        /// with a header naming the product, the entry stock location from ConfiguracaoSistema and
        /// the date range.
        /// </summary>
        private void ImprimirRelatorioMovEstoque()
        {
            ArrayList listaRelatorio = null;
            String nomeRelatorio = "";
            String condicaoPesquisa = "";
            String imprimiCondicao = "";

            imprimiCondicao =  "Produto :" + ctl_produto_id.Text + "-" + ctl_nome_produto.Text + "\n";
            imprimiCondicao = imprimiCondicao + "Local Est.:" + ConfiguracaoSistema.IdLocalEstoqueEntrada + "\n";             
            imprimiCondicao = imprimiCondicao + "Data Inicial :" + txtDataInicial.Text + " a  Data Final: " +  txtDataInicial.Text + "\n";

            

            // condicaoPesquisa is still empty here. The data comes from the grid rows, so the grid
            // has to be loaded before printing.
            listaRelatorio = CarregaDadosRelatorio(condicaoPesquisa);
            nomeRelatorio = "rptFichaEntradaSaida.rdlc";
            // When the grid has no rows, no report window is opened and the user sees no message.
            if (listaRelatorio.Count > 0)
            {
                RELATORIOS.RelPadrao obviewReports = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, listaRelatorio, nomeRelatorio, "DtsProdutoRelatorio", imprimiCondicao, "");
                obviewReports.ShowDialog();
            }
        }

        /// <summary>
        /// Turns each gridMovimentaEstoque row into a POJOS.MovimentaEstoque for the report. It
        /// reads the cells by column name, so renaming a grid column makes the indexer throw
        /// ArgumentException.
        /// </summary>
        private System.Collections.ArrayList CarregaDadosRelatorio(String Sql)
        {
            ArrayList lista = new ArrayList();
            foreach (DataGridViewRow ln in gridMovimentaEstoque.Rows)
            {

                object DataCadastro = ln.Cells["DataCadastro"].Value;
                object data_movimento = ln.Cells["data_movimento"].Value;
                object historico = ln.Cells["historico"].Value;
                object EstoqueAnterior = ln.Cells["EstoqueAnterior"].Value;
                object quantidade = ln.Cells["quantidade"].Value;
                object estoque_atual = ln.Cells["estoque_atual"].Value;
                object Operacao = ln.Cells["Operacao"].Value;

                // Convert.ToDateTime and Convert.ToDecimal turn a null cell into DateTime.MinValue
                // or 0. The ToString calls on Operacao and historico throw on a null cell.
                DateTime DataCadastro1 = Convert.ToDateTime(DataCadastro);
                DateTime data_movimento1 = Convert.ToDateTime(data_movimento);
                String Operacao1 = Operacao.ToString();
                String Historico1 = historico.ToString();
                decimal EstoqueAnterior1 = Convert.ToDecimal(EstoqueAnterior);
                decimal quantidade1 = Convert.ToDecimal(quantidade);
                decimal estoque_atual1 = Convert.ToDecimal(estoque_atual);

                POJOS.MovimentaEstoque obj = new POJOS.MovimentaEstoque();
                obj.DataCadastro = DataCadastro1;
                obj.data_movimento = data_movimento1;
                obj.Operacao = Operacao1;
                obj.Historico = Historico1;
                obj.EstoqueAnterior = EstoqueAnterior1;
                obj.Estoque_Atual = estoque_atual1;
                // The signed quantity is split into two columns: +5 goes to entrada as 5, and -5
                // goes to saida as 5. Zero takes the else branch and becomes a saida of 0.
                if (quantidade1 > 0 )
                {
                    obj.entrada = quantidade1;
                }
                else
                {
                    obj.saida = quantidade1 * -1;
                }
                    lista.Add(obj);
            }
            return lista;
        }
        private void ctl_desconto_por_quantidade_TextChanged(object sender, EventArgs e)
        {
            // Runs on each change of the quantity discount percentage and writes the amount
            // UteisForms.calculaValor derives from the sale price and that percentage.
            ctl_valor_desconto_por_quantidade.Text = UteisForms.calculaValor(ctl_preco_venda.Value, ctl_desconto_por_quantidade.Value).ToString();
        }
        private void ctl_valor_desconto_por_quantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The reverse direction runs only on Enter: the amount is turned back into a
                // percentage. Writing that percentage fires its TextChanged, which recomputes the
                // amount from it.
                ctl_desconto_por_quantidade.Text = UteisForms.calculaPercentual(ctl_preco_venda.Value, ctl_valor_desconto_por_quantidade.Value).ToString();
            }
        }

        private void ctl_ean_principal_TextChanged(object sender, EventArgs e)
        {
            // Replaces the EAN text with UteisForms.RetornaSomenteNumeros of itself. If this
            // assignment raises TextChanged again, the second pass gets text that the call has
            // already processed.
            ctl_ean_principal.Text = UteisForms.RetornaSomenteNumeros(ctl_ean_principal.Text);
        }
        private void btnPesquisaPedidoCompra_Click(object sender, EventArgs e)
        {
            CarregaPedidoCompra();
        }

        private void button33_Click(object sender, EventArgs e)
        {
            // Zero in IdProdutoProdutoPartesBoi means no part row is selected, so deletion stops
            // with a warning.
            if (IdProdutoProdutoPartesBoi == 0)
            {
                MessageBox.Show("Selecione o Item a ser excluido !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            excluirRegistroPartesDoBoi();
        }

        private void button32_Click(object sender, EventArgs e)
        {
            LimpaProdutoProdutoPartesBoi();
        }

        private void button34_Click(object sender, EventArgs e)
        {
            ctl_departamento_id.SelectedIndex = -1;
        }
        private void ctl_percentual_st_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Computes the ST amount from cost 2 and the ST percentage. It runs only on Enter in the
        /// percentage box, because that box's TextChanged handler is empty.
        /// </summary>
        private void CalculaValorST()
        {
            ctl_valor_st.Text = UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_percentual_st.Value).ToString();
        }

        private void button7_Click_1(object sender, EventArgs e)
        {
            ctl_codigo_anp.SelectedIndex = -1;
        }
        /// <summary>
        /// Leaving the ST amount refreshes three things in order: the total of debits, the ST
        /// percentage taken back from the amount and cost 2, and the net cost.
        /// </summary>
        private void ctl_valor_st_Leave(object sender, EventArgs e)
        {
            // The debit total is the sum of seven fields: freight, IPI, expenses, partial advance,
            // insurance, ST and FCP-ST.
            decimal TotalDebito = txtValorFrete.Value + txtValorIpi.Value + txtValorDespesas.Value +
                                  ctl_valor_antecipacaoparcial.Value + txtValorSeguro.Value + ctl_valor_st.Value + ctl_valor_fcp_st.Value;
            txtTotalDebitos.Text = TotalDebito.ToString();
            // This works out the percentage from the amount, the reverse of CalculaValorST, so the
            // two ST fields match whichever one was edited.
            ctl_percentual_st.Text = UteisForms.calculaPorcentagemMVA(ctl_valor_st.Value, ctl_custo_fornecedor2.Value).ToString();
            custoLiquido();
        }
        private void ctl_percentual_st_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CalculaValorST();

            }
        }
        private void btnPesquisarMovEstoqueLojas_Click(object sender, EventArgs e)
        {
            MovimentoEstoqueLojas();
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {
            CarregaPesquisaFornecedor();
        }

        /// <summary>
        /// Opens the generic search dialog on pessoa rows marked as suppliers and copies the chosen
        /// code into ctl_fornecedor_id. Both the filter table and the column list are local, so the
        /// form's al_colunas field is left untouched.
        /// </summary>
        private void CarregaPesquisaFornecedor()
        {
            // Each key is the label shown in the search filter, and each value is the database
            // column it searches: pessoa_id, nome_pessoa and razao_social.
            Hashtable htFiltroPesquisa = new Hashtable();

            htFiltroPesquisa.Add("Código", "pessoa_id");
            htFiltroPesquisa.Add("Nome", "nome_pessoa");
            htFiltroPesquisa.Add("Razão Social", "razao_social");

            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "90"; //TAMANHO
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razão Social";
            formataColunaDataGrid.TamanhoColuna = "400"; //TAMANHO
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // The NOLOCK hint reads pessoa without waiting on row locks, so rows from uncommitted
            // transactions can show up. Only rows with tipo_fornecedor = 'S' are listed.
            string sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  "
                        + " WHERE  tipo_fornecedor = 'S' ";

            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmProdutoDetelhe", "detalhe", htFiltroPesquisa, lblFornecedor.Text, "Nome", "pessoa",
                                                                        al_colunas, sql, "Nome", "nome_pessoa", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();

            // ShowDialog blocks until the search closes, and then the code is read from the static
            // ConfiguracaoSistema.CodigoSelecionado. Whatever that property holds at that point is
            // written into the supplier field.
            ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_fornecedor_id.Focus();

        }
        private void ctl_produto_kit_CheckedChanged(object sender, EventArgs e)
        {
            // While the product is marked as a kit, groupBox7 is disabled; unchecking enables it
            // again.
            if (ctl_produto_kit.Checked)
            {
                groupBox7.Enabled = false;
            }
            else
            {
                groupBox7.Enabled = true;
            }
        }

        private void btnImprimirKit_Click(object sender, EventArgs e)
        {
            ImprimirKit();
        }
        /// <summary>
        /// Builds a ProdutoKit for each row of gridProdutoKit and prints rptProdutoKit.rdlc with a
        /// header giving product id, EAN, name and sale price. No report opens when the grid is
        /// empty.
        /// </summary>
        private void ImprimirKit()
        {
            ProdutoKit obj = null;
            ArrayList listaRelatorio = new ArrayList();
            foreach (DataGridViewRow ln in gridProdutoKit.Rows)
            {
                object produto_id_2 = ln.Cells["produto_id_2"].Value;
                object nome_produto = ln.Cells["nome_produto"].Value;
                object quantidade_kit = ln.Cells["quantidade_kit"].Value;
                object preco_venda_kit = ln.Cells["preco_venda_kit"].Value;

                int produto_id_21 = Convert.ToInt32(produto_id_2);
                String nome_produto1 = nome_produto.ToString();
                // Quantity and price are turned into text and parsed back with the current
                // culture, so a cell that holds null throws before parsing.
                decimal quantidade_kit1 = Convert.ToDecimal(quantidade_kit.ToString());
                decimal preco_venda_kit1 = Convert.ToDecimal(preco_venda_kit.ToString());

                obj = new ProdutoKit();
                obj.produto_id = produto_id_21;
                obj.nome_produto = nome_produto1;
                obj.quantidade_kit = quantidade_kit1;
                obj.preco_venda_kit = preco_venda_kit1;

                listaRelatorio.Add(obj);
            }
            if (listaRelatorio.Count > 0)
            {
                String imprimiCondicao = "";
                imprimiCondicao = "Produto : " + ctl_produto_id.Text + " - " + ctl_ean_principal.Text + "\n";
                imprimiCondicao = imprimiCondicao + "Descrição : " + ctl_nome_produto.Text + " - Pr.Venda: " + ctl_preco_venda.Text + "\n";

                // The title is set on the shared static UteisForms.TituloRelatorio before the
                // report form is created; the same string is also passed to the constructor.
                UteisForms.TituloRelatorio = "Produto Kit";

                RELATORIOS.RelPadrao obviewReports = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, listaRelatorio, "rptProdutoKit.rdlc", "DtsProdutoKit", imprimiCondicao, "Produto Kit");
                obviewReports.ShowDialog();
            }
        }

        /// <summary>
        /// Binds the printer links returned by bll.CardapioImpressora for the given id to
        /// gridCardapioImpressora. The catch rethrows with throw, which keeps the original stack
        /// trace.
        /// </summary>
        private void CarregaCardapioImpressora(int IdCardapio)
        {
            try
            {
                ArrayList retorno = bll.CardapioImpressora(IdCardapio);
                gridCardapioImpressora.DataSource = retorno;

                // Columns are formatted only when there are rows, so an empty result leaves the
                // grid without this layout.
                if (gridCardapioImpressora.RowCount > 0)
                {
                    FormataCardapioImpressora();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets up four columns. The first two are both named "Id" and marked invisible, followed
        /// by the visible printer id and printer name. The local al_colunas hides the form field of
        /// the same name.
        /// </summary>
        private void FormataCardapioImpressora()
        {
            FormataColunaDataGrid formataColunaDataGrid = null;
            List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
            al_colunas.Clear();
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "100"; //TAMANHO
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id";
            formataColunaDataGrid.TamanhoColuna = "50"; //TAMANHO
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Impressora";
            formataColunaDataGrid.TamanhoColuna = "70"; //TAMANHO
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome Impressora";
            formataColunaDataGrid.TamanhoColuna = "300"; //TAMANHO
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCardapioImpressora, al_colunas);
        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        private void groupBox23_Enter(object sender, EventArgs e)
        {

        }

        private void pnlMVA_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Leaving the bonus field refreshes the debit and credit totals first and the net cost
        /// last.
        /// </summary>
        private void ctl_valor_bonificacao_Leave(object sender, EventArgs e)
        {
            txtTotalDebitos.Text = calculaDebito().ToString();
            txtTotalCreditos.Text = calculaCredito().ToString();
            custoLiquido();
        }

        private void tabFichaTecnica_Click(object sender, EventArgs e)
        {

        }

        private void button36_Click(object sender, EventArgs e)
        {
            ExcluirRegistroCardapioImpressora();
        }

        private void button35_Click(object sender, EventArgs e)
        {
            ctl_impressora_id.SelectedIndex = -1;
            ctl_impressora_id.Focus();
        }

        /// <summary>
        /// Double-clicking a row loads it for editing. Cell 0 supplies the link id and cell 3 the
        /// printer id text, so these indexes depend on the column order of the bound objects.
        /// </summary>
        private void gridCardapioImpressora_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ctl_cardapio_impressora_id.Text = gridCardapioImpressora.CurrentRow.Cells[0].Value.ToString();
            ctl_impressora_id.Text = gridCardapioImpressora.CurrentRow.Cells[3].Value.ToString();
        }

        /// <summary>
        /// Requires a product id and a printer before saving the link.
        /// </summary>
        private void btnInlcuirImpressora_Click(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text == "")
            {
                MessageBox.Show("NECESSÁRIO EXISTIR UM PRODUTO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else if (ctl_impressora_id.Text == "")
            {
                MessageBox.Show("NECESSÁRIO SELECIONAR UMA IMPRESSORA.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // When the save succeeds, the grid is reloaded for this product and both the printer
            // selection and the link id are cleared for the next entry. When it fails, the fields
            // keep their values.
            if (SalvaProdutoImpressoraCardapio())
            {
                CarregaCardapioImpressora(Convert.ToInt32(ctl_produto_id.Text));
                ctl_impressora_id.SelectedIndex = -1;
                ctl_cardapio_impressora_id.Text = "";
            }


        }

        private void button37_Click(object sender, EventArgs e)
        {
            // The GTIN lookup is skipped while the main EAN is empty.
            if (ctl_ean_principal.Text != "")
            {
                buscaGtin();
            }
        }

        private void ctl_gtin_valido_CheckedChanged(object sender, EventArgs e)
        {
            // An unchecked GTIN box is shown in red, and a checked one in black.
            if (ctl_gtin_valido.Checked == false)
            {
                ctl_gtin_valido.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ctl_gtin_valido.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void btnImprimirFichaTecnica_Click(object sender, EventArgs e)
        {
            ImprimirFichaTecninca();
        }

        /// <summary>
        /// Prints the technical sheet through the same ProdutoKit objects and rptProdutoKit.rdlc
        /// layout as the kit report, with only the title changed.
        /// </summary>
        private void ImprimirFichaTecninca()
        {

            ProdutoKit obj = null;
            ArrayList listaRelatorio = new ArrayList();
            foreach (DataGridViewRow ln in gridProdutoFichaTecnica.Rows)
            {
                object produto_id_2 = ln.Cells["produto_id_2"].Value;
                object nome_produto = ln.Cells["nome_produto"].Value;
                object quantidade = ln.Cells["quantidade"].Value;
                object custo_liquido = ln.Cells["custo_liquido"].Value;

                int produto_id_21 = Convert.ToInt32(produto_id_2);
                String nome_produto1 = nome_produto.ToString();
                // The quantidade cell goes into quantidade_kit and custo_liquido goes into
                // preco_venda_kit, so the report's price column shows the ingredient cost.
                decimal quantidade_kit1 = Convert.ToDecimal(quantidade.ToString());
                decimal preco_venda_kit1 = Convert.ToDecimal(custo_liquido.ToString());

                obj = new ProdutoKit();
                obj.produto_id = produto_id_21;
                obj.nome_produto = nome_produto1;
                obj.quantidade_kit = quantidade_kit1;
                obj.preco_venda_kit = preco_venda_kit1;

                listaRelatorio.Add(obj);
            }
            if (listaRelatorio.Count > 0)
            {
                String imprimiCondicao = "";
                imprimiCondicao = "Produto : " + ctl_produto_id.Text + " - " + ctl_ean_principal.Text + "\n";
                imprimiCondicao = imprimiCondicao + "Descrição : " + ctl_nome_produto.Text + " - Pr.Venda: " + ctl_preco_venda.Text + "\n";

                UteisForms.TituloRelatorio = "Ficha Técnica";

                RELATORIOS.RelPadrao obviewReports = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, listaRelatorio, "rptProdutoKit.rdlc", "DtsProdutoKit", imprimiCondicao, "Ficha Técnica");
                obviewReports.ShowDialog();

            }
            
        }

        private void ctl_ean_ficha_tecnica_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtValorDespesas_Leave(object sender, EventArgs e)
        {
            // Leaving the expenses amount writes ctl_valor_despesas from calculaPercentual_round
            // of cost 2 and that amount, then refreshes the debit total and, last, the net cost.
            ctl_valor_despesas.Text = UteisForms.calculaPercentual_round(ctl_custo_fornecedor2.Value, (txtValorDespesas.Value)).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();

        }

        private void ctl_custo_fornecedor2_TextChanged(object sender, EventArgs e)
        {
           // Any change to cost 2 refreshes both margin fields straight away.
           CalcularMargemBruta();
        }

        /// <summary>
        /// After a Yes, sets the sale price to cost 2 plus the amount calculaValor derives from
        /// cost 2 and ML1. The old price is kept in PrecoVendaAtual before it is overwritten.
        /// </summary>
        private void btnAplicarMargemBruta1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja aplicar a Margem Bruta (ML1) ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PrecoVendaAtual = ctl_preco_venda.Value;
                ctl_preco_venda.Text = (ctl_custo_fornecedor2.Value + UteisForms.calculaValor(ctl_custo_fornecedor2.Value, ctl_margem_bruta.Value)).ToString();
                ctl_preco_venda.Focus();
            }
        }

        private void btnAplicarMargemBruta2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja aplicar a Margem Bruta (ML2) ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // ML2 is treated as a share of the sale price: price = cost / ((100 - ML2) / 100).
                // For example, cost 80 with ML2 20 gives 80 / 0.8 = 100. ML2 of 100 makes the
                // divisor zero, and decimal division then throws DivideByZeroException.
                decimal Valor = (100 - ctl_margem_bruta2.Value) / 100;
                PrecoVendaAtual = ctl_preco_venda.Value;
                
                ctl_preco_venda.Text = (ctl_custo_fornecedor2.Value / Valor).ToString();
                ctl_preco_venda.Focus();
            }
        }

        private void ctl_categoria_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            

            // While the combo is being bound, SelectedValue can still be the DataRowView itself,
            // whose ToString is "System.Data.DataRowView". Those passes and the no-selection case
            // are skipped.
            if (ctl_categoria_id.SelectedIndex != -1 && ctl_categoria_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {

                // Group margins are loaded only when the system setting margem_grupo_subgrupo is
                // "C". The cast needs SelectedValue to be a boxed int.
                if (POJOS.ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                {
                    CarregaMargensGrupo((int)ctl_categoria_id.SelectedValue);
                }
                
            }
        }

        private void txtTotalDebitos_TextChanged(object sender, EventArgs e)
        {

        }
        private void carregaDadosProdutoPromocao(int idProduto)
        {
            // Binds the promotion consultation data for the product, then applies the grid layout.
            gridProdutosConsulta.DataSource = bllPromocao.carregaDadosProdutoConsulta(idProduto);
            formataGridDadosProdutoPesquisa();
        }

        /// <summary>
        /// Loads and formats the cattle-part simulation grid for the current product. It returns
        /// quietly when there is no product id, and any exception, including FormatException from a
        /// non-numeric id, is caught and dropped without a message.
        /// </summary>
        private void SimularParteBoi()
        {
            try
            {
                if (ctl_produto_id.Text == "")
                {
                    return;
                }
                carregaDadosProdutoPartesBoiSimular(Convert.ToInt32(ctl_produto_id.Text));
                formataGridSimularPartesBoi();
            }
            catch (Exception)
            {
            }
        }
    }
}
