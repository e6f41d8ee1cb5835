/*
 * Closes a restaurant table account and prints what goes with it. FecharConta opens one SQL
 * connection, builds the form's shared DAO fields on it and starts the transaction kept in tran.
 * Fechar then writes everything inside that transaction: the sale nota, its items, payments, cash
 * movements, card sales, stock, loyalty points, conta and mesa status, and the text for the nota's
 * additional information. After commit, a model 65 nota is transmitted through ACBr and its DANFE
 * printed, pending TEF transactions are confirmed and their receipts printed, and the account may
 * be printed. Form fields such as Impressao and PaginaAtual carry state from the print methods to
 * their PrintPage handlers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using POJOS;
using BLL;
using DAO;
using UTEIS;
using DB;
using MaskedNumber;
using ACBrConfig;
using ACBrLib.Core;

namespace RESTAURANTE
    {
    public partial class FrmFechamentoConta : Form
        {
        /// <summary>
        /// Runs the whole close-out. Fechar must run while conn_TRAN and tran are open, because the
        /// DAO fields it uses are bound to that connection. Any exception raised before a commit
        /// skips the commit. Leaving the using block then disposes the connection, which discards
        /// the open transaction. The outer catch logs the error and shows it.
        /// </summary>
        private void FecharConta()
            {
            try
                {
                // Logs the conta, mesa, nota id and model before the advance check, so a failed
                // close can be traced in the message file.
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] -  VerificaAdiantamento() - Antes - IdConta = " + _IdContaMesa.ToString() +
                 " Mesa: " + _NomeMesa +
                 " IdNota Gerada: " + IdNota.ToString() +
                 " Mod.:" + ModeloGerado
                 );


                // Runs before the transactional connection is opened, so whatever it reads or
                // writes is outside tran.
                VerificaAdiantamento();

                // conn_TRAN is a form field. The helper methods reach the database through the DAO
                // fields built on it below, so the using block sets how long they can be used.
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                // Every DAO field is rebuilt on this connection for each close. Helpers such as
                // geraValeCredito depend on these instances rather than on opening their own.
                rmContaMesaDAO = new ContaMesaDAO(conn_TRAN);
                rmMesaDAO = new MesaDAO(conn_TRAN);
                rmContaMesaPagamentoDAO = new ContaMesaPagamentoDAO(conn_TRAN);
                rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn_TRAN);
                rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn_TRAN);
                rmUteisEstoque = new UteisEstoque(conn_TRAN);
                rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(conn_TRAN);
                rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn_TRAN);
                rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                rmVendaCartaoDAO = new VendaCartaoDAO(conn_TRAN);
                rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn_TRAN);
                rmPessoaCartaoFidelidadeDAO = new PessoaCartaoFidelidadeDAO(conn_TRAN);

                // The transaction is stored in the field tran because Fechar and the gravar/insert
                // helpers pass it to every DAO call. It uses ReadUncommitted isolation.
                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                // Fechar fills IdNota and MensagemInfAdicionais, which the logging and the
                // transmission below read. On a failed save step it rolls tran back itself and
                // returns without throwing.
                Fechar();
                
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] -  Fechar() - Apos - IdConta = " + _IdContaMesa.ToString() +
                 " Mesa: " + _NomeMesa +
                 " IdNota Gerada: " + IdNota.ToString() +
                 " Mod.:" + ModeloGerado
                 );

                string LogAuditoria = "Fechamento Conta : " + _IdContaMesa.ToString() +
                 " Mesa: " + _NomeMesa +
                 " IdNota Gerada: " + IdNota.ToString() +
                 " Mod.:" + ModeloGerado
                 ;

                // The audit row is written inside tran, so it is kept or discarded together with
                // the sale.
                gerenciadorMesaBLL.Auditoria(ConfigFrenteCaixa.IdOperador, "Fechamento Conta", LogAuditoria, "FrmGerenciadorMesa", tran, rmAuditoriaDAO);
                                

                // Model 65 is the NFC-e consumer nota. Only in this branch is it transmitted and
                // its DANFE printed.
                if (ModeloGerado == "65")
                {
                    int ide_tpnf = 0; //0 - entrada  /1 - Saida  NT 2016-002
                    string lbl_nome_pessoa = this.lbl_nome_pessoa.Text;
                    string lbl_CFPCNPJ = this.lbl_CfpCnpj.Text;
                    string cmbmod = "NFCE";
                    TransmissaoACBr tr = new TransmissaoACBr();

                    // Commits before transmitting, so the nota and payments stay saved even if
                    // transmission, TEF or printing fails afterwards.
                    tran.Commit();


                    try
                    {
                        // Any exception from the transmission is caught below and only logged. TEF
                        // finalization and DANFE printing in this try are then skipped, but the
                        // success message still appears.
                        tr.TransmitirACBr(UteisEmpresa.NFEAMBIENTE, IdNota, ide_tpnf, lbl_nome_pessoa, MensagemInfAdicionais, lbl_CFPCNPJ, "NFCE", cmbmod, "", "", "");

                        // Pending TEF transactions are confirmed (argument 1) only after the
                        // transmission call returns.
                        if (ConfigFrenteCaixa.Tef == "S")
                        {
                            FinalizaTef(1);
                        }


                        // Prints the closed account with status "F". ImprimirConta handles its own
                        // errors, so a printer failure does not stop the steps after it.
                        if (ConfiguracaoSistema.ImprimeContaFechamentoRestaurante == "S")
                        {
                            ImprimirConta(_IdContaMesa, _NomeMesa, "F");
                        }                        

                        if (ConfiguracaoSistema.PerguntarImpressaoPreVenda == "S")
                        {
                            // Button2 makes "No" the default answer. When the setting is off, the
                            // DANFE is printed without asking, in the else branch.
                            if (MessageBox.Show("Deseja imprimir o DANFE ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // TopMost is switched off so the print dialog or viewer can show
                                // above this form. It is turned back on after the success message.
                                TopMost = false;
                                new TransmissaoACBr().ImprimeDanfeNFe(TransmissaoACBr.XMLAutorizado, 0, true);

                            }
                        }
                        else
                        {
                            TopMost = false;
                            new TransmissaoACBr().ImprimeDanfeNFe(TransmissaoACBr.XMLAutorizado, 0, true);
                        }
                        
                    }
                    catch(Exception ex)
                    {
                        
                        // Logs errors from transmission, TEF and DANFE printing without
                        // rethrowing, so the conta stays closed and committed.
                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] - tr.TransmitirACBr - Ex. = " + ex.Message +  
                        " - IdConta = " + _IdContaMesa.ToString() +
                         " Mesa: " + _NomeMesa +
                         " IdNota Gerada: " + IdNota.ToString() +
                         " Mod.:" + ModeloGerado
                         );
                    }
                }
                else
                {
                    // For non-65 models nothing is transmitted. The order is also reversed: the
                    // account is printed before TEF is confirmed.
                    tran.Commit();
                    try
                    {

                        if (ConfiguracaoSistema.ImprimeContaFechamentoRestaurante == "S")
                        {
                            ImprimirConta(_IdContaMesa, _NomeMesa, "F");
                        }

                        if (ConfigFrenteCaixa.Tef == "S")
                        {
                            FinalizaTef(1);
                        }
                    }
                    catch (Exception ex)
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] - tr.TransmitirACBr - Ex. = " + ex.Message +
                        " - IdConta = " + _IdContaMesa.ToString() +
                         " Mesa: " + _NomeMesa +
                         " IdNota Gerada: " + IdNota.ToString() +
                         " Mod.:" + ModeloGerado
                         );
                    }
                }
                // Shown on both branches once the commit has been reached, including when a
                // post-commit step failed and was only logged.
                MessageBox.Show("Conta fechada com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                TopMost = true;
                // The form is closed only on the success path. When the outer catch runs, the
                // form stays open so the operator can see the error.
                Close();

                }
            }
            catch (Exception ex)
            {
                // Reached for failures before or during Fechar, or during the commit. The message
                // and the conta and nota identifiers go to the log before the operator sees the
                // error.
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoConta] -  Ex. = " + ex.Message +
                 " - IdConta = " + _IdContaMesa.ToString() +
                 " Mesa: " + _NomeMesa +
                 " IdNota Gerada: " + IdNota.ToString() +
                 " Mod.:" + ModeloGerado
                 );

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
  
                

        }

        /// <summary>
        /// Writes a credit-voucher movement for the person, tied to the nota, through
        /// rmPessoa_ValeCreditoDAO inside tran. It therefore needs FecharConta's open connection
        /// and transaction.
        /// </summary>
        private void geraValeCredito(decimal Valor, int PessoaId, int nf_saida_id)
        {

            Pessoa_ValeCredito obj = new Pessoa_ValeCredito();

            obj.nf_saida_id = nf_saida_id;
            obj.pessoa_id = PessoaId;
            // The amount is stored with its sign flipped; for example, Valor 25.00 is saved as
            // -25.00.
            obj.valor = Valor * -1;
            obj.terminal_id = ConfigFrenteCaixa.IdTerminal;
            // "N" marks the row as not yet synchronized.
            obj.sincronizado = "N";
            obj.observacao = "Ref. a Nf de Venda - Id: " + nf_saida_id;
            obj.data_movimento = UteisForms.DataServidor();

            try
            {

                // A failure here propagates to the caller, which lets FecharConta's outer catch
                // abort the close before commit.
                rmPessoa_ValeCreditoDAO.InserirRegistro(obj, tran);

            }
            catch (Exception)
            {

                // Rethrows with the original stack, so the finally block below runs and the error
                // still reaches the caller.
                throw;
            }
            finally
            {

                // Runs whether the insert succeeded or failed. On connection type 2 it sets
                // ConexaoSql.SetarConexao back to "2".
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }

            }

        }

        /// <summary>
        /// Completes every pending TEF transaction recorded for this terminal. It uses its own
        /// connection, outside tran, so it sees only committed data. clisitef must already be set
        /// by InstanciaCliSitef. Comfirma 1 confirms and prints receipts; 0 marks the transaction
        /// with status "C" and prints nothing.
        /// </summary>
        private void FinalizaTef(int Comfirma)
        {
            TimeSpan? Transacaohora = null;
            DateTime? TransacaoDia = null;
            UteisForms Uteis = new UteisForms();
            try
            {

                // A separate connection is used because this runs after FecharConta has committed,
                // and can also run without it.
                ConexaoSql conSql = new ConexaoSql();
                using (SqlConnection con = conSql.Open())
                {
                    TransacaoTefDAO _DAO = new TransacaoTefDAO(con);
                    // Each pending row is processed in turn. An exception on one row leaves the
                    // loop, so later rows stay pending.
                    foreach (var row in _DAO.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        int NumSeqTrans = row.NumCupom;
                        Transacaohora = row.HoraTransacao;
                        TransacaoDia = row.DataTransacao;
                        string TransacaoDia2 = UteisForms.formataDataTef(TransacaoDia.ToString());
                        string Transacaohora2 = UteisForms.formataHoraTef(Transacaohora.ToString());
                        // The cupom number is formatted with getCodigo using length 6 before it is
                        // sent.
                        string cupomFiscalSAT = UteisForms.getCodigo(NumSeqTrans, 6);

                        // The cupom, date and time are passed as ASCII byte arrays ending in a
                        // zero byte, the C string form.
                        byte[] CupomFiscalSATChar = System.Text.Encoding.ASCII.GetBytes(cupomFiscalSAT + "\0");

                        byte[] TransacaoDia1 = System.Text.Encoding.ASCII.GetBytes(TransacaoDia2 + "\0");
                        byte[] Transacaohora1 = System.Text.Encoding.ASCII.GetBytes(Transacaohora2 + "\0");

                        // Sends the confirm flag and the original transaction's cupom, date and
                        // time, so the library can match the transaction it is closing.
                        clisitef.FinalizaTransacao(Comfirma, CupomFiscalSATChar, TransacaoDia1, Transacaohora1);
                        if (Comfirma == 0)
                        {
                            // Status "C" is written for a non-confirmed finish. The status update
                            // uses yet another connection and reports its own errors.
                            atualizaStatus("C", row.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                        }
                        else
                        {
                            // Status "F" is written before the receipts print, so a printer
                            // failure after this still leaves the transaction marked as finished.
                            atualizaStatus("F", row.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);

                            // Prints the customer copy and then the merchant copy, each as its own
                            // job.
                            imprimeComprovanteTEF(row.ComprovanteCliente, row.ComprovanteEstabelecimento);
                            //Posiciona a janela no primeiro plano.
                            BringToFront();
                            // Receipt printing can move focus to another window; this brings the
                            // form back in front.
                            this.Activate();
                        }
                    }
                }
                // Runs after the using block has already disposed the connection.
                conSql.Close();
               }
               catch (Exception ex)
               {
                    // The full exception text, with stack, is shown to the operator; the log keeps
                    // only the message.
                    UteisForms.ArquivoLogErros("FrmCaixa", "FinalizaTEF", ex.Message);
                    MessageBox.Show(ex.ToString());
               }

             
            }

        /// <summary>
        /// Prints two single-page jobs on the terminal's default printer. The text to print is
        /// passed through the form field Impressao, which printDocument_PrintPage reads.
        /// </summary>
        private void imprimeComprovanteTEF(string ComprovanteCliente, string ComprovanteEstabelecimento)
        {
            // The footer names the terminal, shift and operator; for example "TERMINAL:3\nTURNO...
            // .... : 1\nOPERADOR..... : 7 - ANA".
            string rodape = "TERMINAL:" + ConfigFrenteCaixa.IdTerminal.ToString() + "\nTURNO... .... : " + ConfigFrenteCaixa.Turno +
                            "\nOPERADOR..... : " + ConfigFrenteCaixa.IdOperador + " - " + ConfigFrenteCaixa.NomeOperador;


            using (PrintDocument pd = new PrintDocument())
            {
                // Impressao must be set before Print, because the handler draws the field's
                // current value and not anything stored on the document.
                Impressao = ComprovanteCliente + rodape;
                pd.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                pd.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                pd.Print();
            }

            // The merchant copy reuses Impressao. This works because the customer job has finished
            // its Print call before the field is overwritten.
            using (PrintDocument pd = new PrintDocument())
            {
                Impressao = ComprovanteEstabelecimento + rodape;
                pd.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                pd.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                pd.Print();
            }
        }

        /// <summary>
        /// Draws all of Impressao on one page. HasMorePages is never set, so text that does not fit
        /// the printable area is not carried to a second page.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = sender as PrintDocument;
            if (pd != null)
            {
                using (Font MDFonte = new Font("Times New Roman", 9))
                {

                    using (SolidBrush b = new SolidBrush(Color.Black))
                    {
                        // The layout rectangle is the printable area, so long lines wrap within
                        // its width.
                        e.Graphics.DrawString(Impressao, MDFonte, b, new RectangleF(0, 0, pd.DefaultPageSettings.PrintableArea.Width, pd.DefaultPageSettings.PrintableArea.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Updates one TEF transaction's status on its own connection. Errors are logged and shown
        /// but not rethrown, so FinalizaTef goes on to the next step.
        /// </summary>
        private void atualizaStatus(string StatusTransacao, int IdTransacaoTef, int IdTerminal)
        {
            try
            {
                // This connection is independent of FinalizaTef's, so each status change is saved
                // on its own.
                ConexaoSql cnx = new ConexaoSql();
                using (SqlConnection conn = cnx.Open())
                {
                    TransacaoTefDAO _DAO = new TransacaoTefDAO(conn);
                    TransacaoTef obj = new TransacaoTef();
                    obj.StatusTransacao = StatusTransacao;
                    obj.IdTransacaoTef = IdTransacaoTef;
                    obj.IdTerminal = IdTerminal;
                    _DAO.AtualizarStatus(obj);

                }
            }
            catch (Exception ex)
            {
                // The log entry is tagged "FrmCaixa" like FinalizaTef's, although it is written
                // from this form.
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaStatus ", ex.Message);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Creates the clisitef instance that FinalizaTef calls. It must run before any TEF
        /// finalization, or clisitef is null.
        /// </summary>
        public void InstanciaCliSitef()
        {

            clisitef = new FORMSNFCE.CliSitefAPI();

        }

      

        /// <summary>
        /// Prints the table account through gerenciadorMesaBLL. status "F" is what FecharConta
        /// passes after closing.
        /// </summary>
        private void ImprimirConta(int IdConta, string mesa, string status)
        {
            try
            {
                // The extra arguments are passed as fixed values on every call from this form.
                gerenciadorMesaBLL.ImprimeConta(IdConta, mesa, status, 1, false, 0 );

            }
            catch (Exception ex)
            {

                // Printing errors are shown but swallowed, so callers continue after a failed
                // print.
                MessageBox.Show("Ocorreu um erro na impressão da Conta !\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
             
        }
       
        /// <summary>
        /// Prints the non-fiscal payment receipt drawn by pdConta_PrintPage on the form's
        /// oPrintDocument.
        /// </summary>
        private void ImprimirComprovantePagamento()
        {
            try
            {
                // The handler is attached on each call, and the document is disposed right after
                // printing.
                oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdConta_PrintPage);
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Draws the payment receipt from the form's current controls and grids. Only the first
        /// page has content. Each text line moves yPos down 15 units and adds one to totalLinhas,
        /// which then decides whether another page is asked for.
        /// </summary>
        private void pdConta_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
            {


            // CRIANDO AS VARIAVEIS DE CONTROLE
            float yPos = 0;
            // Alt is set later from the page height and holds how many normal-font lines fit on
            // the page.
            float Alt = 0;
            int totalLinhas = 0;
            float leftMargin = 5;
            // CRIANDO OS ESTILOS
            Pen tracejado_horizontal = new Pen(Color.Black, 1);
            Font fonte_normal_b = null;
            Font fonte_normal_l = null;
            Font fonte_normal_s = null;
            fonte_normal_b = new Font("Consolas", 9, FontStyle.Bold);
            Font fonte_grande_bold = new Font("Consolas", 12, FontStyle.Bold);
            Font fonte_cupom_Normal = new Font("Consolas", 9);

            StringFormat sfAlign = new StringFormat();
            sfAlign.Alignment = StringAlignment.Far;       //  alinhamento Horizotal
            sfAlign.LineAlignment = StringAlignment.Far;

            StringFormat stringRight = new StringFormat();
            stringRight.Alignment = StringAlignment.Center;   //  alinhamento Horizotal
            stringRight.LineAlignment = StringAlignment.Center;

            totalLinhas = 0;
            // PaginaAtual is a form field. It keeps counting across PrintPage calls, so the header
            // block runs only when this call makes it 1.
            PaginaAtual = PaginaAtual + 1;
            if (PaginaAtual == 1)
            {

                // -=- CABEÇALHO -=-
                yPos = 15;

                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonte_grande_bold, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(UteisEmpresa.Bairro, fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(UteisEmpresa.Cidade, fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                e.Graphics.DrawString(UteisEmpresa.Telefone, fonte_cupom_Normal, Brushes.Black, leftMargin + 100, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                // Separator lines are 47 dashes in the monospaced font, sized to the receipt
                // width.
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("RECIBO DE PAGAMENTO......: ", fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("Terminal..... : 1 " , fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;                
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("Operador..... : ADMIN " , fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;   
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("Mesa..... : " + _NomeMesa, fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                // The conta id is padded to seven digits; for example 42 prints as "0000042".
                e.Graphics.DrawString("Conta..... : " + _IdContaMesa.ToString().PadLeft(7,'0'), fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                // Keeps the first 19 characters of the server date text, such as "dd/MM/yyyy
                // HH:mm:ss". A shorter text would make Substring throw.
                e.Graphics.DrawString("Data..... : " + UteisForms.DataServidor().ToString().Substring(0, 19), fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("Sub-Total : " , fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                // Values are right-aligned and bottom-aligned to the point (195, yPos). Because
                // yPos has already moved down 15, the value lands in the band of the label above.
                // The next step then leaves an empty band.
                e.Graphics.DrawString(lblSubTotal.Text, fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("Desconto : " , fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(ctl_valor_desconto.Value.ToString(), fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;

                // Service fee, couvert and advance are printed only when positive. Subtotal,
                // discount and total are always printed.
                if (ctl_taxa_servico.Value > 0)
                {
                    e.Graphics.DrawString("Taxa Serviço : ", fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                    e.Graphics.DrawString(ctl_taxa_servico.Value.ToString(), fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                }
                if (ctl_valor_couvert.Value > 0)
                {
                    e.Graphics.DrawString("Couvert : ", fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                    e.Graphics.DrawString(ctl_valor_couvert.Value.ToString(), fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                }
                if (ctl_adiantamento.Value > 0)
                {
                    e.Graphics.DrawString("Adiantamento : ", fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                    e.Graphics.DrawString(ctl_adiantamento.Value.ToString(), fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                }


                e.Graphics.DrawString("Total : ", fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(ctl_total_pagar.Value.ToString(), fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;

                e.Graphics.DrawString("*****  FORMA DE PAGAMENTO  *****" , fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;

                // valorPago is recalculated for each row; totalTroco adds up across all rows.
                decimal valorPago = 0;
                decimal totalTroco = 0;
                foreach (DataGridViewRow oDataGridViewRow2 in gridSaidaPagamento.Rows)
                    {
                    object ob1 = oDataGridViewRow2.Cells["conta_mesa_pagamentos_id"].Value;
                    object ob2 = oDataGridViewRow2.Cells["conta_mesa_id"].Value;
                    object ob3 = oDataGridViewRow2.Cells["forma_pagamento_id"].Value;
                    object ob4 = oDataGridViewRow2.Cells["valor"].Value;
                    object ob5 = oDataGridViewRow2.Cells["caixa_turnos_id"].Value;
                    object ob6 = oDataGridViewRow2.Cells["Cartao"].Value;
                    object ob7 = oDataGridViewRow2.Cells["Troco"].Value;

                    object ob8 = oDataGridViewRow2.Cells["FormaPagamento"].Value;


                    // Each line shows the amount kept after change; for example valor 100.00 with
                    // Troco 15.00 prints 85,00, and 15.00 is added to the total change.
                    valorPago = Convert.ToDecimal(ob4.ToString()) - Convert.ToDecimal(ob7.ToString());
                    totalTroco = totalTroco + Convert.ToDecimal(ob7.ToString());




                    // The payment name is padded to 30 characters so amounts line up in the
                    // monospaced font.
                    e.Graphics.DrawString(ob8.ToString().PadRight(30, ' ') + "   " + valorPago.ToString("###,##0.00"), fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    totalLinhas = totalLinhas + 1;
                    }
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("TROCO : ", fonte_normal_b, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                // PadRight adds trailing spaces, which shift the right-aligned change amount left
                // of the 195 mark.
                e.Graphics.DrawString(totalTroco.ToString("###,##0.00").PadRight(20,' '), fonte_normal_b, Brushes.Black, leftMargin + 190, yPos, sfAlign);
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString(new string('-', 47), fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                // The extra 40 units leave a gap before the non-fiscal notice.
                yPos = yPos + 40;
                totalLinhas = totalLinhas + 1;
                e.Graphics.DrawString("****  NÃO E VALIDO COMO DOC FISCAL  *****", fonte_cupom_Normal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                totalLinhas = totalLinhas + 1;
            }
            else
            {
                // Later pages draw nothing and count one line, so they normally stop the paging
                // below.
                totalLinhas = totalLinhas + 1;
            }

            // For example, a margin height of 900 and a font line height of 15 give Alt 60. A
            // receipt of 59 lines then gives 61 > 60 and asks for another page.
            Alt = Convert.ToInt32((e.MarginBounds.Height) / fonte_cupom_Normal.GetHeight(e.Graphics));
            if (PaginaAtual > 1)
            {
                // Only yPos changes here; nothing is drawn after this, so it does not affect the
                // output.
                yPos = yPos + 30;
            }

            // Two spare lines are kept; once the count plus two exceeds what fits, another page is
            // requested.
            if (totalLinhas + 2 > Alt)
            {
                e.HasMorePages = true;
            }
            else
            {
                // When NovaImpressao is not 0, HasMorePages is left as it is rather than set to
                // false.
                if (NovaImpressao == 0)
                {
                    e.HasMorePages = false;
                }
            }
        }


        /// <summary>
        /// Finalizar venda.
        /// </summary>
        private void Fechar()
            {
            decimal valorTroco = 0;
            // Each stage runs only if the one before succeeded. Failure of the nota header or item
            // save rolls back tran and returns without throwing.
            if (SalvarRegistroSaida()) // inseri um nova venda no nf_saida
                {
                if (SalvarRegistroSaidaItem()) // inseri o pedido da saida no nf_saida_itens
                    {
                    // With no payment rows, the cash movement, payment records and card sales
                    // below are all skipped, because the card loop is inside this block.
                    if (gridSaidaPagamento.RowCount > 0)
                        {
                        // The cash movement is recorded once per close, before the individual
                        // payment forms.
                        gravaCaixaMovimento();

                        decimal totTroco = 0;
                        foreach (DataGridViewRow oDataGridViewRow2 in gridSaidaPagamento.Rows)
                            {
                            object ob1 = oDataGridViewRow2.Cells["conta_mesa_pagamentos_id"].Value;
                            object ob2 = oDataGridViewRow2.Cells["conta_mesa_id"].Value;
                            object ob3 = oDataGridViewRow2.Cells["forma_pagamento_id"].Value;
                            object ob4 = oDataGridViewRow2.Cells["valor"].Value;
                            object ob5 = oDataGridViewRow2.Cells["caixa_turnos_id"].Value;
                            object ob6 = oDataGridViewRow2.Cells["Cartao"].Value;
                            object ob7 = oDataGridViewRow2.Cells["Troco"].Value;

                            int forma_pagamento_id = 0;
                            string Cartao = "";
                            // Grid cells are read through ToString and Convert. A null cell would
                            // throw here, which aborts the close through FecharConta's catch.
                            forma_pagamento_id = Convert.ToInt32(ob3.ToString());
                            decimal Valor = Convert.ToDecimal(ob4.ToString());
                            decimal Troco = Convert.ToDecimal(ob7.ToString());
                            Cartao = ob6.ToString();
                            totTroco = totTroco + Troco;

                            decimal valorPago = Valor;

                            // When the payment row belongs to a conta, the advance of the same
                            // payment form is added in. For example, valor 50.00 plus an advance
                            // of 30.00 in the same form gives 80.00. Only the first matching
                            // advance row is used, because of the break.
                            if (Convert.ToInt32(ob2.ToString()) > 0)
                            {
                                foreach (DataGridViewRow oDataGridViewRow1 in gridAdiantamento.Rows)
                                {
                                    object obx1 = oDataGridViewRow1.Cells["forma_pagamento_id"].Value;
                                    object obx2 = oDataGridViewRow1.Cells["valor"].Value;
                                    if (forma_pagamento_id.ToString() == obx1.ToString())
                                    {
                                        valorPago = valorPago + Convert.ToDecimal(obx2.ToString());
                                        break;
                                    }

                                }
                            }


                            // The nota payment and the cash total for the form both receive the
                            // amount including the advance; the nota payment also records the
                            // change.
                            gravaNfSaidaPagamentos(forma_pagamento_id, valorPago, Cartao, Troco);
                            gravaCaixaFormaPagamentos(forma_pagamento_id, valorPago);

                            // If the payment-form check fails, the whole transaction is undone,
                            // including rows saved in earlier loop passes. The entered paid value
                            // is reset and Fechar returns without throwing.
                            if (!buscaFormaPagamento(forma_pagamento_id, valorPago))
                            {
                                tran.Rollback();
                                txtValorPago.Text = "0";
                                return;
                            }


                        }
                        // Total change is recorded once as a negative amount on payment form 1;
                        // for example 15.00 of change is written as -15.00.
                        if (totTroco > 0)
                        {
                            gravaCaixaFormaPagamentos(1, (totTroco * -1));

                        }

                        // Card sales come from ListaVendaCartao, not from the grid. Each one gets
                        // the same rule of adding the first matching advance.
                        foreach (VendaCartao i in ListaVendaCartao)
                            {
                            int IdBandeiraCartao = i.IdBandeiraCartao;
                            string NSU = i.Nsu;
                            DateTime DataVencimento = Convert.ToDateTime(i.DataVencimento);
                            decimal ValorParcela = i.ValorParcela;
                            decimal ValorVenda = i.ValorVenda;
                            int FormaPagamentoID = i.IdFormaPagamento;

                            decimal valorPago = ValorParcela;

                            foreach (DataGridViewRow oDataGridViewRow1 in gridAdiantamento.Rows)
                            {

                                object obx1 = oDataGridViewRow1.Cells["forma_pagamento_id"].Value;
                                object obx2 = oDataGridViewRow1.Cells["valor"].Value;
                                if (FormaPagamentoID.ToString() == obx1.ToString())
                                {
                                    valorPago = valorPago + Convert.ToDecimal(obx2.ToString());
                                    break;
                                }

                            }





                            // The amount including the advance is passed for both value
                            // parameters.
                            gravaVendaCartao(IdBandeiraCartao, NSU, DataVencimento, valorPago, valorPago, FormaPagamentoID);



                        }

                        }
                        
                    }
                else// rollback
                    {
                    // The item save failed. The nota header written just before is discarded with
                    // the transaction.
                    tran.Rollback();
                    return;
                    }
                }
            else// rollback
                {
                tran.Rollback();
                return;
                }

            // Stock is adjusted inside tran after all payments are saved; a false result undoes
            // the whole sale.
            if (!acertaEstoque(2, IdNota, tran))
                {
                tran.Rollback();
                return;
            }

            // Loyalty points are generated only when the feature is on and no loyalty-card value
            // was used in this payment. They are based on the total to pay and the customer shown
            // on the form.
            if (ConfiguracaoSistema.cartao_fidelidade_habilitar == "S")
            {
                bool Avanca = true;
                if (ConfiguracaoSistema.cartao_fidelidade_bloquear_credito_venda_carteira == "S")
                {

                    bool Verifica = false;

                    if (Verifica)
                    {
                        Avanca = false;
                    }

                }

                if (Avanca && ctl_valor_cartao_fidelidade.Value == 0)
                {

                    geraPontoCartaoFidelidade(Convert.ToDecimal(txtTotalPagar.Text), Convert.ToInt32(lbl_pessoa_id.Text), IdNota);
                }
            }

            // The nota is marked "F" before its header is refreshed.
            rmNfSaidaDAO.AtualizaStatusNf(IdNota, "F", 0, tran);
            // Runs after the status change so the header refresh works on the finished nota.
            AtualizaCabecalhoNFSaida(IdNota);

            //--Atualiza status da conta
            ContaMesa ocontaMesa = new ContaMesa();
            ocontaMesa.nome_mesa = _NomeMesa;
            ocontaMesa.conta_mesa_id = _IdContaMesa;
            ocontaMesa.quantidade_pessoas = quantidadePessoas;
            ocontaMesa.subtotal = Convert.ToDecimal(lblSubTotal.Text);
            // The same control holds different values by table type. For type "M" it fills the
            // service fee and leaves delivery at 0; for any other type it fills the delivery fee
            // and leaves the service fee at 0.
            if (_tipoMesa == "M")
            {
                ocontaMesa.valor_taxa_servico = Convert.ToDecimal(ctl_taxa_servico.Text);
                 ocontaMesa.taxa_entrega = 0;
                ocontaMesa.tipo_mesa = _tipoMesa; 
            }
            else
            {

                ocontaMesa.taxa_entrega = Convert.ToDecimal(ctl_taxa_servico.Text);
                ocontaMesa.valor_taxa_servico = 0;
                ocontaMesa.tipo_mesa = _tipoMesa; 
            }
            // Values are parsed from the controls' text; text that cannot be parsed throws
            // FormatException, which aborts the close before commit.
            ocontaMesa.valor_desconto = Convert.ToDecimal(ctl_valor_desconto.Text);
            ocontaMesa.valor_gorjeta = Convert.ToDecimal(ctl_valor_gorjeta.Text); 

            ocontaMesa.valor_couvert = Convert.ToDecimal(ctl_valor_couvert.Text);
            ocontaMesa.valor_total = Convert.ToDecimal(ctl_total.Text);
            ocontaMesa.nf_saida_id = IdNota;
            ocontaMesa.conta_mesa_status = "F";
            ocontaMesa.data_ultima_alteracao = UteisForms.DataServidor();
            ocontaMesa.usuario_alteracao_id = ConfigFrenteCaixa.IdLogin;
            ocontaMesa.vendedor_id = _IdVendedor;
            ocontaMesa.guia_id = _IdGuia;
            ocontaMesa.data_movimento = ConfigFrenteCaixa.DataMovimento;
            ocontaMesa.turno_id = ConfigFrenteCaixa.IdCaixaTurnos;
            ocontaMesa.usuario_alteracao_id = ConfigFrenteCaixa.IdLogin;
            ocontaMesa.pessoa_id = Convert.ToInt32(lbl_pessoa_id.Text);
            // The conta is stored with status "F", linked to the new nota, and stamped with the
            // terminal's movement date and shift.
            rmContaMesaDAO.AtualizarRegistro(ocontaMesa, tran);

            //--Altera o status da mesa
            rmMesaDAO.AtualizarStatusMesa("L", _NomeMesa, tran);


            //  Registra os pagamentos da conta
            foreach (DataGridViewRow oDataGridViewRow2 in gridSaidaPagamento.Rows)
                {
                // One conta payment row is written per grid row, after the conta and mesa updates.
                object ob1 = oDataGridViewRow2.Cells["conta_mesa_pagamentos_id"].Value;
                object ob2 = oDataGridViewRow2.Cells["conta_mesa_id"].Value;
                object ob3 = oDataGridViewRow2.Cells["forma_pagamento_id"].Value;
                object ob4 = oDataGridViewRow2.Cells["valor"].Value;
                object ob5 = oDataGridViewRow2.Cells["caixa_turnos_id"].Value;
                object ob6 = oDataGridViewRow2.Cells["Cartao"].Value;
                object ob7 = oDataGridViewRow2.Cells["Troco"].Value;

                decimal valorPago = Convert.ToDecimal(ob4.ToString());
                    // Uses the same first-match advance rule as the nota payments above, so both
                    // records get the same valorPago.
                    if (Convert.ToInt32(ob2.ToString()) > 0)
                        {
                        foreach (DataGridViewRow oDataGridViewRow1 in gridAdiantamento.Rows)
                            {
                            object obx1 = oDataGridViewRow1.Cells["forma_pagamento_id"].Value;
                            object obx2 = oDataGridViewRow1.Cells["valor"].Value;

                            if (ob3.ToString() == obx1.ToString())
                                {
                                valorPago = valorPago + Convert.ToDecimal(obx2.ToString());
                                break;
                                }
                            }
                        }
                    ContaMesaPagamento ocontaMesaPagamento = new ContaMesaPagamento();
                    ocontaMesaPagamento.conta_mesa_id = _IdContaMesa;
                    ocontaMesaPagamento.forma_pagamento_id = Convert.ToInt32(ob3.ToString());
                    ocontaMesaPagamento.valor = valorPago;
                    ocontaMesaPagamento.caixa_turnos_id = Convert.ToInt32(ob3.ToString());
                    ocontaMesaPagamento.Cartao = ob6.ToString();
                    ocontaMesaPagamento.Troco = Convert.ToDecimal(ob7.ToString());
                    // Inserted inside tran, so the rows are saved only if FecharConta commits.
                    rmContaMesaPagamentoDAO.InserirRegistro(ocontaMesaPagamento, tran);
                }

            // Tax totals and the additional-info text are rebuilt on every close. FecharConta
            // passes MensagemInfAdicionais to the NFC-e transmission, so this must run before it.
            TotalTributos = 0;
            PorcentagemTributos = 0;
            MensagemInfAdicionais = "";
            // The left operand is read before the assignment inside the parentheses, so the result
            // here is "" + "Operador : name", that is just the operator line.
            MensagemInfAdicionais = MensagemInfAdicionais + (MensagemInfAdicionais = "Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

            GeraTotalTributos();
            // GeraTotalTributos fills TotalTributos. For example, 12.50 in taxes on a total of
            // 100.00 gives 12.50%. A total to pay of zero throws DivideByZeroException and aborts
            // the close.
            PorcentagemTributos = TotalTributos * 100 / ctl_total_pagar.Value;
            // The left operand still holds the operator line when it is read, so the text becomes
            // "Operador : name| Total aprox. Tributos R$12,50 (12,50% ) ...".
            MensagemInfAdicionais = MensagemInfAdicionais + (MensagemInfAdicionais = "| Total aprox. Tributos  R$" + TotalTributos.ToString("###,##0.00") + " (" + PorcentagemTributos.ToString("###,##0.00") + "% ) -  Fonte IBPT");

            }
        }
    }
