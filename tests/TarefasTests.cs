/*
 * Each test seeds its own rows through Escalar and Id on connection "1", under a suffix taken from
 * the clock ticks, and then calls the programs' private methods by reflection. Results are read
 * back from the database or from the partner stub's HTTP endpoints. ParceirosLocais starts the
 * stub as a separate process on a free local port and kills it on dispose, so a test sees only
 * what it sent itself. Local runs a statement on connection "2" and always switches back to "1",
 * which the rest of the tests expect.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using POJOS;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The background programs: the Scantech integrator sends sales, cancellations and the day's closing to the
    /// partner (stubs/PartnerApis, started on a port of its own), the scheduler runs a task of agendador_tarefa at its
    /// minute, and Carga Rápida applies a load file to the till's local database (connection b).
    /// </summary>
    [Collection("ConexaoSql")]
    public class TarefasTests
    {
        /// <summary>
        /// Private instance members of the forms under test, reached by reflection.
        /// </summary>
        const BindingFlags Privado = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Runs before every test: it prepares the database and sets the company, the user and
        /// connection "1".
        /// </summary>
        public TarefasTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; ConfigRetaguarda.IdUsuario = 1; DB.ConexaoSql.SetarConexao = "1"; }

        /// <summary>
        /// Delegates to the Escalar helper in FinanceiroTests.
        /// </summary>
        static object Escalar(string sql, params object[] valores) { return FinanceiroTests.Escalar(sql, valores); }
        /// <summary>
        /// Appends a SELECT of SCOPE_IDENTITY cast to int to the INSERT, so the caller gets the new
        /// row's id. It is meant for inserts into tables that have an identity column.
        /// </summary>
        static int Id(string sql, params object[] valores) { return Convert.ToInt32(Escalar(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", valores)); }

        /// <summary>
        /// Creates a tax rate, a unit, a product and its price for company 1, each as a new row,
        /// and returns the product id.
        /// </summary>
        static int Produto(string nome, string ean, decimal preco)
        {
            int aliquota = Id("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cod_cst, cfop_venda, cfop_venda_nfe, cbenef) VALUES ('FF', 'SUBST', 0, '060', '5405', '5405', '')");
            int unidade = Id("INSERT INTO unidade_medida (nome_unidade_medida, descricao_unidade_medida, sigla_saida, sigla_entrada, operador) VALUES ('UNIDADE', 'UNIDADE', 'UN', 'UN', '*')");
            int produto = Id("INSERT INTO produto (nome_produto, ean_principal, ncm, cest, unidade_medida_id, unidade_medida_ult_compra_id, estoque_minimo, estoque_ideal, estoque_atual, custo_medio, pauta_fiscal, inativo, produto_uso, empresa_id) VALUES (@p0, @p1, '10063021', '', @p2, @p2, 0, 0, 0, 0, 0, 'N', 'N', 1)", nome, ean, unidade);
            Escalar("INSERT INTO produto_custo (produto_id, empresa_id, aliquota_ecf_id, preco_venda, custo_final) VALUES (@p0, 1, @p1, @p2, 0)", produto, aliquota, preco);
            return produto;
        }

        [Fact]
        public void IntegradorEnviaVendaCancelamentoEFechamentoAoScanntech()
        {
            // The clock ticks from the ninth digit on: ten digits that change with every run.
            string sufixo = DateTime.Now.Ticks.ToString().Substring(8);
            // The first six digits modulo 90000, plus 1, give a local code from 1 to 90000. For
            // example, "123456" gives 33456 + 1 = 33457.
            int local = Convert.ToInt32(sufixo.Substring(0, 6)) % 90000 + 1;
            int terminal = Id("INSERT INTO terminal (empresa_id, nome_terminal, tipo_terminal, nome_estacao) VALUES (1, @p0, 1, @p0)", "ST" + sufixo);
            int estoque = Id("INSERT INTO local_estoque (nome, empresa_id) VALUES (@p0, 1)", "LOJA ST" + sufixo);
            int forma = Id("INSERT INTO forma_pagamento (nome_forma_pagamento, destino) VALUES ('DINHEIRO', '1')");
            int arroz = Produto("ARROZ " + sufixo, "789" + sufixo, 25.5m), feijao = Produto("FEIJAO " + sufixo, "788" + sufixo, 8.9m);
            int caixa = Id("INSERT INTO caixa_abertura_fechamento (empresa_id, terminal_id, data_movimento, hora_abertura, operador_id, data_fechamento, hora_fechamento) VALUES (1, @p0, CAST(GETDATE() AS date), '08:00', 1, CAST(GETDATE() AS date), '18:00')", terminal);
            int turno = Id("INSERT INTO caixa_turnos (caixa_abertura_fechamento_id, operador_id, hora_abertura, turno, hora_fechamento, total_caixa, total_conferido, status_envio_scantech) VALUES (@p0, 1, '08:00', 1, '18:00', 0, 0, 'N')", caixa);

            // two NFC-e sales of the till ten minutes ago (the integrator waits one minute); the second one's total
            // disagrees with its items, which the service refuses
            Func<int, decimal, int> venda = (n, total) => Id("INSERT INTO nf_saida (empresa_id, terminal_id, caixa_turnos_id, modelo, serie, numero_nota, data_saida, data_emissao, data_cadastro, valor_nf, valor_produtos, valor_desconto, valor_despesas, cpfcnpj, status_sefaz, status_envio_scantech, status_envio_canc_scantech, pessoa_id) VALUES (1, @p0, @p1, '65', '1', @p2, CAST(GETDATE() AS date), CAST(GETDATE() AS date), DATEADD(minute, -10, GETDATE()), @p3, 34.4, 1, 0, '', 100, 'N', 'N', 0)", terminal, turno, n, total);
            // An eight-digit prefix becomes the first note's number, and the second note takes the
            // next one: "12345678" gives 12345678 and 12345679.
            int numero = Convert.ToInt32(sufixo.Substring(0, 8)) % 900000000;
            // The items come to 25.5 + 8.9 = 34.4, less a discount of 1 on the rice, which is
            // 33.4. That matches the first sale's total, while 50 does not.
            int boa = venda(numero, 33.4m), ruim = venda(numero + 1, 50m);
            foreach (int nota in new[] { boa, ruim })
            {
                // Each item row copies the product's unit from the product table. Both rows use
                // item number 1.
                foreach (var item in new[] { new object[] { arroz, 25.5m, 1m }, new object[] { feijao, 8.9m, 0m } })
                    Escalar("INSERT INTO nf_saida_itens (nf_saida_id, produto_id, unidademedida_id, quantidade, preco_venda, valor_total, valor_desconto, valor_despesas, cfop, cst, cod_natureza_receita, consolida_estoque, tipo_pis_cofins_id, local_estoque_id, numero_item) SELECT @p0, produto_id, unidade_medida_id, 1, @p1, @p1, @p2, 0, '5405', '060', '', 'S', 0, @p3, 1 FROM produto WHERE produto_id = @p4", nota, item[1], item[2], estoque, item[0]);
                // Both notes are paid 33.4 in cash, the payment method created above.
                Escalar("INSERT INTO nf_saida_pagamentos (valor, troco, forma_pagamento_id, cartao, nf_saida_id, caixa_turnos_id) VALUES (33.4, 0, @p0, 'N', @p1, @p2)", forma, nota, turno);
            }

            // the integrator runs in pt-BR (its closing puts the shift's date into the SQL as text)
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            // The login is unique to this run, and the stub's records are read back below with
            // these same credentials.
            ConfiguracaoSistema.scantech_login = "st" + sufixo; ConfiguracaoSistema.scantech_senha = "s";
            ConfiguracaoSistema.scantech_codigo_empresa = "18"; ConfiguracaoSistema.scantech_codigo_local = local.ToString(); ConfiguracaoSistema.scantech_timeout = "30";
            ConfiguracaoSistema.scantech_url2 = ConfiguracaoSistema.scantech_url3 = ConfiguracaoSistema.scantech_url4 = "";
            try
            {
            using (var parceiro = new ParceirosLocais())
            using (var frm = new INTEGRADOR_SCANTECH.FrmPrincipal())
            {
                // The service URL can only be set once the stub has started, because its port is
                // chosen at start-up.
                ConfiguracaoSistema.scantech_url1 = parceiro.Url + "scantech";
                // The stub path for this till: company code 18, then the local code, then the
                // terminal id.
                string caixaServico = "scantech/minoristas/18/locales/" + local + "/cajas/" + terminal + "/";
                // each step takes up to 50 pending sales (or one pending closing) of the whole database
                Func<string, string, int, string> passo = (metodo, tabela, id) =>
                {
                    // The cancellation step watches its own status column. The sales step and the
                    // closing step both read status_envio_scantech.
                    string sql = "SELECT " + (metodo == "EnviarNotasCanceladas" ? "status_envio_canc_scantech" : "status_envio_scantech") + " FROM " + tabela + " WHERE " + tabela + "_id = @p0";
                    // Each invocation takes only a batch of pending rows from the whole database.
                    // Pending rows left by earlier runs can therefore need several passes before
                    // this one is handled, up to 20 in all.
                    for (int i = 0; i < 20 && (string)Escalar(sql, id) == "N"; i++)
                        typeof(INTEGRADOR_SCANTECH.FrmPrincipal).GetMethod(metodo, Privado).Invoke(frm, null);
                    // The final status is returned whatever it is, so a failed assertion shows
                    // where the row ended up.
                    return (string)Escalar(sql, id);
                };

                Assert.Equal("S", passo("EnviarNotas", "nf_saida", boa));
                // After the same passes, the sale whose total disagrees with its items is marked E
                // instead of S.
                Assert.Equal("E", (string)Escalar("SELECT status_envio_scantech FROM nf_saida WHERE nf_saida_id = @p0", ruim));
                // The sale is picked out by note number from everything this till has sent. Single
                // fails if it was sent twice.
                var recebida = parceiro.Get(caixaServico + "movimientos", ConfiguracaoSistema.scantech_login, "s").Single(v => (string)v["numero"] == numero.ToString());
                // The barcodes must arrive in the same order as the note's items.
                Assert.Equal(new[] { "789" + sufixo, "788" + sufixo }, recebida["detalles"].Select(d => (string)d["codigoBarras"]).ToArray());
                Assert.Equal(33.4m, (decimal)recebida["total"]);

                // the till cancels the sale at SEFAZ: the cancellation goes as such and the service marks its sale
                Escalar("UPDATE nf_saida SET status_sefaz = 101 WHERE nf_saida_id = @p0", boa);
                Assert.Equal("S", passo("EnviarNotasCanceladas", "nf_saida", boa));
                // The same sale, read again from the stub, is now flagged as cancelled.
                Assert.True((bool)parceiro.Get(caixaServico + "movimientos", ConfiguracaoSistema.scantech_login, "s").Single(v => (string)v["numero"] == numero.ToString())["cancelada"]);

                Assert.Equal("S", passo("EnviarFechamentoDiario", "caixa_turnos", turno));
                var fechamento = parceiro.Get(caixaServico + "cierresDiarios", ConfiguracaoSistema.scantech_login, "s").Single();
                // The closing reports one cancellation made and one cancellation received by the
                // service.
                Assert.Equal(1, (int)fechamento["cantidadCancelaciones"]);
                Assert.Equal(1, (int)fechamento["cancelacionesRecibidas"]);
            }
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        [Fact]
        public void AgendadorExecutaATarefaNoSeuMinuto()
        {
            // the partners' settings as the seeded database holds them: all off, so the pass reaches the task list
            UteisForms.ConfiguracoesSistema();
            // this month's XMLs already went to the accountant, so the pass does not send them again
            Escalar("INSERT INTO tarefa_executada (tarefa_executada_nome, nome_estacao, empresa_id) VALUES ('ENVIAR_XML', 'T18', 1)");
            using (var frm = new AGENDADORTAREFAS.FrmPrincipal())
            {
                // Reading Handle creates the form's window handle without showing the form.
                var handle = frm.Handle;
                var lista = frm.ListCarga;
                // The form's private task list is emptied and refilled on each attempt, so only
                // these three tasks are checked.
                var tarefas = (ArrayList)typeof(AGENDADORTAREFAS.FrmPrincipal).GetField("listaTarefas", Privado).GetValue(frm);
                // If the minute turns during the pass, the "now" task may be judged against the
                // next minute, so the pass is retried once with fresh times.
                for (int tentativa = 0; tentativa < 2; tentativa++)
                {
                    DateTime agora = DateTime.Now;
                    // The seconds are dropped, so the task falls on the exact current minute.
                    TimeSpan minuto = new TimeSpan(agora.Hour, agora.Minute, 0);
                    tarefas.Clear();
                    // One task is due now, one two minutes from now, and one at this minute
                    // yesterday. Only the first should run.
                    tarefas.Add(new AgendadorTarefa { nome_tarefa = "T18 AGORA", comando = "NADA;1;2", data_tarefa = agora.Date, hora_tarefa = minuto });
                    tarefas.Add(new AgendadorTarefa { nome_tarefa = "T18 DEPOIS", comando = "NADA;1;2", data_tarefa = agora.Date, hora_tarefa = minuto.Add(TimeSpan.FromMinutes(2)) });
                    tarefas.Add(new AgendadorTarefa { nome_tarefa = "T18 ONTEM", comando = "NADA;1;2", data_tarefa = agora.Date.AddDays(-1), hora_tarefa = minuto });
                    // The visible list is cleared so that only the lines written by this pass are
                    // checked.
                    lista.Items.Clear();
                    using (new FechaDialogos())
                        frm.verificaArquivos();
                    // The attempt counts only if the clock is still on the same minute when the
                    // pass ends.
                    if (DateTime.Now.Minute == agora.Minute) break;
                }
                var feitas = lista.Items.Cast<object>().Select(o => o.ToString()).ToList();
                Assert.Contains(feitas, t => t.StartsWith("Ultima Tarefa: T18 AGORA"));
                Assert.DoesNotContain(feitas, t => t.Contains("T18 DEPOIS") || t.Contains("T18 ONTEM"));
                // a send recorded in the server's month blocks the next one; last month's does not
                Assert.False(frm.VerificaMesAno(UteisForms.DataServidorSistema()));
                // A month earlier than the server's date has no recorded send, so a send is
                // allowed.
                Assert.True(frm.VerificaMesAno(UteisForms.DataServidorSistema().AddMonths(-1)));
            }
        }

        [Fact]
        public void ClienteDoAppEntraUmaSoVezPeloTelefone()
        {
            // the scheduler inserts an app sign-up only when no client holds its phone yet
            string sufixo = DateTime.Now.Ticks.ToString().Substring(8);
            var cadastro = new CadastroCliente { telefone = "11" + sufixo, cpf = "", nome = "Cliente App " + sufixo, endereco = "Rua das Flores", numero = "12", referencia = "", bairro = "Centro", cep = "01001000" };
            UteisEmpresa.CodIbge = "3550308"; // the company's city, which the client's address takes
            var bll = new BLL.PessoaBll();
            // The phone number is new in this run, so no client holds it before the insert.
            Assert.Null(bll.LocalizarRegistroTelefone(cadastro.telefone));
            bll.InsereCliente(cadastro);
            // The name is stored in upper case: "Cliente App 1234" becomes "CLIENTE APP 1234".
            Assert.Equal("CLIENTE APP " + sufixo, bll.LocalizarRegistroTelefone(cadastro.telefone).nome_pessoa);
        }

        /// <summary>
        /// Set once the local database has its start-up columns and the foreign keys have been
        /// dropped, so that work is done a single time per process.
        /// </summary>
        static bool localPreparado;

        /// <summary>
        /// Runs one statement on connection "2". The finally block switches back to "1" even when
        /// the statement throws.
        /// </summary>
        static object Local(string sql, params object[] valores)
        {
            DB.ConexaoSql.SetarConexao = "2";
            try { return Escalar(sql, valores); }
            finally { DB.ConexaoSql.SetarConexao = "1"; }
        }

        [Fact]
        public void CargaRapidaAplicaOArquivoDeProdutosNaBaseLocal()
        {
            // the till's local database (connection b) with the start-up columns, already holding the product under the server's id
            if (!localPreparado)
            {
                DB.ConexaoSql.SetarConexao = "2";
                // The start-up column creation runs against connection "2", and connection "1" is
                // restored afterwards.
                try { UteisDB.CriarTabela_Campo("Retaguarda", 0); } finally { DB.ConexaoSql.SetarConexao = "1"; }
                // a product comes without its registers (unit, location, section), which the local copy does not tie to it
                foreach (string fk in new[] { "FK_produto_unidade_medida", "FK_produto_produto_localizacao", "FK_produto_secao" })
                    try { Local("ALTER TABLE produto DROP CONSTRAINT " + fk); } catch (System.Data.SqlClient.SqlException) { }
                // Dropping a constraint that is already gone throws a SqlException, which is
                // ignored, so this block can safely run again.
                localPreparado = true;
            }
            string sufixo = DateTime.Now.Ticks.ToString().Substring(8);
            // The product is created on the server first, so its server id is known.
            int produto = Produto("CAFE " + sufixo, "787" + sufixo, 15m);
            // IDENTITY_INSERT lets the local copy take that same id, with an old name and unit 0,
            // before the server's name changes.
            Local("SET IDENTITY_INSERT produto ON; INSERT INTO produto (produto_id, nome_produto, ean_principal, unidade_medida_id, inativo, empresa_id) VALUES (@p0, 'CAFE ANTIGO', @p1, 0, 'N', 1); SET IDENTITY_INSERT produto OFF", produto, "787" + sufixo);
            Escalar("UPDATE produto SET nome_produto = @p0 WHERE produto_id = @p1", "CAFE TORRADO " + sufixo, produto);

            // Carga Rápida's load file: one product id a line
            string arquivo = Path.Combine(Path.GetTempPath(), "carga" + sufixo + ".TXT");
            // The file holds a single line: the product id followed by CRLF.
            File.WriteAllText(arquivo, produto + "\r\n");
            Assert.True(UteisLocalDB.CargaTXT_Produto(arquivo));
            // After the load, the local row carries the name the server now holds.
            Assert.Equal("CAFE TORRADO " + sufixo, Local("SELECT nome_produto FROM produto WHERE produto_id = @p0", produto));

            // a line that is no product id fails the file, which Carga Rápida then keeps for its next tick
            File.WriteAllText(arquivo, produto + "\r\nX\r\n");
            // A line that is not a number makes the whole file report failure.
            Assert.False(UteisLocalDB.CargaTXT_Produto(arquivo));
            File.Delete(arquivo);
        }

        [Fact]
        public void MixFiscalRecebeOsProdutosEApontaADivergencia()
        {
            // a product with a 13-digit EAN under ICMS ST (060), while the service's rule for its NCM says exempt (40)
            string sufixo = DateTime.Now.Ticks.ToString().Substring(8);
            // "789" plus the first ten digits of the suffix makes a 13-digit EAN.
            int produto = Produto("ARROZ MIX " + sufixo, "789" + sufixo.Substring(0, 10), 10m);
            // The company's CNPJ is saved here and put back at the end of the test.
            string token = "mix" + sufixo, cnpjAntes = UteisEmpresa.Cnpj;
            UteisEmpresa.Cnpj = "11222333000181"; // the company's number, which the scheduler sends the scenarios' products under
            using (var parceiro = new ParceirosLocais())
            using (var frm = new AGENDADORTAREFAS.FrmPrincipal())
            {
                ConfiguracaoSistema.url_base_mix_fiscal = parceiro.Url + "mixfiscal";
                ConfiguracaoSistema.token_mix_fiscal = token;
                using (var wc = new WebClient())
                {
                    // The rule is uploaded with the same key the scheduler will use. UploadString
                    // sends it as a POST.
                    wc.Headers["x-api-key"] = token;
                    wc.UploadString(parceiro.Url + "mixfiscal/regras", "[{\"ncm\":\"10063021\",\"cst_saida\":\"40\",\"aliq_saida\":0,\"redbase_saida\":0,\"cBenef\":\"\"}]");
                }
                // the scenario as the back office's Carga Mix Fiscal registers it, then the scheduler's task
                var bll = new BLL.MixFiscalBLL();
                // The scenario is created through the service and the record it returns is saved
                // locally. Its id is the one the divergence query uses below.
                var cenario = bll.CadastrarCenarioAPI(bll.ConverteObjectParaJSon(new MixFiscalCenario { nome = "T18 " + sufixo, referencia = "", cnpj_empresa = "11222333000181", origem = "ED", saida = "SNC", uf_entrada = "SP", uf_saida = "SP", outros = "outros", tipo_empresa_origem = "SN" }), token);
                bll.CadastrarCenarioDB(cenario);
                // The scheduler's private Mix Fiscal task sends the company's products to the
                // stub.
                typeof(AGENDADORTAREFAS.FrmPrincipal).GetMethod("EnviarDadosMixFiscal", Privado).Invoke(frm, null);

                // Of all the divergences the service returns for the scenario, exactly one must
                // belong to this product.
                var divergencia = bll.ListaProdutosDivergenciaIcms(bll.ConsultarDivergenciaIcmsAPI(cenario.id, 1000, token, 1)).Cast<ValviRiaProdutoTributacao>().Single(p => p.produto_id == produto);
                Assert.Equal("040", divergencia.cst_icms);
                Assert.Equal("ISENTO", divergencia.tipo_aliquota_icms);
                UteisEmpresa.Cnpj = cnpjAntes;
            }
        }

        /// <summary>stubs/PartnerApis on a free port of its own, with its data in a temporary folder.</summary>
        sealed class ParceirosLocais : IDisposable
        {
            /// <summary>
            /// Base address of the stub, ending in "/" so that service paths can be appended
            /// straight to it.
            /// </summary>
            public readonly string Url;
            readonly Process processo;
            /// <summary>
            /// A unique temporary folder for the stub's data, removed on dispose.
            /// </summary>
            readonly string pasta = Path.Combine(Path.GetTempPath(), "parceiros-" + Guid.NewGuid().ToString("N"));

            public ParceirosLocais()
            {
                // Binding port 0 makes the OS pick a free port. The listener is stopped straight
                // away so the stub can bind that port itself.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int porta = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                // The candidate folders are tried in order: the ERP_OUT variable, ../../bin, then
                // the base directory. First throws if none of them holds PartnerApis.exe.
                string exe = new[] { Environment.GetEnvironmentVariable("ERP_OUT"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"), AppDomain.CurrentDomain.BaseDirectory }
                    .Where(d => !string.IsNullOrEmpty(d)).Select(d => Path.Combine(d, "PartnerApis.exe")).First(File.Exists);
                // The stub is run under mono and given the port and the data folder, both quoted
                // where they could hold spaces.
                processo = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + porta + " \"" + pasta + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the stub prints its first line, so no request is sent before that.
                processo.StandardOutput.ReadLine();
                Url = "http://127.0.0.1:" + porta + "/";
            }

            public JArray Get(string caminho, string usuario, string senha)
            {
                using (var wc = new WebClient())
                {
                    // Basic authentication: "user:password" encoded in UTF-8 and then in Base64.
                    wc.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha));
                    // The response must be a JSON array; any other body makes Parse throw.
                    return JArray.Parse(wc.DownloadString(Url + caminho));
                }
            }

            public void Dispose()
            {
                // Kill throws InvalidOperationException when the process has already exited, and
                // that is ignored.
                try { processo.Kill(); } catch (InvalidOperationException) { }
                processo.Dispose();
                // The data folder is deleted recursively. An IOException, such as a file still in
                // use, leaves it in place.
                try { Directory.Delete(pasta, true); } catch (IOException) { }
            }
        }
    }
}
