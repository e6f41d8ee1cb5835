/*
 * Connects a point-of-sale front end to a PIX payment integrator and keeps a local database record
 * of each transaction. preparaCampos builds the request parameters from system and terminal
 * settings, geraTokenPix keeps an access token cached in ConfigFrenteCaixa, CriarPagamento creates
 * the charge and AguardaStatus polls it until it resolves, expires or is stopped from outside.
 * Static fields carry progress text, the QR code and the last transaction response between calls,
 * and the receipt printer reads that response. FinalizaPix closes the pending local rows after a
 * sale, and verificaLocalmenteTransacaoPix reconciles unfinished rows against the remote status
 * when the system starts again.
 */
using POJOS;
using UTEIS;
using PixGateway.Entity;
using PixGateway.Entity.RedeShiPay;
using PixGateway.Service;
using PixGateway.Service.RedeShiPay;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PixGateway.Controller
{
    /// <summary>
    /// All members except one unused instance field are static, so every caller shares the same
    /// status strings, stop flag and cached transaction response; concurrent payments on one
    /// process would overwrite each other's state.
    /// </summary>
    public class PagamentoPixController
    {

        #region Informações Puro

        /// <summary>
        /// Fallback base hosts used by preparaCampos only when the matching AppSettings key is
        /// missing; they carry no scheme, so the service layer is expected to add it.
        /// </summary>
        private const string const_url_base_homolog = "api-staging.shipay.com.br";
        private const string const_url_base_prod = "api-conexaoitau.shipay.com.br";
        /// <summary>
        /// Passed unchanged as the webhook address on every prepared request.
        /// </summary>
        private const string const_url_webhook = "https://pix-webhook.example:9000/webhooks/";
        /// <summary>
        /// Progress text rewritten at each step of token, creation and polling flows, meant to be
        /// read by whatever displays the payment state.
        /// </summary>
        public static string MensagemAPI = "";
        public static string MensagemCupom = "";
        public static string StatusAPI = "";
        /// <summary>
        /// Holds the QR code payload from the last successful creation, or an empty string when the
        /// response had none.
        /// </summary>
        public static string QrCodeAPI = "";
        /// <summary>
        /// Set by AguardaStatus to the moment its polling window closes, so other code can show the
        /// remaining time.
        /// </summary>
        public static DateTime TempoFinalQrGerado = DateTime.Now;
        /// <summary>
        /// Stop request read by the AguardaStatus loop on each pass; AguardaStatus resets it to
        /// false on entry, so it must be set to true only after polling has started.
        /// </summary>
        public static bool criterioParadaExterna = false;
        /// <summary>
        /// Shared copy of the last queried transaction; the receipt printer, getNumeroSerieNota and
        /// atualizaIdNotaTransacaoPix all read it, so its nf_saida_id must be set before those run.
        /// </summary>
        public static Response response_tran_pix = new Response();
        /// <summary>
        /// Built once when the type initializes, from the first ten characters of the server date's
        /// string form with slashes stripped, so the log file name does not change for the life of
        /// the process even if the date does.
        /// </summary>
        private static string LogPIX = AppDomain.CurrentDomain.BaseDirectory + "\\log_PIX\\LogPix_" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + ".txt";
        private static string strPathFile = AppDomain.CurrentDomain.BaseDirectory + "\\Venda.txt";
        #endregion

        #region Sistema
        /// <summary>
        /// Requests an access token from the integrator; the caller must set integradora and
        /// tipoToken, and only the value "access-token" triggers a network call, otherwise an empty
        /// TokenRede is returned.
        /// </summary>
        public static TokenRede GerarToken(Params @params)
        {
            MensagemAPI = "Gerando Token - " + @params.integradora;
            StatusAPI = "Gerando Token";
            TokenRede response = new TokenRede();
            // Any other integrator value logs, sets an error message and throws, so the caller
            // gets no token at all.
            if (@params.integradora == "Rede ShiPay")
            {
                if (@params.tipoToken == "access-token")
                {
                    try
                    {
                        PagamentoServiceRede pagamentoServiceRede = new PagamentoServiceRede();
                        response = pagamentoServiceRede.PostTokenAccess(@params);
                    }
                    catch (Exception e)
                    {
                        // On failure the connection is probed to decide whether to show an offline
                        // warning; in both branches the original exception is rethrown unchanged.
                        if (!VerificarConexaoInternet())
                        {
                            MessageBox.Show("Ocorreu um erro ao se conectar com a Internet\nFavor verificar concexão.", "PIX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            throw;
                        }
                        else
                        {
                            Console.WriteLine(e.Message);
                            throw;
                        }
                    }
                }
                // Reached with an empty TokenRede when tipoToken is not "access-token", since the
                // request is skipped.
                return response;
            }
            else
            {
                MensagemAPI = "Por Favor Revise as Configurações nos Parametros do Sistema";
                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - GerarToken() --<CATH>-- (TESTE)");
                throw new Exception("Infome um integrador valido!");
            }
        }

        /// <summary>
        /// Refreshes the cached token only when its stored expiry has passed; returns true only
        /// when a new non-empty token was stored, and false both when the cached one is still valid
        /// and when generation failed.
        /// </summary>
        public static bool geraTokenPix()
        {
            try
            {
                // Comparison is against local time; a token generated now is treated as valid
                // until its stored expiry and no request is made before then.
                if (ConfigFrenteCaixa.Token_pix_expiration < DateTime.Now)
                {
                    Params @params = new Params();
                    Response response = new Response();
                    string tokenFrente = "";

                    @params = preparaCampos();

                    if (@params.campos_validados == true)
                    {
                        tokenFrente = gerarTokenFrenteCaixaSync(@params);

                        if (tokenFrente != "")
                        {
                            ConfigFrenteCaixa.Token_pix = tokenFrente;
                            // The cached token is trusted for three and a half hours, so a token
                            // generated at hour 10:00 is replaced by the first call after 13:30.
                            ConfigFrenteCaixa.Token_pix_expiration = DateTime.Now.AddHours(3.5);
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPicController] - geraTokenPix() --<TOKEN GERADO COM SUCESSO>--");
                            return true;
                        }

                        UteisForms.ArquivoLog(LogPIX, "[PagamentoPicController] - geraTokenPix() --<ERRO AO GERAR TOKEN>--");
                        return false;
                    }

                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPicController] - geraTokenPix() --<ERRO AO VALIDAR CAMPOS>--");
                    return false;
                }
                else
                {
                    // A still-valid token also returns false, so callers cannot use the result
                    // alone to tell success from "nothing to do".
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Creates the charge through the synchronous service call, converts the integrator reply
        /// to the shared Response shape and stores its QR code; any other integrator value returns
        /// an empty Response instead of throwing.
        /// </summary>
        public static async Task<Response> CriarPagamento(Params @params)
        {
            MensagemAPI = "Criacao de pagamento...: ";
            StatusAPI = "Criando";

            if (@params.integradora == "Rede ShiPay")
            {
                Response response = new Response();
                MensagemAPI = "Gerando pagamento - " + @params.integradora;
                StatusAPI = "Criando";
                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - CriarPagamento() --<" + @params.integradora + ">-- Inicio");
                PagamentoServiceRede pagamentoServiceRede = new PagamentoServiceRede();

                try
                {
                    // The synchronous post is used on the first attempt; the retry below uses the
                    // asynchronous one.
                    response = ConvertToResponse.RedeToResponse(pagamentoServiceRede.PostPagamentoSync(@params));
                    QrCodeAPI = response.qr_code == null ? "" : response.qr_code;
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - CriarPagamento() --<CATCH>-- ERRO: " + ex.Message);
                    // The exception message text is matched exactly; only a 401 reply triggers
                    // geraTokenPix and one more post, whose own failure is logged and rethrown.
                    if (ex.Message == "401 - Unauthorized")
                    {
                        try 
                        {
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - CriarPagamento() --<Nova Tentativa>-- Gerando Novo Token");
                            geraTokenPix();
                            response = ConvertToResponse.RedeToResponse(await pagamentoServiceRede.PostPagamento(@params));
                            QrCodeAPI = response.qr_code == null ? "" : response.qr_code;
                        }
                        catch (Exception ex2)
                        {
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - CriarPagamento() --<CATCH 2>-- ERRO: " + ex2.Message);
                            throw;
                        }                        
                    }
                    throw;
                }

                // Logging and the success status happen only after creation returned without
                // throwing.
                PrintFileService.PrintLog(new LogParams { integradora = @params.integradora, status_code = response.status_code, status_request = response.status_request, mensagem = response.message, error = response.error, response = response });
                MensagemAPI = "Pagamento gerado com sucesso! - " + @params.integradora;
                StatusAPI = "Criado";
                return response;
            }
            else
            {
                // Unsupported integrators only write to the console and yield a blank Response,
                // unlike the other entry points, which throw.
                Console.WriteLine("\n***" + @params.integradora + "***\n");
                Console.WriteLine("\n***ERRO***\n");
                Response response = new Response();
                return response;
            }

        }
        /// <summary>
        /// Polls the payment every three seconds until its status leaves "pending" and
        /// "refund_pending", the window set by dateTime_expiration ends, or criterioParadaExterna
        /// is raised; then it cancels or refunds as needed and returns the final converted state.
        /// </summary>
        public static async Task<Response> AguardaStatus(Params @params)
        {
            try
            {
                MensagemAPI = "Iniciando cilco de espera... " + @params.integradora;
                StatusAPI = "Aguardando";
                // Cleared before the loop so a stop left over from an earlier payment does not end
                // this one immediately.
                criterioParadaExterna = false;
                DateTime dateTimeFinal = DateTime.Now;
                // dateTime_expiration is in seconds; with 120 the loop stops after roughly forty
                // polls, plus the time each request takes.
                dateTimeFinal = dateTimeFinal.AddSeconds(@params.dateTime_expiration);
                TempoFinalQrGerado = dateTimeFinal;

                #region Rede-ShiPay
                PagamentoRede pagamentoRede;
                Response response;
                if (@params.integradora == "Rede ShiPay")
                {
                    PagamentoServiceRede pagamentoServiceRede = new PagamentoServiceRede();

                    bool criterioDeAlteracao;
                    do
                    {
                        StatusAPI = "Aguardando";
                        MensagemAPI = "Faça a leitura do QR Code... ";

                        // The delay comes before the first query, so the first status check
                        // happens three seconds after the call.
                        await Task.Delay(3000);
                        criterioDeAlteracao = false;
                        UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - AguardaStatus() --<" + @params.integradora + ">--");
                        pagamentoRede = await pagamentoServiceRede.GetPagamentoById(@params);


                        // On expiry the payment is fetched again and a still pending charge is
                        // deleted, while an already approved one is deleted with refund, so no
                        // approved payment is left behind after the window closes.
                        if (DateTime.Compare(dateTimeFinal, DateTime.Now) <= 0)
                        {
                            criterioDeAlteracao = true;
                            pagamentoRede = await pagamentoServiceRede.GetPagamentoById(@params);
                            if (pagamentoRede.status == "pending")
                            {
                                pagamentoRede = await pagamentoServiceRede.DeletePagamentoById(@params);
                            }
                            else if (pagamentoRede.status == "approved")
                            {
                                pagamentoRede = await pagamentoServiceRede.DeletePagamentoByIdForRefund(@params);
                            }
                            StatusAPI = "Expirado";
                            MensagemAPI = "O tempo foi expirado! ";
                        }
                        else if (pagamentoRede.status != "pending" && pagamentoRede.status != "refund_pending")
                        {
                            // Any status other than the two waiting ones ends the loop, including
                            // approved, cancelled and refunded states.
                            criterioDeAlteracao = true;
                        }
                    } while (!criterioDeAlteracao && criterioParadaExterna == false);

                    // Re-read after the loop so the decisions below see the latest status rather
                    // than the one from the last poll.
                    pagamentoRede = await pagamentoServiceRede.GetPagamentoById(@params);

                    // The cancel and refund below run only when the stop came from outside; an
                    // expired or resolved payment was already handled in the loop.
                    if (pagamentoRede.status == "pending" && criterioParadaExterna == true)
                    {
                        StatusAPI = "Fluxo interrompido";
                        MensagemAPI = "Deletando pagamento PENDENTE...: ";
                        pagamentoRede = await pagamentoServiceRede.DeletePagamentoById(@params);
                    }
                    else if (pagamentoRede.status == "approved" && criterioParadaExterna == true)
                    {
                        StatusAPI = "Fluxo interrompido";
                        MensagemAPI = "Deletando pagamento APROVADO... Seu pagamento será REEMBOLSADO em até 90 segundos: ";
                        pagamentoRede = await pagamentoServiceRede.DeletePagamentoByIdForRefund(@params);
                    }

                    // A payment still pending after a delete request is fetched once more so the
                    // returned status reflects the deletion if it has already taken effect.
                    if (pagamentoRede.status == "pending")
                    {
                        pagamentoRede = await pagamentoServiceRede.GetPagamentoById(@params);
                    }
                    // Only an approved final status marks the front end's transaction as
                    // confirmed; no path here sets it back to false.
                    if (pagamentoRede.status == "approved")
                    {
                        ConfigFrenteCaixa.TransacaoPixConfirmada = true;
                    }
                    // The converted response is what the caller receives and what gets logged,
                    // whatever the final status is.
                    response = ConvertToResponse.RedeToResponse(pagamentoRede);
                    PrintFileService.PrintLog(new LogParams { integradora = @params.integradora, status_code = response.status_code, status_request = response.status_request, mensagem = response.message, error = response.error, response = response });
                    StatusAPI = "Finalizado";
                    MensagemAPI = "Ciclo de pagamento finalizado, o resultado da transação foi: " + response.status;
                    return response;
                }
                #endregion
                else
                {
                    Console.WriteLine("\n***" + @params.integradora + "***\n");
                    Console.WriteLine("\n***ERRO***\n");
                    response = new Response();
                    return response;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - AguardaStatus() --<CATCH>-- " + ex.Message);
                throw ex;
            }

        }
        /// <summary>
        /// Queries one payment by params.id and makes its converted reply the new shared
        /// response_tran_pix.
        /// </summary>
        public static Response VerificarPagamentoPorId(Params @params)
        {
            Console.WriteLine("Consulta pagamento...: ");
            if (@params.integradora == "Rede ShiPay")
            {
                PagamentoServiceRede pagamentoServiceRede = new PagamentoServiceRede();
                try
                {
                    Response response = ConvertToResponse.RedeToResponse(pagamentoServiceRede.GetPagamentoByIdSync(@params));

                    // The note id is not part of the integrator reply, so it is saved from the old
                    // shared response and copied onto the new one; without this, receipts and
                    // atualizaIdNotaTransacaoPix would see the reply's own value.
                    int nf_saida_temp = response_tran_pix.nf_saida_id;

                    response_tran_pix = response;

                    response_tran_pix.nf_saida_id = nf_saida_temp;

                    PrintFileService.PrintLog(new LogParams { integradora = @params.integradora, status_code = response.status_code, status_request = response.status_request, mensagem = response.message, error = response.error, response = response });

                    return response;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    throw;
                }
            }
            else
            {
                throw new Exception("Infome um integrador valido!");
            }
        }
        /// <summary>
        /// Requests a refund of params.id, then keeps querying until the converted status is no
        /// longer "Reembolso Pendente", and returns that last query result.
        /// </summary>
        public static Response EstornarPagamentoPorId(Params @params)
        {
            Console.WriteLine("Consulta pagamento...: ");
            if (@params.integradora == "Rede ShiPay")
            {
                PagamentoServiceRede pagamentoServiceRede = new PagamentoServiceRede();
                try
                {
                    Response response = ConvertToResponse.RedeToResponse(pagamentoServiceRede.DeletePagamentoByIdForRefundSync(@params));

                    //CODIGO DE LOOPING ESPERANDO MUDAR O STATUS
                    do
                    {
                        // Each pass goes through VerificarPagamentoPorId, so response_tran_pix
                        // ends holding the final refund state with its note id kept; there is no
                        // pause between queries.
                        response = VerificarPagamentoPorId(@params);
                    } while (response.status == "Reembolso Pendente");

                    PrintFileService.PrintLog(new LogParams { integradora = @params.integradora, status_code = response.status_code, status_request = response.status_request, mensagem = response.message, error = response.error, response = response });

                    return response;
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - EstornarPagamentoPorId() --<CATH>-- Erro: " + ex.Message);
                    throw;
                }
            }
            else
            {
                throw new Exception("Infome um integrador valido!");
            }
        }
        /// <summary>
        /// Sends a single cancellation for params.id and returns the converted reply without
        /// waiting for a status change.
        /// </summary>
        public static Response CancelarPagamentoPorId(Params @params)
        {
            Console.WriteLine("Consulta pagamento...: ");
            if (@params.integradora == "Rede ShiPay")
            {
                PagamentoServiceRede pagamentoServiceRede = new PagamentoServiceRede();
                try
                {
                    Response response = ConvertToResponse.RedeToResponse(pagamentoServiceRede.DeletePagamentoByIdSync(@params));
                    PrintFileService.PrintLog(new LogParams { integradora = @params.integradora, status_code = response.status_code, status_request = response.status_request, mensagem = response.message, error = response.error, response = response });
                    return response;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    throw;
                }
            }
            else
            {
                throw new Exception("Infome um integrador valido!");
            }
        }

        #endregion

        #region FrontEndCaixa
        #region Metodos de preparação de chamada.

        /// <summary>
        /// Builds the request parameters from ConfiguracaoSistema and ConfigFrenteCaixa; every
        /// service call in this class starts from its result, so it must run after those settings
        /// are loaded.
        /// </summary>
        public static Params preparaCampos()
        {
            Params @params = new Params();
            Response respondeTeste = new Response();

            Payer payer = new Payer();
            payer.email = "pagador@example.com";
            payer.nome = "Lorbemex";
            payer.cpf = "12345678909";

            @params.description = "Serie: " + ConfigFrenteCaixa.SerieNfce;
            // pix_timeout must be a plain integer number of seconds; any other text makes
            // int.Parse throw before the parameters are returned.
            @params.dateTime_expiration = int.Parse(ConfiguracaoSistema.pix_timeout);

            #region Parametros Enviado pelo sistema
            // The cached token is copied only when one exists; without it the service call relies
            // on whatever token handling the service does.
            if (ConfigFrenteCaixa.Token_pix != null)
            {
                @params.token = ConfigFrenteCaixa.Token_pix;
            };

            if (ConfiguracaoSistema.pix_integradora == "Rede ShiPay")
            {
                @params.integradora = ConfiguracaoSistema.pix_integradora;
                @params.access_key = ConfiguracaoSistema.access_key_pix;
                @params.secret_key = ConfiguracaoSistema.secret_key_pix;
                @params.client_id = ConfigFrenteCaixa.Client_id_pix;
                // Environment "1" selects the production base host and the "pix" wallet; every
                // other value selects the homologation host and its wallet.
                if (UteisEmpresa.NFEAMBIENTE == "1")
                {
                    @params.url_base = System.Configuration.ConfigurationManager.AppSettings["PixGateway.UrlProducao"] ?? const_url_base_prod;
                    @params.wallet = "pix";
                }
                else
                {
                    @params.url_base = System.Configuration.ConfigurationManager.AppSettings["PixGateway.UrlHomologacao"] ?? const_url_base_homolog;
                    @params.wallet = "shipay-pagador";
                }

                @params.url_webhook = const_url_webhook;
                @params.campos_validados = true;
            }
            else
            {
                Console.WriteLine("\n***ERRO***\n");
                MensagemAPI = "Parametros não configurados!";
                @params.campos_validados = true;
            }
            #endregion

            return @params;

        }

        /// <summary>
        /// Fetches an access token and writes both tokens into the given params, so the same params
        /// object can be used for the next call without a second lookup.
        /// </summary>
        public static string gerarTokenFrenteCaixaSync(Params @params)
        {
            TokenRede tokenRede = new TokenRede();

            // GerarToken only calls the service when tipoToken is exactly this value.
            @params.tipoToken = "access-token";

            tokenRede = GerarToken(@params);
            // The refresh token goes into tokenBasic and the access token into token; only the
            // access token is returned and cached by geraTokenPix.
            @params.tokenBasic = tokenRede.refresh_token;
            @params.token = tokenRede.access_token;

            return @params.token;
        }
        #endregion

        #region Impressao

        private PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Prints one receipt page to the default printer from response_tran_pix and MensagemCupom,
        /// so both must be set first; print errors are logged and not rethrown.
        /// </summary>
        public static void ImprimirComprovantePix()
        {
            PrintDocument pd = new PrintDocument(); //Print Job
            try
            {
                pd.PrintPage += new PrintPageEventHandler(Comprovante_PrintPage);
                // Print raises PrintPage synchronously, so Comprovante_PrintPage runs before this
                // call returns.
                pd.Print();
                pd.Dispose();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - ImprimeComprovantePix() --<CATCH>-- " + ex.Message);
            }
        }


        /// <summary>
        /// Draws the receipt top to bottom with a fixed 15-unit line step; it only reads shared
        /// state and draws a single page, because HasMorePages is never set.
        /// </summary>
        private static void Comprovante_PrintPage(object sender, PrintPageEventArgs e)
        {
            float LineHeight = 0;
            float LeftMargin = 5;
            Pen LinePen = new Pen(Color.Black, 1);



            // Font family name used for every line; if it is not installed, GDI+ substitutes a
            // default family.
            string strFonteLinha = "Midavik";

            Font fonteTextoImpressaoLarge = null;  //--tamanho da letra pra nome da empresa   
            Font fonteTextoImpressaoLarge2 = null;  //--tamanho da letra pra nome da empresa    
            Font fonteTextoImpressao = null;   //--tamanho da letra normal da impressao --
            Font fonteTextoImpressaoItalic = null;  //--tamanho da letra italico --  
            Font fonteTextoImpressaoBold = null;  //--tamanho da letra normal da impressao negrito --  
            Font fontemensagem = null;

            fonteTextoImpressaoLarge = new Font(strFonteLinha, 13, FontStyle.Bold);
            fonteTextoImpressaoLarge2 = new Font(strFonteLinha, 11, FontStyle.Bold);
            fonteTextoImpressao = new Font(strFonteLinha, 8, FontStyle.Regular);
            fonteTextoImpressaoItalic = new Font(strFonteLinha, 9, FontStyle.Italic);
            fonteTextoImpressaoBold = new Font(strFonteLinha, 9, FontStyle.Bold);
            fontemensagem = new Font(strFonteLinha, 8, FontStyle.Regular);

            StringFormat format1 = new StringFormat();
            format1.Alignment = StringAlignment.Near; //--alinhamento do texto a esquerda
            format1.LineAlignment = StringAlignment.Center;

            StringFormat format2 = new StringFormat();
            format2.Alignment = StringAlignment.Center; //--alinhamento do texto ao centro
            format2.LineAlignment = StringAlignment.Center;

            StringFormat format3 = new StringFormat();
            format3.Alignment = StringAlignment.Far; //--alinhamento do texto a direita
            format3.LineAlignment = StringAlignment.Far;

            // Width is an integer, so the half width is truncated: a 271-wide margin starting at
            // 100 gives a center of 235.
            float x = (e.MarginBounds.Width / 2 + e.MarginBounds.Left); // centraliza o texto horizontalmente

            // Lines start at y = 15 and each one adds 15, so the company name sits at 15, the
            // status at 60 and the closing message at 195.
            LineHeight = 15;
            int contador = 0;


            // -- emitente -
            e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteTextoImpressaoLarge, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15; // -- com o espaço de uma linha embaixo do texto
            contador++;

            e.Graphics.DrawString("CNPJ: " + UteisEmpresa.Cnpj, fonteTextoImpressao, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;

            e.Graphics.DrawString("Transação PIX", fonteTextoImpressaoLarge2, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;

            // The status is printed as stored in the shared response, in the converted wording.
            e.Graphics.DrawString(response_tran_pix.status, fonteTextoImpressaoItalic, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;


            e.Graphics.DrawString("VIA DO CLIENTE", fonteTextoImpressaoBold, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;

            // The note id here is whatever the shared response carries, which
            // VerificarPagamentoPorId and the recovery flow keep from earlier steps.
            e.Graphics.DrawString(string.Format("ID Terminal: {0} -- ID Nota: {1}", ConfigFrenteCaixa.IdTerminal, response_tran_pix.nf_saida_id), fonteTextoImpressao, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;

            // Series and number come from getNumeroSerieNota, which writes "X" when the note is
            // not found; paths that print without calling it show whatever these fields held
            // before.
            e.Graphics.DrawString("Série: " + response_tran_pix.serie + " -- " + "NFCe Nº: " + response_tran_pix.nf_saida_numero, fonteTextoImpressao, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;

            e.Graphics.DrawString("Operador: " + ConfigFrenteCaixa.NomeOperador, fonteTextoImpressao, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;


            // Identifier and authorization date are left-aligned from a fixed margin rather than
            // centered.
            e.Graphics.DrawString(response_tran_pix.uuid ?? "", fonteTextoImpressaoBold, Brushes.Black, LeftMargin + 4, LineHeight, format1);
            LineHeight += 15;
            contador++;

            e.Graphics.DrawString("Data Autorização: " + response_tran_pix.date_approved, fonteTextoImpressao, Brushes.Black, LeftMargin + 4, LineHeight, format1);
            LineHeight += 15;
            contador++;

            e.Graphics.DrawString("Valor", fonteTextoImpressao, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;
            contador++;

            // Formats with two decimals and grouping, so 1234.5 becomes 1,234.50, with separators
            // following the current culture.
            e.Graphics.DrawString(response_tran_pix.transaction_amount.ToString("##,##0.00") ?? "", fonteTextoImpressaoLarge2, Brushes.Black, x, LineHeight, format2);
            LineHeight += 15;

            // Closing message set by FinalizaPix for manual approval and pending cancellation; in
            // other flows it keeps its previous value.
            e.Graphics.DrawString(MensagemCupom ?? "", fonteTextoImpressaoLarge, Brushes.Black, x, LineHeight, format2);
        }

        #endregion

        #region Metodos Banco de Dados

        /// <summary>
        /// Writes only the local status letter for one transaction; connection and DAO errors are
        /// logged to the error log and swallowed, so callers continue as if it succeeded.
        /// </summary>
        public static void atualizaStatusTransacaoPix(string StatusTransacao, string UuidTransacaoPix, int IdTerminal)
        {
            try
            {
                using (var con = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoPixDAO TransacaoPaxDao = new DAO.TransacaoPixDAO(con);
                    POJOS.TransacaoPix transacaoPix = new POJOS.TransacaoPix();

                    transacaoPix.status_transacao_local = StatusTransacao;
                    transacaoPix.transacao_uuid = UuidTransacaoPix;
                    transacaoPix.terminal_id = IdTerminal;
                    // Mode 1 is the one this class uses after filling only status_transacao_local,
                    // uuid and terminal.
                    TransacaoPaxDao.AtualizarStatus(1, transacaoPix);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaStatus ", ex.Message);
            }
        }
        /// <summary>
        /// Stores the note id currently held in response_tran_pix against the given transaction;
        /// the shared response must already carry the sale's note id.
        /// </summary>
        public static void atualizaIdNotaTransacaoPix(string UuidTransacaoPix, int IdTerminal)
        {
            try
            {
                using (var con = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoPixDAO TransacaoPaxDao = new DAO.TransacaoPixDAO(con);
                    POJOS.TransacaoPix transacaoPix = new POJOS.TransacaoPix();

                    transacaoPix.nf_saida_id = response_tran_pix.nf_saida_id;
                    transacaoPix.transacao_uuid = UuidTransacaoPix;
                    transacaoPix.terminal_id = IdTerminal;
                    // Mode 3 is used with nf_saida_id filled, while mode 2 is used with approval
                    // date and remote status.
                    TransacaoPaxDao.AtualizarStatus(3, transacaoPix);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaStatus ", ex.Message);
            }
        }
        /// <summary>
        /// Closes every transaction still marked pending for this terminal according to the sale
        /// outcome: 0 refunds and finalizes, 1 finalizes with note id, remote data and receipt, 2
        /// marks approved locally for later reconciliation, and 3 keeps it pending so the
        /// cancellation is retried later.
        /// </summary>
        public static void FinalizaPix(int confirma)
        {
            try
            {
                using (var con = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoPixDAO rmDAO = new DAO.TransacaoPixDAO(con);

                    // se houver uma transaçao com status "P" - pendente 
                    foreach (POJOS.TransacaoPix item in rmDAO.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        // The refund runs before the local status change, so a refund that throws
                        // leaves the row pending and the exception is logged and rethrown to the
                        // caller.
                        if (confirma == 0) //Cliente não confirmado
                        {
                            EstornaPagamento(item.transacao_uuid);
                            AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                            atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //Finalizada Local
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - Finaliza PIX() -- Atualiza Status Transacao Local = Finalizada");
                        }
                        else if (confirma == 1) //Confirmado
                        {
                            atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //Finalizado Local
                            atualizaIdNotaTransacaoPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //Finalizado Local - numero da nota
                            AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); // consulta API pagamento
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - Finaliza PIX() -- Atualiza Status Transacao Local = F");
                            getNumeroSerieNota();
                            ImprimirComprovantePix();

                        }
                        else if (confirma == 2) //Confirmado Manual
                        {
                            // Local "A" is what verificaLocalmenteTransacaoPix later checks
                            // against the remote status to confirm or reject the manual approval.
                            atualizaStatusTransacaoPix("A", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //Aprovado Local - OBS: Status para manual ficou como A para finalizar mesmo com problema de cnx, na volta do sistema deve puxar a rede e confirmar se a venda foi POSITIVA, ou solicitar o cancelamento.

                            atualizaIdNotaTransacaoPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //numero da nota
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - Finaliza PIX() -- Atualiza Status Transacao Local = A");
                            MensagemCupom = "PAGAMENTO APROVADO DE FORMA MANUAL";
                            ImprimirComprovantePix();
                        }
                        else if (confirma == 3) //Confirmado pago controle de estoque
                        {
                            // Local "P" makes verificaLocalmenteTransacaoPix refund the payment on
                            // the next run with a connection.
                            atualizaStatusTransacaoPix("P", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //Pendente Local
                            atualizaIdNotaTransacaoPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal); //Pendente Local - numero da nota
                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - Finaliza PIX() -- Atualiza Status Transacao Local = P");
                            MensagemCupom = "CANCELAMENTO PENDENTE. O PAGAMENTO SERÁ CANCELADO ASSIM QUE A CONEXÃO FOR REESTABELECIDA";
                            ImprimirComprovantePix();
                        }
                    }//FIM foreach
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, " Finaliza PIX : " + ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// Queries the remote payment and stores its approval date and converted status in the
        /// local row; a query or parse failure is logged and swallowed, leaving the row unchanged.
        /// </summary>
        public static void AtualizaDataStatusPix(string UuidTransacaoPix, int IdTerminal) //bancodedados
        {
            try
            {
                // The connection is opened before the remote query and held while it runs.
                using (var con = new DB.ConexaoSql().Open())
                {
                    Response response = new Response();
                    //Procura na rede
                    response = consultaPagamento(UuidTransacaoPix);

                    DAO.TransacaoPixDAO rmDAO = new DAO.TransacaoPixDAO(con);
                    POJOS.TransacaoPix transacaoPix = new POJOS.TransacaoPix();
                    // The literal "Nao informado" marks a missing approval date, in which case the
                    // last update date is used; either string must parse as a date or the whole
                    // update is skipped.
                    transacaoPix.data_aprovacao = response.date_approved != "Nao informado" ? DateTime.Parse(response.date_approved) : DateTime.Parse(response.date_last_updated);
                    // Mode 0 turns the remote status text into the one-letter code compared
                    // elsewhere against "A", "P" and "C"; mode 1 turns a letter back into text.
                    transacaoPix.status = INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(0, response.status);
                    transacaoPix.transacao_uuid = UuidTransacaoPix;
                    transacaoPix.terminal_id = IdTerminal;
                    rmDAO.AtualizarStatus(2, transacaoPix);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", " -- atualizaIdNodaPix() ", ex.Message);
                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - AtualizaDataStatusPix() --<CATCH>-- Atualiza Status Transacao pela Rede");
            }
        }
        #endregion

        #region Metodos de chamada (Cancelamento / cancelamento / Consulta de Pagamento)

        /// <summary>
        /// Refunds a payment by uuid through EstornarPagamentoPorId, which waits until the refund
        /// leaves its pending state; the response is discarded and errors propagate.
        /// </summary>
        public static void EstornaPagamento(string UuidTransacaoPix)
        {
            Params @params = new Params();
            Response response = new Response();
            @params = preparaCampos();
            @params.id = UuidTransacaoPix;

            response = EstornarPagamentoPorId(@params);
        }

        /// <summary>
        /// Cancels a payment by uuid with a single request; the response is discarded and errors
        /// propagate.
        /// </summary>
        public static void CancelaPagamento(string UuidTransacaoPix)
        {
            Params @params = new Params();
            Response response = new Response();
            @params = preparaCampos();
            @params.id = UuidTransacaoPix;

            response = CancelarPagamentoPorId(@params);
        }

        /// <summary>
        /// Fetches a payment by uuid and returns it; as a side effect response_tran_pix is
        /// replaced, keeping its note id.
        /// </summary>
        public static Response consultaPagamento(string UuidTransacaoPix)
        {
            Params @params = new Params();
            Response response = new Response();
            @params = preparaCampos();
            @params.id = UuidTransacaoPix;

            return response = VerificarPagamentoPorId(@params);
        }

        #endregion

        #region Metodos Tranformação de dados

        /// <summary>
        /// Loads series and number of the note whose id is in response_tran_pix and stores them
        /// there for the receipt; a note that is not found yields "X" for both.
        /// </summary>
        public static void getNumeroSerieNota()
        {
            NfSaida modelo = new NfSaida();
            using (var con = new DB.ConexaoSql().Open())
            {
                DAO.NfSaidaDAO nfsDAO = new DAO.NfSaidaDAO(con);

                System.Collections.Generic.List<string> colunas = new System.Collections.Generic.List<string>(new string[] { "numero_nota", "serie" });
                // Only the two listed columns are requested from the note table.
                modelo = nfsDAO.LocalizarRegistroByIdNfSaida(response_tran_pix.nf_saida_id, colunas);
                response_tran_pix.serie = modelo == null ? "X" : modelo.serie;
                response_tran_pix.nf_saida_numero = modelo == null ? "X" : modelo.numero_nota.ToString();
            }
        }
        #endregion

        #region Função PIX

        /// <summary>
        /// The parameter shadows the static field of the same name, so this method reads only the
        /// given response and does not touch the shared one.
        /// </summary>
        public static void insereTransacao(Response response_tran_pix)
        {
            try
            {
                using (var con = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoPixDAO rmDAO = new DAO.TransacaoPixDAO(con);
                    POJOS.TransacaoPix registro = new POJOS.TransacaoPix();
                    registro.empresa_id = UteisEmpresa.IdEmpresa;
                    // Zero is a placeholder; atualizaIdNotaTransacaoPix writes the real note id
                    // once the sale is finished.
                    registro.nf_saida_id = 0; // para gravar o nf posterior
                    registro.integradora = response_tran_pix.integradora;
                    registro.valor = response_tran_pix.transaction_amount;
                    registro.data_cadastro = UteisForms.DataServidor();
                    registro.sincronizado = "N";
                    // New rows start with local status "T"; recovery treats "T" as a transaction
                    // interrupted before FinalizaPix ran.
                    registro.status_transacao_local = "T";
                    registro.status = INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(0, response_tran_pix.status);
                    registro.transacao_uuid = response_tran_pix.uuid;
                    registro.terminal_id = ConfigFrenteCaixa.IdTerminal;
                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - insereTransacao() --<try>-- IdTransacaoPix: " + response_tran_pix.uuid);

                    rmDAO.InserirRegistro(registro);

                    // The uuid is recorded for the front end only after the insert succeeded; on
                    // failure the exception is logged and rethrown and the previous value stays.
                    ConfigFrenteCaixa.UuidTransacaoPix = response_tran_pix.uuid;
                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - insereTransacao() --<try>-- (apos) rmDAO.AtualizarRegistro -- IdTransacaoPix: " + response_tran_pix.uuid);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - insereTransacao() --<catch>-- Exception: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Reconciles unfinished local transactions for this terminal with the remote side, usually
        /// after a restart: rows marked "A" are confirmed or rejected, "T" rows are resolved by
        /// their remote status, and "P" rows are refunded. Rows are skipped while offline and stay
        /// for the next run; an exception escaping an item ends the whole pass.
        /// </summary>
        public static void verificaLocalmenteTransacaoPix()
        {
            bool Tentar = true;
            Response PixReturn = new Response();

            try
            {
                // Kept in a variable so the connection can be closed explicitly after the loop as
                // well as by the using block.
                DB.ConexaoSql conSQL = new DB.ConexaoSql();

                using (var con = conSQL.Open())
                {
                    DAO.TransacaoPixDAO rmDAO = new DAO.TransacaoPixDAO(con);

                    // se houver uma transaçao com status "A" - aprovado ou T - aberto (Após o fechamento do sistema)
                    foreach (POJOS.TransacaoPix item in rmDAO.BuscaTransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        // Reset for each row so a value from the previous row is never reused.
                        PixReturn = null;

                        #region Verificando Conexão
                        // Connectivity is checked per row, so a connection lost midway skips only
                        // the remaining rows.
                        if (VerificarConexaoInternet())
                        {
                            // "A" rows were approved manually by the cashier without remote
                            // confirmation; the remote status decides whether the sale stands.
                            if (item.status_transacao_local == "A")
                            {
                                AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                PixReturn = consultaPagamento(item.transacao_uuid);

                                // A confirmed approval finalizes the row and prints the receipt;
                                // because the shared response is replaced first, the receipt shows
                                // the remote data, with the note id looked up by
                                // getNumeroSerieNota.
                                if (INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(0, PixReturn.status) == "A")
                                {
                                    UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<PAGAMENTO MANUAL VALIDADO E APROVADO PELA REDE>-- ID PAGAMENTO: {0} - STATUS: {1} - VALOR: {2} - DATA DE CRIACAO: {3} -- O PAGAMENTO HAVIA SIDO ACEITO PELO CAIXA COMO EFETUADO E O MESMO FOI VALIDADO E ESTÁ APROVADO PELA REDE!", PixReturn.uuid, PixReturn.status, PixReturn.transaction_amount, PixReturn.date_created));
                                    atualizaStatusTransacaoPix("F", PixReturn.uuid, ConfigFrenteCaixa.IdTerminal);

                                    response_tran_pix = PixReturn;
                                    getNumeroSerieNota();
                                    ImprimirComprovantePix();
                                }
                                else
                                {
                                    UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<PAGAMENTO NÃO EFETUADO>-- ID PAGAMENTO: {0} - STATUS: {1} - VALOR: {2} - DATA DE CRIACAO: {3} -- O PAGAMENTO HAVIA SIDO ACEITO PELO CAIXA COMO EFETUADO POREM O MESMO ENCONTRA-SE <<{4}>>, OU SEJA, O PAGAMENTO NÃO FOI EFETIVADO!", PixReturn.uuid, PixReturn.status, PixReturn.transaction_amount, PixReturn.date_created, PixReturn.status.ToUpper()));
                                    // A rejected manual approval warns the operator, writes an
                                    // audit entry and still finalizes the row, so it is not
                                    // checked again.
                                    MessageBox.Show("O PAGAMENTO HAVIA SIDO ACEITO PELO CAIXA COMO EFETUADO POREM O MESMO ENCONTRA-SE <<" + PixReturn.status.ToUpper() + ">>, OU SEJA, O PAGAMENTO NÃO FOI EFETIVADO!\n\nCONSULTE O SUPERVISOR COM URGENCIA!", "PAGAMENTO NÃO EFETUADO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    string strMensagemAuditoria = String.Format("<PAGAMENTO NÃO EFETUADO> UUID: {0} - STATUS: {1} - VALOR: R$ {2} - DATA DE CRIACAO DO PAGAMENTO: {3} -- O PAGAMENTO HAVIA SIDO APROVADO MANUALMENTE PELO CAIXA POR CONTA DE UMA FALHA DE CONEXÃO COM A INTERNET, POREM O MESMO ENCONTRA-SE <<{4}>>, OU SEJA, O PAGAMENTO NÃO FOI EFETIVADO!", PixReturn.uuid, PixReturn.status, PixReturn.transaction_amount, PixReturn.date_created, PixReturn.status.ToUpper());
                                    UteisForms.GravarAuditoriaConLocal("PagamentoPixController", ConfigFrenteCaixa.IdOperador, "PIX", strMensagemAuditoria);
                                    atualizaStatusTransacaoPix("F", PixReturn.uuid, ConfigFrenteCaixa.IdTerminal);
                                }
                            }
                            else if (item.status_transacao_local == "T")
                            {
                                // The remote status is written to the row first and then read back
                                // below, so the switch acts on the current remote state and not on
                                // the one stored at insert.
                                AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                POJOS.TransacaoPix pix = rmDAO.LocalizarRegistro(item.transacao_uuid);
                                // Switch cases follow the mode 0 status letters: "A" approved, "P"
                                // pending, "C" cancelled; any other letter simply finalizes the
                                // row.
                                switch (pix.status)
                                {
                                    case "A":
                                        // An approved interrupted payment is refunded only if the
                                        // operator answers Yes; No keeps the payment and finalizes
                                        // the row.
                                        if (MessageBox.Show(string.Format("Existe uma transação PIX aprovada.\nValor: R${0}\nDeseja cancelar a transação PIX?", item.valor), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                        {
                                            try
                                            {
                                                UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " - Status = " + item.status_transacao_local + " -- Apos Fechamento Do Sistema - Cancelamento De Transacao Iniciado - Aprovado Pelo Cliente");
                                                response_tran_pix.uuid = item.transacao_uuid;
                                                response_tran_pix.nf_saida_id = item.nf_saida_id;
                                                EstornaPagamento(item.transacao_uuid);
                                                PixReturn = consultaPagamento(item.transacao_uuid);

                                                // After the refund the status is compared with the
                                                // texts mode 1 gives for "R" and "A"; still approved
                                                // means the refund was refused, which is shown to
                                                // the operator.
                                                if (PixReturn.status == INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, "R"))
                                                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " -  Apos Fechamento Do Sistema - Cancelamento De Transacao Finalizado - Aprovado Pelo Cliente");
                                                else if (PixReturn.status == INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, "A"))
                                                {
                                                    UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " -  Apos Fechamento Do Sistema - Cancelamento De Transacao Negado Pelo Banco");
                                                    MessageBox.Show("Não é possivel cancelar o pagamento!\nDevido ao valor O BANCO RECUSOU O REEMBOLSO!\n\nConsulte a supervisão para mais detalhes!", "PAGAMENTO NÃO DEVOLVIDO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                }

                                                // The row is finalized and refreshed whether the
                                                // refund finished or was refused, and an audit entry
                                                // records the operator's choice.
                                                atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                                AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);

                                                string strMensagemAuditoria = String.Format("<PAGAMENTO CANCELADO> UUID: {0} - STATUS: {1} - VALOR: R$ {2} - DATA DE CRIACAO DO PAGAMENTO: {3} -- O PAGAMENTO HAVIA SIDO APROVADO MAS PELA NECESSIDADE DO REINICIO DO SISTEMA, FOI PERGUNTADO AO OPERADOR SE GOSTARIA DE CANCELAR A TRANSACAO, O MESMO CONFIRMOU O CANCELAMENTO!", PixReturn.uuid, PixReturn.status, PixReturn.transaction_amount, PixReturn.date_created);
                                                UteisForms.GravarAuditoriaConLocal("PagamentoPixController", ConfigFrenteCaixa.IdOperador, "PIX", strMensagemAuditoria);
                                                Tentar = false;
                                            }
                                            catch (Exception ex)
                                            {
                                                if (MessageBox.Show("Ocorreu um erro ao cancelar transação aprovada. \n\n" + ex.Message + " \n\nDeseja tentar novamente?", "ERRO", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                                {
                                                    UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<ERRO|Tentar == {0}>-- Ex: {1}", Tentar, ex.Message));
                                                    Tentar = true;
                                                }
                                                else
                                                {
                                                    Tentar = false;
                                                    UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<Catch|Tentar == {0}>-- Ex: {1}", Tentar, ex.Message));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Declining the refund refreshes and finalizes the
                                            // row, so the approved payment is kept and not offered
                                            // again.
                                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " - Status = " + item.status_transacao_local + " -- Apos Fechamento Do Sistema - Cancelamento De Transacao Iniciado - Recusado Pelo Cliente");
                                            AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                            atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                            UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " - Status = " + item.status_transacao_local + " -- Apos Fechamento Do Sistema - Cancelamento De Transacao Finalizado - Recusado Pelo Cliente");
                                        }
                                        break;

                                    case "P":
                                        // A still pending payment is cancelled remotely before the
                                        // row is finalized, so the customer can no longer pay it.
                                        CancelaPagamento(pix.transacao_uuid);
                                        AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                        atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);

                                        UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " - Status = " + INTEGRACOES.PixGateway.PixStatus.ConverterStatusTransacao(1, item.status_transacao_local) + " -- Apos Fechamento Do Sistema - Status REDE Anterior: " + INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, item.status) + " - Status REDE Atual: " + INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, pix.status));
                                        break;

                                    // Already cancelled remotely, so only the local row needs
                                    // refreshing and finalizing.
                                    case "C":
                                        AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                        atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                        UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " - Status = " + INTEGRACOES.PixGateway.PixStatus.ConverterStatusTransacao(1, item.status_transacao_local) + " -- Apos Fechamento Do Sistema - Status REDE Anterior: " + INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, item.status) + " - Status REDE Atual: " + INTEGRACOES.PixGateway.PixStatus.ConverterStatusRede(1, pix.status));
                                        break;

                                    // Other remote statuses are finalized without any remote call.
                                    default:
                                        atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);

                                        UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<PAGAMENTO NÃO EFETUADO>-- ID PAGAMENTO: {0} - STATUS: {1} - VALOR: {2} - DATA DE CRIACAO: {3} -- O PAGAMENTO HAVIA SIDO ACEITO PELO CAIXA COMO EFETUADO POREM O MESMO ENCONTRA-SE <<{4}>>, OU SEJA, O PAGAMENTO NÃO FOI EFETIVADO!", item.transacao_uuid, INTEGRACOES.PixGateway.PixStatus.ConverterStatusTransacao(1, item.status_transacao_local), item.valor, item.data_cadastro, item.status.ToUpper()));
                                        break;
                                }
                            }
                            else if (item.status_transacao_local == "P")
                            {
                                // "P" rows come from FinalizaPix option 3 and must be refunded;
                                // the loop repeats the whole refund, refresh and finalize sequence
                                // for as long as the operator chooses to retry after an error.
                                Tentar = true;
                                while (Tentar)
                                {
                                    try
                                    {
                                        UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " - Status = " + item.status_transacao_local + " -- Apos Fechamento Do Sistema - Cancelamento De Transacao Iniciado - Aprovado Pelo Cliente");
                                        response_tran_pix.uuid = item.transacao_uuid;
                                        response_tran_pix.nf_saida_id = item.nf_saida_id;
                                        EstornaPagamento(item.transacao_uuid);
                                        AtualizaDataStatusPix(item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                        atualizaStatusTransacaoPix("F", item.transacao_uuid, ConfigFrenteCaixa.IdTerminal);
                                        UteisForms.ArquivoLog(LogPIX, "[PagamentoPixController] - verificaLocalmenteTransacaoPix() - UUIDTransacaoPIX = " + item.transacao_uuid + " -  Apos Fechamento Do Sistema - Cancelamento De Transacao Finalizado - Aprovado Pelo Cliente");
                                        Tentar = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Answering No ends the loop with the row still "P", so
                                        // the refund is attempted again on the next run.
                                        if (MessageBox.Show("Ocorreu um erro ao cancelar transação em andamento. \n\n" + ex.Message + " \n\nDeseja tentar novamente?", "ERRO", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                        {
                                            Tentar = true;
                                            UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<ERRO|Tentar == {0}>-- Ex: {1}", Tentar, ex.Message));
                                        }
                                        else
                                        {
                                            Tentar = false;
                                            UteisForms.ArquivoLog(LogPIX, string.Format("[PagamentoPixController] - verificaLocalmenteTransacaoPix() --<Catch|Tentar == {0}>-- Ex: {1}", Tentar, ex.Message));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Offline rows are only logged; their status is left as is so a later
                            // run handles them.
                            UteisForms.ArquivoLog(LogPIX, string.Format("[FrmTransacaoPIX] - verificaLocalmenteTransacaoPix() --<SEM CONEXAO COM A INTERNET>-- | UUID: {0} - STATUS LOCAL: {1} - STATUS REDE: {2} - VALOR: {3}", item.transacao_uuid, item.status_transacao_local, item.status, item.valor));
                        }
                        #endregion
                    }
                    // Closes the connection explicitly after all rows; the using block also
                    // disposes it.
                    conSQL.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so startup continues even when reconciliation
                // stopped early.
                UteisForms.ArquivoLog(LogPIX, "[FrmTransacaoPIX] - verificaLocalmenteTransacaoPix() -- catch - " + ex.Message);
                return;
            }
        }



        /// <summary>
        /// Treats a successful ping to a public host within 3000 ms as being online; a timeout, any
        /// other reply status or any exception counts as offline.
        /// </summary>
        public static bool VerificarConexaoInternet()
        {
            try
            {
                using (Ping pingSender = new Ping())
                {
                    PingReply reply = pingSender.Send("www.google.com", 3000);
                    if (reply != null && reply.Status == IPStatus.Success)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Ping throws on name resolution and network errors; those are reported as no
                // connection rather than raised.
                return false;
            }
        }

        /// <summary>
        /// Returns the local status letter of the transaction with the given uuid, or an empty
        /// string when it is not found or the lookup fails; chamada is only used to tag the error
        /// log.
        /// </summary>
        public static string verificaStatusTransacaoLocal(string uuidTransacaoPix, string chamada)
        {
            string status = "";
            try
            {
                using (var con = new DB.ConexaoSql().Open())
                {
                    DAO.TransacaoPixDAO rmDAO = new DAO.TransacaoPixDAO(con);
                    POJOS.TransacaoPix registro = new POJOS.TransacaoPix();
                    registro.terminal_id = ConfigFrenteCaixa.IdTerminal;
                    // The lookup replaces the object built above, so the terminal id set on it is
                    // not used by the query.
                    registro = rmDAO.LocalizarRegistro(uuidTransacaoPix);
                    if (registro != null)
                    {
                        status = registro.status_transacao_local;
                    }
                    return status;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogPIX, " ERRO: verificaStatusTransacaoLocal() --<<" + chamada + ">>- " + ex.Message);
                MessageBox.Show("Erro: " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only after an error, which has already been logged and shown to the user.
            return "";
        }
        #endregion
        #endregion
    }
}
