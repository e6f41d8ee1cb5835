/*
 * Runs the checkout screen of a point-of-sale terminal. Each sold item is checked, printed as two
 * lines on the Bobina receipt list, passed to GravaVisorTeclado, added to the in-memory item array
 * through AdicionaArray and written to the sale file at strPathFile. carregaDados reads that same
 * file back to rebuild a sale in progress, so it shares ItemCupom, the receipt list and the item
 * array with VendeItem. Startup helpers load terminal, company, cash-register, shift and scale
 * settings into ConfigFrenteCaixa. verificaTransacaoTef settles leftover TEF transactions, and
 * whether a sale file still exists decides how each one is settled. Most methods catch their own
 * exceptions, log them to ArquivoMensagem1 and show the message, so failures rarely reach the
 * caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using POJOS;

using FrmMensagemProduto = FORMS.FrmMensagemProduto;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {
        #region Procedimentos Venda


        /// <summary>
        /// Sells the item already prepared in vendaDetalhe by CompoeItemParaVenda, using product
        /// data from rmProduto. It returns false when the discount check or the sangria check
        /// refuses the item, or when an exception is caught, and true once the item is printed,
        /// stored and written to the sale file.
        /// </summary>
        private bool VendeItem()
        {
            bool retornoMetodo = true;
            try
            {

                // Quantity always gets four decimals in the current culture, for example 1.5
                // becomes 1.5000. The same string goes to the receipt and the last-item box, and
                // it is parsed back for the item array.
                string strQtde = vendaDetalhe.QuantidadeComercial.Value.ToString("###,##0.0000");
                string strPrecoUnitario = "";

                // Terminal type 5 always shows two decimals. Other types switch to four only when
                // RetornaTemMais2CasaDecimais says so, so 3.5 gives 3.50 and 0.125 gives 0.1250.
                // ToString rounds, so 3.456 on type 5 becomes 3.46.
                if (ConfigFrenteCaixa.TipoTerminal == 5 )
                {
                    strPrecoUnitario = vendaDetalhe.ValorUnitarioComercial.Value.ToString("###,##0.00");
                } else if (UTEIS.UteisForms.RetornaTemMais2CasaDecimais(vendaDetalhe.ValorUnitarioComercial.Value))
                {
                    strPrecoUnitario = vendaDetalhe.ValorUnitarioComercial.Value.ToString("###,##0.0000");
                }
                else
                {
                    strPrecoUnitario = vendaDetalhe.ValorUnitarioComercial.Value.ToString("###,##0.00");
                }

                string strTotalItem = vendaDetalhe.ValorTotal.Value.ToString("###,##0.00");
                string nomeProduto = rmProduto.nome_produto;
                string UnidadeMedida = rmProduto.UnidadeMedida;
                string ean = rmProduto.ean_principal;
                string AliquotaICMS = rmProduto.NomeAliquotaEcf;
                // The gross item value, quantity times unit price, is the upper limit for a value
                // discount. Two units at 3.50 give 7.00, so a ValorDesconto of 8 is refused.
                decimal totaldesconto = vendaDetalhe.QuantidadeComercial.Value * vendaDetalhe.ValorUnitarioComercial.Value; 

                // Refusal clears both discount fields so the next attempt starts without them.
                // ItemCupom has not been incremented yet, so nothing has been printed or stored
                // for this item.
                if (PercentualDesconto > 100 || ValorDesconto > totaldesconto)
                {
                    FrmMensagemProduto vFrmMsgProd = new FrmMensagemProduto("ATENÇÃO!\n Desconto Superior ao Total do Item !", "");
                    vFrmMsgProd.ShowDialog();
                    PercentualDesconto = 0;
                    ValorDesconto = 0;
                    return false;
                }

                // ItemCupom 0 means this is the first item of a new sale. The sangria check and
                // the new-sale log line only happen here, so a sale already under way is not
                // stopped by it.
                if (ItemCupom == 0)
                {
                    // A limit of zero or less turns the check off. With a limit of 500 and a
                    // SaldoCaixa of 650, the sale cannot start.
                    if (Convert.ToDecimal(ConfiguracaoSistema.aviso_sangria) > 0)
                    {
                        if (SaldoCaixa() > Convert.ToDecimal(ConfiguracaoSistema.aviso_sangria))
                        {
                            FrmMensagemProduto vFrmMsgProd = new FrmMensagemProduto("ATENÇÃO!\n Venda Bloqueada - Favor Realizar Sangria !", "");
                            vFrmMsgProd.ShowDialog();
                            return false;
                        }
                    }

                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "VendeItem()  NOVA VENDA ------------------------------------------- ");

                }

                // The counter is incremented before anything is printed, so the first item is
                // number 1. The same number is used for the grade record, the receipt lines, the
                // discount and surcharge lines and the log.
                ItemCupom++;

                if (listaProdutosGrade != null) {
                    SalvarProdutoGrade(ItemCupom, listaProdutosGrade);
                }

                // The rate name is cut to its first five characters. The receipt and the item
                // array both receive the cut value.
                if (AliquotaICMS.Length > 4)
                {
                    AliquotaICMS = AliquotaICMS.Substring(0, 5);

                }

                ImprimeItemBobina(strQtde, strPrecoUnitario, strTotalItem, UnidadeMedida, nomeProduto, ean, AliquotaICMS, (ItemCupom));

                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "ImprimeItemBobina() iTEM " + ItemCupom.ToString() + " IdProd: " + rmProduto.produto_id.ToString() + " EAN " + ean + " " + nomeProduto + " " + strQtde + " " + strPrecoUnitario + " " + strTotalItem + " " + promocao_id.ToString());

                GravaVisorTeclado(nomeProduto, strQtde, strPrecoUnitario, ValorDesconto, ValorAcrescimo, strTotalItem);

                // Either a percentage or a value triggers the line, but only ValorDesconto is
                // passed. The extra line always follows the item's two receipt lines and carries
                // the same item number.
                if (PercentualDesconto > 0 || ValorDesconto > 0)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "ImprimeItemDesconto() Item: " + ItemCupom.ToString() + " Valor Desconto: " + ValorDesconto.ToString());
                    ImprimeItemDesconto(ItemCupom, ValorDesconto);
                }
                if (PercentualAcrescimo > 0 || ValorAcrescimo > 0)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "ImprimeItemAcrescimo() Item: " + ItemCupom.ToString() + " Valor Desconto: " + ValorAcrescimo.ToString());
                    ImprimeItemAcrescimo(ItemCupom, ValorAcrescimo);
                }
                if (ProdutoPromocao == "S")
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "ImprimeProdutoPromocao()");
                    ImprimeProdutoPromocao();
                }

                // Selecting the last entry scrolls the receipt list so that the newest line is
                // visible.
                Bobina.SelectedIndex = Bobina.Items.Count - 1;

                int idproduto = rmProduto.produto_id;
                txtQuantidade_ultimo.Text = strQtde;
                txtUnitario_ultimo.Text = strPrecoUnitario;

                string local_estoque_id = "";

                // Model "01" takes stock from the pre-sale location. Any other model takes it from
                // the exit location. The id goes into the array as a string.
                if (ConfigFrenteCaixa.ModeloNota == "01")
                {
                    local_estoque_id = ConfiguracaoSistema.IdLocalEstoquePreVenda.ToString();
                }
                else
                {
                    local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida.ToString();
                }


                // Quantity, price and total are parsed back from the formatted strings, so the
                // array holds the values shown on the receipt. For example, 3.456 is stored as
                // 3.46 on terminal type 5. Discount and surcharge are passed as they are. Item
                // number 0 is passed here, while carregaDados passes the number read from the
                // file.
                AdicionaArray(idproduto, Convert.ToDecimal(strQtde), Convert.ToDecimal(strPrecoUnitario), ValorDesconto, ValorAcrescimo, Convert.ToDecimal(strTotalItem), ean, nomeProduto, UnidadeMedida, AliquotaICMS, local_estoque_id, 0, _preco_venda_padrao, promocao_id);
                // This writes the item to strPathFile, the file that carregaDados reads to rebuild
                // the sale and whose existence verificaTransacaoTef checks.
                Arquivo(strPathFile, rmNfSaidaItem, 1);
                lblMensagens.Text = "Venda em andamento";
            }
            catch (Exception erro)
            {
                // An exception thrown after the increment leaves ItemCupom advanced, and any
                // receipt lines already added stay in the list.
                retornoMetodo = false;
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - VendeItem() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message);
            }
            return retornoMetodo;
        }

        /// <summary>
        /// Adds two fixed-width lines to the receipt list. The first holds the zero-padded item
        /// number, the EAN and the description. The second holds the quantity, unit, price, total
        /// and rate.
        /// </summary>
        public void ImprimeItemBobina(string Quantidade, string Unitario, string Total, string Unidade, string DescricaoProduto, string Ean, string AliquotaICMS, int Item)
        {
            try
            {
                string AliquotaICMSS = "";
                // Only the width of the copy cut to six characters sets the padding before the
                // rate. The text appended at the end is the parameter as given. From VendeItem it
                // already has five characters or fewer.
                if (AliquotaICMS.Length > 6)
                {
                    AliquotaICMSS = AliquotaICMS.Substring(0, 6);
                }
                else
                {
                    AliquotaICMSS = AliquotaICMS;
                }

                // Item 7 becomes 0007, and the EAN is padded to 14 characters. A value longer than
                // its column makes the String count negative, which throws. The catch then logs
                // it, and the first line may already be in the list.
                Bobina.Items.Add(new String('0', (4 - Convert.ToString(Item).Length)) + Convert.ToString(Item) + "  " + Ean + new String(' ', (14 - Ean.Length)) + " " + DescricaoProduto);
                // Columns are right-aligned. Quantity takes 10, unit 3, unit price 9, then two
                // spaces and total 12, then two spaces and rate 6. For example, 1.0000 gets four
                // leading spaces.
                Bobina.Items.Add(new String(' ', (10 - Quantidade.Length)) + Quantidade + " " + new String(' ', (3 - Unidade.Length)) + Unidade + " x " + new String(' ', (9 - Unitario.Length)) + Unitario + " " + new String(' ', 2) + new String(' ', (12 - Total.Length)) + Total + "  " + new String(' ', (6 - AliquotaICMSS.Length)) + AliquotaICMS);

            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - ImprimeItemBobina() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Clearing first means this also discards every line already on the receipt. carregaDados
        /// relies on this when it rebuilds a sale.
        /// </summary>
        public void ImprimeCabecalhoBobina()
        {
            try
            {
                Bobina.Items.Clear();
                Bobina.Items.Add(new String('-', 48));
                Bobina.Items.Add("      **     Fita Detalhe da NFC-e     **     ");
                Bobina.Items.Add(new String('-', 48));
                Bobina.Items.Add("ITEM   Codigo       Descricao                   ");
                Bobina.Items.Add("      QTD.  UN    PREÇO(R$)     TOTAL(R$)  ICMS(%)");
                Bobina.Items.Add(new String('-', 48));
            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - ImprimeCabecalhoBobina() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Fills vendaDetalhe from the screen fields. VendeItem reads the quantity, unit price and
        /// total set here, so this must run first for each item. It also rewrites txtUnitario with
        /// the same two-or-four-decimal rule that VendeItem uses, so both show the price the same
        /// way.
        /// </summary>
        private void CompoeItemParaVenda()
        {
            try
            {
                vendaDetalhe.NumeroItem = ItemCupom;
                vendaDetalhe.NomeProduto = lblDescricaoProduto.Text;
                vendaDetalhe.UnidadeComercial = "UN";
                vendaDetalhe.UnidadeTributavel = "UN";


                // The price is parsed, reformatted into the box and then read back from the box
                // below. The stored unit price is therefore the rounded text, for example 3.46
                // instead of 3.456 on terminal type 5.
                decimal txtUnitario = Convert.ToDecimal(this.txtUnitario.Text);
                
                if (ConfigFrenteCaixa.TipoTerminal == 5)
                {
                    this.txtUnitario.Text = txtUnitario.ToString("###,##0.00");
                } else if (UTEIS.UteisForms.RetornaTemMais2CasaDecimais(txtUnitario))
                {
                    this.txtUnitario.Text = txtUnitario.ToString("###,##0.0000");
                }
                else
                {
                    this.txtUnitario.Text = txtUnitario.ToString("###,##0.00");
                }


                // Comercial and tributável quantity and price are set from the same text. A
                // non-numeric box throws, and the catch logs it and leaves vendaDetalhe partly
                // filled.
                vendaDetalhe.QuantidadeComercial = Convert.ToDecimal(this.txtQuantidade.Text);
                vendaDetalhe.QuantidadeTributavel = Convert.ToDecimal(this.txtQuantidade.Text);
                vendaDetalhe.ValorUnitarioComercial = Convert.ToDecimal(this.txtUnitario.Text);
                vendaDetalhe.ValorUnitarioTributavel = Convert.ToDecimal(this.txtUnitario.Text);
                // Gross value is quantity times the reformatted price, passed to ArredonaDecimal
                // with 2 places. The subtotal instead comes from txtTotalItem, so these two can
                // differ.
                vendaDetalhe.ValorBrutoProduto = UTEIS.UteisForms.ArredonaDecimal(Convert.ToDecimal(vendaDetalhe.QuantidadeComercial) * Convert.ToDecimal(this.txtUnitario.Text),2);
                vendaDetalhe.ValorSubtotal = UTEIS.UteisForms.ArredonaDecimal(Convert.ToDecimal(this.txtTotalItem.Text),2);
                // The discount here is always 0, so ValorTotal equals the subtotal. Item discounts
                // reach the receipt and the array through ValorDesconto in VendeItem instead.
                vendaDetalhe.ValorDesconto = 0;
                vendaDetalhe.ValorTotal = UTEIS.UteisForms.ArredonaDecimal(Convert.ToDecimal(vendaDetalhe.ValorSubtotal - vendaDetalhe.ValorDesconto),2);
            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CompoeItemParaVenda() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message);
            }
        }
        #endregion

        #region Procedimentos PDV
        /// <summary>
        /// Full reset after an item. It clears the code and price, sets quantity back to 1, returns
        /// focus to the code box and drops discount, surcharge, promotion and edit flags.
        /// </summary>
        private void limpaDados()
        {
            this.txtCodigo.Clear();
            this.lblMensagens.Text = "";
            this.txtQuantidade.Text = "1";            
            this.txtCodigo.Focus();
            ValorDesconto = 0;
            ValorAcrescimo = 0;
            PercentualDesconto = 0;
            PercentualAcrescimo = 0;
            ProdutoPromocao = "N";
            ProdutoPromocao2 = "N";
            promocao_id = 0;
            this.txtUnitario.Clear();
            _alterouPreco = false;
            editar_quantidade = false;
            AcionouDescontoAcrescimoItem = false;
        }
        /// <summary>
        /// Partial reset that keeps the code and quantity fields. Discount and surcharge survive
        /// when AcionouDescontoAcrescimoItem is true, so values entered for the coming item are not
        /// lost.
        /// </summary>
        private void limpaDados2()
        {
            this.lblMensagens.Text = "";
            ProdutoPromocao = "N";
            ProdutoPromocao2 = "N";
            promocao_id = 0;
            if (AcionouDescontoAcrescimoItem == false)
            {
                ValorDesconto = 0;
                ValorAcrescimo = 0;
                PercentualDesconto = 0;
                PercentualAcrescimo = 0;
            }
        }

        /// <summary>
        /// Every non-digit key is dropped, so quantity typed here can only be a whole number.
        /// </summary>
        private void txtQuantidade_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Aceita somente digitos 
            if (!Char.IsDigit(e.KeyChar))
            {
                //Marca como manipulado
                e.Handled = true;
            }
        }
        #endregion

        #region Procedimentos Clisitef
        /// <summary>
        /// The terminal id is zero-padded to eight digits, for example 12 becomes 00000012, and
        /// passed with the server IP and store id.
        /// </summary>
        private void configuraTef()
        {
            try
            {
                clisitef.Configura(ConfiguracaoSistema.IpServidorTef, ConfiguracaoSistema.IdLoja, ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
            }
            catch (Exception erro) {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - configuraTef() -- catch -" + erro.Message);
                System.Windows.Forms.MessageBox.Show(erro.Message, "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Settles TEF transactions still pending for this terminal. A sale file still on disk
        /// means the cupom was not completed, so the transaction is cancelled with status C.
        /// Otherwise it is finalized with status F and the operator is asked to reprint.
        /// </summary>
        private void verificaTransacaoTef()
        {
            UTEIS.UteisForms od = new UTEIS.UteisForms();
            string nsu = "";
            string strNsu = "";
            int UltimoCupomInserido = 1;
            try
            {
                DB.ConexaoSql cn = new DB.ConexaoSql();
                using (var conexao = cn.Open())
                {
                    DAO.TransacaoTefDAO tr = new DAO.TransacaoTefDAO(conexao);
                    // Deletion for this terminal runs before the pending list is read, on the same
                    // connection.
                    tr.ExcluirRegistro(ConfigFrenteCaixa.IdTerminal);
                    int i = 0;
                    foreach (POJOS.TransacaoTef transacao in tr.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        int cupom = transacao.NumCupom;
                        string hora = Convert.ToString(transacao.HoraTransacao);
                        string data = Convert.ToString(transacao.DataTransacao);
                        nsu = transacao.NsuHost;
                        i++;
                        // NSUs are joined with commas, so after two transactions the text is 111,
                        // 222. Each finalize message lists every NSU seen so far, not just the
                        // current one.
                        if (i == 1)
                        {
                            strNsu = strNsu + nsu;
                        }
                        else
                        {
                            strNsu = strNsu + ", " + nsu;
                        }

                        // Once the sale file is found the flag stays 0, so every later transaction
                        // in this loop also takes the cancel path.
                        if (File.Exists(strPathFile))
                        {
                            UltimoCupomInserido = 0;
                        }

                        // A transaction with cupom 0 gets no status change or message, but its NSU
                        // is still added to the list.
                        if (cupom != 0)
                        {
                            if (UltimoCupomInserido == 0)
                            {
                                FinalizaTef(0);
                                MessageBox.Show("Última transação TEF não foi efetuada. Favor reter o Cupom !", "Atenção",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                lblMensagens.Text = "Última transação TEF não foi efetuada. Favor reter o Cupom !";
                                atualizaStatus("C", transacao.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                                UTEIS.UteisForms.ArquivoLog(LogTef, "FrmCaixa : verificaTransacaoTef() - Transacao cancelada (abertura do sistema) - IdTransacaoTef = " + transacao.IdTransacaoTef.ToString());
                            }
                            else
                            {
                                FinalizaTef(1);
                                MessageBox.Show("Transação TEF efetuada. Favor reimprimir último cupom. Caso Cielo utilizar apenas 6 últimos dígitos \n NSU: " + strNsu, "Atenção",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                atualizaStatus("F", transacao.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                                UTEIS.UteisForms.ArquivoLog(LogTef, "FrmCaixa : verificaTransacaoTef() - Transacao finalizada (abertura do sistema) - IdTransacaoTef = " + transacao.IdTransacaoTef.ToString());
                            }
                        }
                    }
                    cn.Close();

                }

            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - verificaTransacaoTef() -- catch -" + erro.Message);
                MessageBox.Show(erro.ToString());
            }
        }
        /// <summary>
        /// Writes one status change through its own connection. verificaTransacaoTef calls it while
        /// its own connection is still open. Errors are logged and shown, and the loop then goes
        /// on.
        /// </summary>
        private void atualizaStatus(string StatusTransacao, int IdTransacaoTef, int IdTerminal)
        {
            try
            {
                using (var conexao = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoTefDAO trn = new DAO.TransacaoTefDAO(conexao);
                    TransacaoTef VF = new TransacaoTef();
                    VF.StatusTransacao = StatusTransacao;
                    VF.IdTransacaoTef = IdTransacaoTef;
                    VF.IdTerminal = IdTerminal;
                    trn.AtualizarStatus(VF);

                }
            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - atualizaStatus() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message);
            }

        }

        #endregion
        /// <summary>
        /// Loads the terminal configuration and then picks the background image path.
        /// </summary>
        private void verificaEstacao()
        {

            try
            {

                UTEIS.UteisNFCe.carregaTerminalConfiguracao(ConfigFrenteCaixa.IdTerminal);

                // The configured image is used when it exists. Otherwise resolution 1024;768 gets
                // tela1024.jpg, and any other resolution gets tela1366.jpg.
                if (File.Exists(CaminhoImagemFundo + ConfigFrenteCaixa.CaminhoFundo))
                {
                    CaminhoImagemFundo = CaminhoImagemFundo + ConfigFrenteCaixa.CaminhoFundo;
                }
                else
                {
                    if (ConfigFrenteCaixa.Resolucao == "1024;768")
                    {
                        CaminhoImagemFundo2 = CaminhoImagemFundo2 + "tela1024.jpg";
                    }
                    else
                    {
                        CaminhoImagemFundo2 = CaminhoImagemFundo2 + "tela1366.jpg";
                    }

                    CaminhoImagemFundo = CaminhoImagemFundo2;
                }
            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - verificaEstacao() -- catch -" + erro.Message);
                MessageBox.Show(erro.Message);
            }
        }
        /// <summary>
        /// Opens a connection and asks UteisEmpresa to load the company data for IdEmpresa. Errors
        /// are logged and shown.
        /// </summary>
        private void carregaDadosEmpresa(int IdEmpresa)
        {

            try
            {
                DB.ConexaoSql cn = new DB.ConexaoSql();
                using (var conexao = cn.Open())
                {
                    UTEIS.UteisEmpresa uem = new UTEIS.UteisEmpresa(conexao);
                    uem.LocalizarDados(IdEmpresa);
                    cn.Close();
                }

            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - carregaDadosEmpresa() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }
        /// <summary>
        /// Reads scale and label settings from the XML at CaminhoConfig by the position of each
        /// child under Config, so the node order in the file matters. There is no try block here,
        /// so a missing file or fewer than five children throws to the caller.
        /// </summary>
        private void carregaArquivoIni()
        {
         

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(CaminhoConfig);
            
            ConfigFrenteCaixa.BalancaModelo = doc.SelectSingleNode("Config").ChildNodes[0].InnerText; //Balança Modelo
            ConfigFrenteCaixa.BalancaPorta = doc.SelectSingleNode("Config").ChildNodes[1].InnerText; //Balança Porta
            ConfigFrenteCaixa.BalancaVelocidade = doc.SelectSingleNode("Config").ChildNodes[2].InnerText; //Balança Velocidade
            ConfigFrenteCaixa.EtiquetaTamanhoCodigo = doc.SelectSingleNode("Config").ChildNodes[3].InnerText; //Etiqueta Tamanho Código
            ConfigFrenteCaixa.EtiquetaTotalPeso = doc.SelectSingleNode("Config").ChildNodes[4].InnerText; //Etiqueta Total Peso

        }
        /// <summary>
        /// Looks up the open cash register for this terminal. IdCaixaAberturaFechamento becomes 0
        /// when none is open, and buscaIdTurno then passes that 0 on.
        /// </summary>
        public void buscaAberturaCaixa()
        {
            try
            {
                DB.ConexaoSql cn = new DB.ConexaoSql();
                using (var conexao = cn.Open())
                {
                    DAO.CaixaAberturaFechamentoDAO cxa = new DAO.CaixaAberturaFechamentoDAO(conexao);
                    POJOS.CaixaAberturaFechamento cxa2 = new POJOS.CaixaAberturaFechamento();
                    cxa2 = cxa.getCaixaAbertura(null, ConfigFrenteCaixa.IdTerminal);
                    if (cxa2 != null)
                    {
                        ConfigFrenteCaixa.IdCaixaAberturaFechamento = cxa2.IdCaixaAberturaFechamento;
                        ConfigFrenteCaixa.DataMovimento = cxa2.DataMovimento;
                        ConfigFrenteCaixa.HoraAbertura = cxa2.HoraAbertura;
                        // Only the first 10 characters of the date and the first 8 of the time are
                        // shown. A shorter string makes Substring throw, which the catch logs.
                        lblMovimento.Text = cxa2.DataMovimento.ToString().Substring(0, 10);
                        lblMovimento.Refresh();
                        lblHoraAbertura.Text = "Hora Abertura :" + cxa2.HoraAbertura.ToString().Substring(0, 8);
                        lblHoraAbertura.Refresh();
                    }
                    else
                    {
                        ConfigFrenteCaixa.IdCaixaAberturaFechamento = 0;
                    }
                }
                cn.Close();

            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - buscaAberturaCaixa() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }
        /// <summary>
        /// Loads the shift chosen by IdCaixaTurnos, so buscaIdTurno must set that id first. When no
        /// record is found, the previous shift values are kept.
        /// </summary>
        public void buscaTurno()
        {
            try
            {
                DB.ConexaoSql cn = new DB.ConexaoSql();
                using (var conexao = cn.Open())
                {
                    DAO.CaixaTurnosDAO cxa = new DAO.CaixaTurnosDAO(conexao);
                    POJOS.CaixaTurnos cxa2 = new POJOS.CaixaTurnos();
                    cxa2 = cxa.LocalizarRegistro(ConfigFrenteCaixa.IdCaixaTurnos);
                    if (cxa2 != null)
                    {
                        ConfigFrenteCaixa.Turno = cxa2.Turno.ToString();
                        ConfigFrenteCaixa.IdOperadorTurno = cxa2.IdOperador;
                        ConfigFrenteCaixa.NomeOperadorTurno = cxa2.NomeOperador;
                        lblTurno.Text = ConfigFrenteCaixa.Turno;
                    }

                }
                cn.Close();

            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - BuscaTurno() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        /// <summary>
        /// Needs IdCaixaAberturaFechamento from buscaAberturaCaixa. A result of 0 means no shift is
        /// open, and the operator is warned. Otherwise buscaTurno runs and opens a second
        /// connection.
        /// </summary>
        public void buscaIdTurno()
        {
            try
            {
                DB.ConexaoSql cn = new DB.ConexaoSql();
                using (var conexao = cn.Open())
                {
                    DAO.CaixaTurnosDAO cxa = new DAO.CaixaTurnosDAO(conexao);
                    int IdCaixaTurno = cxa.getCaixaTurno(ConfigFrenteCaixa.IdCaixaAberturaFechamento);
                    ConfigFrenteCaixa.IdCaixaTurnos = IdCaixaTurno;
                    if (ConfigFrenteCaixa.IdCaixaTurnos == 0)
                    {
                        lblMensagens.Text = "Turno não foi aberto.";
                        MessageBox.Show("Turno não foi aberto.", "Atenção",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        buscaTurno();
                        if (ConfigFrenteCaixa.Turno != null)
                        {
                            lblTurno.Text = ConfigFrenteCaixa.Turno.ToString();
                        }
                    }
                }
                cn.Close();


            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - BuscaIdTurno() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }
        /// <summary>
        /// Restores a sale after a restart. It reads the pre-sale id, then replays every line of
        /// strPathFile into the item array and the receipt list, and it recomputes ItemCupom and
        /// the running total.
        /// </summary>
        private void carregaDados()
        {
            // An empty text file leaves IdPreVenda unchanged. Any other content must parse as an
            // integer.
            string Valor1 = UTEIS.UteisForms.LerArquivoTXT(ArquivoPreVendaTXT);
            if (Valor1 != "")
            {
                IdPreVenda = Convert.ToInt32(Valor1);
            }

            if (File.Exists(strPathFile))
            {
                try
                {
                    BobinaDetalhe.Clear();
                    // The counter is reset here and rebuilt from the file, which keeps new items
                    // numbered after the ones restored.
                    ItemCupom = 0;
                    using (StreamReader sr = new StreamReader(strPathFile, System.Text.Encoding.Default))
                    {

                        string line;
                        string[] registro;

                        decimal total = 0;
                        ImprimeCabecalhoBobina();
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Fields are separated by semicolons. Fields 0 to 12 are required. A
                            // shorter line throws, the outer catch stops the load, and lines
                            // already replayed stay.
                            registro = line.Split(';');
                            string Item = registro[0].ToString();
                            string IdProduto = registro[1].ToString();
                            string Quantidade = registro[2].ToString();
                            string Unitario = registro[3].ToString();
                            string Desconto = registro[4].ToString();
                            string Acrescimo = registro[5].ToString();
                            string Total = registro[6].ToString();
                            string ean = registro[7].ToString();
                            string Produto = registro[8].ToString();
                            string Unidade = registro[9].ToString();
                            string Promocao = registro[10].ToString();
                            string Aliquota = registro[11].ToString();
                            string Bico = registro[12].ToString();

                            string txtPrecoORIGINAL = "0,00";

                            string str = "0";

                            // Field 13, the original price, is optional. A missing field falls
                            // back to the line's unit price, and an empty one becomes 0,00.
                            try
                            {
                                txtPrecoORIGINAL = registro[13].ToString();
                                if (txtPrecoORIGINAL == "")
                                {
                                    txtPrecoORIGINAL = "0,00";
                                }
                            }
                            catch (Exception)
                            {
                                txtPrecoORIGINAL = Unitario;
                            }

                            // Field 14, the promotion id, defaults to 0 when it is missing or
                            // empty.
                            try
                            {
                                str = registro[14].ToString();

                                if (str == "")
                                {
                                    str = "0";
                                }
                            }
                            catch (Exception)
                            {
                                str = "0";
                            }

                            // A positive total marks an active item: it is counted, printed with
                            // its promotion, discount and surcharge lines, and stored. Zero or
                            // negative marks a cancelled item: it is stored, recorded in
                            // ItensCancelados and printed as a cancellation, but not counted. For
                            // example, items 1 to 3 with item 2 cancelled leave ItemCupom at 2.
                            if (Convert.ToDecimal(Total) > 0)
                            {
                                ItemCupom++;
                                AdicionaArray(Convert.ToInt32(IdProduto), Convert.ToDecimal(Quantidade), Convert.ToDecimal(Unitario), Convert.ToDecimal(Desconto), Convert.ToDecimal(Acrescimo), Convert.ToDecimal(Total), ean, Produto, Unidade, Aliquota, Bico, Convert.ToInt32(Item), Convert.ToDecimal(txtPrecoORIGINAL), Convert.ToInt32(str));
                                ImprimeItemBobina(Quantidade, Unitario, Total, Unidade, Produto, ean, Aliquota, Convert.ToInt32(Item));
                                if (Promocao == "S")
                                {
                                    ImprimeProdutoPromocao();
                                }
                                if (Convert.ToDecimal(Desconto) > 0)
                                {
                                    ImprimeItemDesconto(Convert.ToInt32(Item), Convert.ToDecimal(Desconto));
                                }
                                if (Convert.ToDecimal(Acrescimo) > 0)
                                {
                                    ImprimeItemAcrescimo(Convert.ToInt32(Item), Convert.ToDecimal(Acrescimo));
                                }
                            }
                            else
                            {
                                AdicionaArray(Convert.ToInt32(IdProduto), Convert.ToDecimal(Quantidade), Convert.ToDecimal(Unitario), Convert.ToDecimal(Desconto), Convert.ToDecimal(Acrescimo), Convert.ToDecimal(Total), ean, Produto, Unidade, Aliquota, Bico, Convert.ToInt32(Item), Convert.ToDecimal(txtPrecoORIGINAL), Convert.ToInt32(str));
                                ItensCancelados.Add(Item);
                                ImprimeCancelamentoItemBobina(Convert.ToInt32(Item), Produto, ean);
                            }
                            // The grand total adds every line, cancelled ones included, and the
                            // label is refreshed after each line.
                            total = total + Convert.ToDecimal(Total);
                            lblTotalGeral.Text = total.ToString();
                        }

                        Bobina.SelectedIndex = Bobina.Items.Count - 1;
                        lblMensagens.Text = "Venda em Andamento";
                    }
                }
                catch (Exception erro)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - carregaDados() -- catch -" + erro.Message);
                    MessageBox.Show(erro.Message);
                }
            }
        }

        /// <summary>
        /// This runs on every text change. An empty box does nothing. The value 0 takes the client
        /// name from the imported pre-sale and clears the CPF/CNPJ. Any other value triggers a
        /// person lookup.
        /// </summary>
        private void txtCodCliente_TextChanged(object sender, EventArgs e)
        {
            if (txtCodCliente.Text != "")
            {
                if (txtCodCliente.Text == "0")
                {
                    this.lblCliente.Text = "Cliente : " + FrmImportarOrcamentoPreVenda.NomeClientePreVenda;
                    ConfigFrenteCaixa.CpfCnpj = "";
                    return;
                }
                buscaPessoa(txtCodCliente.Text);
            }

        }

        /// <summary>
        /// Switches the shared SetarConexao to 1 before opening, so TipoPreco comes from that
        /// connection. The finally block sets it back to 2 only when Tipo_ConexaoBanco is 2. When
        /// no record is found, TipoPreco keeps its previous value.
        /// </summary>
        void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            try
            {
                DB.ConexaoSql.SetarConexao = "1";
                using (var conexao = new DB.ConexaoSql().Open())
                {
                    DAO.TipoVendaDAO TiVend = new DAO.TipoVendaDAO(conexao);
                    POJOS.TipoVenda tiv = new POJOS.TipoVenda();
                    tiv = TiVend.LocalizarRegistro(IdTipoVenda);
                    if (tiv != null)
                    {
                        TipoPreco = tiv.tipo_preco;
                    }
                }


            }
            catch (Exception erro)
            {

                MessageBox.Show(erro.Message, "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                }

            }
        }

        /// <summary>
        /// Looks up the client by id and loads the client's price type. A non-numeric id makes
        /// int.Parse throw, which the catch logs.
        /// </summary>
        private void buscaPessoa(string IdPessoa)
        {
            // Sale type starts at 1, so an unknown person keeps sale type 1 and the lookup of its
            // price type is skipped.
            TipoVendaId = 1;
            try
            {
                DB.ConexaoSql cn = new DB.ConexaoSql();
                using (var conexao = cn.Open())
                {
                    DAO.NfSaidaDAO vnd = new DAO.NfSaidaDAO(conexao);
                    POJOS.NfSaida vnd2 = null;
                    vnd2 = vnd.LocalizarPessoa(int.Parse(IdPessoa));
                    if (vnd2 != null)
                    {
                        this.lblCliente.Text = vnd2.Pessoa + "  - CPF/CNPJ:" + vnd2.cpfcnpj;
                        ConfigFrenteCaixa.CpfCnpj = vnd2.cpfcnpj;
                        ConfigFrenteCaixa.Cliente = vnd2.Pessoa;
                        TipoVendaId = vnd2.tipo_venda_id;
                        CarregaDadosTipoVenda(TipoVendaId);
                    }

                    // A CPF of eleven zeros clears the client. On model 65, a document that fails
                    // ValidaCpfCnpj also clears the label, name and CPF/CNPJ.
                    if (ConfigFrenteCaixa.CpfCnpj != "" || ConfigFrenteCaixa.CpfCnpj != null)
                    {
                        if (ConfigFrenteCaixa.CpfCnpj != "00000000000")
                        {
                            if (ConfigFrenteCaixa.ModeloNota == "65")
                            {
                                if (!UTEIS.UteisForms.ValidaCpfCnpj(ConfigFrenteCaixa.CpfCnpj))
                                {
                                    this.lblCliente.Text = "";
                                    ConfigFrenteCaixa.Cliente = "";
                                    ConfigFrenteCaixa.CpfCnpj = "";
                                }
                            }
                        }
                        else
                        {
                            this.lblCliente.Text = "";
                            ConfigFrenteCaixa.Cliente = "";
                            ConfigFrenteCaixa.CpfCnpj = "";
                        }
                    }
                    cn.Close();
                }

            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - buscaPessoa() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }
        private void ativarCheckButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void readButton_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes one audit record with the user id, the server date from DataServidor, this form's
        /// name, the operation and the description. It uses its own connection and logs and shows
        /// any error.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (var conexao = new DB.ConexaoSql().Open())
                {
                    POJOS.Auditoria obAud = new POJOS.Auditoria();
                    DAO.AuditoriaDAO aud = new DAO.AuditoriaDAO(conexao);
                    obAud.usuario_id = IdUsuario;
                    obAud.data_cadastro = UTEIS.UteisForms.DataServidor();
                    obAud.nome_form = this.Name;
                    obAud.operacao = Operacao;
                    obAud.descricao = Descricao;
                    obAud = aud.InserirRegistro(obAud, null);
                }
            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - auditoria() -- catch -" + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }
    }
}
