/*
 * Drives the stock screens end to end. Each test creates its own rows with random name suffixes,
 * fills real forms through their private controls and handlers by reflection, and then checks the
 * database with Escalar. A modal dialog blocks the call that opened it until it closes, so dialogs
 * are answered either by FechaDialogos or, in the outgoing-invoice test, by a timer that polls the
 * open forms. Company, login and system-parameter settings are static, so they are set in the
 * constructor and inside tests, and the class runs in the one serial collection. Tests that type
 * numbers switch the thread culture to pt-BR and restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using ESTOQUE;
using POJOS;
using UTEIS;
using Xunit;
using static Tests.FinanceiroTests;

namespace Tests
{
    /// <summary>The stock jobs: a product saved through its screen, stock moved by a purchase invoice item, a price change, a label's bar code and an outgoing NF-e saved through its screens, a production closed through its screen.</summary>
    [Collection("ConexaoSql")]
    public class EstoqueTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the schema is prepared and the static
        /// company, login and location settings are set again before every test.
        /// </summary>
        public EstoqueTests()
        {
            SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; ConfigRetaguarda.IdLogin = 1; ConfigRetaguarda.IdUsuario = 1; UteisEmpresa.Estado = "SP"; // the login loads the company's state (a purchase from SP is then not interstate)
            // the stock location Parâmetros do Sistema gives new entries (the login loads it into ConfiguracaoSistema)
            ConfiguracaoSistema.IdLocalEstoqueEntrada = Convert.ToString(Escalar("SELECT valorparametro FROM config WHERE parametro = 'localestoqueentrada' AND empresa_id = 1"));
        }

        /// <summary>
        /// Reads a field by name, public or not, which is how the tests reach the designer's
        /// controls. A wrong name makes GetField return null and GetValue throw
        /// NullReferenceException.
        /// </summary>
        static T Campo<T>(object o, string nome) => (T)o.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>Fills the product screen as a user does (description, sale unit, location, price) and presses Salvar.</summary>
        static List<string> SalvaProduto(string nome, decimal preco)
        {
            // A random six-character suffix keeps the unit and location names unique on each call.
            // The unit's exit abbreviation is the suffix's first three characters in upper case.
            string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6);
            int unidade = Convert.ToInt32(Escalar("INSERT INTO unidade_medida (nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, sigla_entrada, sigla_saida, operador, venda_fracionada) VALUES (@p0, 1, 1, 'UN', @p1, '*', 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)", "UN " + sufixo, sufixo.Substring(0, 3).ToUpper()));
            int local = Convert.ToInt32(Escalar("INSERT INTO produto_localizacao (nome_localizacao) VALUES (@p0); SELECT CAST(SCOPE_IDENTITY() AS int)", "GONDOLA " + sufixo));
            // The dialog catcher exists before the screen, so it is already in place for any
            // dialog that Salvar raises. Its texts are returned inside both usings, before they
            // are disposed.
            using (var dialogos = new FechaDialogos())
            using (var tela = new FrmProdutoDetalhe())
            {
                tela.Show(); // Load fills the combos and starts a new record
                // Pumps the message queue so Load finishes before the fields are set.
                Application.DoEvents();
                Campo<TextBox>(tela, "ctl_nome_produto").Text = nome;
                Campo<TextBox>(tela, "ctl_ean_principal").Text = Ean();
                Campo<ComboBox>(tela, "ctl_unidade_medida_id").SelectedValue = unidade;
                Campo<ComboBox>(tela, "ctl_produto_localizacao_id").SelectedValue = local;
                // The price is typed as a pt-BR user would type it: 24.90m becomes "24,90" and
                // 1234.5m would become "1.234,50".
                Campo<MaskedNumber.MaskedNumber>(tela, "ctl_preco_venda").Text = preco.ToString("N2", new System.Globalization.CultureInfo("pt-BR"));
                // Calls the click handler directly with a null sender; any exception it throws
                // arrives wrapped in TargetInvocationException.
                tela.GetType().GetMethod("btnSalvar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tela, new object[] { null, EventArgs.Empty });
                return dialogos.Textos;
            }
        }

        /// <summary>A fresh EAN-13 (the main EAN is unique among products).</summary>
        static string Ean()
        {
            // Builds twelve digits: the fixed prefix, then nine digits from a GUID hash that the
            // mask makes non-negative. D9 pads to at least nine digits and Substring keeps the
            // first nine, because the hash can have ten.
            string s = "789" + (Guid.NewGuid().GetHashCode() & 0x7fffffff).ToString("D9").Substring(0, 9);
            int soma = 0;
            // EAN-13 check digit: even positions weigh 1 and odd positions weigh 3. A sum of 87
            // gives (10 − 7) % 10 = 3, and a sum of 90 gives (10 − 0) % 10 = 0 rather than 10.
            for (int i = 0; i < 12; i++) soma += (s[i] - '0') * (i % 2 == 0 ? 1 : 3);
            return s + (10 - soma % 10) % 10;
        }

        /// <summary>
        /// Takes the highest id with that name, which is the product just saved because names carry
        /// random suffixes.
        /// </summary>
        static int Produto(string nome) => Convert.ToInt32(Escalar("SELECT MAX(produto_id) FROM produto WHERE nome_produto = @p0", nome));

        [Fact]
        public void ProdutoSalvoPelaTelaGravaCustoPrecoEEstoque()
        {
            string nome = "ARROZ " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            var textos = SalvaProduto(nome, 24.90m);
            int id = Produto(nome);
            // Expects the exact confirmation text with the new id and description, so any change
            // to the screen's message wording breaks this test.
            Assert.Contains("Registro : " + id + " com descrição : " + nome + " inserido com sucesso!", textos);
            Assert.Equal("00", Escalar("SELECT cod_tipo_produto_sped FROM produto WHERE produto_id = @p0", id)); // the first SPED item type
            Assert.Equal(24.90m, Convert.ToDecimal(Escalar("SELECT preco_venda FROM produto_custo WHERE produto_id = @p0 AND empresa_id = 1", id)));
            // A new product gets a stock row of zero at the entry location read in the
            // constructor.
            Assert.Equal(0m, Convert.ToDecimal(Escalar("SELECT quantidade FROM produto_estoque WHERE produto_id = @p0 AND local_estoqueid = @p1", id, Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada))));

            // a product with no description is refused before anything is written
            var recusado = SalvaProduto("", 10m);
            // The refusal is found among the dialog texts. The unit and location rows are still
            // inserted, because SalvaProduto writes them before opening the screen.
            Assert.Contains("Campo obrigatório não preenchido: NOME PRODUTO", recusado);
        }

        [Fact]
        public void ItemDeNotaDeEntradaMoveOEstoquePelaDiferenca()
        {
            string nome = "FEIJAO " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            SalvaProduto(nome, 9.90m);
            int id = Produto(nome), local = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
            // Reads the current balance at the entry location each time it is called.
            Func<decimal> saldo = () => Convert.ToDecimal(Escalar("SELECT quantidade FROM produto_estoque WHERE produto_id = @p0 AND local_estoqueid = @p1", id, local));
            // the movement FrmNfEntradaDetalhe posts for each item when the invoice is consolidated (operation 1)
            Func<string, decimal, decimal, MovimentaEstoque> item = (cfop, qtde, anterior) => new MovimentaEstoque
            {
                IdEmpresa = 1, IdLocalEstoque = local, IdProduto = id, IdOperacaoMovimentaEstoque = 1, Quantidade = qtde, QuantidadeAnterior = anterior,
                PrecoCusto = 6.5m, Historico = "123 - NFE : - FORNECEDOR", IdUsuarioCadastro = 1, CFOP = cfop, data_movimento = DateTime.Today, nf_entrada_id = 991
            };
            // Calls UteisEstoque directly on one open connection instead of going through the
            // invoice screen.
            using (var c = new DB.ConexaoSql().Open())
            {
                var estoque = new UteisEstoque(c);
                // Worked balance: 0 becomes 10 after the first post, then 12 after the edit (it
                // moves 12 − 10 = 2), and it stays 12 for the CFOP that moves nothing.
                Assert.True(estoque.atualizaEstoque(item("1102", 10m, 0m), null));
                Assert.Equal(10m, saldo());
                // Exactly one movement of 10 tagged with invoice id 991 shows that the first post
                // wrote a single row.
                Assert.Equal(1, Convert.ToInt32(Escalar("SELECT COUNT(*) FROM movimenta_estoque WHERE produto_id = @p0 AND nf_entrada_id = 991 AND quantidade = 10", id)));
                // the item edited from 10 to 12 after posting moves only the difference
                estoque.atualizaEstoque(item("1102", 12m, 10m), null);
                Assert.Equal(12m, saldo());
                // a CFOP of goods not received (1908/5929 kind) moves nothing
                estoque.atualizaEstoque(item("5929", 5m, 0m), null);
                Assert.Equal(12m, saldo());
            }
        }

        [Fact]
        public void AlteracaoDePrecoGravaOPrecoEOHistorico()
        {
            string nome = "OLEO " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            SalvaProduto(nome, 7.49m);
            int id = Produto(nome);
            // what FrmAlteracaoPrecoLojas saves for the company's store
            Assert.True(new AlteracaoPrecoLojasBll().Salvar(id, 0, new List<AlteracaoPrecoLoja> { new AlteracaoPrecoLoja { produto_id = id, empresa_id = 1, preco_anterior = 7.49m, preco_novo = 7.99m } }));
            Assert.Equal(7.99m, Convert.ToDecimal(Escalar("SELECT preco_venda FROM produto_custo WHERE produto_id = @p0 AND empresa_id = 1", id)));
            Assert.Equal(1, Convert.ToInt32(Escalar("SELECT COUNT(*) FROM produto_alteracao_preco WHERE produto_id = @p0 AND preco_anterior = 7.49 AND preco_atual = 7.99", id)));
        }

        [Fact]
        public void EtiquetaLevaOTokenDoEanNoCodigoDeBarras()
        {
            // a 50 x 30 mm thermal label with the description and the EAN bar code, as the designer saves it
            var layout = new LayoutEtiqueta { Nome = "GONDOLA", LarguraMM = 50, AlturaMM = 30 };
            // Positions and sizes are in millimetres, and the text field holds a token, not a
            // value.
            layout.Campos.Add(new CampoEtiqueta { Tipo = TipoCampoEtiqueta.Campo, Conteudo = "@DESCRICAO", XmM = 2, YmM = 2, TamanhoFontePt = 10 });
            layout.Campos.Add(new CampoEtiqueta { Tipo = TipoCampoEtiqueta.CodigoBarras, Conteudo = "@EAN", XmM = 5, YmM = 10, AlturaMM = 10, TipoBarras = "EAN13" });

            // At about 8 dots per mm, the bar code's X of 5 mm and Y of 10 mm become 40 and 80
            // dots.
            string pplb = EtiquetaCodeGenerator.Gerar(layout, LinguagemEtiqueta.PPLB);
            Assert.Contains("q400", pplb); // 50 mm at 203 dpi
            Assert.Contains("B40,80,0,", pplb);
            // The bar code command is the last line and carries the quoted @EAN token as is, not a
            // product's EAN.
            Assert.EndsWith(",B,\"@EAN\"" + Environment.NewLine, pplb);
            // ZPL puts the same token as field data between ^FD and ^FS.
            Assert.Contains("^FD@EAN^FS", EtiquetaCodeGenerator.Gerar(layout, LinguagemEtiqueta.ZPL));
        }
        [Fact]
        public void NotaDeSaidaSalvaComItensETotais()
        {
            // the fiscal registers the items take: a taxed rate (CST 000), a PIS/COFINS type and the CST × CFOP pair
            int aliquota = Convert.ToInt32(Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cod_cst, cfop_venda, cfop_venda_nfe) VALUES ('T18', 'TRIB 18', 18, '000', '5102', '5102'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int pisCofins = Convert.ToInt32(Escalar("INSERT INTO tipo_piscofins (nome_tipo, aliq_pis, aliq_cofins, cst_entrada, cst_saida) VALUES ('TRIBUTADO', 1.65, 7.6, '50', '01'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Escalar("INSERT INTO validacaocstcfop (cod_cst, tipo, cfop) SELECT '000', 'S', '5102' WHERE NOT EXISTS (SELECT 1 FROM validacaocstcfop WHERE cod_cst = '000' AND cfop = '5102')");
            // the NF-e model (TABELAS › Tipo de Documento Fiscal)
            Escalar("INSERT INTO tipo_documento_fiscal (cod_tipo_documento_fiscal, nome_tipo_documento_fiscal) SELECT '55', 'NOTA FISCAL ELETRONICA' WHERE NOT EXISTS (SELECT 1 FROM tipo_documento_fiscal WHERE cod_tipo_documento_fiscal = '55')");
            var itens = new List<(int id, decimal qtde, decimal preco)>();
            // Each product is saved through the screen and then given the sale CFOP, the rate and
            // the PIS/COFINS type by SQL, so the items carry the rate and CFOP asserted below.
            foreach (var (nome, qtde, preco) in new[] { ("SABAO ", 3m, 4.50m), ("DETERGENTE ", 2m, 2.25m) })
            {
                string n = nome + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
                SalvaProduto(n, preco);
                int id = Produto(n);
                Escalar("UPDATE produto SET cfop_saida_nfe = '5102', aliquota_ecf_id = @p1 WHERE produto_id = @p0; UPDATE produto_custo SET aliquota_ecf_id = @p1, tipo_piscofins_id = @p2 WHERE produto_id = @p0", id, aliquota, pisCofins);
                itens.Add((id, qtde, preco));
            }
            // A customer with address and document, which the invoice header looks up by id.
            int cliente = Convert.ToInt32(Escalar("INSERT INTO pessoa (nome_pessoa, razao_social, tipo_cliente, tipo_vendedor, tipo_funcionario, tipo_fornecedor, tipo_fabricante, tipo_transportador, tipo_emitente, tipo_tecnico, tipo_entregador, inativo, empresa_id) VALUES ('CLIENTE NFE', 'CLIENTE NFE', 'S', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Escalar("INSERT INTO pessoa_endereco (pessoa_id, logradouro, numero, bairro, cep, codibge) VALUES (@p0, 'RUA', '1', 'CENTRO', '01001000', '3550308'); INSERT INTO pessoa_documento (pessoa_id, cpfcnpj, ie) VALUES (@p0, '11144477735', 'ISENTO')", cliente);
            using (var c = new DB.ConexaoSql().Open()) new UteisEmpresa(c).LocalizarDados(1); // the company's data, as the login loads it
            UteisEmpresa.NumeroInicial = 1; UteisEmpresa.Serie = "1"; // its NF-e numbering (the company register's NF-e fields)
            ConfiguracaoSistema.IdLocalEstoqueSaida = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada); // Parâmetros do Sistema: the stock location sales leave from

            // textos collects every dialog that is not a question. lancou makes sure the items are
            // typed only once, because the timer keeps firing while the item screen is open.
            var textos = new List<string>();
            bool lancou = false;
            // Keeps the current culture so finally can restore it for later tests.
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR"); // the back office runs in pt-BR
            // Timer ticks run inside whatever modal loop is active, so dialogs opened deep inside
            // the click handlers still get answered every 100 ms.
            using (var timer = new Timer { Interval = 100 })
            using (var tela = new FrmNfSaidaDetalhe())
            try
            {
                timer.Tick += (s, e) =>
                {
                    // Copies OpenForms first, because closing a form during the loop would change
                    // the collection being enumerated.
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        // Only modal forms are handled, so the invoice screen, shown modeless, is
                        // skipped.
                        if (!f.Modal) continue;
                        if (f is FrmNfSaidaItens && !lancou)
                        {
                            lancou = true;
                            f.BeginInvoke((Action)(() => // after this tick, so the item screen's own questions get answered
                            {
                                foreach (var (id, qtde, _) in itens)
                                {
                                    Campo<TextBox>(f, "txtCodProduto").Text = id.ToString();
                                    Campo<MaskedNumber.MaskedNumber>(f, "txtQuantidade").Text = qtde.ToString();
                                    Chama(f, "txtFrete_Leave", null, EventArgs.Empty); // tabbing on through freight and ICMS works out the base and the tax
                                    Chama(f, "txtIcmsDebito_Leave", null, EventArgs.Empty);
                                    Chama(f, "LancarProduto"); // asks to confirm, checks the item and saves it
                                }
                                // Closing the item screen ends its modal loop, which lets
                                // btnInserirItem_Click return to the test.
                                f.Close();
                            }));
                        }
                        else if (!(f is FrmNfSaidaItens))
                        {
                            // Uses the message box's private text when the form has that field and
                            // its caption otherwise; ?. yields null for forms without the field.
                            string texto = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as string ?? f.Text;
                            if (texto.Contains("?")) f.DialogResult = DialogResult.Yes; // the user confirms
                            else { textos.Add(texto); f.Close(); }
                        }
                    }
                };
                // The timer starts before the screen is shown, so it is already polling when Load
                // or later handlers open dialogs.
                timer.Start();
                tela.Show();
                Application.DoEvents();
                Campo<TextBox>(tela, "ctl_modelo").Text = "55";
                Chama(tela, "ctl_modelo_Leave", null, EventArgs.Empty);
                Campo<TextBox>(tela, "ctl_pessoa_id").Text = cliente.ToString();
                // The customer and the nature are given only by code, yet their names are already
                // filled when asserted, with no Leave call.
                Campo<TextBox>(tela, "ctl_natureza_operacao_id").Text = "13";
                Assert.Equal("CLIENTE NFE", Campo<TextBox>(tela, "txtPessoa").Text);
                Assert.Equal("VENDA", Campo<Label>(tela, "lblNatureza").Text);
                // Inserir Item opens the item screen, which reads the header from this form by name; each item is typed and saved in turn
                Chama(tela, "btnInserirItem_Click", null, EventArgs.Empty);
                // lancou shows that the item screen appeared, and an empty textos shows that no
                // warning or error came up. The texts are joined into the failure message.
                Assert.True(lancou, string.Join(" | ", textos));
                Assert.True(textos.Count == 0, string.Join(" | ", textos));
                // The invoice id is read back from the header field the screen filled.
                int nota = Convert.ToInt32(Campo<TextBox>(tela, "ctl_nf_saida_id").Text);
                Assert.Equal(2, Campo<DataGridView>(tela, "gridItensNota").RowCount);
                Assert.Equal(2, Convert.ToInt32(Escalar("SELECT COUNT(*) FROM nf_saida_itens WHERE nf_saida_id = @p0", nota)));
                // header: the customer, the first NF-e number, products 3 × 4,50 + 2 × 2,25 = 18,00 and ICMS 18 % of it
                Assert.Equal(cliente, Convert.ToInt32(Escalar("SELECT pessoa_id FROM nf_saida WHERE nf_saida_id = @p0", nota)));
                // 3 × 4,50 = 13,50 plus 2 × 2,25 = 4,50 gives 18,00 for both the products and the
                // invoice, since nothing else was entered. ICMS at 18 % of 18,00 is 3,24.
                Assert.Equal(18.00m, Convert.ToDecimal(Escalar("SELECT valor_produtos FROM nf_saida WHERE nf_saida_id = @p0", nota)));
                Assert.Equal(18.00m, Convert.ToDecimal(Escalar("SELECT valor_nf FROM nf_saida WHERE nf_saida_id = @p0", nota)));
                Assert.Equal(3.24m, Convert.ToDecimal(Escalar("SELECT valor_icms FROM nf_saida WHERE nf_saida_id = @p0", nota)));
                Assert.Equal(13.50m, Convert.ToDecimal(Escalar("SELECT valor_total FROM nf_saida_itens WHERE nf_saida_id = @p0 AND produto_id = @p1", nota, itens[0].id)));
                Assert.Equal("5102", Escalar("SELECT cfop FROM nf_saida_itens WHERE nf_saida_id = @p0 AND produto_id = @p1", nota, itens[1].id));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        [Fact]
        public void NotaDeEntradaDeDoisItensSalvaPelasTelas()
        {
            // the fiscal registers the purchase items take: a taxed rate, the CST × CFOP pair of the entry and the NF-e model
            int aliquota = Convert.ToInt32(Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cod_cst, cfop_venda, cfop_venda_nfe) VALUES ('T18', 'TRIB 18', 18, '000', '5102', '5102'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Registers the entry pair 000 × 1102 once, plus a nature of type E named COMPRA that
            // the header shows below.
            Escalar("INSERT INTO validacaocstcfop (cod_cst, tipo, cfop) SELECT '000', 'E', '1102' WHERE NOT EXISTS (SELECT 1 FROM validacaocstcfop WHERE cod_cst = '000' AND cfop = '1102')");
            Escalar("INSERT INTO tipo_documento_fiscal (cod_tipo_documento_fiscal, nome_tipo_documento_fiscal) SELECT '55', 'NOTA FISCAL ELETRONICA' WHERE NOT EXISTS (SELECT 1 FROM tipo_documento_fiscal WHERE cod_tipo_documento_fiscal = '55')");
            int natureza = Convert.ToInt32(Escalar("INSERT INTO natureza_operacao (nome_natureza, tipo) VALUES ('COMPRA', 'E'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            var itens = new List<(int id, int unidade, decimal qtde, decimal preco)>();
            // Each product sells at 1.5 × its cost (30 and 12). It gets entry CFOP 1102 and the
            // rate, and its unit id is kept because the item screen needs the unit typed in.
            foreach (var (nome, qtde, preco) in new[] { ("ARROZ ", 10m, 20m), ("FEIJAO ", 5m, 8m) })
            {
                string n = nome + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
                SalvaProduto(n, preco * 1.5m);
                int id = Produto(n);
                Escalar("UPDATE produto SET cfop_entrada = '1102', cst_saida = '000' WHERE produto_id = @p0; UPDATE produto_custo SET aliquota_ecf_id = @p1 WHERE produto_id = @p0", id, aliquota);
                itens.Add((id, Convert.ToInt32(Escalar("SELECT unidade_medida_id FROM produto WHERE produto_id = @p0", id)), qtde, preco));
            }
            int fornecedor = Convert.ToInt32(Escalar("INSERT INTO pessoa (nome_pessoa, razao_social, tipo_cliente, tipo_vendedor, tipo_funcionario, tipo_fornecedor, tipo_fabricante, tipo_transportador, tipo_emitente, tipo_tecnico, tipo_entregador, inativo, empresa_id) VALUES ('DISTRIBUIDORA', 'DISTRIBUIDORA LTDA', 'N', 'N', 'N', 'S', 'N', 'N', 'N', 'N', 'N', 'N', 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Escalar("INSERT INTO pessoa_endereco (pessoa_id, logradouro, numero, bairro, cep, codibge) VALUES (@p0, 'PRACA DA SE', '100', 'SE', '01001000', '3550308'); INSERT INTO pessoa_documento (pessoa_id, cpfcnpj) VALUES (@p0, '11222333000181')", fornecedor);
            // the payment the invoice is closed with: a form shown on the purchase invoice (tipo S) that makes payables (destino 2), and a 30/60-day condition
            int plano = Convert.ToInt32(Escalar("INSERT INTO plano_conta (cod_conta, descricao_conta, tipo_conta) VALUES ('2.1.12', 'FORNECEDORES', 'A'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int centro = Convert.ToInt32(Escalar("INSERT INTO centro_custo (cod_conta, nome_centro_custo) VALUES ('12', 'COMPRAS'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int documento = Convert.ToInt32(Escalar("INSERT INTO tipo_documento (nome_tipo_documento) VALUES ('BOLETO'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Links the purchase chart account, cost centre and document type made above, and
            // leaves the other department and document ids at 0.
            int forma = Convert.ToInt32(Escalar("INSERT INTO forma_pagamento (nome_forma_pagamento, destino, tipo, inativo, plano_conta_compra_id, centro_custo_compra_id, tipo_documento_id_compra_id, departamento_venda_id, departamento_compra_id, departamento_recebimento_id, departamento_pagamento_id, tipo_documento_id_recebimento_id, tipo_documento_id_pagamento_id, tipo_documento_id_venda_id) VALUES ('BOLETO COMPRA', '2', 'S', 'N', @p0, @p1, @p2, 0, 0, 0, 0, 0, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", plano, centro, documento));
            int condicao = Convert.ToInt32(Escalar("INSERT INTO condicao_pagamento (nome_condicao_pagamento) VALUES (@p0); SELECT CAST(SCOPE_IDENTITY() AS int)", "30/60 " + Guid.NewGuid().ToString("N").Substring(0, 6)));
            // Two terms, 30 and 60 days, so Gerar should produce two instalments.
            Escalar("INSERT INTO condicao_pagamento_prazo (condicao_pagamento_id, prazo) VALUES (@p0, 30); INSERT INTO condicao_pagamento_prazo (condicao_pagamento_id, prazo) VALUES (@p0, 60)", condicao);
            ConfiguracaoSistema.NfEntradaPermitirMargemDiferente = "S"; // Parâmetros do Sistema › Nota Fiscal de Entrada (the products have no margins)
            // the supplier's NF-e key: UF 35, year and month, CNPJ, model, series, number, emission type, code, check digit
            string numero = new Random().Next(100000, 999999).ToString();
            // The parts add up to 43 digits: 2 + 4 + 14 + 2 + 3 + 9 + 1 + 8.
            string chave = "35" + DateTime.Today.ToString("yyMM") + "11222333000181" + "55" + "001" + numero.PadLeft(9, '0') + "1" + "12345678";
            int soma = 0;
            // Modulo-11 check digit: weights 2 to 9 repeat from the rightmost digit leftwards. A
            // remainder of 0 or 1 gives 0, and any other remainder r gives 11 − r; remainder 7
            // gives 4.
            for (int i = 0; i < 43; i++) soma += (chave[42 - i] - '0') * (2 + i % 8);
            chave += soma % 11 < 2 ? 0 : 11 - soma % 11;

            // erro keeps any exception thrown while the items are typed, since that code runs
            // later on the message loop, outside this test's call stack.
            bool lancou = false;
            Exception erro = null;
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            // finally restores the culture and clears the margin parameter, both static, so
            // neither carries into later tests.
            using (var tela = new FrmNfEntradaDetalhe())
            using (var dialogos = new FechaDialogos((f, texto) =>
            {
                // The item screen is filled on its first appearance only, after this callback
                // returns. Returning true keeps FechaDialogos from acting on it.
                if (f is FrmNfEntradaItens)
                {
                    if (!lancou) f.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                        foreach (var (id, unidade, qtde, preco) in itens)
                        {
                            // the item as the user types it: product, unit, package, quantity and cost, then on through the margin to Enter in the suggested price
                            Campo<TextBox>(f, "txtCodProduto").Text = id.ToString();
                            Campo<TextBox>(f, "txtUnidade").Text = unidade.ToString();
                            Campo<MaskedNumber.MaskedNumber>(f, "txtQtdeEmb").Text = "1";
                            Campo<MaskedNumber.MaskedNumber>(f, "txtQuantidade").Text = qtde.ToString();
                            Campo<MaskedNumber.MaskedNumber>(f, "txtPrecoCusto").Text = preco.ToString();
                            Chama(f, "txtMargemNota_Leave", null, EventArgs.Empty);
                            Chama(f, "txtPrecoVendaSugerido_KeyDown", null, new KeyEventArgs(Keys.Return));
                        }
                        }
                        catch (Exception ex) { erro = ex; }
                        // Closed even after an error, so the modal item screen ends and
                        // btnInserirItem_Click can return.
                        f.Close();
                    }));
                    lancou = true;
                    return true;
                }
                // Tested first, so this question gets No even if it also contains a question mark.
                if (texto.Contains("manisfestação")) { f.DialogResult = DialogResult.No; return true; } // enters it without the acknowledgement
                if (texto.Contains("?")) { f.DialogResult = DialogResult.Yes; return true; }
                // Any other dialog is left to FechaDialogos, whose texts appear in the failure
                // messages.
                return false;
            }))
            try
            {
                tela.Show();
                Application.DoEvents();
                Campo<TextBox>(tela, "txtModelo").Text = "55";
                Chama(tela, "txtModelo_Leave_1", null, EventArgs.Empty);
                Campo<TextBox>(tela, "txtSerie").Text = "1";
                Campo<TextBox>(tela, "txtNumNota").Text = numero;
                Campo<TextBox>(tela, "txtChaveNfe").Text = chave;
                Campo<TextBox>(tela, "txtCodFornecedor").Text = fornecedor.ToString();
                Campo<TextBox>(tela, "txtNaturezaOperacao").Text = natureza.ToString();
                Chama(tela, "txtNaturezaOperacao_Leave", null, EventArgs.Empty);
                // Totals typed in pt-BR, matching 10 × 20,00 + 5 × 8,00 = 240,00.
                Campo<MaskedNumber.MaskedNumber>(tela, "txtTotalProduto").Text = "240,00";
                Campo<MaskedNumber.MaskedNumber>(tela, "txtTotalNota").Text = "240,00";
                // The state comes from the supplier's address, and the label from the nature just
                // entered.
                Assert.Equal("SP", Campo<TextBox>(tela, "txtEstado").Text);
                Assert.Equal("COMPRA", Campo<Label>(tela, "lblNatureza").Text);
                Chama(tela, "btnInserirItem_Click", null, EventArgs.Empty);
                // Both conditions are checked together; the message carries any captured exception
                // and the dialog texts.
                Assert.True(lancou && erro == null, erro + " | " + string.Join(" | ", dialogos.Textos));
                int nota = Convert.ToInt32(Campo<TextBox>(tela, "txtCodigo").Text);
                Assert.Equal(2, Campo<DataGridView>(tela, "gridItensNota").RowCount);
                // The header row is matched by id, number and key together, so a wrong number or
                // key finds no supplier.
                Assert.Equal(fornecedor, Convert.ToInt32(Escalar("SELECT fornecedor_id FROM nf_entrada WHERE nf_entrada_id = @p0 AND numero_nota = @p1 AND chavenfe = @p2", nota, Convert.ToInt32(numero), chave)));
                Assert.Equal(10m, Convert.ToDecimal(Escalar("SELECT quantidade FROM nf_entrada_itens WHERE nf_entrada_id = @p0 AND produto_id = @p1", nota, itens[0].id)));
                Assert.Equal(5m, Convert.ToDecimal(Escalar("SELECT quantidade FROM nf_entrada_itens WHERE nf_entrada_id = @p0 AND produto_id = @p1", nota, itens[1].id)));
                // the stock moves when the invoice is closed (Salvar, once its payment is entered), not while it is open
                Assert.Equal(0m, Convert.ToDecimal(Escalar("SELECT quantidade FROM produto_estoque WHERE produto_id = @p0 AND local_estoqueid = @p1", itens[0].id, Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada))));
                // Pagamento tab: the form and its value (Enter), then the condition's instalments (Gerar), and Salvar closes the invoice
                Campo<ComboBox>(tela, "txtFormaPagamento").SelectedValue = forma;
                // The payment value equals the invoice total; Enter adds the payment before the
                // condition is chosen and Gerar makes the instalments.
                Campo<MaskedNumber.MaskedNumber>(tela, "txtValorPago").Text = "240,00";
                Chama(tela, "txtValorPago_KeyDown", null, new KeyEventArgs(Keys.Return));
                Campo<ComboBox>(tela, "txtCondicaoPagamento").SelectedValue = condicao;
                Chama(tela, "btnGerar_Click_1", null, EventArgs.Empty);
                Chama(tela, "btnSalvar_Click", null, EventArgs.Empty);
                // "F" is the status the closed invoice must now hold.
                Assert.True("F" == Convert.ToString(Escalar("SELECT status_nf_entrada FROM nf_entrada WHERE nf_entrada_id = @p0", nota)), string.Join(" | ", dialogos.Textos));
                foreach (var (id, _, qtde, _) in itens)
                    Assert.Equal(qtde, Convert.ToDecimal(Escalar("SELECT quantidade FROM produto_estoque WHERE produto_id = @p0 AND local_estoqueid = @p1", id, Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada))));
                // HAVING COUNT(*) = 2 returns no row unless there are exactly two payables, so one
                // or three instalments fail here even when they add up to 240.
                Assert.Equal(240m, Convert.ToDecimal(Escalar("SELECT SUM(valor) FROM conta_pagar_receber WHERE nf_entrada_id = @p0 HAVING COUNT(*) = 2", nota)));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; ConfiguracaoSistema.NfEntradaPermitirMargemDiferente = null; }
        }

        [Fact]
        public void ProducaoFinalizadaEntraOAcabadoEBaixaOsInsumos()
        {
            string insumo = "FARINHA " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), acabado = "PAO " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            SalvaProduto(insumo, 5m);
            SalvaProduto(acabado, 12m);
            int idInsumo = Produto(insumo), idAcabado = Produto(acabado), local = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
            // what the product screen gives a finished good: "Produto Acabado", a tax rate, the EAN as 14 digits (Enter on it); its Ficha Técnica: yield 1, 0,5 of the input
            string ean = Convert.ToString(Escalar("SELECT ean_principal FROM produto WHERE produto_id = @p0", idAcabado)).PadLeft(14, '0');
            int aliquota = Convert.ToInt32(Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cod_cst, cfop_venda, cfop_venda_nfe) VALUES ('T18', 'TRIB 18', 18, '000', '5102', '5102'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // The recipe row says each unit of the finished product uses 0.5 of the input.
            Escalar("UPDATE produto SET produto_acabado = 'S', ean_principal = @p1 WHERE produto_id = @p0; UPDATE produto_custo SET aliquota_ecf_id = @p3 WHERE produto_id = @p0; INSERT INTO produto_ficha_tecnica (produto_id, produto_id_2, quantidade) VALUES (@p0, @p2, 0.5)", idAcabado, ean, idInsumo, aliquota);
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR"); // the back office runs in pt-BR
            // Questions get Yes; any other dialog is left to FechaDialogos, whose texts appear in
            // the failure message.
            using (var dialogos = new FechaDialogos((f, texto) => { if (!texto.Contains("?")) return false; f.DialogResult = DialogResult.Yes; return true; }))
            using (var tela = new FrmProducaoDetalhe())
            try
            {
                tela.Show(); // Load starts a new production dated today
                Application.DoEvents();
                Chama(tela, "btnSalvar_Click", null, EventArgs.Empty); // Salvar, confirmed, opens the production
                // Salvar gives the production its id, which the item and status queries below
                // need.
                int producao = Convert.ToInt32(Campo<TextBox>(tela, "ctl_producao_id").Text);
                // the finished product by its EAN (the recipe grid fills), quantity 10, Enter saves the item with its inputs
                Campo<TextBox>(tela, "ctl_ean").Text = ean;
                Chama(tela, "ctl_ean_Leave", null, EventArgs.Empty);
                Campo<MaskedNumber.MaskedNumber>(tela, "ctl_quantidade").Text = "10";
                Chama(tela, "ctl_quantidade_KeyDown", null, new KeyEventArgs(Keys.Return));
                // 10 units × 0.5 = 5 of the input, recorded on the item.
                Assert.Equal(5m, Convert.ToDecimal(Escalar("SELECT I.quantidade FROM producao_item_insumos I INNER JOIN producao_item P ON P.producao_item_id = I.producao_item_id WHERE P.producao_id = @p0 AND I.produto_id = @p1", producao, idInsumo)));
                // Finalizar Produção, confirmed: the finished product enters and the inputs leave the stock location of entries
                Chama(tela, "btnFinalizarProducao_Click", null, EventArgs.Empty);
                Assert.True("F" == Convert.ToString(Escalar("SELECT status_producao FROM producao WHERE producao_id = @p0", producao)), string.Join(" | ", dialogos.Textos));
                Assert.Equal(10m, Convert.ToDecimal(Escalar("SELECT quantidade FROM produto_estoque WHERE produto_id = @p0 AND local_estoqueid = @p1", idAcabado, local)));
                // The input started at zero stock, so taking 5 leaves −5, while the finished good
                // goes from 0 to 10.
                Assert.Equal(-5m, Convert.ToDecimal(Escalar("SELECT quantidade FROM produto_estoque WHERE produto_id = @p0 AND local_estoqueid = @p1", idInsumo, local)));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        /// <summary>
        /// Calls a method by name, public or not. With no extra arguments it passes null, as Invoke
        /// expects for a parameterless method, and exceptions from the call come wrapped in
        /// TargetInvocationException.
        /// </summary>
        static void Chama(object o, string metodo, params object[] args) =>
            o.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args.Length == 0 ? null : args);
    }
}
