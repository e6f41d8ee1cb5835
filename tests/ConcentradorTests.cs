/*
 * Runs two concentrator forms against the prepared database without showing them, calling their
 * private steps through reflection. The first test queues a table order for a product found by
 * barcode and repeats the comandas timer step until the table has no pending rows. It then checks
 * the table's open account. The second serves one sales-force order from a local HTTP listener,
 * reached through the default web proxy, lets the PDV concentrator fetch it, and checks the
 * customer it creates and the pre-sale with its payments.
 */
using System;
using System.Linq;
using System.Reflection;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>The comandas concentrator: one timer step turns a table's pending orders into its account.</summary>
    [Collection("ConexaoSql")]
    public class ConcentradorTests
    {
        /// <summary>
        /// Each test gets a prepared database and company 1, the empresa_id the inserts use.
        /// </summary>
        public ConcentradorTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; }

        static object Escalar(string sql, params object[] valores)
        {
            using (var c = new DB.ConexaoSql().Open())
            using (var cmd = new System.Data.SqlClient.SqlCommand(sql, c))
            {
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void PassoDoTimerAbreAContaDaMesaComOsItensEApagaAComanda()
        {
            // a product found by its barcode, as the handhelds send it, on a table no earlier run has used
            int aliquota = Convert.ToInt32(Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms) VALUES ('FF', 'SUBST', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int unidade = Convert.ToInt32(Escalar("INSERT INTO unidade_medida (nome_unidade_medida, sigla_saida) VALUES ('UNIDADE', 'UN'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int produto = Convert.ToInt32(Escalar("INSERT INTO produto (nome_produto, unidade_medida_id, unidade_medida_ult_compra_id, estoque_minimo, estoque_ideal, estoque_atual, custo_medio, pauta_fiscal, inativo, produto_uso) VALUES ('SUCO DE UVA', @p0, @p0, 0, 0, 0, 0, 0, 'N', 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)", unidade));
            // Barcode and table name both carry the new product id, so no earlier run's table or
            // product matches.
            string ean = "9036" + produto, mesa = "T36-" + produto;
            Escalar("UPDATE produto SET ean_principal = @p0 WHERE produto_id = @p1", ean, produto);
            Escalar("INSERT INTO produto_custo (produto_id, empresa_id, aliquota_ecf_id, preco_venda) VALUES (@p0, 1, @p1, 12.5)", produto, aliquota);
            // Two units at 12,5 for the table, with baixado N; the account should come to 2 × 12,5
            // = 25.
            Escalar("INSERT INTO comandas (codproduto, codgarcon, codguia, quantidade, preco_venda, n_pessoas, mesa, lugar, obs, lista_pizza, baixado) VALUES (@p0, 0, 0, 2, 12.5, 3, @p1, '', '', '', 'N')", ean, mesa);

            // each step takes the first table with pending orders (tables other runs left go first); a message box is closed
            var passo = typeof(CONCENTRADOR_COMANDAS.FrmPrincipal).GetMethod("EnviarNotas", BindingFlags.Instance | BindingFlags.NonPublic);
            // At most 20 steps, stopping as soon as this table has no order rows, so tables other
            // runs left cannot keep the loop going forever.
            using (var frm = new CONCENTRADOR_COMANDAS.FrmPrincipal())
            using (new FechaDialogos())
                for (int i = 0; i < 20 && Convert.ToInt32(Escalar("SELECT COUNT(*) FROM comandas WHERE mesa = @p0", mesa)) > 0; i++)
                    passo.Invoke(frm, null);

            Assert.Equal(0, Convert.ToInt32(Escalar("SELECT COUNT(*) FROM comandas WHERE mesa = @p0", mesa)));
            // The newest account still open (status N) for the table is the one the steps created.
            int conta = Convert.ToInt32(Escalar("SELECT MAX(conta_mesa_id) FROM conta_mesa WHERE nome_mesa = @p0 AND conta_mesa_status = 'N'", mesa));
            Assert.Equal(25m, Convert.ToDecimal(Escalar("SELECT subtotal FROM conta_mesa WHERE conta_mesa_id = @p0", conta)));
            Assert.Equal(2m, Convert.ToDecimal(Escalar("SELECT SUM(quantidade) FROM conta_mesa_itens WHERE conta_mesa_id = @p0 AND cardapio_id = @p1", conta, produto)));
        }

        /// <summary>The sales force's orders service as the PDV concentrator reads it (form posts, answers in JSON), one order.</summary>
        static System.Net.HttpListener Pedidos(string cab, string itens, out string url)
        {
            // Binding to port 0 lets the system pick a free port, which is read and released so
            // the HTTP listener can take it.
            var livre = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            livre.Start(); int porta = ((System.Net.IPEndPoint)livre.LocalEndpoint).Port; livre.Stop();
            url = "http://127.0.0.1:" + porta + "/";
            var servidor = new System.Net.HttpListener();
            // The + host accepts any host name on the port, so requests arriving through the proxy
            // match whatever address the program asks for.
            servidor.Prefixes.Add("http://+:" + porta + "/");
            servidor.Start();
            // A background loop answers each request: paths ending in _cab.php get the header
            // JSON, _itens.php the items JSON, anything else OK.
            System.Threading.Tasks.Task.Run(() =>
            {
                while (servidor.IsListening)
                {
                    System.Net.HttpListenerContext c;
                    // GetContext throws once the listener is stopped or disposed, and the loop
                    // ends there.
                    try { c = servidor.GetContext(); } catch { return; }
                    string caminho = c.Request.Url.AbsolutePath;
                    byte[] corpo = System.Text.Encoding.UTF8.GetBytes(caminho.EndsWith("_cab.php") ? cab : caminho.EndsWith("_itens.php") ? itens : "OK");
                    c.Response.OutputStream.Write(corpo, 0, corpo.Length);
                    c.Response.Close();
                }
            });
            // Disposing the returned listener in the caller stops it and so ends the loop.
            return servidor;
        }

        [Fact]
        public void PedidoViraPreVendaECriaOClienteQueNaoExiste()
        {
            // chave is eight hex characters; the CPF is 9 plus its digits padded with 1s and cut
            // to ten, eleven characters in all: digits 1234 give 91234111111.
            string chave = Guid.NewGuid().ToString("N").Substring(0, 8), cpf = "9" + new string(chave.Where(char.IsDigit).ToArray()).PadRight(10, '1').Substring(0, 10);
            int unidade = Convert.ToInt32(Escalar("INSERT INTO unidade_medida (nome_unidade_medida, sigla_saida) VALUES ('UNIDADE', 'UN'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int produto = Convert.ToInt32(Escalar("INSERT INTO produto (nome_produto, unidade_medida_id, unidade_medida_ult_compra_id, estoque_minimo, estoque_ideal, estoque_atual, custo_medio, pauta_fiscal, inativo, produto_uso, produto_kit) VALUES ('AGUA', @p0, @p0, 0, 0, 0, 0, 0, 'N', 'N', 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)", unidade));
            // The barcode is the product id padded to fourteen digits, the code the order item
            // names.
            string ean = produto.ToString().PadLeft(14, '0');
            Escalar("UPDATE produto SET ean_principal = @p0 WHERE produto_id = @p1", ean, produto);
            // the seller, as the back office registers a person: address in a known city, documents, contact, sales data
            int vendedor = Convert.ToInt32(Escalar("INSERT INTO pessoa (nome_pessoa, razao_social, tipo_cliente, tipo_vendedor, tipo_funcionario, tipo_fornecedor, tipo_fabricante, tipo_transportador, tipo_emitente, tipo_tecnico, tipo_entregador, inativo, empresa_id) VALUES ('VENDEDOR', 'VENDEDOR', 'N', 'S', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Escalar("INSERT INTO pessoa_endereco (pessoa_id, logradouro, numero, bairro, cep, codibge) VALUES (@p0, 'RUA', '1', 'CENTRO', '01001000', '3550308'); INSERT INTO pessoa_contato (pessoa_id, email) VALUES (@p0, ''); INSERT INTO pessoa_documento (pessoa_id, cpfcnpj) VALUES (@p0, ''); INSERT INTO pessoa_venda (pessoa_id, tipo_venda_id) VALUES (@p0, 1)", vendedor);

            // Header with codcliente 0 and a CPF no person has, so the order names a customer the
            // program must create from the name and address fields.
            string cab = "{\"pedidos_cab\":[{\"idpedido\":\"" + chave + "\",\"codvendedor\":\"" + vendedor + "\",\"codcliente\":\"0\",\"data\":\"2026-01-02 10:00:00\",\"tipo\":\"0\",\"tipo_preco\":\"\",\"codcondpagto\":\"0\",\"observacao\":\"TABLET\",\"cpf_cnpj\":\"" + cpf + "\",\"nomecliente\":\"CLIENTE " + chave + "\",\"rg_inscricao\":\"\",\"endereco\":\"RUA B\",\"numero\":\"45\",\"bairro\":\"CENTRO\",\"cidade\":\"SAO PAULO\",\"uf\":\"SP\",\"cep\":\"01002000\",\"telefone\":\"\",\"email\":\"\"}]}";
            // One item: 3 × 2,50 = 7,50, the total and payment sum checked below.
            string itens = "{\"pedidos_itens\":[{\"idpedido\":\"" + chave + "\",\"codvendedor\":\"" + vendedor + "\",\"data\":\"2026-01-02 10:00:00\",\"codproduto\":\"" + ean + "\",\"quantidade\":\"3\",\"preco_venda\":\"2.50\",\"preco_vendido\":\"2.50\",\"desconto\":\"0\",\"adicional\":\"0\"}]}";
            // Proxy and culture are saved here and restored in the finally around the fetch.
            var proxy = System.Net.WebRequest.DefaultWebProxy;
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");   // the program reads pt-BR numbers
            using (var servidor = Pedidos(cab, itens, out string url))
            using (var frm = new CONCENTRADORPDV.FrmPrincipal())
            using (new FechaDialogos())
            {
                // the service's address (appSettings Pedidos.*, none in the tests' config) is reached through a proxy: the local one
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(url);
                typeof(CONCENTRADORPDV.FrmPrincipal).GetField("CnpjEmpresa", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, "11222333000181");
                // One fetch pass; through the proxy its requests reach the local listener, and
                // finally puts the proxy and culture back even if the call throws.
                try { typeof(CONCENTRADORPDV.FrmPrincipal).GetMethod("ConsultarPedidos", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null); }
                finally { System.Net.WebRequest.DefaultWebProxy = proxy; System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
            }

            // The new customer is found by the order's CPF.
            int cliente = Convert.ToInt32(Escalar("SELECT pessoa_id FROM pessoa_documento WHERE cpfcnpj = @p0", cpf));
            Assert.Equal("CLIENTE " + chave, Escalar("SELECT nome_pessoa FROM pessoa WHERE pessoa_id = @p0", cliente));
            // The customer's address gets 3550308, the same IBGE code the seller's address was
            // given.
            Assert.Equal("3550308", Escalar("SELECT codibge FROM pessoa_endereco WHERE pessoa_id = @p0", cliente));
            int preVenda = Convert.ToInt32(Escalar("SELECT pre_venda_id FROM pre_venda WHERE pessoa_id = @p0 AND vendedor_id = @p1", cliente, vendedor));
            // Total and the payments' sum both equal the single item's value, so the whole order
            // is carried onto its payment rows.
            Assert.Equal(7.5m, Convert.ToDecimal(Escalar("SELECT total_pre_venda FROM pre_venda WHERE pre_venda_id = @p0", preVenda)));
            Assert.Equal(7.5m, Convert.ToDecimal(Escalar("SELECT SUM(valor) FROM pre_venda_pagamentos WHERE pre_venda_id = @p0", preVenda)));
        }
    }
}
