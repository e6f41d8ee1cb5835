/*
 * Moves product tax data between the local SQL Server database and a remote tax consultation web
 * service. The Confirm button reads the checked radio option. The pending-sync option opens
 * another form. Every other option starts backgroundWorker2, whose DoWork runs one routine:
 * writing semicolon text files of products, sending unregistered products, querying the service
 * per product, or downloading and importing a zipped XML table. Routines that save through
 * AtualizaProdutoTributacao rely on the shared tran, conn_TRAN and rmProdutoTributacaoDAO fields,
 * which the caller must open first. The worker posts progress in MensagemProcesando, and timer1
 * copies it to the status bar on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using POJOS;
using DAO;
using System.IO;
using System.Xml;
using System.Net;
using System.Net.Http;
using UTEIS;
using System.IO.Compression;

namespace ESTOQUE
{
    public partial class FrmSincronizacaoFENRETEC : Form
    {

        #region Transacao
        /// <summary>
        /// Transaction that AtualizaProdutoTributacao writes under. BaixarTabela, BaixarArquivoZip
        /// and GravaSincronizacao each replace it with a new transaction for their own unit of
        /// work, so it always belongs to the most recent caller.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Connection wrapper reassigned together with tran; its Open result becomes conn_TRAN.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN = null;
        /// <summary>
        /// Connection that owns tran. The using blocks that open it also dispose it, whether the
        /// work commits or throws.
        /// </summary>
        SqlConnection conn_TRAN = null;
        /// <summary>
        /// DAO bound to conn_TRAN that AtualizaProdutoTributacao writes through. Only BaixarTabela
        /// and BaixarArquivoZip assign it, because GravaSincronizacao uses a local DAO. Until one
        /// of those two runs it is null, so AtualizaProdutoTributacao must not be called before
        /// them.
        /// </summary>
        ProdutoTributacaoDAO rmProdutoTributacaoDAO = null;
        #endregion
        /// <summary>
        /// Error counter read by the completion handler: a positive value shows a warning and opens
        /// LogErros. In this class only CorrigirProdutoTributacaoFENRETEC resets it to zero.
        /// </summary>
        private int tErros = 0;

        /// <summary>
        /// Working folder under the executable's directory. It holds the generated text files, the
        /// downloaded zip and the extracted XML, and the Load handler creates it.
        /// </summary>
        private readonly string Pasta = Application.StartupPath + @"\FENRETEC";
        /// <summary>
        /// Target path for ArquivoCarga. EnviarCargaInical or EnviarProdutosNaoCadastrados sets it
        /// before any line is written.
        /// </summary>
        string CaminhoGerado = "";
        /// <summary>
        /// Progress text assigned by the background routines and read by timer1_Tick. The timer
        /// shows whatever value was last assigned, so it may skip intermediate messages.
        /// </summary>
        string MensagemProcesando = "";
        /// <summary>
        /// Log file inside Pasta. ImportarArquivo appends one line per product code it imports, and
        /// the completion handler opens the file when tErros is positive.
        /// </summary>
        private readonly string LogErros = Application.StartupPath + @"\FENRETEC\LogImportacaoFENRETEC.txt";

        /// <summary>
        /// Builds the controls declared in the designer part; the working folder itself is created
        /// later, in the Load handler.
        /// </summary>
        public FrmSincronizacaoFENRETEC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Confirm handler, run on the UI thread. The confirmation dialog and the deletion done by
        /// ExisteLancamento both finish before the worker is started.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a Operação? ", "A T E N Ç Ã O ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // For the initial load, existing produto_tributacao rows are removed first. The
                // blank rows that GerarTXT then inserts for each product therefore start from an
                // empty table.
                if (ctl_enviar_carga_inical_produtos.Checked == true)
                {
                    ExisteLancamento();
                }

                //Sincronizar// Tabela Atual - WebService
                if (ctl_sicronizar.Checked == true)
                {
                    // The pending-sync option is handled entirely by a modal form. The method
                    // returns before the timer, the wait cursor or the worker are touched.
                    FrmSincronizacaoFENRETECProduto frmloja = new FrmSincronizacaoFENRETECProduto();
                    frmloja.ShowDialog();
                    return;
                }

                // The timer is enabled before the worker starts, so progress text shows while the
                // work runs. RunWorkerAsync throws InvalidOperationException if the worker is
                // still busy from an earlier run.
                timer1.Enabled = true;
                this.Cursor = Cursors.WaitCursor;
                backgroundWorker2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// When at least one produto_tributacao row exists, deletes every row and returns the
        /// result of that delete. Returns false when the table is empty, or when opening the
        /// connection or querying throws; in the error case a message is shown first.
        /// </summary>
        private bool ExisteLancamento()
        {
            try
            {
                // Uses its own connection, disposed at the end of the block, independent of the
                // shared transaction fields.
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(cn);
                    ProdutoTributacao rmProdutoTributacao = new ProdutoTributacao();

                    if (rmProdutoTributacaoDAO.ExisteRegistro() > 0)
                    {
                        return rmProdutoTributacaoDAO.ExcluirRegistroTudo();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        /// <summary>
        /// Runs on the worker thread. The options are radio buttons in one group box, so at most
        /// one of these branches does work in a run.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            if (ctl_enviar_carga_inical_produtos.Checked == true)
            {
                // Writes the initial-load text file and inserts a blank tax row for each product
                // listed.
                EnviarCargaInical();
            }

            //Sincronizar// Baixar Tabela Web - WebService
            if (ctl_baixar_tabela.Checked == true)
            {
                // false asks ProdutoTributacaoDAO.BaixarTabela for the pending subset and true,
                // below, for all products; the DAO decides which rows those are.
                BaixarTabela(false);
            }

            //Sincronizar// Baixar Tabela Web - WebService
            if (ctl_baixar__todos_tabela.Checked == true)
            {
                BaixarTabela(true);
            }

            //Sincronizar// Enviar TextoProdutosNaoCadastrados
            if (ctl_enviar_tabela.Checked == true)
            {

                // Sends each row still marked 'N' to the service, one request per product.
                EnviarProdutosNaoCadastradosWebService();
            }
            // Arquivo 
            if (ctl_baixar_arquivo_zip.Checked == true)
            {
                try
                {
                    // Argument 0 deletes the old files and downloads a fresh zip before extracting
                    // and importing.
                    BaixarArquivoZip(0);
                }
                catch (Exception erro)
                {
                    // Only this exact message text is matched. On it, the cursor is reset and the
                    // handler returns at once, skipping the remaining branches and the
                    // cancellation check. Any other error is shown and the handler goes on.
                    if (erro.Message == "The proxy name could not be resolved: 'proxy'")
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Erro ao se conectar ao servidor.\n " + erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            if (ctl_importar_arquivo_zip.Checked == true)
            {
                try
                {
                    // Argument 1 reuses a zip already in Pasta, so it needs an earlier download or
                    // a file placed there under the expected name.
                    BaixarArquivoZip(1);
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            if (ctl_enviar_produtos_nao_cadastrados_texto.Checked == true)
            {
                // Writes the text file of products not registered with the service.
                EnviarProdutosNaoCadastrados();
            }

                // Cancellation is checked only after the selected routine has returned. A request
                // made while the routine runs does not stop it; it only changes what the
                // completion handler reports.
                if (backgroundWorker2.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
         
        }

        private void EnviarProdutosNaoCadastrados()
        {
            // The file name is the company name plus the server date and time. It uses the first
            // ten characters of the date text with slashes removed and the first eight of the time
            // text with colons removed, so "12:34:56" becomes "123456".
            CaminhoGerado = Pasta + @"\" + UteisEmpresa.RazaoSocial + @"_Produtos_nao_cadastrados_" + UteisForms.DataServidor().ToString().Substring(0, 10).Replace("/", "") + "_" + UteisForms.HoraServidor().ToString().Substring(0, 8).Replace(":", "") + ".txt";
            // An existing file of that name is deleted so that ArquivoCarga starts a new file
            // beginning with the header.
            UteisForms.ApagaArquivo(CaminhoGerado);

            GerarTXTNaoCadastrados();
        }

        /// <summary>
        /// Writes the header, then one line for each product that ProdutosNaoCadastrados returns
        /// for the current company, then reports the count. Unlike GerarTXT, it leaves
        /// produto_tributacao untouched.
        /// </summary>
        private void GerarTXTNaoCadastrados()
        {
            string Linha = "";
            int linhaAtual = 1;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    // The header names eleven columns in the same order as the fields joined
                    // below; GerarTXT writes the same header.
                    ArquivoCarga("Código de Barras;Descrição do Produto;Código Interno do Produto;Família do Produto;NCM;% ICMS;Fabricação Própria;Classificação PIS/COFINS;Quantidade Vendida;Custo Unitário;Preço Unitário;");

                    ProdutoDAO procDao = new ProdutoDAO(con);

                    // The DAO result is copied into a list before the loop walks it.
                    List<ProdutoCargaInicialFENRETEC> listaProdutos = new List<ProdutoCargaInicialFENRETEC>(procDao.ProdutosNaoCadastrados(UteisEmpresa.IdEmpresa));
                    foreach (ProdutoCargaInicialFENRETEC reg in listaProdutos)
                    {
                        // Progress message shows the EAN and the line counter.
                        MensagemProcesando = "Gerando Produto: " + reg.ean_principal.ToString() + " " + linhaAtual.ToString();
                        {
                            Linha = "";
                            // Fields are joined with ";" and the line ends with a trailing ";",
                            // matching the header. The "Fabricação Própria" column is always the
                            // literal "N".
                            Linha = reg.ean_principal + ";" +
                                    reg.nome_produto + ";" +
                                    reg.produto_id + ";" +
                                    reg.nome_grupo + ";" +
                                    reg.ncm + ";" +
                                    reg.nome_aliquota_ecf + ";" +
                                    "N" + ";" +
                                    reg.nome_tipo_pis_cofins + ";" +
                                    reg.quantidade + ";" +
                                    reg.custo + ";" +
                                    reg.valor_venda + ";";

                            ArquivoCarga(Linha);
                            Linha = "";
                        }
                        linhaAtual++;
                    }
                }
                // linhaAtual starts at 1 and only grows, so this test always passes. The count
                // shown is linhaAtual - 1: three products leave linhaAtual at 4 and report 3, and
                // no products report 0.
                if (linhaAtual > 0)
                {
                    MessageBox.Show("Arquivo gerado com sucesso !" +
                                    "\n\n" + "Total de Produtos:" + (linhaAtual - 1) + "\n\n" + CaminhoGerado, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the same file layout as GerarTXTNaoCadastrados, but from CargaInicialFENRETEC.
        /// For each product it also inserts a produto_tributacao row that carries only the product
        /// id and EAN, with every tax field blank or zero.
        /// </summary>
        private void GerarTXT()
        {
            string Linha = "";
            int linhaAtual = 1;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    ArquivoCarga("Código de Barras;Descrição do Produto;Código Interno do Produto;Família do Produto;NCM;% ICMS;Fabricação Própria;Classificação PIS/COFINS;Quantidade Vendida;Custo Unitário;Preço Unitário;");
                    ProdutoDAO procDao = new ProdutoDAO(con);
                    int vRegistro;
                    vRegistro = 1;
                    // The prompt lists two product selections. The InputBox below shows it at the
                    // form's top-left screen coordinates with "0" prefilled.
                    string valor = "0- Produtos com Venda nos Ultimos 365 dias.\n 1- Produtos Ativos. ";
                    string title = "Selecione a opção ";
                    int xpos = this.Location.X;
                    int ypos = this.Location.Y;
                    if (Microsoft.VisualBasic.Interaction.InputBox(valor, title, "0", xpos, ypos) != "0")
                    {
                        vRegistro = 1;
                    }

                    // The selection value and the current company id are passed to the DAO, which
                    // builds the product list.
                    List<ProdutoCargaInicialFENRETEC> listaProdutos = new List<ProdutoCargaInicialFENRETEC>(procDao.CargaInicialFENRETEC(vRegistro, UteisEmpresa.IdEmpresa));
                    foreach (ProdutoCargaInicialFENRETEC reg in listaProdutos)
                    {
                        // Progress message shows the EAN and the line counter.
                        MensagemProcesando = "Gerando Produto: " + reg.ean_principal + " " + linhaAtual.ToString();
                        {
                            Linha = "";
                            Linha = reg.ean_principal + ";" +
                                    reg.nome_produto + ";" +
                                    reg.produto_id + ";" +
                                    reg.nome_grupo + ";" +
                                    reg.ncm + ";" +
                                    reg.nome_aliquota_ecf + ";" +
                                    "N" + ";" +
                                    reg.nome_tipo_pis_cofins + ";" +
                                    reg.quantidade + ";" +
                                    reg.custo + ";" +
                                    reg.valor_venda + ";";

                            ArquivoCarga(Linha);
                            Linha = "";
                            // Tax fields are set to empty strings and zeros; later downloads or
                            // imports fill them through AtualizaProdutoTributacao.
                            ProdutoTributacao rmProdutoTributacao = new ProdutoTributacao();
                            rmProdutoTributacao.produto_id = reg.produto_id;
                            rmProdutoTributacao.ean = reg.ean_principal;
                            rmProdutoTributacao.ncm = "";
                            rmProdutoTributacao.cest = "";
                            rmProdutoTributacao.tipo_piscofins_id = 0;
                            rmProdutoTributacao.cod_natureza_receita = "";
                            rmProdutoTributacao.cst_pis_cofins_entrada = 0;
                            rmProdutoTributacao.cst_pis_cofins_saida = 0;
                            rmProdutoTributacao.aliq_pis_entrada = 0;
                            rmProdutoTributacao.aliq_pis_saida = 0;
                            rmProdutoTributacao.aliq_cofins_entrada = 0;
                            rmProdutoTributacao.aliq_cofins_saida = 0;
                            rmProdutoTributacao.aliq_icms_saida = 0;
                            rmProdutoTributacao.cfop_saida = "";

                            rmProdutoTributacao.cbenef = "";
                            rmProdutoTributacao.cod_ajuste_cbenef = "";
                            rmProdutoTributacao.motivo_desoneracao = "";
                            rmProdutoTributacao.aliquota_icms_desoneracao = 0;

                            // Each row is inserted on its own connection and committed in its own
                            // transaction. Rows already saved stay if a later product fails; a
                            // failed insert is reported and the loop goes on.
                            GravaSincronizacao(rmProdutoTributacao);

                        }
                        // Counts lines for the progress message.
                        linhaAtual++;
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Refreshes the EANs in produto_tributacao, gets the zip, extracts the XML into Pasta and
        /// imports it under one transaction held in the shared fields. tipo 0 downloads the zip;
        /// any other value reuses the local file. Exceptions go back to DoWork, which reports them.
        /// </summary>
        private void BaixarArquivoZip(int tipo)
        {
            try
            {
                // EANs are copied from produto before the import, so each tax row carries the
                // product's current main barcode.
                SincronizaEAN();
                // Both names embed IdClienteFENRETEC. After extraction, the zip's entry must
                // appear in Pasta as produtos_<id>.xml to be found.
                string zipPath = Pasta + @"\produtos_" + ConfiguracaoSistema.IdClienteFENRETEC + ".zip";
                string extractPath = Pasta + @"\produtos_" + ConfiguracaoSistema.IdClienteFENRETEC + ".xml";

                if (tipo == 0)
                {
                    // The old XML is deleted in both branches because ZipFile.ExtractToDirectory
                    // throws IOException when a file it would write already exists.
                    ApagaArquivos(extractPath);
                    ApagaArquivos(zipPath);

                    WebClient myWebClient = new WebClient();
                    // Downloads synchronously to zipPath; a failed download throws out of this
                    // method.
                    myWebClient.DownloadFile("http://taxadvisor.consultatributaria.com.br/tmp/produtos_" + ConfiguracaoSistema.IdClienteFENRETEC + ".zip", zipPath);

                }
                else { ApagaArquivos(extractPath); }

                // Mainly reached in the reuse branch when no zip has been downloaded or placed
                // yet.
                if (!File.Exists(zipPath))
                {
                    MessageBox.Show("Não Foi possível extrair o Arquivo.\n Tente novamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Extracts every entry of the zip into Pasta itself, not into a subfolder.
                ZipFile.ExtractToDirectory(zipPath, Pasta);

                // Reached when the zip does not contain an entry with the expected XML name.
                if (!File.Exists(extractPath))
                {
                    MessageBox.Show("Não Foi possível extrair o Arquivo Xml.\n Tente novamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                try
                {

                    conexaoSQL_TRAN = new ConexaoSql();

                    // One connection and one ReadCommitted transaction cover the whole file. The
                    // writes made through AtualizaProdutoTributacao are committed together only
                    // after ImportarArquivo finishes. An exception leaves the using block without
                    // calling Commit.
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(conn_TRAN);
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                        ImportarArquivo(extractPath);
                        // Commit runs only when the whole file was read without an exception.
                        tran.Commit();
                    }
                }
                catch (Exception except)
                {
                    throw except;
                }


            }
            catch (Exception except)
            {
                throw except;
            }


        }

        /// <summary>
        /// Deletes the file only when it exists; used for both the zip and the XML paths.
        /// </summary>
        private void ApagaArquivos(string arquivoXml)
        {
            if (File.Exists(arquivoXml))
            {
                File.Delete(arquivoXml);
            }
        }

        /// <summary>
        /// For every row with status_sincronizacao 'N', normalizes the EAN and calls
        /// ItemInexistente, which can show a message for each product. Failing to load the list is
        /// reported once, and nothing is sent.
        /// </summary>
        private void EnviarProdutosNaoCadastradosWebService()
        {
            string Ean = "";
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    List<ProdutoTributacao> listaProdutosTributacao = new List<ProdutoTributacao>(new ProdutoTributacaoDAO(con).TodosRegistros(@" WHERE status_sincronizacao = 'N' "));
                    foreach (ProdutoTributacao regPT in listaProdutosTributacao)
                    {
                        // A 13-character EAN is kept as it is. For 14 or more characters the first
                        // is dropped and the next 13 are taken, so "07891234567890" becomes
                        // "7891234567890".
                        if (regPT.ean.Length == 13)
                        {
                            Ean = regPT.ean;
                        }
                        if (regPT.ean.Length >= 14)
                        {
                            Ean = regPT.ean.Substring(1, 13);
                        }
                        // Every product is sent with the type "NACIONAL".
                        ItemInexistente(Ean, regPT.ncm, regPT.nome_produto, regPT.produto_id, "NACIONAL");
                    }
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Asks the service to register a product. It sends a GET whose query string holds the
        /// client id, the token and the product's EAN, NCM, description, internal code and type. An
        /// "Erro" element in the response shows the already-exists message, and a "Sucesso" element
        /// shows the queued message. A non-success HTTP status shows nothing. Network or XML errors
        /// are caught and shown.
        /// </summary>
        private void ItemInexistente(string codEan, string ncm, string nome_produto, int produto_id, string Tipo)
        {
            try
            {
                string myHttpResponse = "";

                string uri = "http://taxadvisor.consultatributaria.com.br/webservice?idCliente=" + ConfiguracaoSistema.IdClienteFENRETEC + "&token=" + ConfiguracaoSistema.TokenClienteFENRETEC + "&ean=" + codEan + "&ncm=" + ncm + "&descricaoProduto=" + nome_produto + "&codIn=" + produto_id + "&typeProduct=" + Tipo;

                using (var cliente = new HttpClient())
                {
                    BindingSource bs = new BindingSource();
                    // .Result blocks the worker thread until the response arrives.
                    var response = cliente.GetAsync(uri).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        myHttpResponse = response.Content.ReadAsStringAsync().Result;
                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(myHttpResponse);
                        XmlNodeList list = xd.GetElementsByTagName("Erro");
                        // A response can carry both elements; each is checked on its own, so both
                        // messages can appear.
                        if (list.Count > 0)
                        {
                            MessageBox.Show("Este produto ja se encontra na base de dados!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        XmlNodeList list1 = xd.GetElementsByTagName("Sucesso");
                        if (list1.Count > 0)
                        {
                            MessageBox.Show("Produto inserido na fila de cadastro com sucesso.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }

                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Gets product rows from ProdutoTributacaoDAO.BaixarTabela(Completa). For each one it
        /// queries the service by product id, falls back to the EAN, and saves the result in that
        /// product's own transaction. A failure on one product is shown and the loop continues;
        /// only failing to load the list ends the run early.
        /// </summary>
        private void BaixarTabela(bool Completa)
        {
            string Ean = "";
            int linha = 1;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    List<ProdutoTributacao> listaProdutosTributacao = new List<ProdutoTributacao>(new ProdutoTributacaoDAO(con).BaixarTabela(Completa));
                    foreach (ProdutoTributacao regPT in listaProdutosTributacao)
                    {
                        // Progress message shows the stored EAN and the row counter.
                        MensagemProcesando = "Gerando Produto: " + regPT.ean + " " + linha.ToString();
                        // EAN normalization: 13 characters are kept, and 14 or more lose the first
                        // character and keep the next 13. The result is used only in the EAN
                        // fallback.
                        if (regPT.ean.Length == 13)
                        {
                            Ean = regPT.ean;
                        }
                        if (regPT.ean.Length >= 14)
                        {
                            Ean = regPT.ean.Substring(1, 13);
                        }

                        try
                        {
                            // A new connection and transaction for each product fill the shared
                            // fields that AtualizaProdutoTributacao uses, so each product commits
                            // on its own.
                            conexaoSQL_TRAN = new ConexaoSql();
                            using (conn_TRAN = conexaoSQL_TRAN.Open())
                            {
                                rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(conn_TRAN);
                                tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                                // ConsultaWebserviceIdProduto returns false on an "Erro" element,
                                // a non-success status, an exception or a failed save, and any of
                                // these leads to the EAN query. Both query methods catch their own
                                // exceptions.
                                if (!ConsultaWebserviceIdProduto(regPT.produto_id))
                                {
                                    //Se não achar o produto com o ID, tenta achar pelo EAN.
                                    ConsultaWebserviceEan(Ean, regPT.produto_id);
                                }
                                // Commit runs whether or not either query saved anything.
                                tran.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        // The counter advances even when the product failed, so it numbers rows
                        // rather than successes.
                        linha++;
                    }
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Queries the service by internal product id, reads the first segmento element of the
        /// response and saves the values with AtualizaProdutoTributacao. It returns true only when
        /// the HTTP call succeeded, no "Erro" element came back and the save did not throw. A
        /// message is shown on exceptions and failed saves, but not on "Erro" or a non-success
        /// status.
        /// </summary>
        private bool ConsultaWebserviceIdProduto(int ProdutoId)
        {
            // Starts true and is set false on each failure path below.
            bool retorno = true;
            // Every value starts empty or zero and keeps that default when its tag is absent from
            // the response.
            string NcmConsulta = "";
            string CestConsulta = "";
            string SituacaoPisCofinsConsulta = "";
            string SituacaoICMSSaidaConsulta = "";
            string CstEntradaPisCofinsConsulta = "";
            string CstSaidaPisCofinsConsulta = "";
            decimal PisEntradaConsulta = 0, CofinsEntradaConsulta = 0, PisSaidaConsulta = 0, CofinsSaidaConsulta = 0;
            string CfopSaidaConsulta = "";
            string CstICMSConsulta = "";
            string CsosnConsulta = "";
            string NaturezaReceitaConsulta = "";
            decimal IcmsSaidaConsulta = 0;
            decimal BaseReducaobconsulta = 0;
            string cCBenefoutConsulta = "";
            string cCAjusteoutConsulta = "";
            string cMotDesICMSoutConsulta = "";
            decimal cAliqIcmsDesonoutConsulta = 0;
            decimal fcpSaidaConsulta = 0;
            try
            {
                int _prodtributacao_id = RetornaIdTributacao(ProdutoId);
                string myHttpResponse = "";
                string uri = "http://taxadvisor.consultatributaria.com.br/webservice?idCliente=" + ConfiguracaoSistema.IdClienteFENRETEC + "&token=" + ConfiguracaoSistema.TokenClienteFENRETEC + "&idProdutoCliente=" + ProdutoId;

                using (var cliente = new HttpClient())
                {
                    BindingSource bs = new BindingSource();
                    // .Result blocks the worker thread until the response arrives.
                    var response = cliente.GetAsync(uri).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        myHttpResponse = response.Content.ReadAsStringAsync().Result;

                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(myHttpResponse);

                        // An "Erro" element anywhere returns false without a message, which lets
                        // BaixarTabela try the EAN instead.
                        XmlNodeList list = xd.GetElementsByTagName("Erro");
                        if (list.Count > 0)
                        {
                            return false;
                        }
                        // Only the first tributacoes element and its first segmento are read.
                        // Without them a null is cast and dereferenced, which throws
                        // NullReferenceException; the outer catch handles it and returns false
                        // with a message.
                        XmlNodeList listElements = ((XmlElement)xd.GetElementsByTagName("tributacoes")[0]).GetElementsByTagName("segmento");
                        // GetElementsByTagName searches all descendants. Nested elements with
                        // these names also match, and where several match, later ones in the loops
                        // overwrite earlier values.
                        XmlNodeList Produto = ((XmlElement)listElements[0]).GetElementsByTagName("produto");
                        XmlNodeList Detalhes = ((XmlElement)listElements[0]).GetElementsByTagName("detalhes");
                        XmlNodeList Saida = ((XmlElement)listElements[0]).GetElementsByTagName("saida");
                        XmlNodeList Entrada = ((XmlElement)listElements[0]).GetElementsByTagName("entrada");
                        XmlNodeList Federal = ((XmlElement)listElements[0]).GetElementsByTagName("federal");
                        foreach (var node in Produto)
                        {
                            // The codigoEan text is stored in SituacaoICMSSaidaConsulta, and that
                            // variable is passed as the Ean argument to AtualizaProdutoTributacao.
                            XmlNodeList Ean = ((XmlElement)node).GetElementsByTagName("codigoEan");
                            if (Ean.Count > 0)
                            {
                                SituacaoICMSSaidaConsulta = Ean[0].InnerText;
                            }
                        }

                        foreach (var node in Detalhes)
                        {
                            XmlNodeList ncm = ((XmlElement)node).GetElementsByTagName("ncm");
                            if (ncm.Count > 0)
                            {
                                // The NCM keeps its dots here; AtualizaProdutoTributacao removes
                                // them.
                                NcmConsulta = ncm[0].InnerText;
                            }
                        }

                        foreach (XmlElement element in Saida)
                        {
                            XmlNodeList Cfop = element.GetElementsByTagName("cfopOut");
                            XmlNodeList IcmsSaida = element.GetElementsByTagName("icmsSaidaCheia");
                            XmlNodeList CstIcmsSaida = element.GetElementsByTagName("icmsCstSaida");
                            XmlNodeList Cest = element.GetElementsByTagName("cest");
                            XmlNodeList cBenefout = element.GetElementsByTagName("cBenefout");
                            XmlNodeList cAjusteout = element.GetElementsByTagName("cAjusteout");
                            XmlNodeList motDesICMSout = element.GetElementsByTagName("motDesICMSout");
                            XmlNodeList aliqIcmsDesonout = element.GetElementsByTagName("aliqIcmsDesonout");
                            XmlNodeList BaseReducao = element.GetElementsByTagName("baseReduzida");
                            XmlNodeList Csosn = element.GetElementsByTagName("icmsCsosnSaida");
                            XmlNodeList fcpSaida = element.GetElementsByTagName("fcpSaida");

                            if (fcpSaida.Count > 0)
                            {
                                // fcpSaida and aliqIcmsDesonout have no empty-text check, so an
                                // empty element makes Convert.ToDecimal throw FormatException,
                                // handled by the outer catch. "18.00" becomes "18,00", which
                                // parses as 18 under a culture whose decimal separator is a comma.
                                fcpSaidaConsulta = Convert.ToDecimal(fcpSaida[0].InnerText.Replace('.', ','));
                            }
                            if (motDesICMSout.Count > 0)
                            {
                                cMotDesICMSoutConsulta = motDesICMSout[0].InnerText.ToString();
                            }

                            if (cBenefout.Count > 0)
                            {
                                cCBenefoutConsulta = cBenefout[0].InnerText.ToString();
                            }

                            if (cAjusteout.Count > 0)
                            {
                                cCAjusteoutConsulta = cAjusteout[0].InnerText.ToString();
                            }

                            if (aliqIcmsDesonout.Count > 0)
                            {
                                cAliqIcmsDesonoutConsulta = Convert.ToDecimal(aliqIcmsDesonout[0].InnerText.Replace('.', ','));
                            }

                            // The CSOSN is read only when TipoEmpresa is "2", with dots removed
                            // and empty text ignored.
                            if (Csosn.Count > 0 && ConfiguracaoSistema.TipoEmpresa == "2")
                            {
                                if (Csosn[0].InnerText != "")
                                {
                                    CsosnConsulta = Csosn[0].InnerText.Replace(".", "");
                                }
                            }

                            // The ICMS CST is read only when TipoEmpresa is not "2", with dots
                            // removed, so "0.60" becomes "060"; an empty element leaves it empty.
                            if (ConfiguracaoSistema.TipoEmpresa != "2")
                            {
                                if (CstIcmsSaida.Count > 0)
                                {
                                    if (CstIcmsSaida[0].InnerText != "")
                                    {
                                        CstICMSConsulta = CstIcmsSaida[0].InnerText.Replace(".", "");

                                        if (ConfiguracaoSistema.TipoEmpresa == "2")
                                        {
                                            //QUANDO FOR SIMPLES NACIONAL.
                                            if (CsosnConsulta == "102")
                                            {
                                                if (CstICMSConsulta == "040")
                                                {
                                                    CstICMSConsulta = "040";
                                                }
                                                else if (CstICMSConsulta == "020")
                                                {
                                                    CstICMSConsulta = "020";
                                                }
                                                else
                                                {
                                                    CstICMSConsulta = "000";
                                                }

                                            }

                                            if (CsosnConsulta == "400")
                                            {
                                                CstICMSConsulta = "041";
                                            }
                                            if (CsosnConsulta == "500")
                                            {
                                                CstICMSConsulta = "060";
                                            }
                                            if (CsosnConsulta == "900")
                                            {
                                                CstICMSConsulta = "040";
                                            }
                                        }
                                    }
                                }
                            }

                            if (BaseReducao.Count > 0)
                            {
                                if (BaseReducao[0].InnerText != "")
                                {
                                    // The base reduction uses the same dot-to-comma conversion;
                                    // empty text keeps 0.
                                    BaseReducaobconsulta = Convert.ToDecimal(BaseReducao[0].InnerText.Replace('.', ','));
                                }
                            }

                            if (Cfop.Count > 0)
                            {
                                if (Cfop[0].InnerText != "")
                                {
                                    // Dots are removed from the CFOP, so "5.102" becomes "5102".
                                    CfopSaidaConsulta = Cfop[0].InnerText.Replace(".", "");
                                }
                            }
                            if (IcmsSaida.Count > 0)
                            {
                                if (IcmsSaida[0].InnerText != "")
                                {
                                    // The full ICMS exit rate is zeroed later for the 040, 041,
                                    // 060 and 070 codes.
                                    IcmsSaidaConsulta = Convert.ToDecimal(IcmsSaida[0].InnerText.Replace('.', ','));
                                }
                            }

                            if (Cest.Count > 0)
                            {
                                if (Cest[0].InnerText != "")
                                {
                                    CestConsulta = Cest[0].InnerText;
                                }
                            }
                        }


                        foreach (var node in Entrada)
                        {
                            XmlElement el = (XmlElement)node;
                        }
                        foreach (XmlElement element in Federal)
                        {
                            XmlNodeList Psc = element.GetElementsByTagName("piscofinsSituacao");
                            XmlNodeList PscEntrada = element.GetElementsByTagName("piscofinsCstEntrada");
                            XmlNodeList PscSaida = element.GetElementsByTagName("piscofinsCstSaida");
                            XmlNodeList PisEntrada = element.GetElementsByTagName("pisEntrada");
                            XmlNodeList CofinsEntrada = element.GetElementsByTagName("cofinsEntrada");
                            XmlNodeList PisSaida = element.GetElementsByTagName("pisSaida");
                            XmlNodeList CofinsSaida = element.GetElementsByTagName("cofinsSaida");
                            XmlNodeList NR = element.GetElementsByTagName("piscofinsNatRec");

                            // For the federal fields, empty text resets the value to "" or 0
                            // explicitly, while a missing tag keeps the earlier value.
                            if (Psc.Count > 0)
                            {
                                if (Psc[0].InnerText != "")
                                {
                                    SituacaoPisCofinsConsulta = Psc[0].InnerText;
                                }
                                else
                                {
                                    SituacaoPisCofinsConsulta = "";
                                }
                            }
                            if (PscEntrada.Count > 0)
                            {
                                if (PscEntrada[0].InnerText != "")
                                {
                                    CstEntradaPisCofinsConsulta = PscEntrada[0].InnerText;
                                }
                                else
                                {
                                    CstEntradaPisCofinsConsulta = "";
                                }
                            }
                            if (PscSaida.Count > 0)
                            {
                                if (PscSaida[0].InnerText != "")
                                {
                                    CstSaidaPisCofinsConsulta = PscSaida[0].InnerText;
                                }
                                else
                                {
                                    CstSaidaPisCofinsConsulta = "";
                                }

                            }
                            if (PisEntrada.Count > 0)
                            {
                                if (PisEntrada[0].InnerText != "")
                                {
                                    // PIS and COFINS rates use the same dot-to-comma conversion
                                    // before Convert.ToDecimal.
                                    PisEntradaConsulta = Convert.ToDecimal(PisEntrada[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    PisEntradaConsulta = 0;
                                }

                            }
                            if (CofinsEntrada.Count > 0)
                            {
                                if (CofinsEntrada[0].InnerText != "")
                                {
                                    CofinsEntradaConsulta = Convert.ToDecimal(CofinsEntrada[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    CofinsEntradaConsulta = 0;
                                }

                            }
                            if (PisSaida.Count > 0)
                            {
                                if (PisSaida[0].InnerText != "")
                                {
                                    PisSaidaConsulta = Convert.ToDecimal(PisSaida[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    PisSaidaConsulta = 0;
                                }

                            }
                            if (CofinsSaida.Count > 0)
                            {
                                if (CofinsSaida[0].InnerText != "")
                                {
                                    CofinsSaidaConsulta = Convert.ToDecimal(CofinsSaida[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    CofinsSaidaConsulta = 0;
                                }
                            }
                            if (NR.Count > 0)
                            {
                                if (NR[0].InnerText != "")
                                {
                                    NaturezaReceitaConsulta = NR[0].InnerText;
                                }
                                else
                                {
                                    NaturezaReceitaConsulta = "";
                                }
                            }
                        }

                        // A save failure is caught here, so it is reported with its own message
                        // and the method returns false instead of throwing.
                        try
                        {
                            AtualizaProdutoTributacao(ProdutoId, NcmConsulta, CestConsulta, SituacaoPisCofinsConsulta, CstEntradaPisCofinsConsulta, CstSaidaPisCofinsConsulta, PisEntradaConsulta, CofinsEntradaConsulta, PisSaidaConsulta, CofinsSaidaConsulta, CfopSaidaConsulta, IcmsSaidaConsulta, NaturezaReceitaConsulta, CstICMSConsulta, BaseReducaobconsulta, cCBenefoutConsulta, cCAjusteoutConsulta, cMotDesICMSoutConsulta, cAliqIcmsDesonoutConsulta, fcpSaidaConsulta, SituacaoICMSSaidaConsulta);

                        }
                        catch (Exception except)
                        {
                            retorno = false;
                            MessageBox.Show("Ocorreu um erro durante o fechamento da nota !" + "\n" + except.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                    }
                    else
                    {
                        // A non-success HTTP status returns false without a message.
                        retorno = false;
                    }
                }
            }

            catch (Exception erro)
            {
                retorno = false;
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return retorno;
        }

        /// <summary>
        /// Parses the response the same way as ConsultaWebserviceIdProduto, but the query is by
        /// EAN. The EAN argument, not the response's codigoEan, is what gets saved, and ProdutoId
        /// comes from the local row. The return rules are the same as in the id query.
        /// </summary>
        private bool ConsultaWebserviceEan(string Ean, int ProdutoId)
        {
            bool retorno = true;
            string NcmConsulta = "";
            string CestConsulta = "";
            string SituacaoPisCofinsConsulta = "";
            string SituacaoICMSSaidaConsulta = "";
            string CstEntradaPisCofinsConsulta = "";
            string CstSaidaPisCofinsConsulta = "";
            decimal PisEntradaConsulta = 0, CofinsEntradaConsulta = 0, PisSaidaConsulta = 0, CofinsSaidaConsulta = 0;
            string CfopSaidaConsulta = "";
            string CstICMSConsulta = "";
            string CsosnConsulta = "";
            string NaturezaReceitaConsulta = "";
            decimal IcmsSaidaConsulta = 0;
            decimal BaseReducaobconsulta = 0;
            string cCBenefoutConsulta = "";
            string cCAjusteoutConsulta = "";
            string cMotDesICMSoutConsulta = "";
            decimal cAliqIcmsDesonoutConsulta = 0;
            decimal fcpSaidaConsulta = 0;
            try
            {
                int _prodtributacao_id = RetornaIdTributacao(ProdutoId);
                string myHttpResponse = "";
                // The query carries only the client id, the token and the normalized 13-character
                // EAN.
                string uri = "http://taxadvisor.consultatributaria.com.br/webservice?idCliente=" + ConfiguracaoSistema.IdClienteFENRETEC + "&token=" + ConfiguracaoSistema.TokenClienteFENRETEC + "&ean=" + Ean;

                using (var cliente = new HttpClient())
                {
                    BindingSource bs = new BindingSource();
                    var response = cliente.GetAsync(uri).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        myHttpResponse = response.Content.ReadAsStringAsync().Result;

                        XmlDocument xd = new XmlDocument();
                        xd.LoadXml(myHttpResponse);

                        XmlNodeList list = xd.GetElementsByTagName("Erro");
                        if (list.Count > 0)
                        {
                            return false;
                        }
                        // Only the first tributacoes element and first segmento are read. When
                        // they are missing, NullReferenceException is thrown and the outer catch
                        // returns false.
                        XmlNodeList listElements = ((XmlElement)xd.GetElementsByTagName("tributacoes")[0]).GetElementsByTagName("segmento");
                        XmlNodeList Produto = ((XmlElement)listElements[0]).GetElementsByTagName("produto");
                        XmlNodeList Detalhes = ((XmlElement)listElements[0]).GetElementsByTagName("detalhes");
                        XmlNodeList Saida = ((XmlElement)listElements[0]).GetElementsByTagName("saida");
                        XmlNodeList Entrada = ((XmlElement)listElements[0]).GetElementsByTagName("entrada");
                        XmlNodeList Federal = ((XmlElement)listElements[0]).GetElementsByTagName("federal");

                        foreach (var node in Produto)
                        {
                            XmlNodeList Ean_Consulta = ((XmlElement)node).GetElementsByTagName("codigoEan");
                            if (Ean_Consulta.Count > 0)
                            {
                                String Ean_Retorno = "";
                                Ean_Retorno = Ean_Consulta[0].InnerText;
                            }
                        }

                        foreach (var node in Detalhes)
                        {
                            XmlNodeList ncm = ((XmlElement)node).GetElementsByTagName("ncm");
                            if (ncm.Count > 0)
                            {
                                NcmConsulta = ncm[0].InnerText;
                            }
                        }

                        foreach (XmlElement element in Saida)
                        {
                            XmlNodeList Cfop = element.GetElementsByTagName("cfopOut");
                            XmlNodeList IcmsSaida = element.GetElementsByTagName("icmsSaidaCheia");
                            XmlNodeList CstIcmsSaida = element.GetElementsByTagName("icmsCstSaida");
                            XmlNodeList Cest = element.GetElementsByTagName("cest");
                            XmlNodeList BaseReducao = element.GetElementsByTagName("baseReduzida");
                            XmlNodeList Csosn = element.GetElementsByTagName("icmsCsosnSaida");
                            XmlNodeList cBenefout = element.GetElementsByTagName("cBenefout");
                            XmlNodeList cAjusteout = element.GetElementsByTagName("cAjusteout");
                            XmlNodeList motDesICMSout = element.GetElementsByTagName("motDesICMSout");
                            XmlNodeList aliqIcmsDesonout = element.GetElementsByTagName("aliqIcmsDesonout");
                            XmlNodeList fcpSaida = element.GetElementsByTagName("fcpSaida");

                            if (fcpSaida.Count > 0)
                            {
                                // fcpSaida and aliqIcmsDesonout have no empty-text check; an empty
                                // element throws FormatException, which the outer catch handles.
                                fcpSaidaConsulta = Convert.ToDecimal(fcpSaida[0].InnerText.Replace('.', ','));
                            }
                            if (motDesICMSout.Count > 0)
                            {
                                cMotDesICMSoutConsulta = motDesICMSout[0].InnerText.ToString();
                            }

                            if (cBenefout.Count > 0)
                            {
                                cCBenefoutConsulta = cBenefout[0].InnerText.ToString();
                            }

                            if (cAjusteout.Count > 0)
                            {
                                cCAjusteoutConsulta = cAjusteout[0].InnerText.ToString();
                            }

                            if (aliqIcmsDesonout.Count > 0)
                            {
                                cAliqIcmsDesonoutConsulta = Convert.ToDecimal(aliqIcmsDesonout[0].InnerText.Replace('.', ','));
                            }


                            // The CSOSN is read only when TipoEmpresa is "2".
                            if (Csosn.Count > 0 && ConfiguracaoSistema.TipoEmpresa == "2")
                            {
                                if (Csosn[0].InnerText != "")
                                {
                                    CsosnConsulta = Csosn[0].InnerText.Replace(".", "");
                                }
                            }

                            // The ICMS CST is read only when TipoEmpresa is not "2", with dots
                            // removed.
                            if (ConfiguracaoSistema.TipoEmpresa != "2")
                            {
                                if (CstIcmsSaida.Count > 0)
                                {
                                    if (CstIcmsSaida[0].InnerText != "")
                                    {
                                        CstICMSConsulta = CstIcmsSaida[0].InnerText.Replace(".", "");

                                        if (ConfiguracaoSistema.TipoEmpresa == "2")
                                        {
                                            //QUANDO FOR SIMPLES NACIONAL.
                                            if (CsosnConsulta == "102")
                                            {
                                                if (CstICMSConsulta == "040")
                                                {
                                                    CstICMSConsulta = "040";
                                                }
                                                else if (CstICMSConsulta == "020")
                                                {
                                                    CstICMSConsulta = "020";
                                                }
                                                else
                                                {
                                                    CstICMSConsulta = "000";
                                                }

                                            }

                                            if (CsosnConsulta == "400")
                                            {
                                                CstICMSConsulta = "041";
                                            }
                                            if (CsosnConsulta == "500")
                                            {
                                                CstICMSConsulta = "060";
                                            }
                                            if (CsosnConsulta == "900")
                                            {
                                                CstICMSConsulta = "040";
                                            }
                                        }
                                    }
                                }
                            }
                            if (BaseReducao.Count > 0)
                            {
                                if (BaseReducao[0].InnerText != "")
                                {
                                    BaseReducaobconsulta = Convert.ToDecimal(BaseReducao[0].InnerText.Replace('.', ','));
                                }
                            }

                            if (Cfop.Count > 0)
                            {
                                if (Cfop[0].InnerText != "")
                                {
                                    CfopSaidaConsulta = Cfop[0].InnerText.Replace(".", "");
                                }
                            }
                            if (IcmsSaida.Count > 0)
                            {
                                if (IcmsSaida[0].InnerText != "")
                                {
                                    IcmsSaidaConsulta = Convert.ToDecimal(IcmsSaida[0].InnerText.Replace('.', ','));
                                }
                            }

                            if (Cest.Count > 0)
                            {
                                if (Cest[0].InnerText != "")
                                {
                                    CestConsulta = Cest[0].InnerText;
                                }
                            }
                        }


                        foreach (var node in Entrada)
                        {
                            XmlElement el = (XmlElement)node;
                        }
                        // Federal fields follow the same rule as the id query: empty text resets
                        // the value, and a missing tag keeps the earlier one.
                        foreach (XmlElement element in Federal)
                        {
                            XmlNodeList Psc = element.GetElementsByTagName("piscofinsSituacao");
                            XmlNodeList PscEntrada = element.GetElementsByTagName("piscofinsCstEntrada");
                            XmlNodeList PscSaida = element.GetElementsByTagName("piscofinsCstSaida");
                            XmlNodeList PisEntrada = element.GetElementsByTagName("pisEntrada");
                            XmlNodeList CofinsEntrada = element.GetElementsByTagName("cofinsEntrada");
                            XmlNodeList PisSaida = element.GetElementsByTagName("pisSaida");
                            XmlNodeList CofinsSaida = element.GetElementsByTagName("cofinsSaida");
                            XmlNodeList NR = element.GetElementsByTagName("piscofinsNatRec");

                            if (Psc.Count > 0)
                            {
                                if (Psc[0].InnerText != "")
                                {
                                    SituacaoPisCofinsConsulta = Psc[0].InnerText;
                                }
                                else
                                {
                                    SituacaoPisCofinsConsulta = "";
                                }
                            }
                            if (PscEntrada.Count > 0)
                            {
                                if (PscEntrada[0].InnerText != "")
                                {
                                    CstEntradaPisCofinsConsulta = PscEntrada[0].InnerText;
                                }
                                else
                                {
                                    CstEntradaPisCofinsConsulta = "";
                                }
                            }
                            if (PscSaida.Count > 0)
                            {
                                if (PscSaida[0].InnerText != "")
                                {
                                    CstSaidaPisCofinsConsulta = PscSaida[0].InnerText;
                                }
                                else
                                {
                                    CstSaidaPisCofinsConsulta = "";
                                }
                            }
                            if (PisEntrada.Count > 0)
                            {
                                if (PisEntrada[0].InnerText != "")
                                {
                                    PisEntradaConsulta = Convert.ToDecimal(PisEntrada[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    PisEntradaConsulta = 0;
                                }
                            }
                            if (CofinsEntrada.Count > 0)
                            {
                                if (CofinsEntrada[0].InnerText != "")
                                {
                                    CofinsEntradaConsulta = Convert.ToDecimal(CofinsEntrada[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    CofinsEntradaConsulta = 0;
                                }
                            }
                            if (PisSaida.Count > 0)
                            {
                                if (PisSaida[0].InnerText != "")
                                {
                                    PisSaidaConsulta = Convert.ToDecimal(PisSaida[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    PisSaidaConsulta = 0;
                                }
                            }
                            if (CofinsSaida.Count > 0)
                            {
                                if (CofinsSaida[0].InnerText != "")
                                {
                                    CofinsSaidaConsulta = Convert.ToDecimal(CofinsSaida[0].InnerText.Replace('.', ','));
                                }
                                else
                                {
                                    CofinsSaidaConsulta = 0;
                                }
                            }
                            if (NR.Count > 0)
                            {
                                if (NR[0].InnerText != "")
                                {
                                    NaturezaReceitaConsulta = NR[0].InnerText;
                                }
                                else
                                {
                                    NaturezaReceitaConsulta = "";
                                }
                            }
                        }

                        try
                        {
                            // Saves with the EAN passed in, which AtualizaProdutoTributacao pads
                            // to 14 characters.
                            AtualizaProdutoTributacao(ProdutoId, NcmConsulta, CestConsulta, SituacaoPisCofinsConsulta, CstEntradaPisCofinsConsulta, CstSaidaPisCofinsConsulta, PisEntradaConsulta, CofinsEntradaConsulta, PisSaidaConsulta, CofinsSaidaConsulta, CfopSaidaConsulta, IcmsSaidaConsulta, NaturezaReceitaConsulta, CstICMSConsulta, BaseReducaobconsulta, cCBenefoutConsulta, cCAjusteoutConsulta, cMotDesICMSoutConsulta, cAliqIcmsDesonoutConsulta, fcpSaidaConsulta, Ean);

                        }
                        catch (Exception except)
                        {
                            retorno = false;
                            MessageBox.Show("Ocorreu um erro durante o fechamento da nota !" + "\n" + except.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                    }
                    else
                    {
                        retorno = false;
                    }
                }
            }

            catch (Exception erro)
            {
                retorno = false;
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return retorno;
        }

        /// <summary>
        /// Returns produto_tributacao_id for the product. It returns 0 when no row exists or when
        /// the lookup throws, after a message. It opens its own connection rather than using
        /// conn_TRAN.
        /// </summary>
        private int RetornaIdTributacao(int produtoId)
        {
            int _Idconta = 0;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(con);
                    ProdutoTributacao rProdutoTributacao = new ProdutoTributacao();
                    rProdutoTributacao = rmProdutoTributacaoDAO.LocalizarRegistroIdTributacao(produtoId);
                    if (rProdutoTributacao != null)
                    {
                        _Idconta = rProdutoTributacao.produto_tributacao_id;
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return _Idconta;
        }

        /// <summary>
        /// Normalizes the ICMS and PIS/COFINS values, builds a ProdutoTributacao and updates or
        /// inserts it through the shared rmProdutoTributacaoDAO under tran. The caller must have
        /// opened both. Exceptions are rethrown, so the caller decides whether the transaction
        /// commits.
        /// </summary>
        private void AtualizaProdutoTributacao(int ProdutoId, string Ncm, string Cest, string SituacaoPisCofins, string CstEntradaPisCofins, string CstSaidaPisCofins, decimal PisEntrada, decimal CofinsEntrada, decimal PisSaida, decimal CofinsSaida, string CfopSaida, decimal IcmsSaida, string NaturezaReceita, string CstICMSSaida, decimal ReducaoBase, string cCBenefout, string cCAjusteout, string cMotDesICMSout, decimal cAliqIcmsDesonout, decimal fcpSaida, string Ean)
        {
            try
            {
                // Product id 0 means no usable code. ImportarArquivo resets CodigoInternoProd to 0
                // after each record and sets it only from integer codigoInterno text, so such
                // records are skipped here.
                if (ProdutoId == 0)
                {
                    return;
                }

                // The first digit becomes 0 and the next two are kept: "260" becomes "060", and
                // "000" stays "000". The code needs at least three characters; a shorter one makes
                // Substring throw ArgumentOutOfRangeException, which is rethrown.
                CstICMSSaida = "0" + CstICMSSaida.Substring(1, 2);

                // For 060, 070, 040 and 041 the ICMS rate and base reduction are zeroed, so CST
                // "141" with rate 18 and reduction 10 ends as "041" with 0 and 0.
                if (CstICMSSaida == "060" || CstICMSSaida == "070" || CstICMSSaida == "040" || CstICMSSaida == "041")
                {
                    IcmsSaida = 0;
                    ReducaoBase = 0;
                }

                //INSERIDO PARA CORRIGIR REDUÇÃO = 0,20%
                if (CstICMSSaida == "020" &&  ReducaoBase == 0)
                {
                    // CST "020" with ReducaoBase 0 becomes "000".
                    CstICMSSaida = "000";
                }

                //INSERIDO PARA CORRIGIR REDUÇÃO INVALIDA
                if (CstICMSSaida == "000")
                {
                    // Any "000" code, including one just turned from "020", always has its
                    // reduction set to 0.
                    ReducaoBase = 0; 
                }

                if (CstEntradaPisCofins == "")
                {
                    // An empty entry CST becomes "0" so that Convert.ToInt32 returns 0. The exit
                    // CST has no such default, so an empty one makes Convert.ToInt32 throw
                    // FormatException, which is rethrown.
                    CstEntradaPisCofins = "0";
                }

                ProdutoTributacao rmProdutoTributacao = new ProdutoTributacao();
                rmProdutoTributacao.produto_id = ProdutoId;

                rmProdutoTributacao.cbenef = cCBenefout;
                rmProdutoTributacao.cod_ajuste_cbenef = cCAjusteout;
                rmProdutoTributacao.motivo_desoneracao = cMotDesICMSout;
                rmProdutoTributacao.aliquota_icms_desoneracao = cAliqIcmsDesonout;

                // Dots are removed from the NCM and CEST, so "2202.10.00" becomes "22021000".
                rmProdutoTributacao.ncm = Ncm.Replace(".", "");
                rmProdutoTributacao.cest = Cest.Replace(".", "");
                // RetornaTipoPisCofins opens a separate connection on every call and returns 0
                // when the lookup fails.
                rmProdutoTributacao.tipo_piscofins_id = RetornaTipoPisCofins(SituacaoPisCofins);
                rmProdutoTributacao.cst_pis_cofins_entrada = Convert.ToInt32(CstEntradaPisCofins);
                rmProdutoTributacao.cst_pis_cofins_saida = Convert.ToInt32(CstSaidaPisCofins);

                rmProdutoTributacao.aliq_pis_entrada = PisEntrada;
                rmProdutoTributacao.aliq_pis_saida = PisSaida;
                rmProdutoTributacao.aliq_cofins_saida = CofinsSaida;
                rmProdutoTributacao.aliq_cofins_entrada = CofinsEntrada;
                rmProdutoTributacao.aliq_icms_saida = IcmsSaida;
                rmProdutoTributacao.fcp = fcpSaida;

                rmProdutoTributacao.cfop_saida = CfopSaida;
                // The sync timestamp comes from the server clock through UteisForms.DataServidor.
                rmProdutoTributacao.data_hora_sicronizacao = UteisForms.DataServidor();
                rmProdutoTributacao.cod_natureza_receita = NaturezaReceita;
                rmProdutoTributacao.cst_icms_saida = CstICMSSaida;
                rmProdutoTributacao.reducao_base_calculo = ReducaoBase;

                // Zeros are added on the left up to 14 characters: "7891234567890" becomes
                // "07891234567890". Values of 14 or more characters are left unchanged.
                string eantemp = Ean.PadLeft(14, '0');
                rmProdutoTributacao.ean = eantemp;

                // Update or insert is chosen by a lookup on a separate connection. ImportarArquivo
                // and VerificaProdutoTributacao insert a blank row first when needed, so known
                // products take the update path.
                if (RetornaIdTributacao(ProdutoId) > 0)
                {
                    //Altera
                    rmProdutoTributacaoDAO.AtualizarRegistro(rmProdutoTributacao, tran);
                }
                else
                {
                    //Insere
                    rmProdutoTributacaoDAO.InserirRegistro(rmProdutoTributacao, tran);
                }

                rmProdutoTributacao = null;

            }
            catch (Exception except)
            {
                throw except;
            }
        }

        /// <summary>
        /// Maps the service's PIS/COFINS situation text to the key that TipoPisCofinsDAO looks up.
        /// "Suspenso" becomes "SUSPENSAO", "Substituição Tributária" becomes "ST", "Monofasico" in
        /// any case becomes "MONOFASICA-DIF", and anything else is upper-cased, so "Tributado"
        /// becomes "TRIBUTADO". Returns the found id, or 0 after a message when the lookup throws.
        /// </summary>
        private int RetornaTipoPisCofins(string situacaoPisCofins)
        {
            string SituacaoConsultada = situacaoPisCofins;
            switch (SituacaoConsultada)
            {
                case "Suspenso":
                    SituacaoConsultada = "SUSPENSAO";
                    break;
                // The match is exact, accents included; other spellings fall to the default branch
                // and are only upper-cased.
                case "Substituição Tributária":
                    SituacaoConsultada = "ST";
                    break;
                case "Monofasico":
                    SituacaoConsultada = "MONOFASICA-DIF";
                    break;
                default:
                    // A null situation reaches this ToUpper outside the try and throws
                    // NullReferenceException. The callers here pass strings that start as "".
                    if (SituacaoConsultada.ToUpper() == "MONOFASICO")
                    {
                        SituacaoConsultada = "MONOFASICA-DIF";
                    }
                    else
                    {
                        SituacaoConsultada = SituacaoConsultada.ToUpper().ToString();
                    }
                    break;
            }

            int Idconta = 0;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    // An empty situation is looked up as an empty key; the DAO's result for it is
                    // returned as is.
                    Idconta = new TipoPisCofinsDAO(con).LocalizarIdTipoPisCofins(SituacaoConsultada.ToUpper().ToString());

                }


            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return Idconta;
        }

        #region Carga inical
        /// <summary>
        /// Uses one fixed file name per company. The previous file is deleted so that GerarTXT
        /// writes the header into a new file.
        /// </summary>
        private void EnviarCargaInical()
        {
            CaminhoGerado = Pasta + @"\" + UteisEmpresa.RazaoSocial + @"_Carga_inicial.txt";
            UteisForms.ApagaArquivo(CaminhoGerado);

            GerarTXT();
        }

        /// <summary>
        /// Inserts one row through a local DAO on its own connection and transaction. This replaces
        /// the shared tran and conn_TRAN fields but not the shared DAO. Errors are shown and not
        /// rethrown, so the caller's loop continues.
        /// </summary>
        private void GravaSincronizacao(ProdutoTributacao rmProdutoTributacao)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    rmProdutoTributacaoDAO.InserirRegistro(rmProdutoTributacao, tran);
                    tran.Commit();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !" + "\n" + except.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Appends one line to CaminhoGerado, creating the file on the first call. Every exception
        /// is swallowed, so a line that fails to write is dropped without notice and the caller
        /// still reports success.
        /// </summary>
        private void ArquivoCarga(string Linha)
        {
            try
            {
                if (!File.Exists(CaminhoGerado))
                {
                    using (FileStream fs = File.Create(CaminhoGerado))
                    {
                        using (StreamWriter sr = new StreamWriter(fs))
                        {
                            sr.WriteLine(Linha);
                        }
                    }
                }
                else
                {
                    using (StreamWriter w = File.AppendText(CaminhoGerado))
                    {
                        w.WriteLine(Linha);
                        w.Close();
                        w.Dispose();
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread after DoWork returns. Cancellation and error each set a status
        /// message and stop the timer. Success shows either a completion message or, when tErros is
        /// positive, a warning plus the log file, then clears the status, re-enables Confirm and
        /// restores the cursor.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                timer1.Enabled = false;
                this.MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else if (e.Error != null)
            {
                // e.Error is set only by exceptions that escape DoWork; the routines above catch
                // most of theirs and report them themselves.
                timer1.Enabled = false;
                this.MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                btnGerar.Enabled = true;
            }
            else
            {
                if (tErros > 0)
                {
                    MessageBox.Show("Operaçaõ concluída com erro(s)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    UteisForms.AbreArquivoLog(LogErros);
                }
                else
                {
                    MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                this.MensagemProcessada.Text = "";
                btnGerar.Enabled = true;
                timer1.Enabled = false;
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Creates Pasta before any routine writes, downloads or extracts there.
        /// </summary>
        private void FrmSincronizacaoFENRETEC_Load(object sender, EventArgs e)
        {
            UteisForms.CriarPasta(Pasta);

        }

        /// <summary>
        /// Copies the latest progress text at each tick; no Interval is set, so the Windows Forms
        /// default of 100 ms applies.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.MensagemProcessada.Text = MensagemProcesando;
        }

        private void btnImportarAqrquivo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies each product's ean_principal into its produto_tributacao row wherever the two
        /// differ, using an UPDATE ... FROM join. Errors are rethrown to BaixarArquivoZip, which
        /// stops before downloading or extracting.
        /// </summary>
        private void SincronizaEAN()
        {
            try
            {
                UteisDB.ExecutaComandoSQl(
                    " UPDATE pt SET pt.ean = A.ean_principal" +
                    " FROM produto_tributacao PT" +
                    " inner join produto A on a.produto_id = pt.produto_id " +
                    " where a.ean_principal<> pt.ean ");
            }
            catch (Exception)
            {
                throw;
            }
                                                       
        }

        /// <summary>
        /// Streams the XML with XmlTextReader, keeping the last element name in atualCampo and
        /// storing each text node in the matching variable. A closing federal element ends a
        /// product record. At that point a blank row is created if needed, the values are saved
        /// under the caller's transaction, and most values are reset. Document order matters:
        /// icmsCstSaida must come before icmsSaidaCheia, icmsCsosnSaida and baseReduzida for their
        /// adjustments to see it.
        /// </summary>
        private void ImportarArquivo(string Arquivo)
        {
            // Antes de iniciar a atualização, é necessário marcar todos os produto_tributação como 'N'.
            AtualizarStatusSincronizacao();
            #region Variaveis
            string Ncm = "";
            string Cest = "";
            string SituacaoPisCofins = "";
            string CstEntradaPisCofins = "";
            string CstSaidaPisCofins = "";
            decimal PisEntrada = 0, CofinsEntrada = 0, PisSaida = 0, CofinsSaida = 0;
            string CfopSaida = "";
            string CstICMSSaida = "";
            string NaturezaReceita = "";
            decimal IcmsSaida = 0;
            decimal ReducaoBase = 0;
            string CsosnConsulta = "";
            string cCBenefout = "";
            string cCAjusteout = "";
            string cMotDesICMSout = "";
            decimal cAliqIcmsDesonout = 0;
            decimal fcpSaida = 0;
            string EanConsulta = "";
            int CodigoInternoProd = 0;
            #endregion
            int cont_registros = 1;
            // Setting XmlResolver to null stops the reader from fetching external DTDs or entities
            // referenced by the file.
            XmlTextReader reader = new XmlTextReader(Arquivo);
            reader.XmlResolver = null;

            string atualCampo = "";

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an Element.
                        atualCampo = reader.Name; //<Node></Node>
                        // When the element has attributes, atualCampo ends as the last attribute's
                        // name, so the element's text is matched against that name instead.
                        while (reader.MoveToNextAttribute()) // Read the attributes.
                            atualCampo = reader.Name;

                        break;
                    case XmlNodeType.Text: //Display the text in each element.
                        string registro = reader.Value;
                        if (atualCampo == "codigoInterno")
                        {
                            // Counts records for the progress message only.
                            cont_registros = cont_registros + 1;
                            MensagemProcesando = "Importando Produto [Codigo Interno]: " + reader.Value + "   -  Total de Registros: " + cont_registros;
                            // Non-integer text leaves CodigoInternoProd at its last value, which
                            // is 0 after the previous record's reset, so AtualizaProdutoTributacao
                            // skips that record.
                            if (UteisForms.IsInteiro(reader.Value))
                            {
                               
                                CodigoInternoProd = Convert.ToInt32(reader.Value);

                                // Lookup on its own connection; the result is not used in this
                                // method.
                                int _prodtributacao_id = RetornaIdTributacao(CodigoInternoProd);

                                // One log line per product code goes into LogErros.
                                UteisForms.ArquivoLog(LogErros, "prodId=" + CodigoInternoProd.ToString());

                            }

                        }
                        if (atualCampo == "codigoEan")
                        {
                            EanConsulta = reader.Value.Replace(".", "");
                        }
                        if (atualCampo == "ncm")
                        {
                            Ncm = reader.Value.Replace(".", "");
                        }
                        if (atualCampo == "cfopOut")
                        {
                            CfopSaida = reader.Value.Replace(".", "");
                        }
                        if (atualCampo == "icmsSaidaCheia")
                        {
                            // The rate is zeroed here only if the CST element came earlier in the
                            // record; AtualizaProdutoTributacao zeroes it again anyway.
                            IcmsSaida = Convert.ToDecimal(reader.Value.Replace(".", ","));

                            //INSERIDO PARA CORRIGIR IST/ISENTO
                            if (CstICMSSaida == "060" || CstICMSSaida == "070" || CstICMSSaida == "040" || CstICMSSaida == "041")
                            {
                                IcmsSaida = 0;
                            }
                        }
                        if (atualCampo == "icmsCstSaida")
                        {
                            CstICMSSaida = reader.Value.Replace(".", "");
                        }
                        if (atualCampo == "icmsCsosnSaida")
                        {
                            // For Simples Nacional the CSOSN is mapped using the CST already read:
                            // 102 keeps 040 or 020 and otherwise gives 000, 400 gives 041, 500
                            // gives 060 and 900 gives 040. Other CSOSN values leave the CST
                            // unchanged, so CSOSN 500 with CST "000" ends as "060".
                            CsosnConsulta = reader.Value.Replace(".", "");

                            //QUANDO FOR SIMPLES NACIONAL.
                            if (ConfiguracaoSistema.TipoEmpresa == "2")
                            {
                                if (CsosnConsulta == "102")
                                {
                                    if (CstICMSSaida == "040")
                                    {
                                        CstICMSSaida = "040";
                                    }
                                    else if (CstICMSSaida == "020")
                                    {
                                        CstICMSSaida = "020";
                                    }
                                    else
                                    {
                                        CstICMSSaida = "000";
                                    }

                                }

                                if (CsosnConsulta == "400")
                                {
                                    CstICMSSaida = "041";
                                }
                                if (CsosnConsulta == "500")
                                {
                                    CstICMSSaida = "060";
                                }
                                if (CsosnConsulta == "900")
                                {
                                    CstICMSSaida = "040";
                                }


                            }
                        }
                        if (atualCampo == "cest")
                        {
                            Cest = reader.Value.Replace(".", "");
                        }

                        if (atualCampo == "cBenefout")
                        {
                            cCBenefout = reader.Value.Replace(".", "");
                        }

                        if (atualCampo == "cAjusteout")
                        {
                            cCAjusteout = reader.Value.Replace(".", "");
                        }

                        if (atualCampo == "motDesICMSout")
                        {
                            cMotDesICMSout = reader.Value.Replace(".", "");
                        }


                        if (atualCampo == "aliqIcmsDesonout")
                        {
                            // aliqIcmsDesonout, fcpSaida, baseReduzida and the PIS/COFINS rates
                            // use the dot-to-comma conversion. Empty text throws FormatException,
                            // which ends the whole import.
                            cAliqIcmsDesonout = Convert.ToDecimal(reader.Value.Replace(".", ","));
                        }

                        if (atualCampo == "fcpSaida")
                        {
                            fcpSaida = Convert.ToDecimal(reader.Value.Replace(".", ","));
                        }
                        
                        
                        if (atualCampo == "baseReduzida")
                        {
                            // As with the rate, the reduction is zeroed here only when the CST
                            // came before it in the record.
                            ReducaoBase = Convert.ToDecimal(reader.Value.Replace(".", ","));

                            //INSERIDO PARA CORRIGIR IST/ISENTO
                            if (CstICMSSaida == "060" || CstICMSSaida == "070" || CstICMSSaida == "040" || CstICMSSaida == "041")
                            {
                                ReducaoBase = 0;
                            }
                        }
                        if (atualCampo == "piscofinsSituacao")
                        {
                            SituacaoPisCofins = reader.Value.Replace(".", "");
                        }
                        if (atualCampo == "piscofinsCstEntrada")
                        {
                            CstEntradaPisCofins = reader.Value.Replace(".", "");

                        }
                        if (atualCampo == "piscofinsCstSaida")
                        {
                            CstSaidaPisCofins = reader.Value.Replace(".", "");
                        }
                        if (atualCampo == "pisEntrada")
                        {
                            PisEntrada = Convert.ToDecimal(reader.Value.Replace(".", ","));

                        }
                        if (atualCampo == "cofinsEntrada")
                        {
                            CofinsEntrada = Convert.ToDecimal(reader.Value.Replace(".", ","));
                        }
                        if (atualCampo == "pisSaida")
                        {
                            PisSaida = Convert.ToDecimal(reader.Value.Replace(".", ","));

                        }
                        if (atualCampo == "cofinsSaida")
                        {
                            CofinsSaida = Convert.ToDecimal(reader.Value.Replace(".", ","));
                        }
                        if (atualCampo == "piscofinsNatRec")
                        {
                            NaturezaReceita = reader.Value.Replace(".", "");
                        }

                        break;
                    case XmlNodeType.EndElement: //Display the end of the element.

                        // The end of the federal element marks the end of one product record.
                        if (reader.Name == "federal")
                        {
                            try
                            {
                                // A blank row is inserted first when the product has no tax row
                                // and its ean_principal is non-empty, so that
                                // AtualizaProdutoTributacao takes the update path. On a lookup
                                // error VerificaRegistro returns true, which skips the insert;
                                // VerificaProduto returns true, which allows it.
                                if (VerificaRegistro(Convert.ToInt32(CodigoInternoProd), EanConsulta) == false)
                                {
                                    if (VerificaProduto(Convert.ToInt32(CodigoInternoProd)) == true)
                                    {
                                        //Inseri primeiro o ProdutoTributacao
                                        InsereProdutoTributacao(CodigoInternoProd, EanConsulta);
                                    }
                                }


                                // Saves under the transaction opened by BaixarArquivoZip; an
                                // exception here ends the import without Commit.
                                AtualizaProdutoTributacao(CodigoInternoProd, Ncm, Cest, SituacaoPisCofins, CstEntradaPisCofins, CstSaidaPisCofins, PisEntrada, CofinsEntrada, PisSaida, CofinsSaida, CfopSaida, IcmsSaida, NaturezaReceita, CstICMSSaida, ReducaoBase, cCBenefout, cCAjusteout, cMotDesICMSout, cAliqIcmsDesonout, fcpSaida, EanConsulta);

                                // Resets the per-record values. EanConsulta and CsosnConsulta are
                                // not reset and keep their values until the next record overwrites
                                // them.
                                SituacaoPisCofins = "";

                                Ncm = "";
                                Cest = "";
                                SituacaoPisCofins = "";
                                CstEntradaPisCofins = "";
                                CstSaidaPisCofins = "";
                                PisEntrada = 0;
                                CofinsEntrada = 0;
                                PisSaida = 0;
                                CofinsSaida = 0;
                                CstICMSSaida = "";
                                CfopSaida = "";
                                NaturezaReceita = "";
                                CodigoInternoProd = 0;

                                cMotDesICMSout = "";
                                cCBenefout = "";
                                cCAjusteout = "";
                                cMotDesICMSout = "";
                                cAliqIcmsDesonout = 0;
                                fcpSaida = 0;
                                ReducaoBase = 0;
                                IcmsSaida = 0;
                            }
                            catch (Exception erro)
                            {
                                // Rethrown to BaixarArquivoZip, which leaves its using block
                                // without committing.
                                throw erro;
                            }
                        }

                        break;
                }
            }
        }

        private void btn_sair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes its window and releases its components.
            this.Dispose();
        }

        /// <summary>
        /// Walks every product ordered by id and makes sure each has a produto_tributacao row,
        /// inserting a blank one when missing. tErros is reset first. Errors go to the error log
        /// with fixed labels rather than to a message box.
        /// </summary>
        private void CorrigirProdutoTributacaoFENRETEC()
        {
            try
            {
                int cont_registros = 0;
                tErros = 0;
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProdutoDAO = new ProdutoDAO(cn);

                    string sql = " SELECT produto_id , ean_principal"
                                 + "   FROM produto (NOLOCK)"
                                 + " ORDER BY produto_id ";
                    foreach (Produto rmProdTemp in rmProdutoDAO.ProdutosCadastrados(sql))
                    {
                        // Progress text shows the count of products checked so far.
                        MensagemProcesando = "Verificando Produto... " + cont_registros;
                        VerificaProdutoTributacao(rmProdTemp.produto_id, rmProdTemp.ean_principal);

                        cont_registros++;
                    }
                }
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", e.Message);
            }
        }

        /// <summary>
        /// Returns false only when the product's ean_principal is the empty string. It returns true
        /// when an EAN exists and also when the lookup throws, after a message.
        /// </summary>
        private bool VerificaProduto(int ProdutoId)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProdutoDAO = new ProdutoDAO(cn);

                    if (rmProdutoDAO.Retorna_ean_principal(ProdutoId) == "")
                    {
                        return false;
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return true;
        }

        /// <summary>
        /// Returns false only when no produto_tributacao row exists for the product id. It returns
        /// true when a row is found and also after a lookup error; the ean argument is not used in
        /// the check.
        /// </summary>
        private bool VerificaRegistro(int ProdutoId, string ean)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {

                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(cn);

                    if (rmProdutoTributacaoDAO.LocalizarRegistroIdTributacao(ProdutoId) == null)
                    {
                    return false;

                    }
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return true;
        }

        /// <summary>
        /// Runs the DAO's status update on its own connection, outside the import transaction, so
        /// it is not rolled back if the import fails. Errors are logged and the import still
        /// continues.
        /// </summary>
        private void AtualizarStatusSincronizacao()
        {
            try
            {

                using (SqlConnection cn = new ConexaoSql().Open())
                {

                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(cn);
                    
                    rmProdutoTributacaoDAO.AtualizarStatus();
                }
                
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", e.Message);
            }
        }

        /// <summary>
        /// Inserts a blank tax row when the product has none and its ean_principal is non-empty.
        /// Errors are logged, not shown.
        /// </summary>
        private void VerificaProdutoTributacao(int IdProduto, string ean)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(cn);
                    ProdutoTributacao rmProdutoTributacao = new ProdutoTributacao();

                    if (rmProdutoTributacaoDAO.LocalizarRegistroIdTributacao(IdProduto) == null)
                    {
                        if (VerificaProduto(Convert.ToInt32(IdProduto)) == true)
                        {
                            InsereProdutoTributacao(IdProduto, ean);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", e.Message);
            }
        }

        /// <summary>
        /// Builds a row holding only the product id and EAN, with tax fields empty or zero. It is
        /// inserted on its own connection with a null transaction, so it is outside any tran the
        /// caller holds. Insert errors are shown; errors raised while building the row are logged.
        /// </summary>
        private void InsereProdutoTributacao(int IdProduto, string ean)
        {
            try
            {
                //Cadastra o produto tributação sem informações.
                ProdutoTributacao rmProdutoTributacao = new ProdutoTributacao();

                rmProdutoTributacao.produto_id = IdProduto;
                rmProdutoTributacao.ean = ean;
                rmProdutoTributacao.ncm = "";
                rmProdutoTributacao.cest = "";
                rmProdutoTributacao.tipo_piscofins_id = 0;
                rmProdutoTributacao.cod_natureza_receita = "";
                rmProdutoTributacao.cst_pis_cofins_entrada = 0;
                rmProdutoTributacao.cst_pis_cofins_saida = 0;
                rmProdutoTributacao.aliq_pis_entrada = 0;
                rmProdutoTributacao.aliq_pis_saida = 0;
                rmProdutoTributacao.aliq_cofins_entrada = 0;
                rmProdutoTributacao.aliq_cofins_saida = 0;
                rmProdutoTributacao.aliq_icms_saida = 0;
                rmProdutoTributacao.cfop_saida = "";

                rmProdutoTributacao.cbenef = "";
                rmProdutoTributacao.cod_ajuste_cbenef = "";
                rmProdutoTributacao.motivo_desoneracao = "";
                rmProdutoTributacao.aliquota_icms_desoneracao = 0;

                try
                {
                    using (SqlConnection cn_inserir = new ConexaoSql().Open())
                    {

                        ProdutoTributacaoDAO rmProdutoTributacaoDAO = new ProdutoTributacaoDAO(cn_inserir);
                        rmProdutoTributacaoDAO.InserirRegistro(rmProdutoTributacao,null);

                    }
                }catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", e.Message);
            }
        }
    }

}
