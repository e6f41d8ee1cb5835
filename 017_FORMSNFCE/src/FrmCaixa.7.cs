/*
 * Handles product entry at the checkout form: pressing Enter in the code box runs a few guards and
 * then VendeProduto. VendeProduto resolves the typed text into a product id through one of several
 * paths: scale label, EAN, "#" product id, or search dialog. It then checks discounts, quantity,
 * sale limits and the buyer document before computing, composing and selling the item and updating
 * the running total. Connection testing switches between database modes 1 and 2, and the product
 * search builds a different query and column set for each mode. State is shared through form
 * fields and the static configuration classes, so lookups must run before the pricing checks that
 * read rmProduto and the text boxes.
 */
using DB;
using POJOS;
using System;
using System.Windows.Forms;
using System.Collections;
using FORMSPADRAO;
using UTEIS;

using FrmMensagemProduto = FORMS.FrmMensagemProduto;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        /// <summary>
        /// Opens the document dialog modally and copies its values into the static sale
        /// configuration only when a CPF/CNPJ was typed; an empty entry leaves
        /// ConfigFrenteCaixa.CpfCnpj untouched, which is why the sale flow reads it again after
        /// calling this.
        /// </summary>
        private void chamaCpfCnpj()
        {
            FrmCpfCnpj f = new FrmCpfCnpj();
            f.ShowDialog();
            if (f.txtCpfCnpj.Text != "")
            {
                ConfigFrenteCaixa.CpfCnpj = f.txtCpfCnpj.Text;
                ConfigFrenteCaixa.Cliente = f.txtCliente.Text;

                // The customer code and label on this form change only when the dialog also
                // returned a person id; a document typed without one is still stored for the sale.
                if (f.ctl_pessoa_id.Text != "")
                {
                    txtCodCliente.Text = f.ctl_pessoa_id.Text;
                    lblCliente.Text = f.txtCliente.Text;
                }
            }
        }

        /// <summary>
        /// Picks database mode by probing the connection: a failed probe sets both SetarConexao and
        /// Tipo_ConexaoBanco to 2, a good one sets both to 1. With Tipo "1" the probe runs only
        /// while mode 1 is selected and the local database option is "S", so it can only confirm
        /// mode 1 or drop to mode 2. Any other Tipo probes whenever the option is "S", so it can
        /// also return from 2 to 1.
        /// </summary>
        private void TestarConexao(string Tipo)
        {
            if (Tipo == "1") //Somente Ao Abrir Sistema
            {
                if (ConexaoSql.SetarConexao == "1" && ConfigFrenteCaixa.HabilitarLocalDB == "S")
                {
                    if (!UTEIS.UteisNFCe.TestarConexao())
                    {
                        ConexaoSql.SetarConexao = "2";
                        ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
                    }
                    else
                    {
                        ConexaoSql.SetarConexao = "1";
                        ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                    }
                }
            }
            else //Ao Testar Sempre
            {
                if (ConfigFrenteCaixa.HabilitarLocalDB == "S")
                {
                    if (!UTEIS.UteisNFCe.TestarConexao())
                    {
                        ConexaoSql.SetarConexao = "2";
                        ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
                    }
                    else
                    {
                        ConexaoSql.SetarConexao = "1";
                        ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
                    }
                }
            }

            // Runs even when no probe happened, so the connection display always reflects the
            // current flags.
            VerificaEstadoConexao();

            // The config file is rewritten after a possible mode change for every terminal type
            // except 2.
            if (ConfigFrenteCaixa.TipoTerminal != 2)
            {
                criarArquivoConfig();
            }
        }

        /// <summary>
        /// Probes unconditionally, ignoring the local database option and the current mode, and
        /// unlike TestarConexao it does not rewrite the config file.
        /// </summary>
        private void TestarConexao2()
        {
            if (!UTEIS.UteisNFCe.TestarConexao())
            {
                ConexaoSql.SetarConexao = "2";
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 2;
            }
            else
            {
                ConexaoSql.SetarConexao = "1";
                ConfigFrenteCaixa.Tipo_ConexaoBanco = 1;
            }
            VerificaEstadoConexao();
        }

        /// <summary>
        /// Only Enter is handled. The checks below each return early with a message before anything
        /// is sold, so their order decides which message the operator sees first.
        /// </summary>
        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // An empty maximum disables the check; both values go through Convert.ToDecimal,
                // so a maximum of "10" with a quantity of "12" shows the message and sells
                // nothing, while an equal quantity passes.
                if (POJOS.ConfiguracaoSistema.quantidade_maxima_item != "" && Convert.ToDecimal(POJOS.ConfiguracaoSistema.quantidade_maxima_item) < Convert.ToDecimal(txtQuantidade.Text))
                {
                    FrmMensagemProduto fAdd = new FrmMensagemProduto("Quantidade máxima por item foi ultrapassada!\nQuantidade Máxima permitida: " + POJOS.ConfiguracaoSistema.quantidade_maxima_item, "");
                    fAdd.ShowDialog();
                    return;
                }


                // ItemCupom 0 means nothing has been sold on this receipt yet, so the initial sale
                // data is prepared before the first item.
                if (ItemCupom == 0)
                {
                    dadosIniciais();
                }

                // Adding items is refused while a pre-sale is loaded (IdPreVenda not 0) and the
                // setting forbids it.
                if (POJOS.ConfiguracaoSistema.permitir_adicionar_itens_pre_venda == "N" && IdPreVenda != 0)
                {
                    MessageBox.Show("não permitido incluir itens de pré-venda !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The block applies Monday to Friday only, strictly between 09:00 and 18:00 server
                // time, and only when Informativo.bloqueado is "1"; Saturday at 10:00, or Tuesday
                // at exactly 09:00, lets the sale continue.
                if (UTEIS.UteisForms.DataServidor().DayOfWeek != DayOfWeek.Sunday)
                {
                    if (UTEIS.UteisForms.DataServidor().DayOfWeek != DayOfWeek.Saturday &&
                        UTEIS.UteisForms.HoraServidor() > TimeSpan.Parse("09:00:00") &&
                        UTEIS.UteisForms.HoraServidor() < TimeSpan.Parse("18:00:00") &&
                        Informativo.bloqueado == "1")
                    {
                        MessageBox.Show("Sistema Bloqueado , favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }

                // ProdutoKit is reset here so the kit stock checks inside VendeProduto see no
                // value left from the previous item; the code and quantity are logged before the
                // attempt.
                ProdutoKit = false;
                limpaDados2();
                UteisForms.ArquivoLog(ArquivoMensagem1, "VendeProduto() -- txtCodigo.Text = " + txtCodigo.Text + " - txtQuantidade = " + txtQuantidade.Text);
                VendeProduto();
            }
        }



        private bool VerificarPrecoMinimo()
        {
            return true;

        }



        /// <summary>
        /// Sells one item from txtCodigo and txtQuantidade. The code is resolved by the first path
        /// that applies: a 13-digit code starting with "2" that is not a registered EAN is read as
        /// a scale label, other numeric codes are looked up as 14-digit EANs, a "#" prefix marks a
        /// product id, and non-numeric text opens the product search. Every path diverts kits to
        /// VendaKit, checks kit stock when enabled and loads the product with buscaProduto; a
        /// failure clears the unit and total boxes and returns. Exceptions are logged and shown
        /// rather than propagated.
        /// </summary>
        private void VendeProduto()
        {
            // Grade state is cleared on every call; a lookup may set _produtoGrade, and
            // listaProdutosGrade is only filled from the grade dialog further down.
            _produtoGrade = false;
            listaProdutosGrade = null;
            try
            {
                // Re-probes only while in mode 1 with the local database enabled, so a lost
                // connection moves this sale to mode 2 before any lookup runs.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 && ConfigFrenteCaixa.HabilitarLocalDB == "S")
                {
                    TestarConexao("1");
                }

                //Remover espaços em branco
                txtCodigo.Text = txtCodigo.Text.Trim();

                // VERIFICA SE EXISTE DOCUMENTO ABERTO
                if (!verficaMovimentoAberto())
                {
                    // No open movement means no sale; the operator check below runs only after
                    // this passes.
                    return;
                }

                // VERIFICA OPERADOR DO CAIXA
                if (!verificaOperadorCaixa())
                {
                    return;
                }

                // An empty code stops here, after the movement and operator checks have already
                // run.
                if (txtCodigo.Text == "") { return; }

                // A new detail object per attempt, so no field of the previous item is reused.
                vendaDetalhe = new VendaDetalhe();

                //Quando o codigo colocado, for de balança 
                string codProd = "";
                // Ean receives product ids from RetornaProdutoId, where -1 means not found; it
                // stays 0 on paths that never assign it.
                int Ean = 0;

                // se digitou numeros
                if (txtCodigo.Text != "")
                {
                    //SE FOR NUMERO DE EAN DE ETIQUETA OU VALOR
                    if (txtCodigo.Text.Length == 13 && txtCodigo.Text.Substring(0, 1) == "2")
                    {
                        // SE O CODIGO EAN DA ETIQUETA ELETRONICA NAO FOR DE BALANCA
                        if (UteisForms.RetornaProdutoId(Convert.ToDouble(txtCodigo.Text).ToString("00000000000000")) == -1)
                        {
                            // Reached only when the whole 13-digit code is not a registered EAN.
                            // The label's product code is the EtiquetaTamanhoCodigo digits after
                            // the leading "2": with size 5 and code 2001230004567, Substring(1, 5)
                            // gives "00123", which becomes 123 and is padded to "00000000000123".
                            // A size above 12 makes Substring throw, and the catch reports it.
                            int tamanhoCodigoBalanca = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);
                            double codFormatado = Convert.ToDouble(txtCodigo.Text.Substring(1, tamanhoCodigoBalanca));
                            //Pegar os codigos do 1 ate o 6 (Codigo produto Balanca)
                            codProd = codFormatado.ToString("00000000000000");
                            //Se Estiver Habilitado Utilizar Produto Id na Balança
                            if (POJOS.ConfiguracaoSistema.balanca_ler_produto_id == "S")
                            {
                                // With balanca_ler_produto_id "S" the padded label code is taken
                                // as the product id itself (123 in the example); otherwise it is
                                // looked up as a 14-digit EAN.
                                Ean = Convert.ToInt32(codProd);
                            }
                            else
                            {
                                Ean = UteisForms.RetornaProdutoId(codProd);
                            }

                            // When the label code finds nothing, the full text padded to 14 digits
                            // is tried as an EAN; only a second miss shows the error and stops.
                            if (Ean == -1)
                            {

                                //Localizar Produto no Padrão
                                Ean = UteisForms.RetornaProdutoId(txtCodigo.Text.PadLeft(14, '0'));

                                if (Ean == -1)
                                {

                                    MessageBox.Show("Código Ean não existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    txtUnitario.Clear();
                                    txtTotalItem.Clear();
                                    return;
                                }

                            }

                            // A positive id from VerificaProdutoKit hands the sale to VendaKit;
                            // the boxes are cleared and nothing below runs for this code.
                            int id = VerificaProdutoKit(Ean.ToString(), "C");
                            //verifica se for  um produto forma,acabado
                            if (id > 0)
                            {
                                VendaKit(id);

                                txtUnitario.Clear();
                                txtTotalItem.Clear();
                                return;
                            }

                            // Kit stock is verified only for kit products in mode 1 with stock
                            // checking on; a failed check returns without clearing the boxes.
                            if (ProdutoKit && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1
                               && POJOS.ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                            {
                                if (!VerificarEstoqueKit(Ean))
                                {
                                    return;
                                }
                            }

                            // Once this succeeds, codProd is non-empty, so the numeric EAN branch
                            // below is skipped and the flow goes on to the grade and price checks.
                            if (!buscaProduto(Ean.ToString(), "C"))
                            {
                                txtUnitario.Clear();
                                txtTotalItem.Clear();
                                return;
                            }
                        }
                    }

                    //Mascara antiga do preço CC 
                    if (UteisForms.IsNumeric(txtCodigo.Text) && codProd == "")
                    {
                        codProd = Convert.ToDouble(txtCodigo.Text).ToString("00000000000000");
                        Ean = UteisForms.RetornaProdutoId(codProd);

                        if (Ean == -1)
                        {
                            FrmMensagemProduto fAdd = new FrmMensagemProduto("ATENÇÃO!\nCódigo Ean não existe!!", "");
                            fAdd.ShowDialog();

                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;

                        }
                        // Same kit, kit-stock and load sequence as the label path, applied to the
                        // id found by EAN.
                        int id = VerificaProdutoKit(Ean.ToString(), "C");
                        //verifica se for  um produto forma,acabado
                        if (id > 0)
                        {
                            VendaKit(id);
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;
                        }


                        if (ProdutoKit && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1
                              && POJOS.ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                        {
                            if (!VerificarEstoqueKit(Ean))
                            {
                                return;
                            }
                        }

                        // A false result from buscaProduto ends the attempt with the boxes
                        // cleared; on success the code is numeric, so the search branch below is
                        // skipped.
                        if (!buscaProduto(Ean.ToString(), "C"))
                        {
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;
                        }
                    }

                    // se digitou quantidade , ex 35,854,  separar "#" do codigo digitado
                    if (txtCodigo.Text.Substring(0, 1) == "#")
                    {
                        // A "#" prefix marks a product id, the form the product search writes
                        // back; every "#" is removed and the rest is used as the id with no EAN
                        // lookup.
                        txtCodigo.Text = txtCodigo.Text.Replace("#", "");

                        int id = VerificaProdutoKit(txtCodigo.Text, "C");
                        //verifica se for  um produto forma,acabado
                        if (id > 0)
                        {
                            VendaKit(id);

                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;
                        }

                        if (ProdutoKit && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1
                               && POJOS.ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                        {
                            // Convert.ToInt32 throws for a remainder that is not an integer, and
                            // the catch shows the message.
                            if (!VerificarEstoqueKit(Convert.ToInt32(txtCodigo.Text)))
                            {
                                return;
                            }
                        }


                        if (!buscaProduto(txtCodigo.Text, "C"))
                        {
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;
                        }

                    }

                    //Se for um produto de grade abrir a janela para informar grade;
                    if (_produtoGrade)
                    {

                        // _produtoGrade is read after the lookups, so it reflects the product just
                        // loaded into rmProduto. The grade dialog must return at least one entry,
                        // and its quantity replaces txtQuantidade; closing it with no list or an
                        // empty one leaves listaProdutosGrade null and cancels the item.
                        FrmProdutoGrade formGrade = new FrmProdutoGrade(rmProduto.produto_id.ToString(), "S");
                        formGrade.ShowDialog();
                        if (formGrade.lista != null)
                        {
                            if (formGrade.lista.Count > 0)
                            {
                                listaProdutosGrade = formGrade.lista;
                                txtQuantidade.Text = formGrade.ctl_quantidade.Text;
                            }
                            else
                            {
                                listaProdutosGrade = null;
                            }
                        }

                        if (listaProdutosGrade == null)
                        {
                            MessageBox.Show("Produto de Grade - Favor informar a Grade !", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;
                        }
                    }

                    //se digitou nome abrir form pesquisa
                    if (!UteisForms.IsNumeric(txtCodigo.Text))
                    {
                        // Text that is not numeric opens the product search unless searching is
                        // disabled, in which case the entry is cleared and nothing is sold.
                        if (POJOS.ConfiguracaoSistema.PesquisarProdutoNFCe == "N")
                        {
                            MessageBox.Show("Operação desabilitada (Pesquisar Produto) !", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            limpaDados();
                            return;
                        }

                        carregaPesquisaProdutoTabela();

                        // After the search, only a numeric code continues to the kit check and
                        // buscaProduto; anything else, including a "#" selection written back by
                        // the search, ends this attempt.
                        if (UteisForms.IsNumeric(txtCodigo.Text))
                        {
                            int id = VerificaProdutoKit(txtCodigo.Text, "C");
                            //verifica se for  um produto forma,acabado
                            if (id > 0)
                            {
                                VendaKit(id);

                                txtUnitario.Clear();
                                txtTotalItem.Clear();
                                return;
                            }

                            if (ProdutoKit && ConfigFrenteCaixa.Tipo_ConexaoBanco == 1
                              && POJOS.ConfiguracaoSistema.verificar_estoque_venda_nfce == "S")
                            {
                                if (!VerificarEstoqueKit(Convert.ToInt32(txtCodigo.Text)))
                                {
                                    return;
                                }
                            }


                            buscaProduto(txtCodigo.Text, "C");
                        }
                        else { return; }
                    }
                }

                // Discount limits apply only to non-promotional products with a percentage
                // discount and a positive minimum price. Example: price 10.00 with 15 percent
                // gives 10.00 - 1.50 = 8.50; with minimum 8.80 that is below, so both discount
                // values are zeroed and the item is refused.
                if (ProdutoPromocao == "N" && PercentualDesconto > 0 && rmProduto.ProdutoCusto.preco_minimo > 0)
                {
                    decimal preco = rmProduto.ProdutoCusto.preco_venda;
                    decimal minimo = rmProduto.ProdutoCusto.preco_minimo;
                    decimal descComPerc = preco - ((preco * PercentualDesconto) / 100);


                    if (descComPerc < minimo && ProdutoPromocao2 == "N")
                    {
                        MessageBox.Show("O Preço com Desconto ficou inferior ao Preço Minimo !" +
                            "\nPreço de Venda: " + preco.ToString("##,##0.00") + "\nPreço Minimo: " + minimo.ToString("##,##0.00") + "\nPreço c/ Desc.: " + descComPerc.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        PercentualDesconto = 0;
                        ValorDesconto = 0;
                        txtUnitario.Clear();
                        txtTotalItem.Clear();
                        return;
                    }
                    else if (ProdutoPromocao2 == "N")
                    {
                        if (rmProduto.desconto_maximo_venda > 0)
                        {
                            if (!VerificarDescontoConcedido(PercentualDesconto, rmProduto.desconto_maximo_venda))
                            {
                                txtUnitario.Clear();
                                txtTotalItem.Clear();
                                return;
                            }
                        }

                    }
                }

                // Zero, negatives and anything below 0.001 are rejected; a quantity that is not a
                // number throws into the catch.
                if (Convert.ToDouble(txtQuantidade.Text) < 0.001)
                {
                    MessageBox.Show("Quantidade não pode ser inferior a 0,001", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    limpaDados();
                    return;
                }

                //Retornar Item do Cupom
                ItemCupom = RetornaItem();

                //Iniciar venda  tag <DetPag>
                if (ItemCupom == 0)
                {
                    // When RetornaItem gives 0, the receipt header is started before this item is
                    // sold.
                    IniciaVenda();
                }

                // Nothing is sold, and no message is shown, when the unit price box is empty.
                if (txtUnitario.Text != "")
                {

                    //CALCULOS PARA VERIFICAR VALOR MAXIMO POR VENDA
                    decimal vlr_unitario = Convert.ToDecimal(txtUnitario.Text);
                    decimal vlr_qtde = Convert.ToDecimal(txtQuantidade.Text);
                    // The limits below use the receipt total plus unit price times quantity,
                    // before any discount or surcharge; e.g. total 950.00 plus 3 x 20.00 gives
                    // 1010.00.
                    decimal vlr_totalItem = vlr_unitario * vlr_qtde;
                    decimal vlr_totalGeral;
                    vlr_totalGeral = 0;
                    vlr_totalGeral = Convert.ToDecimal(lblTotalGeral.Text) + (vlr_totalItem);

                    //SE FOR MODO BALANÇO DESABILITA RESTRIÇÃO
                    if (labelStatusServico.Text != "MODO BALANÇO")
                    {
                        // Skipped while the status label reads MODO BALANÇO; the comparison is
                        // strict, so a total equal to the maximum is allowed.
                        if (POJOS.ConfiguracaoSistema.ValorMaximoVendaNFCe < vlr_totalGeral)
                        {
                            MessageBox.Show("Valor Máximo por venda excedido!\nValor Máximo: " + POJOS.ConfiguracaoSistema.ValorMaximoVendaNFCe, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txtUnitario.Clear();
                            txtTotalItem.Clear();
                            return;
                        }
                    }

                    //SE FOR MODO BALANÇO DESABILITA RESTRIÇÃO
                    if ((vlr_totalGeral > POJOS.ConfiguracaoSistema.ValorVendaSemCpf) && labelStatusServico.Text != "MODO BALANÇO" && POJOS.ConfigFrenteCaixa.TipoTerminal != 2)
                    {
                        //Valida CPF caso necessário
                        if (POJOS.ConfigFrenteCaixa.CpfCnpj == "" || POJOS.ConfigFrenteCaixa.CpfCnpj == null)
                        {
                            // Above the no-document value, outside that status and on any terminal
                            // type except 2, a sale without CPF/CNPJ opens the document dialog; if
                            // the document is still empty afterwards the item is refused.
                            MessageBox.Show("Necessário colocar o CPF para compras acima de : R$ " + POJOS.ConfiguracaoSistema.ValorVendaSemCpf.ToString("###,##0.00"), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            chamaCpfCnpj();
                            if (POJOS.ConfigFrenteCaixa.CpfCnpj == "")
                            {
                                txtUnitario.Clear();
                                txtTotalItem.Clear();
                                return;
                            }
                        }
                    }


                    //CALCULOS
                    CalculosItem(0);

                    //MONTA XML PADRÃO NFC-e
                    CompoeItemParaVenda();

                    //Indica que houve produto na promoção, pois o preco foi alterado na tela TabelaPromocao
                    if (ProdutoPromocao == "S" || ProdutoPromocao2 == "S")
                    {
                        // _promocao only ever becomes "S" here, marking that the receipt held at
                        // least one promotional price.
                        _promocao = "S";
                    }
                    //Efetua venda do item
                    if (!VendeItem())
                    {
                        // When VendeItem fails, the totals and input boxes are left as they were.
                        return;
                    }

                    //Calculos Totais
                    CalculaTotais(0);

                    //limpa dados
                    limpaDados();

                    //Integração API Mercafacil somente para o primeiro item vendido
                    if (ItemCupom == 1)
                    {
                        // Runs only when ItemCupom is 1, right after the receipt's first item;
                        // each integration call is made only when its token is set.
                        if (POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != "" && POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil != null)
                        {
                            TransacaoMercaFacil();
                        }

                        //Integração API CresceVendas somente para o primeiro item vendido
                        if (POJOS.ConfiguracaoSistema.token_cresce_vendas != "")
                        {
                            TransacaoCresceVendas();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, lookups or dialogs is logged and shown; changes made
                // before the failure are not undone.
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - txtCodigo_KeyDown() -- catch -" + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds the search options, grid columns and query for the generic search dialog and
        /// shows it modally. In mode 2 the query lists products with prices and tax code only. In
        /// mode 1 it also joins stock for one location and shows stock as quantity minus reserved.
        /// A numeric selection left in ConfiguracaoSistema.CodigoSelecionado is then written back
        /// to the code box with a "#" prefix.
        /// </summary>
        private void carregaPesquisaProdutoTabela()
        {
            #region parametros de pesquisa

            // Maps each option label to the SQL column the dialog filters on; the two location
            // options are added only in mode 1, where the query joins the stock tables.
            Hashtable parametrosIn = new Hashtable();
            parametrosIn.Add("Código", "p.produto_id");
            parametrosIn.Add("Descrição", "p.nome_produto");
            parametrosIn.Add("Ean", "p.ean_principal");
            parametrosIn.Add("Referência", "p.referencia");
            parametrosIn.Add("Unidade", "U.nome_unidade_medida");

            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                parametrosIn.Add("Localização", "PL.nome_localizacao");
                parametrosIn.Add("Local Estoque", "le.nome");
            }

            #endregion

            #region Monstar Colunas
            // Columns are appended to al_colunasPesquisa in display order; Pr. Venda2 to Pr.
            // Venda5, Pr. Atacado and Pr. Especial are created with InvisivelColuna "x".
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "70";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Ean";
            formataColunaDataGridPesquisa.TamanhoColuna = "110";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Referência";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Unidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "100";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Preço";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda2";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda3";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda4";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Venda5";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Atacado";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Pr. Especial";
            formataColunaDataGridPesquisa.TamanhoColuna = "80";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "x";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Stock location, stock and CST columns are added only in mode 1.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Local Estoque";
                formataColunaDataGridPesquisa.TamanhoColuna = "200";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "Estoque";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

                formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
                formataColunaDataGridPesquisa.NomeColuna = "CST";
                formataColunaDataGridPesquisa.TamanhoColuna = "80";
                formataColunaDataGridPesquisa.FormatoColuna = "";
                formataColunaDataGridPesquisa.InvisivelColuna = "";
                formataColunaDataGridPesquisa.TravarColuna = "";
                formataColunaDataGridPesquisa.AlinharColuna = "";
                al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            }
            #endregion

            #region Montar Select
            string _sSql = "";
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                // Both queries restrict rows to the current company's cost records and to products
                // with produto_uso and inativo equal to 'N'.
                _sSql = "SELECT p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PC.preco_venda ,    " +
                    "Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial, A.COD_CST   " +
                    "FROM produto P " +
                    " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                    " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                    " INNER JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id ) " +
                       " WHERE PC.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                         " AND p.produto_uso = 'N' AND p.inativo = 'N' ";

                // The shared selection is cleared before the dialog so a pick from an earlier
                // search is not taken as this one.
                POJOS.ConfiguracaoSistema.CodigoSelecionado = "";
                FrmPesquisaPadrao f3 = new FrmPesquisaPadrao("FrmCaixa", "detalhe", parametrosIn, txtCodigo.Text, "Descrição", "produto", "", "", "", "", "txtCodigo", "TextBox", al_colunasPesquisa, _sSql, "Descrição", "P.nome_produto", 0, "R", true);
                f3.ShowDialog();
            }
            else
            {
                string idlocal = "";
                // ModeloNota "01" reads stock from the pre-sale location; any other model uses the
                // exit location.
                if (ConfigFrenteCaixa.ModeloNota == "01")
                {
                    idlocal = ConfiguracaoSistema.IdLocalEstoquePreVenda.ToString();
                }
                else
                {
                    idlocal = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();
                }

                _sSql = "SELECT p.produto_id , p.ean_principal, p.referencia , p.nome_produto , U.nome_unidade_medida , PC.preco_venda ,    " +
                "Pc.preco_venda2 , PC.preco_venda3, PC.preco_venda4 , PC.preco_venda5 , PC.preco_atacado , PC.preco_especial , le.nome , " +
                "PE.quantidade - PE.quantidade_reservada AS ESTOQUE, A.COD_CST   " +
                "FROM produto P " +
                " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                " INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id) " +
                    " INNER JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = PC.aliquota_ecf_id ) " +
                " INNER JOIN produto_estoque Pe (NOLOCK) ON (PE.produto_id = P.produto_id) " +
                " INNER JOIN local_estoque LE (NOLOCK) ON (LE.local_estoque_id = PE.local_estoqueid)" +
                       " WHERE PC.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                    " AND PE.local_estoqueid = " + idlocal + " AND p.produto_uso = 'N' AND p.inativo = 'N' ";

                POJOS.ConfiguracaoSistema.CodigoSelecionado = "";
                FrmPesquisaPadrao f3 = new FrmPesquisaPadrao("FrmCaixa", "detalhe", parametrosIn, txtCodigo.Text, "Descrição", "produto", "", "", "", "", "txtCodigo", "TextBox", al_colunasPesquisa, _sSql, "Descrição", "P.nome_produto", 0, "R", "estoque", true);
                f3.ShowDialog();
            }

            // Only a numeric selection is written back, prefixed with "#" so that a later pass
            // takes the product-id branch.
            if (UTEIS.UteisForms.IsNumeric(POJOS.ConfiguracaoSistema.CodigoSelecionado))
            {
                txtCodigo.Text = "#" + POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }
            #endregion
            txtCodigo.Focus();
        }

        /// <summary>
        /// Called once per receipt, before its first item, to print the header and show the
        /// in-progress message.
        /// </summary>
        private void IniciaVenda()
        {
            //Imprimir o cabecalho do cupom (Livre)
            ImprimeCabecalhoBobina();

            lblMensagens.Text = "Venda em andamento...";
        }

        /// <summary>
        /// With 0, sets the displayed item total: unit times quantity rounded to 2 places,
        /// surcharge and discount recomputed from their percentages when those are positive,
        /// otherwise the current ValorAcrescimo and ValorDesconto kept. Example: 4.99 x 3 = 14.97;
        /// with ValorDesconto 1.50 and no surcharge the box shows 13.47. Any other argument leaves
        /// everything unchanged.
        /// </summary>
        private void CalculosItem(decimal Valor)
        {
            if (Valor == 0)
            {
                decimal vlrUnitario = Convert.ToDecimal(txtUnitario.Text);
                decimal vlrQtde = Convert.ToDecimal(txtQuantidade.Text);
                decimal vlrTotalItem = UteisForms.ArredonaDecimal((vlrUnitario * vlrQtde), 2);

                if (PercentualAcrescimo > 0)
                {
                    ValorAcrescimo = UteisForms.ArredonaDecimal(UteisForms.calculaValor(vlrTotalItem, PercentualAcrescimo), 2);
                }
                if (PercentualDesconto > 0)
                {
                    ValorDesconto = UteisForms.ArredonaDecimal(UteisForms.calculaValor(vlrTotalItem, PercentualDesconto), 2);
                }

                // Each step is rounded to 2 places, so the value shown is the one later added to
                // the general total.
                vlrTotalItem = UteisForms.ArredonaDecimal(vlrTotalItem + ValorAcrescimo - ValorDesconto, 2);

                txtTotalItem.Text = vlrTotalItem.ToString("###,##0.00");
            }
        }

        /// <summary>
        /// With 0, repeats CalculosItem's item calculation and adds the item total to
        /// lblTotalGeral, reading both back from their formatted text; e.g. 100.00 plus 13.47 gives
        /// 113.47. A positive Valor instead subtracts that amount from the general total; a
        /// negative value changes nothing.
        /// </summary>
        private void CalculaTotais(decimal Valor)
        {
            if (Valor == 0)
            {
                decimal vlrUnitario = Convert.ToDecimal(txtUnitario.Text);
                decimal vlrQtde = Convert.ToDecimal(txtQuantidade.Text);
                decimal vlrTotalItem = UteisForms.ArredonaDecimal((vlrUnitario * vlrQtde), 2);

                if (PercentualAcrescimo > 0)
                {
                    ValorAcrescimo = UteisForms.ArredonaDecimal(UteisForms.calculaValor(vlrTotalItem, PercentualAcrescimo), 2);
                }
                if (PercentualDesconto > 0)
                {
                    ValorDesconto = UteisForms.ArredonaDecimal(UteisForms.calculaValor(vlrTotalItem, PercentualDesconto), 2);
                }

                vlrTotalItem = UteisForms.ArredonaDecimal(vlrTotalItem + ValorAcrescimo - ValorDesconto, 2);

                txtTotalItem.Text = vlrTotalItem.ToString("###,##0.00");

                // The sum uses the rounded, formatted item text, so the general total grows by
                // exactly the amount shown for the item.
                vlrTotalItem = Convert.ToDecimal(lblTotalGeral.Text) + Convert.ToDecimal(txtTotalItem.Text);
                lblTotalGeral.Text = vlrTotalItem.ToString("###,##0.00");
            }
            //Caso tenha recebido desconto por parametro
            if (Valor > 0)
            {
                lblTotalGeral.Text = (Convert.ToDecimal(lblTotalGeral.Text) - Valor).ToString();
            }
        }
    }
}
