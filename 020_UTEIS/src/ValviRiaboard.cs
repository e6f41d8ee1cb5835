/*
 * Sends a company's data to a remote dashboard service over HTTPS and reads data back from it,
 * with TLS 1.2 set on the process-wide ServicePointManager before each request. Most upload
 * methods serialize a list with ConverteObjectParaJSon, build a form prefix that starts with cnpj=
 * (plus carga= for some), and hand both to the static EnviaRequisicaoPOST, which appends the JSON
 * as a json= field and returns the raw response text. The two listing methods use WebClient
 * instead, parse the reply with Newtonsoft and turn each array element into a POJOS object, with
 * the product list following the total_paginas count the server returns. Some methods prefix the
 * server's reply with the dashboard address to build a browser link. Caught exceptions are
 * rethrown to the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Text;

namespace UTEIS
{
    /// <summary>
    /// Holds no instance fields, so every call depends only on its arguments, the Url setting and,
    /// for the listing methods, UteisEmpresa.Cnpj.
    /// </summary>
    public class ValviRiaboard
    {
        /// <summary>
        /// Fallback base address, used only when the ValviRia.Url appSetting is absent.
        /// </summary>
        public const string BASE_URL = "https://app.painel-gestao.example";

        /// <summary>The dashboard's address: the "ValviRia.Url" appSetting, else BASE_URL.</summary>
        public static string Url { get { return System.Configuration.ConfigurationManager.AppSettings["ValviRia.Url"] ?? BASE_URL; } }

        /// <summary>
        /// Uploads the product list to produtos_insert and returns the server's reply text
        /// unchanged.
        /// </summary>
        public string EnviarProdutoTributacao(string cnpj, List<ValviRiaProdutoTributacao> produto)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_insert";
            try
            {

                string myLista = ConverteObjectParaJSon(produto);
                string dados = "cnpj=" + cnpj;

                // The argument order is JSON, endpoint, form prefix, so the body becomes
                // "cnpj=<cnpj>&json=<serialized list>".
                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Asks produtos_delete to remove the company's products; no list is sent.
        /// </summary>
        public string DeletarProdutoTributacao(string cnpj)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_delete";
            try
            {

                // An empty string is not null, so EnviaRequisicaoPOST still appends the field:
                // cnpj "123" gives the body "cnpj=123&json=".
                string myLista = "";
                string dados = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Downloads every page of products for UteisEmpresa.Cnpj and returns them as
        /// ValviRiaProdutoTributacao objects, or null when the server reports zero pages or its
        /// reply lacks the expected fields.
        /// </summary>
        public ArrayList ListaProdutosTributacao()
        {
            ArrayList listaRetorno = null;
            int paginaAtual = 1;
            // Starts at 2 only so the loop runs once; the first reply replaces it with the real
            // total_paginas.
            int numeroPaginas = 2;

            try
            {
                while (paginaAtual <= numeroPaginas)
                {

                    string endereco = Url + @"/api/produtos";

                    // Forcing TLS 1.2 changes the setting for every request in the process, not
                    // just this one.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    string retorno = null;

                    using (var wb = new WebClient())
                    {

                        var endPoint = endereco;
                        // The company comes from UteisEmpresa.Cnpj, not from a parameter, and the
                        // page number is 1-based.
                        var parametros = "cnpj=" + UteisEmpresa.Cnpj + "&pagina=" + paginaAtual.ToString();
                        wb.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                        wb.Headers.Add("user-agent", "Mozilla/5.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                        retorno = wb.UploadString(endPoint, parametros);
                    }

                    JObject retornoJson = JObject.Parse(retorno);

                    IList<JToken> Produtos = null;

                    try
                    {
                        // The same reply text is read twice: as a JObject for the product array
                        // and as RetornoDados for the page count. Trace with total_paginas 3:
                        // pages 1, 2 and 3 are fetched, paginaAtual ends at 4 and the loop stops.
                        numeroPaginas = (JsonConvert.DeserializeObject<RetornoDados>((string)retorno)).total_paginas;

                        if (numeroPaginas > 0)
                        {
                            paginaAtual++;
                            Produtos = retornoJson["produtos"].Children().ToList();
                        }
                        else
                        {
                            // With zero pages on the first request, listaRetorno has not been
                            // created yet, so this returns null.
                            return listaRetorno;
                        }
                    }
                    catch (Exception)
                    {
                        // A reply that is not shaped as expected (missing total_paginas or
                        // produtos) ends the whole download with null, even if earlier pages were
                        // read.
                        numeroPaginas = 3;
                        return null;
                    }

                    int indice = 0;
                    foreach (var i in Produtos)
                    {
                        indice += 1;
                        // paginaAtual has already been incremented, so it is 2 only while the
                        // first page is unpacked; the list is created on that page's first
                        // product, and later pages append to it.
                        if (indice == 1 && paginaAtual == 2)
                        {
                            listaRetorno = new ArrayList();
                        } // de forma que não fica registro em branco na primeira posição do array
                        ValviRiaProdutoTributacao car = JsonConvert.DeserializeObject<ValviRiaProdutoTributacao>(i.ToString());
                        // Progress text is shared through ConfigRetaguarda.MensagemLoop and uses
                        // the incremented counter, so with 3 pages it reads "Pagina=2/3" while
                        // page 1 is unpacked.
                        ConfigRetaguarda.MensagemLoop = "Baixando produtos - Pagina=" + paginaAtual.ToString() + "/" + numeroPaginas.ToString();
                        listaRetorno.Add(car);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listaRetorno;
        }

        /// <summary>
        /// Gets an identifier from produtos_link_id and turns it into a page address: a reply "abc"
        /// becomes Url + "/cadastros/produtos/abc".
        /// </summary>
        public string SolicitarLinkProdutosTributacao(string cnpj)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_link_id";
            try
            {

                string myLista = "";
                string dados = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);
                // The reply is appended as returned, so any error text from the server also ends
                // up inside the link.
                resposta = Url + "/cadastros/produtos/" + resposta;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Sends the same request as DeletarProdutoTributacao: same endpoint and the same
        /// "cnpj=&lt;cnpj&gt;&amp;json=" body.
        /// </summary>
        public string ApagarProdutosTributacao(string cnpj)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_delete";
            try
            {

                string myLista = "";
                string dados = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads cash movements. Here the variable names are reversed: dados holds the JSON and
        /// myLista holds the form prefix, giving
        /// "cnpj=&lt;cnpj&gt;&amp;carga=&lt;carga&gt;&amp;json=&lt;list&gt;".
        /// </summary>
        public string EnviarMovimentoCaixa(string cnpj, List<ValviRiaMovimentoCaixa> movimentoCaixa, string carga)
        {
            string resposta = "";
            string endereco = Url + @"/api/movimento_caixa_insert";
            try
            {

                string dados = ConverteObjectParaJSon(movimentoCaixa);
                // carga is inserted exactly as passed; a null carga concatenates as an empty
                // string, giving "carga=".
                string myLista = "cnpj=" + cnpj + "&carga=" + (carga);

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Sends the user's name and password as form fields and turns the returned access code
        /// into a login page address under /login/cadastro_cliente/.
        /// </summary>
        public string SolicitarLinkAcessoCadastroCliente(string cnpj, string usuario, string senha)
        {
            string resposta = "";
            string endereco = Url + @"/api/usuarios_codigo_acesso";
            try
            {

                string myLista = "";
                string dados = "cnpj=" + cnpj + "&usuario=" + usuario + "&senha=" + senha;

                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);
                resposta = Url + "/login/cadastro_cliente/" + resposta;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Posts one customer's CPF with the company CNPJ to clientes_baixar and returns the reply
        /// text.
        /// </summary>
        public string BaixarCliente(string cnpj, string cpf)
        {
            string resposta = "";
            string endereco = Url + @"/api/clientes_baixar";
            try
            {

                string myLista = "";
                string dados = "cnpj=" + cnpj + "&cpf=" + cpf;

                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Downloads the customer list for UteisEmpresa.Cnpj in a single request; unlike products,
        /// there is no paging.
        /// </summary>
        public ArrayList ListaCadastroCliente()
        {
            ArrayList listaRetorno = null;

            try
            {
                string endereco = Url + @"/api/clientes";

                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string retorno = null;

                using (var wb = new WebClient())
                {

                    var endPoint = endereco;
                    var parametros = "cnpj=" + UteisEmpresa.Cnpj;
                    wb.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                    wb.Headers.Add("user-agent", "Mozilla/5.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                    retorno = wb.UploadString(endPoint, parametros);
                }

                JObject retornoJson = JObject.Parse(retorno);

                IList<JToken> Clientes = null;

                try
                {
                    // When the reply has no "clientes" key, the indexer yields null, Children
                    // throws, and the catch returns null.
                    Clientes = retornoJson["clientes"].Children().ToList();
                }
                catch (Exception)
                {
                    return null;
                }

                int indice = 0;
                foreach (var i in Clientes)
                {
                    indice += 1;
                    // The list is created on the first element, so an empty "clientes" array also
                    // returns null rather than an empty list.
                    if (indice == 1)
                    {
                        listaRetorno = new ArrayList();
                    } // de forma que não fica registro em branco na primeira posição do array
                    CadastroCliente car = JsonConvert.DeserializeObject<CadastroCliente>(i.ToString());
                    listaRetorno.Add(car);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listaRetorno;
        }

        /// <summary>
        /// Same pattern as EnviarMovimentoCaixa, aimed at the movement-details endpoint.
        /// </summary>
        public string EnviarMovimentoCaixaDetalhes(string cnpj, List<ValviRiaMovimentoCaixaDetalhes> movimentoCaixa, string carga)
        {
            string resposta = "";
            string endereco = Url + @"/api/movimento_caixa_detalhes_insert";
            try
            {

                string dados = ConverteObjectParaJSon(movimentoCaixa);
                string myLista = "cnpj=" + cnpj + "&carga=" + (carga);

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Same pattern as EnviarMovimentoCaixa, aimed at the payments endpoint.
        /// </summary>
        public string EnviarMovimentoCaixaPagamentos(string cnpj, List<ValviRiaMovimentoCaixaPagamentos> movimentoCaixa, string carga)
        {
            string resposta = "";
            string endereco = Url + @"/api/movimento_caixa_pagamentos_insert";
            try
            {

                string dados = ConverteObjectParaJSon(movimentoCaixa);
                string myLista = "cnpj=" + cnpj + "&carga=" + (carga);

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads payables to the contas_pagar_receber_insert endpoint; this request has no carga
        /// field.
        /// </summary>
        public string EnviarContaPagar(string cnpj, List<ValviRiaContaPagar> contaPagar)
        {
            string resposta = "";
            string endereco = Url + @"/api/contas_pagar_receber_insert";
            try
            {

                string dados = ConverteObjectParaJSon(contaPagar);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads revenue and expense rows with a carga field, in the same body layout as the
        /// cash-movement methods.
        /// </summary>
        public string EnviarReceitaDespesa(string cnpj, List<ValviRiaReceitaDespesa> receitaDespesa, string carga)
        {
            string resposta = "";
            string endereco = Url + @"/api/receita_despesa_insert";
            try
            {

                string dados = ConverteObjectParaJSon(receitaDespesa);
                string myLista = "cnpj=" + cnpj + "&carga=" + carga;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads profit rows to lucro_bruto_liquido_insert; the body carries only cnpj and json.
        /// </summary>
        public string EnviarLucroLiquido(string cnpj, List<ValviRiaLucroLiquido> lucroLiquido)
        {
            string resposta = "";
            string endereco = Url + @"/api/lucro_bruto_liquido_insert";
            try
            {

                string dados = ConverteObjectParaJSon(lucroLiquido);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Sends the same credential fields as SolicitarLinkAcessoCadastroCliente but to
        /// usuarios_codigo_qrcode, and returns the reply as is, without adding the dashboard
        /// address.
        /// </summary>
        public string GerarQRCODE(string cnpj, string usuario, string senha)
        {
            string resposta = "";
            string endereco = Url + @"/api/usuarios_codigo_qrcode";
            try
            {

                string myLista = "";
                string dados = "cnpj=" + cnpj + "&usuario=" + usuario + "&senha=" + senha;

                resposta = EnviaRequisicaoPOST(myLista, endereco, dados);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }
        /// <summary>
        /// Uploads yearly sales with a carga field.
        /// </summary>
        public string EnviarVendasAnual(string cnpj, List<ValviRiaVendasAnual> vendasAnual, string carga)
        {
            string resposta = "";
            string endereco = Url + @"/api/venda_anual_insert";
            try
            {

                string dados = ConverteObjectParaJSon(vendasAnual);
                string myLista = "cnpj=" + cnpj + "&carga=" + carga;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }
        /// <summary>
        /// Uploads sales totals per payment method with a carga field.
        /// </summary>
        public string EnviarTotalFormasPagamento(string cnpj, List<ValviRiaVendasFormasPagamento> totaisFormasPagamento, string carga)
        {
            string resposta = "";
            string endereco = Url + @"/api/venda_forma_pagamento_insert";
            try
            {

                string dados = ConverteObjectParaJSon(totaisFormasPagamento);
                string myLista = "cnpj=" + cnpj + "&carga=" + carga;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads notifications to notificacao_insert, with cnpj and json only.
        /// </summary>
        public string EnviarNotificacoes(string cnpj, List<ValviRiaNotificacoes> notifica)
        {
            string resposta = "";
            string endereco = Url + @"/api/notificacao_insert";
            try
            {

                string dados = ConverteObjectParaJSon(notifica);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads the top-10 products by value.
        /// </summary>
        public string EnviarProdutosTop10Valor(string cnpj, List<ValviRiaprodutosTop10Valor> produtosValor)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_top10_valor_insert";
            try
            {

                string dados = ConverteObjectParaJSon(produtosValor);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Uploads the top-10 products by quantity.
        /// </summary>
        public string EnviarProdutosTop10Quantidade(string cnpj, List<ValviRiaprodutosTop10Quantidade> produtosQuantidade)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_top10_quantidade_insert";
            try
            {

                string dados = ConverteObjectParaJSon(produtosQuantidade);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }
        /// <summary>
        /// Uploads the top-10 product groups.
        /// </summary>
        public string EnviarProdutosTop10Grupos(string cnpj, List<ValviRiaGruposTop10> grupos)
        {
            string resposta = "";
            string endereco = Url + @"/api/produtos_top10_grupos_insert";
            try
            {

                string dados = ConverteObjectParaJSon(grupos);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Sends new user records to usuarios_insert and returns the server's reply.
        /// </summary>
        public string CriarNovoUsuario(string cnpj, List<ValviRiaUsuario> usuarios)
        {
            string resposta = "";
            string endereco = Url + @"/api/usuarios_insert";

            try
            {
                string dados = ConverteObjectParaJSon(usuarios);
                string myLista = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myLista);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }
        /// <summary>
        /// Asks the assinatura endpoint for the company's subscription and reduces it to the trial
        /// and module-activated fields.
        /// </summary>
        public ValviRiaAssinatura VerificarAssinatura(string cnpj)
        {
            ValviRiaAssinatura assinatura = null;
            string resposta = "";

            string endereco = Url + @"/api/assinatura";

            try
            {

                string dados = "";

                string myString = "cnpj=" + cnpj;

                resposta = EnviaRequisicaoPOST(dados, endereco, myString);

                if (resposta != "")
                {
                    // A non-empty reply shorter than four characters makes Substring throw, and
                    // that exception reaches the caller.
                    if (resposta.Substring(0, 4) != "Erro")
                    {
                        JObject JObj = JObject.Parse(resposta);
                        // The reply is parsed and printed back to text before deserializing. Only
                        // assinatura_trial and modulo_ativado are copied into the returned object.
                        ValviRiaAssinatura returnAssinaturaClienteApp = JsonConvert.DeserializeObject<ValviRiaAssinatura>(JObj.ToString());
                        assinatura = new ValviRiaAssinatura();
                        assinatura.assinatura_trial = returnAssinaturaClienteApp.assinatura_trial;
                        assinatura.modulo_ativado = returnAssinaturaClienteApp.modulo_ativado;
                    }
                    else
                    {
                        // An error reply and an empty reply both give the same default: an empty
                        // trial value and modulo_ativado "0".
                        assinatura = new ValviRiaAssinatura();
                        assinatura.assinatura_trial = "";
                        assinatura.modulo_ativado = "0";
                    }
                }
                else
                {
                    assinatura = new ValviRiaAssinatura();
                    assinatura.assinatura_trial = "";
                    assinatura.modulo_ativado = "0";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return assinatura;
        }

        /// <summary>
        /// Returns the reply text from ultima_atualizacao unchanged.
        /// </summary>
        public string UltimaAtualizacao(string cnpj)
        {
            string resposta = "";

            string endereco = Url + @"/api/ultima_atualizacao";

            try
            {

                string myString = "cnpj=" + cnpj;

                // Passing null, not "", makes EnviaRequisicaoPOST leave out the json field, so the
                // body is just "cnpj=<cnpj>".
                resposta = EnviaRequisicaoPOST(null, endereco, myString);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resposta;
        }

        /// <summary>
        /// Sends an optional object as a JSON body, serialized with Newtonsoft rather than
        /// DataContractJsonSerializer. The method defaults to POST, and the response text is
        /// returned.
        /// </summary>
        public string EnviaRequisicaoPOST2<T>(string endpoint, object body = null, HttpMethod method = null)
        {
            var uri = new Uri(@endpoint).ToString();
            method = method ?? HttpMethod.Post;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.CreateHttp(uri);
            httpWebRequest.Method = method.ToString();
            httpWebRequest.ContentType = "application/json";

            // With no body, no request stream is opened and no Content-Length is set, which suits
            // GET-style calls.
            if (body != null)
            {
                var payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                httpWebRequest.ContentLength = payload.Length;

                using (var newStream = httpWebRequest.GetRequestStream())
                    newStream.Write(payload, 0, payload.Length);
            }

            string results = "";

            // GetResponse throws WebException for error status codes, so those reach the caller as
            // exceptions, not as returned text.
            using (var response = httpWebRequest.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {

                results = reader.ReadToEnd().ToString();
                reader.Close();
                response.Close();
            }

            return results.ToString();
        }

        /// <summary>
        /// Posts a form-encoded body made of the given prefix plus an optional json field, and
        /// returns the response text; every upload and lookup method above goes through it.
        /// </summary>
        public static string EnviaRequisicaoPOST(string dadosJSON, string endPoint, string cnpjCliente)
        {
            string retorno = "";
            try
            {
                String conteudos = cnpjCliente;
                if (dadosJSON != null)
                {
                    // The fields are joined exactly as passed, so callers must supply each value
                    // in its final form.
                    conteudos += "&json=" + dadosJSON;
                }

                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


                byte[] byteData = UTF8Encoding.UTF8.GetBytes(conteudos);
                var httpWebRequest = (HttpWebRequest)WebRequest.CreateHttp(endPoint);
                httpWebRequest.Method = "POST";

                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.UserAgent = "RequisicaoWebDemo";
                // Content-Length is the UTF-8 byte count, not the character count; "ç" counts as
                // 2.
                httpWebRequest.ContentLength = byteData.Length;

                // The request body has to be written and closed before GetResponse sends the
                // request.
                Stream postStream = httpWebRequest.GetRequestStream();
                postStream.Write(byteData, 0, byteData.Length);
                postStream.Close();

                // An error status surfaces as a WebException from GetResponse, which the catch
                // below rethrows.
                using (var response = httpWebRequest.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    retorno = reader.ReadToEnd().ToString();
                    reader.Close();
                    response.Close();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Serializes with DataContractJsonSerializer for the static type T, so a List argument
        /// produces a JSON array. The bytes written to the memory stream are then decoded as UTF-8
        /// text.
        /// </summary>
        public string ConverteObjectParaJSon<T>(T obj)
        {
            try
            {
                var jsonSerialiser = new DataContractJsonSerializer(typeof(T));
                var ms = new MemoryStream();
                jsonSerialiser.WriteObject(ms, obj);
                string jsonString = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                return jsonString;
            }
            catch
            {
                throw;
            }
        }
    }
}
