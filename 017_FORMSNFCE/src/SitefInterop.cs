/*
 * Wraps the CliSiTef native library for TEF payments. It declares the library's exported
 * functions, sets up the connection, and runs interactive functions through a loop. The loop calls
 * ContinuaFuncaoSiTefInterativo until the return code stops being 10000. At each step one shared
 * 20000-byte buffer goes to RotinaResultado when the command is 0; it copies the returned field
 * into static UteisTef or UteisNFCe properties. For any other command the buffer goes to
 * RotinaColeta, which shows text, opens dialogs and writes the answer back into the same buffer.
 * Every step is logged, and static counters plus ConfigFrenteCaixa flags carry state across steps
 * and instances.
 */
using System;
using POJOS;
using UTEIS;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

namespace FORMSNFCE
{
    /// <summary>
    /// Collection state lives in instance fields that every step of a run reuses. The wait counters
    /// and the configuration flag are static and shared by all instances.
    /// </summary>
    public class CliSitefAPI
    {
        /// <summary>
        /// Holds the last library text longer than three characters. Command 51, and command 52's
        /// numbered processing text, replace it whatever its length. Venda passes it to
        /// SetarMensagem after each collection step. It starts empty.
        /// </summary>
        public string MensagemTef = ""; 

        
        #region "InicializarSitef"
        
        /// <summary>      
        /// Inicia a biblioteca de integração SiTef       
        /// </summary>  
        ///  + [in]  pEnderecoIP  203.0.113.11:123  
        /// + [in]  pCodigoLoja 123
        /// + [in]  pNumeroTerminal  123456
        /// + [in]  ConfiguraResultado   0 sem retorno para automação, 1 com retorno para automação
        /// + [in]  Variáveis para customização do CliSiTef.
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int ConfiguraIntSiTefInterativo(byte[] pEnderecoIP,
                                                      byte[] pCodigoLoja,
                                                      byte[] pNumeroTerminal,
                                                      short ConfiguraResultado);
        /// <summary>
        /// Configura calls this one. Every byte[] text argument here is built by the callers as
        /// ASCII bytes with a trailing '\0', so the library sees a C string. Encoding.ASCII turns
        /// any character above 127 into '?'.
        /// </summary>
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int ConfiguraIntSiTefInterativoEx(byte[] pEnderecoIP,
                                                        byte[] pCodigoLoja,
                                                        byte[] pNumeroTerminal,
                                                        short ConfiguraResultado, byte[] pRestricoes);

        #endregion

        #region "IncluirTransacaoSitef" 
        /// <summary>  
        /// Chama a função que inicia uma transação SiTef  
        /// </summary>  
        /// <param name="Funcao">código refente a função a ser chamada</param>  
        /// <param name="pValor">Valor a ser processado</param>  
        /// <param name="pCupomFiscal">Código da cupom fiscal</param>  
        /// <param name="pDataFiscal">Data do cupom fiscal</param>  
        /// <param name="pHorario">Horario atual</param>  
        /// <param name="pOperador">Nome do Operador</param>  
        /// <param name="pRestricoes">Identificador de desabilitação de campo de coleta</param> 
        /// <returns></returns>
        [DllImport("CliSitef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int IniciaFuncaoSiTefInterativo(int Funcao,
                                                      byte[] pValor,
                                                      byte[] pCupomFiscal,
                                                      byte[] pDataFiscal,
                                                      byte[] pHorario,
                                                      byte[] pOperador,
                                                      byte[] pRestricoes); 

        #endregion

        #region "ContinuarFuncaoSiTef"
        /// <summary>
        /// Função que continua as funções após a Inicialização pela função
        /// </summary> 
        /// <param name="pComando">Utilizado pelo CliSiTef para informar o tipo de comando que será executado pela automação comercial</param> 
        /// <param name="pTipoCampo">Indica o tipo de captura a ser feita do campo.</param> 
        /// <param name="pTamMinimo">Representa o número mínimo de caracteres a serem lidos.</param>     
        /// <param name="pTamMaximo">Representa a Informa o tamanho máximo de informação a ser lido. </param>  
        /// <param name="pBuffer">Detalhes variáveis das funções</param>  
        /// <param name="TamBuffer">Longitude da variável de buffer</param>  
        /// <param name="Continua">Usado com o objetivo de informar retorno do comando executado.</param> 
        /// <returns></returns>
        [DllImport("CliSitef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int ContinuaFuncaoSiTefInterativo(ref int pComando,
                                                        ref int pTipoCampo,
                                                        ref short pTamMinimo,
                                                        ref short pTamMaximo,
                                                        byte[] pBuffer,
                                                        int TamBuffer,
                                                        int Continua);
        #endregion

        #region "EnviaRecebeSitefdireto"
        /// <summary>      
        /// Faz o envio de uma transação recebendo uma resposta direta do servidor.      
        /// </summary>      
        /// <param name="RedeDestino">Rede destino da transação, consultar tabela no anexo 1 para descrição de cada rede.<br/>Valor 0 indica para gateway.</param>      
        /// <param name="FuncaoSiTef">Código da transação a ser enviada.<br/>Verifique na tabela no anexo 1 </param>      
        /// <param name="OffsetCartao">Posição dentro do parâmetro pDadosTX que será colocado ou retirado o número do cartão.</param>      
        /// <param name="pDadosTx"></param>      
        /// <param name="TamDadosTx">Tamanho do campo pDadosTx.</param>      
        /// <param name="pDadosRx">Área de memória que receberá os dados do servidor.</param>      
        /// <param name="TamMaxDadosRx">Tamanho reservado para o campo pDadosRx.On</param>      
        /// <param name="pCodigoResposta">Reservado para usuários que navegam por débito. Deve ser ignorado em futuras versões;</param>      
        /// <param name="TempoEsperaRx">Reservado para usuários que navegam por débito. Deve ser ignorado em futuras versões.</param>      
        /// <param name="pNumeroCupon">Número do cupom fiscal.</param>      
        /// <param name="pDataFiscal">Data atual no formato ddmmyyyy.</param>      
        /// <param name="pHorario">Horário atual no formato hhmmss.</param>      
        /// <param name="pOperador">Identificação do caixa.</param>      
        /// <param name="TipoTransacao">0 = Processo TEF direto, 1 = Processo TEF direto só na rede Sitef, 2 = Processo TEF direto só na rede Hiper/SoftWay</param>      
        /// <returns></returns>      
        ///     
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int EnviaRecebeSiTefDireto(short RedeDestino,
                                                    short FuncaoSiTef,
                                                    short OffsetCartao,
                                                    byte[] pDadosTx,
                                                    short TamDadosTx,
                                                    byte[] pDadosRx,
                                                    short TamMaxDadosRx,
                                                    short[] pCodigoResposta,
                                                    short TempoEsperaRx,
                                                    byte[] pNumeroCupon,
                                                    byte[] pDataFiscal,
                                                    byte[] pHorario,
                                                    byte[] pOperador,
                                                    short TipoTransacao);
        #endregion

        #region "ConfirmationPinpad"

        /// <summary>
        /// atende ao comando para leitura de uma mensagem no PinPad que só pode ser interrompida pelo cliente.
        /// </summary>
        /// <param name="pMsgDisplay">Variável de transferência de dados entre a automação comercial e o PinPad.</param>
        /// <returns></returns>
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int LeSimNaoPinPad(byte[] pMsgDisplay);

        #endregion

        #region "OpenPinPad"

        /// <summary>
        /// Envia solicitação de abertura do PinPad
        /// </summary>
        /// <returns></returns>
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int AbrePinPad();

        #endregion

        #region "ClosePinPad"

        /// <summary>
        /// Envia solicitação de fechamento do PinPad
        /// </summary>
        /// <returns></returns>
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int FechaPinPad();

        #endregion

        #region "GetCardPinPad"

        /// <summary>
        /// atende ao comando para leitura de um cartão no PinPad.
        /// </summary>
        /// <param name="pMsgDisplay">Variável de transferência de dados entre a automação comercial e o PinPad.</param>
        /// <param name="trilha1">pMsgDisplay 1ª trilha do cartão.</param>
        /// <param name="trilha2">pMsgDisplay 2ª trilha do cartão.</param>
        /// <returns></returns>
        [DllImport("CliSiTef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int LeCartaoDireto(byte[] pMsgDisplay, byte[] trilha1, byte[] trilha2);

        #endregion

        #region "FinishFunction"

        /// <summary>
        /// Finaliza a transação atual indicada no parâmetro função. Havendo necessidade de outras transações de confirmação ou cancelamento da transação atual, 
        /// a rotina ContinuaFuncaoSiTefInterativo deve ser utilizada na sequência da finalização da transação anterior. 
        /// </summary>
        /// <param name="Funcao">Código correspondente a função,  deve ser o mesmo da função encerrada.</param>
        /// <param name="pCupomFiscal">Código da transação, deve ser o mesmo utilizado na função encerrada.</param>
        /// <param name="pDataFiscal">Data da transação, deve ser o mesmo utilizado na função encerrada.</param>
        /// <param name="pHorario">Hora da transação, deve ser o mesmo utilizado na função encerrada.</param>
        /// <param name="pRestricoes">Identificador de desabilitação de campo de coleta</param>
        /// <returns></returns>
        [DllImport("CliSitef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int FinalizaFuncaoSiTefInterativo(int Funcao,
                                                        byte[] pCupomFiscal,
                                                        byte[] pDataFiscal,
                                                        byte[] pHorario,
                                                        byte[] pRestricoes);

        #endregion

        #region "FinishTransaction"

        /// <summary>
        /// Finaliza a transação atual indicada no parâmetro função. Havendo necessidade de outras transações de confirmação ou cancelamento da transação atual, 
        /// a rotina ContinuaFuncaoSiTefInterativo deve ser utilizada na sequência da finalização da transação anterior. 
        /// </summary>
        /// <param name="Funcao">Código correspondente a função,  deve ser o mesmo da função encerrada.</param>
        /// <param name="pCupomFiscal">Código da transação, deve ser o mesmo utilizado na função encerrada.</param>
        /// <param name="pDataFiscal">Data da transação, deve ser o mesmo utilizado na função encerrada.</param>
        /// <param name="pHorario">Hora da transação, deve ser o mesmo utilizado na função encerrada.</param>
        /// <returns></returns>
        [DllImport("CliSitef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int FinalizaTransacaoSiTefInterativo(int Funcao,
                                                        byte[] pCupomFiscal,
                                                        byte[] pDataFiscal,
                                                        byte[] pHorario);

        #endregion

        #region "ValidaCampoBarrasInstance1"
        /// <summary>
        /// Função que valida código de barras
        /// </summary>
        /// <param name="Dados">Dados recebido</param>
        /// <param name="Tipo">Tipo</param>
        /// <returns></returns>
        [DllImport("CliSitef32I.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int ValidaCampoCodigoEmBarras(byte[] Dados, byte[] Tipo);

        #endregion

        #region "Varáveis"
        /// <summary>
        /// Variaveis Auxiliares
        /// </summary>        
        private string vColetaCampo = "";
        /// <summary>
        /// Text drawn by printDocument_PrintPage.
        /// </summary>
        private string Impressao = "";
        /// <summary>
        /// Set by command 4 and cleared by command 14. Command 21 shows it as the menu title.
        /// </summary>
        private string CabecalhoMenu = "";
        private string CaminhoMensagem = Application.StartupPath + "\\MensagemTef.txt";
        /// <summary>
        /// The log file name takes the server date once, when the object is built: the first ten
        /// characters of its text with slashes removed. One instance therefore keeps writing to the
        /// same file for its whole life.
        /// </summary>
        private string ArquivoMensagem = Application.StartupPath + "\\log_tef\\" + "LogTef-" + UteisForms.DataServidor().ToString().Substring(0,10).Replace("/","") + ".txt";
        /// <summary>
        /// Parent for menu dialogs. MostrarMenuTefSeguro marshals a dialog onto this form's thread
        /// when it was created on another.
        /// </summary>
        Form _ownerForm;        
        /// <summary>
        /// Captured by command 20 when the text starts with VENCIMENTO. The VALOR ORIGINAL dialog
        /// of function 310 shows it.
        /// </summary>
        private string vVencimento = "";
        /// <summary>
        /// Amount text built in the TOTAL branches of commands 31 to 34, then parsed with
        /// Convert.ToDecimal into UteisNFCe.ValorBoleto.
        /// </summary>
        private string vValorPagoBoleto = "";
        /// <summary>
        /// Result 591 stores the amount here with a comma before its last two digits, then parses
        /// it into UteisNFCe.ValorRecarga.
        /// </summary>
        private string vValoRecarga = "";
        /// <summary>
        /// Filled by result 2971. CapturaCpfPinPad clears it on entry and ends its loop once it is
        /// non-empty.
        /// </summary>
        private string retornoCPFDigitado = "";
        private FrmMenuTef frmMenuTef;
        /// <summary>
        /// Commands 20 and 31 to 34 compare it with 310 to choose the branch that uses vVencimento
        /// and the UteisNFCe title values. Result logs also print it.
        /// </summary>
        private int _Funcao;
        /// <summary>
        /// Set by result 156 when the network name is one of two listed names. Result 601 then
        /// writes its amount to UteisNFCe.ValorSoftWay instead of the title values. Once true, it
        /// stays true for the rest of this instance's life.
        /// </summary>
        private bool CartaoSoftWay = false;
        #endregion

        #region "configurações"
        
        /// <summary>
        /// Counts back-to-back command-23 waits. Any other command resets it, and so does
        /// ResetContadores. It is static, so every instance shares the count.
        /// </summary>
        private static int nVezes = 0;
        /// <summary>
        /// Numbers the 'EM PROCESSAMENTO...' messages of command 52. Command 50 and ResetContadores
        /// reset it.
        /// </summary>
        private static int nTentativaPix = 0;

        /// <summary>
        /// Menu dialogs are parented to this form and marshalled to its thread when needed. If it
        /// is left null, they open unowned on the calling thread.
        /// </summary>
        public Form OwnerForm
        {
            get { return _ownerForm; }
            set { _ownerForm = value; }
        }

        // Estado do SITEF
        private static int _tamanhoRecebido = 0;
        /// <summary>
        /// True only when the latest Configura call returned 0.
        /// </summary>
        private static bool _configurado = false;
        private static byte[] _recebido = new byte[20000];

        /// <summary>
        /// Clears both static counters, so the next run starts its 32-wait limit and its processing
        /// numbering from zero.
        /// </summary>
        public static void ResetContadores()
        {
            nVezes = 0;
            nTentativaPix = 0;
        }

        /// <summary>
        /// Receives the message of each step of a Venda run: the last text the library showed and the command number.
        /// </summary>
        public delegate void DelegateMensagem(string mensagem, int tipoComando);
        /// <summary>
        /// Optional. Venda checks it for null before each call and raises it only for collection
        /// steps, never for results.
        /// </summary>
        public DelegateMensagem SetarMensagem;

        /// <summary>
        /// Runs one interactive CliSiTef function (sale, cancellation, administrative menu) to its end and returns
        /// the library's final code (0 = done). Each step's message goes to SetarMensagem; the loop stops as CapturaCpfPinPad's does.
        /// </summary>
        public int Venda(int funcao, string valor, string cupomFiscal, string dataFiscal, string horario, string operador, string restricoes)
        {
            // continua starts at 0 and carries the previous collection's answer into the next
            // ContinuaFuncaoSiTefInterativo call.
            int pCommando = 0, pTipoCampo = 0, continua = 0;
            short pTamMinimo = 0, pTamMaximo = 0;
            // One buffer serves both directions: the library writes its text into it and
            // RotinaColeta writes the answer back. Its 20000-byte size must match the zeroing
            // loops in RotinaColeta.
            byte[] pDadosComando = new byte[20000];
            // A first return of 10000 means the function wants continuation. Any other value skips
            // the loop and is returned as it is.
            int vRetorno = IniciaFuncaoSiTefInterativo(funcao, Encoding.ASCII.GetBytes(valor + '\0'), Encoding.ASCII.GetBytes(cupomFiscal + '\0'),
                Encoding.ASCII.GetBytes(dataFiscal + '\0'), Encoding.ASCII.GetBytes(horario + '\0'), Encoding.ASCII.GetBytes(operador + '\0'), Encoding.ASCII.GetBytes(restricoes + '\0'));
            // Logged before the loop, so runs that never enter it are still traced.
            UteisForms.ArquivoLog(ArquivoMensagem, "Venda - funcao " + funcao.ToString() + " - inicio : " + vRetorno.ToString());
            while (vRetorno == 10000)
            {
                // Each call fills pCommando, pTipoCampo, the size limits and the buffer. The
                // buffer is processed even when this call returns a final code, because the loop
                // condition is checked only at the top.
                vRetorno = ContinuaFuncaoSiTefInterativo(ref pCommando, ref pTipoCampo, ref pTamMinimo, ref pTamMaximo, pDadosComando, pDadosComando.Length, continua);
                // Command 0 carries a result field identified by pTipoCampo. RotinaResultado's
                // return value is not used.
                if (pCommando == 0)
                    RotinaResultado(pTipoCampo, pDadosComando);
                else
                {
                    // The same array is passed twice, once as the collection buffer and once as
                    // the field buffer.
                    int colet = RotinaColeta(pCommando, pTipoCampo, ref pTamMinimo, ref pTamMaximo, pDadosComando, pDadosComando);
                    // -6 replaces the library's code and ends the loop after this pass.
                    if (colet == -6) vRetorno = colet;
                    // Only an answer of 1 goes back as 1; 0, -1 and any other value go back as 0.
                    // Example: the 32nd consecutive command-23 wait returns -1, and the next call
                    // still receives 0.
                    continua = colet == 1 ? 1 : 0;
                    // Raised with the current MensagemTef. If this step's text was three
                    // characters or fewer, that may still be an earlier text.
                    if (SetarMensagem != null) SetarMensagem(MensagemTef, pCommando);
                }
                // Checked after every step, results included. An outside request to leave ends the
                // loop with -2 without any further library call here.
                if (ConfigFrenteCaixa.SairFluxoTEF == true) vRetorno = -2;
            }
            UteisForms.ArquivoLog(ArquivoMensagem, "Venda - funcao " + funcao.ToString() + " - retorno (final) : " + vRetorno.ToString());
            return vRetorno;
        }

        /// <summary>
        /// Mostra o form de TEF garantindo a execução na thread da UI quando necessário
        /// </summary>
        private void MostrarMenuTefSeguro()
        {
            // Invoke blocks until the delegate finishes, so the modal dialog has closed and
            // txtColeta holds the answer before the caller reads it. Without an owner, or when no
            // marshalling is needed, the dialog opens on the calling thread with no owner.
            if (_ownerForm != null && _ownerForm.InvokeRequired)
            {
                _ownerForm.Invoke(new MethodInvoker(() =>
                {
                    frmMenuTef.ShowDialog(_ownerForm);
                }));
            }
            else
            {
                frmMenuTef.ShowDialog();
            }
        }
        
        private void msgTef_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the same continuation loop as Venda but returns the CPF text delivered by result
        /// 2971. It returns an empty string when the loop ends any other way. It adds a 60-second
        /// limit on one unbroken wait and never raises SetarMensagem.
        /// </summary>
        public string CapturaCpfPinPad(int funcao,
                                string valor,
                                string cupomFiscal,
                                string dataFiscal,
                                string horario,
                                string operador,
                                string restricoes)

        {
            // Cleared first so a value left from an earlier run cannot end this one at once.
            retornoCPFDigitado = "";
            string isso = "";
            int pCommando = 0;
            int pTipoCampo = 0;
            int colet = 0;
            short pTamMinimo = 0;
            short pTamMaximo = 0;
            
            byte[] pvalor = Encoding.ASCII.GetBytes(valor + '\0');
            byte[] pCupomFiscal = Encoding.ASCII.GetBytes(cupomFiscal + '\0');
            byte[] pDataFiscal = Encoding.ASCII.GetBytes(dataFiscal + '\0');
            byte[] pHorario = Encoding.ASCII.GetBytes(horario + '\0');
            byte[] pOperador = Encoding.ASCII.GetBytes(operador + '\0');
            byte[] prestricoes = Encoding.ASCII.GetBytes(restricoes + '\0');
            int continua_venda = 0;
            byte[] pDadosComando = new byte[20000];
            // Started with the same zero-terminated ASCII arguments as Venda.
            int vRetorno = IniciaFuncaoSiTefInterativo(funcao, pvalor, pCupomFiscal, pDataFiscal, pHorario, pOperador, prestricoes);
            UteisForms.ArquivoLog(ArquivoMensagem, "Venda - while - (entrou)");

            // Validação de tempo para sair do while e finalizar operação TEF
            TimeSpan HoraAtual;
            // The wait clock keeps only hours, minutes and seconds, parsed from the first eight
            // characters of the hh:mm:ss text. For example, 10:15:30 becomes a TimeSpan of 10 h 15
            // min 30 s.
            HoraAtual = UteisForms.HoraServidor();
            string teste = HoraAtual.ToString().Substring(0, 8);
            TimeSpan tempoInicial = new TimeSpan(Convert.ToInt32(teste.Substring(0, 2)), Convert.ToInt32(teste.Substring(3, 2)), Convert.ToInt32(teste.Substring(6, 2)));

            while (vRetorno == 10000)
            {

                //*** ContinuaFuncaoSiTefInterativo ***
                vRetorno = ContinuaFuncaoSiTefInterativo(ref pCommando, ref pTipoCampo, ref pTamMinimo,
                    ref pTamMaximo, pDadosComando, pDadosComando.Length, continua_venda);
                UteisForms.ArquivoLog(ArquivoMensagem, "dentro  While - Comando: " + pCommando.ToString()+ " -  TipoComando:  " + pTipoCampo.ToString() + " -  TipoComando:  " + pTipoCampo.ToString() + " -  retorno :  " + vRetorno.ToString() + " ConfigFrenteCaixa.SairFluxoTEF = " + ConfigFrenteCaixa.SairFluxoTEF.ToString());
                

                // Only command 23 with field type -1 counts as waiting. Every other step restarts
                // the clock in the else branch, so the limit covers one uninterrupted wait.
                if (pCommando == 23 && pTipoCampo == -1)
                {
                    HoraAtual = UteisForms.HoraServidor();
                    string teste1 = HoraAtual.ToString().Substring(0, 8);
                    TimeSpan tempAtual = new TimeSpan(Convert.ToInt32(teste1.Substring(0, 2)), Convert.ToInt32(teste1.Substring(3, 2)), Convert.ToInt32(teste1.Substring(6, 2)));

                    // Example: a clock set at 10:00:00 and a step at 10:01:01 give 61 seconds,
                    // which is over 60, so the loop ends with -2. A step exactly 60 seconds in
                    // still continues.
                    TimeSpan idt = tempAtual.Subtract(tempoInicial);
                    int segundos = (int)idt.TotalSeconds;

                    if (segundos > 60)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Venda - tempo expirado " + segundos.ToString());

                        vRetorno = -2;
                    }
                }
                else
                {
                    HoraAtual = UteisForms.HoraServidor();
                    teste = HoraAtual.ToString().Substring(0, 8);
                    tempoInicial = new TimeSpan(Convert.ToInt32(teste.Substring(0, 2)), Convert.ToInt32(teste.Substring(3, 2)), Convert.ToInt32(teste.Substring(6, 2)));
                }
                //*** RetornaResultado ***

                if (pCommando == 0)
                {
                    // RotinaResultado fills retornoCPFDigitado for field 2971. Once that is
                    // non-empty its text is kept, and 1001 ends the loop.
                    colet = RotinaResultado(pTipoCampo, pDadosComando);
                    if (pTipoCampo == 2971 && retornoCPFDigitado != "")
                    {
                        isso = retornoCPFDigitado;
                        vRetorno = 1001;
                    }
                }
                else
                {
                    colet = RotinaColeta(pCommando, pTipoCampo, ref pTamMinimo,
                          ref pTamMaximo, pDadosComando, pDadosComando);
                    // Same continuation rules as Venda: -6 ends the loop, and only an answer of 1
                    // is passed back as 1.
                    if (colet == -6)
                    {
                        vRetorno = colet;

                    }
                    if (colet == 1)
                    {
                        continua_venda = colet;
                    }
                    else
                    {
                        continua_venda = 0;
                    }
                }
                // Overrides any earlier code, including 1001. isso already holds any CPF received,
                // so that text is still returned.
                if (ConfigFrenteCaixa.SairFluxoTEF == true)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Venda - ConfigFrenteCaixa.SairFluxoTEF == true :");
                    vRetorno = -2;

                }

            }//*** Fim while ***
            UteisForms.ArquivoLog(ArquivoMensagem, "Venda - While - (saiu) - retorno (final) : " + vRetorno.ToString());
            // The final code is only logged. Callers see an empty string on every outcome except a
            // received CPF.
            return isso;
        }

        #endregion

        #region "Métodos"
        /// <summary>
        /// Configura a comunicação e funções da Sitef
        /// </summary>
        /// <param name="endereco">IP de conexão com Sitef</param>
        /// <param name="loja">Código da loja</param>
        /// <param name="terminal">Número do Terminal</param>
        /// <returns>retorna código referente a operação</returns>
       public int Configura(string endereco, string loja, string terminal)
        {
            // Bracketed parameter string for the Ex call, carrying UteisEmpresa.Cnpj in its
            // ParmsClient entry; the rest is fixed text.
            string restricoes = "[VersaoAutomacaoCielo=DIAMANTE10][ParmsClient=1=" + UteisEmpresa.Cnpj + ";2=00000000000000];{DevolveStringQRCode=1}";
            byte[] pEnderecoIP = Encoding.ASCII.GetBytes(endereco + '\0');
            byte[] pCodigoLoja = Encoding.ASCII.GetBytes(loja + '\0');
            byte[] pNumeroTerminal = Encoding.ASCII.GetBytes(terminal + '\0');
            byte[] pRestricoes = Encoding.ASCII.GetBytes(restricoes + '\0');
            try
            {
                // Passes ConfiguraResultado 0. A return of 0 sets _configurado; any other code
                // clears it and is returned for the caller to translate, for instance with
                // RetornoErroSITEF.
                int sRetorno = ConfiguraIntSiTefInterativoEx(pEnderecoIP, pCodigoLoja, pNumeroTerminal, 0, pRestricoes);
                _configurado = sRetorno == 0;
                return sRetorno;
            }
            catch (Exception ex)
            {
                // A failure to load or call the DLL surfaces as an exception here. It is shown to
                // the operator and turned into -999, which RetornoErroSITEF maps to an empty text.
                FrmMensagem.Erro("Inicialização TEF \n" + ex.Message, "Erro");
            }
            return -999;
        }



        /// <summary>
        /// Gera Arquivo de mensagem com texto informativo
        /// </summary>
        /// <param name="Caminho">Caminho onde será armazenado o arquivo</param>
        /// <param name="Mensagem">Mensagem a ser inserida no arquivo</param>
        private void GeraMensagem(String Caminho, String Mensagem)
        {
            // File.Create truncates an existing file, so either branch leaves the file holding
            // only this message and a line break. Errors go to a message box and are not thrown.
            try
            {
                if (!File.Exists(Caminho))
                {
                    using (FileStream fs = File.Create(Caminho))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(Mensagem);
                        }
                    }
                }
                else
                {
                    using (FileStream fs = File.Create(Caminho))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine(Mensagem);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }
        /// <summary>  
        /// Função que executa a primeira rotina   
        /// </summary>  
        /// <param name="tipoCampo">Identificação do tipo do campo</param>   
        /// <param name="buffer">Detalhes vaiáveis de acordo com o campo</param> 
        /// <returns></returns> 
        private int RotinaResultado(int tipoCampo, byte[] buffer)
        {
            // The buffer is read up to its first zero byte. With no zero byte, IndexOf returns -1
            // and Substring throws, and the exception leaves the run.
            string saida = Encoding.UTF8.GetString(buffer);
            saida = saida.Substring(0, saida.IndexOf('\0'));
            UteisForms.ArquivoLog(ArquivoMensagem, "FORA SWITCH - Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
            
            // Each known field type copies its text into a static property. Nothing is written
            // back to the buffer, and every path returns 0.
            switch (tipoCampo)
            {
                case 1:
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        break;
                    }
                case 21:
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        break;
                    }
                case 29:
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        break;
                    }
                case 101:
                    {


                        // Fields 101 and 102 keep their whole text.
                        UteisTef.CodModalidade = saida.ToString();
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        break;
                    }
                case 102:
                    {
                        UteisTef.TipoModalidade = saida.ToString();
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Funcao =  " + _Funcao + "  Mensagem : " + saida.ToString());

                        break;
                    }
                case 121:
                    {

                        // Field 121 goes to ComprovanteCliente and field 122 to
                        // ComprovanteEstabelecimento, each replacing the previous value.
                        UteisTef.ComprovanteCliente = saida.ToString();
                        UteisForms.ArquivoLog(ArquivoMensagem, "UteisTef.ComprovanteCliente - Tipo comando : " + tipoCampo.ToString() + " Funcao =  " + _Funcao + "  Mensagem : " + saida.ToString());

                        break;
                    }
                case 122:
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "UteisTef.ComprovanteEstabelecimento  - Tipo comando : " + tipoCampo.ToString() + " Funcao =  " + _Funcao + "  Mensagem : " + saida.ToString());
                        UteisTef.ComprovanteEstabelecimento = saida.ToString();
                        break;
                    }
                case 130:
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Fields 130 and 131 both write CodRede, so whichever arrives later is
                        // kept. The text needs at least five characters, or Substring throws out
                        // of the run.
                        UteisTef.CodRede = saida.ToString().Substring(0, 5);
                        break;
                    }
                case 131:
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        UteisTef.CodRede = saida.ToString().Substring(0, 5);
                        break;
                    }
                case 132:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Keeps the first five characters of field 132, with the same
                        // five-character minimum.
                        UteisTef.CodBandeira = saida.ToString().Substring(0, 5);
                        break;
                    }
                case 133:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Texts longer than nine characters keep their first ten, shorter ones
                        // their first six. Example: 123456789012 keeps 1234567890, and 1234567
                        // keeps 123456. A text under six characters throws. Fields 134 and 135
                        // follow the same rule.
                        if (saida.ToString().ToString().Length > 9)
                        {
                            UteisTef.Nsu = saida.ToString().Substring(0, 10);
                        }
                        else { UteisTef.Nsu = saida.ToString().Substring(0, 06); }
                        break;
                    }
                case 134:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        if (saida.ToString().ToString().Length > 9)
                        {
                            UteisTef.NsuHost = saida.ToString().Substring(0, 10);
                        }
                        else { UteisTef.NsuHost = saida.ToString().Substring(0, 06); }
                        break;
                    }
                case 135:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        if (saida.ToString().ToString().Length > 9)
                        {
                            UteisTef.CodAutorizacao = saida.ToString().Substring(0, 10);
                        }
                        else { UteisTef.CodAutorizacao = saida.ToString().Substring(0, 06); }
                        break;
                    }
                case 148:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Parsed with the current culture. A non-numeric text throws out of the
                        // run.
                        UteisTef.ValorLiquido = Convert.ToDecimal(saida.ToString());
                        break;
                    }
                case 156:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // The stored name needs at least 14 characters, while the comparison below
                        // uses the whole trimmed text.
                        UteisTef.NomeRede = saida.ToString().Substring(0, 14);
                        if (saida.ToString().Trim() == "SOFTWAY" || saida.ToString().Trim() == "TRICARD")
                        {
                            CartaoSoftWay = true;
                        }
                        
                        break;
                    }
                case 591:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/valor recarga : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // The amount arrives as whole digits and is read as cents. It is formatted
                        // to ten digits, then a comma goes before the last two. Example: 1500
                        // becomes 0000001500, then 00000015,00. Convert.ToDecimal reads that as
                        // 15.00 under a culture whose decimal separator is the comma.
                        string teste = (Convert.ToDouble(saida.ToString())).ToString("0000000000");
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/valor recarga (texto): " + teste.ToString() + " Mensagem : " + saida.ToString());

                        vValoRecarga = teste.ToString().Substring(0, 8) + "," + teste.ToString().Substring(8, 2); ;

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/valor recarga : " + tipoCampo.ToString() + " Mensagem : " + vValoRecarga.ToString());

                        UteisNFCe.ValorRecarga = Convert.ToDecimal(vValoRecarga.ToString());                        

                        break;
                    }

                case 601:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        // Same digit-to-cents conversion as field 591, stored in ValorSoftWay.
                        if (CartaoSoftWay)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/cartao softway : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                            string teste = (Convert.ToDouble(saida.ToString())).ToString("0000000000");

                            UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/cartao softway (texto1): " + teste.ToString() + " Mensagem : " + saida.ToString());

                            string vValoSoftWay = teste.ToString().Substring(0, 8) + "," + teste.ToString().Substring(8, 2);

                            UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/valor cartao softway : " + tipoCampo.ToString() + " Mensagem : " + vValoRecarga.ToString());

                            UteisNFCe.ValorSoftWay = Convert.ToDecimal(vValoSoftWay.ToString());

                        }
                        else
                        {
                            // Non-numeric text leaves both title values unchanged. Numeric text
                            // sets ValorBoleto and ValorTituloRecebido to the same converted
                            // amount.
                            if (UteisForms.IsNumeric(saida.ToString()))
                            {
                                string teste = (Convert.ToDouble(saida.ToString())).ToString("0000000000");
                                UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando/valor boleto (texto1): " + teste.ToString() + " Mensagem : " + saida.ToString());

                                string vValorBoleto = teste.ToString().Substring(0, 8) + "," + teste.ToString().Substring(8, 2);
                                UteisNFCe.ValorBoleto = Convert.ToDecimal(vValorBoleto);
                                UteisNFCe.ValorTituloRecebido = Convert.ToDecimal(vValorBoleto);
                                break;
                            }
                        }

                        break;

                    }
                case 2971:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando 2971 " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // CapturaCpfPinPad reads this to end its loop.
                        retornoCPFDigitado = saida.ToString();
                        break;
                    }

                case 4029:
                    {
                        // Field 4029 only zeroes DescontoCartao; its text is logged but not kept.
                        UteisTef.DescontoCartao = 0;
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        break;
                    }

                case 4077:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Keeps the whole text, unlike field 134's cut to ten or six characters.
                        // NsuHost ends up holding whichever of the two arrives later.
                        UteisTef.NsuHost = saida.ToString();
                        break;
                    }
                // Field 120 is skipped without even a log line.
                case 120:

                    break;

                default:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        break;
                    }
            }

            return 0;
        }

        /// <summary>
        /// Imprime o texto do comprovante
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Draws the whole Impressao text inside one rectangle the size of the printable area.
            // Long text wraps within it and no further pages are requested. If sender is not a
            // PrintDocument, nothing is drawn. Errors are logged, not rethrown.
            try
            {
                PrintDocument doc = sender as PrintDocument;

                if (doc != null)
                {
                    using (Font printFont = new Font("Times New Roman", 9)) // Reduzindo o tamanho da fonte
                    {
                        using (SolidBrush brush = new SolidBrush(Color.Black))
                        {
                            e.Graphics.DrawString(Impressao, printFont, brush, new RectangleF(0, 0, doc.DefaultPageSettings.PrintableArea.Width, doc.DefaultPageSettings.PrintableArea.Height));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[ClisiTef] - Impressão  Erro Ex.:" + ex);
            }
        }
        /// <summary>  
        /// Do not use. deprecated method from previous api versions  
        /// </summary>  
        /// <param name="pOpcoes"></param>  
        /// <param name="pEscolha"></param>  
        /// <returns></returns>  
        private int TrataMenu(byte[] pOpcoes, byte[] pEscolha)
        {
            return 0;
        }
        /// <summary>   
        /// Do not use. deprecated method from previous api versions
        /// </summary>  
        /// <param name="tamanhoMinimo"></param>   
        /// <param name="tamanhoMaximo"></param>   
        /// <param name="pMensagem"></param>   
        /// <param name="pCampo"></param>  
        /// <returns></returns> 
        private int LeCampo(short tamanhoMinimo, short tamanhoMaximo, byte[] pMensagem, byte[] pCampo)
        {
            // Always returns 0. Collection cases that end here report 0, and the buffer goes back
            // as those cases left it.
            return 0;
        }
        /// <summary> 
        ///  Abre state with message pass in mensagem parameter
        /// </summary>  
        /// <param name="mensagem"></param>  
        public static void OpenForm(string Mensagem)
        {
            // Only one FrmMensagemTef is kept. An open one is focused and keeps its old text,
            // because Mensagem is used only when a new form is created. The new form is modeless,
            // so this returns at once.
            bool frmAberto = false;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is FrmMensagemTef)
                {
                    frm.Focus();
                    frmAberto = true;

                }
            }
            if (frmAberto == false)
            {
                var nFrm = new FrmMensagemTef(Mensagem);
                nFrm.Show();
            }
        }

        /// <summary>  
        /// Código referente a função a ser executada, de acordo com os valores da tabela do anexo 4.  
        /// </summary>  
        /// <param name="comando">Define o tipo de comando que será executado pela automação comercial</param>  
        /// <param name="tipoCampo">Indica o tipo de captura a ser feita do campo.</param>  
        /// <param name="pTamanhoMinimo">Indica o tamanho mínimo de informação a ser lido.</param>  
        /// <param name="pTamanhoMaximo"> Indica o tamanho máximo de informação a ser lido.</param>  
        /// <param name="pDadosComando">Buffer que recebe ou retorna informações de acordo com a função solicitada.</param>  
        /// <param name="pCampo">Campo de entrada utilizado para coleta com alguns comandos pré definidos</param>  
        /// <returns></returns> 
        private int RotinaColeta(int comando, int tipoCampo, ref short pTamanhoMinimo,
                      ref short pTamanhoMaximo, byte[] pDadosComando, byte[] pCampo)
        {
            // Same zero-byte rule as RotinaResultado: the text stops at the first zero, and a
            // buffer without one throws.
            string saida = Encoding.UTF8.GetString(pDadosComando);
            saida = saida.Substring(0, saida.IndexOf('\0'));

            // Any command other than 23 resets the wait counter, so only back-to-back waits count
            // toward its limit.
            if (comando != 23)
            {
                nVezes = 0;
                UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando (comando != 23) : " + comando.ToString() + " Mensagem : " + saida.ToString());
            }
            // Returns 0 for display-only steps and RetornoColetaTef for dialog steps. Automatic
            // steps get LeCampo's 0. It returns -1 on the 32nd consecutive wait, and for any
            // command with no case, including 50 with a field type other than 584.
            switch (comando)
            {
                case 1:
                    {
                        // Texts of three characters or fewer do not replace MensagemTef, so the
                        // last longer message stays in it.
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 2:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 3:
                    {
                        // Command 3 is only logged; nothing is shown or answered.
                        var invalid = saida.Length;
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 4:
                    {
                        // Stored as the header even when short. Command 21 shows it as the menu
                        // title and command 14 clears it.
                        CabecalhoMenu = saida.ToString();
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 11:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 12:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 13:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 14:
                    {
                        CabecalhoMenu = "";
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        return 0;
                    }
                case 20:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        string Escolha = "";
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // A text starting with VENCIMENTO must have at least 22 characters. The
                        // eleven characters from index 11 are trimmed into vVencimento.
                        if (saida.StartsWith("VENCIMENTO", StringComparison.Ordinal))
                        {
                            vVencimento = saida.Substring(11, 11).Trim();
                        }                        

                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + comando.ToString() + " Mensagem : " + saida.ToString());

                        // For _Funcao 310 no question is asked and the buffer keeps the library's
                        // own text. Otherwise the answer goes back as 0 for yes and 1 for no,
                        // after the buffer is zeroed.
                        if (_Funcao != 310)
                        {
                            if (FrmMensagem.Pergunta("Confirmar? ", "Diamante Retaguarda"))
                            {
                                Escolha = "0";
                            }
                            else
                            {
                                Escolha = "1";
                            }

                            // Zeroing all 20000 bytes clears the prompt and leaves a terminating
                            // zero after the answer. The buffer must therefore be at least that
                            // long.
                            for (int j = 0; j < 20000; j++)
                            {
                                pDadosComando[j] = Convert.ToByte(Convert.ToChar(Char.ConvertFromUtf32(0)));
                            }

                            for (int k = 0; k < Escolha.Length; k++)
                            {
                                // Convert.ToByte throws OverflowException for any character above
                                // U+00FF, so answers written this way must stay within Latin-1.
                                pDadosComando[k] = Convert.ToByte(Convert.ToChar(Escolha.Substring(k, 1)));
                            }
                        }
                        
                        return 0;
                    }
                case 21:
                    {
                        // Reset before the dialog, so the value returned is 0 unless the dialog
                        // changes RetornoColetaTef.
                        ConfigFrenteCaixa.RetornoColetaTef = 0;
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Options arrive separated by semicolons and are handed to FrmMenuTef as
                        // an array.
                        string[] opcoes = saida.Split(';');
                        frmMenuTef = new FrmMenuTef(opcoes);
                        // pTamanhoMaximo from the library caps what the operator can type.
                        frmMenuTef.txtColeta.MaxLength = pTamanhoMaximo;
                        frmMenuTef.lblMensagemTef.Text = CabecalhoMenu;
                        frmMenuTef.TopMost = true;
                        MostrarMenuTefSeguro(); // ✅ Uso do método seguro

                        // Read after the modal dialog has closed. The typed text becomes the
                        // answer written back below.
                        vColetaCampo = frmMenuTef.txtColeta.Text;

                        for (int j = 0; j < 20000; j++)
                        {
                            pDadosComando[j] = Convert.ToByte(Convert.ToChar(Char.ConvertFromUtf32(0)));
                        }

                        for (int k = 0; k < vColetaCampo.Length; k++)
                        {
                            pDadosComando[k] = Convert.ToByte(Convert.ToChar(vColetaCampo.Substring(k, 1)));

                        }

                        return ConfigFrenteCaixa.RetornoColetaTef;
                    }
                case 22:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();//Preparando para Iniciar Transacao
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // A text containing 'Servidor Ativo' also opens an information box that
                        // the operator must dismiss before the run continues.
                        if (saida.ToString().Contains("Servidor Ativo"))
                        {
                            FrmMensagem.Info(saida.ToString(), "Atenção!");
                        }


                        return 0;

                    }
                case 23:
                    {
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();//Preparando para Iniciar Transacao
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Each wait pauses one second before the counter check. By the 32nd
                        // consecutive wait, about 32 seconds have passed when -1 comes back.
                        Thread.Sleep(1000);
                        if (nVezes > 30)
                        {
                            return -1;
                        }

                        nVezes++;

                        return 0;
                    }
                case 29:
                    {
                        ConfigFrenteCaixa.RetornoColetaTef = 0;
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        //1 CAIXA SUPERMERCADO = 2967
                        //2 NÚMERO PESQUISA = 2968
                        //3 Número de caixa = 2969

                        switch (tipoCampo)
                        {
                            case 2967:
                                vColetaCampo = "7";
                                break;
                            case 2968:
                                vColetaCampo = "1";
                                break;
                            case 2969:
                                vColetaCampo = "14";
                                break;
                            case 2970:
                                vColetaCampo = "30";
                                break;
                            default:                                
                                break;
                        }


                        // Only the answer's own bytes are overwritten. Unlike the dialog cases,
                        // the rest of the buffer stays as the library filled it.
                        for (int k = 0; k < vColetaCampo.Length; k++)
                        {
                            pDadosComando[k] = Convert.ToByte(Convert.ToChar(vColetaCampo.Substring(k, 1)));
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString() + " ConfigFrenteCaixa.RetornoColetaTef =  " + ConfigFrenteCaixa.RetornoColetaTef.ToString() + "  vColetaCampo = " + vColetaCampo + " pTamanhoMinimo, pTamanhoMaximo, pCampo = " + pTamanhoMinimo.ToString() + "  - " + pTamanhoMaximo.ToString() + "  " + pCampo);

                        // LeCampo returns 0, so the prepared answer goes back with continua 0.
                        return LeCampo(pTamanhoMinimo, pTamanhoMaximo, pDadosComando, pCampo);

                    }

                case 30:
                    {
                        // Like command 21, except that the dialog label shows this step's own text
                        // instead of CabecalhoMenu.
                        ConfigFrenteCaixa.RetornoColetaTef = 0;
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        string[] opcoes = saida.Split(';');
                        frmMenuTef = new FrmMenuTef(opcoes);
                        frmMenuTef.txtColeta.MaxLength = pTamanhoMaximo;
                        frmMenuTef.lblMensagemTef.Text = saida.ToString();
                        frmMenuTef.TopMost = true;
                        MostrarMenuTefSeguro();
                        vColetaCampo = frmMenuTef.txtColeta.Text;

                        for (int j = 0; j < 20000; j++)
                        {
                            pDadosComando[j] = Convert.ToByte(Convert.ToChar(Char.ConvertFromUtf32(0)));
                        }

                        for (int k = 0; k < vColetaCampo.Length; k++)
                        {
                            pDadosComando[k] = Convert.ToByte(Convert.ToChar(vColetaCampo.Substring(k, 1)));
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString() + " vColetaCampo = " + vColetaCampo);

                        return ConfigFrenteCaixa.RetornoColetaTef;

                    }

                case 31:
                case 32:
                case 33:
                case 34:
                    {
                        ConfigFrenteCaixa.RetornoColetaTef = 0;
                        // For the 'Forneca a taxa de servico' and 'Forneca a taxa de embarque'
                        // prompts, an N in ConfiguracaoSistema.PermiteTaxaServico or PemiteSaque
                        // returns 0 at once. The buffer is left untouched and still holds the
                        // prompt.
                        if (saida.ToString() == "Forneca a taxa de servico" && ConfiguracaoSistema.PermiteTaxaServico == "N")
                        {
                            return ConfigFrenteCaixa.RetornoColetaTef;
                        }

                        if (saida.ToString() == "Forneca a taxa de embarque" && ConfiguracaoSistema.PemiteSaque == "N")
                        {
                            return ConfigFrenteCaixa.RetornoColetaTef;
                        }


                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        // Function 310 fills the answer from UteisNFCe title values or from
                        // dialogs. Every other function asks the operator through FrmMenuTef.
                        if (_Funcao == 310)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  VALOR ORIGINAL" + comando.ToString() + " Mensagem : " + saida.ToString());

                            // For the VALOR ORIGINAL prompt, the amount is typed in
                            // FrmCorrespondenteBancarioTotais, prefilled with the due date caught
                            // by command 20 and shown modally with no owner.
                            if (saida.ToString().ToUpper().Trim() == "VALOR ORIGINAL")
                            {

                                UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  VALOR ORIGINAL-entrou" + saida.ToString() + "  " + comando.ToString() + " Mensagem : " + saida.ToString());

                                FrmCorrespondenteBancarioTotais frmV1 = new FrmCorrespondenteBancarioTotais();

                                frmV1.ctl_vencimento.Text = vVencimento;
                                frmV1.ShowDialog();
                                vColetaCampo = frmV1.ctl_valor.Text;
                                UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  VALOR ORIGINAL-entrou2  - VALOR COLETA" + vColetaCampo + " CAMPO " + comando.ToString() + " Mensagem : " + saida.ToString());

                            }

                            UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  VALORTITULO " + UteisNFCe.ValorTitulo.ToString() + " CAMPO " + comando.ToString() + " Mensagem : " + saida.ToString());

                            // With a positive ValorTitulo, prompts are matched on their exact
                            // upper-case trimmed text. An unmatched prompt sends back the previous
                            // vColetaCampo.
                            if (UteisNFCe.ValorTitulo > 0)
                            {
                                UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : / VALOR DO ABATIMENTO" + comando.ToString() + " Mensagem : " + saida.ToString());

                                if (saida.ToString().ToUpper().Trim() == "VALOR DO ABATIMENTO")
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : / VALOR DO ABATIMENTO" + comando.ToString() + " Mensagem : " + saida.ToString());
                                    // Decimal values are turned into text with ToString under the
                                    // current culture before being written to the buffer.
                                    vColetaCampo = UteisNFCe.ValorTituloDesconto.ToString();
                                }
                                else if (saida.ToString().ToUpper().Trim() == "VALOR DO ACRESCIMO")
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : / VALOR DO ACRE" + comando.ToString() + " Mensagem : " + saida.ToString());
                                    vColetaCampo = UteisNFCe.ValorTituloAcrescimo.ToString();
                                }
                                else if (saida.ToString().ToUpper().Trim() == "VALOR TOTAL")
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : / VALOR TOTAL" + comando.ToString() + " Mensagem : " + saida.ToString());
                                    vColetaCampo = UteisNFCe.ValorTituloTotal.ToString();
                                }
                                else if (saida.ToString().ToUpper().Trim() == "TOTAL")
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : / TOTAL" + comando.ToString() + " Mensagem : " + saida.ToString());
                                    // The TOTAL prompt also copies ValorTituloRecebido into
                                    // ValorBoleto.
                                    vColetaCampo = UteisNFCe.ValorTituloRecebido.ToString();
                                    vValorPagoBoleto = UteisNFCe.ValorTituloRecebido.ToString();
                                    UteisNFCe.ValorBoleto = UteisNFCe.ValorTituloRecebido;
                                }
                            }
                            else
                            {
                                UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : / TOTAL2" + comando.ToString() + " Mensagem : " + saida.ToString());
                                // Without a title value, a prompt starting with TOTAL carries the
                                // amount in its own text. If RetornaSomenteValoresDecimais yields
                                // 0, the digits alone are read as cents: TOTAL 12345 gives
                                // 0000012345, then 00000123,45.
                                if (saida.ToUpper().StartsWith("TOTAL", StringComparison.Ordinal))
                                {
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  ANTES V1 / CAMPO " + comando.ToString() + " Mensagem : " + saida.ToString());
                                    decimal isValore = UteisForms.RetornaSomenteValoresDecimais(saida.ToString());
                                    string teste1 = "";
                                    if (isValore == 0)
                                    {
                                        teste1 = (Convert.ToDouble(UteisForms.SoNumeros(saida.ToString()))).ToString("0000000000");
                                        vValorPagoBoleto = teste1.ToString().Substring(0, 8) + "," + teste1.ToString().Substring(8, 2);
                                    }
                                    else { vValorPagoBoleto = isValore.ToString(); }

                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  DEPOIS V1 / CAMPO " + comando.ToString() + " Mensagem : " + saida.ToString() + " vValorPagoBoleto = " + vValorPagoBoleto);
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  APOS VALORBOLETO / CAMPO " + comando.ToString() + " Mensagem : " + saida.ToString());
                                    // The answer takes ValorTituloRecebido as it stands, before
                                    // the two lines below replace it with the amount just read.
                                    vColetaCampo = UteisNFCe.ValorTituloRecebido.ToString();
                                    UteisNFCe.ValorBoleto = Convert.ToDecimal(vValorPagoBoleto);
                                    UteisNFCe.ValorTituloRecebido = UteisNFCe.ValorBoleto;
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  APOS UteisNFCe.ValorBoleto / CAMPO " + comando.ToString() + " Mensagem : " + saida.ToString());
                                }
                                else
                                {
                                    // Any other prompt goes to the menu dialog, as in the branch
                                    // for other functions.
                                    string[] opcoes = saida.Split(';');
                                    frmMenuTef = new FrmMenuTef(opcoes);
                                    frmMenuTef.txtColeta.MaxLength = pTamanhoMaximo;
                                    frmMenuTef.lblMensagemTef.Text = saida.ToString();
                                    frmMenuTef.TopMost = true;
                                    MostrarMenuTefSeguro();
                                    vColetaCampo = frmMenuTef.txtColeta.Text;
                                    UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  COLETA1  / CAMPO " + comando.ToString() + " TipoCampo:" + tipoCampo.ToString() + " -  Mensagem : " + saida.ToString());
                                }
                            }
                        }
                        else
                        {
                            string[] opcoes = saida.Split(';');
                            frmMenuTef = new FrmMenuTef(opcoes);
                            frmMenuTef.txtColeta.MaxLength = pTamanhoMaximo;
                            frmMenuTef.lblMensagemTef.Text = saida.ToString();
                            frmMenuTef.TopMost = true;
                            MostrarMenuTefSeguro();
                            vColetaCampo = frmMenuTef.txtColeta.Text;
                            UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  COLETA12 / CAMPO " + comando.ToString() + " TipoCampo:" + tipoCampo.ToString() + " - Mensagem : " + saida.ToString());
                        }



                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : /  COLETA ANTES DO FOR " + comando.ToString() + " TipoCampo:" + tipoCampo.ToString() + " -  Mensagem : " + saida.ToString());

                        // Every branch ends here: zero the buffer, write the answer, return
                        // RetornoColetaTef.
                        for (int j = 0; j < 20000; j++)
                        {
                            pDadosComando[j] = Convert.ToByte(Convert.ToChar(Char.ConvertFromUtf32(0)));
                        }

                        for (int k = 0; k < vColetaCampo.Length; k++)
                        {
                            pDadosComando[k] = Convert.ToByte(Convert.ToChar(vColetaCampo.Substring(k, 1)));
                        }
                        return ConfigFrenteCaixa.RetornoColetaTef;

                    }

                case 35:
                    {
                        ConfigFrenteCaixa.RetornoColetaTef = 0;
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        string[] opcoes = saida.Split(';');
                        // Barcode entry uses FrmCorrespondenteBancarioBarras, shown modally with
                        // no owner and outside MostrarMenuTefSeguro.
                        FrmCorrespondenteBancarioBarras frmV2 = new FrmCorrespondenteBancarioBarras();
                        frmV2.txtColeta.MaxLength = pTamanhoMaximo;
                        frmV2.lblMensagemTef.Text = saida.ToString();
                        frmV2.ShowDialog();

                        vColetaCampo = frmV2.txtColeta.Text;

                        for (int j = 0; j < 20000; j++)
                        {
                            pDadosComando[j] = Convert.ToByte(Convert.ToChar(Char.ConvertFromUtf32(0)));
                        }

                        for (int k = 0; k < vColetaCampo.Length; k++)
                        {
                            pDadosComando[k] = Convert.ToByte(Convert.ToChar(vColetaCampo.Substring(k, 1)));
                        }

                        return ConfigFrenteCaixa.RetornoColetaTef;

                    }
                case 37:
                case 38:
                    {
                        // Commands 37 and 38 are answered with LeCampo's 0 and no operator input.
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        return LeCampo(pTamanhoMinimo, pTamanhoMaximo, pDadosComando, pCampo);



                    }
                case 50:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + comando.ToString() + " TipoCampo:" + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        // Resets the processing counter. Only field type 584 is handled; any other
                        // falls out of the switch to -1.
                        nTentativaPix = 0;
                        if (tipoCampo == 584)
                        {
                            if (saida.Length > 3)
                            {
                                MensagemTef = saida.ToString();
                            }
                            UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                            return LeCampo(pTamanhoMinimo, pTamanhoMaximo, pDadosComando, pCampo);
                        }
                        break;

                    }
                case 51:
                    {
                        // Always replaces MensagemTef, whatever its length, then pauses two
                        // seconds before answering.
                        MensagemTef = saida.ToString();
                        Thread.Sleep(2000);
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        return LeCampo(pTamanhoMinimo, pTamanhoMaximo, pDadosComando, pCampo);



                    }
                case 52:
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }
                        // Each 'EM PROCESSAMENTO...' message increments the counter and replaces
                        // MensagemTef with a numbered waiting text, so the third such message ends
                        // in 3.
                        if (saida.ToUpper().Contains("EM PROCESSAMENTO..."))
                        {
                            nTentativaPix = nTentativaPix + 1;
                            string texto = "Aguarde, em processamento..." + nTentativaPix.ToString();
                            MensagemTef = texto.ToString();

                            UteisForms.ArquivoLog(ArquivoMensagem, " nTentativaPix : " + nTentativaPix.ToString() + " PERGUNTA comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());

                        }
                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        return LeCampo(pTamanhoMinimo, pTamanhoMaximo, pDadosComando, pCampo);



                    }
                case 600:
                    {
                        // Same flow as command 30: a menu dialog labelled with the step's text,
                        // whose typed answer replaces the zeroed buffer.
                        ConfigFrenteCaixa.RetornoColetaTef = 0;
                        if (saida.Length > 3)
                        {
                            MensagemTef = saida.ToString();
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "comando : " + comando.ToString() + " Tipo comando : " + tipoCampo.ToString() + " Mensagem : " + saida.ToString());
                        string[] opcoes = saida.Split(';');
                        frmMenuTef = new FrmMenuTef(opcoes);
                        frmMenuTef.txtColeta.MaxLength = pTamanhoMaximo;
                        frmMenuTef.lblMensagemTef.Text = saida.ToString();
                        frmMenuTef.TopMost = true;
                        MostrarMenuTefSeguro();
                        vColetaCampo = frmMenuTef.txtColeta.Text;

                        for (int j = 0; j < 20000; j++)
                        {
                            pDadosComando[j] = Convert.ToByte(Convert.ToChar(Char.ConvertFromUtf32(0)));
                        }

                        for (int k = 0; k < vColetaCampo.Length; k++)
                        {
                            pDadosComando[k] = Convert.ToByte(Convert.ToChar(vColetaCampo.Substring(k, 1)));
                        }

                        return ConfigFrenteCaixa.RetornoColetaTef;

                    }
            }


            // Commands with no case return -1, which Venda and CapturaCpfPinPad send back as 0.
            return -1;

        }
        /// <summary>
        /// The arrays must be zero-terminated and match the function, fiscal document, date and
        /// time of the function being ended. The library's return code is not passed on to the
        /// caller.
        /// </summary>
        public void FinalizaFuncao(int Funcao, byte[] pCupomFiscal, byte[] pDataFiscal, byte[] pHorario, byte[] pRestricoes)
        {
            int sRetorno = FinalizaFuncaoSiTefInterativo(Funcao, pCupomFiscal, pDataFiscal, pHorario, pRestricoes);
        }
        /// <summary>
        /// Same argument rules as FinalizaFuncao, without the restrictions string. The return code
        /// is not passed on to the caller.
        /// </summary>
        public void FinalizaTransacao(int Funcao, byte[] pCupomFiscal, byte[] pDataFiscal, byte[] pHorario)
        {
            int sRetorno = FinalizaTransacaoSiTefInterativo(Funcao, pCupomFiscal, pDataFiscal, pHorario);
        }

        /// <summary>  
        /// Função que valida código de barras  
        /// </summary>  
        /// <param name="Dados">Dados de recebimento</param>  
        /// <param name="Tipo">Tipo</param>  
        /// <returns></returns>  
        public int ValidaCodigoEmBarras(byte[] Dados, byte[] Tipo)
        {
            try
            {
                // Exceptions from the library reach the caller unchanged.
                return ValidaCampoCodigoEmBarras(Dados, Tipo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps library return codes to Portuguese texts. Codes with no case, 0 and 10000 among
        /// them, give an empty string.
        /// </summary>
        public string RetornoErroSITEF(int codErro)
        {
            string tr;

            switch (codErro)
            {
                case -1:
                    tr = "Módulo não inicializado.O PDV tentou chamar alguma rotina sem antes executar a função configura.";
                    break;
                case -2:
                    tr = "Operação cancelada pelo operador. ";
                    break;
                case -3:
                    tr = "O parâmetro função / modalidade é inexistente/ inválido.";
                    break;
                case -4:
                    tr = "Falta de memória no PDV. ";
                    break;
                case -5:
                    tr = "Sem comunicação com o SiTef.";
                    break;
                case -6:
                    tr = "Operação cancelada pelo usuário(no pinpad).";
                    break;
                case -7:
                    tr = "Reservado";
                    break;
                case -8:
                    tr = "A CliSiTef não possui a implementação da função necessária, provavelmente está desatualizada(a CliSiTefI é mais recente). ";
                    break;
                case -9:
                    tr = "A automação chamou a rotina ContinuaFuncaoSiTefInterativo sem antes iniciar uma função iterativa.";
                    break;
                case -10:
                    tr = "Algum parâmetro obrigatório não foi passado pela automação comercial. ";
                    break;
                case -12:
                    tr = "Erro na execução da rotina iterativa. Provavelmente o processo iterativo anterior não foi executado até o final(enquanto o retorno for igual a 10000).";
                    break;
                case -13:
                    tr = "Documento fiscal não encontrado nos registros da CliSiTef. Retornado em funções de consulta tais como ObtemQuantidadeTransaçõesPendentes.";
                    break;
                case -15:
                    tr = " Operação cancelada pela automação comercial.";
                    break;
                case -20:
                    tr = "Parâmetro inválido passado para a função. ";
                    break;
                case -21:
                    tr = "Utilizada uma palavra proibida, por exemplo SENHA, para coletar dados em aberto no pinpad.Por exemplo na função ObtemDadoPinpadDiretoEx.";
                    break;
                case -22:
                    tr = "Carteira Digital não habilitada";
                    break;
                case -24:
                    tr = "Carteira Digital - Trn. nao habilitada";
                    break;
                case -25:
                    tr = "Erro no Correspondente Bancário: Deve realizar sangria. ";
                    break;
                case -30:
                    tr = " Erro de acesso ao arquivo.Certifique - se que o usuário que roda a aplicação tem direitos  de leitura / escrita. ";
                    break;
                case -40:
                    tr = " Transação negada pelo servidor SiTef.";
                    break;
                case -41:
                    tr = " Dados inválidos.";
                    break;
                case -42:
                    tr = "Reservado ";
                    break;
                case -43:
                    tr = " Problema na execução de alguma das rotinas no pinpad. ";
                    break;
                case -50:
                    tr = " Transação não segura. ";
                    break;
                case -100:
                    tr = " Erro interno do módulo. ";
                    break;
                case 255:
                    tr = " DOC nao existe. ";
                    break;
                default:
                    tr = "";
                    break;
            }

            return tr;
        }

        /// <summary>
        /// Confirmação PinPad
        /// </summary>
        /// <param name="mensagem"></param>
        /// <returns></returns>
        public int LeConfirmacaoPinPad(string mensagem)
        {
            try
            {
                byte[] Recebido = new byte[2000];
                // Returns the library's own code. -999 means the call itself threw after an error
                // box was shown.
                int retorno = LeSimNaoPinPad(Encoding.ASCII.GetBytes(mensagem + '\0'));
                return retorno;
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");

            }
            return -999;
        }

        /// <summary>
        /// Pinpad - Abrir PinPad
        /// </summary>
        /// <returns></returns>
        public int AbrirPinPad()
        {
            try
            {
                // Returns the library's code, or -999 after an error box when the call throws.
                // FecharPinPad below follows the same pattern.
                int retorno = AbrePinPad();
                return retorno;
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");

            }
            return -999;
        }

        /// <summary>
        /// Pinpad - Fechar PinPad
        /// </summary>
        /// <returns></returns>
        public int FecharPinPad()
        {
            try
            {
                int retorno = FechaPinPad();
                return retorno;
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");

            }
            return -999;
        }

        /// <summary>
        /// Leitura de Cartão no Pinpad
        /// </summary>
        /// <param name="mensagem">mensagem de instrução ao associado</param>
        /// <param name="trilha1">retorno da trilha 1 do cartão</param>
        /// <param name="trilha2">retorno da trilha 2 do cartão</param>
        /// <returns></returns>
        public int LeCartao(string mensagem, out string trilha1, out string trilha2)
        {
            try
            {
                // Returns 0 whenever the call and decoding succeed, whatever LeCartaoDireto
                // returned, with each track cut at its first zero byte. A track buffer with no
                // zero makes Substring throw; the catch then sets both tracks to null and returns
                // -999.
                byte[] message = Encoding.ASCII.GetBytes(mensagem + '\0');
                byte[] Recebido = new byte[2000];
                byte[] Recebido2 = new byte[2000];
                LeCartaoDireto(message, Recebido, Recebido2);

                trilha1 = Encoding.UTF8.GetString(Recebido);
                trilha1 = trilha1.Substring(0, trilha1.IndexOf('\0'));
                trilha2 = Encoding.UTF8.GetString(Recebido2);
                trilha2 = trilha2.Substring(0, trilha2.IndexOf('\0'));


                return 0;
            }
            catch (Exception ex)
            {
                FrmMensagem.Erro(ex.Message, "Erro");

            }
            trilha1 = null;
            trilha2 = null;
            return -999;

        }

        #endregion
    }
}
