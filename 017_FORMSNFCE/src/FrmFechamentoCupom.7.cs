/*
 * Builds the line items and totals for the sale-closing screen from one of four sources: a
 * pre-sale read from the database, a semicolon-separated item file, the in-memory BobinaDetalhe
 * list, or stored outgoing-invoice items that are loaded for printing. Each loader converts every
 * source row into an NfSaidaItemNFCe through AdicionaArray (into FechaVenda) or
 * AdicionaArrayImpressao (into ArrayImpressao), adds up discounts, surcharges and item totals, and
 * writes them to the subtotal, discount, surcharge and total labels. The labels are shared state.
 * ProcessaDescontoCombo later reads lblSubTotal and lblDesconto back, writes per-terminal
 * promotion temp rows, and adds quantity and combo discounts on top, so a loader must have filled
 * the labels before it runs. LocalizarLocalEstoque checks each item's stock location, and any
 * location that fails the check is replaced by the configured default outgoing location.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Loads the items of the pre-sale whose id is UteisPreVendaOrcamento.IdPreVendaOrcamento
        /// into FechaVenda. Here the item total is treated as gross, so the amount payable is
        /// products plus surcharges minus discounts. Example: items totalling 100.00 with 5.00
        /// discount and 2.00 surcharge show 97.00 to pay. Any exception is shown in a message box
        /// and ends loading, but items already appended stay in the list.
        /// </summary>
        private void CarregaDadosPreVenda()
        {
            try
            {
                // Running item number. It starts at 1 and goes up once per pre-sale item, whatever
                // numbering the database rows carry.
                int Cont = 1;
                decimal TotalProdutos = 0.00M;
                decimal TotalDescontosItens = 0.00M;
                decimal TotalAcrescimosItens = 0.00M;
                decimal TotalAPagar = 0.00M;

                using (var conn = new ConexaoSql().Open())
                {
                    // A pending observation is copied into the field once and then cleared, so a
                    // later reload does not write it into the field again.
                    if (!string.IsNullOrEmpty(ObservacaoProxy))
                    {
                        ctl_observacao.Text = ObservacaoProxy;
                        ObservacaoProxy = string.Empty;
                    }

                    PreVenda prevenda = new PreVendaDAO(conn).LocalizarRegistro(new object[] { UteisPreVendaOrcamento.IdPreVendaOrcamento });
                    // The pre-sale issue date is kept in data_emissao_pv only when the pre-sale
                    // record is found. Otherwise the field keeps its earlier value.
                    if (prevenda != null) { data_emissao_pv = prevenda.data_emissao; }


                    foreach (PreVendaItem li in new PreVendaItemDAO(conn).TodosRegistros(UteisPreVendaOrcamento.IdPreVendaOrcamento))
                    {
                        // Every value is turned into a string here and parsed back when
                        // AdicionaArray is called, so the round trip depends on the current
                        // culture's number format.
                        var sCont = UteisForms.removeCaracteresEspeciais(Convert.ToString(Cont));
                        var IdProduto = li.produto_id.ToString();
                        var Quantidade = li.quantidade.ToString();
                        var PrecoVenda = li.preco_vendido.ToString();
                        var ValorDesconto = li.descontos.ToString();
                        var ValorAcrescimo = li.acrescimos.ToString();
                        var TotalItem = li.total_item.ToString();
                        var Ean = li.Ean.ToString();
                        var NomeProduto = li.NomeProduto.ToString();
                        var Unidade = li.UnidadeSaida.ToString();
                        // Pre-sale items carry no ICMS rate and no promotion, so both are passed
                        // empty or zero.
                        var AliquotaICMS = "";
                        var LocalEstoqueId = li.local_estoque_id.ToString();
                        int IdPromocao = 0;

                        // A location that is missing, non-numeric or owned by another company is
                        // replaced by the configured default outgoing location.
                        if (!(LocalizarLocalEstoque(li.local_estoque_id.ToString())))
                            LocalEstoqueId = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();

                        AdicionaArray(Convert.ToInt32(sCont), Convert.ToInt32(IdProduto), Convert.ToDecimal(Quantidade), Convert.ToDecimal(PrecoVenda), Convert.ToDecimal(ValorDesconto), Convert.ToDecimal(ValorAcrescimo), Convert.ToDecimal(TotalItem), Ean, NomeProduto, Unidade, AliquotaICMS, LocalEstoqueId, li.preco_venda, IdPromocao);

                        TotalDescontosItens += Convert.ToDecimal(ValorDesconto);
                        TotalAcrescimosItens += Convert.ToDecimal(ValorAcrescimo);
                        TotalProdutos += Convert.ToDecimal(TotalItem);
                        Cont += 1;
                    }

                    // Unlike the file and list loaders, the total here adds surcharges to the item
                    // sum and subtracts discounts. Sum, discounts and surcharges are each shown
                    // unchanged.
                    TotalAPagar = Convert.ToDecimal(TotalProdutos) + Convert.ToDecimal(TotalAcrescimosItens) - Convert.ToDecimal(TotalDescontosItens);

                    TotalAPagar = Convert.ToDecimal(TotalAPagar);

                    lblSubTotal.Text = Convert.ToString(TotalProdutos.ToString("###,##0.00"));
                    lblDesconto.Text = Convert.ToString(TotalDescontosItens.ToString("###,##0.00"));
                    lblAcrescimo.Text = Convert.ToString(TotalAcrescimosItens.ToString("###,##0.00"));
                    lblTotalPagar.Text = Convert.ToString(TotalAPagar.ToString("###,##0.00"));

                    // Sets the flag only once all items have been summed. With no item discount or
                    // surcharge, the flag keeps whatever value it had before.
                    if (TotalDescontosItens > 0 || TotalAcrescimosItens > 0)
                    {
                        DescontoAcrescimoItem = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills ArrayImpressao with the saved items of the outgoing invoice IdNfsaida, for
        /// printing. It does not compute totals, touch the labels or check stock locations. Item
        /// numbers are reassigned from 1 in the order the DAO returns the rows.
        /// </summary>
        private void CarregaDadosImpressao()
        {
            try
            {
                int Cont = 1;

                using (var conn = new ConexaoSql().Open())
                {
                    // The filter text is built by appending IdNfsaida to a WHERE clause that the
                    // DAO receives as a string.
                    foreach (NfSaidaItens li in new NfSaidaItensDAO(conn).TodosRegistros(" WHERE NS.nf_saida_id = " + IdNfsaida.ToString()))
                    {
                        var sCont = UteisForms.removeCaracteresEspeciais(Convert.ToString(Cont));
                        var IdProduto = li.produto_id.ToString();
                        var Quantidade = li.quantidade.ToString();
                        var PrecoVenda = li.preco_venda.ToString();
                        var ValorDesconto = li.valor_desconto.ToString();
                        var ValorAcrescimo = li.valor_despesas.ToString();
                        var TotalItem = li.valor_total.ToString();
                        var Ean = li.EAN.ToString();
                        var NomeProduto = li.NomeProduto.ToString();
                        var Unidade = li.Unidade.ToString();
                        var AliquotaICMS = "";
                        var LocalEstoqueId = li.local_estoque_id.ToString();

                        // The stored sale price is passed both as the sale price and as the
                        // standard price. This printing path has no promotion id parameter.
                        AdicionaArrayImpressao(
                                                Convert.ToInt32(sCont),
                                                Convert.ToInt32(IdProduto),
                                                Convert.ToDecimal(Quantidade),
                                                Convert.ToDecimal(PrecoVenda),
                                                Convert.ToDecimal(ValorDesconto),
                                                Convert.ToDecimal(ValorAcrescimo),
                                                Convert.ToDecimal(TotalItem),
                                                Ean,
                                                NomeProduto,
                                                Unidade,
                                                AliquotaICMS,
                                                LocalEstoqueId,
                                                li.preco_venda);

                        Cont += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true only when Id is non-empty, passes ValidaConvertStringTOInt, names an
        /// existing stock location, and that location's empresa_id equals UteisEmpresa.IdEmpresa.
        /// An empty string returns false at once, before any connection is opened. Exceptions are
        /// thrown again to the caller, whose own catch reports them.
        /// </summary>
        public bool LocalizarLocalEstoque(string Id)
        {
            try
            {
                if (Id == "")
                {
                    return false;
                }

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (var conn = new ConexaoSql().Open())
                    {
                        // int.Parse runs only after the validation above, so it gets a string
                        // already accepted as an integer.
                        LocalEstoque objCarrega = new LocalEstoqueDAO(conn).LocalizarRegistro(new object[] { int.Parse(Id) });

                        if (objCarrega != null && objCarrega.empresa_id == UteisEmpresa.IdEmpresa)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Reads the sale items from the text file at strPathFile, one item per line with
        /// semicolon-separated fields, and appends each to FechaVenda. If the file does not exist
        /// nothing happens and the labels keep their values. A bad line, such as one with fewer
        /// than 13 fields or a non-numeric amount, is logged and shown, and the lines after it are
        /// not read. Items added before that line remain in FechaVenda.
        /// </summary>
        private void CarregaDadosNFCe()
        {
            if (File.Exists(strPathFile))
            {
                try
                {
                    // Encoding.Default decodes the file with the system's ANSI code page, which
                    // governs how accented product names are read.
                    using (StreamReader objReader = new StreamReader(strPathFile, Encoding.Default))
                    {
                        string sLinha = "";
                        string[] arrText;
                        string sCont;
                        string IdProduto;
                        string Quantidade;
                        string PrecoVenda;
                        string ValorDesconto;
                        string ValorAcrescimo;
                        string TotalItem;
                        string Ean;
                        string NomeProduto;
                        string Unidade;
                        string AliquotaICMS;
                        string LocalEstoqueId;
                        string PrecoVendaPadrao;


                        decimal TotalProdutos = 0.00M;
                        decimal TotalDescontosItens = 0.00M;
                        decimal TotalAcrescimosItens = 0.00M;
                        decimal TotalAPagar = 0.00M;
                        decimal SubTotal = 0.00M;

                        while ((sLinha = objReader.ReadLine()) != null)
                        {
                            // Field layout: 0 item number, 1 product id, 2 quantity, 3 price, 4
                            // discount, 5 surcharge, 6 item total, 7 EAN, 8 name, 9 unit, 11 ICMS
                            // rate, 12 stock location, 13 optional standard price, 14 optional
                            // promotion id. Field 10 is not read.
                            arrText = sLinha.Split(';');
                            // removeCaracteresEspeciais is applied to the trimmed item number
                            // before it is parsed as an int.
                            sCont = UteisForms.removeCaracteresEspeciais(arrText[0].ToString().Trim());
                            IdProduto = arrText[1].ToString();
                            Quantidade = arrText[2].ToString();
                            PrecoVenda = arrText[3].ToString();
                            ValorDesconto = arrText[4].ToString();
                            ValorAcrescimo = arrText[5].ToString();
                            TotalItem = arrText[6].ToString();
                            Ean = arrText[7].ToString();
                            NomeProduto = arrText[8].ToString();
                            Unidade = arrText[9].ToString();
                            AliquotaICMS = arrText[11].ToString();
                            LocalEstoqueId = arrText[12].ToString();
                            PrecoVendaPadrao = "0,00";

                            // A missing column 13 throws IndexOutOfRangeException, which falls
                            // back to this line's sale price. An empty column 13 gives the literal
                            // "0,00" instead, so the two cases give different standard prices.
                            try
                            {
                                PrecoVendaPadrao = arrText[13].ToString();
                                if (PrecoVendaPadrao == "") { PrecoVendaPadrao = "0,00"; }
                            }
                            catch (Exception)
                            {
                                PrecoVendaPadrao = PrecoVenda;
                            }

                            var IdPromocao = "0";
                            // A missing or empty column 14 both give promotion id 0.
                            try
                            {
                                IdPromocao = arrText[14].ToString();
                                if (IdPromocao == "") { IdPromocao = "0"; }
                            }
                            catch (Exception)
                            {
                                IdPromocao = "0";
                            }

                            // An empty location goes straight to the default. Any other value
                            // still goes through LocalizarLocalEstoque and is replaced if it
                            // fails.
                            if (LocalEstoqueId == "") { LocalEstoqueId = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString(); }
                            if (!(LocalizarLocalEstoque(LocalEstoqueId))) { LocalEstoqueId = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString(); }

                            AdicionaArray(Convert.ToInt32(sCont), Convert.ToInt32(IdProduto), Convert.ToDecimal(Quantidade), Convert.ToDecimal(PrecoVenda), Convert.ToDecimal(ValorDesconto), Convert.ToDecimal(ValorAcrescimo), Convert.ToDecimal(TotalItem), Ean, NomeProduto, Unidade, AliquotaICMS, LocalEstoqueId, Convert.ToDecimal(PrecoVendaPadrao), Convert.ToInt32(IdPromocao));

                            TotalDescontosItens += Convert.ToDecimal(ValorDesconto);
                            TotalAcrescimosItens += Convert.ToDecimal(ValorAcrescimo);
                            TotalProdutos += Convert.ToDecimal(TotalItem);
                            // The file's item totals are taken as already net of discount and
                            // surcharge, so the amount to pay is just their running sum.
                            TotalAPagar = TotalProdutos;

                            // The flag is set as soon as any item so far has a positive discount
                            // or surcharge, and this method never clears it.
                            if (TotalDescontosItens > 0)
                            {
                                DescontoAcrescimoItem = true;
                            }

                            if (TotalAcrescimosItens > 0)
                            {
                                DescontoAcrescimoItem = true;
                            }
                        }

                        // The gross subtotal is rebuilt by undoing the item adjustments. Example:
                        // net totals 97.00 with 5.00 discount and 2.00 surcharge give 97 − 2 + 5 =
                        // 100.00 subtotal and 97.00 to pay.
                        SubTotal = Convert.ToDecimal(TotalProdutos) - Convert.ToDecimal(TotalAcrescimosItens) + Convert.ToDecimal(TotalDescontosItens);
                        TotalAPagar = Convert.ToDecimal(TotalAPagar);

                        lblSubTotal.Text = Convert.ToString(SubTotal.ToString("###,##0.00"));
                        lblDesconto.Text = Convert.ToString(TotalDescontosItens.ToString("###,##0.00"));
                        lblAcrescimo.Text = Convert.ToString(TotalAcrescimosItens.ToString("###,##0.00"));
                        lblTotalPagar.Text = Convert.ToString(TotalAPagar.ToString("###,##0.00"));
                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "carregaDados  " + ex.Message);
                    MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Does the same as the file loader but takes its items from the BobinaDetalhe list, and
        /// there the ICMS rate, standard price and promotion id are always present. Item numbers
        /// come from each entry's Item field and are not renumbered. Totals follow the same rule:
        /// item totals are net, and the subtotal adds discounts back and takes surcharges off.
        /// </summary>
        private void CarregaDadosNFCeBobina()
        {
            try
            {
                decimal TotalProdutos = 0.00M;
                decimal TotalDescontosItens = 0.00M;
                decimal TotalAcrescimosItens = 0.00M;
                decimal TotalAPagar = 0.00M;
                decimal SubTotal = 0.00M;

                foreach (NfSaidaItemNFCe li in BobinaDetalhe)
                {
                    var sCont = li.Item.ToString();
                    var IdProduto = li.IdProduto.ToString();
                    var Quantidade = li.Quantidade.ToString();
                    var PrecoVenda = li.PrecoVenda.ToString();
                    var ValorDesconto = li.ValorDesconto.ToString();
                    var ValorAcrescimo = li.ValorAcrescimo.ToString();
                    var TotalItem = li.ValorTotal.ToString();
                    var Ean = li.EAN.ToString();
                    var NomeProduto = li.NomeProduto.ToString();
                    var Unidade = li.Unidade.ToString();
                    var AliquotaICMS = li.AliquotaICMS.ToString();
                    var LocalEstoqueId = li.LocalEstoqueId.ToString();
                    var IdPromocao = li.promocao_id.ToString();

                    // The stock location gets the same fallback as in the file loader, so an entry
                    // always reaches FechaVenda with a location that passed LocalizarLocalEstoque
                    // or with the configured default.
                    if (LocalEstoqueId == "") { LocalEstoqueId = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString(); }
                    if (!(LocalizarLocalEstoque(LocalEstoqueId))) { LocalEstoqueId = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString(); }

                    AdicionaArray(Convert.ToInt32(sCont), Convert.ToInt32(IdProduto), Convert.ToDecimal(Quantidade), Convert.ToDecimal(PrecoVenda), Convert.ToDecimal(ValorDesconto), Convert.ToDecimal(ValorAcrescimo), Convert.ToDecimal(TotalItem), Ean, NomeProduto, Unidade, AliquotaICMS, LocalEstoqueId, Convert.ToDecimal(li.PrecoVendaPadrao), Convert.ToInt32(IdPromocao));

                    TotalDescontosItens += Convert.ToDecimal(ValorDesconto);
                    TotalAcrescimosItens += Convert.ToDecimal(ValorAcrescimo);
                    TotalProdutos += Convert.ToDecimal(TotalItem);
                    TotalAPagar = TotalProdutos;

                    if (TotalDescontosItens > 0)
                    {
                        DescontoAcrescimoItem = true;
                    }

                    if (TotalAcrescimosItens > 0)
                    {
                        DescontoAcrescimoItem = true;
                    }
                }

                // Same arithmetic as the file loader. Example: one entry of 45.00 net with a 5.00
                // discount shows a 50.00 subtotal, 5.00 discount and 45.00 to pay.
                SubTotal = Convert.ToDecimal(TotalProdutos) - Convert.ToDecimal(TotalAcrescimosItens) + Convert.ToDecimal(TotalDescontosItens);
                TotalAPagar = Convert.ToDecimal(TotalAPagar);

                lblSubTotal.Text = Convert.ToString(SubTotal.ToString("###,##0.00"));
                lblDesconto.Text = Convert.ToString(TotalDescontosItens.ToString("###,##0.00"));
                lblAcrescimo.Text = Convert.ToString(TotalAcrescimosItens.ToString("###,##0.00"));
                lblTotalPagar.Text = Convert.ToString(TotalAPagar.ToString("###,##0.00"));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "carregaDados  " + ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recomputes promotion discounts for the current terminal. Both temp tables are cleared
        /// first, then each sale item in ArrayFechaVenda is written as a temp row. After that,
        /// quantity discounts are applied, then combo discounts, and each of those two steps adds
        /// its result to the labels. The order matters. The per-terminal queries inside the two
        /// discount steps run after the temp rows are written, and ValidaPromocaoCombo receives
        /// lblSubTotal as it stands once DescontoPorQuantidade has run. An exception from the
        /// rateio insert, which is thrown again, ends up in this catch.
        /// </summary>
        private void ProcessaDescontoCombo()
        {
            try
            {
                //TAG 0 - DESCONTO PARA PRODUTOS
                //TAG 1 - DESCONTO POR TOTAL DE COMPRA

                ApagaPromocaoComboTemp();
                // Without these two clears, rows from an earlier run for this terminal would
                // remain next to the new ones.
                ApagaPromocaoComboRateioTemp();

                // Only IdProduto, Quantidade and PrecoVenda are used. The item's PrecoVenda string
                // is what becomes total_compra_item of the temp row.
                foreach (NfSaidaItemNFCe li in ArrayFechaVenda)
                {
                    var sCont = li.Item.ToString();
                    var IdProduto = li.IdProduto.ToString();
                    var Quantidade = li.Quantidade.ToString();
                    var PrecoVenda = li.PrecoVenda.ToString();
                    var ValorDesconto = li.ValorDesconto.ToString();
                    var ValorAcrescimo = li.ValorAcrescimo.ToString();
                    var TotalItem = li.ValorTotal.ToString();
                    var Ean = li.EAN.ToString();
                    var NomeProduto = li.NomeProduto.ToString();
                    var Unidade = li.Unidade.ToString();

                    SalvaPromocaoComboTemp(IdProduto, Quantidade, PrecoVenda);
                }

                DescontoPorQuantidade();
                // lblSubTotal holds a "###,##0.00" string, so Convert.ToDecimal parses it with the
                // current culture, group separators included.
                ValidaPromocaoCombo(Convert.ToDecimal(lblSubTotal.Text));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "carregaDados  " + ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies quantity-based promotions to each product returned for the terminal and writes
        /// one rateio row per product. It adds the sum to lblDesconto, recomputes lblTotalPagar and
        /// calls CalculaRestante. Type "M" gives the percentage over the product's whole purchase
        /// total, up to an optional unit limit. Any other type gives the percentage for each
        /// complete block of quantidade_desconto units.
        /// </summary>
        private void DescontoPorQuantidade()
        {
            decimal DescontoTotal = 0.00M;
            // DescontoTotalItem is reset for each product, but QuandidadeTotalCalculoDesconto is
            // not. A product that meets no condition is still saved with a zero discount and the
            // quantity the previous product left, or 0 for the first one.
            decimal DescontoTotalItem = 0.00M;
            decimal QuandidadeTotalCalculoDesconto = 0;

            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    foreach (ProdutoPromocaoCombo p in new ProdutoPromocaoComboDAO(conn).ProdutosPromocaoPorQuantidade(ConfigFrenteCaixa.IdTerminal))
                    {
                        DescontoTotalItem = 0.00M;
                        // First case: a trigger quantity with no limit.
                        if (p.quantidade_desconto > 0 && p.quantidade_limite_desconto_por_quantidade == 0) //desconto simples por quantidade
                        {
                            // Example for "M": 5 units with total_compra_item 50.00, trigger 3 and
                            // 10% give round(50.00 × 10 / 100, 2) = 5.00, recorded against 3
                            // units.
                            if (p.tipo_desconto_por_quantidade.ToString() == "M")
                            {
                                if (Convert.ToDecimal(p.quantidade_item) >= p.quantidade_desconto)
                                {
                                    var DescontoPorQuantidade = p.desconto_por_quantidade;

                                    DescontoTotalItem = Decimal.Round((p.total_compra_item * DescontoPorQuantidade) / 100, 2);
                                    QuandidadeTotalCalculoDesconto = p.quantidade_desconto;
                                }
                            }
                            else
                            {
                                if (Convert.ToDecimal(p.quantidade_item) >= p.quantidade_desconto)
                                {
                                    // Example for any other type: 7 units totalling 70.00 with a
                                    // trigger of 3 and 10%. The ratio 7/3 passes through
                                    // RetornaParteInteira to a multiplier, and if that yields 2,
                                    // each block is worth round(10 × (70/7) / 100 × 3, 2) = 3.00,
                                    // so the discount is 6.00 on 6 units.
                                    var QuantidadeMultiplicador = UteisForms.RetornaParteInteira(Convert.ToDouble(Convert.ToDecimal(p.quantidade_item) / p.quantidade_desconto));
                                    var SubTotal = Decimal.Round(p.desconto_por_quantidade * (p.total_compra_item / p.quantidade_item) / 100 * p.quantidade_desconto, 2);

                                    DescontoTotalItem = QuantidadeMultiplicador * SubTotal;
                                    QuandidadeTotalCalculoDesconto = (p.quantidade_desconto * QuantidadeMultiplicador);
                                }
                            }
                        }
                        else if (p.quantidade_desconto > 0 && p.quantidade_limite_desconto_por_quantidade > 0)
                        {
                            if (p.tipo_desconto_por_quantidade.ToString() == "M")
                            {
                                if (Convert.ToDecimal(p.quantidade_item) >= p.quantidade_desconto)
                                {
                                    // Example for "M" with a limit of 10 and a 3-unit trigger: 12
                                    // units totalling 120.00 at 10% give 10 × 10.00 / 100 × 10 =
                                    // 10.00 on the 10 limit units. With 8 units, the whole
                                    // purchase total is discounted and all 8 units are recorded.
                                    if (Convert.ToDecimal(p.quantidade_item) >= p.quantidade_limite_desconto_por_quantidade)
                                    {
                                        DescontoTotalItem = Decimal.Round(p.desconto_por_quantidade * (p.total_compra_item / p.quantidade_item) / 100 * p.quantidade_limite_desconto_por_quantidade, 2);
                                        QuandidadeTotalCalculoDesconto = p.quantidade_limite_desconto_por_quantidade;
                                    }
                                    else
                                    {
                                        var DescontoPorQuantidade = p.desconto_por_quantidade;

                                        DescontoTotalItem = Decimal.Round((p.total_compra_item * DescontoPorQuantidade) / 100, 2);
                                        QuandidadeTotalCalculoDesconto = p.quantidade_item;
                                    }
                                }
                            }
                            else
                            {
                                if (Convert.ToDecimal(p.quantidade_item) >= p.quantidade_desconto)
                                {
                                    // For other types at or above the limit, the amount uses the
                                    // limit quantity but the recorded quantity is the trigger
                                    // quantity. Below the limit, both use the trigger quantity.
                                    if (Convert.ToDecimal(p.quantidade_item) >= p.quantidade_limite_desconto_por_quantidade)
                                    {
                                        DescontoTotalItem = Decimal.Round(p.desconto_por_quantidade * (p.total_compra_item / p.quantidade_item) / 100 * p.quantidade_limite_desconto_por_quantidade, 2);
                                        QuandidadeTotalCalculoDesconto = p.quantidade_desconto;
                                    }
                                    else
                                    {
                                        DescontoTotalItem = Decimal.Round(p.desconto_por_quantidade * (p.total_compra_item / p.quantidade_item) / 100 * p.quantidade_desconto, 2);
                                        QuandidadeTotalCalculoDesconto = p.quantidade_desconto;
                                    }
                                }
                            }
                        }

                        DescontoTotal += DescontoTotalItem;

                        // Written for every returned product, including those whose discount
                        // stayed 0.
                        SalvaPromocaoComboRateioTemp(p.produto_id, QuandidadeTotalCalculoDesconto, DescontoTotalItem);
                    }
                }

                if (DescontoTotal > 0)
                {
                    DescontoAcrescimoItem = true;
                }

                // Both branches leave lblDesconto holding the discount already shown plus
                // DescontoTotal, reformatted to two decimals.
                if (Convert.ToDecimal(lblDesconto.Text) == 0)
                {
                    lblDesconto.Text = Convert.ToString(DescontoTotal.ToString("###,##0.00"));
                }
                else
                {
                    lblDesconto.Text = Convert.ToString((Convert.ToDecimal(lblDesconto.Text) + DescontoTotal).ToString("###,##0.00"));
                }

                // The total payable is rebuilt from the labels rather than from the loaders'
                // internal totals, so it reflects whatever the labels hold at this point.
                lblTotalPagar.Text = Convert.ToString((Convert.ToDecimal(lblSubTotal.Text) + Convert.ToDecimal(lblAcrescimo.Text) - Convert.ToDecimal(lblDesconto.Text)).ToString("###,##0.00"));

                CalculaRestante();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "carregaDados  " + ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies combo promotions for the terminal against TotalVenda, which is the sale subtotal
        /// from the caller. It records each product's discount in the rateio temp table, adds the
        /// unrounded sum to lblDesconto, recomputes lblTotalPagar and calls CalculaRestante. Tag
        /// "0" gives the discount once per full valor_compra spent on products outside the combo.
        /// Any other tag gives it once, and only when that spend strictly exceeds valor_compra. A
        /// valor_compra of zero under tag "0" raises a division error, which this catch logs and
        /// shows.
        /// </summary>
        private void ValidaPromocaoCombo(decimal TotalVenda)
        {
            decimal DescontoTotal = 0.00M;
            int QtdeProdutos = 0;
            decimal ProporcaoCompra = 0.00M;
            decimal QtdeProdutosCombo = 0.00M;
            decimal DescontoTotalItem = 0.00M;
            decimal TotalProdutosPromocaoCombo = 0.00M;

            try
            {
                var connn = new ConexaoSql();
                using (var conn = connn.Open())
                {
                    foreach (ProdutoPromocaoCombo p in new ProdutoPromocaoComboDAO(conn).ValidaPromocaoCombo(ConfigFrenteCaixa.IdTerminal))
                    {
                        // The combo product total is queried again for every promotion row. If the
                        // query fails, GetTotalProdutosPromocaoCombo shows a message and 0 is
                        // used.
                        TotalProdutosPromocaoCombo = GetTotalProdutosPromocaoCombo();

                        if (p.tag == "0")  //desconto para produtos repeticao
                        {
                            // Example: TotalVenda 250.00, combo products 50.00 and valor_compra
                            // 60.00 give 200/60 = 3.33, truncated to 3 qualifying multiples. A
                            // negative proportion is turned positive before truncating.
                            ProporcaoCompra = (TotalVenda - TotalProdutosPromocaoCombo) / p.valor_compra;

                            if (ProporcaoCompra < 0)
                            {
                                ProporcaoCompra = ProporcaoCompra * -1;
                            }

                            QtdeProdutos = Convert.ToInt32(Decimal.Truncate(ProporcaoCompra));

                            if (QtdeProdutos > 0)
                            {
                                // With quantidade_item_combo 2 and 3 multiples, up to 6 units
                                // qualify. Buying 4 units totalling 40.00 at 10% discounts all 4
                                // for 40/4 × 4 × 10 / 100 = 4.00. Buying 10 units totalling 100.00
                                // at 10% discounts only 6, for 6.00.
                                if (p.quantidade_item <= (p.quantidade_item_combo * QtdeProdutos))
                                {
                                    QtdeProdutosCombo = p.quantidade_item;
                                    DescontoTotalItem = p.total_compra_item / p.quantidade_item * QtdeProdutosCombo * p.percentual_desconto / 100;

                                    // The rateio row gets the amount rounded to 2 places, while
                                    // DescontoTotal adds the unrounded value, so the label sum can
                                    // differ from the sum of the rows by rounding.
                                    SalvaPromocaoComboRateioTemp(p.produto_id, QtdeProdutosCombo, UteisForms.ArredonaDecimal(DescontoTotalItem, 2));
                                    DescontoTotal += DescontoTotalItem;
                                }
                                else
                                {
                                    QtdeProdutosCombo = (p.quantidade_item_combo * QtdeProdutos);
                                    DescontoTotalItem = p.total_compra_item / p.quantidade_item * QtdeProdutosCombo * p.percentual_desconto / 100;
                                    SalvaPromocaoComboRateioTemp(p.produto_id, QtdeProdutosCombo, UteisForms.ArredonaDecimal(DescontoTotalItem, 2));
                                    DescontoTotal += DescontoTotalItem;
                                }
                            }

                        }
                        else if ((TotalVenda - TotalProdutosPromocaoCombo) > p.valor_compra)//desconto para total venda
                        {
                            if (p.quantidade_item <= p.quantidade_item_combo)
                            {
                                QtdeProdutosCombo = p.quantidade_item;
                                // At or under the cap, the discount is the percentage of the whole
                                // purchase total. Example: 2 units totalling 30.00 at 10% give
                                // 3.00.
                                DescontoTotalItem = p.total_compra_item * p.percentual_desconto / 100;
                                SalvaPromocaoComboRateioTemp(p.produto_id, QtdeProdutosCombo, UteisForms.ArredonaDecimal(DescontoTotalItem, 2));
                                DescontoTotal += DescontoTotalItem;
                            }
                            else
                            {
                                QtdeProdutosCombo = p.quantidade_item_combo;
                                DescontoTotalItem = p.total_compra_item / p.quantidade_item * QtdeProdutosCombo * p.percentual_desconto / 100;
                                SalvaPromocaoComboRateioTemp(p.produto_id, QtdeProdutosCombo, UteisForms.ArredonaDecimal(DescontoTotalItem, 2));
                                DescontoTotal += DescontoTotalItem;
                            }
                        }
                    }

                    if (DescontoTotal > 0)
                    {
                        DescontoAcrescimoItem = true;
                    }

                    // Adds to the discount DescontoPorQuantidade already put in the label, and the
                    // total payable is rebuilt from the updated labels.
                    if (Convert.ToDecimal(this.lblDesconto.Text) == 0)
                    {
                        this.lblDesconto.Text = Convert.ToString(DescontoTotal.ToString("###,##0.00"));
                    }
                    else
                    {
                        this.lblDesconto.Text = Convert.ToString((Convert.ToDecimal(this.lblDesconto.Text) + DescontoTotal).ToString("###,##0.00"));
                    }

                    this.lblTotalPagar.Text = Convert.ToString((Convert.ToDecimal(this.lblSubTotal.Text) + Convert.ToDecimal(this.lblAcrescimo.Text) - Convert.ToDecimal(this.lblDesconto.Text)).ToString("###,##0.00"));

                    CalculaRestante();
                }

                // Close is called on the ConexaoSql wrapper after the connection it returned has
                // been disposed by the using block.
                connn.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "ValidaPromocaoCombo   " + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the per-terminal total of combo products from the DAO. On any exception it logs
        /// the error, shows a message and returns 0, so callers go on as though no combo products
        /// exist.
        /// </summary>
        private decimal GetTotalProdutosPromocaoCombo()
        {
            decimal TotalProdutosPromocaoCombo = 0.00M;

            try
            {
                var connn = new ConexaoSql();
                using (var conn = connn.Open())
                {
                    TotalProdutosPromocaoCombo = new ProdutoPromocaoComboDAO(conn).GetTotalProdutosPromocaoCombo(ConfigFrenteCaixa.IdTerminal);
                }

                connn.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "GetTotalProdutosPromocaoCombo   " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return TotalProdutosPromocaoCombo;
        }

        /// <summary>
        /// Inserts one temp row for the terminal holding a sale item's product id, quantity and the
        /// value passed as TotalCompraItem, each parsed from a string. Errors are logged and shown
        /// but not thrown again, so the caller's loop continues with the next item.
        /// </summary>
        private void SalvaPromocaoComboTemp(string IdProduto, string Quantidade, string TotalCompraItem)
        {
            try
            {
                var connn = new ConexaoSql();
                using (var conn = connn.Open())
                {
                    ProdutoPromocaoComboDAO dao = new ProdutoPromocaoComboDAO(conn);
                    ProdutoPromocaoComboTemp objnovo = new ProdutoPromocaoComboTemp();

                    objnovo.produto_id = Convert.ToInt32(IdProduto);
                    objnovo.quantidade_item = Convert.ToDecimal(Quantidade);
                    objnovo.total_compra_item = Convert.ToDecimal(TotalCompraItem);
                    objnovo.terminal_id = ConfigFrenteCaixa.IdTerminal;

                    dao.InserirRegistro(objnovo);
                }

                connn.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvaPromocaoComboTemp   " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts one rateio temp row for the terminal with the product, the quantity the discount
        /// was worked on, the discount amount, and a discounted quantity that always starts at 0.
        /// Unlike SalvaPromocaoComboTemp, it logs and then throws the error again, so a failure
        /// stops the discount step that called it.
        /// </summary>
        private void SalvaPromocaoComboRateioTemp(int IdProduto, decimal QuantidadeItem, decimal ValorDesconto)
        {
            try
            {
                var connn = new ConexaoSql();
                using (var conn = connn.Open())
                {
                    ProdutoPromocaoComboDAO dao = new ProdutoPromocaoComboDAO(conn);
                    ProdutoPromocaoComboRateioTemp objnovo = new ProdutoPromocaoComboRateioTemp();

                    objnovo.produto_id = IdProduto;
                    objnovo.quantidade_item = QuantidadeItem;
                    objnovo.quantidade_descontada = 0;
                    objnovo.valor_desconto = ValorDesconto;
                    objnovo.terminal_id = ConfigFrenteCaixa.IdTerminal;

                    dao.InserirRegistro(objnovo);
                }

                connn.Close();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvaPromocaoComboRateioTemp   " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Wraps the given values in a new NfSaidaItemNFCe and appends it to FechaVenda. It does no
        /// validation and no duplicate check. Items keep their call order, and calling a loader
        /// twice appends the same items twice.
        /// </summary>
        private void AdicionaArray
       (
           int Item,
           int IdProduto,
           decimal Quantidade,
           decimal PrecoVenda,
           decimal ValorDesconto,
           decimal ValorAcrescimo,
           decimal TotalItem,
           string Ean,
           string NomeProduto,
           string Unidade,
           string AliquotaICMS,
           string LocalEstoqueId,
           decimal PrecoVendaPadrao,
           int IdPromocao
       )
        {
            NfSaidaItemNFCe nfnovo = new NfSaidaItemNFCe();

            nfnovo.Item = Item;
            nfnovo.IdProduto = IdProduto;
            nfnovo.Quantidade = Quantidade;
            nfnovo.PrecoVenda = PrecoVenda;
            nfnovo.ValorDesconto = ValorDesconto;
            nfnovo.ValorAcrescimo = ValorAcrescimo;
            nfnovo.ValorTotal = TotalItem;
            nfnovo.EAN = Ean;
            nfnovo.NomeProduto = NomeProduto;
            nfnovo.Unidade = Unidade;
            nfnovo.AliquotaICMS = AliquotaICMS;
            nfnovo.LocalEstoqueId = LocalEstoqueId;
            nfnovo.PrecoVendaPadrao = PrecoVendaPadrao;
            nfnovo.promocao_id = IdPromocao;
            FechaVenda.Add(nfnovo);
        }

        /// <summary>
        /// Same as AdicionaArray without a promotion id, appending to ArrayImpressao. Only
        /// CarregaDadosImpressao calls it.
        /// </summary>
        private void AdicionaArrayImpressao
       (
           int Item,
           int IdProduto,
           decimal Quantidade,
           decimal PrecoVenda,
           decimal ValorDesconto,
           decimal ValorAcrescimo,
           decimal TotalItem,
           string Ean,
           string NomeProduto,
           string Unidade,
           string AliquotaICMS,
           string LocalEstoqueId,
           decimal PrecoVendaPadrao
       )
        {
            NfSaidaItemNFCe nfnovo = new NfSaidaItemNFCe();

            nfnovo.Item = Item;
            nfnovo.IdProduto = IdProduto;
            nfnovo.Quantidade = Quantidade;
            nfnovo.PrecoVenda = PrecoVenda;
            nfnovo.ValorDesconto = ValorDesconto;
            nfnovo.ValorAcrescimo = ValorAcrescimo;
            nfnovo.ValorTotal = TotalItem;
            nfnovo.EAN = Ean;
            nfnovo.NomeProduto = NomeProduto;
            nfnovo.Unidade = Unidade;
            nfnovo.AliquotaICMS = AliquotaICMS;
            nfnovo.LocalEstoqueId = LocalEstoqueId;
            nfnovo.PrecoVendaPadrao = PrecoVendaPadrao;
            ArrayImpressao.Add(nfnovo);
        }
    }
}
