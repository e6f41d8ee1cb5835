/*
 * Runs one card-terminal operation in a dialog. The operation code chosen in the constructor
 * selects a sale, an administrative menu or a banking-correspondent request, and a
 * BackgroundWorker sends it through CliSitefAPI. Each request first inserts a status row "T"; the
 * row's id and server date and time become the request's fiscal keys, and an approved sale then
 * updates that row with the card data left in UteisTef. Administrative and correspondent flows
 * print a receipt, write audit and cash-movement records and open the drawer for each nonzero
 * amount in UteisNFCe. Client messages reach SetarMensagem, which fills a field that timerTEF
 * copies to the label, and each exit path ends in Dispose.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using MaskedNumber;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// The outcome is left in static state rather than in a return value. botaoConfirma sets
    /// POJOS.ConfigFrenteCaixa.TransacaoTefConfirmada, and insereTransacao stores the new row id in
    /// POJOS.ConfigFrenteCaixa.IdTransacaoTef next to the form's own copy.
    /// </summary>
    public class FrmTEFTransacao : Form
    {
        /// <summary>
        /// Guard that lets DoWork create and configure the client only once per run.
        /// RunWorkerCompleted clears it again.
        /// </summary>
        private bool PassouDowork;
        /// <summary>
        /// Cleared just before the worker starts in the Shown handler, and set only in the
        /// normal-completion branch of RunWorkerCompleted.
        /// </summary>
        private bool PassouCompleted;
        /// <summary>
        /// Set by Tef only after gravaTransacao has saved the approved sale, and also by the
        /// normal-completion branch of RunWorkerCompleted. The Ctrl+F shortcut offers confirmation
        /// whenever it is true.
        /// </summary>
        private bool TransacaoEfetuadaComSuceso;

        private bool _BotaoConfirma;
        private bool _BotaoCancela;
        /// <summary>
        /// Set by SetarMensagem for field type 584 and never cleared in this form. Once it is on,
        /// every timerTEF tick shows the QR panel and rebuilds its image.
        /// </summary>
        private bool exibirQRCODE;

        /// <summary>
        /// Text received with field type 584. GerarQRCode encodes it on each timer tick.
        /// </summary>
        private string mensagemQRCODE = "";

        /// <summary>
        /// 1 is a sale with function 0, 2 the administrative flow, 3 the correspondent flow and 4 a
        /// sale with function 122 (see ChamaTEF). Any other value makes the worker call nothing.
        /// </summary>
        private int operacao;
        /// <summary>
        /// Copied into the updated transaction row and into every cash-movement record this dialog
        /// writes.
        /// </summary>
        private int _IdFormaPagamento;
        /// <summary>
        /// Created on the worker thread in DoWork, so it stays null until the first run starts.
        /// Every method that uses it is reached only from DoWork.
        /// </summary>
        private CliSitefAPI clisitef;

        private POJOS.PermissaoNFEC rmPemissao = new POJOS.PermissaoNFEC();

        private string telefone_recarga = "";

        /// <summary>
        /// Same signature as SetarMensagem, the shape of callback the client uses to push a text
        /// and its field type.
        /// </summary>
        public delegate void DelegateMensagem(string Mensagem, int TipoComando);

        /// <summary>
        /// One PrintDocument shared by all three receipts. Each Imprime method attaches its own
        /// PrintPage handler to it before calling Print.
        /// </summary>
        private System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Per-day log path: the first ten characters of the server date's text with slashes
        /// removed, in log_tef under the startup folder. It is evaluated once, when the form is
        /// constructed, so one dialog always writes to a single file.
        /// </summary>
        private string LogTEF = Application.StartupPath + @"\log_tef\LogTef-" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";

        private string ArquivoRecarga = Application.StartupPath + @"\NOVA_RECARGA.txt";
        
        /// <summary>
        /// Id of the status row created by insereTransacao. Each flow resets it to 0 first, so a
        /// log that shows 0 means the insert never succeeded.
        /// </summary>
        private int _IdTransacaoTef;

        /// <summary>
        ///Passa para essa propriedade a mensagem que será exibida
        /// </summary>
        private string MensagemExibida = "";
        /// <summary>
        /// Fiscal code, date and time of the current administrative or correspondent request. They
        /// are kept in fields because FinalizaTef must send the same three values back to confirm
        /// or discard that request.
        /// </summary>
        string cupomFiscal_tef = "";
        string data_tef = "";
        /// <summary>
        ///  MensagemOriginal
        /// </summary>
        private string mensagemOriginal = "";
        string horario_tef = "";

        /// <summary>
        /// Reset to "" before a request and set to "Ok" or "Erro" when each flow ends.
        /// </summary>
        private string retornoOperacaoTef = "";

        /// <summary>
        /// Container that owns timerTEF and timer1. It is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fires every 10 ms on the UI thread. It moves the worker's message into lblMensagens and
        /// draws the QR code when one is pending.
        /// </summary>
        private System.Windows.Forms.Timer timerTEF;
        public System.Windows.Forms.Label lblMensagens;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        /// <summary>
        /// Hidden amount field. Its Text is the value string that ChamaTEF passes to Tef: "0,00"
        /// from the designer unless the three-argument constructor filled it in.
        /// </summary>
        public MaskedNumber.MaskedNumber ctl_valor_transacao;
        public System.Windows.Forms.PictureBox imageQrCode;
        /// <summary>
        /// Runs configuraTef and ChamaTEF off the UI thread. Cancellation is enabled, and the flows
        /// call CancelAsync to signal failure rather than to stop work.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label lblMensagemCancelamento;
        /// <summary>
        /// Hidden password-style box that Ctrl+Q reveals. Pressing Enter with the matching text
        /// offers confirmation without the approval check.
        /// </summary>
        private System.Windows.Forms.TextBox ctl_destrava;
        /// <summary>
        /// Runs at the default interval. Once timerTEF has been stopped, it closes the form.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>The same dialog with the amount to charge already filled in (the restaurant's bill closing).</summary>
        public FrmTEFTransacao(int _Operacao, int IdFormaPagamento, string Valor) : this(_Operacao, IdFormaPagamento)
        {
            // Runs after the two-argument constructor has finished, so InitializeComponent has
            // already created the control being filled. The value must be a string that
            // Convert.ToDecimal can later parse in gravaTransacao.
            ctl_valor_transacao.Text = Valor;
        }

        /// <summary>
        /// Stores only the operation code and the payment form. The terminal client is built later,
        /// on the worker thread, in DoWork.
        /// </summary>
        public FrmTEFTransacao(int _Operacao,int IdFormaPagamento)
        {
            
            InitializeComponent();

            this.operacao = _Operacao;
            this._IdFormaPagamento = IdFormaPagamento;

            // With connection type 2, the SQL connection helper is switched to setting "2" before
            // any query in this dialog opens a connection.
            if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                DB.ConexaoSql.SetarConexao = "2";
        }
        /// <summary>
        /// Handed to CliSitefAPI as its message callback, so it runs on the worker thread. It only
        /// writes fields, and timerTEF shows them. Field type 584 marks the text as QR content: the
        /// label gets a fixed prompt and the text goes to mensagemQRCODE. For example, (584, "abc")
        /// shows "Leia o QRCODE" and encodes "abc", while (0, "abc") just shows "abc".
        /// </summary>
        private void SetarMensagem(string Mensagem, int tipoCampo)
        {
            if (tipoCampo == 584)
            {
                MensagemExibida = "Leia o QRCODE";
                mensagemQRCODE = Mensagem;
                exibirQRCODE = true;
            }
            else
                MensagemExibida = Mensagem;

            // Logs the text as displayed, so a QR payload is logged as the prompt and not as its
            // content.
            UteisForms.ArquivoLog(LogTEF, "SetarMensagem: " + MensagemExibida);
        }

        /// <summary>
        /// Método para efetuar a configração da transação
        /// </summary>
        private void configuraTef()
        {
            try
            {
                string ipTef = "";
                // The terminal's own server address wins. The system-wide address is used only
                // when the terminal's setting is an empty string.
                if(POJOS.ConfigFrenteCaixa.IpSevidorTef != "")
                {
                    ipTef = POJOS.ConfigFrenteCaixa.IpSevidorTef;
                }
                else
                {
                    ipTef = POJOS.ConfiguracaoSistema.IpServidorTef;
                }
                
                // The terminal id is padded to eight digits by the "00000000" format; for example,
                // 12 becomes "00000012".
                clisitef.Configura(ipTef, POJOS.ConfiguracaoSistema.IdLoja, POJOS.ConfigFrenteCaixa.IdTerminal.ToString("00000000"));
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "FrmFechamentoCupom - configuraTef    " + ex.Message);
                // Rethrown to DoWork, whose catch shows the message and skips ChamaTEF, so no
                // request is sent with an unconfigured client.
                throw ex;
            }
        }
        /// <summary>
        /// Operações TEF
        /// </summary>
        /// <param name="Valor"></param>
        /// <param name="funcao"></param>
        /// <returns></returns>
        private bool Tef(string Valor, int funcao)
        {
            // Result of the sale: it becomes false when the client returns an error or when the
            // operator gives up saving an approved sale.
            bool retorno = true;

            // Clears both copies of the transaction id and the success flag first, so nothing from
            // an earlier operation survives if the insert below fails.
            POJOS.ConfigFrenteCaixa.IdTransacaoTef = 0;
            _IdTransacaoTef = 0;
            TransacaoEfetuadaComSuceso = false;
            
            UteisForms.ArquivoLog(LogTEF, " inicio - TransacaoEfetuadaComSuceso  == false - _IdTransacaoTef = 0");

            try
            {
                retornoOperacaoTef = "";
                UteisForms utf = new UteisForms();

                //atualiza no banco que esta tentando fazer uma transação
                if (!insereTransacao())
                {
                    // A sale is never sent without its status row. CancelAsync marks the worker so
                    // that RunWorkerCompleted takes the Cancelled branch and disposes the form
                    // without confirming.
                    MensagemExibida = "Erro ao Criar uma nova transação !\nTENTE NOVAMENTE !";
                    MessageBox.Show(MensagemExibida, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Threading.Thread.Sleep(1000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                    return false;
                }
                // Date and time come from the inserted row, read back by insereTransacao, rather
                // than from the local clock, so the values sent to the client match the stored
                // record.
                string dataFiscal = UteisForms.formataDataTef(POJOS.ConfigFrenteCaixa.DataTransacaoTef.ToString());//dd/mm/yyyy    
                string horaFiscal = UteisForms.formataHoraTef(POJOS.ConfigFrenteCaixa.HoraTransacaoTef.ToString());
                // The fiscal number comes from RetornaNumeroNota. If that query throws, the
                // exception lands in the outer catch before anything is sent.
                int NumCupom = RetornaNumeroNota();

                string valorTotal = Valor;
                // The same code string is converted back with Convert.ToInt32 when the sale is
                // saved, so it must stay purely numeric.
                string cupomFiscalSITEF = UteisForms.getCodigo(NumCupom, 6);
                string dataFiscalSITEF = dataFiscal;
                string horaFiscalSITEF = horaFiscal;
                string operador = POJOS.ConfigFrenteCaixa.NomeOperador;
                string param_adic = "";

                UteisForms.ArquivoLog(LogTEF, " inicio - clisitef.Venda  - valor : "+ valorTotal.ToString() + " cupom : " + cupomFiscalSITEF.ToString());
                // A synchronous call that holds this worker thread until the client finishes.
                // Messages arrive meanwhile through SetarMensagem. Only 0 is treated as approval;
                // any other value goes to RetornoErroSITEF for its text.
                int retorno2 = clisitef.Venda(funcao, valorTotal, cupomFiscalSITEF, dataFiscalSITEF, horaFiscalSITEF, operador, param_adic);
                string msg = "";
                if (retorno2 == 0)
                {
                    UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao ");

                            // The sale is already approved here, so saving is retried rather than
                            // abandoned. tentativas starts at 0 and each failure waits one second.
                            // Failures 1 to 5 retry silently; at the sixth, tentativas is 6 and
                            // passes the > 5 test, so the operator is asked.
                            int tentativas = 0;
                            bool boolAux = true;
                            while(boolAux)
                            {
                                try
                                {
                                    UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativas.ToString());
                                    // valorTotal must parse with Convert.ToDecimal under the
                                    // current culture. A value that cannot be parsed fails on
                                    // every attempt, in the same way as a database error, and ends
                                    // at the prompt.
                                    gravaTransacao(Convert.ToDecimal(valorTotal), Convert.ToInt32(cupomFiscalSITEF));
                                    boolAux = false;
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    tentativas++;
                                    System.Threading.Thread.Sleep(1000);

                                    UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativas.ToString() + " exception =  " + ex.Message);
                                    // The counter is never reset, so after the sixth failure every
                                    // further failure asks the operator again.
                                    if (tentativas > 5)
                                    {
                                        if (MessageBox.Show("A Transação foi aprovada ! \nporém está ocorrendo um erro ao gravar os dados no Banco de Dados.\nPossíveis causas do erro:\n1-Erro de Rede\n2-Banco de Dados Corrompido\n\nDeseja Tentar Gravar Dados no Banco de Dados ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                        {
                                            UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativas.ToString() + " exception =  continue " + ex.Message);
                                            // Yes restarts the loop with the counter unchanged, so
                                            // the next failure prompts again at once instead of
                                            // after five silent retries.
                                            continue;
                                        }
                                        else
                                        {
                                            UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativas.ToString() + " exception =  canc. pelo usuario " + ex.Message);

                                             UteisForms.ArquivoLog(LogTEF, " retorno = -2  - Operação Cancelada pelo Operado ");//cancela
                                            // The operator gave up saving. The approved
                                            // transaction is sent back with confirmation flag 0,
                                            // using the same fiscal code, date and time as the
                                            // sale. Each is encoded as ASCII bytes ending in a
                                            // zero byte.
                                            byte[] cupomCancelamento = System.Text.Encoding.ASCII.GetBytes(cupomFiscalSITEF + "\0");
                                            byte[] dataCancelamento = System.Text.Encoding.ASCII.GetBytes(dataFiscalSITEF + "\0");
                                            byte[] horaCancelamento = System.Text.Encoding.ASCII.GetBytes(horaFiscalSITEF + "\0");

                                            //a gestão deve ser decidida no aplicativo principal, após receber o status da operação, e não no backoffice
                                            //1=confira, 0=Descarta
                                            clisitef.FinalizaTransacao(0, cupomCancelamento, dataCancelamento, horaCancelamento);

                                            // The label turns red before the message, so the error
                                            // colour is on screen while the message box waits.
                                            MudaparaMensagemErro();
                                            msg = "Operação Cancelada pelo Operador!";
                                            SetarMensagem(msg,0);
                                            MessageBox.Show(msg, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            retorno = false;
                                            System.Threading.Thread.Sleep(2000);
                                            retornoOperacaoTef = "Erro";
                                            // Cancellation makes RunWorkerCompleted dispose the
                                            // form without confirming, after the discarded sale
                                            // has been reported.
                                            backgroundWorker1.CancelAsync();
                                            boolAux = false;
                                            return retorno;

                                        }
                                    }
                                    else
                                    {
                                        UteisForms.ArquivoLog(LogTEF, " retorno = 0  - antes grava transcao - tentativa = " + tentativas.ToString() + " exception =  contiunue " + ex.Message);
                                        continue;
                                    }
                                }
                            }
                    
                    //se virar aqui o 'gravaTransacao' executou sem erro
                    UteisForms.ArquivoLog(LogTEF, " retorno = 0  - depois  grava transcao ");

                    //Muda o estado dele.
                    TransacaoEfetuadaComSuceso = true;

                    // Reached only after gravaTransacao returned normally. No CancelAsync is
                    // issued on this path, so the worker completes normally and RunWorkerCompleted
                    // confirms.
                    msg = "Transação efetuada com sucesso!";
                    SetarMensagem(msg,0);
                    UteisForms.ArquivoLog(LogTEF, " apos SetarMensagem()");
                    retorno = true;
                    // The pause gives the 10 ms timerTEF a chance to display the success text
                    // before the worker finishes and the form closes.
                    System.Threading.Thread.Sleep(1000);

                    retornoOperacaoTef = "Ok";
                }
                else
                {
                    UteisForms.ArquivoLog(LogTEF, " retorno = " + retorno2.ToString() + " erro na listado ");

                    // RetornoErroSITEF turns the nonzero return code into the text shown in the
                    // red label and in the message box.
                    msg = this.clisitef.RetornoErroSITEF(retorno2);

                    MensagemExibida = msg;
                    MudaparaMensagemErro();
                    SetarMensagem(MensagemExibida,0);
                    retorno = false;
                    MessageBox.Show(MensagemExibida, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Threading.Thread.Sleep(2000);
                    retornoOperacaoTef = "Erro";
                    // Marks the worker cancelled so that the completion handler disposes the form
                    // without setting the confirmation flag.
                    backgroundWorker1.CancelAsync();
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the fiscal-number query or from the client call ends here.
                // The text is shown in red and the worker is marked cancelled.
                UteisForms.ArquivoLog(LogTEF, " erro ex = "  + ex.Message.ToString());
                MudaparaMensagemErro();
                SetarMensagem(ex.Message,0);
                System.Threading.Thread.Sleep(1000);
                retornoOperacaoTef = "Erro";
                backgroundWorker1.CancelAsync();
            }
            return retorno;
        }

        /// <summary>
        /// Asks NfSaidaDAO for a note number for the current company and the terminal's serie. The
        /// connection is opened for this call alone and closed by the using block.
        /// </summary>
        private int RetornaNumeroNota()
        {
            int NumCupom = 0;
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    DAO.NfSaidaDAO nfSaidaDAO = new DAO.NfSaidaDAO(conexao);
                    NumCupom = nfSaidaDAO.retornaNumeroNota(UTEIS.UteisEmpresa.IdEmpresa, POJOS.ConfigFrenteCaixa.SerieNfce, "", "65", null);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "FrmFechamentoCupom  - RetornaNumeroNota   " + ex.Message);
                // Rethrown so that Tef's outer catch reports it and cancels the worker.
                throw ex;
            }
            return NumCupom;
        }

        /// <summary>
        /// Switches the label to white on red. Nothing in this form switches it back, so the error
        /// look lasts until the dialog closes.
        /// </summary>
        private void MudaparaMensagemErro()
        {
            lblMensagens.BackColor = System.Drawing.Color.Red;
            lblMensagens.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Inserts a row with status "T" for this terminal before any request, then reads it back
        /// so that the server-assigned date and time can key the request. Any exception is logged
        /// and turned into false, which every caller treats as a reason to abort.
        /// </summary>
        private bool insereTransacao()
        {
            try
            {
                 using (SqlConnection conexao = new DB.ConexaoSql().Open())
                 {
                    DAO.TransacaoTefDAO rmDAO = new DAO.TransacaoTefDAO(conexao);
                    POJOS.TransacaoTef rm = new POJOS.TransacaoTef();

                    rm.StatusTransacao = "T";
                    rm.IdTerminal = POJOS.ConfigFrenteCaixa.IdTerminal;

                    // InserirStatus returns the stored record with its generated id. Both the
                    // static copy and the form's copy are set from it; gravaTransacao later
                    // updates the row by the form's copy.
                    POJOS.TransacaoTef rmAux = rmDAO.InserirStatus(rm);
                    POJOS.ConfigFrenteCaixa.IdTransacaoTef = rmAux.IdTransacaoTef;
                    _IdTransacaoTef = rmAux.IdTransacaoTef;

                    UteisForms.ArquivoLog(LogTEF, "insereTransacao  - _IdTransacaoTef :" + _IdTransacaoTef.ToString());

                    //pega a data e hora da transação
                    POJOS.TransacaoTef tempRMtef = rmDAO.LocalizarRegistro(_IdTransacaoTef);
                    // If the row cannot be read back, the date and time already held in
                    // ConfigFrenteCaixa are kept and true is still returned.
                    if (tempRMtef != null)
                    {
                        POJOS.ConfigFrenteCaixa.HoraTransacaoTef = tempRMtef.HoraTransacao;
                        POJOS.ConfigFrenteCaixa.DataTransacaoTef = tempRMtef.DataTransacao;
                        
                        UteisForms.ArquivoLog(LogTEF, "insereTransacao  - HoraTransacaoTef :" + POJOS.ConfigFrenteCaixa.HoraTransacaoTef.ToString());
                    }

                    return true;
                 }
                
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "FrmFechamentoCupom  - insereTransacao     " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Método para efetuar o insert na transação TEF
        /// </summary>
        /// <param name="Valor"></param>
        /// <param name="Cupom"></param>
        private void gravaTransacao(decimal Valor, int Cupom)
        {
            try
            {
                // Updates the row created by insereTransacao, found by _IdTransacaoTef, instead of
                // inserting a new one. It moves the row from "T" to "N" and fills in the amount,
                // the fiscal number and the card data that the client left in UteisTef.
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoTefDAO rmDAO = new DAO.TransacaoTefDAO(conexao);
                    POJOS.TransacaoTef rm = new POJOS.TransacaoTef();

                    rm.NumCupom = Cupom;
                    rm.Valor = Valor;
                    rm.StatusTransacao = "N";

                    rm.CodModalidade = UTEIS.UteisTef.CodModalidade;
                    rm.TipoModalidade = UTEIS.UteisTef.TipoModalidade;
                    rm.CodRede = UTEIS.UteisTef.CodRede;
                    // Null brand and authorization codes are stored as empty strings rather than
                    // as nulls.
                    if (UTEIS.UteisTef.CodBandeira != null)
                    {
                        rm.CodBandeira = UTEIS.UteisTef.CodBandeira;
                    }
                    else
                    {
                        rm.CodBandeira = "";
                    }
                    // The round trip through double drops leading zeros and any padding; for
                    // example, "000123" is stored as "123". A non-numeric value throws, and Tef's
                    // retry loop counts that as a failed save.
                    rm.NsuHost = Convert.ToDouble(UteisTef.NsuHost).ToString();
                    rm.Nsu = UTEIS.UteisTef.Nsu;
                    if (UTEIS.UteisTef.CodAutorizacao != null)
                    {
                        rm.CodAutorizacao = UTEIS.UteisTef.CodAutorizacao;
                    }
                    else
                    {
                        rm.CodAutorizacao = "";
                    }
                    rm.NomeRede = UTEIS.UteisTef.NomeRede;

                    // Discount and net value come from UteisTef as well, next to the gross amount
                    // passed in as Valor.
                    rm.DescontoCartao = UTEIS.UteisTef.DescontoCartao;

                    rm.ValorTransacao = UTEIS.UteisTef.ValorLiquido;

                    rm.IdFormaPagamento = _IdFormaPagamento;

                    rm.ComprovanteCliente = UTEIS.UteisTef.ComprovanteCliente;
                    rm.ComprovanteEstabelecimento = UTEIS.UteisTef.ComprovanteEstabelecimento;

                    rm.IdTerminal = POJOS.ConfigFrenteCaixa.IdTerminal;
                    rm.IdTransacaoTef = _IdTransacaoTef;

                    UteisForms.ArquivoLog(LogTEF, " gravaTransacao : IdTransacaoTef : " + _IdTransacaoTef.ToString());
                    rmDAO.AtualizarRegistro(rm);

                    UteisForms.ArquivoLog(LogTEF, " gravaTransacao : rmDAO.AtualizarRegistro - apos");
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "FrmFechamentoCupom - gravaTransacao       " + ex.Message);
                // Rethrown so that Tef's retry loop sees the failure and counts the attempt.
                throw ex;
            }
        }

        /// <summary>
        /// UI-thread side of the message hand-off. The worker only writes MensagemExibida, and this
        /// tick puts it on the label and forces an immediate repaint.
        /// </summary>
        private void timerTEF_Tick(object sender, EventArgs e)
        {
            lblMensagens.Text = MensagemExibida;
            lblMensagens.Refresh();

            // Logs only when the text changes, so the 10 ms loop does not repeat the same line.
            if (mensagemOriginal != MensagemExibida)
            {
                UteisForms.ArquivoLog(LogTEF, "timerTEF_Tick: " + MensagemExibida);
                mensagemOriginal = MensagemExibida;
            }

            // While the flag is set, each tick blanks the title, shows the picture box and the Esc
            // hint, and rebuilds the bitmap. Making imageQrCode visible is also what enables Esc
            // cancellation in the KeyDown handler.
            if(exibirQRCODE)
            {
                label2.Text = "";
                imageQrCode.Visible = true;
                lblMensagemCancelamento.Visible = true;
                this.imageQrCode.Image = GerarQRCode(400, 400, mensagemQRCODE);
            }
        }

        private void FrmTEFTransacao_Load(object sender, EventArgs e)
        {   
            // Clears the shared exit flag for a new dialog. DoWork clears it again just before the
            // client is created.
            POJOS.ConfigFrenteCaixa.SairFluxoTEF = false;

            //*******************************************************
            //*******************************************************
            //ABRIR O LOG TEF
            UTEIS.UteisForms.ArquivoLog(LogTEF, " ================================================================================================================");
            UTEIS.UteisForms.ArquivoLog(LogTEF, " FrmTEFTransacao_Load ---  Carregou formulario ");
            
        }
        /// <summary>
        /// Runs once the form is on screen. It refreshes the database connection state, starts both
        /// timers, waits a second, and only then starts the worker, so the label loop is running
        /// before any message arrives.
        /// </summary>
        private void FrmTEFTransacao_Shown(object sender, EventArgs e)
        {
            //atualiza o estado da conexão com o banco de dados      
            UteisLocalDB.VerificaEstadoConexao();

            timerTEF.Enabled = true;
            timer1.Enabled = true;

            System.Threading.Thread.Sleep(1000);
            
            PassouCompleted = false;
            backgroundWorker1.RunWorkerAsync();
        }

        //*******************************
        private void msgTef_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UteisForms.ArquivoLog(LogTEF, "msgTef_PropertyChanged: " + MensagemExibida);
        }

        /// <summary>
        /// Runs on the worker thread, so the client and its SetarMensagem callback live on this
        /// thread. Exceptions from configuration or from the flows are shown in a message box here
        /// and never reach e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_DoWork: PassouDowork - " + PassouDowork.ToString());

                if (!PassouDowork)
                {   
                    clisitef = new CliSitefAPI();
                    // The callback is wired before Configura runs, so messages produced during
                    // configuration are captured too.
                    clisitef.SetarMensagem = new CliSitefAPI.DelegateMensagem(SetarMensagem);
                    POJOS.ConfigFrenteCaixa.SairFluxoTEF = false;

                    PassouDowork = true;
                    // PassouDowork is set before configuration, so a failing configuration still
                    // counts as this run's attempt until RunWorkerCompleted clears the flag.
                    configuraTef();
                    UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_DoWork: apos - configuraTef()");
                    ChamaTEF();
                    UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_DoWork: apos - ChamaTEF();");


                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_DoWork_ Excpetion : " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            // The flows call CancelAsync on failure. Turning that into e.Cancel makes
            // RunWorkerCompleted take the Cancelled branch instead of the confirming one.
            if (backgroundWorker1.CancellationPending)
            {
                UteisForms.ArquivoLog(LogTEF, "backgroundWorker1.CancellationPending foi acionada  ");
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. Cancelled and error results stop timerTEF and
        /// dispose the form without confirming. Normal completion confirms through botaoConfirma.
        /// The finally block disposes the form on every path as well.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Cleared first, so the next run of DoWork would create and configure a fresh
                // client.
                PassouDowork = false;

                if (e.Cancelled)
                {
                    UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_RunWorkerCompleted e.Cancelled ");
                    // Stopping timerTEF is also the signal timer1 watches before it closes the
                    // form.
                    timerTEF.Enabled = false;

                    UteisForms.ArquivoLog(LogTEF, "this.Dispose()");
                    this.Dispose();
                    
                }
                else if (e.Error != null)
                {
                    UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_RunWorkerCompleted e.Error  ");
                    timerTEF.Enabled = false;
                    UteisForms.ArquivoLog(LogTEF, "this.Dispose()");

                    this.Dispose();
                    
                }
                else
                {
                    UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_RunWorkerCompleted  ");
                    timerTEF.Enabled = false;
                    UteisForms.ArquivoLog(LogTEF, "timerTEF.Enabled = false ");

                    //Muda o estado dele.
                    TransacaoEfetuadaComSuceso = true;
                    // Normal completion goes through botaoConfirma, which sets
                    // TransacaoTefConfirmada and disposes the form.
                    botaoConfirma();

                    PassouCompleted = true;
                    UteisForms.ArquivoLog(LogTEF, "PassouCompleted = TRUE");
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_RunWorkerCompleted - Ex. " + ex.Message);

                try
                {
                    this.Dispose();
                    UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_RunWorkerCompleted - Ex. this.Dispose()");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            finally
            {
                UteisForms.ArquivoLog(LogTEF, "backgroundWorker1_RunWorkerCompleted - finally. this.Dispose()");
                this.Dispose();
            }
        }

       

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form whichever control has focus. Ctrl+S
        /// cancels, Ctrl+F confirms an approved operation, Ctrl+Q reveals the unlock box, and Esc
        /// requests an exit while a QR code is shown.
        /// </summary>
        private void FrmTEFTransacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "S")
                {
                    //***************************************************************************
                    DialogResult dlg = MessageBox.Show("Deseja CANCELAR a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dlg == DialogResult.Yes)
                    {
                        UteisForms.ArquivoLog(LogTEF, " Control + S - IdTransacaoTef = " + _IdTransacaoTef.ToString());
                        // Raises the shared exit flag and then disposes the form. The worker
                        // itself is not cancelled from here.
                        POJOS.ConfigFrenteCaixa.SairFluxoTEF = true;
                        MessageBox.Show("OPERAÇÃO CANCELADA PELO OPERADOR !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        System.Threading.Thread.Sleep(2000);

                        UteisForms.ArquivoLog(LogTEF, " OPERAÇÃO CANCELADA PELO OPERADOR !");

                        this.Dispose();
                    }
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "F")
                {
                    UteisForms.ArquivoLog(LogTEF, " Tentou usar - Control + F - IdTransacaoTef = " + _IdTransacaoTef.ToString() + " TransacaoEfetuadaComSuceso = "+ TransacaoEfetuadaComSuceso.ToString() + " lblMensagens.Text = "+ lblMensagens.Text);
                    // Confirmation is offered only when the success flag is set or the upper-cased
                    // label text contains "APROV" or "AUTORI". For example, a label reading
                    // "Transacao Autorizada" qualifies.
                    if ( TransacaoEfetuadaComSuceso || lblMensagens.Text.ToUpper().Contains("APROV") || lblMensagens.Text.ToUpper().Contains("AUTORI"))
                    {
                        DialogResult dlg = MessageBox.Show("Deseja CONFIRMAR a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (dlg == DialogResult.Yes)
                        {
                            UteisForms.ArquivoLog(LogTEF, " Control + F - IdTransacaoTef = " + _IdTransacaoTef.ToString());
                            // The exit flag is raised and there is a one-second pause before
                            // botaoConfirma records confirmation and closes the dialog.
                            POJOS.ConfigFrenteCaixa.SairFluxoTEF = true;
                            System.Threading.Thread.Sleep(1000);
                            botaoConfirma();
                        }
                    }
                }
            }

            if(e.Control)
            {
                if(e.KeyCode.ToString() == "Q")
                {
                    // Shows the unlock box and focuses it, so the next keystrokes go into it.
                    ctl_destrava.Visible = true;
                    ctl_destrava.Focus();
                }
            }

            if(e.KeyCode == Keys.Escape)
            {
                // Esc counts only while the QR code is visible. It raises the shared exit flag but
                // does not close the form.
                if(imageQrCode.Visible)
                {
                    DialogResult dr = MessageBox.Show("Deseja CANCELAR a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dr == DialogResult.Yes)
                    {
                        POJOS.ConfigFrenteCaixa.SairFluxoTEF = true;
                    }
                }
            }

            
           
        }

        #region "Botoes"

        /// <summary>
        /// Botão da transação cancelada
        /// </summary>
        private void botaoCancela()
        {
            // Records the cancel request. Cancellation is requested only while the worker is
            // running, so calling this when the worker is idle is harmless.
            _BotaoCancela = true;
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// Botão de confirmmação do comprovante
        /// </summary>
        private void botaoConfirma()
        {
            // The confirmation flag is set here and the dialog is disposed right after, so this
            // flag is the result the dialog leaves behind in ConfigFrenteCaixa.
            POJOS.ConfigFrenteCaixa.TransacaoTefConfirmada = true;
            UTEIS.UteisForms.ArquivoLog(LogTEF, "botaoConfirma() -  this.Dispose()");

            this.Dispose();
        }
        #endregion

        /// <summary>
        /// Chama TEF
        /// </summary>
        private void ChamaTEF()
        {
            // Dispatches on the operation code. 1 and 4 both run Tef with the amount field's text,
            // using functions 0 and 122; 2 and 3 run the flows that send a fixed amount of "0,00".
            if(operacao == 1)
                Tef(ctl_valor_transacao.Text, 0);

            else if(operacao == 2)
                funcoesAdministrativasTEF();
            else if (operacao == 3)
                correspondenteBancarioTEF();
            else if(operacao ==4)
                Tef(ctl_valor_transacao.Text, 122);     
        }
        
        private void FrmTEFTransacao_Activated(object sender, EventArgs e)
        {
            // Repaints the whole form when it regains activation.
            this.Refresh();
        }
        /// <summary>
        /// Administrative flow. The status row's id, rather than a note number, becomes the fiscal
        /// code, the amount is "0,00" and the function is 110. After approval, each nonzero amount
        /// gets a receipt, records and a drawer opening, and only then is the request confirmed
        /// with FinalizaTef(1).
        /// </summary>
        private void funcoesAdministrativasTEF()
        {
            try
            {
                POJOS.ConfigFrenteCaixa.IdTransacaoTef = 0;
                _IdTransacaoTef = 0;
                UteisForms utf = new UteisForms();

                //atualiza no banco que esta tentando fazer uma transação
                if (!insereTransacao())
                {
                    MensagemExibida = "Erro ao Criar uma nova transação !\nTENTE NOVAMENTE !";
                    MessageBox.Show(MensagemExibida, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Threading.Thread.Sleep(2000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                    return;
                }
                string dataFiscal = UteisForms.formataDataTef(POJOS.ConfigFrenteCaixa.DataTransacaoTef.ToString());//dd/mm/yyyy    
                string horaFiscal = UteisForms.formataHoraTef(POJOS.ConfigFrenteCaixa.HoraTransacaoTef.ToString());

                retornoOperacaoTef = "";

                string valorTotal = "0,00";
                // The code, date and time go into fields, not locals, because FinalizaTef reads
                // them after the request.
                cupomFiscal_tef = UteisForms.getCodigo(_IdTransacaoTef, 6);
                data_tef = dataFiscal;
                horario_tef = horaFiscal;
                string operador = POJOS.ConfigFrenteCaixa.NomeOperador;
                string param_adic = "";

                // Zeroed before the request, so amounts left over from an earlier operation cannot
                // trigger receipts or records here.
                ZeraValores();

                int retorno = clisitef.Venda(
                    Convert.ToInt32("110"),
                       valorTotal,
                       cupomFiscal_tef,
                       data_tef,
                       horario_tef,
                       operador,
                       param_adic);

                string msg = "";

                if (retorno == 0)//sem erro
                {
                    UteisForms.ArquivoLog(LogTEF, "VALOR BOLETO: " + UteisNFCe.ValorTituloRecebido.ToString());
                    UteisForms.ArquivoLog(LogTEF, "VALOR RECARGA: " + UteisNFCe.ValorRecarga.ToString());
                    UteisForms.ArquivoLog(LogTEF, "VALOR CARTAO SOFTWAY: " + UteisNFCe.ValorSoftWay.ToString());

                    // Each of the three amounts is handled on its own and can combine with the
                    // others. Each gets a receipt, a cash movement (7 for title, 9 for card, 8 for
                    // top-up) and a drawer opening; the title and card branches also write an
                    // audit row, and the top-up branch does not.
                    if (UteisNFCe.ValorTituloRecebido > 0)
                    {
                        UteisForms.ArquivoLog(LogTEF, "IMPRIMIU PAGTO TITULO: ");
                        ImprimeComprovante_conta();
                        //AUDITORIA GRAVA O REGISTRO
                        auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Correspondente Bancário", " R$ " + UteisNFCe.ValorBoleto.ToString() + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                        //gravar - caixa movimento
                        gravaCaixaMovimento(7);//Pagamento de titulo

                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (UteisNFCe.ValorSoftWay > 0)
                    {
                        UteisForms.ArquivoLog(LogTEF, "IMPRIMIU PAGTO SOTWAY: ");
                        ImprimeComprovante_cartaosmart();

                        auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "cartao SMART", " R$ " + UteisNFCe.ValorSoftWay.ToString() + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                        //gravar - caixa movimento
                        gravaCaixaMovimento(9);

                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (UteisNFCe.ValorRecarga > 0)
                    {
                        //rotina de recarga de celular
                        ImprimeComprovanteRecarga();
                        UteisForms.ArquivoLog(LogTEF, "GRAVOU RECARGA: ");

                        //gravar - caixa movimento
                        gravaCaixaMovimento(8);

                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    //finaliza a transação
                    FinalizaTef(1);
                    // Must stay after the receipts, because the PrintPage handlers read the
                    // UteisNFCe amounts while Print runs.
                    ZeraValores();
                    msg = "Transação efetuada com sucesso!";
                    SetarMensagem(msg,0);

                    MessageBox.Show(msg, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    

                    System.Threading.Thread.Sleep(1000);

                    retornoOperacaoTef = "Ok";

                    // Clearing msg on success means the block below runs only when the error
                    // branch has left text in it.
                    msg = "";

                }
                else
                {
                    msg = this.clisitef.RetornoErroSITEF(retorno);
                    MensagemExibida = msg;
                    MudaparaMensagemErro();
                    SetarMensagem(MensagemExibida,0);

                    MessageBox.Show(MensagemExibida, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    System.Threading.Thread.Sleep(1000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                }
                if (msg != "")
                {
                    MudaparaMensagemErro();
                    SetarMensagem(msg, 0);

                    MessageBox.Show(MensagemExibida, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);


                    System.Threading.Thread.Sleep(1000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while printing or recording, is shown in red
                // and in a message box, and the worker is marked cancelled.
                MudaparaMensagemErro();
                SetarMensagem(ex.Message,0);
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

                System.Threading.Thread.Sleep(1000);
                retornoOperacaoTef = "Erro";
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Sends confirmation (1) or discard (0) for the request keyed by cupomFiscal_tef, data_tef
        /// and horario_tef. It relies on those fields having been set by the administrative or
        /// correspondent flow first. Each value is sent as ASCII bytes ending in a zero byte.
        /// </summary>
        private void FinalizaTef(int Comfirma)
        {
            //codigo, data e hora da operação TEF apresentados durante a transação
            byte[] cupomCancelamento = System.Text.Encoding.ASCII.GetBytes(cupomFiscal_tef + "\0");
            byte[] dataCancelamento = System.Text.Encoding.ASCII.GetBytes(data_tef + "\0");
            byte[] horaCancelamento = System.Text.Encoding.ASCII.GetBytes(horario_tef + "\0");

            //a gestão deve ser decidida no aplicativo principal, após receber o status da operação, e não no backoffice
            //1=confira, 0=Descarta
            clisitef.FinalizaTransacao(Comfirma, cupomCancelamento, dataCancelamento, horaCancelamento);
        }

        /// <summary>
        /// Zeroes the shared UteisNFCe amounts (title parts, boleto, top-up and card), so the "&gt;
        /// 0" checks after a request react only to values set during that request.
        /// </summary>
        private void ZeraValores()
        {
            UteisNFCe.ValorTitulo = 0;
            UteisNFCe.ValorTituloDesconto = 0;
            UteisNFCe.ValorTituloAcrescimo = 0;
            UteisNFCe.ValorTituloTotal = 0;
            UteisNFCe.ValorTituloRecebido = 0;

            UteisNFCe.ValorBoleto = 0;
            UteisNFCe.ValorRecarga = 0;
            UteisNFCe.ValorSoftWay = 0;
        }

        /// <summary>
        /// Writes one cash-movement record for the current shift, with the operator as both
        /// operator and supervisor. Tipo 7, 8 and 9 pick the amount and the note; any other type
        /// leaves both at their defaults. Errors are shown but not rethrown, so the flow goes on to
        /// open the drawer.
        /// </summary>
        private void gravaCaixaMovimento(int Tipo)
        {
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    DAO.CaixaMovimentoDAO cmDAO = new DAO.CaixaMovimentoDAO(conexao);
                    POJOS.CaixaMovimento cm = new POJOS.CaixaMovimento();

                    cm.IdCaixaTurnos = POJOS.ConfigFrenteCaixa.IdCaixaTurnos;
                    cm.IdOperador = POJOS.ConfigFrenteCaixa.IdOperador;
                    cm.IdSupervisor = POJOS.ConfigFrenteCaixa.IdOperador;
                    cm.IdFormaPagamento = _IdFormaPagamento;
                    cm.Tipo = Tipo;

                    if (Tipo == 7)
                    {
                        cm.Valor = UteisNFCe.ValorTituloRecebido;
                        cm.Observacao = "Pagamento de correspondente bancário ";
                    }
                    if (Tipo == 8)
                    {
                        cm.Valor = UteisNFCe.ValorRecarga;
                        // telefone_recarga is appended to the note as it stands; this form never
                        // assigns it, so it is an empty string here.
                        cm.Observacao = "Recarca Celular " + telefone_recarga;
                    }
                    if (Tipo == 9)
                    {
                        cm.Valor = UteisNFCe.ValorSoftWay;
                        cm.Observacao = "Cartao Smart - TRICARD ";
                    }

                    // Not linked to any invoice.
                    cm.IdNfSaida = 0;
                    // On connection type 1 the record is marked as already synchronized ("S"); any
                    // other type stores "N".
                    if (POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1) //no bd fixo gravar 'S'  
                        cm.sincronizado = "S";
                    else
                        cm.sincronizado = "N";

                    cmDAO.InserirRegistro(cm, null);

                    // The local-database copy is written only when it is enabled and the
                    // connection type is 1.
                    if (POJOS.ConfigFrenteCaixa.HabilitarLocalDB == "S" && POJOS.ConfigFrenteCaixa.Tipo_ConexaoBanco == 1) //if todas as gravçãoes in - no bd fixo gravar 'S' - e desabilitado vai gravar 'N' no BD e depois no LocalDb
                        UteisNFCe.gravaCaixaMovimento_localDb(cm);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Correspondent flow, with function 310 and amount "0,00". It matches the administrative
        /// flow except that confirmation is sent before the receipts, and its success and error
        /// branches show no message box (only the catch does).
        /// </summary>
        private void correspondenteBancarioTEF()
        {
            try
            {
                POJOS.ConfigFrenteCaixa.IdTransacaoTef = 0;
                _IdTransacaoTef = 0;
                UteisForms utf = new UteisForms();

                //atualiza no banco que esta tentando fazer uma transação
                if (!insereTransacao())
                {
                    MensagemExibida = "Erro ao Criar uma nova transação !\nTENTE NOVAMENTE !";
                    MessageBox.Show(MensagemExibida, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Threading.Thread.Sleep(2000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                    return;
                }
                string dataFiscal = UteisForms.formataDataTef(POJOS.ConfigFrenteCaixa.DataTransacaoTef.ToString());//dd/mm/yyyy    
                string horaFiscal = UteisForms.formataHoraTef(POJOS.ConfigFrenteCaixa.HoraTransacaoTef.ToString());

                retornoOperacaoTef = "";

                string valorTotal = "0,00";
                cupomFiscal_tef = UteisForms.getCodigo(_IdTransacaoTef, 6);
                data_tef = dataFiscal;
                horario_tef = horaFiscal;
                string operador = POJOS.ConfigFrenteCaixa.NomeOperador;
                string param_adic = "";
                
                ZeraValores();

                int retorno = clisitef.Venda(
                    Convert.ToInt32("310"),
                       valorTotal,
                       cupomFiscal_tef,
                       data_tef,
                       horario_tef,
                       operador,
                       param_adic);

                string msg = "";

                if (retorno == 0)//sem erro
                {
                    UteisForms.ArquivoLog(LogTEF, "VALOR BOLETO: " + UteisNFCe.ValorTituloRecebido.ToString());
                    UteisForms.ArquivoLog(LogTEF, "VALOR RECARGA: " + UteisNFCe.ValorRecarga.ToString());
                    UteisForms.ArquivoLog(LogTEF, "VALOR CARTAO SOFTWAY: " + UteisNFCe.ValorSoftWay.ToString());
                    //finaliza a transação
                    FinalizaTef(1);

                    if (UteisNFCe.ValorTituloRecebido > 0)
                    {
                        UteisForms.ArquivoLog(LogTEF, "IMPRIMIU PAGTO TITULO: ");
                        ImprimeComprovante_conta();
                        //AUDITORIA GRAVA O REGISTRO
                        auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "Correspondente Bancário", " R$ " + UteisNFCe.ValorBoleto.ToString() + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                        //gravar - caixa movimento
                        gravaCaixaMovimento(7);//Pagamento de titulo

                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (UteisNFCe.ValorSoftWay > 0)
                    {
                        UteisForms.ArquivoLog(LogTEF, "IMPRIMIU PAGTO SOTWAY: ");
                        ImprimeComprovante_cartaosmart();

                        auditoria(POJOS.ConfigFrenteCaixa.IdOperador, "cartao SMART", " R$ " + UteisNFCe.ValorSoftWay.ToString() + " Operador : " + POJOS.ConfigFrenteCaixa.NomeOperador);

                        //gravar - caixa movimento
                        gravaCaixaMovimento(9);

                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (UteisNFCe.ValorRecarga > 0)
                    {
                        //rotina de recarga de celular
                        ImprimeComprovanteRecarga();
                        UteisForms.ArquivoLog(LogTEF, "GRAVOU RECARGA: ");
                        //gravar - caixa movimento
                        gravaCaixaMovimento(8);

                        UteisNFCe.Abrir_Gaveta(POJOS.ConfigFrenteCaixa.PortaImpressora, POJOS.ConfigFrenteCaixa.ModeloImpressora);

                        MessageBox.Show("Gaveta Aberta!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Zeroed after the receipts, since the print handlers read these amounts while
                    // each Print call runs.
                    ZeraValores();
                    msg = "Transação efetuada com sucesso!";
                    SetarMensagem(msg,0);
                    System.Threading.Thread.Sleep(1000);

                    retornoOperacaoTef = "Ok";

                    msg = "";
                }
                else
                {
                    msg = this.clisitef.RetornoErroSITEF(retorno);
                    MensagemExibida = msg;
                    MudaparaMensagemErro();
                    SetarMensagem(MensagemExibida,0);
                    System.Threading.Thread.Sleep(2000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                }
                if (msg != "")
                {
                    MudaparaMensagemErro();
                    SetarMensagem(msg,0);
                    System.Threading.Thread.Sleep(1000);
                    retornoOperacaoTef = "Erro";
                    backgroundWorker1.CancelAsync();
                }
            }
            catch (Exception ex)
            {
                MudaparaMensagemErro();
                SetarMensagem(ex.Message,0);

                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);


                System.Threading.Thread.Sleep(1000);
                retornoOperacaoTef = "Erro";
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Writes one audit row stamped with the server date and this form's Name. Failures are
        /// only logged, so a failed audit never stops the payment flow.
        /// </summary>
        private void auditoria(int IdUsuario, string Operacao, string Descricao)
        {
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    DAO.AuditoriaDAO aDAO = new DAO.AuditoriaDAO(conexao);
                    POJOS.Auditoria aud = new POJOS.Auditoria();

                    aud.usuario_id = IdUsuario;
                    aud.data_cadastro = UTEIS.UteisForms.DataServidor();
                    aud.nome_form = this.Name;
                    aud.operacao = Operacao;
                    aud.descricao = Descricao;
                    aud = aDAO.InserirRegistro(aud, null);
                }
            }
            catch(Exception ex)
            {
                UteisForms.ArquivoLog(LogTEF, "FrmFechamentoCupom - auditoria    " + ex.Message);
            }
        }

        #region "impressão comporvante conta"
        /// <summary>
        /// Attaches the title-payment page handler to the shared document and prints.
        /// </summary>
        private void ImprimeComprovante_conta()
        {
            oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdRelatorios_PrintPage);
            oPrintDocument.Print();
        }

        private void pdRelatorios_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = 5;

            float rightMargin = e.MarginBounds.Right;
            float bottomMargin = e.MarginBounds.Bottom;

            System.Drawing.Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font _courierposTimesNewRomanBoldFont = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            System.Drawing.Font _FonteTimesNewRomanBoldFont = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);//fonte do cliente
            System.Drawing.Font _FonteTimesNewRomanValorFont = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);//fonte do cliente
            System.Drawing.Font _courierpostedItemFonte = new System.Drawing.Font("Consolas", 8);
            System.Drawing.Font _Fontecourierpos = new System.Drawing.Font("Consolas", 9);

            StringFormat rigthFormat = new StringFormat();
            rigthFormat.Alignment = StringAlignment.Far;
            rigthFormat.LineAlignment = StringAlignment.Far;

            /// Define the string format for centering text in the printable area
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;


            count = 0;
            // Y positions traced: 20 rule, 40 company, 60 street, 80 district, 100 city and phone,
            // 120 rule, 140 heading, 160 rule, 180 terminal, 200 operator, 220 date, 240 time, 260
            // rule, 290 VALOR, 310 amount, 330 rule, 430 and 450 cashier line, 510 and 530
            // supervisor line.
            yPos = 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, _FonteTimesNewRomanValorFont, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            // The phone is drawn on the same line as the city, starting at x = 105.
            e.Graphics.DrawString(UTEIS.UteisEmpresa.Telefone, _Fontecourierpos, Brushes.Black, leftMargin + 100, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("CORRESPONDENTE BANCÁRIO", _FonteTimesNewRomanBoldFont, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("TERMINAL : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("OPERADOR : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            // Takes the first ten characters of the server date's text and, on the next line, the
            // first eight of the server time's text.
            e.Graphics.DrawString("DATA.... : " + UteisForms.DataServidor().ToString().Substring(0, 10), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString("HORA.....: " + UteisForms.HoraServidor().ToString().Substring(0, 8), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 30;

            e.Graphics.DrawString("VALOR", _FonteTimesNewRomanBoldFont, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            // The amount is printed with decimal's default ToString, so its format follows the
            // current culture.
            e.Graphics.DrawString(UteisNFCe.ValorTituloRecebido.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 100;

            e.Graphics.DrawString("________________________________________", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);

            yPos = yPos + 60;

            e.Graphics.DrawString("________________________________________", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);

            // Draws AvancaLinhas extra dots 20 units apart after the supervisor line. For example,
            // 3 adds dots at 550, 570 and 590, extending the printed length.
            for (int i = 0; i < POJOS.ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                yPos = yPos + 20;
                e.Graphics.DrawString(".", _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            }
            //==================
            linesPerPage = Convert.ToInt32(e.MarginBounds.Height / _Fontecourierpos.GetHeight(e.Graphics) - 9);

            count += Convert.ToInt32(_Fontecourierpos.GetHeight(e.Graphics));
            count++;

            if (count > linesPerPage)
            {
                e.HasMorePages = true;
                return;
            }
            e.HasMorePages = false;
        }
        #endregion

        #region "Impressão recarga de celular"
        /// <summary>
        /// Attaches the top-up page handler to the shared document and prints.
        /// </summary>
        private void ImprimeComprovanteRecarga()
        {
            oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdRelatorios_PrintPage2);
            oPrintDocument.Print();
        }

        /// <summary>
        /// Same layout as the title-payment receipt, with the top-up heading and
        /// UteisNFCe.ValorRecarga drawn as the amount at y = 310.
        /// </summary>
        private void pdRelatorios_PrintPage2(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = 5;

            float rightMargin = e.MarginBounds.Right;
            float bottomMargin = e.MarginBounds.Bottom;

            System.Drawing.Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font _courierposTimesNewRomanBoldFont = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            System.Drawing.Font _FonteTimesNewRomanBoldFont = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);//fonte do cliente
            System.Drawing.Font _FonteTimesNewRomanValorFont = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);//fonte do cliente
            System.Drawing.Font _courierpostedItemFonte = new System.Drawing.Font("Consolas", 8);
            System.Drawing.Font _Fontecourierpos = new System.Drawing.Font("Consolas", 9);

            StringFormat rigthFormat = new StringFormat();
            rigthFormat.Alignment = StringAlignment.Far;
            rigthFormat.LineAlignment = StringAlignment.Far;

            /// Define the string format for centering text in the printable area
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;


            count = 0;
            yPos = 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, _FonteTimesNewRomanValorFont, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            e.Graphics.DrawString(UTEIS.UteisEmpresa.Telefone, _Fontecourierpos, Brushes.Black, leftMargin + 100, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("RECARGA DE CELULAR", _FonteTimesNewRomanBoldFont, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("TERMINAL : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("OPERADOR : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("DATA.... : " + UteisForms.DataServidor().ToString().Substring(0, 10), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString("HORA.....: " + UteisForms.HoraServidor().ToString().Substring(0, 8), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 30;

            e.Graphics.DrawString("VALOR", _FonteTimesNewRomanBoldFont, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            // The top-up amount uses decimal's default ToString, following the current culture.
            e.Graphics.DrawString(UteisNFCe.ValorRecarga.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 100;

            e.Graphics.DrawString("________________________________________", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);

            yPos = yPos + 60;

            e.Graphics.DrawString("________________________________________", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);

            // Extra dots, one every 20 units for AvancaLinhas lines, extend the printed length as
            // on the other receipts.
            for (int i = 0; i < POJOS.ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                yPos = yPos + 20;
                e.Graphics.DrawString(".", _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            }
            //==================
            linesPerPage = Convert.ToInt32(e.MarginBounds.Height / _Fontecourierpos.GetHeight(e.Graphics) - 9);

            count += Convert.ToInt32(_Fontecourierpos.GetHeight(e.Graphics));
            count++;

            if (count > linesPerPage)
            {
                e.HasMorePages = true;
                return;
            }
            e.HasMorePages = false;
        }
        #endregion

        #region "Impressão cartao SMART"
        /// <summary>
        /// Attaches the smart-card page handler to the shared document and prints.
        /// </summary>
        private void ImprimeComprovante_cartaosmart()
        {
            oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdRelatorios_PrintPage3);
            oPrintDocument.Print();
        }

        /// <summary>
        /// Encodes text as a QR code with ZXing at the requested size and a margin of 0, so the
        /// code fills the bitmap. The result is copied into a new Bitmap. timerTEF calls it at 400
        /// by 400, and the 450 by 450 picture box stretches the image. The bare rethrow keeps the
        /// original stack trace.
        /// </summary>
        public Bitmap GerarQRCode(int width, int height, string text)
        {
            try
            {
                ZXing.BarcodeWriter bw = new ZXing.BarcodeWriter();
                ZXing.Common.EncodingOptions options = new ZXing.Common.EncodingOptions
                {
                    Width = width,
                    Height = height,
                    Margin = 0
                };
                bw.Options = options;
                bw.Format = ZXing.BarcodeFormat.QR_CODE;
                return new Bitmap(bw.Write(text));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same layout as the other receipts, with the smart-card heading and
        /// UteisNFCe.ValorSoftWay drawn as the amount at y = 310.
        /// </summary>
        private void pdRelatorios_PrintPage3(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = 5;

            float rightMargin = e.MarginBounds.Right;
            float bottomMargin = e.MarginBounds.Bottom;

            System.Drawing.Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font _courierposTimesNewRomanBoldFont = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            System.Drawing.Font _FonteTimesNewRomanBoldFont = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);//fonte do cliente
            System.Drawing.Font _FonteTimesNewRomanValorFont = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);//fonte do cliente
            System.Drawing.Font _courierpostedItemFonte = new System.Drawing.Font("Consolas", 8);
            System.Drawing.Font _Fontecourierpos = new System.Drawing.Font("Consolas", 9);

            StringFormat rigthFormat = new StringFormat();
            rigthFormat.Alignment = StringAlignment.Far;
            rigthFormat.LineAlignment = StringAlignment.Far;

            /// Define the string format for centering text in the printable area
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;


            count = 0;
            yPos = 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, _FonteTimesNewRomanValorFont, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade, _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            e.Graphics.DrawString(UTEIS.UteisEmpresa.Telefone, _Fontecourierpos, Brushes.Black, leftMargin + 100, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("CARTAO SMART - TRICARD", _FonteTimesNewRomanBoldFont, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("TERMINAL : " + POJOS.ConfigFrenteCaixa.IdTerminal.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("OPERADOR : " + POJOS.ConfigFrenteCaixa.IdOperador.ToString() + " - " + POJOS.ConfigFrenteCaixa.NomeOperador.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString("DATA.... : " + UteisForms.DataServidor().ToString().Substring(0, 10), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;
            e.Graphics.DrawString("HORA.....: " + UteisForms.HoraServidor().ToString().Substring(0, 8), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 30;

            e.Graphics.DrawString("VALOR", _FonteTimesNewRomanBoldFont, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString(UteisNFCe.ValorSoftWay.ToString(), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            yPos = yPos + 20;

            e.Graphics.DrawString(new string('=', 47), _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

            yPos = yPos + 100;

            e.Graphics.DrawString("________________________________________", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO CAIXA", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);

            yPos = yPos + 60;

            e.Graphics.DrawString("________________________________________", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);
            yPos = yPos + 20;
            e.Graphics.DrawString("VISTO DO SUPERVISOR", _Fontecourierpos, Brushes.Black, leftMargin + 125, yPos, format);

            // AvancaLinhas dots 20 units apart extend the receipt, as in the other two layouts.
            for (int i = 0; i < POJOS.ConfigFrenteCaixa.AvancaLinhas; i++)
            {
                yPos = yPos + 20;
                e.Graphics.DrawString(".", _Fontecourierpos, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            }
            //==================
            linesPerPage = Convert.ToInt32(e.MarginBounds.Height / _Fontecourierpos.GetHeight(e.Graphics) - 9);

            count += Convert.ToInt32(_Fontecourierpos.GetHeight(e.Graphics));
            count++;

            if (count > linesPerPage)
            {
                e.HasMorePages = true;
                return;
            }
            e.HasMorePages = false;
        }
        #endregion



        /// <summary>
        /// Raises the shared exit flag and stops timer1 when the form closes, then writes a closing
        /// separator to the log.
        /// </summary>
        private void FrmTEFTransacao_FormClosing(object sender, FormClosingEventArgs e)
        {
            POJOS.ConfigFrenteCaixa.SairFluxoTEF = true;

            UteisForms.ArquivoLog(LogTEF, " FrmTEFTransacao_FormClosing ---  Fechando formulario ");
            timer1.Enabled = false;
            UteisForms.ArquivoLog(LogTEF, " ------------------------------------------------------------------------------------ ");
        }

        /// <summary>
        /// Pressing Enter compares the box text with a fixed literal. On a match and a Yes answer,
        /// it raises the exit flag and confirms through botaoConfirma, skipping the approval check
        /// that Ctrl+F applies.
        /// </summary>
        private void ctl_destrava_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                if(ctl_destrava.Text == "%Dia#")
                {
                    DialogResult dlg = MessageBox.Show("Deseja CONFIRMAR a operação ? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dlg == DialogResult.Yes)
                    {
                        UteisForms.ArquivoLog(LogTEF, " Control + F - IdTransacaoTef = " + _IdTransacaoTef.ToString());
                        POJOS.ConfigFrenteCaixa.SairFluxoTEF = true;
                        botaoConfirma();
                    }
                }
            }
        }

        /// <summary>
        /// Watches timerTEF. Once RunWorkerCompleted has stopped it, this tick waits one second on
        /// the UI thread and then disposes the form.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if(timerTEF.Enabled == false)
            {
                UTEIS.UteisForms.ArquivoLog(LogTEF, " timer1_Tick ---  antes Thread.Sleep(1000) ");
                System.Threading.Thread.Sleep(1000);

                UTEIS.UteisForms.ArquivoLog(LogTEF, " timer1_Tick ---  antes this.Dispose()");
                this.Dispose();
            }
        }

        /// <summary>
        /// Releases the components container, which owns both timers, before the base form releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup. It sets timerTEF to 10 ms, leaves timer1 at its default interval,
        /// enables worker cancellation, keeps the amount field, QR box, Esc hint and unlock box
        /// hidden, and turns on KeyPreview so the form's KeyDown sees every key first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerTEF = new System.Windows.Forms.Timer(this.components);
            this.lblMensagens = new System.Windows.Forms.Label();
            this.ctl_valor_transacao = new MaskedNumber.MaskedNumber();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.imageQrCode = new System.Windows.Forms.PictureBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lblMensagemCancelamento = new System.Windows.Forms.Label();
            this.ctl_destrava = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // timerTEF
            // 
            this.timerTEF.Interval = 10;
            this.timerTEF.Tick += new System.EventHandler(this.timerTEF_Tick);
            // 
            // lblMensagens
            // 
            this.lblMensagens.BackColor = System.Drawing.Color.OliveDrab;
            this.lblMensagens.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagens.ForeColor = System.Drawing.Color.White;
            this.lblMensagens.Location = new System.Drawing.Point(0, 494);
            this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.Size = new System.Drawing.Size(878, 46);
            this.lblMensagens.TabIndex = 223;
            this.lblMensagens.Text = "Mensagens do Sistema";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_valor_transacao
            // 
            this.ctl_valor_transacao.CustomFormat = "0:0";
            this.ctl_valor_transacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_valor_transacao.Format = MaskedNumberFormat.Decimal;
            this.ctl_valor_transacao.Location = new System.Drawing.Point(621, 430);
            this.ctl_valor_transacao.Name = "ctl_valor_transacao";
            this.ctl_valor_transacao.Size = new System.Drawing.Size(77, 26);
            this.ctl_valor_transacao.TabIndex = 224;
            this.ctl_valor_transacao.Text = "0,00";
            this.ctl_valor_transacao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_transacao.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(55, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 73);
            this.label1.TabIndex = 238;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Verdana", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(132, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(627, 115);
            this.label2.TabIndex = 239;
            this.label2.Text = "Transferência Eletrônica de Fundos";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Verdana", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(132, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(627, 87);
            this.label3.TabIndex = 240;
            this.label3.Text = "TEF";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageQrCode
            // 
            this.imageQrCode.BackColor = System.Drawing.Color.Transparent;
            this.imageQrCode.Location = new System.Drawing.Point(219, 21);
            this.imageQrCode.Name = "imageQrCode";
            this.imageQrCode.Size = new System.Drawing.Size(450, 450);
            this.imageQrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imageQrCode.TabIndex = 242;
            this.imageQrCode.TabStop = false;
            this.imageQrCode.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lblMensagemCancelamento
            // 
            this.lblMensagemCancelamento.AutoSize = true;
            this.lblMensagemCancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagemCancelamento.Location = new System.Drawing.Point(290, 474);
            this.lblMensagemCancelamento.Name = "lblMensagemCancelamento";
            this.lblMensagemCancelamento.Size = new System.Drawing.Size(302, 20);
            this.lblMensagemCancelamento.TabIndex = 243;
            this.lblMensagemCancelamento.Text = "Pressione <ESC> p/ Cancelar a operação";
            this.lblMensagemCancelamento.Visible = false;
            // 
            // ctl_destrava
            // 
            this.ctl_destrava.Location = new System.Drawing.Point(681, 511);
            this.ctl_destrava.Name = "ctl_destrava";
            this.ctl_destrava.PasswordChar = '#';
            this.ctl_destrava.Size = new System.Drawing.Size(186, 20);
            this.ctl_destrava.TabIndex = 244;
            this.ctl_destrava.UseSystemPasswordChar = true;
            this.ctl_destrava.Visible = false;
            this.ctl_destrava.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_destrava_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmTEFTransacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(879, 540);
            this.ControlBox = false;
            this.Controls.Add(this.ctl_destrava);
            this.Controls.Add(this.lblMensagemCancelamento);
            this.Controls.Add(this.imageQrCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctl_valor_transacao);
            this.Controls.Add(this.lblMensagens);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FrmTEFTransacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Activated += new System.EventHandler(this.FrmTEFTransacao_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTEFTransacao_FormClosing);
            this.Load += new System.EventHandler(this.FrmTEFTransacao_Load);
            this.Shown += new System.EventHandler(this.FrmTEFTransacao_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTEFTransacao_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageQrCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
