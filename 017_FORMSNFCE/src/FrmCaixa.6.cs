/*
 * Looks up a product by internal code or EAN as the cashier enters an item. It works out the unit
 * price from price tiers, promotions and discount cards, reads weight or total from scale
 * barcodes, and runs fiscal and stock checks before the item can be sold. Item state passes
 * through form fields such as rmProduto, ValorDesconto, PercentualDesconto, ProdutoPromocao,
 * ProdutoPromocao2 and promocao_id, and through the txtCodigo, txtQuantidade and txtUnitario
 * boxes, which other FrmCaixa methods read after buscaProduto returns. BobinaDetalhe holds the
 * lines already on the receipt; it is summed per product so that promotion, card and stock limits
 * include earlier lines, and AdicionaArray appends new lines to it. Kits are split by VendaKit
 * into components, each sold through VendeProduto, after VerificarEstoqueKit has checked stock for
 * the components.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
using DAO;
using POJOS;
using ACBrLib.PosPrinter;
using ZXing;
using ACBrLib.Core;
using FORMSNFCE.Properties;
using BLL;
using System.ServiceModel.Description;
using System.IO.Ports;
using LORMEVIO.externo;
using GERENCIADOR_LORMEVIO;
using LORMEVIO;
using CRESCEVENDAS;
using ESTOQUE;
using System.Drawing.Printing;
using System.Data.SqlClient;
using DB;
using System.IO.Compression;

using FrmMensagemProduto = FORMS.FrmMensagemProduto;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        /// <summary>
        /// Loads the product and prepares price, quantity and discount fields for the item being
        /// entered. Tipo "C" searches produto_id and "E" searches ean_principal. It returns false
        /// for a controlled medicine, a failed weight check, a failed validation when TpEmis is
        /// "1", or a failed stock check. Later validation failures still return false at the end
        /// because Retorna stays false. An exception is logged and shown, and the method then
        /// returns Retorna as it stood when the exception was thrown.
        /// </summary>
        bool buscaProduto(string IdProduto, string Tipo)
        {
            // Holds the promotional price chosen below. Zero means no promotional price applies,
            // and every later step tests it against zero.
            decimal PrecoProduto = 0;
            bool Retorna = true;

            try
            {
                using (SqlConnection vCon = new ConexaoSql().Open())
                {
                    ProdutoDAO rm = new ProdutoDAO(vCon);

                    // With a Tipo other than "C" or "E", rmProduto stays this fresh object instead
                    // of null, so the not-found branch is not taken.
                    rmProduto = new Produto();

                    if (Tipo == "C")
                    {
                        rmProduto = (Produto)rm.LocalizarRegistro(IdProduto, "produto_id", null, UTEIS.UteisEmpresa.IdEmpresa, true);

                    }

                    if (Tipo == "E")
                    {
                        rmProduto = (Produto)rm.LocalizarRegistro(IdProduto, "ean_principal", null, UTEIS.UteisEmpresa.IdEmpresa, true);

                    }

                    // Reset before the null check so that a product that is not found leaves the
                    // flag at "N" and not at the previous item's value.
                    _produto_anvisa = "N";

                    if (rmProduto != null)
                    {
                        _produto_anvisa = rmProduto.produto_anvisa;

                        if (_produto_anvisa == "S")
                        {
                            MessageBox.Show("Medicamento Controlado só pode ser Vendido pelo PDV (Pré-venda) !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // Returns before the description label or any price box is filled, so
                            // a controlled product leaves the screen as it was.
                            return false;
                        }
                        lblDescricaoProduto.Text = rmProduto.nome_produto;
                        Promocao rmPromocao = UteisNFCe.produtoPromocao(rmProduto.produto_id);
                        // Reset for every lookup. The scale-label branch below reads it to decide
                        // whether the quantity is derived from the label total.
                        PromocaoQuantidade = false;
                        if (rmPromocao != null)
                        {
                            RetornaQuantidadeEtiqueta(rmPromocao.Preco);
                            promocao_id = rmPromocao.promocao_id;
                            UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - PromocaoID -  ProdId  = " + rmProduto.produto_id.ToString() + " - promocaoID = " + promocao_id.ToString());

                            // A quantidade_maxima above zero limits the promotion per sale.
                            // Otherwise the else branch applies the promotional price to any
                            // quantity.
                            if (rmPromocao.quantidade_maxima > 0)
                            {
                                // With preco_promocao_direto "S", the promotional price is taken
                                // without checking the quantity limit.
                                if (ConfiguracaoSistema.preco_promocao_direto == "S")
                                {
                                    // Kit components skip promotion pricing unless the kit is sold
                                    // by insumos. VendaKit has already put their price in
                                    // txtUnitario.
                                    if (ProdutoKit == false || produto_kit_insumos == "S")
                                    {
                                        PrecoProduto = rmPromocao.Preco;
                                        UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - ConfiguracaoSistema.preco_promocao_direto == S -  ProdId  = " + rmProduto.produto_id.ToString() + " - PrecoProduto  = " + PrecoProduto.ToString());
                                    }
                                }
                                else
                                {
                                    if (ProdutoKit == false || produto_kit_insumos == "S")
                                    {
                                        // Counts the quantity being typed plus what the receipt
                                        // already holds for this product. For example, 2 typed
                                        // with 3 already sold gives 5, which is over a maximum of
                                        // 4.
                                        decimal qt = (Convert.ToDecimal(txtQuantidade.Text) + RetornaQuantidade(rmProduto.produto_id));
                                        decimal DescontoConcedido = RetornaDescontoConcedido(rmProduto.ean_principal);

                                        if (qt <= rmPromocao.quantidade_maxima)
                                        {
                                            PrecoProduto = rmPromocao.Preco;
                                            UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - ((ProdutoKit == false) || (produto_kit_insumos == S)-  ProdId  = " + rmProduto.produto_id.ToString() + " - PrecoProduto  = " + PrecoProduto.ToString() + " QteMaxima = " + rmPromocao.quantidade_maxima.ToString());
                                        }
                                        else
                                        {
                                            // Over the limit and with no discount yet given for
                                            // this EAN, the item keeps its normal price and the
                                            // promotion becomes a fixed discount on the maximum
                                            // quantity. For example, price 10.00, promotion 8.00
                                            // and maximum 4 give ValorDesconto = round(2.00 × 4,
                                            // 2) = 8.00. If a discount was already given,
                                            // PrecoProduto stays 0 and the normal price applies.
                                            if (DescontoConcedido == 0)
                                            {
                                                decimal val_desco = rmProduto.ProdutoCusto.preco_venda - rmPromocao.Preco;
                                                PrecoProduto = rmProduto.ProdutoCusto.preco_venda;

                                                ValorDesconto = decimal.Round((val_desco * rmPromocao.quantidade_maxima), 2);
                                                ProdutoPromocao2 = "S";
                                                UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - if (valor_desco == 0) -  ProdId  = " + rmProduto.produto_id.ToString() + " - PrecoProduto  = " + PrecoProduto.ToString() + " VALORDESCONTO = " + ValorDesconto.ToString());
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                if (ProdutoKit == false || produto_kit_insumos == "S")
                                {
                                    PrecoProduto = rmPromocao.Preco;
                                    UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - if ((ProdutoKit == false) || (produto_kit_insumos == S)) -  ProdId  = " + rmProduto.produto_id.ToString() + " - PrecoProduto  = " + PrecoProduto.ToString());
                                }
                            }
                        }
                        // Only sets the flag; nothing in this method clears it for a later
                        // non-grade product.
                        if (rmProduto.estoque_grade == "S")
                        {
                            _produtoGrade = true;
                        }

                        if (ProdutoKit == false || produto_kit_insumos == "S")

                        {
                            // TipoPreco "1" to "5" picks preco_venda to preco_venda5, "6" picks
                            // the wholesale price and "7" the special price. Any other value keeps
                            // preco_venda.
                            decimal rPrecoVenda = rmProduto.ProdutoCusto.preco_venda;
                            if (TipoPreco == "1")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_venda;
                            }
                            if (TipoPreco == "2")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_venda2;
                            }
                            if (TipoPreco == "3")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_venda3;
                            }
                            if (TipoPreco == "4")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_venda4;
                            }
                            if (TipoPreco == "5")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_venda5;
                            }
                            if (TipoPreco == "6")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_atacado;
                            }
                            if (TipoPreco == "7")
                            {
                                rPrecoVenda = rmProduto.ProdutoCusto.preco_especial;
                            }

                            // Keeps the tier price before any promotion replaces it in
                            // rPrecoVenda.
                            _preco_venda_padrao = rPrecoVenda;

                            // A positive PrecoProduto means a promotional price was chosen. In
                            // direct mode it replaces the tier price. Otherwise the tier price
                            // stays as the unit price, and the difference becomes ValorDesconto
                            // further down.
                            if (PrecoProduto > 0)
                            {
                                if (ConfiguracaoSistema.preco_promocao_direto == "S")
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - ConfiguracaoSistema.preco_promocao_direto == S(2) -  ProdId  = " + rmProduto.produto_id.ToString() + " - PrecoProduto  = " + PrecoProduto.ToString());
                                    rPrecoVenda = PrecoProduto;
                                }

                                ProdutoPromocao = "S";

                                // If the promotional price is higher than the tier price, the
                                // higher value is charged and the item is not flagged as a
                                // promotion.
                                if (PrecoProduto > rPrecoVenda)
                                {
                                    rPrecoVenda = PrecoProduto;
                                    ProdutoPromocao = "N";
                                }

                                // When the operator has not changed the price, the computed price
                                // overwrites the box. A manually entered price is kept unless the
                                // box is empty or "0".
                                if (_alterouPreco == false)

                                {
                                    // Prices with more than two decimal places are shown with four
                                    // places. Otherwise two places are shown, so 10.5 appears with
                                    // two decimals.
                                    if (UteisForms.RetornaTemMais2CasaDecimais(rPrecoVenda))
                                    {
                                        txtUnitario.Text = rPrecoVenda.ToString("###,##0.0000");
                                    }
                                    else
                                    {
                                        txtUnitario.Text = rPrecoVenda.ToString("###,##0.00");
                                    }
                                }
                                else
                                {
                                    if (txtUnitario.Text == "" || txtUnitario.Text == "0")
                                    {
                                        if (UteisForms.RetornaTemMais2CasaDecimais(rPrecoVenda))
                                        {
                                            txtUnitario.Text = rPrecoVenda.ToString("###,##0.0000");
                                        }
                                        else
                                        {
                                            txtUnitario.Text = rPrecoVenda.ToString("###,##0.00");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same display rule as above, used when no promotional price
                                // applies and rPrecoVenda is just the tier price.
                                if (_alterouPreco == false)
                                {
                                    if (UteisForms.RetornaTemMais2CasaDecimais(rPrecoVenda))
                                    {
                                        txtUnitario.Text = rPrecoVenda.ToString("###,##0.0000");
                                    }
                                    else
                                    {
                                        txtUnitario.Text = rPrecoVenda.ToString("###,##0.00");
                                    }
                                }
                                else
                                {
                                    if (txtUnitario.Text == "" || txtUnitario.Text == "0")
                                    {
                                        if (UteisForms.RetornaTemMais2CasaDecimais(rPrecoVenda))
                                        {
                                            txtUnitario.Text = rPrecoVenda.ToString("###,##0.0000");
                                        }
                                        else
                                        {
                                            txtUnitario.Text = rPrecoVenda.ToString("###,##0.00");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A kit component sold with ProdutoKit set keeps VendaKit's price in
                            // txtUnitario and is never flagged as a promotion.
                            ProdutoPromocao2 = "N";
                            ProdutoPromocao = "N";
                        }
                        // Zeroes PrecoProduto when it equals the price already shown, which keeps
                        // the discount step at the end from recomputing. In the over-limit case
                        // above, the unit price shown is 10.00 and PrecoProduto is 10.00, so the
                        // 8.00 ValorDesconto survives instead of becoming (10.00 − 10.00) ×
                        // quantity = 0.
                        if (PrecoProduto == Convert.ToDecimal(txtUnitario.Text))
                        {
                            PrecoProduto = 0;
                        }
                        decimal peso_balanca = 0;
                        // Only 13-digit codes starting with "2" are read as scale labels, and only
                        // for products marked produto_balanca.
                        if (txtCodigo.Text.Substring(0, 1) == "2" && txtCodigo.Text.Length == 13)
                        {
                            if (rmProduto.produto_balanca == "S")
                            {
                                int tamanho_codigo = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);
                                double codigo_produto = Convert.ToDouble(txtCodigo.Text.Substring(1, tamanho_codigo));
                                // For "Total" labels, digits 7–9 are the whole part and 10–11 the
                                // cents of the item total. "012" and "50" give 12.50 when the
                                // decimal separator is a comma. The quantity is the total divided
                                // by the promotional or shown unit price, so 12.50 / 25.00 = 0.5.
                                if (ConfigFrenteCaixa.EtiquetaTotalPeso == "Total")
                                {
                                    peso_balanca = Convert.ToDecimal(txtCodigo.Text.Substring(7, 3) + "," + txtCodigo.Text.Substring(10, 2));
                                    if (PromocaoQuantidade == false)
                                    {
                                        if (PrecoProduto > 0)
                                        {
                                            txtQuantidade.Text = (peso_balanca / (PrecoProduto)).ToString();
                                        }
                                        else
                                        {
                                            txtQuantidade.Text = (peso_balanca / Convert.ToDecimal(txtUnitario.Text)).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // For weight labels, digits 7–11 are the quantity. A non-KG
                                    // unit reads them as a whole number, so "00012" gives 12. For
                                    // KG a comma goes after two digits, so "00" and "123" give
                                    // 0.123 under a comma decimal separator.
                                    if (rmProduto.UnidadeMedida.ToUpper() != "KG")
                                    {
                                        peso_balanca = Convert.ToDecimal(txtCodigo.Text.Substring(7, 2) + txtCodigo.Text.Substring(9, 3));
                                    }
                                    else
                                    {
                                        peso_balanca = Convert.ToDecimal(txtCodigo.Text.Substring(7, 2) + "," + txtCodigo.Text.Substring(9, 3));
                                    }
                                    txtQuantidade.Text = peso_balanca.ToString();
                                }

                                // Weight checking runs only for KG, non-kit items when it is
                                // enabled and a scale model is set outside F2 mode. The operator
                                // is told to place the item on the scale first.
                                if (ConfiguracaoSistema.conferencia_peso == "S"
                               && ConfigFrenteCaixa.BalancaModelo != "0"
                               && ConfigFrenteCaixa.ativar_balanca_F2 == "N"
                               && ProdutoKit == false
                                && rmProduto.UnidadeMedida.ToUpper() == "KG")
                                {

                                    FrmMensagemProduto frmMensagemProduto1 = new FrmMensagemProduto("Coloque o Produto na Balança para conferência do peso!", "");
                                    frmMensagemProduto1.ShowDialog();

                                    if (ModeloBalancaValido)
                                    {
                                        LepesoF2Conferencia();
                                        decimal valor = 0;
                                        valor = Convert.ToDecimal(txtQuantidadeConferencia.Text) - Convert.ToDecimal(txtQuantidade.Text);
                                        // Rejects the item when the scale reading differs from the
                                        // label by more than 0.015 either way. For example, label
                                        // 0.500 and scale 0.520 give 0.020, which is rejected.
                                        if (valor > Convert.ToDecimal(0.015) || valor < Convert.ToDecimal(-0.015))
                                        {
                                            FrmMensagemProduto frm_mensagem3 = new FrmMensagemProduto("Diferença no peso : " + valor.ToString("###0.000"), "");
                                            frm_mensagem3.ShowDialog();
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else if (rmProduto.produto_balanca == "S"
                            && ConfigFrenteCaixa.BalancaModelo != "0"
                            && ConfigFrenteCaixa.ativar_balanca_F2 == "N"
                            && ProdutoKit == false
                            && peso_balanca == 0
                            && rmProduto.UnidadeMedida.ToUpper() == "KG"
                            && editar_quantidade == false
                            && ModeloBalancaValido)
                        {
                            // Reached only for a KG scale product without a label weight, when a
                            // valid scale is set outside F2 mode, the item is not a kit and
                            // quantity editing is off.
                            LepesoF2();
                        }

                        // Turns the promotional price into a per-line discount over the entered
                        // quantity. For example, with price 10.00, promotion 8.00 and quantity 2,
                        // the discount is (10.00 − 8.00) × 2 = 4.00. A promotional price above
                        // preco_venda would give a negative amount, which is clipped to zero.
                        if (PrecoProduto > 0)
                        {
                            ValorDesconto = UteisForms.ArredonaDecimal((rmProduto.ProdutoCusto.preco_venda - PrecoProduto) * (Convert.ToDecimal(txtQuantidade.Text)), 2);
                            if (ValorDesconto < 0)
                            {
                                ValorDesconto = 0;
                            }
                        }

                        // None of the checks from here to the TpEmis test returns. Each one shows
                        // its message, clears the price fields and sets Retorna to false, so the
                        // operator sees every failing check in turn.
                        if (rmProduto.UnidadeMedida == "")
                        {
                            FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto("Este produto não possui Unidade de Medida de VENDA !", "");
                            frmMensagemProduto.ShowDialog();
                            this.ProdutoNcm = "";
                            txtQuantidade.Text = "1";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        // Rejects a decimal quantity, such as 1.5, when the unit of measure is not
                        // marked fractional.
                        if (UteisNFCe.UnidadeMedidaFracionada(rmProduto.unidade_medida_id) == "N" && UteisForms.VerificaNumeroInteiro(txtQuantidade.Text) == false)
                        {
                            FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto(@"Este produto não pode ser vendido fracionado !" + '\n' + "Para vende-lo fracionado. Altera no Cadastro da UN_MEDIDA no Retaguarda.", "");
                            frmMensagemProduto.ShowDialog();
                            this.ProdutoNcm = "";
                            txtQuantidade.Text = "1";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        // Only non-gift products have their sale price validated. ProdutoNcm is
                        // reused as the message holder, and an empty string means the check
                        // passed.
                        if (rmProduto.brinde == "N")
                        {
                            this.ProdutoNcm = UteisNFCe.ValidaPrecoVenda(rmProduto.ProdutoCusto.preco_venda, txtCodigo.Text, false);
                            if (ProdutoNcm != "")
                            {
                                FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto(this.ProdutoNcm, "");
                                frmMensagemProduto.ShowDialog();
                                this.ProdutoNcm = "";
                                txtUnitario.Clear();
                                txtTotalItem.Clear();
                                Retorna = false;
                            }
                        }
                        this.ProdutoNcm = UteisNFCe.ValidaDescricaoProduto(rmProduto.nome_produto, txtCodigo.Text, false);
                        if (ProdutoNcm != "")
                        {
                            FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto(this.ProdutoNcm, "");
                            frmMensagemProduto.ShowDialog();
                            this.ProdutoNcm = "";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        // The CST is looked up from the product's aliquota_ecf_id. The same id
                        // gives the CFOP below, and the pair is then checked together.
                        string rCst = rm.getCST(rmProduto.ProdutoCusto.aliquota_ecf_id);
                        string CstTratado = UteisNFCe.ValidaCst(rCst, false);
                        if (CstTratado != "")
                        {
                            FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto(CstTratado, "");
                            frmMensagemProduto.ShowDialog();
                            CstTratado = "";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        string rCfop = UteisNFCe.localizaCfop(rmProduto.ProdutoCusto.aliquota_ecf_id);
                        string CfopTratado = UteisNFCe.ValidaCfop(rCfop, false);
                        if (CfopTratado != "")
                        {
                            FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto(CfopTratado, "");
                            frmMensagemProduto.ShowDialog();
                            CfopTratado = "";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        if (!UteisNFCe.ValidaCstCfop(rCfop, rCst, txtCodigo.Text, false))
                        {
                            this.ProdutoNcm = " O CFOP: " + rCfop + " incompátivel com o cst : " + rCst + " produto : " + txtCodigo.Text;
                            FrmMensagemProduto frm_mensagem = new FrmMensagemProduto(this.ProdutoNcm, "");
                            frm_mensagem.ShowDialog();
                            this.ProdutoNcm = "";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        this.ProdutoNcm = UteisNFCe.ValidaNcm(rmProduto.ncm, rmProduto.produto_id.ToString(), false);
                        if (ProdutoNcm != "")
                        {
                            FrmMensagemProduto frm_mensagem = new FrmMensagemProduto(this.ProdutoNcm, "");
                            frm_mensagem.ShowDialog();
                            this.ProdutoNcm = "";
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            Retorna = false;
                        }
                        // TpEmis "1" stops here on any failed check. With other TpEmis values, the
                        // discount-card and stock steps still run, but Retorna stays false.
                        if (ConfigFrenteCaixa.TpEmis == "1" && Retorna == false)
                        {
                            return false;
                        }
                        // A discount card applies its percentage while the quantity on the receipt
                        // plus the typed quantity stays within the card limit.
                        if (CodigoCartaoDesconto != "")
                        {
                            ProdutoCartaoDesconto rm_cartao_desconto = UteisNFCe.produtoCartaoDesconto(rmProduto.produto_id);
                            if (rm_cartao_desconto != null)
                            {
                                decimal qtd_validar = Convert.ToDecimal(txtQuantidade.Text) + RetornaQuantidade(rmProduto.produto_id);
                                if (qtd_validar <= rm_cartao_desconto.quantidade_maxima)
                                {
                                    PercentualDesconto = rm_cartao_desconto.percentual_desconto;
                                    ProdutoPromocao2 = "S";
                                    UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - if (CodigoCartaoDesconto !=  -  ProdId  = " + rmProduto.produto_id.ToString() + " - PercentualDesconto  = " + PercentualDesconto.ToString());
                                }
                                else
                                {
                                    // Over the limit, only the remaining allowance is discounted.
                                    // For example, max 5 with 3 already sold and 4 typed gives
                                    // qtd1 = 2. At price 10.00 and 10%, that is 10 × (2 × 10.00) /
                                    // 100 = 2.00. With no allowance left, no discount is set.
                                    decimal qtd1 = rm_cartao_desconto.quantidade_maxima - RetornaQuantidade(rmProduto.produto_id);
                                    if (qtd1 > 0)
                                    {
                                        ValorDesconto = decimal.Round(((rm_cartao_desconto.percentual_desconto * (qtd1 * rmProduto.ProdutoCusto.preco_venda)) / 100), 2);
                                        ProdutoPromocao2 = "S";
                                        UteisForms.ArquivoLog(ArquivoMensagem1, "buscaProduto() - if (qt1 > 0) -  ProdId  = " + rmProduto.produto_id.ToString() + " - PercentualDesconto  = " + PercentualDesconto.ToString());

                                    }
                                }
                            }
                        }

                        // Stock is checked only for connection type 1 with stock verification on.
                        // Kits return here because VendaKit checks their components through
                        // VerificarEstoqueKit.
                        if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 && ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                        {
                            if (ProdutoKit)
                            {
                                return true;
                            }
                            if (!VerificarEstoqueProduto(rmProduto.produto_id, Convert.ToDecimal(txtQuantidade.Text)))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Product not found: only the message and a false result. The price boxes
                        // are left as they were.
                        FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto("Produto não cadastrado", "");
                        frmMensagemProduto.ShowDialog();
                        Retorna = false;
                    }
                }
            }
            catch (Exception erro)
            {
                // The exception is not rethrown, so the caller gets Retorna as it was when the
                // exception was thrown.
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - buscaProduto -- catch -" + erro.Message);
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return Retorna;
        }

        /// <summary>
        /// Checks every receipt line. The call is placed before &amp;&amp; Retorna so that it still
        /// runs for each line after an earlier failure, which short-circuiting would otherwise
        /// skip.
        /// </summary>
        private bool VarreListaEstoque()
        {
            bool Retorna = true;

            foreach (NfSaidaItemNFCe rm in BobinaDetalhe)
            {
                Retorna = VerificaEstoque(rm) && Retorna;
            }
            return Retorna;
        }

        /// <summary>
        /// Checks whether stock covers the typed quantity plus what the receipt already holds for
        /// this product. For example, stock 5, 2 typed and 4 on the receipt give 5 − 6 &lt; 0, a
        /// shortfall. Model "01" uses the pre-sale stock location, and other models use the exit
        /// location. Without AutorizarVendaProdutoNegativo "S", a shortfall returns false.
        /// Otherwise the sale can go ahead with an authorized login, which is audited.
        /// </summary>
        bool VerificarEstoqueProduto(int IdProduto, decimal quantidade)
        {
            string IdEstoque = "";
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 && ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
            {
                decimal quantidadeEstoque = 0;
                decimal quantidadeEstoqueItem = 0;
                if (ConfigFrenteCaixa.ModeloNota == "01")
                {
                    IdEstoque = ConfiguracaoSistema.IdLocalEstoquePreVenda.ToString();
                }
                else
                {
                    IdEstoque = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();
                }
                quantidadeEstoque = UteisForms.EstoqueAtual(IdProduto, Convert.ToInt32(IdEstoque));
                quantidadeEstoqueItem = Convert.ToDecimal(quantidade) + RetornaQuantidade(IdProduto);

                if ((quantidadeEstoque - quantidadeEstoqueItem) < 0)
                {
                    FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto("Produto com estoque insuficiente." + "\n" + "IdProduto:" + IdProduto.ToString() + "\n" + " Estoque :" + quantidadeEstoque.ToString("#######0.000"), "");
                    frmMensagemProduto.ShowDialog();
                    if (ConfiguracaoSistema.AutorizarVendaProdutoNegativo == "S")
                    {

                        // rmPemissao is a form field and is overwritten by each permission check.
                        rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Venda sem Estoque", 1, ConfigFrenteCaixa.Modulo);

                        if (rmPemissao != null)
                        {
                            // The current login lacks the permission, so another user must log in.
                            // An empty login id cancels. A second login with permission is audited
                            // under that user and allows the sale.
                            if (rmPemissao.Permitir == "N")
                            {
                                FrmLogin frmLogin = new FrmLogin();
                                frmLogin.ShowDialog();
                                if (frmLogin.txtIdLogin.Text == "")
                                {
                                    return false;
                                }
                                int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                                rmPemissao = LoginDAO.verificaAcesso(idLogin, "Venda sem Estoque", 1, ConfigFrenteCaixa.Modulo);
                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {

                                        AuditoriaProdutoSemEstoque(rmProduto.ean_principal, idLogin);
                                        return true;
                                    }

                                    MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                return false;
                            }
                            else
                            {

                                // The current login already has the permission, so the sale is
                                // audited under it and allowed without another login.
                                AuditoriaProdutoSemEstoque(IdProduto.ToString(), ConfigFrenteCaixa.IdLogin);
                                return true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lblMensagens.Text = "Usuário sem acesso !";
                        }

                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Stock check for a line already on the receipt, run only for connection type 1. The
        /// line's own quantity is added and then subtracted, so the amount compared is the
        /// receipt's net total for the product from RetornaQuantidade. For example, lines of 2 and
        /// 3 against stock 4 give 4 − 5 &lt; 0. The override and audit flow matches
        /// VerificarEstoqueProduto, but the audit records the line's EAN.
        /// </summary>
        bool VerificaEstoque(NfSaidaItemNFCe rm)
        {
            bool Retorna = true;
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                decimal quantidadeEstoque = 0;
                decimal quantidadeEstoqueItem = 0;
                string IdEstoque = "";
                if (ConfigFrenteCaixa.ModeloNota == "01")
                {
                    IdEstoque = ConfiguracaoSistema.IdLocalEstoquePreVenda.ToString();
                }
                else
                {
                    IdEstoque = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();
                }
                quantidadeEstoque = UteisForms.EstoqueAtual(rm.IdProduto, Convert.ToInt32(IdEstoque));
                quantidadeEstoqueItem = Convert.ToDecimal(rm.Quantidade.ToString()) + RetornaQuantidade(rm.IdProduto) - Convert.ToDecimal(rm.Quantidade.ToString());

                if ((quantidadeEstoque - quantidadeEstoqueItem) < 0)
                {
                    // The kit lookup opens a database connection only after a shortfall is found.
                    // Kits are never blocked here.
                    if (IsProdutoKit(rm.IdProduto.ToString(), "C"))
                    {
                        return true; // nao controlar  esto kit
                    }
                    FrmMensagemProduto frmMensagemProduto = new FrmMensagemProduto("Produto com estoque insuficiente." + "\n "
                                                                                    + rm.EAN + " " + rm.NomeProduto +
                                                                                    "\n" + " Estoque :" +
                                                                                    quantidadeEstoque.ToString("#######0.000"), "");
                    frmMensagemProduto.ShowDialog();
                    if (ConfiguracaoSistema.AutorizarVendaProdutoNegativo == "S")
                    {

                        rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Venda sem Estoque", 1, ConfigFrenteCaixa.Modulo);

                        if (rmPemissao != null)
                        {
                            if (rmPemissao.Permitir == "N")
                            {
                                FrmLogin frmLogin = new FrmLogin();
                                frmLogin.ShowDialog();
                                if (frmLogin.txtIdLogin.Text == "")
                                {
                                    return false;
                                }
                                int idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                                rmPemissao = LoginDAO.verificaAcesso(idLogin, "Venda sem Estoque", 1, ConfigFrenteCaixa.Modulo);
                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {
                                        AuditoriaProdutoSemEstoque(rm.EAN, idLogin);
                                        return true;
                                    }

                                    MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                return false;
                            }
                            else
                            {
                                AuditoriaProdutoSemEstoque(rm.EAN, ConfigFrenteCaixa.IdLogin);
                                return true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lblMensagens.Text = "Usuário sem acesso !";
                        }

                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return Retorna;
        }

        /// <summary>
        /// Records who authorized a sale without stock, using the server date and this form's name.
        /// Errors are logged and shown but not thrown, so the caller still returns true and the
        /// sale continues.
        /// </summary>
        private void AuditoriaProdutoSemEstoque(string ean_principal, int idLogin)
        {
            try
            {
                using (SqlConnection vCon = new ConexaoSql().Open())
                {
                    AuditoriaDAO vDAO = new AuditoriaDAO(vCon);
                    Auditoria vRM = new Auditoria
                    {
                        usuario_id = idLogin,
                        data_cadastro = UteisForms.DataServidor(),
                        nome_form = this.Name,
                        operacao = "Venda Sem Estoque",
                        descricao = "Usuário autorizou venda do produto :" + ean_principal + " com estoque negativo."
                    };

                    vRM = (Auditoria)vDAO.InserirRegistro(vRM, null);

                }
            }
            catch (Exception er)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - AuditoriaProdutoSemEstoque() -- catch -" + er.Message);
                MessageBox.Show(" Erro :: " + er.Message);
            }
        }

        /// <summary>
        /// Returns true only when the product is found and produto_kit is "S". Not found, not a
        /// kit, or any exception returns false.
        /// </summary>
        bool IsProdutoKit(string IdProduto, string Tipo)
        {
            try
            {
                using (SqlConnection vCon = new ConexaoSql().Open())
                {

                    ProdutoDAO rmProduto = new ProdutoDAO(vCon);
                    POJOS.Produto rm = new POJOS.Produto();

                    if (Tipo == "C")
                    {
                        rm = (POJOS.Produto)rmProduto.LocalizarRegistro(IdProduto, "produto_id", null, UTEIS.UteisEmpresa.IdEmpresa, true);
                    }
                    if (Tipo == "E")
                    {
                        rm = (POJOS.Produto)rmProduto.LocalizarRegistro(IdProduto, "ean_principal", null, UTEIS.UteisEmpresa.IdEmpresa, true);
                    }

                    if (rm != null)
                    {
                        if (rm.produto_kit == "S")
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Sells a kit by feeding each component through VendeProduto. Component stock is checked
        /// first when verification is on. With produto_kit_insumos "S", the method returns before
        /// any component is sold, and the kit is priced by buscaProduto like a normal product.
        /// </summary>
        void VendaKit(int CodigoKit)
        {
            try
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 && ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                {
                    if (!VerificarEstoqueKit(CodigoKit))
                        return;

                }
                if (produto_kit_insumos == "S")
                    return;

                using (SqlConnection vCon = new ConexaoSql().Open())
                {

                    // Set before the loop so that buscaProduto keeps each component's price from
                    // txtUnitario. Here it is reset only when no component was found.
                    ProdutoKit = true;
                    ProdutoKitDAO rmKitDAO = new ProdutoKitDAO(vCon);
                    bool Retorna = false;
                    // Components are the ProdutoKit rows for this company whose produto_id is the
                    // kit code.
                    foreach (POJOS.ProdutoKit rm in rmKitDAO.TodosRegistros(" WHERE pc.empresa_id= " + UTEIS.UteisEmpresa.IdEmpresa + " and pk.produto_id=" + CodigoKit))
                    {
                        if (rm != null)
                        {
                            Retorna = true;
                            // The "#" prefix marks the code as a product id for the sale routine
                            // that reads txtCodigo.
                            txtCodigo.Text = "#" + rm.produto_id_2.ToString();
                            // Multiplies the value in txtQuantidade at this moment by
                            // quantidade_kit. For example, 2 kits with 3 units each give 6.
                            txtQuantidade.Text = (Convert.ToDecimal(txtQuantidade.Text) * Convert.ToDecimal(rm.quantidade_kit.ToString())).ToString();
                            // preco_venda_padrao "S" charges the component's normal price.
                            // Otherwise the price set for it inside the kit is used.
                            if (rm.preco_venda_padrao == "S")
                            {
                                decimal preco_venda = rm.preco_venda_normal;
                                if (UteisForms.RetornaTemMais2CasaDecimais(preco_venda))
                                {
                                    txtUnitario.Text = preco_venda.ToString("###,##0.0000");
                                }
                                else
                                {
                                    txtUnitario.Text = preco_venda.ToString("###,##0.00");
                                }
                            }
                            else
                            {
                                decimal preco_venda = rm.preco_venda_kit;
                                if (UteisForms.RetornaTemMais2CasaDecimais(preco_venda))
                                {
                                    txtUnitario.Text = preco_venda.ToString("###,##0.0000");
                                }
                                else
                                {
                                    txtUnitario.Text = preco_venda.ToString("###,##0.00");
                                }
                            }

                            VendeProduto();

                        }
                    }
                    if (!Retorna)
                    {
                        MessageBox.Show("Produto Kit sem produtos vinculados.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        ProdutoKit = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks each component's quantity (txtQuantidade × quantidade_kit) with
        /// VerificarEstoqueProduto and stops at the first one that fails. Each check may show
        /// dialogs or ask for a login.
        /// </summary>
        bool VerificarEstoqueKit(int CodigoKit)
        {
            using (SqlConnection vCon = new ConexaoSql().Open())
            {

                ProdutoKitDAO rmKitDAO = new ProdutoKitDAO(vCon);
                foreach (POJOS.ProdutoKit rm in rmKitDAO.TodosRegistros(" WHERE pc.empresa_id= " + UTEIS.UteisEmpresa.IdEmpresa + " and pk.produto_id=" + CodigoKit))
                {
                    if (rm != null)
                    {
                        decimal quantidadeKit = Convert.ToDecimal(txtQuantidade.Text) * Convert.ToDecimal(rm.quantidade_kit.ToString());
                        if (!VerificarEstoqueProduto(rm.produto_id_2, quantidadeKit))
                        {
                            return false;
                        }
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Net quantity of a product on the receipt. Lines with a negative ValorTotal subtract
        /// their quantity, so lines of 3 and a negative line of 1 give 2. An empty receipt gives 0.
        /// </summary>
        decimal RetornaQuantidade(int ProdutoId)
        {
            decimal Quantidade = 0;

            foreach (NfSaidaItemNFCe rmItem in BobinaDetalhe)
            {
                if (rmItem.IdProduto == ProdutoId)
                {
                    if (rmItem.ValorTotal < 0)
                    {
                        Quantidade = Quantidade - rmItem.Quantidade;
                    }
                    else
                    {
                        Quantidade = Quantidade + rmItem.Quantidade;
                    }
                }
            }
            return Quantidade;
        }

        /// <summary>
        /// Highest Item number on the receipt, or 0 when BobinaDetalhe is empty.
        /// </summary>
        int RetornaItem()
        {
            int Item = 0;

            foreach (NfSaidaItemNFCe rm in BobinaDetalhe)
            {
                if (rm.Item >= Item)
                {
                    Item = rm.Item;
                }
            }
            return Item;
        }
        /// <summary>
        /// Net discount already given for an EAN, using the same sign rule as RetornaQuantidade.
        /// buscaProduto uses it to decide whether an over-limit promotion still earns a fixed
        /// discount.
        /// </summary>
        decimal RetornaDescontoConcedido(string Ean)
        {
            decimal Desconto = 0;

            foreach (NfSaidaItemNFCe rmItem in BobinaDetalhe)
            {
                if (rmItem.EAN == Ean)
                {
                    if (rmItem.ValorTotal < 0)
                    {
                        Desconto = Desconto - rmItem.ValorDesconto;
                    }
                    else
                    {
                        Desconto = Desconto + rmItem.ValorDesconto;
                    }
                }
            }
            return Desconto;
        }

        /// <summary>
        /// Appends a line to BobinaDetalhe and makes it the current rmNfSaidaItem. A NumeroItem of
        /// 0 takes the number from ItemCupom.
        /// </summary>
        void AdicionaArray(int IdProduto, decimal Quantidade, decimal PrecoVenda, decimal ValorDesconto,
                            decimal ValorAcrescimo, decimal TotalItem, string Ean, string NomeProduto, string Unidade,
                            string AliquotaICMS, string LocalEstoqueId, int NumeroItem, decimal PrecoVendaPadrao, int IdPromocao)
        {
            NfSaidaItemNFCe rmItem = new NfSaidaItemNFCe
            {
                Item = (NumeroItem != 0) ? NumeroItem : ItemCupom,
                IdProduto = IdProduto,
                Quantidade = Quantidade,
                PrecoVenda = PrecoVenda,
                ValorDesconto = ValorDesconto,
                ValorAcrescimo = ValorAcrescimo,
                ValorTotal = TotalItem,
                EAN = Ean,
                NomeProduto = NomeProduto,
                Unidade = Unidade,
                AliquotaICMS = AliquotaICMS,
                LocalEstoqueId = LocalEstoqueId,
                PrecoVendaPadrao = PrecoVendaPadrao,
                promocao_id = IdPromocao
            };

            BobinaDetalhe.Add(rmItem);

            rmNfSaidaItem = new NfSaidaItemNFCe();
            rmNfSaidaItem = rmItem;

            string Mensagem = "";
            // Discounts and surcharges are audited separately, and only when
            // AcionouDescontoAcrescimoItem is set. The message quotes ItemCupom even when an
            // explicit NumeroItem was passed.
            if (ValorDesconto > 0)
            {
                Mensagem = "Desconto no Item valor de R$" + ValorDesconto.ToString() + " no item :" + ItemCupom.ToString() + " - " + IdProduto.ToString() + " - " + NomeProduto;
                if (AcionouDescontoAcrescimoItem)
                {
                    auditoria(ConfigFrenteCaixa.IdOperador, "Desconto no Item", Mensagem);
                }
            }
            if (ValorAcrescimo > 0)
            {
                Mensagem = "Acréscimo no Item  valor de R$" + ValorAcrescimo.ToString() + " no item :" + ItemCupom.ToString() + " - " + IdProduto.ToString() + " - " + NomeProduto;
                if (AcionouDescontoAcrescimoItem)
                {
                    auditoria(ConfigFrenteCaixa.IdOperador, "Acréscimo no Item", Mensagem);
                }
            }
        }

        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
