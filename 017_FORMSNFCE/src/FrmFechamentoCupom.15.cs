/*
 * Sends the items of the sale being closed to CresceVendasClient when a CPF is shown. It turns the
 * product and subtotal discounts that come back into discount amounts for each item and hands them
 * to AplicarDescontoClubeVendas. Later it reports the payments and the final discounts to the same
 * client. EnviarCompraCresceVendas has to run before FinalizarVendaCresceVendas, because it fills
 * the shared fields ListaItemsCresceVenda, listaDescontosItensCresceVendas and
 * listaDescontosCresceVendas and the flags TeveDescontoCresceVendas and
 * DescontoSubTotalCresceVendas, which finalization reads. Both methods catch exceptions and write
 * them to the log file rather than throwing. The file also writes kit component rows for stock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using CRESCEVENDAS;
using System.Net;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        public void EnviarCompraCresceVendas()
        {
            try
            {
                // Resets the flag so a discount from an earlier call cannot trigger
                // AplicarDescontoClubeVendas again.
                TeveDescontoCresceVendas = false;
                List<Item> listaCresceVenda = new List<Item>();
                ListaItemsCresceVenda = new List<Item>();

                // Each sale line becomes an Item carrying its group and section names, its unit
                // code, its price rounded to 2 places, its quantity rounded to 3 places, its item
                // number, its existing discount and its line total rounded to 2 places.
                foreach (NfSaidaItemNFCe itens in ArrayFechaVenda)
                {
                    Produto pr = UteisForms.LocalizaDadosProdutoGrupoSecao(itens.IdProduto);
                    string grupo = pr.nome_grupo;
                    string secao = pr.nome_secao;
                    // Units are lowercased and "un" becomes "um" before validation, so "UN" is
                    // sent as "um".
                    Item I = new Item(grupo, secao,itens.NomeProduto, itens.EAN.ToString(),
                        RetornaUnidadeValidaCresceVendas(itens.Unidade.ToLower().Replace("un", "um")),
                        UteisForms.ArredonaDecimal(itens.PrecoVenda, 2), UteisForms.ArredonaDecimal(itens.Quantidade, 3), itens.Item, itens.ValorDesconto, UteisForms.ArredonaDecimal(itens.PrecoVenda * itens.Quantidade, 2));
                    listaCresceVenda.Add(I);
                }
                // Stored before the CPF check, so FinalizarVendaCresceVendas still has the plain
                // item list when no discount list is built.
                ListaItemsCresceVenda = listaCresceVenda;
                // With no CPF nothing is sent and no discount is applied.
                if (lblCpf.Text == "")
                {
                    return;
                }
                // Set to true again only when a subtotal discount is spread over the items below.
                DescontoSubTotalCresceVendas = false;
                CresceVendasClient client = new CresceVendasClient(ConfiguracaoSistema.email_cresce_vendas, ConfiguracaoSistema.token_cresce_vendas, ConfiguracaoSistema.url_base_cresce_vendas);
                UteisForms.ArquivoLog(ArquivoMensagem, "EnviarCompraCresceVendas - client.compras.CriarCompra - ANTES ");
                ApiPostNovaCompraData sts = client.compras.CriarCompra(listaCresceVenda, lblCpf.Text);    
                
                // A null reply is only logged. A reply whose Code is not OK is logged above and
                // then ignored, so the sale keeps its own discounts.
                if (sts != null)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "EnviarCompraCresceVendas - client.compras.CriarCompra - x.Code = " + sts.Code.ToString());

                    if (sts.Code == HttpStatusCode.OK)
                    {
                        // Despite the name, this value is used as an amount. It is compared with
                        // the subtotal and, with a single item, added directly to that item's
                        // discount.
                        decimal percetual =  sts.Discounts.Subtotal;
                        decimal valorSubtotalDesconto = UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), percetual);
                        decimal teste = 0;
                        // Both lists are rebuilt on every successful reply and read later by
                        // FinalizarVendaCresceVendas.
                        listaDescontosItensCresceVendas = new List<CRESCEVENDAS.Item>();
                        listaDescontosCresceVendas = new List<Discount>();

                        foreach (ApiProductData x in sts.Discounts.Products)
                        {
                            Discount d = new Discount(x.Code, x.Quantity);
                            listaDescontosCresceVendas.Add(d);    
                            // Discount per unit, for example DiscountValue 3.00 over Quantity 2
                            // gives 1.50. A Quantity of zero throws here, and the exception is
                            // caught and logged at the end of the method.
                            decimal desconto = x.DiscountValue / x.Quantity;
                            decimal quant = x.Quantity;

                            foreach (Item item in listaCresceVenda)
                            {
                                // Set for every item visited, matching or not, so any returned
                                // product discount marks the sale as discounted.
                                TeveDescontoCresceVendas = true;
                                if (x.Code == item.Code)
                                {
                                    decimal valorFinal = 0;
                                    // quant starts equal to x.Quantity, so the first item whose
                                    // Code matches gets desconto * x.Quantity, the whole
                                    // DiscountValue (3.00 in the example above), quant drops to
                                    // zero and the search stops.
                                    if (x.Quantity <= quant)
                                    {
                                        valorFinal = desconto * x.Quantity;
                                        quant = quant - x.Quantity;
                                    }
                                    else if (x.Quantity > quant)
                                    {
                                        valorFinal = desconto * quant;
                                        quant = 0;
                                    }
                                    // Line total minus the discount, passed as the last
                                    // constructor argument of the rebuilt Item.
                                    decimal descontoS = item.Quantity * item.UnitValue - valorFinal;
                                    Item it = new Item(item.Category, item.Subcategory, item.ProductName, item.Code,
                                                item.UnitType, item.UnitValue, item.Quantity, item.NumeroItem, valorFinal, descontoS);
                                    listaDescontosItensCresceVendas.Add(it);
                                    if (quant == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        List<NfSaidaItemNFCe> lista = new List<NfSaidaItemNFCe>();
                        // The subtotal discount is spread only when it is positive and below the
                        // label's subtotal. Convert.ToDecimal parses the label text with the
                        // current culture.
                        if (percetual < Convert.ToDecimal(lblSubTotal.Text) && percetual > 0)
                        {
                            int controle = 0;
                            DescontoSubTotalCresceVendas = true;
                            foreach (Item item in listaCresceVenda)
                            {
                                TeveDescontoCresceVendas = true;
                                controle = controle + 1;
                                NfSaidaItemNFCe nfi = new NfSaidaItemNFCe();
                                nfi.Item = item.NumeroItem;
                                nfi.EAN = item.Code;
                                // Every item except the last gets its own rounded share, which is
                                // summed in teste. The last item gets what remains, so the shares
                                // add up to percetual exactly. For example, with 10.00 and two
                                // earlier shares of 3.33, the last gets 10.00 - 6.66 = 3.34. A
                                // single item takes the whole amount.
                                if (controle == listaCresceVenda.Count)
                                {
                                    if (controle == 1)
                                    {
                                        nfi.ValorDesconto = nfi.ValorDesconto + percetual;
                                    }
                                    else
                                    {
                                        nfi.ValorDesconto = nfi.ValorDesconto + (percetual - teste);
                                    }
                                 }
                                else
                                {
                                    decimal v = UteisForms.ArredonaDecimal(UteisForms.calculaValor(UteisForms.ArredonaDecimal(item.UnitValue * item.Quantity, 2), valorSubtotalDesconto), 2);
                                    nfi.ValorDesconto = nfi.ValorDesconto + v;
                                    teste = teste + v;
                                }
                                lista.Add(nfi);
                            }
                        }

                        List<NfSaidaItemNFCe> lista2 = new List<NfSaidaItemNFCe>();
                        // Builds the final discount of each item: the discount it already had,
                        // plus its first product discount matched by item number, plus its first
                        // share of the subtotal discount.
                        foreach (Item item in listaCresceVenda)
                        {
                            NfSaidaItemNFCe nfi = new NfSaidaItemNFCe();
                            nfi.Item = item.NumeroItem;
                            nfi.EAN = item.Code;
                            nfi.ValorDesconto = item.DiscountValue;
                            foreach (Item t in listaDescontosItensCresceVendas)
                            {
                                if (t.NumeroItem == nfi.Item)
                                {
                                    nfi.ValorDesconto = nfi.ValorDesconto + t.DiscountValue;
                                    break;
                                }
                            }
                            foreach (NfSaidaItemNFCe s in lista)
                            {
                                if (s.Item == nfi.Item)
                                {
                                    nfi.ValorDesconto = nfi.ValorDesconto + s.ValorDesconto;
                                    break;
                                }
                            }
                            lista2.Add(nfi);
                        }

                        // AplicarDescontoClubeVendas is called only when some product or subtotal
                        // discount was found.
                        if (TeveDescontoCresceVendas)
                        {
                            AplicarDescontoClubeVendas(2, lista2);
                        }
                    }
                }
                else
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "EnviarCompraCresceVendas - retorno = null ");
                }
            }
            catch (System.Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "EnviarCompraCresceVendas - Erro = " + ex.Message);            
            }  
        }

        private string RetornaUnidadeValidaCresceVendas(string unMedida)
        {
            // The check is a substring test on the comma-joined text, not a lookup of exact codes.
            // Anything not found falls back to "um", so "umd" from "UND" becomes "um".
            if (("pc,cx,cj,pt,kg,jg,um,lt,mt,pr,hr").Contains(unMedida))
            {
                return unMedida;
            }
            return "um";
        }

        private void FinalizarVendaCresceVendas()
        {
            try
            {
                CresceVendasClient client = new CresceVendasClient(ConfiguracaoSistema.email_cresce_vendas, ConfiguracaoSistema.token_cresce_vendas, ConfiguracaoSistema.url_base_cresce_vendas); 
                List<Paymethod> listaPagamentoCresceVendas = new List<Paymethod>();
                // Checks run in this order and the first one whose text is found wins. Debit and
                // credit also send 1 and the card NSU, and unmatched forms become Other.
                foreach (NfSaidaPagamento p in listaSaidaPagamento)
                {
                    Paymethod pm = null;
                    if (p.FormaPagamento.Contains("DINHEIRO"))
                    {
                        pm = new Paymethod(PaymethodType.Cash, p.valor, null, null);
                    }
                    else if (p.FormaPagamento.Contains("DEBITO"))
                    {
                        pm = new Paymethod(PaymethodType.Debit, p.valor, 1, p.nsu);
                    }
                    else if (p.FormaPagamento.Contains("CREDITO"))
                    {
                        pm = new Paymethod(PaymethodType.Credit, p.valor, 1, p.nsu);
                    }
                    else if (p.FormaPagamento.Contains("CHEQUE"))
                    {
                        pm = new Paymethod(PaymethodType.Check, p.valor, null, null);
                    }
                    else if (p.FormaPagamento.Contains("VALE"))
                    {
                        pm = new Paymethod(PaymethodType.Gift, p.valor, null, null);
                    }
                    else if (p.FormaPagamento.Contains("PIX"))
                    {
                        pm = new Paymethod(PaymethodType.Pix, p.valor, null, null);
                    }
                    else
                    {
                        pm = new Paymethod(PaymethodType.Other, p.valor, null, null);
                    }
                    listaPagamentoCresceVendas.Add(pm);
                }
                Identification i = new Identification(ConfigFrenteCaixa.IdTerminal.ToString(), ConfigFrenteCaixa.NomeOperador);
                // The sale identifier joins the server date in yyyymmdd form, the note model, the
                // NFC-e series and IdNfsaida. The total comes from the amount-to-pay label.
                Payment p1 = new Payment(UteisForms.formataDataAAAAMMDD(Convert.ToDateTime(UteisForms.DataServidor()).ToShortDateString()) + ConfigFrenteCaixa.ModeloNota + ConfigFrenteCaixa.SerieNfce + IdNfsaida, Convert.ToDecimal(lblTotalPagar.Text), listaPagamentoCresceVendas, UteisForms.DataServidor());
                // With no item discounts recorded, the plain item list is sent instead. This
                // assigns the same list object, not a copy.
                if (listaDescontosItensCresceVendas.Count == 0)
                {
                    listaDescontosItensCresceVendas = ListaItemsCresceVenda;
                }
                // When a subtotal discount was spread, a Discount with code "0" and quantity 1 is
                // added to the product discount list.
                if (DescontoSubTotalCresceVendas)
                {
                    Discount d = new Discount("0", 1);
                    listaDescontosCresceVendas.Add(d);
                }
                // Only an OK reply is logged. Other codes pass without a message, and exceptions
                // are caught and logged below.
                if (client.compras.FinalizarCompra(listaDescontosItensCresceVendas, listaDescontosCresceVendas, p1, lblCpf.Text,i).Code == HttpStatusCode.OK)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "FinalizarVendaCresceVendas - Venda Enviada  ");
                }
            }
            catch (System.Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "FinalizarVendaCresceVendas - Erro = " + ex.Message);
            }  
        }

        private void SalvarRegistroSaidaItemInsumo(int idNFSaidaItens, int produtoId, decimal quantidade)
        {
            try
            {
                // This connection is used only to read the kit components. Inserts go through the
                // form's rmNfSaidaItensProducaoDAO inside the transaction held in tran.
                using (var conn = new DB.ConexaoSql().Open())
                {
                    ProdutoKitDAO produtoKitDAO = new ProdutoKitDAO(conn);
                    // The filter is built by joining the company id and product id as text,
                    // selecting every kit row of the product in the current company.
                    foreach (ProdutoKit r in produtoKitDAO.TodosRegistros(" WHERE pc.empresa_id= " + UteisEmpresa.IdEmpresa.ToString() + " and pk.produto_id=" + produtoId.ToString()))
                    {
                        NfSaidaItensProducao i = new NfSaidaItensProducao();
                        i.consolida_estoque = "N";
                        i.nf_saida_itens_id = idNFSaidaItens;
                        // The component quantity scales with the quantity sold, for example 0.25
                        // per kit times 4 sold gives 1.00.
                        i.quantidade = r.quantidade_kit * quantidade;
                        i.produto_id = r.produto_id_2;
                        i.local_estoque_Id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        rmNfSaidaItensProducaoDAO.InserirRegistro(i, tran);
                    }
                }
            }
            catch (Exception p)
            {
                // Any error goes back to the caller, so the transaction in tran can be handled
                // there.
                throw p;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is released here, and only on an explicit
            // dispose. The base class runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }
    }
}
