/*
 * Supplies the customer, seller and product lookups and the item-saving logic of the service order
 * detail form. F2/Enter keys and TextChanged events open modal search dialogs or load a person or
 * product into the item fields. BuscaProduto first reloads the sale type's price mode (TipoPreco,
 * IdTabelPreco) through CarregaDadosTipoVenda, then fills price, cost and stock and decides
 * whether the sold price may be edited. SalvarItem runs its checks in order, builds an
 * OrdemServico from the header controls and saves it as a normal or kit item. After a successful
 * save it reloads the grid, recomputes the header totals and resets the static
 * OrdemServicoBLL.ordem_servico_id to 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using POJOS;
using UTEIS;
using FORMSPADRAO;
using BLL;

namespace PDV
{
    public partial class FrmOrdemServicoDetalhe : FrmCadPadraoDetalhes
    {
        #region métodos pessoa

        /// <summary>
        /// Opens the person search limited to active rows whose Tipo_Cliente is 'S', and puts the
        /// chosen code into ctl_pessoa_id.
        /// </summary>
        void carregaPesquisaPessoa()
        {           
            // Maps each searchable caption to the SQL expression it filters on. Only these five
            // captions have a mapping; Endereço, Bairro and Cidade are shown in the grid but have
            // no entry here.
            Hashtable colunasBusca = new Hashtable();
            colunasBusca.Add("Código", "P.pessoa_id");
            colunasBusca.Add("Cód. Ant.", "P.codigo_migracao");
            colunasBusca.Add("Nome", "P.nome_pessoa");
            colunasBusca.Add("Razão Social", "P.razao_social");
            colunasBusca.Add("CPF|CNPJ", "PD.cpfcnpj");

            // One grid layout entry per SELECT column, in the same order as the query: eight
            // entries for eight columns. Width is given in text, and only the Código column sets
            // AlinharColuna to "X".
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

            // NOLOCK reads pessoa without taking shared locks. Because all four joins are INNER, a
            // person is listed only with at least one address, document and contact row and an
            // address whose codibge matches a cidade. A person with two addresses or documents
            // appears once per combination.
            string comandoSqlBusca = " SELECT P.pessoa_id  ,"
                                   + " P.codigo_migracao ,"
                                   + " P.nome_pessoa ,"
                                   + " P.razao_social ,"
                                   + " PD.cpfcnpj,"
                                   + " PE.logradouro,"
                                   + " PE.bairro,"
                                   + " C.nome_cidade"
                                   + " FROM pessoa P (NOLOCK) "
                                   + "      INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id)      "
                                   + "      INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)    "
                                   + "      INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id)      "
                                   + "      INNER JOIN cidade C ON (C.cod_cidade = PE.codibge)             "
                                   + " WHERE P.INATIVO = 'N' AND Tipo_Cliente = 'S'  ";

            // The text already typed in txtPessoa is passed as the starting filter, and
            // Nome/P.nome_pessoa is passed as the default search column.
            FrmPesquisaPadrao frmPesquisa = new FrmPesquisaPadrao("FrmOrdemServicoDetalhe", "detalhe", colunasBusca, txtPessoa.Text, "Código", "pessoa", al_colunasPesquisa, comandoSqlBusca, "Nome", "P.nome_pessoa", 0, "R", "", true);
            frmPesquisa.ShowDialog();
            // After the modal dialog closes, the code is read from the shared
            // ConfiguracaoSistema.CodigoSelecionado. Assigning it raises the box's TextChanged
            // event when the value differs.
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

        #endregion

        #region métodos Vendedor
      
        /// <summary>
        /// Reuses one search for sellers and technicians. Tipo 0 filters tipo_vendedor = 'S', seeds
        /// the filter from txtVendedor and fills ctl_vendedor_id. Any other value filters
        /// tipo_tecnico = 'S', seeds from ctl_nome_tecnico and fills ctl_tecnico_id.
        /// </summary>
        void carregaPesquisaVendedor(int Tipo)
        {
            Hashtable colunasBusca = new Hashtable();
            colunasBusca.Add("Código", "P.pessoa_id");
            colunasBusca.Add("Nome", "P.nome_pessoa");
            colunasBusca.Add("Razão Social", "P.razao_social");
            colunasBusca.Add("CPF|CNPJ", "PD.cpfcnpj");

            // Four layout entries match the four SELECT columns below, in order.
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


            string filtroPadraoPesquisa = "";
            string where = "";
            if (Tipo == 0)
            {                
                where = " WHERE P.tipo_vendedor = 'S'  ";
                filtroPadraoPesquisa = txtVendedor.Text;
            }
            else
            {              
                where = " WHERE P.tipo_tecnico = 'S'  ";
                filtroPadraoPesquisa = ctl_nome_tecnico.Text;
            }

            // Only pessoa_documento is joined here, so a seller or technician without a document
            // row is not listed. There is no INATIVO filter as in the customer search.
            string comandoSqlBusca = " SELECT P.pessoa_id  ,"
                                   + " P.nome_pessoa ,"
                                   + " P.razao_social ,"
                                   + " PD.cpfcnpj FROM pessoa P (NOLOCK) "
                                   + "   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) " + where;

            FrmPesquisaPadrao frmPesquisa = new FrmPesquisaPadrao("FrmOrdemServicoDetalhe", "detalhe", colunasBusca, filtroPadraoPesquisa, "Código", "pessoa", al_colunasPesquisa, comandoSqlBusca, "Nome", "P.nome_pessoa", 0, "R", "", true);
            frmPesquisa.ShowDialog();

            // The same Tipo decides which id box receives the selected code, so the search filter
            // and the target box stay paired.
            if (Tipo == 0)
            {
                ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_vendedor_id.Focus();
            }
            else
            {
                ctl_tecnico_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_tecnico_id.Focus();
            }
        }

        #endregion

        #region txtVendedor

        /// <summary>
        /// F2 always opens the seller search. Enter opens it only while ctl_vendedor_id is still
        /// empty, so pressing Enter after choosing a seller does not reopen the dialog.
        /// </summary>
        private void txtVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor(Tipo: 0);
            }

            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_vendedor_id.Text == "")
                {
                    carregaPesquisaVendedor(Tipo: 0);
                }
            }
        }
               

        #endregion

        #region EanPadrao

        /// <summary>
        /// Lets through only digits and backspace (char 8). Every other key, including '.', '-' and
        /// letters, is swallowed by setting Handled.
        /// </summary>
        private void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        #endregion       

        #region TextChanged
            
        /// <summary>
        /// Each change of a non-empty seller id reloads the seller through buscaPessoa with kind
        /// "V". The text must parse as an Int32; an empty box is skipped.
        /// </summary>
        private void txtCodVendedor_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                buscaPessoa(Convert.ToInt32(ctl_vendedor_id.Text), "V");
            }
        }

        #endregion

        #region BuscaProduto                 

        /// <summary>
        /// Any non-empty product id reloads the product by code, Tipo "C".
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto(Tipo: "C");
            }
        }

        /// <summary>
        /// Loads a product into the item fields. Tipo is passed through to bll.BuscaProduto; with
        /// "E" the found product's id is written back into ctl_produto_id. The final decision on
        /// editing the sold price is made after the if/else, so it also applies when no product is
        /// found.
        /// </summary>
        private void BuscaProduto(string Tipo)
        {
            // Stays "N" when no product is found, so the editability check below then falls back
            // to the global setting.
            string PermiteAlterarPreco = "N";
            try
            {
                // Falls back to sale type 1 when the combo is empty, so the price mode is always
                // reloaded before prices are read.
                int IdTipoVenda = 1;   
                if (ctl_tipo_venda_id.Text !="")
                {
                    IdTipoVenda = (int) ctl_tipo_venda_id.SelectedValue;
                }
                // Must run before the price branches, which read TipoPreco and IdTabelPreco as set
                // here.
                CarregaDadosTipoVenda(IdTipoVenda);

                POJOS.Produto pojoProduto = bll.BuscaProduto(ctl_produto_id.Text, Tipo);                           

                // Reset before the lookup, so a failed search does not leave the previous
                // product's unit for the fractional-quantity check in SalvarItem.
                _unidade_medida_id = 0;
                if (pojoProduto != null)
                {
                    // Each newly loaded product starts at quantity 1, and the EAN and kit flag
                    // follow the product.
                    ctl_quantidade.Text = "1";
                    ctl_ean.Text = pojoProduto.ean_principal;
                    ProdutoKit = pojoProduto.produto_kit;
                    if (Tipo == "E")
                    {
                        // Assigning the id raises TextChanged on ctl_produto_id when the value
                        // differs.
                        ctl_produto_id.Text = pojoProduto.produto_id.ToString();
                        
                    }

                    txtProduto.Text = pojoProduto.nome_produto;
                    _unidade_medida_id = pojoProduto.unidade_medida_id;               
                    lbl_unidade_medida.Text = pojoProduto.UnidadeMedida;

                    
                    // TipoPreco "1" to "7" select preco_venda, preco_venda2 to preco_venda5,
                    // preco_especial and preco_atacado. The value is rounded to 2 places and
                    // copied to both the list price and the sold price. Any other non-empty
                    // TipoPreco leaves both boxes unchanged.
                    if (this.TipoPreco == "1"){ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda, 2).ToString();ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda, 2).ToString();}
                    if (this.TipoPreco == "2") { ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda2, 2).ToString(); ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda2, 2).ToString(); }
                    if (this.TipoPreco == "3") { ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda3, 2).ToString(); ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda3, 2).ToString(); }
                    if (this.TipoPreco == "4") { ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda4, 2).ToString(); ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda4, 2).ToString(); }
                    if (this.TipoPreco == "5") { ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda5, 2).ToString(); ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_venda5, 2).ToString(); }
                    if (this.TipoPreco == "6") { ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_especial, 2).ToString(); ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_especial, 2).ToString(); }
                    if (this.TipoPreco == "7") { ctl_preco_venda.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_atacado, 2).ToString(); ctl_preco_vendido.Text = UteisForms.ArredonaDecimal(pojoProduto.ProdutoCusto.preco_atacado, 2).ToString(); }

                    // An empty TipoPreco applies the price table's percentage to preco_venda. For
                    // example, 100.00 with 10 gives 100 + 1000/100 = 110.00, and with -5 gives
                    // 95.00.
                    if (this.TipoPreco == "")
                    {
                        Decimal porcentagemTabelaPreco = bll.BuscaTabelaPreco(this.IdTabelPreco);
                        Decimal precoVenda = UteisForms.ArredonaDecimal((pojoProduto.ProdutoCusto.preco_venda + ((pojoProduto.ProdutoCusto.preco_venda * porcentagemTabelaPreco) / 100)), 2);
                        ctl_preco_venda.Text = precoVenda.ToString();
                        ctl_preco_vendido.Text = precoVenda.ToString();
                    }

                    if (ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
                    {
                        ctl_preco_vendido.Enabled = true;
                    }
                    else
                    {
                        ctl_preco_vendido.Enabled = false;
                    }

                    // The cost box shows custo_fornecedor1 unrounded.
                    ctl_preco_custo.Text = pojoProduto.ProdutoCusto.custo_fornecedor1.ToString(); 

                    // With no stock location chosen, the pre-sale location from
                    // ConfiguracaoSistema is selected. If SelectedValue is still null, the int
                    // cast below throws and the catch shows the message.
                    if (txtLocalEstoque.SelectedValue ==null)
                    {
                        txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                    }

                    int LocalProduto = (int)txtLocalEstoque.SelectedValue;

                    // The stock shown is for the current product id and the location selected
                    // above.
                    txtEstoque.Text = bll.BuscaEstoque(Convert.ToInt32(ctl_produto_id.Text), LocalProduto).ToString();

                    // The product's own permission and limits are kept: PrecoMinimo and
                    // DescontoMaximoItem stay on the form for later item checks.
                    PermiteAlterarPreco = pojoProduto.permitir_alteracao_pv_pdv;
                    this.PrecoMinimo = pojoProduto.ProdutoCusto.preco_minimo;
                    this.DescontoMaximoItem = pojoProduto.desconto_maximo_venda;

                    if (txtLocalEstoque.SelectedValue == null)
                    {
                        txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                    }
                }
                else
                {
                    // No product: the name is cleared and the list price box is disabled. The
                    // price, EAN and quantity boxes keep what they held.
                    txtProduto.Text = "";
                    ctl_preco_venda.Enabled = false;                   
                     
                }
               
                // The product flag "S" enables the sold price box. Otherwise the global
                // PermiteAlterarPrecoVenda decides, which overrides the enable/disable set earlier
                // inside the found-product branch.
                if (PermiteAlterarPreco == "S")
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
            catch (Exception ex)
            {
                // Any error in the lookup, including a failed int cast, is shown in a dialog and
                // not rethrown.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        #endregion

        #region Cubagem

        /// <summary>
        /// For units M3 or M2 (compared in upper case), opens FrmCubagem and takes its calculated
        /// quantity. The item total is recalculated every time, also for other units.
        /// </summary>
        private void CalcularCubagem()
        {
            if (lbl_unidade_medida.Text.ToUpper() == "M3" || lbl_unidade_medida.Text.ToUpper() == "M2")
            {
                FrmCubagem frmCubagem = new FrmCubagem(lbl_unidade_medida.Text);
                frmCubagem.ShowDialog();
        
                // A calculated quantity of 0 or less keeps the current quantity and observation.
                if (frmCubagem.ctl_quantidade_calculada.Value > 0)
                {
                    ctl_quantidade.Text = frmCubagem.ctl_quantidade_calculada.Text;

                    string Observacao = "";
                    if (lbl_unidade_medida.Text.ToUpper() == "M3")
                    {
                        // Records the measurements as the observation. For example, quantity 2,
                        // height 0.5, length 3 and width 1 give "2 X 0.5 X 3 X 1"; M2 omits the
                        // height, giving "2 X 3 X 1".
                        Observacao = frmCubagem.ctl_quantidade.Text + " X "
                                   + frmCubagem.ctl_altura.Text + " X "
                                   + frmCubagem.ctl_comprimento.Text + " X "
                                   + frmCubagem.ctl_largura.Text;
                    }

                    if (lbl_unidade_medida.Text.ToUpper() == "M2")
                    {
                        Observacao = frmCubagem.ctl_quantidade.Text + " X "
                                   + frmCubagem.ctl_comprimento.Text + " X "
                                   + frmCubagem.ctl_largura.Text;
                    }

                    ctl_observacao.Text = Observacao;
                }              
            }

            calculaTotal();
        }

        #endregion

        #region CarregaDadosTipoVenda    

        /// <summary>
        /// Traz os dados da tabela tipo de venda apartir do código informado.
        /// </summary>
        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            // When the sale type is not found, TipoPreco and IdTabelPreco keep their previous
            // values, and BuscaProduto prices with those. Errors are only shown.
            try
            {
                TipoVenda pojoTipoVenda = bll.BuscaTipoVenda(IdTipoVenda);
                if (pojoTipoVenda != null)
                {
                    this.TipoPreco = pojoTipoVenda.tipo_preco;
                    this.IdTabelPreco = pojoTipoVenda.tabela_preco_id;                   
                }              

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region EVENTOS DE VALIDAÇÃO

        #region calculaTotal
        /// <summary>
        /// Total = quantity × sold price, then plus or minus the amount in txtDescAcres (an amount,
        /// not a percent). For example, 3 × 10.50 = 31.50; with acréscimo 2.00 the total is 33.50,
        /// with desconto 2.00 it is 29.50. If both boxes are checked, both apply and cancel out.
        /// </summary>
        void calculaTotal()
        {   
            decimal valorTotal = 0;            
            valorTotal = ctl_quantidade.Value * ctl_preco_vendido.Value;

            if (txtAcrescimo.Checked == true)
            {
                valorTotal = valorTotal + txtDescAcres.Value;
            }

            if (txtDesconto.Checked == true)
            {
                valorTotal = valorTotal - txtDescAcres.Value;
            }
            ctl_total_item.Text = valorTotal.ToString();
        }
        
        #endregion

        /// <summary>
        /// The date and brand checks stop at the first failure with their own message.
        /// </summary>
        bool ValidaCampoObrigatorio()
        {
            bool validacao = true;

            if (UteisForms.IsDate(ctl_data_emissao.Text) == false)
            {
                MessageBox.Show("Data de Emissão Inválida !.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (UteisForms.IsDate(ctl_data_entrada.Text) == false)
            {
                MessageBox.Show("Data de Entrada Inválida !.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (ctl_marca_id.SelectedIndex == -1)
            {
                MessageBox.Show("Informe a Marca !.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The three container checks are each run without short-circuiting, so every container
            // can mark its own missing fields. The result is false if any of them fails.
            if (UteisForms.campoObrigatorio(Dados.Controls["tabDadosOrcamento"]) == false)
            {
                validacao = false;
            }

            if (UteisForms.campoObrigatorio(objContainer: this) == false)
            {
                validacao = false;
            }

            if (UteisForms.campoObrigatorio(tabLancamentoItem.Controls["tabPageLancamento1"]) == false)
            {
                validacao = false;
            }        

            return validacao;
        }

        #endregion

        #region métodos item
             
        /// <summary>
        /// Enter in the item observation box saves the item.
        /// </summary>
        private void txtObservacaoItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SalvarItem();
            }            
        }

        /// <summary>
        /// Returns true only when both seller id and name are filled and the static
        /// FrmLoginVendedor.logou is true after the login dialog closes. With no seller chosen, it
        /// returns false without asking.
        /// </summary>
        bool VerificaSenhaVendedor()
        {
            if (ctl_vendedor_id.Text != "" && txtVendedor.Text != "")
            {
                FrmLoginVendedor frmLogin = new FrmLoginVendedor(ctl_vendedor_id.Text, txtVendedor.Text);
                frmLogin.ShowDialog();
                if (FrmLoginVendedor.logou == true)
                {
                    return true;
                }

                return false;
            }
            return false;
        }


        /// <summary>
        /// The checks run in a fixed order and each returns early: seller password, closed order,
        /// fractional quantity, quantity above zero, required fields, technician for services. Only
        /// then is the model built and saved.
        /// </summary>
        private void SalvarItem()
        {            
            try
            {
                bool retorno = false;

                // Trimmed before any check, so a blank-only observation is stored as empty.
                ctl_observacao.Text = ctl_observacao.Text.Trim();

                // The seller password is required only while lblTotalRegistro reads 0, that is,
                // for the first item of the grid. That text must parse as an Int32.
                if (ConfiguracaoSistema.solicitar_senha_vendedor == "S" && Convert.ToInt32(lblTotalRegistro.Text) == 0)
                {
                    if (VerificaSenhaVendedor() == false)
                    {
                        txtProduto.Focus();
                        return;
                    }
                }                

                if (lblSituacaoOrcamento.Text == "Fechada")
                {
                    MessageBox.Show("Ordem de Serviço Finalizado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // _unidade_medida_id comes from the last BuscaProduto. For a unit that does not
                // allow fractions, a quantity such as 1.5 is rejected before the zero check.
                if (UteisNFCe.UnidadeMedidaFracionada(_unidade_medida_id) == "N") ///quando a variavel é igual a N a unido medida não pode fracionada.
                {
                    if (UteisForms.VerificaNumeroInteiro(ctl_quantidade.Text) == false)
                    {
                        MessageBox.Show("Este produto não pode ser vendido fracionado !" + "\n" + "Para vende-lo fracionado. Altera no Cadastro da UN_MEDIDA no Retaguarda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

                if (ValidaCampoObrigatorio() == false)
                {                  
                    ctl_ean.Focus();
                    return;
                }        

                int IdTipoVenda = 1;                
                // A service item needs a technician; the technician tab is brought forward so it
                // can be filled.
                if (ctl_servico.Checked == true && ctl_tecnico_id.Text=="")
                {                    
                    MessageBox.Show("Informe o Técnico !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tabLancamentoItem.SelectedTab = tabTecnico;
                    return;

                }

                if (ctl_tipo_venda_id.Text != "")
                {
                    IdTipoVenda = (int)ctl_tipo_venda_id.SelectedValue;
                }
                OrdemServico model = new OrdemServico();
                model.empresa_id = UteisEmpresa.IdEmpresa;

                // Person, seller, dates and brand are converted without further checks. They rely
                // on ValidaCampoObrigatorio having passed, and a failed conversion lands in the
                // catch.
                model.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                model.nome_cliente = txtPessoa.Text;
                model.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                model.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                model.data_abertura = Convert.ToDateTime(ctl_data_entrada.Text);
                model.observacao = txtObservacao.Text;
                model.subtotal = ctl_subtotal.Value;
                model.descontos = ctl_descontos.Value;
                model.total = ctl_total_orcamento.Value;   
                model.numero_serie = ctl_numero_serie.Text;

                // An empty mileage is stored as 0.
                if (ctl_kilometragem.Text != "")
                {
                    model.kilometragem = Convert.ToInt32(ctl_kilometragem.Text);
                }
                else
                {
                    model.kilometragem = 0;
                }
                

                model.modelo = ctl_modelo.Text;
                model.placa = ctl_placa.Text;
                model.defeito_reclamado = ctl_defeito_reclamado.Text;

                model.marca_id = (int)ctl_marca_id.SelectedValue;
                model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                model.tipo_venda_id = IdTipoVenda;
                // Each save sends status "A" for the order.
                model.status_ordem_servico = "A";

                string acao = "";

                // An empty order id means a new order: the action is "Incluir" and the previous
                // stock reservation is set to "N". Otherwise the existing id is placed in the
                // static OrdemServicoBLL.ordem_servico_id and the action stays empty.
                if (ctl_ordem_servico_id.Text == "")
                {
                    acao = "Incluir";
                    this.ReservarEstoqueAnterior = "N";
                }
                else if (ctl_ordem_servico_id.Text != "")
                {
                    OrdemServicoBLL.ordem_servico_id = Convert.ToInt32(ctl_ordem_servico_id.Text);
                    acao = "";                       
                }
                
                

                // ProdutoKit is set by BuscaProduto. Only "N" and "S" lead to a save; any other
                // value leaves retorno false, so nothing after it runs.
                if (ProdutoKit=="N")
                {                  
                    retorno = VendaNormal(model, acao, null);
                }

                if (ProdutoKit == "S")
                {                   
                    string Tipo = "";
                    decimal Percentual;
                    Percentual = 0;
                    string ReservarEstoque = "N";
                    // If both boxes are checked, "D" wins because it is assigned last. The
                    // percentage comes from txtPerDescAcre, not from the amount used in
                    // calculaTotal.
                    if (txtAcrescimo.Checked == true)
                    {
                        Tipo = "A";
                    }

                    if (txtDesconto.Checked == true)
                    {
                        Tipo = "D";
                    }

                    Percentual = txtPerDescAcre.Value;

                    if (ctl_reservar_estoque.Checked == true)
                    {
                        ReservarEstoque = "S";
                    }                    
                    
                    // The kit is saved with this form's Name, the product id, the adjustment and
                    // the reservation flag, and the kit id is parsed from ctl_produto_id.
                    retorno = VendaKit(model, acao, this.Name, Convert.ToInt32(ctl_produto_id.Text), Tipo, Percentual,
                                       ctl_observacao.Text, ctl_quantidade.Value, null,
                                       ReservarEstoque, IdTipoVenda);
                }

                if (retorno == true)
                {
                    // The order id is read from the static OrdemServicoBLL.ordem_servico_id, so
                    // these steps must run before it is reset to 0 below.
                    carregaOrcamentoItens(OrdemServicoBLL.ordem_servico_id);
                    AtualizaRegistro("A", null, null);
                    ctl_ordem_servico_id.Clear();
                    // Keeps the order id in the box, so the next item is added to the same order
                    // instead of creating a new one.
                    ctl_ordem_servico_id.Text = OrdemServicoBLL.ordem_servico_id.ToString();//armazena ultimo codigo
                    AtualizaCabecalho(IdOrcamento);//Atualiza cabeçalho do orçamento.(subtotal,desconto,total)
                    OrdemServicoBLL.ordem_servico_id = 0; //zera a variavel do codigo, caso n faça, no proximo orcamento vai dar problema                           
                    // The sale type is locked after the first saved item, so later items are
                    // priced under the same type.
                    ctl_tipo_venda_id.Enabled = false;  
                    txtDesconto.Checked = true;
                    ctl_produto_id.Focus();                  
                    ctl_ean.Focus();
                    limpaDadosItens();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks every grid row and sums columns 9, 10, 18 and 17 into subtotal, desconto, total
        /// and acrescimo. Returns true on success; any conversion error is rethrown.
        /// </summary>
        bool AtualizaTotias()
        {
            bool retorno = true;
            try
            {                
                decimal subtotal;
                subtotal = 0;
                decimal desconto;
                desconto = 0;
                decimal total;
                total = 0;
                decimal acrescimo;
                acrescimo = 0;

                int contador = 0; 
                contador = 0;
                for (; contador < gridOrcamentoItem.Rows.Count; contador++)
                {
                    subtotal = subtotal + Convert.ToDecimal(gridOrcamentoItem.Rows[contador].Cells[9].Value);
                    desconto = desconto + Convert.ToDecimal(gridOrcamentoItem.Rows[contador].Cells[10].Value);
                    total = total + Convert.ToDecimal(gridOrcamentoItem.Rows[contador].Cells[18].Value);
                    acrescimo = acrescimo + Convert.ToDecimal(gridOrcamentoItem.Rows[contador].Cells[17].Value);

                }
                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Recomputes the orcamento header from its orcamento_item rows in one UPDATE. Subtotal
        /// sums quantity × ROUND(price, 4); the discounts and additions are summed; the total is
        /// subtotal − discounts + additions. ISNULL makes an order with no items get 0. For
        /// example, qty 2 at 10.12345 (rounded to 10.1235), discount 1.00 and addition 0.50 give
        /// subtotal 20.2470 and total 19.7470.
        /// </summary>
        private void AtualizaCabecalho(int IdOrcamento)
        {
            try
            {
                UteisDB.ExecutaComandoSQl(" Update orcamento set subtotal = (SELECT ISNULL(SUM(quantidade * ROUND(preco_vendido,4)), 0) " +
                                                                            " FROM orcamento_item " +
                                                                            " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                                        " , acrescimos = (SELECT ISNULL(SUM(ROUND(acrescimos,2)),0) " +
                                                        " FROM orcamento_item" +
                                                        " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " +
                                        " , descontos = (SELECT ISNULL(SUM(descontos),0) " +
                                                        " FROM orcamento_item " +
                                                        " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id)" +
                                        " ,	total_orcamento =  (SELECT(ISNULL(SUM(((quantidade * ROUND(preco_vendido,4)) - ROUND(descontos,2))" +
                                                                    " + ROUND(acrescimos,2)),0)) " +
                                                            " FROM orcamento_item " +
                                                            " WHERE orcamento_item.orcamento_id = orcamento.orcamento_id) " + 
                                     " WHERE orcamento.orcamento_id = " + IdOrcamento.ToString()                               
                                      );
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards to bll.SalvaNotaKit together with the form's QuantidadeAnterior and
        /// ReservarEstoqueAnterior. Any exception is shown in a dialog and false is returned, so
        /// SalvarItem skips its success steps.
        /// </summary>
        bool VendaKit(OrdemServico model, string _acao, string NomeForm, int IdProdutoKit, string Tipo, Decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade, string ReservarEstoque, int IdTipoVenda)
        {            
            bool retorno = false;
            try
            {
                retorno = bll.SalvaNotaKit(model, _acao, NomeForm, IdProdutoKit, Tipo, Percentual, Observacao, Quantidade, DataValidade,
                                                ReservarEstoque, IdTipoVenda, this.QuantidadeAnterior, this.ReservarEstoqueAnterior);                
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retorno;
        }
        #endregion
    }
}
