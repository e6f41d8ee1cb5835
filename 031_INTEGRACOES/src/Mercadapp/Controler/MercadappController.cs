/*
 * Sends product, price, stock and offer CSV loads to the Mercadapp service, fetches its orders and
 * sends quote numbers back. Each upload method follows the same path: log in with a new
 * MercadappClient, read rows from the database, rewrite a CSV under the Mercadapp folder, upload
 * it, and sometimes reset database flags or snapshots. EnviarDadosMercadappAsync runs these
 * uploads in parallel, each with its own client, connection and file name. Time and error lines
 * all go to one log file. Orders land in a static list that each BuscarPedidos call replaces.
 */
using DAO;
using DB;
using MERCADAPP;
using Newtonsoft.Json;
using POJOS;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using UTEIS;

namespace Mercadapp.Controler
{
    /// <summary>
    /// Instance methods share the folder and log paths held in fields. The static methods use only
    /// the static log path and the static order list.
    /// </summary>
    public class MercadappController
    {
        /// <summary>
        /// The static copy of the log path exists because the static methods BuscarPedidos and
        /// EnviarOrcamento cannot read the instance field below. Both copies name the same file.
        /// </summary>
        private static string ArquivoMensagemMercadappStatic = Application.StartupPath + @"\Mercadapp\"
         + "Log_Mercadapp.txt";

        /// <summary>
        /// Root folder for every CSV written here. Each upload method calls UteisForms.CriarPasta
        /// on it before writing.
        /// </summary>
        string pastaRaiz = Application.StartupPath + @"\Mercadapp";
        string ArquivoMensagemMercadapp = Application.StartupPath + @"\Mercadapp\"
          + "Log_Mercadapp.txt";

        /// <summary>
        /// Shared across the application. BuscarPedidos replaces it with a new list at the start of
        /// each call, so it holds only the latest fetch, and only the orders added before any
        /// failure.
        /// </summary>
        public static List<MercadappApiOrderData> mercadappApiPostOrdersResponseList = new List<MercadappApiOrderData>();
        public static MercadappApiOrderData mercadappPedido = new MercadappApiOrderData();

        public MercadappController()
        { }
        /// <summary>
        /// Starts each load as soon as it is added to the list, so the database reads and file
        /// writes overlap. Every load writes its own CSV name, so the tasks never share a file.
        /// </summary>
        public async Task EnviarDadosMercadappAsync(int _tipo)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                // Executar Tasks em paralelo
                MercadappController mercadappController = new MercadappController();
                // If any task throws, the await below rethrows one of the exceptions and the catch
                // logs it. The sub-method will already have logged its own error before
                // rethrowing.
                List<Task> tasks = new List<Task>();

                // Validar se é carga semanal, caso seja é rodado também oque roda na primeira carga
                if (_tipo == 3)
                {
                    // Here the inactive-products load gets 4, not the _tipo passed to this method.
                    // The other loads get _tipo unchanged.
                    tasks.Add(mercadappController.enviarCSV_produtosInativos(4));
                    tasks.Add(mercadappController.enviarCSV_CriacaoDeProdutos(_tipo));
                }
                // Stock and prices are always sent with inativo "N", whatever the load type.
                tasks.Add(mercadappController.enviarCSV_Estoque(_tipo, "N"));
                tasks.Add(mercadappController.enviarCSV_Precos(_tipo, "N"));
                tasks.Add(mercadappController.enviarCSV_Ofertas(_tipo));

                // Aguardar a conclusão de todos os tasks em paralelo
                await Task.WhenAll(tasks);

                stopwatch.Stop();
                // Converts milliseconds to seconds, e.g. 2500 ms gives 2.5. ToString uses the
                // current culture, so under pt-BR this prints "2,5".
                string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();


                // The total time covers all the parallel loads, so it is roughly the time of the
                // slowest one, not their sum.
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - VERIFICACAO DE CARGAS DO TIPO {_tipo} FOI REALIZADO EM {tempo} SEG!");
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao enviar carga do tipo {_tipo}! Erro: {ex.Message}");
            }
        }

        /// <summary>
        /// Persists the given moment as the "ultima_carga_semanal_mercadapp" setting for the
        /// current company. It also mirrors the value into the static ConfiguracaoSistema field so
        /// later reads need no database trip.
        /// </summary>
        public void AtualizaUltimaCargaMercadapp(DateTime dateTime)
        {
            // The '/' in this pattern is the culture's date separator, so the stored text depends
            // on the current culture. Under pt-BR, 5 March at 14:07:09 becomes "05/03/yyyy
            // 14:07:09", with the year filled in.
            string dataHora = dateTime.ToString("dd/MM/yyyy HH:mm:ss");

            try
            {
                // Any failure here is logged and swallowed. In that case the static value below is
                // not updated.
                using (var conn = new ConexaoSql().Open())
                {
                    ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(conn);

                    ConfiguracaoSistema configuracaoSistema = new ConfiguracaoSistema();
                    configuracaoSistema.ValorParametro = dataHora;
                    configuracaoSistema.Parametro = "ultima_carga_semanal_mercadapp";
                    configuracaoSistema.IdEmpresa = UteisEmpresa.IdEmpresa;
                    dao.Atualizar(configuracaoSistema);

                    // Set only after dao.Atualizar returns, so the in-memory value never runs
                    // ahead of a failed database write.
                    ConfiguracaoSistema.ultima_carga_semanal_mercadapp = dataHora;

                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, "<TRY> - Carga atualizada! Data e Hora da Ultima Carga Semanal: " + ConfiguracaoSistema.ultima_carga_semanal_mercadapp);

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao atualizar a data e hora da ultima carga! Erro: {ex.Message}");
            }
        }

        /// <summary>
        /// Reverse of AtualizaUltimaCargaMercadapp. It reads the stored setting back into the
        /// static field. Errors are logged and not rethrown, which leaves the field as it was.
        /// </summary>
        public void LocalizarUltimaCargaMercadapp()
        {
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    ConfiguracaoSistemaDAO dao = new ConfiguracaoSistemaDAO(conn);

                    ConfiguracaoSistema configuracaoSistema = new ConfiguracaoSistema();

                    // If no record comes back, reading ValorParametro below throws. The catch then
                    // logs it.
                    var data = dao.LocalizarRegistro("ultima_carga_semanal_mercadapp", UteisEmpresa.IdEmpresa);

                    ConfiguracaoSistema.ultima_carga_semanal_mercadapp = data.ValorParametro;

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao Localizar a data e hora da ultima carga! Erro: {ex.Message}");
            }
        }

        /// <summary>
        /// Uploads one EAN per line for products fetched with the "S" flag. It does any work only
        /// when _tipo is 3; for any other value it returns at once without logging.
        /// </summary>
        public async Task enviarCSV_produtosInativos(int _tipo)
        {
            if (_tipo == 3)
            {
                // Só é feito nessa carga (Geral)
                try
                {
                    // Each load builds and logs in its own client from the static credentials, so
                    // parallel loads do not share a session.
                    MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                    await mercadapp.LoginAsync();

                    string caminhoCompletoArquivoCsv = pastaRaiz + @"\csv_set_no_longer_sold.csv";
                    UteisForms.CriarPasta(pastaRaiz);

                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    List<Produto> produtos;

                    using (var conn = new ConexaoSql().Open())
                    {
                        ProdutoDAO dao = new ProdutoDAO(conn);
                        produtos = dao.BuscaProdutos(_tipo, UteisEmpresa.IdEmpresa, "S");
                    }

                    // The file is deleted before rows are written, so it holds only this run's
                    // rows. With no products nothing is written, and the existence check below
                    // skips the upload.
                    UteisForms.ApagaArquivo(caminhoCompletoArquivoCsv);

                    foreach (Produto item in produtos)
                    {
                        // A null EAN is written as an empty line, so each product still produces
                        // exactly one row.
                        string linha = (item.ean_principal == null ? "" : item.ean_principal);

                        // Carregar os dados do arquivo csv
                        UteisForms.GerarTXT(caminhoCompletoArquivoCsv, linha);
                    }

                    // The time logged here runs from before the database read until the upload
                    // returns. It does not include login.
                    if (UteisForms.ExisteArquivo(caminhoCompletoArquivoCsv))
                    {
                        var retorno = await mercadapp.stock.CsvProductsInativos(caminhoCompletoArquivoCsv);

                        stopwatch.Stop();
                        string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();

                        UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga enviada com sucesso em " + tempo + $" seg! Link para conferencia: " + retorno.attachment.url);
                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao enviar carga! Erro: {ex.Message}");
                    // Rethrows after logging, so EnviarDadosMercadappAsync also sees the failure
                    // through Task.WhenAll.
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends "ean,name" rows for the products returned by BuscaProdutos with flag "N". This is
        /// the product-creation load, which EnviarDadosMercadappAsync runs only when _tipo is 3.
        /// </summary>
        public async Task enviarCSV_CriacaoDeProdutos(int _tipo)
        {
            try
            {
                // Unlike the other loads, the timer here is stopped before the upload. The logged
                // time covers login, the query and the file writing, but not the network transfer.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                await mercadapp.LoginAsync();

                string caminhoCompletoArquivoCsv = pastaRaiz + @"\csv_create_products.csv";
                UteisForms.CriarPasta(pastaRaiz);

                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(conn);
                    // The file is deleted and refilled while the connection is still open. The
                    // connection closes once the loop ends.
                    var produtos = dao.BuscaProdutos(_tipo, UteisEmpresa.IdEmpresa, "N");
                    UteisForms.ApagaArquivo(caminhoCompletoArquivoCsv);

                    foreach (Produto item in produtos)
                    {
                        string linha = item.ean_principal + "," +
                            item.nome_produto;

                        // Carregar os dados do arquivo csv
                        UteisForms.GerarTXT(caminhoCompletoArquivoCsv, linha);
                    }
                }

                stopwatch.Stop();
                string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();

                // The upload happens only if at least one row was written, because the file was
                // deleted beforehand.
                if (UteisForms.ExisteArquivo(caminhoCompletoArquivoCsv))
                {
                    var retorno = await mercadapp.stock.CsvCreateProducts(caminhoCompletoArquivoCsv);
                    UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga enviada com sucesso em " + tempo + $" seg! Link para conferencia: " + retorno.attachment.url);
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao enviar carga! Erro: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sends "ean,price,product id" rows built from BuscaPrecosProdutos. The inativo argument
        /// is passed through to that query unchanged.
        /// </summary>
        public async Task enviarCSV_Precos(int _tipo, string inativo)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                await mercadapp.LoginAsync();

                string caminhoCompletoArquivoCsv = pastaRaiz + @"\csv_price.csv";
                UteisForms.CriarPasta(pastaRaiz);

                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(conn);
                    var produtos = dao.BuscaPrecosProdutos(_tipo, UteisEmpresa.IdEmpresa, inativo);
                    UteisForms.ApagaArquivo(caminhoCompletoArquivoCsv);
                    // The invariant culture keeps a dot as the decimal separator whatever the
                    // machine's culture, e.g. a price of 12.5 becomes "12.50" and 3 becomes
                    // "3.00".
                    foreach (Produto item in produtos)
                    {
                        // Formatar o valor do preço para usar o ponto como separador decimal
                        string linha =
                            $"{item.ean_principal}" + "," + $"{item.valor_venda.ToString("0.00", CultureInfo.InvariantCulture)}" + "," + $"{item.produto_id}";

                        // Carregar os dados do arquivo csv
                        UteisForms.GerarTXT(caminhoCompletoArquivoCsv, linha);
                    }
                }

                // Nothing is sent when no price rows were written, because the file was deleted
                // before the loop.
                if (UteisForms.ExisteArquivo(caminhoCompletoArquivoCsv))
                {
                    var retorno = await mercadapp.stock.CsvPrice(caminhoCompletoArquivoCsv);

                    // Only this branch resets the price flags and logs the check link. Any other
                    // success value logs the whole response as JSON instead.
                    if (retorno.success == false)
                    {
                        // Retorno VAZIO e RETORNO COM ERRO respondem com Success = False

                        using (var conn = new ConexaoSql().Open())
                        {
                            ProdutoDAO dao = new ProdutoDAO(conn);
                            // Opens a fresh connection, because the one used for reading was
                            // closed when its using block ended.
                            dao.AtualizaFlagPrecoMercadapp("N");
                        }
                        stopwatch.Stop();
                        string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();
                        // In this branch the logged time includes the upload and the flag update.
                        UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga enviada com sucesso em " + tempo + $" seg! Link para conferencia: " + retorno.attachment.url);
                    }
                    else
                    {
                        // The whole response is serialized here so the log keeps every field the
                        // service returned.
                        UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga com alerta! Resposta: " + JsonConvert.SerializeObject(retorno));
                    }

                    
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao enviar carga! Erro: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sends "ean,quantity" rows for the stock location set in
        /// ConfiguracaoSistema.IdLocalEstoqueSaida. After the upload it rebuilds the local snapshot
        /// table.
        /// </summary>
        public async Task enviarCSV_Estoque(int _tipo, string inativo)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                // This is the only load that checks the login result. When LoginAsync returns
                // false, the method ends without writing a file or a log line.
                if (await mercadapp.LoginAsync())
                {
                    string caminhoCompletoArquivoCsv = pastaRaiz + @"\csv_stock.csv";
                    UteisForms.CriarPasta(pastaRaiz);

                    List<Mercadapp_csv_stock> produtos = null;
                    using (var conn = new ConexaoSql().Open())
                    {
                        ProdutoEstoqueDAO dao = new ProdutoEstoqueDAO(conn);
                        // Both the query and the later snapshot insert use the same inativo value
                        // and stock location, so the snapshot matches what was read here.
                        produtos = dao.BuscaEstoqueProdutos(_tipo, inativo, ConfiguracaoSistema.IdLocalEstoqueSaida);

                        

                        UteisForms.ApagaArquivo(caminhoCompletoArquivoCsv);
                        foreach (Mercadapp_csv_stock item in produtos)
                        {
                            // Quantity is read through a ProdutoEstoque cast and written with four
                            // decimals in the invariant culture, e.g. 3 becomes "3.0000" and 1.5
                            // becomes "1.5000".
                            string linha = item.ean_principal + "," +
                                ((ProdutoEstoque)item).Quantidade.ToString("0.0000", CultureInfo.InvariantCulture);

                            // Carregar os dados do arquivo csv
                            UteisForms.GerarTXT(caminhoCompletoArquivoCsv, linha);
                        }
                    }

                    // This load decides on the row count, not on whether the file exists. An empty
                    // result therefore skips the upload.
                    if (produtos.Count > 0)
                    {
                        var retorno = await mercadapp.stock.CsvStock(caminhoCompletoArquivoCsv);
                        string retornoJson = JsonConvert.SerializeObject(retorno);

                        // Same branch rule as the price load. The snapshot is rebuilt only when
                        // success is false, and other values are logged as an alert.
                        if (retorno.success == false)
                        {
                            // Retorno VAZIO e RETORNO COM ERRO respondem com Success = False

                            using (var conn = new ConexaoSql().Open())
                            {
                                ProdutoEstoqueDAO dao = new ProdutoEstoqueDAO(conn);
                                // The old snapshot is deleted before the new one is inserted, each
                                // on its own connection, so the table ends up holding only the
                                // latest rows.
                                dao.DeletarProdutoEstoqueSnapshotMercadapp();
                            }
                            using (var conn = new ConexaoSql().Open())
                            {
                                ProdutoEstoqueDAO dao = new ProdutoEstoqueDAO(conn);
                                dao.InserirProdutoEstoqueSnapshotMercadapp(inativo, ConfiguracaoSistema.IdLocalEstoqueSaida);
                            }
                            stopwatch.Stop();
                            string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();
                            UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga enviada com sucesso em " + tempo + $" seg! Link para conferencia: " + retorno.attachment.url);
                        }
                        else
                        {
                            UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga com alerta! Resposta: " + JsonConvert.SerializeObject(retorno));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao enviar carga! Erro: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Sends today's active promotions for the current weekday as "ean,price,start,end" rows.
        /// Start and end are both today's date.
        /// </summary>
        public async Task enviarCSV_Ofertas(int _int)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                await mercadapp.LoginAsync();

                string caminhoCompletoArquivoCsv = pastaRaiz + @"\csv_offer_schedule.csv";
                UteisForms.CriarPasta(pastaRaiz);

                // The weekday name comes from pt-BR regardless of the machine culture, so it
                // matches the weekday text the promotion query receives.
                CultureInfo culture = new CultureInfo("pt-BR");
                var hoje = DateTime.Now.DayOfWeek;
                string dia = culture.DateTimeFormat.GetDayName(hoje);
                // Turns pt-BR day names into short forms, e.g. Monday "segunda-feira" becomes
                // "segunda" and Tuesday "terça-feira" becomes "terca". Saturday and Sunday have no
                // "-feira" suffix and pass the first replace unchanged.
                dia = dia.Replace("-feira", "");
                dia = dia.Replace("ç","c");

                using (var conn = new ConexaoSql().Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(conn);
                    // The _int value is passed straight through to the promotion query, alongside
                    // the company id and the shortened day name.
                    var produtos = dao.BuscaProdutosEmPromocoesAtivasNoDia(_int, UteisEmpresa.IdEmpresa, dia);
                    UteisForms.ApagaArquivo(caminhoCompletoArquivoCsv);
                    // Each row repeats DateTime.Now formatted as yyyy-MM-dd, so a single-day offer
                    // window is sent for every product.
                    foreach (Produto item in produtos)
                    {
                        // Formatar o valor do preço para usar o ponto como separador decimal
                        string linha =
                            item.ean_principal + "," +
                            item.valor_venda.ToString("0.00", CultureInfo.InvariantCulture) + "," +
                            $"{DateTime.Now.ToString("yyyy-MM-dd")}" + "," +
                            $"{DateTime.Now.ToString("yyyy-MM-dd")}";

                        // Carregar os dados do arquivo csv
                        UteisForms.GerarTXT(caminhoCompletoArquivoCsv, linha);
                    }
                }

                // No rows means no file, so no upload and no log line.
                if (UteisForms.ExisteArquivo(caminhoCompletoArquivoCsv))
                {
                    var retorno = await mercadapp.stock.CsvOfferSchedule(caminhoCompletoArquivoCsv);

                    if (retorno.success == false)
                    {
                        // Retorno VAZIO e RETORNO COM ERRO respondem com Success = False

                        using (var conn = new ConexaoSql().Open())
                        {
                            ProdutoPromocaoDAO dao = new ProdutoPromocaoDAO(conn);
                            // The promotion flags are reset through ProdutoPromocaoDAO. This
                            // happens only in the success == false branch, as in the price load.
                            dao.AtualizaFlagOfertaMercadapp("N");
                        }
                        stopwatch.Stop();
                        string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();
                        UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga enviada com sucesso em " + tempo + $" seg! Link para conferencia: " + retorno.attachment.url);
                    }
                    else
                    {
                        UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<TRY> - Carga com alerta! Resposta: " + JsonConvert.SerializeObject(retorno));
                    }

                    
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadapp, $"<CATCH> - Erro ao enviar carga! Erro: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Static so it can be called without an instance. It fills
        /// mercadappApiPostOrdersResponseList with every order value found in the fetched response.
        /// </summary>
        public static async Task BuscarPedidos()
        {
            try
            {
                MercadappApiPostOrdersResponse mercadappApiPostOrdersResponse = new MercadappApiPostOrdersResponse();
                // Reset before login, so a failed call leaves an empty list or one partly filled
                // from this call, never the previous fetch.
                mercadappApiPostOrdersResponseList = new List<MercadappApiOrderData>();
                MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                await mercadapp.LoginAsync();

                // Serializing the fetched result and deserializing it as
                // MercadappApiPostOrdersResponse maps whatever FetchAsync returns onto that type.
                var orders = mercadapp.order.FetchAsync();
                string json = JsonConvert.SerializeObject(await orders);
                // orders is a collection of dictionaries, and the loops below take every value of
                // every dictionary.
                mercadappApiPostOrdersResponse = JsonConvert.DeserializeObject<MercadappApiPostOrdersResponse>(json);

                foreach (var item in mercadappApiPostOrdersResponse.orders)
                {
                    foreach (var item2 in item.Values)
                    {
                        // Swaps the dot for a comma and parses with the current culture, which
                        // reads the comma as the decimal separator only under a culture such as
                        // pt-BR. There "1234.5" becomes "1234,5", parses to 1234.5 and is
                        // formatted as "1.234,50".
                        item2.subtotal = Convert.ToDouble(item2.subtotal.Replace('.', ',')).ToString("###,##0.00");
                        item2.total_price = Convert.ToDouble(item2.total_price.Replace('.', ',')).ToString("###,##0.00");
                        item2.pdv_subtotal_with_unitary_price_and_amount = Convert.ToDouble(item2.pdv_subtotal_with_unitary_price_and_amount.Replace('.', ',')).ToString("###,##0.00");
                        item2.total_price_using_new_subtotal = Convert.ToDouble(item2.total_price_using_new_subtotal.Replace('.', ',')).ToString("###,##0.00");

                        item2.total_discounts = Convert.ToDouble(item2.total_discounts.Replace('.', ',')).ToString("###,##0.00");
                        item2.order_total_difference = Convert.ToDouble(item2.order_total_difference.Replace('.', ',')).ToString("###,##0.00");
                        item2.delivery_tax = Convert.ToDouble(item2.delivery_tax.Replace('.', ',')).ToString("###,##0.00");
                        item2.service_tax = Convert.ToDouble(item2.service_tax.Replace('.', ',')).ToString("###,##0.00");
                        item2.total_taxes = Convert.ToDouble(item2.total_taxes.Replace('.', ',')).ToString("###,##0.00");

                        // Upper-casing happens in place on the same object that goes into the
                        // list, so list readers see the converted values.
                        item2.delivery_type = item2.delivery_type.ToUpperInvariant();
                        // Each order value is added only after all its fields are converted. A
                        // parse failure on one order stops the loop, and later orders are not
                        // added.
                        mercadappApiPostOrdersResponseList.Add(item2);

                        string teste = JsonConvert.SerializeObject(item2);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here and then thrown again to the caller.
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadappStatic, $"<CATCH> - Erro ao receber carga! Erro: {ex.Message}");
                throw ex;
            }
        }

        /// <summary>
        /// Logs in with a new client and sends one quote number through the order API. It logs the
        /// elapsed seconds on success and logs then rethrows on failure.
        /// </summary>
        public static async Task EnviarOrcamento(string numeroOrcamento)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                MercadappApiPostOrdersResponse mercadappApiPostOrdersResponse = new MercadappApiPostOrdersResponse();
               
                MercadappClient mercadapp = new MercadappClient(ConfiguracaoSistema.client_id_mercadapp, ConfiguracaoSistema.user_name_mercadapp, ConfiguracaoSistema.password_mercadapp);
                await mercadapp.LoginAsync();

                // The timer covers both the login and this call.
                await mercadapp.order.EnviarNumeroOrcamento(numeroOrcamento);
                
                stopwatch.Stop();
                string tempo = (stopwatch.ElapsedMilliseconds / 1000.0).ToString();
                
                // Elapsed seconds are formatted with the current culture, the same way as in the
                // upload methods.
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadappStatic, $"<TRY> - Orcamento N: {numeroOrcamento} enviado com sucesso em {tempo} seg!");

            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging so the caller can react to the failed
                // send.
                UteisForms.ArquivoLogAuto(ArquivoMensagemMercadappStatic, $"<CATCH> - Erro ao receber carga! Erro: {ex.Message}");
                throw;
            }
        }

    }
}
