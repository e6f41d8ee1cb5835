/*
 * Prints a non-fiscal delivery receipt for the sale being closed, and keeps the pre-sale and its
 * payments in the database. Payment rows and the pre-sale header totals go through the form's
 * shared connection and transaction, `conn` and `tran`, which must already be open. The print
 * handler reads client and delivery fields that the delivery confirmation copies in from the entry
 * boxes. It pages using the counters PaginaAtual and UltimoItem. The remaining helpers compute the
 * interstate ICMS share per item, recompute the overall discount percentage, look up an address by
 * CEP, and register a delivery client.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;

using UTEIS;
using DB;
using BLL;
using DAO;
using POJOS;
using ACBrLib.NFe;
using ACBrLib.Sat;
using ACBrLib.Core;

using FORMSPADRAO.Importacao;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Builds one payment record for the current pre-sale and inserts it inside the shared
        /// transaction `tran`, so it commits or rolls back with the rest of the closing. IdPreVenda
        /// must already identify the pre-sale. The record object is kept in the field
        /// rmPreVendaPagamento and replaced on each call.
        /// </summary>
        private void gravaPreVendaPagamentos(int IdFormaPagamento, decimal Valor, string Cartao, decimal Troco, decimal PercentuaDeconto)
        {
            rmPreVendaPagamento = new PreVendaPagamento();

            rmPreVendaPagamento.pre_venda_id = Convert.ToInt32(IdPreVenda);
            rmPreVendaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmPreVendaPagamento.valor = Valor;
            rmPreVendaPagamento.Troco = Troco;
            rmPreVendaPagamento.Cartao = Cartao;
            rmPreVendaPagamento.PercentualDesconto = PercentuaDeconto;


            rmPreVendaPagamentoDAO.InserirRegistro(rmPreVendaPagamento, tran);
        }

        /// <summary>
        /// Deletes every payment row of the current pre-sale inside the same transaction. Call it
        /// before writing payments again with gravaPreVendaPagamentos, so rows are not duplicated.
        /// </summary>
        private void ExcluirPreVendaPagamentos()
        {
            rmPreVendaPagamentoDAO.ExcluirRegistroPreVenda(IdPreVenda, tran);
        }

        /// <summary>
        /// PrintPage handler, called once per page. Page 1 draws the store, client and sale header,
        /// then items. Later pages print only items not yet printed. The footer is drawn only when
        /// all items plus two more lines fit. PaginaAtual is only ever incremented here, so it has
        /// to be zero when a print job starts for the header to appear.
        /// </summary>
        private void pdRelatorios_nota(object sender, PrintPageEventArgs e)
        {
            // Line budget of the page. It is set below from the margin height divided by the
            // height of the 7pt font.
            float LinhasPorPagina = 0;
            float yPos = 0;
            // Counts drawn lines on this page. It is compared with LinhasPorPagina to decide when
            // to break to a new page.
            int qtd = 0;
            float topMargin = 5;
            Pen blackPen = new Pen(Color.Black, 1);

            int _IdPreVenda = 0;

            // Prefers the pre-sale being closed. Otherwise it falls back to the one held in
            // UteisPreVendaOrcamento. A value of 0 suppresses the PRE-VENDA line below.
            if (IdPreVenda > 0)
            {
                _IdPreVenda = IdPreVenda;
            }
            else
            {
                _IdPreVenda = UteisPreVendaOrcamento.IdPreVendaOrcamento;
            }

            Font fonteTitulo = null;

            Font fonteTituloEmpresa = null;
            Font fonteConteudoEmpresa = null;

            Font fonteTamanhoQuantidadeValor = null;

            fonteTitulo = new Font("Consolas", 9, FontStyle.Bold);
            Font fonteTituloInterno = new Font("Consolas", 13, FontStyle.Bold);

            fonteTituloEmpresa = new Font("Consolas", 12, FontStyle.Bold);
            fonteConteudoEmpresa = new Font("Consolas", 7);

            fonteTamanhoQuantidadeValor = new Font("Consolas", 9);

            StringFormat formatoStringDireita = new StringFormat();
            formatoStringDireita.Alignment = StringAlignment.Far;
            formatoStringDireita.LineAlignment = StringAlignment.Far;

            StringFormat formatoStringcentro = new StringFormat();
            formatoStringcentro.Alignment = StringAlignment.Center;
            formatoStringcentro.LineAlignment = StringAlignment.Center;

            // INSERE LINHA DE CABECALHO 
            string LinhaDeCabecalho1 = IdCliente + " - " + lblNome.Text;
            // Note number plus the NFC-e series from the till configuration, printed later as the
            // "Nº NOTA" line.
            string LinhaDeCabecalho2 = NumeroNota + "    SÉRIE: " + ConfigFrenteCaixa.SerieNfce;

            qtd = 0;

            PaginaAtual++;

            if (PaginaAtual == 1)
            {

                yPos = topMargin + 10;
                e.Graphics.DrawString("***NÃO É VALIDO COMO DOCUMENTO FISCAL****", fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());

                // A non-empty delivery name marks this as a delivery note. The client header then
                // uses the delivery name instead of lblNome.
                if (ctl_entrega_nome_cliente.Text != "")
                {
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                    e.Graphics.DrawString("*** N O T A   D E   E N T R E G A ****", fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    LinhaDeCabecalho1 = IdCliente + " - " + ctl_entrega_nome_cliente.Text;
                }

                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteTituloEmpresa, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString(UteisEmpresa.Bairro, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                //INSERE CORTE
                e.Graphics.DrawString(new string('-', 47), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;


                // Keeps the first 10 characters of the server date string and the first 8 of the
                // time string. Substring throws if either string is shorter.
                e.Graphics.DrawString("DATA/HORA....: " + UteisForms.DataServidor().ToString().Substring(0, 10) + "/" + UteisForms.HoraServidor().ToString().Substring(0, 8), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;


                e.Graphics.DrawString("TURNO....... : " + ConfigFrenteCaixa.Turno, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString("OPERADOR.....: " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;


                // At most one seller line prints. The till's seller wins, and the pre-sale's
                // seller is used only when the till has none.
                if (ConfigFrenteCaixa.IdVendedor != 0)
                {
                    e.Graphics.DrawString("VENDEDOR.....: " + ConfigFrenteCaixa.IdVendedor.ToString() + " - " + NomeVendedor.ToString(), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }


                if (UteisPreVendaOrcamento.IdVendedor != 0 && ConfigFrenteCaixa.IdVendedor == 0)
                {
                    e.Graphics.DrawString("VENDEDOR.....: " + UteisPreVendaOrcamento.IdVendedor.ToString() + " - " + NomeVendedor.ToString(), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }


                if (lblNome.Text != "" || ctl_entrega_nome_cliente.Text != "")
                {
                    e.Graphics.DrawString("CLIENTE .....: " + LinhaDeCabecalho1 , fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }

                // These fields are filled from the delivery tab by btnConfirmaEntrega_Click. Each
                // one prints only when it is non-blank.
                if (_EnderecoCliente.Trim() != "")
                {
                    e.Graphics.DrawString("ENDEREÇO : " + _EnderecoCliente + " " + _NumeroCliente, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }

                if (_BairroCliente.Trim() != "")
                {
                    e.Graphics.DrawString( _BairroCliente + " " + _CidadeCliente, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }

                // The complement is split at 25 characters onto a second line. For example, a
                // 32-character text prints 25 characters after the label and the remaining 7 on
                // the next line.
                if (_ComplementoCliente.Trim() != "")
                {
                    string _Valor = "";
                    string _Valor2 = "";

                    if (_ComplementoCliente.Length > 25)
                    {
                        _Valor = _ComplementoCliente.Substring(0, 25);
                        _Valor2 = _ComplementoCliente.Substring(25, _ComplementoCliente.Length - 25);
                    }
                    else
                    {
                        _Valor = _ComplementoCliente;
                    }

                    e.Graphics.DrawString("Complem. : " + _Valor , fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;

                    if (_Valor2 != "")
                    {
                        e.Graphics.DrawString(_Valor2, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        yPos = yPos + 15;
                        qtd = qtd + 1;
                    }
                }

                // The reference uses the same 25-character split as the complement.
                if (_ReferenciaCliente.Trim() != "")
                {
                    string _Valor = "";
                    string _Valor2 = "";

                    if (_ReferenciaCliente.Length > 25)
                    {
                        _Valor = _ReferenciaCliente.Substring(0, 25);
                        _Valor2 = _ReferenciaCliente.Substring(25, _ReferenciaCliente.Length - 25);
                    }
                    else
                    {
                        _Valor = _ReferenciaCliente;
                    }

                    e.Graphics.DrawString("Referencia : " + _Valor, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;

                    if (_Valor2 != "")
                    {
                        e.Graphics.DrawString(_Valor2 , fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        yPos = yPos + 15;
                        qtd = qtd + 1;
                    }
                }

                // The phone line depends on the address being non-blank, not on the phone itself.
                // It prints only when an address is present.
                if (_EnderecoCliente.Trim() != "")
                {
                    e.Graphics.DrawString("TELEFONE : " + _TelefoneCliente, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }

                // Unlike the other lines, this one advances the position by the observation text's
                // length rather than by a fixed 15.
                if (ctl_observacao.Text.Trim() != "")
                {
                    e.Graphics.DrawString("OBS.: " + ctl_observacao.Text, fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + ctl_observacao.Text.Length;
                    qtd = qtd + 1;
                }

                e.Graphics.DrawString(new string('=', 47), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                if (_IdPreVenda > 0)
                {

                    e.Graphics.DrawString("PRE-VENDA....:" + _IdPreVenda.ToString(), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    qtd = qtd + 1;
                }


                e.Graphics.DrawString("Nº NOTA.........:" + LinhaDeCabecalho2.ToString(), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString("ID NOTA.........:" + IdNfsaida.ToString(), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString(new string('-', 47), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                // When the EAN setting is "S", the header shows EAN and product columns. Otherwise
                // it shows item number, product code and product. This must match the column
                // layout used for each item below.
                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {

                    e.Graphics.DrawString("Codigo", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", fonteTitulo, Brushes.Black, topMargin + 100, yPos, new StringFormat());
                }
                else
                {
                    e.Graphics.DrawString("Item", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Codigo", fonteTitulo, Brushes.Black, topMargin + 30, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", fonteTitulo, Brushes.Black, topMargin + 100, yPos, new StringFormat());


                }
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString("Qtde", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", fonteTitulo, Brushes.Black, topMargin + 100, yPos, new StringFormat());
                e.Graphics.DrawString("Desc.", fonteTitulo, Brushes.Black, topMargin + 180, yPos, new StringFormat());
                e.Graphics.DrawString("Total", fonteTitulo, Brushes.Black, topMargin + 230, yPos, new StringFormat());
                yPos = yPos + 15;
                qtd = qtd + 1;

                e.Graphics.DrawString(new string('-', 47), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; qtd = qtd + 1;
            }
            else
            {
                // Continuation pages skip the header but still count one line, so the first item
                // starts one line down the budget.
                qtd = qtd + 1;
            }

            // INSERE ITENS 

            LinhasPorPagina = Convert.ToInt32(e.MarginBounds.Height / fonteConteudoEmpresa.GetHeight(e.Graphics));

            if (PaginaAtual > 1)
            {
                yPos = yPos + 30;
            }

            // Items print in array order, and each page stops once the line count passes the
            // budget. Items whose number is not greater than UltimoItem were printed on earlier
            // pages and are skipped. This relies on item numbers running 1, 2, 3 in array order.
            foreach (NfSaidaItemNFCe Item in ArrayImpressao)
            {
                if (qtd > LinhasPorPagina)
                {
                    break;
                }

                string Item_Linha = Item.Item.ToString();
                string Codigo_Item = Item.IdProduto.ToString();
                string Quantidade_Item = Item.Quantidade.ToString();
                string Preco_Item = Item.PrecoVenda.ToString();
                
                // When the sale-level discount or surcharge total is zero, any value left on the
                // item is cleared before the line total is computed. These assignments change the
                // items in ArrayImpressao itself.
                if (Convert.ToDecimal(lblDesconto.Text) == 0)
                {
                    Item.ValorDesconto = 0;
                }

                if (Convert.ToDecimal(lblAcrescimo.Text) == 0)
                {
                    Item.ValorAcrescimo  = 0;
                }
                
                // Line total, rounded to 2 places. For example, quantity 2 at 10.50 with a 1.00
                // discount and no surcharge gives 21.00 - 1.00 = 20.00. The value is written back
                // onto the item.
                Item.ValorTotal = UteisForms.ArredonaDecimal((Item.Quantidade * Item.PrecoVenda) - (Item.ValorDesconto) + (Item.ValorAcrescimo), 2);

                string Desconto_Item = Item.ValorDesconto.ToString();
                string acrescimo_Item = Item.ValorAcrescimo.ToString();
                string ValorTotal_Item = Item.ValorTotal.ToString();
                string Ean_Item = Item.EAN.ToString();
                string Produto_Item = Item.NomeProduto.ToString();
                string Produto_Item1 = "";
                string Produto_Item2 = "";
                string Unidade_Item = Item.Unidade.ToString();

                // Names longer than 40 characters wrap. A 55-character name prints its first 40
                // characters on the item line and the other 15 on an extra line at the left
                // margin.
                if (Produto_Item.Length > 40)
                {
                    Produto_Item1 = Produto_Item.Substring(0, 40);
                    Produto_Item2 = Produto_Item.Substring(40, Produto_Item.Length - 40);
                }
                else
                {
                    Produto_Item1 = Produto_Item;
                }

                // Each printed item uses two or three 10-point lines: the name (plus its wrap),
                // then the quantity, price, discount and total. Incrementing UltimoItem records
                // this item as printed for the next page.
                if (Convert.ToInt32(Item_Linha) > UltimoItem)
                {
                    if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                    {

                        e.Graphics.DrawString(Ean_Item, fonteConteudoEmpresa, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        e.Graphics.DrawString(Produto_Item1, fonteConteudoEmpresa, Brushes.Black, topMargin + 90, yPos, new StringFormat());

                        if (Produto_Item2 != "")
                        {
                            yPos = yPos + 10; qtd = qtd + 1;
                            e.Graphics.DrawString(Produto_Item2, fonteConteudoEmpresa, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        }
                    }
                    else
                    {
                        e.Graphics.DrawString(Item_Linha.ToString(), fonteConteudoEmpresa, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        e.Graphics.DrawString(Codigo_Item.ToString(), fonteConteudoEmpresa, Brushes.Black, topMargin + 20, yPos, new StringFormat());
                        e.Graphics.DrawString(Produto_Item1, fonteConteudoEmpresa, Brushes.Black, topMargin + 48, yPos, new StringFormat());

                        if (Produto_Item2 != "")
                        {
                            yPos = yPos + 10; qtd = qtd + 1;
                            e.Graphics.DrawString(Produto_Item2, fonteConteudoEmpresa, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        }
                    }


                    yPos = yPos + 10; qtd = qtd + 1;

                    //QUANTIDADE
                    if (Unidade_Item.ToUpper() == "KG")
                    {
                        e.Graphics.DrawString(Convert.ToDouble(Quantidade_Item).ToString("###,##0.000"), fonteConteudoEmpresa, Brushes.Black, topMargin + 14, yPos, new StringFormat());
                    }
                    else
                    {
                        e.Graphics.DrawString(Convert.ToDouble(Quantidade_Item).ToString("###,##0.00"), fonteConteudoEmpresa, Brushes.Black, topMargin + 14, yPos, new StringFormat());
                    }


                    //PREÇO DE VENDA
                    e.Graphics.DrawString(Convert.ToDouble(Preco_Item).ToString("###,##0.00"), fonteConteudoEmpresa, Brushes.Black, topMargin + 90, yPos, new StringFormat());

                    //DESCONTO
                    e.Graphics.DrawString(Convert.ToDouble(Desconto_Item).ToString("###,##0.00"), fonteConteudoEmpresa, Brushes.Black, topMargin + 160, yPos, new StringFormat());

                    //TOTAL
                    e.Graphics.DrawString(Convert.ToDouble(ValorTotal_Item).ToString("###,##0.00"), fonteConteudoEmpresa, Brushes.Black, topMargin + 230, yPos, new StringFormat());

                    yPos = yPos + 10; qtd = qtd + 1;

                    UltimoItem = UltimoItem + 1;
                }
            }

            //INSERE RODAPE

            if ((qtd + 2) > LinhasPorPagina)
            {
                e.HasMorePages = true;
                return;
            }
            else
            {
                // The footer, including the totals, payments and signature, is drawn only when
                // NovaImpressao is 0.
                if (NovaImpressao == 0)
                {

                    e.Graphics.DrawString(new string('-', 47), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("SUB-TOTAL : ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString(lblSubTotal.Text, fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("Desconto  : ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString(lblDesconto.Text, fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("Acrescimo : ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString(lblAcrescimo.Text, fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;


                    // Starts from the total to pay and the amount received shown on screen. The
                    // delivery fee is added below.
                    decimal tp = Convert.ToDecimal(lblTotalPagar.Text);
                    decimal tr = Convert.ToDecimal(lblTotalRecebido.Text);

                    // A delivery fee is added to the printed total. It is added to the received
                    // amount only when there is no change. For example, total 50, fee 5, received
                    // 50 and change 0 print TOTAL 55.00 and RECEBIDO 55.00.
                    if (ctl_taxa_entrega.Value > 0)
                    {
                        e.Graphics.DrawString("Tx Entrega : ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        e.Graphics.DrawString(ctl_taxa_entrega.Text, fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                        yPos = yPos + 15; qtd = qtd + 1;
                        tp = tp + ctl_taxa_entrega.Value;
                        if (Convert.ToDecimal(lblTroco.Text) == 0)
                        {
                            tr = tr + ctl_taxa_entrega.Value;
                        }
                    }

                    e.Graphics.DrawString("TOTAL R$: ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString(tp.ToString("###,##0.00"), fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString(new string('-', 47), fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("RECEBIDO  : ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString(tr.ToString("###,##0.00"), fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("TROCO : ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());

                    decimal t = Convert.ToDecimal(lblTroco.Text);
                    if (t > 0)
                    {
                        t = t - ctl_taxa_entrega.Value;
                    }
                    // The printed change is the label text as shown on screen.
                    e.Graphics.DrawString(lblTroco.Text , fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("-----   FORMA DE PAGAMENTO--------------", fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    // One line per payment grid row, using column 2 as the description and column
                    // 3 as the amount. The delivery fee is added to the first row only. Cell 3
                    // must hold a decimal string, or Convert throws.
                    for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                    {

                        decimal ValorDescricao = 0;
                        string CartaoDescricao = "";

                        CartaoDescricao = gridSaidaPagamento.Rows[i].Cells[2].Value.ToString();
                        ValorDescricao = Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());

                        if (i == 0)
                        {
                            ValorDescricao = ValorDescricao + ctl_taxa_entrega.Value;
                        }

                        e.Graphics.DrawString(CartaoDescricao.ToString(), fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                        e.Graphics.DrawString(ValorDescricao.ToString("##,##0.00"), fonteTitulo, Brushes.Black, topMargin + 150, yPos, new StringFormat());
                        yPos = yPos + 15; qtd = qtd + 1;
                    }

                    e.Graphics.DrawString("----------------------------------------", fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    
                    //INFORMA O SALDO DO CLIENTE
                    if (Convert.ToDecimal(ctl_valor_vale_credito.Text) > 0)
                    {
                        decimal Saldo = 0;
                        Saldo = Convert.ToDecimal(ctl_saldo_vale_credito.Text) - Convert.ToDecimal(ctl_valor_vale_credito.Text);

                        yPos = yPos + 15; qtd = qtd + 1;
                        e.Graphics.DrawString("Saldo Vale Credito:"+Saldo.ToString("N2"), fonteTitulo, Brushes.Black, topMargin + 30, yPos, new StringFormat());
                        
                    }


                    yPos = yPos + 50; qtd = qtd + 1;
                    e.Graphics.DrawString("Ass.:___________________________________ ", fonteTitulo, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;
                    e.Graphics.DrawString(lblNome.Text, fonteTitulo, Brushes.Black, topMargin + 30, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    e.Graphics.DrawString("***NÃO É VALIDO COMO DOCUMENTO FISCAL****", fonteTamanhoQuantidadeValor, Brushes.Black, topMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; qtd = qtd + 1;

                    // Ends the job and resets UltimoItem so the next print starts again from item
                    // 1.
                    e.HasMorePages = false;
                    UltimoItem = 0;
                }
            }
        }

        /// <summary>
        /// Computes the interstate ICMS difference for one item total and stores it in form fields:
        /// vPercDIF, vValorICMSDif, vValorICMSRemet, vValorICMSDest and FundoCombatePobreza. Every
        /// field is zeroed first, so when no share applies all of them end at 0.
        /// </summary>
        private void calculaPartilha(decimal TotalItem)
        {
            string calculaIcmsDiferencial = "S";
            _Partilha = "N";
            vPercDIF = 0;
            vValorICMSDif = 0;
            vValorICMSRemet = 0;
            vValorICMSDest = 0;
            FundoCombatePobreza = 0;

            // The share applies only when the client has no state registration ("ISENTO" or empty)
            // and a 14-character CPFCNPJCliente. A 14-character document with a registration, or a
            // shorter document, leaves the flag at "S" and no share is computed.
            if (InscricaoEstadualCliente == "ISENTO" || InscricaoEstadualCliente == "")
            {
                if (CPFCNPJCliente.Length == 14)
                {
                    calculaIcmsDiferencial = "N";
                }
            }

            // The client must also be in a different state from the company, and the company type
            // must not be "2".
            if (calculaIcmsDiferencial == "N" && (UteisEmpresa.Estado != EstadoCliente) && (ConfiguracaoSistema.TipoEmpresa != "2"))
            {
                _Partilha = "S"; //se estado diferente aplica diferencial de aliquota
                // If the rate lookup fails, the error is logged and _AliquotaEstado keeps whatever
                // value it held before. The calculation below still runs with that value.
                try
                {
                    _AliquotaEstado = AliquotaEstado(EstadoCliente);
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "insereItem    " + ex.Message);
                }
            }

            decimal Aliquota7 = Convert.ToDecimal(ConfiguracaoSistema.AliquotaInterEstadual);

            if (_Partilha == "S")
            {
                // Worked example with a destination rate of 18 and an interstate rate of 12: the
                // difference is 6%. On a total of 100 that gives 6.00. With an origin share of 40,
                // the origin gets 2.40, and the destination share is computed the same way from
                // _Aliquota_UfDestino.
                vPercDIF = _AliquotaEstado - Aliquota7;

                vValorICMSDif = (vPercDIF * TotalItem) / 100;

                vValorICMSRemet = vValorICMSDif * _Aliquota_UfOrigem / 100;
                vValorICMSDest = vValorICMSDif * _Aliquota_UfDestino / 100;

                // A missing poverty-fund rate defaults to 2 and is stored back in AliquotaFCP. On
                // 100 the fund is 2.00.
                if (AliquotaFCP == 0)
                {
                    AliquotaFCP = 2;
                }

                FundoCombatePobreza = TotalItem * AliquotaFCP / 100;
            }
        }

        /// <summary>
        /// Reads the interstate rate for a state through NfSaidaItensDAO. It uses its own new
        /// connection, outside the closing transaction `tran`, and disposes it when done. Any error
        /// is passed on to the caller.
        /// </summary>
        public decimal AliquotaEstado(string Estado)
        {
            decimal Aliquota = 0;

            try
            {

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    Aliquota = new NfSaidaItensDAO(conn).AliquotaInterEstadual(Estado);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Aliquota;
        }
        /// <summary>
        /// Unbinds the cheque grid before clearing the backing list, so the grid is not left bound
        /// to the list while it empties.
        /// </summary>
        private void btnExcluirCheques_Click(object sender, EventArgs e)
        {
            gridCheque.DataSource = null;
            listaCheque.Clear();
        }

        /// <summary>
        /// Recomputes the overall discount percentage, to 6 decimals, each time the discount label
        /// changes. It runs only for non-empty text. Both the subtotal and discount labels must
        /// parse as decimals, or Convert throws.
        /// </summary>
        private void lblDesconto_TextChanged(object sender, EventArgs e)
        {
            if (lblDesconto.Text != "" && lblDesconto.Text != null)
            {
                PercentualDescontoGeral = UteisForms.ArredonaDecimal(UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), Convert.ToDecimal(lblDesconto.Text)), 6);
            }
        }

        private void buscaCep_Click(object sender, EventArgs e)
        {
            consultaCep();
        }

        /// <summary>
        /// Looks up the delivery CEP through the Correios client configured under the endpoint name
        /// "AtendeClientePort". On success it fills street, neighbourhood, city (upper case) and,
        /// when present, complement, with special characters removed. On failure it shows a message
        /// and clears the CEP.
        /// </summary>
        private void consultaCep()
        {
            string localidade = "";

            try
            {
                //ACESSA PROCEDIMENTO DE CONSULTA DO WEBSERVICE
                FORMSPADRAO.Correios.enderecoERP resultado = new FORMSPADRAO.Correios.AtendeClienteClient("AtendeClientePort").consultaCEP(ctl_entrega_cep.Text);
                
                // populate
                if (resultado != null)
                {
                    ctl_entrega_logradouro.Text = UteisForms.removeCaracteresEspeciais(resultado.end.ToString());

                    // The complement is only overwritten when the service returns one. Otherwise
                    // the text already typed stays.
                    if (resultado.complemento != null)
                    {
                        ctl_entrega_complemento.Text = UteisForms.removeCaracteresEspeciais(resultado.complemento);
                    }

                    ctl_entrega_bairro.Text = UteisForms.removeCaracteresEspeciais(resultado.bairro.ToString());
                    localidade = UteisForms.removeCaracteresEspeciais(resultado.cidade.ToString().ToUpper());
                    ctl_entrega_cidade.Text = localidade;
                }
            }
            catch (System.ServiceModel.FaultException)
            {
                MessageBox.Show("CEP NÃO ENCONTRADO OU INVALIDO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ctl_entrega_cep.Clear();
                ctl_entrega_cep.Focus();
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                MessageBox.Show("Não foi possivel completar a operação\nVerifique sua conexão com a internet.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ctl_entrega_cep.Clear();
            }
            catch (Exception)
            {
                MessageBox.Show("Não foi possivel completar a operação\nVerifique sua conexão com a internet.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ctl_entrega_cep.Clear();
            }
        }

        /// <summary>
        /// Pressing Enter in the delivery name box loads a client, using mode "E".
        /// </summary>
        private void ctl_nome_cliente_entrega_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                carregaCliente("E");
            }
        }

        /// <summary>
        /// Confirms the delivery data. When no client is selected (code "0"), the client is
        /// registered. The operator is asked first unless ConfigFrenteCaixa holds a recovered
        /// order, in which case it is registered without asking. The delivery fields are then
        /// copied into the fields the receipt reads, and the payment tab is shown.
        /// </summary>
        private void btnConfirmaEntrega_Click(object sender, EventArgs e)
        {

            if (txtCodCliente.Text == "0")
            {
                if (ConfigFrenteCaixa.PedidoMercaFacilRecuperado == null)
                {
                    //Pergunta senão cadastra sem perguntar
                    if (MessageBox.Show("Deseja Cadastrar este cliente ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        InsereCliente();
                    }
                }
                else
                {
                    InsereCliente();
                }
            }

            // These copies feed pdRelatorios_nota. Edits made to the delivery boxes after this
            // point do not reach the receipt until this handler runs again.
            _EnderecoCliente = ctl_entrega_logradouro.Text;
            _BairroCliente = ctl_entrega_bairro.Text;
            _NumeroCliente = ctl_entrega_numero.Text;
            _ReferenciaCliente = ctl_entrega_referencia.Text;
            _ComplementoCliente = ctl_entrega_complemento.Text;
            _TelefoneCliente = ctl_entrega_telefone.Text;


            FormaPagamento.SelectedTab = tabDadosFormaPagamento;
        }

        /// <summary>
        /// Creates a client from the delivery tab, passing the typed name as both name arguments.
        /// It uses the company's state and IBGE code, not values typed for the client. On success
        /// it selects the new client on the form. Errors are passed on to the caller.
        /// </summary>
        private int InsereCliente()
        {
            int retorno = 0;
            try
            {
                Pessoa _Pessoa = pessoaBll.InsereClienteEntrega(ctl_entrega_nome_cliente.Text, ctl_entrega_nome_cliente.Text,
                    ctl_entrega_logradouro.Text, ctl_entrega_numero.Text, ctl_entrega_bairro.Text,
                    ctl_entrega_complemento.Text, ctl_entrega_referencia.Text, ctl_entrega_cep.Text,
                    ctl_entrega_cidade.Text, UteisEmpresa.Estado,
                    ctl_entrega_telefone.Text,
                    ctl_entrega_cpf_cnpj.Text, UteisEmpresa.CodIbge);

                if (_Pessoa != null)
                {
                    txtCodCliente.Text = _Pessoa.pessoa_id.ToString();
                    IdCliente = _Pessoa.pessoa_id;
                    lblNome.Text = ctl_entrega_nome_cliente.Text;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Spreads the sale discount over the pre-sale through AtualizaDescontoPreVenda, then
        /// recomputes the header totals. ConexaoSql.SetarConexao is set to "1" for the duration.
        /// Errors are shown to the operator and not passed on.
        /// </summary>
        private void RatearDescontoPreVenda(int Tipo, int QteItem)
        {
            decimal ValorRateado = 0;
            try
            {
                ConexaoSql.SetarConexao = "1";

                if (Convert.ToDecimal(lblDesconto.Text) > 0)
                {
                    // The discount is first turned into a rate against the subtotal and rounded to
                    // 6 decimals before being applied.
                    ValorRateado = UteisForms.ArredonaDecimal(UteisForms.calculaRateio(Convert.ToDecimal(lblDesconto.Text), Convert.ToDecimal(lblSubTotal.Text)), 6);
                    AtualizaDescontoPreVenda(ValorRateado);
                }

                AtualizaCabecalho_transacao(IdPreVenda);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // The connection setting is switched back to "2" only when the till's connection
                // type is 2. Otherwise it stays at "1".
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }
            }
        }
        /// <summary>
        /// Recomputes the pre-sale header from its items inside the shared transaction: subtotal,
        /// surcharges, discounts, total and weight. A pre-sale with no items gets 0 in every column
        /// through ISNULL.
        /// </summary>
        private void AtualizaCabecalho_transacao(int IdPreVenda)
        {

            // Prices are rounded to 4 places before multiplying, and each line to 2. For example,
            // quantity 3 at 1.23456 becomes 3 × 1.2346 = 3.7038, which rounds to 3.70. The total
            // is the sum of each item's rounded amount minus its rounded discount plus its rounded
            // surcharge, rounded again to 2 places per line.
            UteisDB.ExecutaComandoSQl_Transacao(" Update pre_venda set subtotal = (SELECT ISNULL(SUM(ROUND(quantidade * ROUND(preco_vendido,4),2)) ,0) "
            + "FROM pre_venda_item (nolock) "
            + "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  , "

            + "acrescimos = (SELECT ISNULL(SUM(ROUND(acrescimos,2)),0)  "
            + "FROM pre_venda_item (nolock) "
            + "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  , "

            + "descontos = (SELECT ISNULL(SUM(ROUND(descontos,2)),0)  "
            + "FROM pre_venda_item (nolock) "

            + "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ,"

            + "total_pre_venda = (SELECT(ISNULL(SUM(ROUND(((quantidade * ROUND(preco_vendido,4)) - ROUND(descontos,2)) + ROUND(acrescimos,2),2)), 0)) "
            + "FROM pre_venda_item (nolock) "

            + "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  "
            + "WHERE pre_venda.pre_venda_id = " + IdPreVenda, conn, tran);

            // Weight is the product weight times the item quantity, rounded to 3 places per line
            // and summed. Items must join to a product row to count.
            UteisDB.ExecutaComandoSQl_Transacao("" +
             " Update pre_venda set peso = ISNULL((SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade,3)) ,0) "
            + "FROM pre_venda_item (nolock) a inner join produto b (nolock)  on a.produto_id = b.produto_id WHERE a.pre_venda_id = pre_venda.pre_venda_id),0)   "
            + "WHERE pre_venda.pre_venda_id = " + IdPreVenda, conn, tran);
        }
    }
}
