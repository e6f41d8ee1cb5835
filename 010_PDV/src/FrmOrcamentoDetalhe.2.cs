/*
 * Handles item entry on the budget detail form. Modal search dialogs fill the customer and seller
 * codes. A product lookup fills the price, stock and unit fields. SalvarItem validates and saves
 * one line. BuscaProduto first loads the sale type into the shared TipoPreco and IdTabelPreco
 * fields, then picks which product price goes into the price boxes, and keeps ProdutoKit,
 * Produto_kit_insumos, PrecoMinimo and DescontoMaximoItem in form fields. SalvarItem runs its
 * guards in order, builds an Orcamento header from the form, routes it to VendaNormal or VendaKit
 * by the kit flags, and on success reloads the item grid and recomputes the header totals in the
 * database through AtualizaCabecalho. OrcamentoBll.orcamento_id carries the budget id across the
 * save and is reset to 0 afterwards.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using System.Collections;
using POJOS;
using DAO;
using FORMS; 
using BLL;

namespace PDV
{
    public partial class FrmOrcamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Opens the customer search. al_select maps each grid label to the SQL column behind it,
        /// al_colunasPesquisa describes how each result column is shown, and colunas_retorno is the
        /// base query. The code picked in the dialog comes back through
        /// ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            //colunas pesquisadas no banco de dados.
            Hashtable al_select = new Hashtable();
            // Hashtable.Add throws ArgumentException if the same label is added twice, so each
            // label may appear only once in al_select.
            al_select.Add("Código", "P.pessoa_id");
            al_select.Add("Cód. Ant.", "P.codigo_migracao");
            al_select.Add("Nome", "P.nome_pessoa");
            al_select.Add("Razão Social", "P.razao_social");
            al_select.Add("CPF|CNPJ", "PD.cpfcnpj");

            // Each FormataColunaDataGrid is appended to the form's shared al_colunasPesquisa list
            // in the same order as the columns of the SELECT below. Widths are given as text, and
            // only the Código column sets AlinharColuna to "X".
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cód. Ant.";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            // Endereço, Bairro and Cidade have no entry in al_select, unlike the first five
            // columns; they only describe grid columns.
            formataColunaDataGridPesquisa.NomeColuna = "Endereço";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Bairro";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // The inner joins list a person only if they have an address whose codibge matches a
            // city, a document row and a contact row. A person with several such rows appears once
            // per combination. Only persons with INATIVO = 'N' and Tipo_Cliente = 'S' qualify, and
            // NOLOCK is applied to the pessoa table only.
            string colunas_retorno = @"SELECT P.pessoa_id " +
                                     @" , P.codigo_migracao " +
                                     @" , P.nome_pessoa " +
                                     @",P.razao_social " +
                                     @", PD.cpfcnpj" +
                                     @",PE.logradouro" +
                                     @",PE.bairro" +
                                     @",C.nome_cidade" +
                                     @" FROM pessoa P (NOLOCK) " +
                                     @"     INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                                     @"           INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)         " +
                                     @" INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id)           " +
                                     @" INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)                  " +
                                     @" WHERE P.INATIVO = 'N' AND Tipo_Cliente = 'S'  ";
            // The text already typed in txtPessoa goes to the dialog together with the label map,
            // column list and query.
            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmOrcamentoDetalhe", "detalhe", al_select, txtPessoa.Text, "Código", "pessoa", al_colunasPesquisa, colunas_retorno, "Nome", "P.nome_pessoa", 0, "R", "", true);
            // ShowDialog blocks until the search closes, so CodigoSelecionado is read only after
            // the user has picked a row or left.
            frmPesquisaPadrao.ShowDialog();
            // The chosen code is handed back by writing it into ctl_pessoa_id; an empty
            // CodigoSelecionado empties the box.
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

        /// <summary>
        /// Follows the same pattern as the customer search, but for sellers. Only persons with
        /// tipo_vendedor = 'S' are returned, and the single inner join to pessoa_documento leaves
        /// out a seller without a document row.
        /// </summary>
        private void carregaPesquisaVendedor()
        {
            //colunas pesquisadas no banco de dados.
            Hashtable al_select = new Hashtable();
            al_select.Add("Código", "P.pessoa_id");
            al_select.Add("Nome", "P.nome_pessoa");
            al_select.Add("Razão Social", "P.razao_social");
            al_select.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            string colunas_retorno = @" SELECT P.pessoa_id " +
                                     @" , P.nome_pessoa " +
                                     @",P.razao_social " +
                                     @", PD.cpfcnpj" +
                                     @" FROM pessoa P (NOLOCK) " +
                                     @"   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " +
                                     @"  WHERE P.tipo_vendedor = 'S'  ";
            FrmPesquisaPadrao frmPesquisaPadrao = new FrmPesquisaPadrao("FrmOrcamentoDetalhe", "detalhe", al_select, txtVendedor.Text, "Código", "pessoa", al_colunasPesquisa, colunas_retorno, "Nome", "P.nome_pessoa", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();
            // ctl_vendedor_id is the box that txtCodVendedor_TextChanged reads, so a non-empty
            // selection leads to buscaPessoa with "V" when that handler is attached to it.
            ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_vendedor_id.Focus();
        }

        /// <summary>
        /// F2 always reopens the seller search. Enter opens it only while no seller code is filled,
        /// so Enter on an already chosen seller does nothing here.
        /// </summary>
        private void txtVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_vendedor_id.Text == "")
                    carregaPesquisaVendedor();
            }
        }

        /// <summary>
        /// Lets through only digit characters and backspace (character code 8); any other key press
        /// is marked handled and never reaches the box.
        /// </summary>
        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// An empty box is skipped because Convert.ToInt32 throws FormatException on empty text.
        /// The seller id is passed to buscaPessoa with the kind "V".
        /// </summary>
        private void txtCodVendedor_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(ctl_vendedor_id.Text), "V");
            }
        }

        /// <summary>
        /// Every non-empty change of the code box runs a full lookup with Tipo "C". BuscaProduto
        /// reads ctl_produto_id.Text itself rather than taking the code as an argument.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto("C");
            }
        }


        /// <summary>
        /// Tipo is passed through to bll.BuscaProduto. The kit flags are reset to "N" first, so a
        /// lookup that finds nothing or fails leaves them at "N".
        /// </summary>
        private void BuscaProduto(String Tipo)
        {
            // PermitirAltPrecoVenda stays "N" when no product is found, so at the end only the
            // global setting can enable the sold-price box.
            String PermitirAltPrecoVenda = "N";
            ProdutoKit = "N";
            Produto_kit_insumos = "N";
            try
            {
                // Sale type 1 is used when the combo shows no text. Otherwise SelectedValue is
                // cast to Int32, which needs the combo's value to be a boxed int.
                Int32 IdTipoVenda = 1;
                if (ctl_tipo_venda_id.Text != "")
                {
                    IdTipoVenda = (Int32)ctl_tipo_venda_id.SelectedValue;
                }
                // This call must come before the price choice below, because it sets TipoPreco and
                // IdTabelPreco. If the sale type is not found, those fields keep the values from
                // an earlier call.
                CarregaDadosTipoVenda(IdTipoVenda);

                Produto produto = bll.BuscaProduto(ctl_produto_id.Text, Tipo);
                // Reset to 0 so that SalvarItem's fraction check sees 0 when no product is found.
                _unidade_medida_id = 0;
                if (produto != null)
                {
                    ctl_ean.Text = produto.ean_principal;
                    ProdutoKit = produto.produto_kit;
                    Produto_kit_insumos = produto.produto_kit_insumos;

                    //Caso o campo produto_id estiver vazio de acordo com o codigo infomado na caixa de texto eh preenchido.
                    if (Tipo == "E")
                    {
                        // With Tipo "E" the box is overwritten with the found produto_id; with "C"
                        // it is left as typed.
                        ctl_produto_id.Text = produto.produto_id.ToString();
                    }

                    txtProduto.Text = produto.nome_produto;
                    _unidade_medida_id = produto.unidade_medida_id;
                    lbl_unidade_medida.Text = produto.UnidadeMedida;
                    // Each TipoPreco from "1" to "7" selects one price column, rounded to 2
                    // places, into both the list price and the sold price. Any other non-empty
                    // value leaves both boxes with their previous text.
                    if (TipoPreco == "1")
                    {
                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda, 2).ToString();
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda, 2).ToString();

                    }
                    if (TipoPreco == "2")
                    {

                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda2, 2).ToString();
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda2, 2).ToString();
                    }
                    if (TipoPreco == "3")
                    {
                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda3, 2).ToString();
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda3, 2).ToString();
                    }
                    if (TipoPreco == "4")
                    {
                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda4, 2).ToString();
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda4, 2).ToString();
                    }
                    if (TipoPreco == "5")
                    {
                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda5, 2).ToString();
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda5, 2).ToString();
                    }
                    if (TipoPreco == "6")
                    {
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_atacado, 2).ToString();
                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_atacado, 2).ToString();
                    }
                    if (TipoPreco == "7")
                    {
                        ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_especial, 2).ToString();
                        ctl_preco_venda.Text = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_especial, 2).ToString();
                    }

                    // An empty TipoPreco applies the sale type's price table as a percentage on
                    // preco_venda. A price of 10.00 with 5 gives 10.00 + 10.00 * 5 / 100 = 10.50,
                    // and with -10 it gives 9.00.
                    if (TipoPreco == "")
                    {
                        decimal percTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                        decimal precoVendaComTabela = UteisForms.ArredonaDecimal(produto.ProdutoCusto.preco_venda + (((produto.ProdutoCusto.preco_venda) * (percTabelaPreco)) / 100), 2);

                        ctl_preco_venda.Text = precoVendaComTabela.ToString();
                        ctl_preco_vendido.Text = precoVendaComTabela.ToString();
                    }

                    // The enabled state set here is overwritten by the block after the if/else,
                    // which also weighs the product's own flag.
                    if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
                    {
                        ctl_preco_vendido.Enabled = true;
                    }
                    else
                    {
                        ctl_preco_vendido.Enabled = false;
                    }

                    // custo_fornecedor1 is shown without rounding, unlike the sale prices above.
                    ctl_preco_custo.Text = produto.ProdutoCusto.custo_fornecedor1.ToString();
                    // With no stock location chosen, the pre-sale default from ConfiguracaoSistema
                    // is selected before the cast below; unboxing a null SelectedValue to int
                    // would throw.
                    if (txtLocalEstoque.SelectedValue == null)
                    {
                        txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                    }
                    int localestoqueId = (int)txtLocalEstoque.SelectedValue;

                    // Stock is looked up for this product at the chosen location.
                    // ctl_produto_id.Text is parsed again here, after any rewrite made for Tipo
                    // "E".
                    txtEstoque.Text = bll.BuscaEstoque(Convert.ToInt32(ctl_produto_id.Text), localestoqueId).ToString();

                    PermitirAltPrecoVenda = produto.permitir_alteracao_pv_pdv;
                    // The minimum price and the maximum item discount are kept in form fields, not
                    // in boxes.
                    PrecoMinimo = produto.ProdutoCusto.preco_minimo;
                    DescontoMaximoItem = produto.desconto_maximo_venda;

                    if (txtLocalEstoque.SelectedValue == null)
                    {
                        txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                    }


                }
                else
                {
                    // When no product is found, the name is cleared and the list-price box
                    // disabled. The price, EAN and stock boxes keep their previous text.
                    txtProduto.Text = "";
                    ctl_preco_venda.Enabled = false;
                }
                // This block has the final say on the sold-price box: it is enabled when the
                // product allows price changes or the system setting allows them, and disabled
                // otherwise.
                if (PermitirAltPrecoVenda == "S")
                {
                    ctl_preco_vendido.Enabled = true;
                }
                else if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
                {
                    ctl_preco_vendido.Enabled = true;
                }
                else
                {
                    ctl_preco_vendido.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                // A failure in any of the lookups is only shown in a message box. Flags and fields
                // set before the error keep their new values.
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the units M3, M2 and ML, in any letter case, open FrmCubagem. For every unit, and
        /// even when the dialog returns zero, the item total is recomputed at the end.
        /// </summary>
        private void CalcularCubagem()
        {
            if (lbl_unidade_medida.Text.ToUpper() == "M3" || lbl_unidade_medida.Text.ToUpper() == "M2" || lbl_unidade_medida.Text.ToUpper() == "ML")
            {
                FrmCubagem frmcubagem = new FrmCubagem(lbl_unidade_medida.Text);
                frmcubagem.ShowDialog();

                // A calculated quantity of zero or less leaves both the quantity and the
                // observation unchanged.
                if (frmcubagem.ctl_quantidade_calculada.Value > 0)
                {
                    ctl_quantidade.Text = frmcubagem.ctl_quantidade_calculada.Text;
                    // The observation records the dimensions typed in the dialog, joined by " X ".
                    // For M2 with quantity 2, length 3 and width 1.5 it reads "2 X 3 X 1.5".
                    String Resumo = "";
                    if (lbl_unidade_medida.Text.ToUpper() == "M3")
                    {
                        Resumo = frmcubagem.ctl_quantidade.Text + " X " + frmcubagem.ctl_altura.Text + " X " + frmcubagem.ctl_comprimento.Text + " X " +
                            frmcubagem.ctl_largura.Text;
                    }
                    if (lbl_unidade_medida.Text.ToUpper() == "M2")
                    {
                        Resumo = frmcubagem.ctl_quantidade.Text + " X " + frmcubagem.ctl_comprimento.Text + " X " + frmcubagem.ctl_largura.Text;
                    }
                    if (lbl_unidade_medida.Text.ToUpper() == "ML")
                    {
                        Resumo = frmcubagem.ctl_quantidade.Text + " X " + frmcubagem.ctl_comprimento.Text;
                    }

                    ctl_observacao.Text = Resumo;
                }
            }
            calculaTotal();
        }

        /// <summary>
        /// Copies the sale type's price kind and price table id into TipoPreco and IdTabelPreco. A
        /// sale type that is not found leaves both untouched, and an exception is only shown, so
        /// BuscaProduto goes on with the older values.
        /// </summary>
        private void CarregaDadosTipoVenda(Int32 IdTipoVenda)
        {
            try
            {
                TipoVenda tipoVenda = bll.BuscaTipoVenda(IdTipoVenda);
                if (tipoVenda != null)
                {
                    TipoPreco = tipoVenda.tipo_preco;
                    IdTabelPreco = tipoVenda.tabela_preco_id;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The item total is quantity times sold price. txtDescAcres is then added as an amount
        /// when Acréscimo is checked and subtracted when Desconto is checked: 3 × 12.50 = 37.50,
        /// minus 2.50 gives 35.00. If both boxes are checked, the two steps cancel out.
        /// </summary>
        private void calculaTotal()
        {
            Decimal totalItem = 0;
            totalItem = ctl_quantidade.Value * ctl_preco_vendido.Value;
            if (txtAcrescimo.Checked)
            {
                totalItem = totalItem + txtDescAcres.Value;
            }
            if (txtDesconto.Checked)
            {
                totalItem = totalItem - txtDescAcres.Value;
            }
            ctl_total_item.Text = totalItem.ToString();
        }

        /// <summary>
        /// An invalid emission date stops at once with its own message. After that, all four
        /// container checks run even when one fails, and the result is false if any of them failed.
        /// </summary>
        private Boolean ValidaCampoObrigatorio()
        {
            Boolean validacao = true;

            if (!UteisForms.IsDate(ctl_data_emissao.Text))
            {
                MessageBox.Show("Data de Emissão Inválida !.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The containers are found by name in Dados.Controls and tabLancamentoItem.Controls,
            // so renaming those tab pages changes what gets checked.
            if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabDadosOrcamento"]))
            {
                validacao = false;
            }

            if (!UteisForms.campoObrigatorio(this.Dados.Controls["tabDadosEntrega"]))
            {
                validacao = false;
            }


            if (!UteisForms.campoObrigatorio(this))
            {
                validacao = false;
            }

            if (!UteisForms.campoObrigatorio(tabLancamentoItem.Controls["tabPageLancamento1"]))
            {
                validacao = false;
            }



            return validacao;

        }

        /// <summary>
        /// Pressing Enter in the item observation box saves the current item.
        /// </summary>
        private void txtObservacaoItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SalvarItem();
            }
        }

        /// <summary>
        /// Returns true only when both the seller code and name are filled and the static
        /// FrmLoginVendedor.logou flag is true after the modal login closes. An empty seller
        /// returns false without showing the dialog.
        /// </summary>
        private Boolean VerificaSenhaVendedor()
        {
            if (ctl_vendedor_id.Text != "" && txtVendedor.Text != "")
            {
                FrmLoginVendedor frmLoginVendedor = new FrmLoginVendedor(ctl_vendedor_id.Text, txtVendedor.Text);
                frmLoginVendedor.ShowDialog();
                // logou is read from the class, not from the instance, so it holds whatever the
                // last login dialog set.
                if (FrmLoginVendedor.logou == true)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The guards run in order, and each one returns early: seller password, closed budget,
        /// whole-number check for non-fractional units, quantity above zero, and required fields.
        /// Only after all of them pass is the header model built and routed to the normal or kit
        /// save.
        /// </summary>
        private void SalvarItem()
        {
            try
            {
                Boolean _retorno = false;
                ctl_observacao.Text = ctl_observacao.Text.Trim();
                // The password is asked only when the setting is "S" and lblTotalRegistro shows 0,
                // the first item of a budget. The && short-circuits, so the login dialog opens
                // only in that case. lblTotalRegistro must hold an integer, or Convert.ToInt32
                // throws.
                if ((ConfiguracaoSistema.solicitar_senha_vendedor == "S" && Convert.ToInt32(lblTotalRegistro.Text) == 0 && !VerificaSenhaVendedor()))
                {
                    txtProduto.Focus();
                    return;
                }
                if (lblSituacaoOrcamento.Text == "Fechada")
                {
                    MessageBox.Show("Orçamento Finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // _unidade_medida_id comes from the last BuscaProduto call and is 0 when no
                // product was found.
                string unidademedidafracionada = UteisNFCe.UnidadeMedidaFracionada(_unidade_medida_id);

                if (unidademedidafracionada == "N")
                {
                    // For example, a quantity of 2.5 on a unit flagged "N" is refused, and focus
                    // goes back to the quantity box.
                    if (!UteisForms.VerificaNumeroInteiro(ctl_quantidade.Text))
                    {
                        MessageBox.Show("Este produto não pode ser vendido fracionado !\nPara vende-lo fracionado. Altera no Cadastro da UN_MEDIDA no Retaguarda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ctl_quantidade.Focus();
                        return;
                    }
                }

                if (ctl_quantidade.Value <= 0)
                {
                    MessageBox.Show("Quantidade Invalida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_ean.Focus();
                    return;
                }

                if (!ValidaCampoObrigatorio())
                {
                    ctl_ean.Focus();
                    return;
                }

                Int32 IdTipoVenda = 1;
                if (ctl_tipo_venda_id.Text != "")
                {
                    IdTipoVenda = (Int32)ctl_tipo_venda_id.SelectedValue;
                }

                // The header is rebuilt from the form on every save. ctl_pessoa_id and
                // ctl_vendedor_id must hold integers, since Convert.ToInt32 throws on empty text
                // and the catch below then shows the message.
                Orcamento model = new Orcamento();
                model.empresa_id = UteisEmpresa.IdEmpresa;
                model.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                model.Pessoa = txtPessoa.Text;
                model.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                model.entrega_cep = ctl_entrega_cep.Text;
                model.entrega_logradouro = ctl_entrega_logradouro.Text;
                model.entrega_numero = ctl_entrega_numero.Text;
                model.entrega_complemento = ctl_entrega_complemento.Text;
                model.entrega_referencia = ctl_entrega_referencia.Text;
                model.entrega_telefone = ctl_entrega_telefone.Text;
                model.entrega_bairro = ctl_entrega_bairro.Text;
                model.entrega_codibge = ctl_entrega_codibge.Text;
                model.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                model.observacao = txtObservacao.Text;
                model.subtotal = ctl_subtotal.Value;
                model.acrescimos = ctl_acrescimos.Value;
                model.descontos = ctl_descontos.Value;
                model.total_orcamento = ctl_total_orcamento.Value;
                model.peso = ctl_peso.Value;
                model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                model.tipo_venda_id = IdTipoVenda;
                // Every save from here sends romaneio_id and rota_id as 0, status "A" and venda
                // "V"; DataValidade is always null on this path.
                model.romaneio_id = 0;
                model.rota_id = 0;
                model.status_orcamento = "A";
                model.venda = "V";

                DateTime? DataValidade = null;

                String _acao = "";
                // An empty id box means a new budget ("Incluir") with no previous reservation.
                // Otherwise the existing id goes into the shared OrcamentoBll.orcamento_id and
                // _acao stays empty.
                if (ctl_orcamento_id.Text == "")
                {
                    _acao = "Incluir";
                    ReservarEstoqueAnterior = "N";
                }
                else if (ctl_orcamento_id.Text != "")
                {
                    OrcamentoBll.orcamento_id = Convert.ToInt32(ctl_orcamento_id.Text);
                    _acao = "";
                }

                // The normal save covers non-kits and kits flagged with insumos; the kit save
                // covers only kit "S" with insumos "N". A flag holding any other value matches
                // neither branch, so _retorno stays false and nothing is saved.
                if (ProdutoKit == "N" || Produto_kit_insumos == "S")
                {
                    _retorno = VendaNormal(model, _acao, DataValidade);
                }

                if (ProdutoKit == "S" && Produto_kit_insumos == "N")
                {
                    string TipoTabelaPreco = "";
                    Decimal PerDescAcre = 0;
                    String ReservarEstoque = "N";
                    // When both boxes are checked, "D" wins because it is assigned last.
                    if (txtAcrescimo.Checked == true)
                    {
                        TipoTabelaPreco = "A";
                    }
                    if (txtDesconto.Checked == true)
                    {
                        TipoTabelaPreco = "D";
                    }

                    PerDescAcre = txtPerDescAcre.Value;
                    if (ctl_reservar_estoque.Checked)
                    {
                        ReservarEstoque = "S";
                    }

                    _retorno = VendaKit(model, _acao, this.Name, Convert.ToInt32(ctl_produto_id.Text), TipoTabelaPreco, PerDescAcre, ctl_observacao.Text, ctl_quantidade.Value, DataValidade, ReservarEstoque, IdTipoVenda);
                }


                // After a successful save, OrcamentoBll.orcamento_id holds the budget id. The
                // items are reloaded, the id is written to the box and the header totals are
                // recomputed. The shared id is then set back to 0, so a later save with an empty
                // id box starts from 0.
                if (_retorno)
                {
                    carregaOrcamentoItens(OrcamentoBll.orcamento_id);
                    AtualizaRegistro("A", null, null);
                    ctl_orcamento_id.Clear();
                    ctl_orcamento_id.Text = OrcamentoBll.orcamento_id.ToString();
                    AtualizaCabecalho(IdOrcamento);
                    ctl_orcamento_id.Clear();
                    ctl_orcamento_id.Text = OrcamentoBll.orcamento_id.ToString();
                    OrcamentoBll.orcamento_id = 0;

                    // The sale type is locked after a saved item and Desconto is forced on. Focus
                    // ends on ctl_ean, because the second Focus call wins.
                    ctl_tipo_venda_id.Enabled = false;
                    txtDesconto.Checked = true; //desconto marcado permanetemente.
                    ctl_produto_id.Focus();
                    ctl_ean.Focus();
                    limpaDadosItens();
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sums subtotal, discounts, additions and total over the grid rows by fixed column indexes
        /// (9, 10, 17, 18), so reordering the grid columns changes which values are summed.
        /// Convert.ToDecimal returns 0 for a null cell, and an exception is rethrown to the caller.
        /// </summary>
        private Boolean AtualizaTotias()
        {
            Boolean _retorno = true;
            try
            {
                decimal subtotal = 0;
                decimal descontos = 0;
                decimal acrescimos = 0;
                decimal total = 0;


                for (int row = 0; row < gridOrcamentoItem.Rows.Count; row++)
                {
                    subtotal = subtotal + Convert.ToDecimal(gridOrcamentoItem.Rows[row].Cells[9].Value);
                    descontos = descontos + Convert.ToDecimal(gridOrcamentoItem.Rows[row].Cells[10].Value);
                    total = total + Convert.ToDecimal(gridOrcamentoItem.Rows[row].Cells[18].Value);
                    acrescimos = acrescimos + Convert.ToDecimal(gridOrcamentoItem.Rows[row].Cells[17].Value);
                }

                _retorno = true;
            }

            catch (Exception Ex)
            {

                _retorno = false;
                throw Ex;
            }

            return _retorno;
        }

        /// <summary>
        /// Recomputes the header totals in the database from orcamento_item. The subtotal uses
        /// quantity times the price rounded to 4 places, and additions are rounded to 2. ISNULL
        /// gives 0 for a budget with no items. Items 2 × 10.00 with discount 1.00 and 1 × 5.00 with
        /// addition 0.50 give a subtotal of 25.00, discounts of 1.00, additions of 0.50 and a total
        /// of 24.50.
        /// </summary>
        private void AtualizaCabecalho(int IdOrcamento)
        {
            try
            {
                UteisDB.ExecutaComandoSQl
                            (" Update orcamento set subtotal = (SELECT ISNULL(SUM(quantidade * ROUND(preco_vendido,4)), 0) " +
                             " FROM orcamento_item " +
                             " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                             ", acrescimos =  " +
                             "(SELECT ISNULL(SUM(ROUND(acrescimos,2)),0) " +
                             " FROM orcamento_item " +
                             " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                             ",descontos =  " +
                             "(SELECT ISNULL(SUM(descontos),0) " +
                             " FROM orcamento_item " +
                             " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                             ",	total_orcamento =  " +
                             "(SELECT " +
                             "(ISNULL(SUM(((quantidade * ROUND(preco_vendido,4)) - ROUND(descontos,2))	" +
                             "	+ ROUND(acrescimos,2)),0))" +
                             "	FROM orcamento_item " +
                             "	WHERE orcamento_item.orcamento_id = orcamento.orcamento_id)" +
                             "	WHERE orcamento.orcamento_id = " + IdOrcamento);

                // Weight is the sum of product weight times quantity, each rounded to 3 places, or
                // 0 with no items. It runs as a second command after the totals, and IdOrcamento
                // is an int, so only digits are joined into the SQL.
                UteisDB.ExecutaComandoSQl(" Update orcamento set peso = ISNULL((SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade,3)) ,0) FROM orcamento_item (nolock) a inner join produto b (nolock) " +
                                                      " on a.produto_id = b.produto_id WHERE a.orcamento_id = orcamento.orcamento_id),0) " +
                                                      "  WHERE orcamento.orcamento_id = " + IdOrcamento);
            }
            catch (Exception)
            {

                // Errors go up to the caller; from SalvarItem they reach its message box.
                throw;
            }

        }

        /// <summary>
        /// Delegates the kit save to bll.SalvaNotaKit and adds QuantidadeAnterior and
        /// ReservarEstoqueAnterior from form fields. An exception is shown and false is returned,
        /// so SalvarItem skips its refresh steps.
        /// </summary>
        private Boolean VendaKit(POJOS.Orcamento model, string _acao, string NomeForm, Int32 IdProdutoKit, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, String ReservarEstoque, Int32 IdTipoVenda)
        {
            Boolean _retorno = false;
            try
            {
                _retorno = bll.SalvaNotaKit(model, _acao, NomeForm,IdProdutoKit, Tipo,Percentual, Observacao, Quantidade, DataValidade,ReservarEstoque,IdTipoVenda, QuantidadeAnterior, ReservarEstoqueAnterior);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return _retorno;

        }

    }
}
