/*
 * Handles payment and sale completion for the cupom-closing form. It resets entered payments,
 * optionally cancelling a pre-approved TEF transaction first, and blocks manual payment entry when
 * a pre-sale already carries its own payment total. It also applies a subtotal discount or
 * surcharge, checking the discount against a configured or per-product maximum. Finishing a sale
 * runs gerNfSaida, prints according to the note model (01 through ImprimeNota/ImprimeNota2, 65 and
 * 55 through ImprimeDanfeNFe, 59 through ImprimeDanfeSAT), and optionally issues boletos and a
 * delivery note. It then confirms TEF and MercaFacil transactions, opens the drawer, clears the
 * customer and closes the form. State is shared through the static POJOS.ConfigFrenteCaixa and
 * POJOS.ConfiguracaoSistema settings and through instance fields such as IdNfsaida, IdTransacaoTef
 * and the print counters, so each step reads values left by earlier ones.
 */
using BLL;
using DAO;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {

        /// <summary>
        /// Clears every payment entered so far so the operator can start over. When a TEF
        /// transaction exists and no note has been generated yet, it first reads that transaction's
        /// status from the database. A status of "N" makes the operator choose between cancelling
        /// it through FinalizaTef(0) and keeping it; keeping it returns without touching the
        /// payment lists.
        /// </summary>
        private void RefazerPagamento()
        {
            // Both conditions are needed: with IdTransacaoTef at 0 there is nothing to look up,
            // and once GerouNota is anything but "N" the TEF check is skipped entirely.
            if (IdTransacaoTef != 0 && POJOS.ConfigFrenteCaixa.GerouNota == "N")
            {
                // Stays empty if the lookup throws; the error is logged and shown, the "N" test
                // below is then false, and the reset still proceeds.
                string earq = "";

                try
                {

                    using (SqlConnection Conn = new DB.ConexaoSql().Open())
                    {
                        TransacaoTefDAO Tranacaodao = new TransacaoTefDAO(Conn);
                        POJOS.TransacaoTef tp = new POJOS.TransacaoTef();

                        tp.IdTerminal = POJOS.ConfigFrenteCaixa.IdTerminal;

                        tp = Tranacaodao.LocalizarRegistro(IdTransacaoTef);

                        // Only the status string is kept; the connection is disposed when the
                        // using block ends.
                        earq = tp.StatusTransacao;

                    }
                }
                catch (Exception ex)
                {
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "FrmFechamentoCupom_FormClosing    " + ex.Message);
                    MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // "N" is the status treated here as a pre-approved transaction, as the prompt to
                // the operator states.
                if (earq == "N")
                {
                    if (MessageBox.Show("Existe uma transação TEF pré-aprovada. Deseja cancelar a transação TEF? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Called with 0 when the operator agrees to cancel; fecharVenda calls it
                        // with 1 after a completed sale.
                        FinalizaTef(0);
                    }

                    else
                    {
                        // Marks the TEF as not cancelled and leaves the entered payments in place,
                        // because this return skips the reset below.
                        UTEIS.UteisTef.TransacaoTefCancelado = "N";
                        return;
                    }
                }
            }

            // From here each payment collection is replaced by a new empty ArrayList and its grid
            // is unbound, so outgoing payments, invoices, card sales and cheques all start empty.
            txtValorPago.Text = "0";
            txtFormaPagamento.SelectedIndex = -1;
            listaSaidaPagamento = new ArrayList();
            gridSaidaPagamento.DataSource = null;

            listaFatura = new ArrayList();
            gridFatura.DataSource = null;

            ListaVendaCartao = new ArrayList();
            gridVendaCartao.DataSource = null;

            listaCheque = new ArrayList();
            gridCheque.DataSource = null;

            // The remaining balance starts equal to the full amount due; TotalSaidaPagamento is
            // read after the lists were emptied, and CalculaRestante then recomputes from that
            // state.
            lblSaldoRestante.Text = lblTotalPagar.Text;
            lblTotalRecebido.Text = this.TotalSaidaPagamento().ToString();

            this.CalculaRestante();

            txtValorPago.Focus();

            // Clearing these flags makes VericaPagamentosPreVenda return true afterwards, so
            // manual payment entry is no longer blocked by the pre-sale.
            VerificarPagamentoPreVenda = false;
            ExisteFormaPagamentoPreVenda = false;
        }

        /// <summary>
        /// Decides whether the operator may enter payments by hand. When checking is on and a
        /// pre-sale with a positive payment total exists, it always warns and returns false. If the
        /// totals differ, they must be fixed in the pre-sale; if they match, the sale should be
        /// finished with CTRL + B instead.
        /// </summary>
        private bool VericaPagamentosPreVenda()
        {
            // With checking off, as after RefazerPagamento, no pre-sale rule applies.
            if (VerificarPagamentoPreVenda == false)
            {
                return true;
            }

            if(IdPreVenda > 0 && TotalFormaPreVenda > 0)
            {
                // Example: an amount due of "150,00" against a pre-sale total of 150 passes this
                // test and reaches the CTRL + B message, while 149,90 against 150 shows the
                // divergence warning; both paths return false. The label is parsed with the
                // current culture, the same culture used when it was formatted.
                if (Convert.ToDecimal(lblTotalPagar.Text) != TotalFormaPreVenda)
                {
                    MessageBox.Show("Total dos pagamentos diverge do total da nota!\n Corrigir os pagamentos na Pré-Venda. ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                    return false;
                }

                MessageBox.Show("As formas de pagamento já foram definidas na Pré-Venda.\n Para finalizar a venda pressione CTRL + B. ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Reached when there is no pre-sale or its payment total is zero or less.
            return true;
        }

        /// <summary>
        /// Generates the note and completes the sale in two separate try blocks. The first handles
        /// every printout and the boleto, and its catch only logs and reports. A printing failure
        /// therefore never stops the second block, which finalizes TEF and MercaFacil, opens the
        /// drawer, clears the customer and closes the form.
        /// </summary>
        private void fecharVenda()
        {
            // Reset to zero at the start of every closing attempt.
            ValorDebito = "0,00";

            // IdNfsaida is reset to 0 at the end of this method, so a non-zero value on entry is
            // treated as a failed earlier generation. The method reports an XML error and closes
            // the form, returning before that reset.
            if (IdNfsaida > 0)
            {

                MessageBox.Show("Ocorreu um erro ao gerar o XML\nTente Fechar a Venda Novamente.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // The loop runs while Numero_Erro stays 0. This method never changes it after this
            // assignment, so leaving the loop depends on the code it calls setting it.
            Numero_Erro = 0;

            while (Numero_Erro == 0)
            {

                // Everything below runs only when the note was generated; on false the loop tests
                // Numero_Erro again.
                if (gerNfSaida())
                {

                    try
                    {
                        // The pre-sale link is dropped once the note exists.
                        IdPreVenda = 0;
                        // An empty token disables the CresceVendas finalization.
                        if (POJOS.ConfiguracaoSistema.token_cresce_vendas != ""){
                            FinalizarVendaCresceVendas();
                        }

                        // Model "01" can come from the register configuration or from the pre-sale
                        // or quote being closed. Only this branch uses the form's own print
                        // routines, and none of the DANFE or boleto steps run for it.
                        if (POJOS.ConfigFrenteCaixa.ModeloNota == "01" || UteisPreVendaOrcamento.Modelo == "01")
                        {
                            // "N" means a single copy: it prints directly when no question is
                            // configured, otherwise only after the operator answers yes.
                            if (POJOS.ConfiguracaoSistema.ImprimiSegundaViaPreVenda == "N")
                            {
                                if (POJOS.ConfiguracaoSistema.PerguntarImpressaoPreVenda == "N")
                                {
                                    // TopMost is lowered around printing and restored afterwards,
                                    // so other windows opened while printing can appear above this
                                    // form.
                                    this.TopMost = false;

                                    // The three counters are reset before every ImprimeNota or
                                    // ImprimeNota2 call in this method, so each printout starts
                                    // from zeroed state.
                                    UltimoItem = 0;
                                    PaginaAtual = 0;
                                    NovaImpressao = 0;

                                    if (POJOS.ConfiguracaoSistema.imprimir_pre_venda_modelo_01== "S")
                                    {
                                        // A new PrintDocument is created for each printout rather
                                        // than reused.
                                        oPrintDocument2 = new System.Drawing.Printing.PrintDocument();
                                        this.ImprimeNota();
                                    }

                                    this.TopMost = true;
                                }
                                else
                                {
                                    if(POJOS.ConfiguracaoSistema.imprimir_pre_venda_modelo_01 == "S")
                                    {
                                        if (MessageBox.Show("Deseja imprimir  ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            this.TopMost = false;

                                            UltimoItem = 0;
                                            PaginaAtual = 0;
                                            NovaImpressao = 0;

                                            oPrintDocument2 = new System.Drawing.Printing.PrintDocument();
                                            this.ImprimeNota();

                                            this.TopMost = true;
                                        }
                                    }
                                    
                                }
                            }
                            else
                            {
                                // Second-copy mode runs the loop for z = 1 and z = 2. On z = 1 the
                                // first copy prints with ImprimeNota; on z = 2 the operator is
                                // asked before ImprimeNota2 prints the second copy on
                                // oPrintDocument3. Both copies still require
                                // imprimir_pre_venda_modelo_01 to be "S".
                                int _QuantidadeImpressoes = 1;
                                    
                                if (POJOS.ConfiguracaoSistema.PerguntarImpressaoPreVenda == "N")
                                {
                                    for (int z = _QuantidadeImpressoes; z <= 2;z++)
                                    {                                   
                                        UltimoItem = 0;
                                        PaginaAtual = 0;
                                        NovaImpressao = 0;

                                        if (z == 2)
                                        {
                                            if (POJOS.ConfiguracaoSistema.imprimir_pre_venda_modelo_01 == "S")
                                            {
                                                if (MessageBox.Show("Deseja imprimir segunda via ?", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                                {
                                                    this.TopMost = false;

                                                    oPrintDocument3 = new System.Drawing.Printing.PrintDocument();
                                                    this.ImprimeNota2();
                                                }

                                                this.TopMost = true;
                                            }
                                        }
                                        else
                                        {
                                            if (POJOS.ConfiguracaoSistema.imprimir_pre_venda_modelo_01 == "S")
                                            {
                                                this.TopMost = false;

                                                oPrintDocument2 = new System.Drawing.Printing.PrintDocument();
                                                this.ImprimeNota();
                                            }

                                            this.TopMost = true;
                                        }
                                    }                                    
                                }
                                else
                                {
                                    // In ask mode one question covers the whole run: answering no
                                    // skips both copies, and answering yes still asks again before
                                    // the second copy.
                                    if (MessageBox.Show("Deseja imprimir  ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        for (int z = _QuantidadeImpressoes; z <= 2; z++)
                                        {
                                            UltimoItem = 0;
                                            PaginaAtual = 0;
                                            NovaImpressao = 0;

                                            if (z == 2)
                                            {
                                                if (POJOS.ConfiguracaoSistema.imprimir_pre_venda_modelo_01 == "S")
                                                {
                                                    if (MessageBox.Show("Deseja imprimir segunda via  ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                    {
                                                        this.TopMost = false;

                                                        oPrintDocument3 = new System.Drawing.Printing.PrintDocument();
                                                        this.ImprimeNota2();

                                                        this.TopMost = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (POJOS.ConfiguracaoSistema.imprimir_pre_venda_modelo_01 == "S")
                                                {
                                                    this.TopMost = false;

                                                    oPrintDocument2 = new System.Drawing.Printing.PrintDocument();
                                                    this.ImprimeNota();

                                                    this.TopMost = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For other models the DANFE is printed from the authorized XML
                            // through ACBr. Model 65 is checked first and accepts either source of
                            // the model, while 59 is taken only from the register configuration.
                            // The third argument is true whether or not the operator was asked.
                            if (POJOS.ConfigFrenteCaixa.ModeloNota == "65" || UteisPreVendaOrcamento.Modelo == "65")
                            {
                                if (POJOS.ConfiguracaoSistema.PerguntarImpressaoPreVenda == "S")
                                {
                                    // With PerguntarImpressaoPreVenda set to "S" the DANFE prints
                                    // only on yes; with any other value it prints without asking.
                                    if (MessageBox.Show("Deseja imprimir o DANFE ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        this.TopMost = false;

                                        ACBrConfig.TransmissaoACBr TransmissaoACBr = new ACBrConfig.TransmissaoACBr();
                                        TransmissaoACBr.ImprimeDanfeNFe(ACBrConfig.TransmissaoACBr.XMLAutorizado, 0, true);
                                    }
                                }
                                else
                                {
                                    this.TopMost = false;

                                    ACBrConfig.TransmissaoACBr TransmissaoACBr = new ACBrConfig.TransmissaoACBr();
                                    TransmissaoACBr.ImprimeDanfeNFe(ACBrConfig.TransmissaoACBr.XMLAutorizado, 0, imprimir: true);
                                }

                                this.TopMost = true;
                            }
                            else if (POJOS.ConfigFrenteCaixa.ModeloNota == "59")
                            {
                                if(POJOS.ConfiguracaoSistema.PerguntarImpressaoPreVenda == "S")
                                {
                                    if (MessageBox.Show("Deseja imprimir o DANFE ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        this.TopMost = false;
                                        ACBrConfig.TransmissaoACBr TransmissaoACBr = new ACBrConfig.TransmissaoACBr();
                                        // SAT notes use a separate ACBr routine that takes only
                                        // the XML.
                                        TransmissaoACBr.ImprimeDanfeSAT(ACBrConfig.TransmissaoACBr.XMLAutorizado);
                                    }
                                }
                                else
                                {
                                    this.TopMost = false;
                                    ACBrConfig.TransmissaoACBr TransmissaoACBr = new ACBrConfig.TransmissaoACBr();
                                    TransmissaoACBr.ImprimeDanfeSAT(ACBrConfig.TransmissaoACBr.XMLAutorizado);
                                }

                                this.TopMost = true;
                            }
                            else if (POJOS.ConfigFrenteCaixa.ModeloNota == "55" || UteisPreVendaOrcamento.Modelo == "55")
                            {
                                // A model-55 DANFE prints only when the stored SEFAZ return status
                                // is 100; any other status prints nothing here. Its second
                                // argument is 1, whereas the model-65 call passes 0.
                                if(POJOS.ConfigFrenteCaixa.StatusSefazRetorno == 100)
                                {
                                    if(POJOS.ConfiguracaoSistema.PerguntarImpressaoPreVenda == "S")
                                    {
                                        if (MessageBox.Show("Deseja imprimir o DANFE ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            this.TopMost = false;

                                            ACBrConfig.TransmissaoACBr TransmissaoACBr = new ACBrConfig.TransmissaoACBr();
                                            TransmissaoACBr.ImprimeDanfeNFe(ACBrConfig.TransmissaoACBr.XMLAutorizado, 1, true);
                                        }
                                    }
                                    else
                                    {
                                        this.TopMost = false;

                                        ACBrConfig.TransmissaoACBr TransmissaoACBr = new ACBrConfig.TransmissaoACBr();
                                        TransmissaoACBr.ImprimeDanfeNFe(ACBrConfig.TransmissaoACBr.XMLAutorizado, 1, imprimir: true);
                                    }

                                    this.TopMost = true;
                                }
                            }

                            // Boleto generation is offered for every non-01 model, after the DANFE
                            // step and whether or not that step printed.
                            if (POJOS.ConfiguracaoSistema.gera_boleto_nfce == "S")
                            {
                                Boolean Prossegue = true;
                                // An account id of 0 means no bank account is configured; the
                                // operator is told and the boleto question is not asked.
                                if (POJOS.ConfiguracaoSistema.ContaBancariaIdBoleto == 0)
                                {
                                    MessageBox.Show("Conta Bancaria não cadastrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    Prossegue = false;
                                }
                                else
                                {
                                    // DadosContaBancaria stores the loaded account in the static
                                    // rmContaBancaria member.
                                    DadosContaBancaria(POJOS.ConfiguracaoSistema.ContaBancariaIdBoleto);
                                }
                                if (Prossegue)
                                {
                                    if (MessageBox.Show("Deseja Gerar Boleto? ", "Diamante Retaguarda", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // GerarBoleto catches only SqlException, so any other
                                        // boleto error lands in the catch below and is reported as
                                        // a failed print.
                                        GerarBoleto();
                                    }
                                    this.TopMost = true;
                                }
                            }
                        }

                        // A filled delivery customer name is what triggers the delivery-note
                        // question, for every model.
                        if (ctl_entrega_nome_cliente.Text != "")
                        {
                            // Brings the form forward so the question is not hidden behind windows
                            // opened while printing.
                            this.BringToFront();
                            this.Activate();

                            if (MessageBox.Show("Deseja imprimir Nota de Entrega? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                            {
                                UltimoItem = 0;
                                PaginaAtual = 0;
                                NovaImpressao = 0;

                                oPrintDocument2 = new System.Drawing.Printing.PrintDocument();
                                this.ImprimeNota();
                            }

                            this.TopMost = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Printing problems are logged and shown but not rethrown, so execution
                        // continues into the finalization block below.
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "fecharVenda    " + ex.Message);

                        this.BringToFront();
                        this.Activate();

                        MessageBox.Show("Impressão não efetuada , Motivo :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    try
                    {
                        // Finalization order: ApagaTxTVenda, TEF confirmation, MercaFacil
                        // confirmation and QR codes, drawer, display message, customer reset, then
                        // Close. An exception outside the inner catches skips every remaining
                        // step, including Close, and is logged under the ApagaTxTVenda label.
                        ApagaTxTVenda();

                        if (IdTransacaoTef != 0)
                        {
                            // Passes 1 once the note exists; the transaction id is logged
                            // afterwards for tracing.
                            this.FinalizaTef(1);
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "FinalizaTef(1) - apos  IdTransacao=" + IdTransacaoTef.ToString());
                        }

                        // Both null and empty mean there is no MercaFacil transaction to confirm.
                        if (POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != "" && POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != null)
                        {
                            this.TransacaoMercaFacilConfirmar(0, POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv, "");

                            // QR codes print only if listaImpressaoMercaFacil holds entries after
                            // the confirmation.
                            if (listaImpressaoMercaFacil.Count > 0)
                            {
                                this.ImprimirQrCode(listaImpressaoMercaFacil);
                            }
                        }

                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ConfigFrenteCaixa.HabilitarGaveta - antes");

                        // Drawer errors are caught here and only logged, so a failing drawer does
                        // not stop the sale from closing.
                        if (POJOS.ConfigFrenteCaixa.HabilitarGaveta == "S" )
                        {
                            try
                            {
                                UTEIS.UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);
                            }
                            catch(Exception ex)
                            {
                                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ConfigFrenteCaixa.HabilitarGaveta - Erro; Ex " + ex.Message);
                            
                            }

                        }

                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ConfigFrenteCaixa.HabilitarGaveta - depois ");

                        try
                        {
                            this.BringToFront();
                            this.Activate();

                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "this.BringToFront() - depois ");


                            // Shown after the drawer step whatever HabilitarGaveta holds; its try
                            // only logs failures.
                            MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, " Gaveta Aberta! - depois ");

                        }
                        catch (Exception ex){

                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "this.BringToFront() - Erro Ex " + ex.Message);
                        
                        }

                        try
                        {
                            // The display write and the MercaFacil log cleanup share one try, so
                            // if the display write throws, ApagaLogMercaFacil is skipped.
                            GravaVisorTecladoMensagem("Venda Finalizada !");
                            ApagaLogMercaFacil();
                        }
                        catch (Exception ex)
                        {
                            UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "GravaVisorTecladoMensagem - Erro Ex " + ex.Message);
                        
                        }

                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "GravaVisorTecladoMensagem - apos ");

                        // Part of the customer data lives in static ConfigFrenteCaixa fields, so
                        // it is cleared here; otherwise the next sale would start with this
                        // customer.
                        POJOS.ConfigFrenteCaixa.Cliente = "";
                        POJOS.ConfigFrenteCaixa.CpfCnpj = "";
                        lblCpf.Text = "";
                        lblNome.Text = "";
                        this.IdCliente = 0;
                        txtCodCliente.Text = "";
                        this.lblTroco.Text = "0.00";
                        POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado = null;
                        txtCodCliente.Text = "";

                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "this.Close - antes ");

                        // Reached only if nothing in this try threw outside the inner catches.
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "ApagaTxTVenda - Erro Ex " + ex.Message);

                    }
                }
            }

            // Reached after the loop ends; resetting here lets the next call pass the non-zero
            // check at the top.
            IdNfsaida = 0;

        }

        /// <summary>
        /// Issues boletos for the current note. RetornaCondicaoInBoletos builds the condition from
        /// IdNfsaida, and an empty condition prints nothing and shows no message. Only SqlException
        /// is caught here; other errors propagate to the caller.
        /// </summary>
        private void GerarBoleto()
        {
            try
            {
                // Lowered so boleto windows can appear above this form; fecharVenda sets TopMost
                // back to true after this returns.
                this.TopMost = false;

                ACBrConfig.UtilBoleto Boleto = new ACBrConfig.UtilBoleto();
                string Condicao = ACBrConfig.UtilBoleto.RetornaCondicaoInBoletos(IdNfsaida);
                if (Condicao != "")
                {
                    if (Boleto.ImprimeBoleto(POJOS.ConfiguracaoSistema.ContaBancariaIdBoleto, Condicao, "I"))
                    {
                        MessageBox.Show("Boletos gerados com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível gerar o(s) boleto(s)!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (SqlException erro)
            {
                MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens its own connection and loads the account with the given id through
        /// ContaBancariaDAO. The record is assigned to rmContaBancaria, which, since this method is
        /// static, is a static member shared by every instance of the form. Exceptions are rethrown
        /// to the caller.
        /// </summary>
        private static POJOS.ContaBancaria DadosContaBancaria(int IdContaBancaria)
        {
            POJOS.ContaBancaria retornoContaBancaria = null;
            try
            {
                DB.ConexaoSql Lconexao = new DB.ConexaoSql();
                using (SqlConnection Conn = Lconexao.Open())
                {
                    DAO.ContaBancariaDAO ContaBancariadao = new DAO.ContaBancariaDAO(Conn);
                    rmContaBancaria = ContaBancariadao.DadosContaBancaria(IdContaBancaria);
                    Lconexao.Close();
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            return retornoContaBancaria;
        }

        /// <summary>
        /// Opens the e-mail dialog for the current customer; Email changes only when the dialog
        /// returns OK, so cancelling keeps the previous value.
        /// </summary>
        private void chamaEmail()
        {
            FrmEmail fc = new FrmEmail(this.IdCliente);
            if (fc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Email = fc.txtEmail.Text;
            }
        }

        /// <summary>
        /// Asks for a CPF/CNPJ without checking the dialog result. Any non-empty CPF/CNPJ left in
        /// the dialog is copied into the static ConfigFrenteCaixa fields and the labels; an empty
        /// one leaves everything unchanged.
        /// </summary>
        private void chamaCpfCnpj()
        {
            FrmCpfCnpj fc = new FrmCpfCnpj();
            fc.ShowDialog();
            if (fc.txtCpfCnpj.Text != "")
            {
                POJOS.ConfigFrenteCaixa.CpfCnpj = fc.txtCpfCnpj.Text;
                POJOS.ConfigFrenteCaixa.Cliente = fc.txtCliente.Text;

                lblCpf.Text = POJOS.ConfigFrenteCaixa.CpfCnpj;
                lblNome.Text = POJOS.ConfigFrenteCaixa.Cliente;

                // A linked person id is optional; when present it must be numeric, because
                // Convert.ToInt32 throws FormatException on other text.
                if (fc.ctl_pessoa_id.Text != "")
                {
                    this.txtCodCliente.Text = fc.ctl_pessoa_id.Text;
                    this.IdCliente = Convert.ToInt32(fc.ctl_pessoa_id.Text);
                }

                
            }
        }

        /// <summary>
        /// Opens the standard search dialog over active clients and applies the chosen code. With
        /// tipo "E" the search is seeded with the delivery name, and the customer's address is then
        /// copied into the delivery fields. Any other value seeds the search with lblNome and only
        /// sets IdCliente.
        /// </summary>
        private void carregaCliente(string tipo)
        {
            // Maps the result grid's column captions to the SQL expressions the search dialog
            // filters on.
            Hashtable hs = new Hashtable();
            hs.Add("Código", "P.pessoa_id");
            hs.Add("Nome", "P.nome_pessoa");
            hs.Add("Razão Social", "P.razao_social");
            hs.Add("CPF|CNPJ", "PD.cpfcnpj");

            // Each FormataColunaDataGrid describes one result column (caption, width and other
            // options). They are appended to al_colunasPesquisa in the same order as the SELECT
            // list, four per call.
            this.formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Código";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "90";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            // Only the code column sets AlinharColuna, to "X"; the other three leave it empty.
            this.formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Nome";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "120";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            // Lists only active clients (tipo_cliente 'S', inativo 'N') with an address carrying a
            // non-empty IBGE code. The inner joins drop people without a document or address row,
            // and a person with several such rows appears once per combination.
            string sql = "SELECT P.pessoa_id " +
                        " , P.nome_pessoa " + 
                        ", P.razao_social " + 
                        ", PD.cpfcnpj" +
                        " FROM pessoa P (NOLOCK) " +
                            "  INNER JOIN pessoa_documento PD (nolock) ON (PD.pessoa_id = P.pessoa_id) " +
                            "   INNER JOIN pessoa_endereco PE (nolock) ON (PE.pessoa_id = P.pessoa_id)" +
                            "   WHERE P.tipo_cliente = 'S' AND P.inativo = 'N' AND PE.codibge <> '' ";

            if (tipo == "E")
            {
                // The two calls differ only in the initial search text.
                FORMSPADRAO.FrmPesquisaPadrao pesqCliente = new FORMSPADRAO.FrmPesquisaPadrao("FrmFechamentoCupom", "detalhe", hs, ctl_entrega_nome_cliente.Text, "Código", "pessoa", "FormaPagamento", "tabDadosFormaPagamento", "", "", "txtCodCliente", "TextBox", al_colunasPesquisa, sql, "Razão Social", "P.nome_pessoa", 0, "R", true);
                pesqCliente.ShowDialog();
            }
            else
            {
                FORMSPADRAO.FrmPesquisaPadrao pesqCliente = new FORMSPADRAO.FrmPesquisaPadrao("FrmFechamentoCupom", "detalhe", hs, lblNome.Text, "Código", "pessoa", "FormaPagamento", "tabDadosFormaPagamento", "", "", "txtCodCliente", "TextBox", al_colunasPesquisa, sql, "Razão Social", "P.nome_pessoa", 0, "R", true);
                pesqCliente.ShowDialog();
            }

            // CodigoSelecionado is the static slot through which the search hands back the chosen
            // code; when it is empty, txtCodCliente keeps what it had.
            if (POJOS.ConfiguracaoSistema.CodigoSelecionado != "")
            {
                txtCodCliente.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            }

            // A non-numeric code makes Convert.ToInt32 throw.
            if (txtCodCliente.Text != "")
            {
                this.IdCliente = Convert.ToInt32(txtCodCliente.Text);

                if(tipo =="E")
                {
                    // The address values come from the _…Cliente fields and the name and CPF
                    // labels, which this method does not set; they are copied as they stand when
                    // this runs.
                    ctl_entrega_nome_cliente.Text = lblNome.Text;
                    ctl_entrega_logradouro.Text = _EnderecoCliente;
                    ctl_entrega_bairro.Text = _BairroCliente;
                    ctl_entrega_numero.Text = _NumeroCliente;
                    ctl_entrega_cidade.Text = _CidadeCliente ;
                    ctl_entrega_cep.Text = _CepCliente;
                    ctl_entrega_telefone.Text = _TelefoneCliente;
                    ctl_entrega_complemento.Text = _ComplementoCliente;
                    ctl_entrega_referencia.Text = _ReferenciaCliente;
                    ctl_entrega_cpf_cnpj.Text = lblCpf.Text;
                }
            }
        }

        /// <summary>
        /// Lets the operator apply a discount or surcharge to the subtotal. The discount is checked
        /// against a maximum percentage; if it is refused, the discount label is zeroed and the
        /// method returns before the total is recalculated. Otherwise both values go to the labels,
        /// lblTotalPagar becomes subtotal + surcharge − discount, the general percentages are
        /// updated and CalculaRestante refreshes the remaining balance.
        /// </summary>
        private void DescontoOuAcrescimo()
        {
            decimal percent_acrescimo;
            decimal valor_desconto;
            decimal valor_acrescimo;
            decimal percent_desconto;

            // Reset first, so any early return or exception leaves
            // ConcedeuDescontoAcrescimoNoSubTotal false.
            ConcedeuDescontoAcrescimoNoSubTotal = false;
            PercentualDescontoGeral = 0;
            PercentualDespesaGeral = 0;

            valor_desconto = 0;
            valor_acrescimo = 0;
            percent_desconto = 0;
            percent_acrescimo = 0;

            // Seeded from the labels, so the previous amounts stay in force when the discount
            // block is skipped. This parsing sits outside the try, so unparsable label text
            // propagates to the caller.
            ValorTotalDescontoSubTotal = Convert.ToDecimal(lblDesconto.Text);
            ValorTotalAcrescimoSubTotal = Convert.ToDecimal(lblAcrescimo.Text);

            try
            {

                FrmDescontoAcrescimoFechamento fd = new FrmDescontoAcrescimoFechamento(Convert.ToDecimal(lblSubTotal.Text));
                fd.ShowDialog();

                // The block runs when either percentage is positive, so a surcharge alone also
                // goes through the discount check with whatever discount the dialog reports. When
                // both are zero, lblDesconto keeps its earlier text and is still subtracted below.
                if (fd.percentual_desconto > 0 || fd.percentual_acrescimo > 0)
                {
                    valor_desconto = fd.valor_desconto;
                    percent_desconto = fd.percentual_desconto;

                    lblDesconto.Text = valor_desconto.ToString("###,##0.00");
                    PercentualDescontoGeral = UteisForms.ArredonaDecimal(UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), Convert.ToDecimal(lblDesconto.Text)), 6);
                    ValorTotalDescontoSubTotal = Convert.ToDecimal(lblDesconto.Text);

                    decimal _ValidaDesconto = 0;

                    // Limit source: "2" takes the highest desconto_maximo_venda among the sale's
                    // products; any other value uses the configured percentage with "%" removed,
                    // so "10%" becomes 10.
                    if (POJOS.ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento == "2")//2 = Produto
                    {
                        // With an empty item list the limit stays 0.
                        if (ArrayFechaVenda.Count >= 1)
                        {
                            using (SqlConnection Conn = new DB.ConexaoSql().Open())
                            {
                                ProdutoDAO ProdutoDAO = new ProdutoDAO(Conn);
                                // The first item's product seeds the running maximum; each item's
                                // product is then looked up, and null results are skipped.
                                // Example: products with limits 5 and 12 give a limit of 12.
                                POJOS.Produto rmProdutoMaior = ProdutoDAO.LocalizarRegistro(((POJOS.NfSaidaItemNFCe)ArrayFechaVenda[0]).IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);

                                foreach (POJOS.NfSaidaItemNFCe nfProduto in ArrayFechaVenda)
                                {
                                    POJOS.Produto rmProduto = ProdutoDAO.LocalizarRegistro(nfProduto.IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);
                                    if (rmProduto != null)
                                    {
                                        if (rmProduto.desconto_maximo_venda > rmProdutoMaior.desconto_maximo_venda)
                                        {
                                            rmProdutoMaior = rmProduto;
                                        }
                                    }
                                }

                                _ValidaDesconto = rmProdutoMaior.desconto_maximo_venda;
                            }
                        }
                    }
                    else
                    {
                        _ValidaDesconto = System.Convert.ToDecimal(POJOS.ConfiguracaoSistema.desconto_maximo_pre_venda_orcamento.Replace("%", ""));
                    }

                    // The requested percentage is truncated to two decimals before the comparison,
                    // so 10.009 is checked as 10.00.
                    if (!UteisFORMSNFCE.verificarDesconto(UteisForms.TruncateDecimal(percent_desconto, 2), _ValidaDesconto))
                    {
                        // On refusal only the discount label and the local value are zeroed; the
                        // total and the remaining balance are left as they were.
                        lblDesconto.Text = "0,00";
                        valor_desconto = 0;

                        MessageBox.Show("Desconto não Permitido !", "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }

                }



                // The surcharge is applied without any limit check.
                valor_acrescimo = fd.valor_acrescimo;
                percent_acrescimo = fd.percentual_acrescimo;

                lblAcrescimo.Text = valor_acrescimo.ToString("###,##0.00");
                PercentualDespesaGeral = UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), Convert.ToDecimal(lblAcrescimo.Text));
                ValorTotalAcrescimoSubTotal = Convert.ToDecimal(lblAcrescimo.Text);

                // Example: a subtotal of 200,00 with a surcharge of 5,00 and a discount of 10,00
                // gives 195,00. The format groups thousands and always shows two decimals, using
                // the current culture's separators.
                lblTotalPagar.Text = (Convert.ToDecimal(lblSubTotal.Text) + Convert.ToDecimal(lblAcrescimo.Text) - Convert.ToDecimal(lblDesconto.Text)).ToString("###,##0.00");

                // Recomputed from ValorTotalDescontoSubTotal, which holds the discount set inside
                // the block or the previous discount when that block was skipped.
                PercentualDescontoGeral = UteisForms.ArredonaDecimal(UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), ValorTotalDescontoSubTotal), 6);
                PercentualDespesaGeral = UteisForms.calculaPercentual(Convert.ToDecimal(lblSubTotal.Text), ValorTotalAcrescimoSubTotal);

                ConcedeuDescontoAcrescimoNoSubTotal = true;

                this.CalculaRestante();
            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "DescontoOuAcrescimo    " + erro.Message);
                MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConfirmarPagamento_Click(object sender, EventArgs e)
        {
        }

        private bool ValidacoesNf()
        {
            return true;
        }



        /// <summary>
        /// Records an audit entry stamped with the server date and this form's name. It inserts
        /// through rmAuditoriaDAO within the transaction tran; neither is created here, so both
        /// must be set up before the call. The record returned by InserirRegistro replaces
        /// rmAuditoria.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            rmAuditoria = new POJOS.Auditoria();
            rmAuditoria.usuario_id = IdUsuario;
            rmAuditoria.data_cadastro = UTEIS.UteisForms.DataServidor();
            rmAuditoria.nome_form = this.Name;
            rmAuditoria.operacao = Operacao;
            rmAuditoria.descricao = Descricao;
            rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
        }

    }

}
