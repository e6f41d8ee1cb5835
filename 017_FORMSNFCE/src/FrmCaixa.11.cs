/*
 * Covers several cash-register tasks for a sale: cleaning up cancelled items, reading weight or
 * price from scale labels, importing MercaFacil orders and data-collector files, computing the
 * cash-drawer balance, and running the MercaFacil and CresceVendas customer dialogs. Much of the
 * state lives in static ConfigFrenteCaixa fields rather than in parameters: ListaItensMercaFacil,
 * TransacaoId_MercaFacilPdv and CpfCnpj. Both import paths end by calling carregaDados.
 * TransacaoMercaFacil stores the transaction id that TransacaoMercaFacilCancela later reads, so a
 * cancel only targets a transaction started earlier. Form fields such as rmProduto, txtCodigo,
 * ItemCupom and lblMensagens are read or written directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using UTEIS;
using ACBrLib.Core.BAL;
using MERCAFACIL;
using ESTOQUE;

namespace FORMSNFCE
{
    public partial class FrmCaixa
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only components created by the designer container are released here; base.Dispose
            // still runs when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ItensCancelados
        //Responsavel por fazer comparacao utilizando codigo e pegar apenas os itens que nao foram cancelados por item
        private System.Collections.ArrayList removeItensCancelados(System.Collections.ArrayList listaAtual)
        {
            // Created outside the try so the catch path still returns it, possibly holding only
            // the items copied before the failure.
            System.Collections.ArrayList ArrayResposta = new System.Collections.ArrayList();
            try
            {
                // Removals go to a separate copy so that listaAtual is never modified while it is
                // being enumerated.
                System.Collections.ArrayList ListaRemover = new System.Collections.ArrayList();
                int TotalItemRmovido = 0;
                foreach(NfSaidaItemNFCe item in listaAtual)
                {
                    ListaRemover.Add(item);
                }
                foreach (NfSaidaItemNFCe itemAtual in listaAtual)
                {
                    // A negative ValorTotal marks a cancellation entry; every entry sharing its
                    // Item number is dropped.
                    if(itemAtual.ValorTotal < 0)
                    {
                        int cont = 0;
                        foreach (NfSaidaItemNFCe bucarItem in listaAtual)
                        {
                            if(bucarItem.Item == itemAtual.Item)
                            {
                                // This removes both the sold entry and its cancellation entry,
                                // because both carry the same Item. For example, Item 1 at 10.00,
                                // Item 2 at 5.00 and Item 2 at -5.00 leaves only Item 1.
                                // ArrayList.Remove drops the first match by Equals, and removing
                                // an entry that is already gone does nothing.
                                ListaRemover.Remove(bucarItem);
                                TotalItemRmovido++;
                            }
                            cont++;
                        }
                    }
                }

                foreach (NfSaidaItemNFCe item in ListaRemover)
                {
                    // The result holds fresh objects, and only the fields listed below are carried
                    // over; any other property keeps its default.
                    NfSaidaItemNFCe nfSaidaItemNFCe = new NfSaidaItemNFCe();
                    nfSaidaItemNFCe.Item = item.Item;
                    nfSaidaItemNFCe.IdProduto = item.IdProduto;
                    nfSaidaItemNFCe.Quantidade = item.Quantidade;
                    nfSaidaItemNFCe.PrecoVenda = item.PrecoVenda;
                    nfSaidaItemNFCe.ValorDesconto = item.ValorDesconto;
                    nfSaidaItemNFCe.ValorAcrescimo = item.ValorAcrescimo;
                    nfSaidaItemNFCe.ValorTotal = item.ValorTotal;
                    nfSaidaItemNFCe.EAN = item.EAN;
                    nfSaidaItemNFCe.NomeProduto = item.NomeProduto;
                    nfSaidaItemNFCe.Unidade = item.Unidade;
                    nfSaidaItemNFCe.LocalEstoqueId = item.LocalEstoqueId;
                    nfSaidaItemNFCe.PrecoVendaPadrao = item.PrecoVendaPadrao;
                    nfSaidaItemNFCe.AliquotaICMS = item.AliquotaICMS;
                    nfSaidaItemNFCe.promocao_id = item.promocao_id;
                    ArrayResposta.Add(nfSaidaItemNFCe);
                }
                return ArrayResposta;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - removeItensCancelados() -- catch -" + ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ArrayResposta;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Retorna se o modelo da balança configurada é válido
        /// </summary>
        private bool ModeloBalancaValido
        {
            get
            {
                // Ativar is called before reading the ACBr BAL "Modelo" setting and Desativar
                // after it. Any model other than balNenhum counts as valid.
                Ativar();
                bool retorno = bal.ConfigLerValor<ACBrBALModelo>(ACBrLib.Core.ACBrSessao.BAL, "Modelo") != ACBrBALModelo.balNenhum;
                Desativar();
                return retorno;
            }
        }
        #endregion

        /// <summary>
        /// Metodo responsavel pela selecionar da bobina
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bobina_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void MostrarSaldosValeCreditoCartaoFidelidade()
        {
            // An empty code or "0" means no customer, so nothing is shown. A non-numeric code
            // makes Convert.ToInt32 throw.
            if (txtCodCliente.Text != "" && txtCodCliente.Text != "0")
            {
                decimal ValorLimiteVale = UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(txtCodCliente.Text));
                string SaldoLimiteVale = ValorLimiteVale.ToString("##,##0.00");
                decimal ValorPontosFidel = 0;
                int Pontos = UteisForms.VerificaPontosCartaoFidelidade(Convert.ToInt32(txtCodCliente.Text));
                // Money value of the points is the configured value per point times the point
                // count, for example 0.05 × 200 = 10.00.
                ValorPontosFidel = Convert.ToDecimal(ConfiguracaoSistema.cartao_fidelidade_valor_ponto) * Pontos;
                string SaldoPontoFidelidade = ValorPontosFidel.ToString("##,##0.00");
                string SaldoPontoFidelidade2 = Pontos.ToString();
                MessageBox.Show("SALDO DO CLIENTE ! .\n\nSaldo Vale Crédito ...............: " + ValorLimiteVale.ToString("###,##0.00") + "" +
                    "\nSaldo Cartão Fidelidade ......: " + ValorPontosFidel.ToString("###,##0.00") +
                    "\nPontos (Cartão Fidelidade) ..: " + Pontos.ToString("###,##0"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void RetornaQuantidadeEtiqueta(decimal PrecoProduto)
        {
            decimal Valor = 0;
            // Applies only to a 13-digit code starting with "2" for a product flagged as a scale
            // product. An empty txtCodigo makes Substring throw before the other checks run.
            if (txtCodigo.Text.Substring(0, 1) == "2" && txtCodigo.Text.Length == 13 && rmProduto.produto_balanca == "S")
            {
                // The label's product code is TamCodigo digits long, starting right after the
                // leading "2". An all-zero code skips the rest.
                int TamCodigo = Convert.ToInt32(ConfigFrenteCaixa.EtiquetaTamanhoCodigo);
                if (Convert.ToDouble(txtCodigo.Text.Substring(1, TamCodigo)) > 0)
                {
                    if (POJOS.ConfigFrenteCaixa.EtiquetaTotalPeso == "Total")
                    {
                        // In "Total" mode, digits 7–9 are read as the whole part of the price and
                        // digits 10–11 as the cents. They are joined with a comma, so the parse
                        // expects a comma decimal culture. For "2001230012345",
                        // Substring(7,3)="012" and Substring(10,2)="34", giving 12.34.
                        Valor = Convert.ToDecimal(txtCodigo.Text.Substring(7, 3) + "," + txtCodigo.Text.Substring(10, 2));
                        //variavel para quantidade de itens
                        if(PrecoProduto > 0)
                        {
                            // Quantity is the label total divided by the unit price, so 12.34 /
                            // 24.68 gives 0.5.
                            txtQuantidade.Text = (Valor / (PrecoProduto)).ToString();
                        }
                        else
                        {
                            // When no price was passed in, the unit price typed in txtUnitario is
                            // used instead.
                            txtQuantidade.Text = (Valor / Convert.ToDecimal(txtUnitario.Text)).ToString();
                        }

                        // PromocaoQuantidade is set whenever the quantity was filled from the
                        // label, in either mode.
                        PromocaoQuantidade = true;
                    }
                    else
                    {
                        // In weight mode, digits 7–11 are read as a plain number for units other
                        // than KG. For KG they become 2 whole digits plus 3 decimals, so "01250"
                        // gives 1250 or 1,250 respectively.
                        if (rmProduto.UnidadeMedida.ToUpper() != "KG")
                        {
                            Valor = Convert.ToDecimal(txtCodigo.Text.Substring(7, 2) + txtCodigo.Text.Substring(9, 3));
                        }
                         else
                        {
                            Valor = Convert.ToDecimal(txtCodigo.Text.Substring(7, 2) + "," + txtCodigo.Text.Substring(9, 3));
                        }
                        //com isso o produto ira ser pesado automaticamente sem necessidade do operador digitar o valor
                        txtQuantidade.Text = Valor.ToString();
                        PromocaoQuantidade = true;
                    }
                }
            }
        }
        private void ImportarPedidoMercaFacil()
        {
           // Import requires an open cash movement.
           if (verficaMovimentoAberto() == false)
            {
                return;
            }
            // Import also requires that no item has been entered in the current sale yet.
            if(ItemCupom == 0)
            {
                PedidoMercaFacil();

            }
            else
            {
                MessageBox.Show("Não é possível importar Pedido com Venda em Andamento !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
           
        }

        private void PedidoMercaFacil()
        {
            // These static fields are reset before the dialog opens, so a null list afterward
            // means no order was chosen in FormPedidos.
            POJOS.ConfigFrenteCaixa.ListaItensMercaFacil = null;
            POJOS.ConfigFrenteCaixa.PedidoIdMercaFacil = 0;
            POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado = null;

            Form FormPasseMF = new GERENCIADOR_MERCAFACIL.FormPedidos();

            FormPasseMF.ShowDialog();
            if (POJOS.ConfigFrenteCaixa.ListaItensMercaFacil != null)
            {


                int seqItem = 0;
                foreach (Item itemMercaFacil in POJOS.ConfigFrenteCaixa.ListaItensMercaFacil)
                {
                    // Sequence numbers start at 1 for each imported order. They increase even for
                    // products that are not found, so the written numbers can have gaps.
                    seqItem++;
                    string codigoItem = itemMercaFacil.Codigo;
                    string codigoBarrasItem = itemMercaFacil.Gtin;
                    decimal qtdeItem = itemMercaFacil.Quantidade;
                    decimal precoVendaItem = itemMercaFacil.Preco;
                    decimal subTotalItem = itemMercaFacil.Subtotal;
                    decimal descontoItem = itemMercaFacil.Desconto;
                    // The MercaFacil item code must be numeric, because Convert.ToInt32 throws
                    // otherwise; unknown products are skipped.
                    POJOS.Produto rmProduto = UTEIS.UteisForms.LocalizaDadosProduto(Convert.ToInt32(codigoItem));
                    if (rmProduto != null)
                    {
                        POJOS.Promocao promocaoItem = UTEIS.UteisNFCe.produtoPromocao(rmProduto.produto_id);
                        int produto_promocao = 0;
                        decimal produto_promocao_preco = 0;
                        if (promocaoItem != null)
                        {
                            produto_promocao_preco = promocaoItem.Preco;
                            produto_promocao = promocaoItem.promocao_id;
                        }
                        // A promotion counts only when its price is above zero; a returned
                        // promotion with price 0 is treated as "N".
                        if (produto_promocao_preco > 0)
                        {
                            ProdutoPromocao = "S";

                        }
                        else
                        {
                            ProdutoPromocao = "N";
                        }
                        decimal totalItem = 0;
                        // The order's own subtotal is used as the item total; it is not
                        // recalculated from quantity, price and discount.
                        totalItem = subTotalItem;

                        // Price is rounded to 4 places, discount to 2, and the surcharge is always
                        // 0. The stock location is always the configured exit location.
                        UteisNFCe.ArquivoVenda(strPathFile, seqItem, Convert.ToInt32(codigoItem), qtdeItem, Math.Round(precoVendaItem,4), Math.Round(descontoItem,2), Math.Round(0m,2), totalItem, codigoBarrasItem, UteisForms.removeCaracteresEspeciais(rmProduto.nome_produto), rmProduto.SiglaSaida, ProdutoPromocao, rmProduto.NomeAliquotaEcf, ConfiguracaoSistema.IdLocalEstoqueSaida.ToString(), rmProduto.ProdutoCusto.preco_venda,produto_promocao);
                    }

                }
                // The list is cleared again so that a later call does not re-import the same order
                // before carregaDados reloads the sale.
                POJOS.ConfigFrenteCaixa.ListaItensMercaFacil = null;
                carregaDados();
            }
        }
        private void ImportarDadosColetor()
        {
            // Opened with type "VENDA". The sale is reloaded after the dialog closes whatever the
            // operator did in it.
            FrmBaixarDadosColetor frmBaixarDadosColetor = new FrmBaixarDadosColetor(0, tipo: "VENDA");
            frmBaixarDadosColetor.ShowDialog();
            carregaDados();
        }
        private decimal SaldoCaixa()
        {
            decimal Saldo = 0;
            try
            {
                // Cash sales for the current turn are read as valor_movimento plus
                // valor_conferido; no cash record leaves the starting balance at 0.
                CaixaFechamento result = bllCaixa.RetornaTotalVendaFormaPagamento(ConfigFrenteCaixa.IdCaixaTurnos, (int)FormaPagamento.EcfFormaPagamento.Dinheiro);
                if (result != null)
                {
                    Saldo = result.valor_movimento + result.valor_conferido;
                }

                decimal decSangria = bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(ConfigFrenteCaixa.IdCaixaTurnos, (int)EnumTiposDocumento.SANGRIA, (int)FormaPagamento.EcfFormaPagamento.Dinheiro);
                decimal decSuprimento = bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(ConfigFrenteCaixa.IdCaixaTurnos, (int)EnumTiposDocumento.SUPRIMENTO, (int)FormaPagamento.EcfFormaPagamento.Dinheiro);
                decimal decDevolucao = bllCaixa.RetornaSaldoPorOperacaoFormaPagamento(ConfigFrenteCaixa.IdCaixaTurnos, (int)(EnumTiposDocumento.DEVOLUCAO), (int)FormaPagamento.EcfFormaPagamento.Dinheiro);
                // decSangria - decSangria*2 equals -decSangria, so the line computes Saldo +
                // suprimento + devolução + decSangria. Withdrawals therefore lower the balance
                // only when they come back negative. For example, 100 + 20 + 0 with sangria -50
                // gives 70.
                Saldo = (Saldo + decSuprimento + decDevolucao) - ((decSangria - (decSangria * 2)));

            }
            catch (Exception)
            {
                // The exception is rethrown with its stack intact; the caller must handle it.
                throw;
            }
            return Saldo;
        }

        private void TransacaoMercaFacil()
        {

            try
            {

                SolveVio.SolveVioClient servicoMercaFacil = new SolveVio.SolveVioClient(apiToken: POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil, apiUrl: POJOS.ConfiguracaoSistema.url_mercafacil_pdv);
                // The "Versão :" prefix is stripped so that only the version text is sent to the
                // API.
                servicoMercaFacil.api.SetPdvVersion(POJOS.ConfigFrenteCaixa.Versao.Replace("Versão :", ""));
                string strCpfCnpj = "";
                if (POJOS.ConfigFrenteCaixa.CpfCnpj != null)
                {
                    if (POJOS.ConfigFrenteCaixa.CpfCnpj.Length > 0)
                    {
                        strCpfCnpj = POJOS.ConfigFrenteCaixa.CpfCnpj;
                    }
                }
                // A blank document is sent when no CPF/CNPJ is set. The returned TransactionId is
                // stored for later Message and Cancel calls, including TransacaoMercaFacilCancela.
                SolveVio.BaseTransactionResponse TransResp = servicoMercaFacil.transactions.Start(DocumentNo: strCpfCnpj, Phone: "");
                POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv = TransResp.TransactionId;
                // This flag becomes true only once the operator types something in the dialog.
                POJOS.ConfigFrenteCaixa.ClinteId_MercaFacilPdv = false;
                bool Show = TransResp.ShouldDisplayMessage;
                string TextMess = TransResp.Message.Text;
                lblMensagens.Text = TextMess;
                // The first response's tag is sent with typed answers and the second's with blank
                // answers. The start response must have at least two responses; otherwise the
                // index error ends up in the catch's message box.
                string ResTagId = TransResp.Message.Responses[0].Tag;
                string ResTagNo = TransResp.Message.Responses[1].Tag;
                bool Input = TransResp.Message.Input;
                bool CancelaMFSim = TransResp.Message.Responses[0].EndMessageFlow;
                bool CancelaMFNao = TransResp.Message.Responses[1].EndMessageFlow;
                string ObjColeta = TransResp.Message.InputFieldIdentifier;
                // The loop runs while the server asks for a message to be shown. Each pass opens
                // FrmClubeDescontos with the current text.
                while (Show)
                {
                    string KeyBoardResp = "";
                    int Decimais = 0;
                    if(Input == false)
                    {
                        // Decimais is 1 when the server expects no typed input and 0 otherwise;
                        // the value is only passed on to the dialog.
                        Decimais = 1;
                     }
                    FrmClubeDescontos frmClubeDescontos = new FrmClubeDescontos(TextMess, Decimais);
                    frmClubeDescontos.ShowDialog();
                    if (frmClubeDescontos.ctl_coleta.Text != "")
                    {
                        KeyBoardResp = frmClubeDescontos.ctl_coleta.Text.TrimStart();
                        POJOS.ConfigFrenteCaixa.ClinteId_MercaFacilPdv = true;
                        // A value typed for a field whose identifier contains "document_no"
                        // replaces the stored CPF/CNPJ.
                        if (ObjColeta.Contains("document_no"))
                        {
                            POJOS.ConfigFrenteCaixa.CpfCnpj = KeyBoardResp;
                        }
                    }
                    
                    if (KeyBoardResp != "")
                    {
                        if(KeyBoardResp == "Ok")
                        {
                            // An answer of "Ok" is sent as an empty input value under the first
                            // response's tag.
                            KeyBoardResp = "";
                        }
                        SolveVio.BaseTransactionResponse MessagSim = servicoMercaFacil.transactions.Message(TransactionId: TransResp.TransactionId, Tag: ResTagId, InputValue: KeyBoardResp);
                        Show = MessagSim.ShouldDisplayMessage;
                        if(Show == true)
                        {
                            TextMess = MessagSim.Message.Text;
                            lblMensagens.Text = TextMess;
                        }
                        ResTagId = MessagSim.Message.Responses[0].Tag;
                        bool Cancela = MessagSim.Message.Responses[0].EndMessageFlow;
                        if(MessagSim.Message.Responses.Count > 1)
                        {
                            CancelaMFNao = MessagSim.Message.Responses[1].EndMessageFlow;
                        }
                        ObjColeta = MessagSim.Message.InputFieldIdentifier;
                        Input = MessagSim.Message.Input;
                        // A reply with a single response ends the loop even if it still asks to
                        // display a message.
                        if(MessagSim.Message.Responses.Count == 1)
                        {
                            Show = false;
                        }
                    }
                    else
                    {
                        // On a blank answer, if the second response ends the flow, the loop stops
                        // locally without another server call. Otherwise the answer is sent under
                        // ResTagNo, which keeps the tag from the start response throughout.
                        if(CancelaMFNao == true)
                        {
                            Input = false;
                            lblMensagens.Text = "";
                            Show = false;
                        }
                        else
                        {
                            SolveVio.BaseTransactionResponse MessageNao = servicoMercaFacil.transactions.Message(TransactionId: TransResp.TransactionId, Tag: ResTagNo, InputValue: KeyBoardResp);
                            Show = MessageNao.ShouldDisplayMessage;
                            TextMess = MessageNao.Message.Text;
                            if (Show == true)
                            {
                                TextMess = MessageNao.Message.Text;
                                lblMensagens.Text = TextMess;
                            }
                            ResTagId = MessageNao.Message.Responses[0].Tag;
                            bool Cancela = MessageNao.Message.Responses[0].EndMessageFlow;
                            if (MessageNao.Message.Responses.Count > 1)
                            {
                                CancelaMFNao = MessageNao.Message.Responses[1].EndMessageFlow;
                            }
                            ObjColeta = MessageNao.Message.InputFieldIdentifier;
                            Input = MessageNao.Message.Input;
                            if (MessageNao.Message.Responses.Count == 1)
                            {
                                Show = false;
                            }
                        }
                    }
                }
                // The label is cleared once the dialog sequence ends normally.
                lblMensagens.Text = "";
            }
            catch(Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void TransacaoMercaFacilCancela()
        {

            try
            {
                // The client is built with a null URL here, unlike in TransacaoMercaFacil. The
                // stored transaction id is cancelled with the answer "cancelada", and the response
                // is not inspected.
                SolveVio.SolveVioClient servicoMercaFacil = new SolveVio.SolveVioClient(apiToken: POJOS.ConfiguracaoSistema.token_integracao_pdv_mercafacil, apiUrl: null);
                servicoMercaFacil.api.SetPdvVersion(POJOS.ConfigFrenteCaixa.Versao.Replace("Versão :", ""));
                SolveVio.ConfirmResponse CancelarMercaFacil = servicoMercaFacil.transactions.Cancel(TransactionId: POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv, MessageAnswer: "cancelada");    
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void TransacaoCresceVendas()
        {
            bool concluido = false;
            // The while has no braces, so the try/catch is the whole loop body. An invalid CPF or
            // any failed call shows a message and asks again.
            while (concluido == false)
                try
                {
                    FrmClubeDescontos frmClubeDescontos = new FrmClubeDescontos("Digite o CPF/CNPJ:", 0);
                    frmClubeDescontos.ShowDialog();
                    if (frmClubeDescontos.ctl_coleta.Text != "")
                    {

                        string strCPFCNPJ = frmClubeDescontos.ctl_coleta.Text.TrimStart();
                        // Only CPF validation is applied, so a CNPJ-length entry fails here and
                        // the operator is prompted again.
                        if (!UteisForms.validaCpf(strCPFCNPJ))
                        {
                            throw new Exception("CPF inválido !");
                        }
                        // The document is stored before the lookup, so it stays set even when the
                        // customer is not found.
                        POJOS.ConfigFrenteCaixa.CpfCnpj = strCPFCNPJ;
                        CRESCEVENDAS.CresceVendasClient servicoCresceVendas = new CRESCEVENDAS.CresceVendasClient(email: ConfiguracaoSistema.email_cresce_vendas, token: ConfiguracaoSistema.token_cresce_vendas, host: ConfiguracaoSistema.url_base_cresce_vendas);
                        CRESCEVENDAS.ApiPostBuscarUsuarioData ConsultaCresceVendas = servicoCresceVendas.usuarios.BuscarUsuario(username: strCPFCNPJ);
                        if (ConsultaCresceVendas.User == null)
                        {
                            MessageBox.Show("CPF/CNPJ não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // An unknown customer ends the prompt loop after the warning.
                            break;
                        }
                        lblMensagens.Text = "Olá " + ConsultaCresceVendas.User.Name;
                        concluido = true;
                    }
                    else
                    {
                        // An empty entry closes the prompt without any lookup.
                        concluido = true;
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
        }
    }
}
