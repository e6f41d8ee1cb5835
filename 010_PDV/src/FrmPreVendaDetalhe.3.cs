/*
 * Drives the item-entry part of the pre-sale detail form: it loads a product into the item
 * controls, prices it, applies quantity and card discounts, computes the line total, checks stock,
 * and validates the client before the item is saved. buscaProduto must run first, because it fills
 * rmProduto, the promotion flags, txtEstoque and the kit flags that DescontoPorQuantidade,
 * calculaTotal and validaEstoque later read. Client checks go from ValidacaoCliente into
 * verificaLimite, which calls buscaPessoa to fill Limite, SaldoUsado, SaldoDisponivel, Bloqueio
 * and TipoBloqueio before comparing them with the term payments summed by BloqueioParcial.
 * Overrides ask for a supervisor login through FrmLogin and are recorded with auditoria. Errors
 * are mostly shown in a MessageBox rather than thrown, so callers get on with partly updated
 * state.
 */
using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using BLL;
using System.Data.SqlClient;
using DAO;
using DB;
using System.Security.AccessControl;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Loads the product given by IdProduto into the item controls. When Tipo is "E", the found
        /// product's id is written back into ctl_produto_id, because the promotion, card-discount
        /// and stock steps below read the id from that box and not from IdProduto.
        /// </summary>
        private void buscaProduto(string IdProduto, string Tipo)
        {
            try
            {

                
                // The per-item state is reset before any check, so even an empty or non-numeric id
                // clears flags, limits and the read-only lock left by the previous product.
                listaProdutosGrade = null;
                _produtoGrade = false;
                _produtoPromocao = false;
                _quantidade_desconto = 0;
                _desconto_por_quantidade = 0;
                _produto_anvisa = "N";
                PermiterAlterarPV = "N";
                ctl_quantidade.ReadOnly = false;
                _unidade_medida_id = 0;

                if (IdProduto != null && IdProduto != "")
                {
                    // A non-numeric id returns silently, leaving the item state reset but the text
                    // boxes as they were.
                    if (!UteisForms.IsNumeric(IdProduto))
                        return;

                    // Falls back to sale type 1 when the combo has no text, and loads that type's
                    // data before the product lookup.
                    int intTipoVenda = 1;
                    if (ctl_tipo_venda_id.Text != "")
                    {
                        intTipoVenda = (int)ctl_tipo_venda_id.SelectedValue;
                    }
                    CarregaDadosTipoVenda(intTipoVenda);

                    // The product is fetched twice. The local rmProd feeds the rest of this
                    // method, while the rmProduto field keeps the product for
                    // DescontoPorQuantidade, which returns early while it is null.
                    Produto rmProd = bll.BuscaProduto(IdProduto, Tipo);
                    this.rmProduto = bll.BuscaProduto(IdProduto, Tipo);

                    if (rmProd != null)
                    {

                        _produto_anvisa = rmProd.produto_anvisa;
                        _unidade_medida_id = rmProd.unidade_medida_id;
                        lbl_unidade_medida.Text = rmProd.UnidadeMedida;
                        _quantidade_desconto = rmProd.quantidade_desconto;
                        _desconto_por_quantidade = rmProd.desconto_por_quantidade;

                        // Products flagged for ANVISA, and grade-stocked products, lock the
                        // quantity box, so the quantity must come from elsewhere rather than from
                        // typing.
                        if (_produto_anvisa == "S")
                        {
                            ctl_quantidade.ReadOnly = true;
                        }

                        if (rmProd.estoque_grade == "S")
                        {
                            _produtoGrade = true;
                            ctl_quantidade.ReadOnly = true;
                        }
                            

                      

                        ProdutoKit = rmProd.produto_kit;
                        Produto_kit_insumos = rmProd.produto_kit_insumos;

                        if (Tipo == "E")
                            ctl_produto_id.Text = Convert.ToString(rmProd.produto_id);

                        if (ctl_ean.Text == "")
                            ctl_ean.Text = rmProd.ean_principal;
                        txtProduto.Text = rmProd.nome_produto;

                        // TipoPreco picks the price column. Tier "1" uses preco_venda and "2" uses
                        // preco_venda2 as stored; tiers "3" to "7" are passed through
                        // ArredonaDecimal with 2 places. txtPrecoVenda keeps this tier price,
                        // while ctl_preco_venda may be replaced by a promotion below.
                        if (TipoPreco == "1")
                        {
                            txtPrecoVenda.Text = rmProd.ProdutoCusto.preco_venda.ToString();
                            ctl_preco_venda.Text = rmProd.ProdutoCusto.preco_venda.ToString();
                        }
                        if (TipoPreco == "2")
                        {
                            txtPrecoVenda.Text = rmProd.ProdutoCusto.preco_venda2.ToString();
                            ctl_preco_venda.Text = rmProd.ProdutoCusto.preco_venda2.ToString();
                        }
                        if (TipoPreco == "3")
                        {
                            txtPrecoVenda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda3,2).ToString();
                            ctl_preco_venda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda3, 2).ToString();
                        }
                        if (TipoPreco == "4")
                        {
                            txtPrecoVenda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda4,2).ToString();
                            ctl_preco_venda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda4, 2).ToString();
                        }
                        if (TipoPreco == "5")
                        {
                            txtPrecoVenda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda5, 2).ToString();
                            ctl_preco_venda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda5, 2).ToString();
                        }
                        if (TipoPreco == "6")
                        {
                            txtPrecoVenda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_atacado, 2).ToString();
                            ctl_preco_venda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_atacado, 2).ToString();
                        }
                        if (TipoPreco == "7")
                        {
                            txtPrecoVenda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_especial,2).ToString();
                            ctl_preco_venda.Text = UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_especial, 2).ToString();
                        }

                        // With no tier set, the price-table percentage is applied to preco_venda.
                        // With preco_venda 10.00 and 15 percent, 10 + 10*15/100 = 11.50; with -10
                        // percent the result is 9.00.
                        if (TipoPreco == "") {
                            PercentualTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                            decimal calculoPVComPercentual = UTEIS.UteisForms.ArredonaDecimal(rmProd.ProdutoCusto.preco_venda + (rmProd.ProdutoCusto.preco_venda * PercentualTabelaPreco / 100), 2);
                            txtPrecoVenda.Text = calculoPVComPercentual.ToString();
                            ctl_preco_venda.Text = calculoPVComPercentual.ToString();
                            
                        }

                        decimal PrecoPromocao = 0;
                        // Convert.ToInt32 throws on an empty ctl_produto_id, and that failure
                        // lands in the catch at the end of the method.
                        Promocao promocao = UTEIS.UteisNFCe.produtoPromocao(Convert.ToInt32(ctl_produto_id.Text));
                        if (promocao != null)
                        {
                            PrecoPromocao = promocao.Preco;
                        }


                        // A promotion replaces only ctl_preco_venda. The message quotes
                        // preco_venda as the normal price whatever tier was used. Setting
                        // _produtoPromocao makes DescontoPorQuantidade skip this item.
                        if (PrecoPromocao > 0)
                        {
                            ctl_preco_venda.Text = PrecoPromocao.ToString(); ;
                            MessageBox.Show("Produto em Promoção !\nPreço Normal....: " + rmProd.ProdutoCusto.preco_venda.ToString("##,##0.00") + "\nPreço Promoção: " + PrecoPromocao.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            _produtoPromocao = true;
                            produtoPromocao = true;
                        }

                        // A discount card only applies its percentage when the quantity already
                        // typed is at or below quantidade_maxima. For example, quantity 2 with a
                        // maximum of 3 gets the card percentage, while quantity 4 gets nothing.
                        // The item is then also marked as a promotion, which blocks the quantity
                        // discount.
                        if (CodigoCartaoDesconto != "")
                        {
                            ProdutoCartaoDesconto prodCartaoDesc = UteisNFCe.produtoCartaoDesconto(Convert.ToInt32(ctl_produto_id.Text));
                            if (prodCartaoDesc != null)
                            {
                                if (Convert.ToDecimal(ctl_quantidade.Text) <= prodCartaoDesc.quantidade_maxima)
                                {
                                    txtPerDescAcre.Text = prodCartaoDesc.percentual_desconto.ToString();
                                    _produtoPromocao = true;
                                    produtoPromocao = true;
                                }
                            }
                        }

                        txtPrecoCusto.Text = rmProd.ProdutoCusto.custo_fornecedor1.ToString();
                        // Fills the stock-location combo for the product and falls back to the
                        // configured pre-sale location when none is selected. txtEstoque then
                        // holds the stock at that location, which validaEstoque compares against.
                        carregaProdutoEstoque(Convert.ToInt32(ctl_produto_id.Text));
                        if (txtLocalEstoque.SelectedValue == null)
                        {
                            txtLocalEstoque.SelectedValue = Convert.ToInt32(POJOS.ConfiguracaoSistema.IdLocalEstoquePreVenda);
                        }
                        int estoqueID = (int)txtLocalEstoque.SelectedValue;
                        txtEstoque.Text = bll.BuscaEstoque(Convert.ToInt32(ctl_produto_id.Text), estoqueID).ToString();
                        // This enable or disable step is provisional; the block after the product
                        // branch decides the final state, unless the missing-unit return below
                        // skips it.
                        if (POJOS.ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
                        {
                            ctl_preco_venda.Enabled = true;
                        }
                        else
                        {
                            ctl_preco_venda.Enabled = false;
                        }
                        // A product without a sale unit is rejected: the id and EAN are cleared
                        // and focus goes back to the EAN box. The name, prices and stock already
                        // written stay on screen, and PrecoMinimo and the other limits are not
                        // updated.
                        if (rmProd.UnidadeMedida == "")
                        {
                            MessageBox.Show("Este produto não possui Unidade de Medida de VENDA !",
                                            "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            ctl_produto_id.Text = "";
                            ctl_ean.Text = "";
                            ctl_ean.Focus();
                            return;
                        }

                       
                        // Per-product limits kept in form fields for later checks.
                        // PermiterAlterarPV also drives the price-edit switch just below.
                        PrecoMinimo = rmProd.ProdutoCusto.preco_minimo;
                        PermiterAlterarPV = rmProd.permitir_alteracao_pv_pdv;
                        DescontoMaximoItem = rmProd.desconto_maximo_venda;
                    }
                    else
                    {
                        // When no product is found, the name is cleared. The price box can still
                        // be re-enabled below when the global setting allows it, since
                        // PermiterAlterarPV was reset to "N".
                        txtProduto.Text = "";
                        ctl_preco_venda.Enabled = false;
                    }

                    // The product flag "S" enables price editing on its own; otherwise the global
                    // PermiteAlterarPrecoVenda setting decides.
                    if (PermiterAlterarPV == "S")
                    {
                        ctl_preco_venda.Enabled = true;
                    }
                    else
                    {
                        if (POJOS.ConfiguracaoSistema.PermiteAlterarPrecoVenda == "S")
                        {
                            ctl_preco_venda.Enabled = true;
                        }
                        else
                        {
                            ctl_preco_venda.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here, including conversion of empty or non-numeric boxes, is only
                // shown, so the controls may hold a mix of old and new product data.
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        

        /// <summary>
        /// DescontoPorQuantidade already ends with calculaTotal for non-promotion items. The extra
        /// call keeps the total current for promotion items, which that method skips.
        /// </summary>
        private void txtQuantidade_Leave(object sender, EventArgs e)
        {
            DescontoPorQuantidade();
            calculaTotal();
        }


        /// <summary>
        /// Turns the quantity typed into a discount percentage in txtPerDescAcre and a value in
        /// txtDescAcres. It does nothing when no product is loaded or when the item is marked as a
        /// promotion or card discount. Thresholds come from rmProduto: quantidade_desconto is the
        /// start, and quantidade_limite_desconto_por_quantidade is an optional cap, where 0 means
        /// no cap.
        /// </summary>
        private void DescontoPorQuantidade() {

            decimal PercDesc = 0;

            if (!(this.rmProduto != null))
            {
                return;
            }

            try
            {
                if (!_produtoPromocao)
                {
                    // The discount boxes are zeroed first, so a quantity that no longer qualifies
                    // drops an earlier discount.
                    txtDescAcres.Text = "0";
                    txtPerDescAcre.Text = "0";

                    if (this.rmProduto.quantidade_desconto > 0 && this.rmProduto.quantidade_limite_desconto_por_quantidade == 0)
                    {
                        // Type "M" gives the flat percentage once the threshold is reached, with
                        // no scaling by quantity.
                        if (this.rmProduto.tipo_desconto_por_quantidade.ToString() == "M")
                        {
                            if (Convert.ToDecimal(ctl_quantidade.Text) >= this.rmProduto.quantidade_desconto)
                            {
                                PercDesc = this.rmProduto.desconto_por_quantidade;
                            }
                        }

                        else if (Convert.ToDecimal(ctl_quantidade.Text) >= this.rmProduto.quantidade_desconto)
                        {
                            // Other types grant one discount block per full multiple of the
                            // threshold. For example, threshold 3, 10 percent, preco_venda 5.00
                            // and quantity 7 gives a multiplier of 2 (7/3 = 2.33), a block of
                            // 10*5.00/100*3 = 1.50, and 3.00 in total. That amount goes with the
                            // item total to calculaPercentual, whose result becomes PercDesc. The
                            // block uses preco_venda, not the price in ctl_preco_venda.
                            int qtdeMultiplicadorDesconto = UteisForms.RetornaParteInteira(Convert.ToDouble(Convert.ToDecimal(ctl_quantidade.Text)  / this.rmProduto.quantidade_desconto));
                            decimal descontoUnitario = decimal.Round((this.rmProduto.desconto_por_quantidade * this.rmProduto.ProdutoCusto.preco_venda/ 100 * this.rmProduto.quantidade_desconto), 2);
                            decimal descontosomado = qtdeMultiplicadorDesconto * descontoUnitario;
                            PercDesc = UteisForms.calculaPercentual(ctl_quantidade.Value * ctl_preco_venda.Value, descontosomado);
                        }
                    }
                    else
                    {
                        // With a cap set, the discount value is based on the cap quantity once the
                        // cap is reached. Type "M" uses at-or-above comparisons; the other type
                        // uses strictly-above, so a quantity equal to the threshold gets no
                        // discount there. A threshold of 0 leaves PercDesc at 0 in every branch.
                        if (this.rmProduto.quantidade_desconto > 0 && this.rmProduto.quantidade_limite_desconto_por_quantidade > 0)
                        {
                            if (this.rmProduto.tipo_desconto_por_quantidade.ToString() == "M")
                            {
                                if (Convert.ToDecimal(ctl_quantidade.Text) >= this.rmProduto.quantidade_desconto)
                                {
                                    if (Convert.ToDecimal(ctl_quantidade.Text) >= this.rmProduto.quantidade_limite_desconto_por_quantidade)
                                    {
                                        // For type "M" at or above the cap, the value is one block
                                        // sized on the cap. With 10 percent, preco_venda 5.00 and
                                        // a cap of 6, the block is 10*5.00/100*6 = 3.00. It is not
                                        // multiplied by how many caps fit in the quantity.
                                        decimal descontoUnitario = decimal.Round((this.rmProduto.desconto_por_quantidade * this.rmProduto.ProdutoCusto.preco_venda / 100 * this.rmProduto.quantidade_limite_desconto_por_quantidade), 2);
                                        PercDesc = UteisForms.calculaPercentual(ctl_quantidade.Value * ctl_preco_venda.Value, descontoUnitario);
                                    }
                                    else
                                    {

                                        PercDesc = this.rmProduto.desconto_por_quantidade;
                                    }
                                }
                            }

                            else if (Convert.ToDecimal(ctl_quantidade.Text) > this.rmProduto.quantidade_desconto)
                            {
                                if (Convert.ToDecimal(ctl_quantidade.Text) > this.rmProduto.quantidade_limite_desconto_por_quantidade)
                                {
                                    decimal descontoUnitario = decimal.Round((this.rmProduto.desconto_por_quantidade* this.rmProduto.ProdutoCusto.preco_venda / 100 * this.rmProduto.quantidade_limite_desconto_por_quantidade), 2);
                                    PercDesc = UteisForms.calculaPercentual(ctl_quantidade.Value * ctl_preco_venda.Value, descontoUnitario);
                                }
                                else
                                {
                                    // For the other type between threshold and cap, one block is
                                    // sized on the threshold instead of the cap.
                                    decimal descontoUnitario = decimal.Round((this.rmProduto.desconto_por_quantidade * this.rmProduto.ProdutoCusto.preco_venda / 100 * this.rmProduto.quantidade_desconto), 2);
                                    PercDesc = UteisForms.calculaPercentual(ctl_quantidade.Value * ctl_preco_venda.Value, descontoUnitario);
                                }
                            }
                        }
                    }

                    // With no quantity discount, the configured default pre-sale percentage is
                    // used with its "%" sign stripped, so "5%" becomes "5".
                    if (PercDesc > 0)
                    {
                        txtPerDescAcre.Text = PercDesc.ToString();
                    }
                    else {
                        txtPerDescAcre.Text = POJOS.ConfiguracaoSistema.desconto_padrao_pre_venda_orcamento.Replace("%", "");
                    }
                    decimal vlrTotalItem = ctl_quantidade.Value * ctl_preco_venda.Value;
                    // The discount value is the percentage applied to quantity times price through
                    // calculaValor, then truncated rather than rounded to 2 places.
                    txtDescAcres.Text = UteisForms.TruncateDecimal(UteisForms.calculaValor(vlrTotalItem, txtPerDescAcre.Value), 2).ToString();

                    calculaTotal();

                }
            }
            catch (Exception)
            {
                // Errors, such as a non-numeric quantity, go on to the caller, which here is the
                // quantity Leave handler.
                throw;
            }
        }


        /// <summary>
        /// Lets the quantity of M3, M2 or ML items, in any letter case, be computed from dimensions
        /// in FrmCubagem. The dimensions are kept as text in the item observation.
        /// </summary>
        private void CalcularCubagem()
        {
            if (lbl_unidade_medida.Text.ToUpper() != "M3" && lbl_unidade_medida.Text.ToUpper() != "M2"
                && lbl_unidade_medida.Text.ToUpper() != "ML" )
            {
                MessageBox.Show("Permmitido somente para unidade M3/M2/ML", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (lbl_unidade_medida.Text.ToUpper() == "M3" || lbl_unidade_medida.Text.ToUpper() == "M2"
                || lbl_unidade_medida.Text.ToUpper() == "ML")
            {
                FORMSPADRAO.FrmCubagem _frmCubagem = new FORMSPADRAO.FrmCubagem(lbl_unidade_medida.Text);
                _frmCubagem.ShowDialog();

                // A computed quantity of 0 or less leaves the quantity and observation unchanged,
                // but the total is still recomputed below.
                if (_frmCubagem.ctl_quantidade_calculada.Value > 0)
                {
                    ctl_quantidade.Text = _frmCubagem.ctl_quantidade_calculada.Text;
                    String _calculo = "";
                    // The observation records the factors in the order typed. M3 uses quantity,
                    // height, length and width; M2 uses quantity, length and width; ML uses
                    // quantity and length. For example, M2 with 2, 1.5 and 0.8 gives "2 X 1.5 X
                    // 0.8".
                    if (lbl_unidade_medida.Text.ToUpper() == "M3")
                    {
                        _calculo = _frmCubagem.ctl_quantidade.Text + " X " + _frmCubagem.ctl_altura.Text + " X " + _frmCubagem.ctl_comprimento.Text + " X " + _frmCubagem.ctl_largura.Text;
                    }
                    if (lbl_unidade_medida.Text.ToUpper() == "M2")
                    {
                        _calculo = _frmCubagem.ctl_quantidade.Text + " X " + _frmCubagem.ctl_comprimento.Text + " X " + _frmCubagem.ctl_largura.Text;
                    }

                    if (lbl_unidade_medida.Text.ToUpper() == "ML")
                    {
                        _calculo = _frmCubagem.ctl_quantidade.Text + " X " + _frmCubagem.ctl_comprimento.Text ;
                    }
                    
                    txtObservacaoItem.Text = _calculo;
                }
            }
            calculaTotal();
        }

        /// <summary>
        /// Checks that Quantidade fits in the stock shown in txtEstoque, and only when the
        /// configuration forbids selling without stock ("N"). Kits and kit inputs are never
        /// blocked.
        /// </summary>
        private bool validaEstoque(decimal Quantidade)
        {
            try
            {
                if (POJOS.ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N")
                {
                    decimal qteEstoque = txtEstoque.Value;

                    decimal qndeOutroslancamentos = 0;

                    // When open pre-sales are checked, their quantities count against stock. With
                    // stock 10, this quantity 4 and 7 in other pre-sales, 10 < 11 fails.
                    if (POJOS.ConfiguracaoSistema.verifica_estoque_pre_venda_aberta == "S")
                    {
                        qndeOutroslancamentos = qndeOutroslancamentos + RetornaQuantidadeOutrosLancamentos(Convert.ToInt32(ctl_produto_id.Text));
                    }

                    if (ProdutoKit == "N" && Produto_kit_insumos == "N")
                    {
                        if (qteEstoque < (Quantidade + qndeOutroslancamentos))
                        {
                            if (POJOS.ConfiguracaoSistema.verifica_estoque_pre_venda_aberta == "S")
                            {
                                
                                MessageBox.Show("Quantidade superior ao Estoque Atual! \n\n\n\nQte. Lançada nesta Pré-Venda: " + Quantidade.ToString() +
                                            "\n\nQte. Lançada em outras Pré-Vendas (em aberto): " + qndeOutroslancamentos.ToString() +
                                            "\n\nEstoque Atual: " + qteEstoque.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else {
                                MessageBox.Show("Quantidade superior ao Estoque Atual! \n\n\n\nQte. Lançada nesta Pré-Venda: " + Quantidade.ToString() +
                                            "\n\nEstoque Atual: " + qteEstoque.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            return false;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // On an exception the message is shown and the method still returns true, so the
                // item is not blocked.
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        private decimal RetornaQuantidadeOutrosLancamentos(int ProdutoId) {
            return bll.RetornaQuantidadeLancada(ProdutoId);
        }

        /// <summary>
        /// The line total is quantity times price, then txtDescAcres is added when txtAcrescimo is
        /// checked or subtracted when txtDesconto is checked. For example, 3 x 12.50 = 37.50, and
        /// with a 2.00 discount the total is 35.50. With neither checked, the value is ignored.
        /// </summary>
        private void calculaTotal()
        {
            decimal vlrTotal = 0;
            vlrTotal = ctl_quantidade.Value * ctl_preco_venda.Value;
            if (txtAcrescimo.Checked)
                vlrTotal = vlrTotal + txtDescAcres.Value;
            if (txtDesconto.Checked)
                vlrTotal = vlrTotal - txtDescAcres.Value;

            ctl_total_item.Text = vlrTotal.ToString();
        }

        /// <summary>
        /// Runs every client check without stopping at the first failure, so several warnings can
        /// appear in a row. When a CPF/CNPJ is present, validarCPF_CNPJ decides the returned value.
        /// </summary>
        private bool ValidacaoCliente()
        {
            bool vErrors = true;
            // verificaLimite runs only for clients flagged for blocking. On failure the client id
            // is cleared, so the operator has to choose a client again.
            if (vBloqueioCliente == "S" && !verificaLimite(Convert.ToInt32(ctl_pessoa_id.Text)))
            {

                MessageBox.Show("Cliente com Restrição !\n" + vMotivoBloqueio, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ctl_pessoa_id.Text = "";
                vErrors = false;
            }
            
            // Client "0" is the walk-in client. It may not have term payments, meaning rows that
            // BloqueioParcial counts.
            if (BloqueioParcial() > 0 && ctl_pessoa_id.Text == "0")
            {
                MessageBox.Show("NÃO É PERMITIDO REALIZAR VENDA A PRAZO PARA CLIENTES S/ CADASTRO !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                vErrors = false;
            }

            // A fiscal document type whose text starts with "55" needs a CPF/CNPJ.
            if (ctl_cpfcnpj.Text == "" && ctl_tipo_documento_fiscal_id.Text != "") {
                if ((ctl_tipo_documento_fiscal_id.Text ?? "").Substring(0, 2) == "55")
                {
                    MessageBox.Show("Não é permitido realizar emissão de nota 55 para clientes sem CPF/CNPJ válido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vErrors = false;
                }
            }
            else if (ctl_cpfcnpj.Text != "")
            {
                vErrors = validarCPF_CNPJ();
            }
            

            return vErrors;

        }

        /// <summary>
        /// Returns false to stop the sale. A client id of 0, or the limit check switched off,
        /// always passes. A partial block (TipoBloqueio "1") fails only when term payments exist,
        /// while any other block type fails outright. The credit-limit and overdue-title checks
        /// below run only for unblocked clients.
        /// </summary>
        private bool verificaLimite(int IdCliente)
        {


            if (POJOS.ConfiguracaoSistema.VerificaLimiteCliente == "S" && IdCliente != 0)
            {
                buscaPessoa(IdCliente);
                if (Bloqueio == "S")
                {
                    if (TipoBloqueio == "1")
                    {
                        if (BloqueioParcial() > 0)
                        {
                            MessageBox.Show("Cliente com tipo de Bloqueio Parcial! \n" + vMotivoBloqueio, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        else if (vMotivoBloqueio != "")
                        {
                            MessageBox.Show("Cliente com tipo de Bloqueio Parcial! \n" + vMotivoBloqueio, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cliente com tipo de Bloqueio Total! \n" + vMotivoBloqueio, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    // The term amount of this pre-sale is compared with the available credit from
                    // buscaPessoa. For example, a limit of 1000 with 350 used leaves 650, so 700
                    // on term triggers the warning.
                    decimal totalaPagar = BloqueioParcial();
                    if (totalaPagar > SaldoDisponivel)
                    {
                        MessageBox.Show("SALDO INSUFICIENTE P/ COMPRA A PRAZO !!! .\n\nLimite de Credito: " + Limite.ToString("###,##0.00") +
                                   "\nTotal do Debito  : " + SaldoUsado.ToString("###,##0.00") +
                                   "\nSaldo Disponivel: " + SaldoDisponivel.ToString("###,##0.00") +
                                   "\nValor da Compra: " + totalaPagar.ToString("###,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);



                        // When the logged-in user lacks the permission, a supervisor must log in.
                        // A closed or empty login fails. An allowed supervisor is audited and
                        // returns true at once, skipping the overdue-title check.
                        if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Venda Cliente sem Limite", "PDV"))
                        {
                            FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                            frmLogin.ShowDialog();

                            Int32 IdLogin = 0;
                            Int32 IdPessoa = 0;
                            if (frmLogin.txtIdLogin.Text != "")
                            {
                                IdLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                                IdPessoa = Convert.ToInt32(frmLogin.txtIdPessoa.Text);
                            }
                            if (IdLogin == 0)
                            {
                                return false;
                            }

                            if (UteisForms.VerificarPermissao(IdLogin, "Venda Cliente sem Limite", "PDV"))
                            {
                                auditoria(IdPessoa, "Venda Cliente sem Limite", "Usuário Permitiu a Venda sem limite do Cliente : Código : " + IdCliente.ToString() + " Nome : " + txtPessoa.Text);
                                return true;
                            }
                            else
                            {
                                return false;
                            }



                        }
                        else
                        {
                            
                            // When the current user has the permission, the sale goes on to the
                            // overdue check. It is audited only when rmPemissao.Permitir is "S".
                            if (rmPemissao.Permitir == "S")
                            {
                                auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Venda Cliente sem Limite", "Usuário Permitiu a Venda sem limite do cliente: Código : " + IdCliente.ToString() + " Nome : " + txtPessoa.Text);
                            }

                        }

                    }
                    else if (totalaPagar == 0 && POJOS.ConfiguracaoSistema.verificar_limite_lanc_item == "S") {
                        MessageBox.Show("INFORMAÇÕES DO LIMITE DO CLIENTE !!! .\n\nLimite de Credito: " + Limite.ToString("###,##0.00") +
                                  "\nTotal do Debito  : " + SaldoUsado.ToString("###,##0.00") +
                                  "\nSaldo Disponivel: " + SaldoDisponivel.ToString("###,##0.00") +
                                  "\nValor da Compra: " + totalaPagar.ToString("###,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }

                // "Today" comes from the server clock, so the overdue count does not depend on the
                // terminal's clock.
                DateTime Hoje = UteisForms.DataServidor();


                // An empty tolerance setting is written back to the global configuration as "0",
                // which turns off the overdue check below.
                if (POJOS.ConfiguracaoSistema.QuantidadeDiasAtraso == "") {
                    POJOS.ConfiguracaoSistema.QuantidadeDiasAtraso = "0";
                }
                int diasTolerancia = Convert.ToInt32(POJOS.ConfiguracaoSistema.QuantidadeDiasAtraso);
                string mensagemCliente = "Cliente com títulos vencidos há mais de  : " + diasTolerancia.ToString() + " dias. \n";
                int vContador = 0;
                if (diasTolerancia > 0)
                {
                    try
                    {
                        using (SqlConnection cn = new ConexaoSql().Open())
                        {
                            ContaPagarReceberDAO contaRecdao = new ContaPagarReceberDAO(cn);
                            string filtro = "WHERE CP.receber_pagar = 'R' and CP.situacao = 'A' AND CP.data_pagamento  IS  NULL AND CP.pessoa_id = " + IdCliente.ToString();
                            // Lists the client's open receivables with no payment date. A title
                            // counts as overdue when its due date plus the tolerance is before
                            // today. For example, a title due 20 days ago with a tolerance of 15
                            // is listed with an Atraso of 20 days.
                            foreach (ContaPagarReceber rmContaRec in contaRecdao.TodosRegistros(filtro))
                            {
                                string dtVenc = rmContaRec.data_vencimento.ToString();

                                DateTime DiasVencimento = Convert.ToDateTime(dtVenc).AddDays(diasTolerancia);

                                int AtrasoDias = Hoje.Subtract(DateTime.Parse(dtVenc)).Days;


                                string nomTipo = "";
                                // Titles of type "CHR" are labelled as cheques; every other type
                                // is labelled as a receivable.
                                if (rmContaRec.tipo == "CHR")
                                {
                                    nomTipo = "CHEQUE";
                                }
                                else {
                                    nomTipo = "C.REC";
                                }


                                if (DiasVencimento < Hoje)
                                {
                                    mensagemCliente = mensagemCliente + nomTipo + " - Id : " + rmContaRec.conta_pagar_receber_id.ToString()
                                                          + " Valor : " + rmContaRec.valor.ToString("###,##0.00") + " Atraso : " + AtrasoDias.ToString() + " dias. \n";
                                    vContador++;

                                }
                            }
                        }
                        if (vContador > 0)
                        {
                            MessageBox.Show(mensagemCliente, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Same override flow as the credit limit. The current user's
                            // permission is audited directly; otherwise a supervisor login is
                            // needed, and a denial shows rmPemissao.NomeForm and fails.
                            if (!UteisForms.VerificarPermissao(POJOS.ConfigFrenteCaixa.IdLogin, "Permitir Venda com Títulos em Atraso", "PDV"))
                            {
                                FORMSPADRAO.FrmLogin frmLogin = new FORMSPADRAO.FrmLogin();
                                frmLogin.ShowDialog();

                                Int32 IdLogin = 0;
                                Int32 IdPessoa = 0;
                                if (frmLogin.txtIdLogin.Text != "")
                                {
                                    IdLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                                    IdPessoa = Convert.ToInt32(frmLogin.txtIdPessoa.Text);
                                }
                                if (IdLogin == 0)
                                {
                                    return false;
                                }

                                if (UteisForms.VerificarPermissao(IdLogin, "Permitir Venda com Títulos em Atraso", "PDV"))
                                {
                                    auditoria(IdPessoa, "Permitir Venda com Títulos em Atraso", "Usuário Permitiu a Venda com títulos em atraso do cliente: Código : " + IdCliente.ToString() + " Nome : " + txtPessoa.Text);
                                }
                                else
                                {

                                    MessageBox.Show("Usuário sem acesso a : " + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return false;
                                }
                            }
                            else
                            {
                                auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Permitir Venda com Títulos em Atraso", "Usuário Permitiu a Venda com títulos em atraso do cliente: Código : " + IdCliente.ToString() + " Nome : " + txtPessoa.Text);
                            }

                        }
                        
                    }
                    catch (Exception error)
                    {
                        // A failure in the overdue check is logged and shown, and the method still
                        // returns true.
                        UteisForms.ArquivoLogErros("FrmPreVendaDetalhe", "verificaLimite ", error.Message);
                        MessageBox.Show("Erro :  " + error.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                }
            }
            return true;
        }

        /// <summary>
        /// Sums the value in column 3 of every payment-grid row whose column 5 holds "2" or "3".
        /// The callers use this sum as the term amount, and an empty grid gives 0.
        /// </summary>
        private decimal BloqueioParcial()
        {
            decimal retorno = 0;
            if (gridPreVendaPagamento.RowCount > 0)
            {

                for (int i = 0; i <= gridPreVendaPagamento.Rows.Count - 1; i++)
                {
                    if (gridPreVendaPagamento.Rows[i].Cells[5].Value.ToString() == "2" || gridPreVendaPagamento.Rows[i].Cells[5].Value.ToString() == "3" )
                    {
                        retorno = retorno + Convert.ToDecimal(gridPreVendaPagamento.Rows[i].Cells[3].Value.ToString());
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Fills Limite, SaldoUsado, SaldoDisponivel, Bloqueio and TipoBloqueio for verificaLimite,
        /// where available credit is the credit limit minus the amount used. An unknown client
        /// leaves these fields holding the previous client's values.
        /// </summary>
        private void buscaPessoa(int IdPessoa)
        {
            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection cn = cx.Open())
                {
                    PessoaDAO dao = new PessoaDAO(cn);
                    Pessoa rmPessoa = null;
                    rmPessoa = dao.LocalizarRegistro(IdPessoa);
                    if (rmPessoa != null)
                    {
                        Limite = rmPessoa.VendaPessoa.limitecredito;
                        SaldoUsado = LimiteUsado(IdPessoa);
                        SaldoDisponivel = rmPessoa.VendaPessoa.limitecredito - SaldoUsado;
                        Bloqueio = rmPessoa.VendaPessoa.bloqueio;
                        TipoBloqueio = rmPessoa.VendaPessoa.tipo_bloqueio;

                    }
                }
                cx.Close();
            }
            catch (Exception error)
            {
                UTEIS.UteisForms.ArquivoLogErros("FrmPreVendaDetalhe", "buscaPessoa ", error.Message);
                MessageBox.Show("Erro :  " + error.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gets the client's used credit for the current company, or across companies depending on
        /// the configuration. Any error is logged and shown, and 0 is returned, which makes the
        /// full limit look available.
        /// </summary>
        private decimal LimiteUsado(int IdPessoa)
        {
            decimal retorno = 0;
            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection cn = cx.Open())
                {

                    PessoaDAO dao = new PessoaDAO(cn);
                    retorno = dao.LimiteUsado(IdPessoa, UteisEmpresa.IdEmpresa, POJOS.ConfiguracaoSistema.mostrar_debito_cliente_todas_empresas);

                }
                cx.Close();
            }

            catch (Exception error)
            {
                UTEIS.UteisForms.ArquivoLogErros("FrmPreVendaDetalhe", "LimiteUsado ", error.Message);
                MessageBox.Show("Erro :  " + error.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retorno;

        }

        /// <summary>
        /// Checks the required fields in the pre-sale tab, the form itself and the first item-entry
        /// page, plus the delivery tab when the client is not "0". Every area is checked so all
        /// missing fields get flagged. The tab lookups go by control name.
        /// </summary>
        private bool ValidaCampoObrigatorio()
        {
            bool vErrors = true;

            if (!UteisForms.campoObrigatorio(Dados.Controls["tabDadosPreVenda"]))
                vErrors = false;

            if (ctl_pessoa_id.Text != "0") {
                if (!UteisForms.campoObrigatorio(Dados.Controls["tabDadosEntrega"]))
                    vErrors = false;
            }

           
            if (!UteisForms.campoObrigatorio(this))
                vErrors = false;

            if (!UteisForms.campoObrigatorio(Dados.Controls["tabDadosPreVenda"].Controls["tabLancamentoitem"].Controls["tabPageLancamento1"]))
                vErrors = false;
            

            return vErrors;
        }

        /// <summary>
        /// Enter in the item observation saves the item only if LocalizarPreVenda still finds the
        /// pre-sale open.
        /// </summary>
        private void txtObservacaoItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return){
                if (LocalizarPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text))) {
                    SalvarItem();
                } else
                {
                    MessageBox.Show("Esta Pré-Venda já foi finalizada em outro terminal !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The id box is cleared and restored so any TextChanged handler on it fires
                    // again with the same id.
                    String IdTemp = "";
                    IdTemp =  ctl_pre_venda_id.Text;
                    ctl_pre_venda_id.Text = "";
                    ctl_pre_venda_id.Text = IdTemp;
                }

               
            }
        }
    }
}
