/*
 * Drives the till screens through reflection against a prepared database. Each test inserts its
 * own payment forms, products, terminal and shift, named with a per-run suffix, then opens
 * FrmFechamentoCupom or FrmCaixa and fires their private handlers as keys would. It then checks
 * the boxes FechaDialogos caught and the rows the sale wrote. The helpers share static state in
 * ConfigFrenteCaixa and UteisEmpresa, so Terminal must run before Fechamento or FrmCaixa, and
 * Turno after Terminal, since Turno sets the session's shift. Dispose puts back the company fields
 * the constructor changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FORMSNFCE;
using POJOS;
using UTEIS;
using Xunit;
using static Tests.FinanceiroTests;

namespace Tests
{
    /// <summary>The NFC-e till: items and item cancel in FrmCaixa, the sale closing (FrmFechamentoCupom) as FrmCaixa opens it, and the shift close report.</summary>
    [Collection("ConexaoSql")]
    public class CaixaTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body overwrites the company, so these hold
        /// the values Dispose restores.
        /// </summary>
        readonly string cnpjAntes = UteisEmpresa.Cnpj;
        readonly ArrayList dadosAntes = UteisEmpresa.DadosEmpresa;
        /// <summary>
        /// Campo adds Public to these flags, so it reads both kinds of field; Chama uses them alone
        /// and reaches only non-public instance methods.
        /// </summary>
        static readonly BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        public CaixaTests()
        {
            // a box during the start-up closes instead of holding the run
            using (new FechaDialogos()) SchemaTests.PreparaBanco();
            // Company 1 and user 1 match the ids the helper inserts below hard-code (empresa_id 1,
            // operador_id 1, login_id 1).
            UteisEmpresa.IdEmpresa = 1; ConfigRetaguarda.IdUsuario = 1; DB.ConexaoSql.SetarConexao = "1";
            // xUnit builds the class once per test, so every test gets a freshly generated,
            // check-digit-valid company number along with the fixed company data.
            UteisEmpresa.Cnpj = Cnpj(); UteisEmpresa.Ie = "110042490114"; UteisEmpresa.RazaoSocial = "MERCADO TESTE LTDA";
            UteisEmpresa.Logradouro = "RUA A"; UteisEmpresa.Numero = "10"; UteisEmpresa.Bairro = "CENTRO"; UteisEmpresa.CodIbge = "3550308";
            UteisEmpresa.Cidade = "SAO PAULO"; UteisEmpresa.Estado = "SP"; UteisEmpresa.Cep = "01001000"; UteisEmpresa.CodigoUf = 35; UteisEmpresa.NFEAMBIENTE = "2";
            // the heading of the reports, as the login's company load fills it
            UteisEmpresa.DadosEmpresa = new ArrayList { UteisEmpresa.RazaoSocial, "RUA A, 10 - CENTRO - SAO PAULO-SP", "", "", UteisEmpresa.Cnpj, UteisEmpresa.Ie, UteisEmpresa.RazaoSocial, "" };
            // Loads the system parameters after the database is prepared; the limit test reloads
            // them the same way after changing one.
            using (new FechaDialogos()) UteisForms.ConfiguracoesSistema();
        }

        /// <summary>The company number of its own stays in this class: the next classes read the company's.</summary>
        public void Dispose() { UteisEmpresa.Cnpj = cnpjAntes; UteisEmpresa.DadosEmpresa = dadosAntes; }

        /// <summary>A company number of its own for each test, so no run repeats a note the SEFAZ stand-in (kept beside the tests) authorised before on a fresh database.</summary>
        static string Cnpj()
        {
            // Eight random digits plus the branch part 0001 make the first twelve digits; the loop
            // then appends two check digits.
            string c = new Random(Guid.NewGuid().GetHashCode()).Next(10000000, 99999999) + "0001";
            // The first weight string covers twelve digits, the second thirteen, so the second
            // pass also weighs the check digit the first pass appended.
            foreach (var pesos in new[] { "543298765432", "6543298765432" })
            {
                int soma = 0;
                for (int i = 0; i < pesos.Length; i++) soma += (c[i] - '0') * (pesos[i] - '0');
                // Mod-11 rule: a remainder of 0 or 1 gives digit 0 and any other remainder r gives
                // 11 - r, so a sum leaving remainder 7 appends 4.
                c += soma % 11 < 2 ? 0 : 11 - soma % 11;
            }
            return c;
        }

        /// <summary>
        /// Reads a field by name from the runtime type upward through its base classes, so controls
        /// declared on a base form are found too; a name no class in the chain declares ends in an
        /// exception once the walk passes object.
        /// </summary>
        static object Campo(object o, string nome)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(nome, Privado | BindingFlags.Public) is FieldInfo f) return f.GetValue(o);
        }
        static T Campo<T>(object o, string nome) => (T)Campo(o, nome);
        /// <summary>
        /// Looks the method up on the object's own runtime type only; event handlers take (sender,
        /// args), so callers pass null as the sender.
        /// </summary>
        static void Chama(object o, string nome, params object[] args) => o.GetType().GetMethod(nome, Privado).Invoke(o, args);

        /// <summary>
        /// Inserts a product with its own 18% tax rate, unit and price rows and returns the sale
        /// item the closing screen expects, with ValorTotal = qtd × preco (3 × 4,99 gives 14,97). A
        /// KG unit is stored as sold in fractions; the EAN goes on the product row only, and the
        /// returned item carries an empty one.
        /// </summary>
        static NfSaidaItemNFCe Item(int n, string nome, decimal qtd, decimal preco, string ean = null, string sigla = "UN")
        {
            int aliquota = Convert.ToInt32(Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cfop_venda, cod_cst) VALUES ('T18', 'TRIB 18', 18, '5102', '000'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int unidade = Convert.ToInt32(Escalar("INSERT INTO unidade_medida (nome_unidade_medida, sigla_saida, fator_conversao_entrada, fator_conversao_saida, venda_fracionada) VALUES (@p0, @p0, 1, 1, @p1); SELECT CAST(SCOPE_IDENTITY() AS int)", sigla, sigla == "KG" ? "S" : "N"));
            int produto = Convert.ToInt32(Escalar("INSERT INTO produto (nome_produto, unidade_medida_id, unidade_medida_ult_compra_id, estoque_minimo, estoque_ideal, estoque_atual, custo_medio, pauta_fiscal, inativo, produto_uso, ncm, cest, ean_principal) VALUES (@p0, @p1, @p1, 0, 0, 0, 0, 0, 'N', 'N', '10063021', NULL, @p2); SELECT CAST(SCOPE_IDENTITY() AS int)", nome, unidade, (object)ean ?? DBNull.Value));
            Escalar("INSERT INTO produto_custo (produto_id, empresa_id, aliquota_ecf_id, preco_venda) VALUES (@p0, 1, @p1, @p2)", produto, aliquota, preco);
            return new NfSaidaItemNFCe { Item = n, IdProduto = produto, NomeProduto = nome, Quantidade = qtd, PrecoVenda = preco, PrecoVendaPadrao = preco, ValorTotal = qtd * preco, Unidade = sigla, EAN = "", LocalEstoqueId = "", AliquotaICMS = "T18" };
        }

        /// <summary>A payment form as its register screen saves it: sales post to an account, plan and revenue centre.</summary>
        static int Forma(string nome, string cartao, string nfe)
        {
            // Every form gets its own plan, bank account and revenue centre rows, and the payment
            // form row links to their ids.
            int plano = Convert.ToInt32(Escalar("INSERT INTO plano_conta (cod_conta, descricao_conta, tipo_conta) VALUES ('1.1.15', 'VENDAS', 'A'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int conta = Convert.ToInt32(Escalar("INSERT INTO conta_bancaria (numero_conta, agencia, banco_id, empresa_id, inativo) VALUES ('15-1', '0001', 1, 1, 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int centro = Convert.ToInt32(Escalar("INSERT INTO centro_receita (cod_conta, nome_centro_receita) VALUES ('15', 'VENDAS'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Closing key F2 and troco 'S' are fixed for every form; the tests pass nfe 01 with
            // their DINHEIRO forms and 05 with VALE.
            return Convert.ToInt32(Escalar("INSERT INTO forma_pagamento (nome_forma_pagamento, tecla_fechamento, destino, cartao, tef, troco, inativo, forma_pagamento_nfe_id, plano_conta_venda_id, conta_bancaria_venda_id, centro_receita_venda_id, departamento_venda_id, departamento_compra_id, departamento_recebimento_id, departamento_pagamento_id, tipo_documento_id_compra_id, tipo_documento_id_recebimento_id, tipo_documento_id_pagamento_id, tipo_documento_id_venda_id) VALUES (@p0, 'F2', '1', @p1, 'N', 'S', 'N', @p2, @p3, @p4, @p5, 0, 0, 0, 0, 0, 0, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", nome, cartao, nfe, plano, conta, centro));
        }

        /// <summary>The till's terminal and its session settings as the till's start-up loads them.</summary>
        static int Terminal(string sufixo)
        {
            // Terminal and station name are both CX plus the suffix, so each test's terminal is
            // distinct.
            int terminal = Convert.ToInt32(Escalar("INSERT INTO terminal (empresa_id, nome_terminal, tipo_terminal, nome_estacao) VALUES (1, @p0, 1, @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", "CX" + sufixo));
            // The series stays within 100..899: terminal 1234 gives 1234 % 800 = 434, series 534;
            // the note count starts at 1.
            ConfigFrenteCaixa.IdTerminal = terminal; ConfigFrenteCaixa.TipoTerminal = 1; ConfigFrenteCaixa.SerieNfce = (100 + terminal % 800).ToString(); ConfigFrenteCaixa.NumeracaoNota = 1;
            // The shift id derived from the terminal holds only until Turno records a shift and
            // overwrites it.
            ConfigFrenteCaixa.IdCaixaTurnos = 900000 + terminal; ConfigFrenteCaixa.IdOperador = 1; ConfigFrenteCaixa.TpEmis = "1"; ConfigFrenteCaixa.CRT = "3";
            // ConfigFrenteCaixa is static, so these session fields are cleared here rather than
            // carried over from the previous test.
            ConfigFrenteCaixa.Modulo = "NFCe"; ConfigFrenteCaixa.ModeloNota = null; ConfigFrenteCaixa.Tef = "N"; ConfigFrenteCaixa.Certificado = "";
            ConfigFrenteCaixa.CpfCnpj = ""; ConfigFrenteCaixa.Cliente = ""; ConfigFrenteCaixa.GerouNota = "N";
            UteisPreVendaOrcamento.Tipo = "NFCe"; UteisPreVendaOrcamento.Modelo = null;
            return terminal;
        }

        /// <summary>Today's cash day and the operator's first shift on the terminal, with a cash fund, as FrmCaixaAbertura and FrmAberturaTurno record them.</summary>
        static int Turno(int terminal, decimal fundo)
        {
            // One cash day for today on the terminal, then shift 1 on that day.
            int dia = Convert.ToInt32(Escalar("INSERT INTO caixa_abertura_fechamento (empresa_id, terminal_id, data_movimento, hora_abertura, operador_id, supervisor_id, observacao) VALUES (1, @p0, CAST(GETDATE() AS date), CAST(GETDATE() AS time), 1, 1, ''); SELECT CAST(SCOPE_IDENTITY() AS int)", terminal));
            int turno = Convert.ToInt32(Escalar("INSERT INTO caixa_turnos (caixa_abertura_fechamento_id, operador_id, supervisor_id, hora_abertura, turno, conferido) VALUES (@p0, 1, 1, CAST(GETDATE() AS time), 1, 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)", dia));
            // Movement type 2 on payment form 1 carrying the fund; the shift test expects it in
            // the report as FUNDO DE CAIXA.
            Escalar("INSERT INTO caixa_movimento (caixa_turnos_id, tipo_movimento, operador_id, supervisor_id, forma_pagamento_id, valor_movimento, observacao, nf_saida_id, sincronizado) VALUES (@p0, 2, 1, 1, 1, @p1, '', 0, 'N')", turno, fundo);
            // The shift id becomes the session's, so sales closed afterwards post to this shift;
            // the caller gets it too.
            return ConfigFrenteCaixa.IdCaixaTurnos = turno;
        }

        /// <summary>The closing screen as FrmCaixa opens it, loaded with the sale's items.</summary>
        static FrmFechamentoCupom Fechamento(params NfSaidaItemNFCe[] itens)
        {
            ConfigFrenteCaixa.ModeloNota = null;
            var frm = new FrmFechamentoCupom(0, 0, "NFCE", new ArrayList(itens), "N");
            // Gives the form's message event a handler that drops the text, so raising it always
            // finds a subscriber.
            frm.SetarMensagem += m => { };
            // The form is never shown, so its Load handler is called directly to fill the totals
            // from the items.
            Chama(frm, "FrmFechamentoCupom_Load", null, EventArgs.Empty);
            return frm;
        }

        /// <summary>
        /// Picks the form in the combo, types the amount as the pt-BR field shows it (4.97 becomes
        /// 4,97), and presses Enter in the value field, where the form takes the payment and, once
        /// the balance is covered, closes the sale.
        /// </summary>
        static void Paga(FrmFechamentoCupom frm, int forma, decimal valor)
        {
            ((ComboBox)Campo(frm, "txtFormaPagamento")).SelectedValue = forma;
            ((MaskedNumber.MaskedNumber)Campo(frm, "txtValorPago")).Text = valor.ToString("0.00", new System.Globalization.CultureInfo("pt-BR"));
            Chama(frm, "txtValorPago_KeyDown", null, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Text of a named private control, read through Campo.
        /// </summary>
        static string Texto(Control frm, string label) => ((Control)Campo(frm, label)).Text;

        [Fact]
        public void VendaDeDoisItensEmDinheiroEmiteNfceAutorizadaComTroco()
        {
            // 24,90 + 8,75 = 33,65; a single cash payment of 40,00 covers it, so the sale closes
            // at once. The only box is the drawer message, the note is authorised, and the change
            // is 40,00 - 33,65 = 6,35.
            using (var dialogos = new FechaDialogos())
            {
                // Six hex characters keep this run's payment form, product and terminal names
                // apart from earlier runs'.
                string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
                int dinheiro = Forma("DINHEIRO " + sufixo, "N", "01");
                int terminal = Terminal(sufixo);
                var frm = Fechamento(Item(1, "ARROZ " + sufixo, 1, 24.90m), Item(2, "FEIJAO " + sufixo, 1, 8.75m));
                Assert.Equal(33.65m, Convert.ToDecimal(Texto(frm, "lblTotalPagar")));

                Paga(frm, dinheiro, 40m);
                Assert.Equal(new[] { "Gaveta Aberta!" }, dialogos.Textos);
                Assert.Equal("S", ConfigFrenteCaixa.GerouNota);
                // The terminal is new, so the only note on it is this sale's.
                int nota = Convert.ToInt32(Escalar("SELECT nf_saida_id FROM nf_saida WHERE terminal_id = @p0", terminal));
                Assert.Equal(1, Escalar("SELECT COUNT(*) FROM nf_saida WHERE nf_saida_id = @p0 AND modelo = '65' AND status_sefaz = 100 AND valor_nf = 33.65 AND protocolo_sefaz <> ''", nota));
                Assert.Equal(2, Escalar("SELECT COUNT(*) FROM nf_saida_itens WHERE nf_saida_id = @p0", nota));
                // 40,00 handed over: the payment keeps the change, and the day's cash takes it back out (on the cash form, id 1)
                Assert.Equal(6.35m, Escalar("SELECT troco FROM nf_saida_pagamentos WHERE nf_saida_id = @p0 AND forma_pagamento_id = @p1 AND valor = 40", nota, dinheiro));
                Assert.Equal(33.65m, Escalar("SELECT SUM(valor_forma_pagamentos) FROM caixa_forma_pagamentos WHERE nf_saida_id = @p0 AND caixa_turnos_id = @p1", nota, ConfigFrenteCaixa.IdCaixaTurnos));
            }
        }

        [Fact]
        public void PagamentoMenorQueOTotalDeixaSaldoEOCupomAbertoAteORestoEmOutraForma()
        {
            // 3 × 4,99 = 14,97; 10,00 in cash leaves 4,97, and until the balance reaches zero no
            // note is written and GerouNota stays N.
            using (var dialogos = new FechaDialogos())
            {
                string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
                int dinheiro = Forma("DINHEIRO " + sufixo, "N", "01"), vale = Forma("VALE " + sufixo, "N", "05");
                int terminal = Terminal(sufixo);
                var frm = Fechamento(Item(1, "CAFE " + sufixo, 3, 4.99m));
                Assert.Equal(14.97m, Convert.ToDecimal(Texto(frm, "lblTotalPagar")));

                Paga(frm, dinheiro, 10m);
                Assert.Equal(4.97m, Convert.ToDecimal(Texto(frm, "lblSaldoRestante")));
                Assert.Equal("N", ConfigFrenteCaixa.GerouNota);
                Assert.Equal(0, Escalar("SELECT COUNT(*) FROM nf_saida WHERE terminal_id = @p0", terminal));

                // the same form twice is refused and the balance stays; the rest goes on another form
                Paga(frm, dinheiro, 4.97m);
                Assert.Equal(new[] { "Forma pagamento já exite." }, dialogos.Textos);
                Assert.Equal(4.97m, Convert.ToDecimal(Texto(frm, "lblSaldoRestante")));
                Paga(frm, vale, 4.97m);
                Assert.Equal(new[] { "Forma pagamento já exite.", "Gaveta Aberta!" }, dialogos.Textos);
                Assert.Equal("S", ConfigFrenteCaixa.GerouNota);
                Assert.Equal(14.97m, Escalar("SELECT SUM(p.valor) FROM nf_saida_pagamentos p JOIN nf_saida n ON n.nf_saida_id = p.nf_saida_id WHERE n.terminal_id = @p0 AND n.status_sefaz = 100 AND n.valor_nf = 14.97", terminal));
            }
        }

        [Fact]
        public void PagamentoAcimaDoValorMaximoDaNfceERecusadoComOLimiteLidoComoAParametrosGrava()
        {
            // The stored limit is read first and written back in finally with a reload, so later
            // tests see the original limit even if an assert fails.
            object antes = Escalar("SELECT valorparametro FROM config WHERE parametro = 'valormaximovendanfce' AND empresa_id = 1");
            try
            {
                using (var dialogos = new FechaDialogos())
                {
                    string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
                    int dinheiro = Forma("DINHEIRO " + sufixo, "N", "01");
                    // Parâmetros do Sistema stores the limit as its box shows it, with thousands grouping
                    Escalar("UPDATE config SET valorparametro = '1.030,00' WHERE parametro = 'valormaximovendanfce' AND empresa_id = 1");
                    // The reload has to read 1.030,00 as 1030, handling both the thousands dot and
                    // the decimal comma.
                    UteisForms.ConfiguracoesSistema();
                    Assert.Equal(1030m, ConfiguracaoSistema.ValorMaximoVendaNFCe);

                    int terminal = Terminal(sufixo);
                    var frm = Fechamento(Item(1, "TV " + sufixo, 1, 1025m));
                    // The item at 1025 is under the 1030 limit, but 1040 handed over exceeds it,
                    // so the payment is refused, the balance stays 1025 and no note is written.
                    Paga(frm, dinheiro, 1040m);
                    Assert.Equal(new[] { "Valor Máximo por venda excedido!" }, dialogos.Textos);
                    Assert.Equal(1025m, Convert.ToDecimal(Texto(frm, "lblSaldoRestante")));
                    Assert.Equal(0, Escalar("SELECT COUNT(*) FROM nf_saida WHERE terminal_id = @p0", terminal));
                }
            }
            finally
            {
                Escalar("UPDATE config SET valorparametro = @p0 WHERE parametro = 'valormaximovendanfce' AND empresa_id = 1", antes);
                UteisForms.ConfiguracoesSistema();
            }
        }

        [Fact]
        public void FechamentoDeTurnoSomaOsMovimentosDoTurnoPorTipo()
        {
            ArrayList linhas = null;
            // The callback grabs the report form's rows when that form appears and returns false,
            // leaving the box to be closed as usual.
            using (var dialogos = new FechaDialogos((f, texto) =>
            {
                if (!(f is RELATORIOS.RelPadrao)) return false;
                linhas = (ArrayList)Campo(f, "_Resultado");
                return false;
            }))
            {
                string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
                int dinheiro = Forma("DINHEIRO " + sufixo, "N", "01");
                int terminal = Terminal(sufixo);
                // First terminal: fund 100 and two sales, 2 × 5,49 = 10,98 and 7,30, gross 18,28;
                // the 20,00 handed over for the first adds change, not sales.
                Turno(terminal, 100m);
                Paga(Fechamento(Item(1, "LEITE " + sufixo, 2, 5.49m)), dinheiro, 20m);
                Paga(Fechamento(Item(1, "PAO " + sufixo, 1, 7.30m)), dinheiro, 7.30m);
                // Terminal switches the session to a second terminal, so its 50 fund and 12,00
                // sale belong elsewhere and the report on the first must leave them out.
                Terminal(sufixo + "B");
                Turno(ConfigFrenteCaixa.IdTerminal, 50m);
                Paga(Fechamento(Item(1, "OVOS " + sufixo, 1, 12m)), dinheiro, 12m);

                // F5 › 03 on the first till: today's summary of that terminal (the till runs in pt-BR)
                var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
                // The original culture is restored in finally, whatever the report does.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
                try
                {
                    using (var frm = new FORMS.FrmFechamentoTurno())
                    {
                        frm.Show();
                        ((ComboBox)Campo(frm, "ctl_terminal_id")).SelectedValue = terminal;
                        // The audit button builds the summary for the chosen terminal; the report
                        // form is caught and recorded as RelPadrao.
                        Chama(frm, "btnAuditoria_Click", null, EventArgs.Empty);
                    }
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
                // One drawer message per sale, three in all, then the report.
                Assert.Equal(new[] { "Gaveta Aberta!", "Gaveta Aberta!", "Gaveta Aberta!", "RelPadrao" }, dialogos.Textos);
                Assert.NotNull(linhas);
                // Only the first terminal's rows: 18,28 gross and the 100 fund, with no trace of
                // the second terminal's 12 and 50.
                Assert.Equal(new[] { "VENDA BRUTA 18.28", "FUNDO DE CAIXA 100.00" },
                    linhas.Cast<RelFechamentoTurno>().Select(l => l.tipo + " " + l.valor.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        [Fact]
        public void CancelamentoDeItemNoCaixaTiraOItemDoTotal()
        {
            string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            // ean1 is 0 plus thirteen digits of the clock ticks, fourteen characters; ean2 is the
            // next number padded to fourteen, so ticks ending in ...0000000000005 give
            // 00000000000005 and 00000000000006.
            string ean1 = "0" + (DateTime.Now.Ticks % 10000000000000L).ToString("0000000000000"), ean2 = (Convert.ToInt64(ean1) + 1).ToString("00000000000000");
            using (var dialogos = new FechaDialogos((f, texto) =>
            {
                // F3 asks for the item number and then for confirmation
                if (f is FrmCancelaItem) { FrmCancelaItem.TxtEntrada.Text = "2"; f.DialogResult = DialogResult.OK; return true; }
                if (texto == "Deseja realmente cancelar o item?") { f.DialogResult = DialogResult.Yes; return true; }
                return false;
            }))
            {
                // the till checks each item against the NCM table (IBPT import) and the CST × CFOP table
                Escalar("INSERT INTO ibpt (codigo, ex, tipo, descricao, nacionalfederal, importadosfederal, estadual, municipal, ncm) SELECT '10063021', '', '0', 'ARROZ', 4.2, 4.2, 7, 0, '10063021' WHERE NOT EXISTS (SELECT 1 FROM ibpt WHERE codigo = '10063021')");
                // Like the NCM insert above, this is skipped when the row already exists, so
                // repeated runs on the same database add no duplicates.
                Escalar("INSERT INTO validacaocstcfop (cod_cst, tipo, cfop) SELECT '000', 'S', '5102' WHERE NOT EXISTS (SELECT 1 FROM validacaocstcfop WHERE cod_cst = '000' AND cfop = '5102')");
                // the operator's right to cancel items, as the user register's till rights grant it
                Escalar("INSERT INTO permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir, usuario_cadastro_id, modulo) SELECT 1, 'Cancelamento de Item', 'N', 'N', 'N', 'N', 'N', 'S', 1, 'NFCe' WHERE NOT EXISTS (SELECT 1 FROM permissoes WHERE login_id = 1 AND nome_forma = 'Cancelamento de Item' AND modulo = 'NFCe')");
                // Only the product rows matter: the till finds each item by its EAN, so the
                // returned items are dropped. The second product's KG unit lets the till take a
                // fractional quantity.
                Item(1, "ARROZ " + sufixo, 1, 24.90m, ean1); Item(2, "FEIJAO " + sufixo, 1, 8.75m, ean2, "KG");
                // A shift with no fund on a new terminal, which sets the session the till posts
                // to.
                Turno(Terminal(sufixo), 0m);
                // Login 1 is the one the permission row grants item cancel to.
                ConfigFrenteCaixa.IdLogin = 1;
                // no sale in progress: the till takes up the one its sale file holds
                string venda = Application.StartupPath + "\\Venda.txt";
                // Deleted first so the till starts with no leftover sale, and again in finally.
                System.IO.File.Delete(venda);
                var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
                // The using wraps the try, so finally deletes the sale file and restores the
                // culture before the form is disposed.
                using (var caixa = new FrmCaixa())
                try
                {
                    // one packet, then 0,355 kg of the second: 3,10625 is rounded to 3,11 on the item
                    foreach (var (ean, quantidade) in new[] { (ean1, "1"), (ean2, "0,355") })
                    {
                        // Code and quantity are typed as the operator would, then Return in the
                        // code field adds the item.
                        Campo<TextBox>(caixa, "txtCodigo").Text = ean; Campo<TextBox>(caixa, "txtQuantidade").Text = quantidade;
                        Chama(caixa, "txtCodigo_KeyDown", null, new KeyEventArgs(Keys.Return));
                    }
                    Assert.Equal(new string[0], dialogos.Textos);
                    // 24,90 + 3,11 = 28,01, shown in pt-BR form.
                    Assert.Equal("28,01", Texto(caixa, "lblTotalGeral"));
                    // F3, item 2: the total loses what the item added
                    Chama(caixa, "FrmCaixa_KeyDown", null, new KeyEventArgs(Keys.F3));
                    Assert.Equal(new[] { "FrmCancelaItem", "Deseja realmente cancelar o item?" }, dialogos.Textos);
                    Assert.Equal("24,90", Texto(caixa, "lblTotalGeral"));
                }
                finally { System.IO.File.Delete(venda); System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
            }
        }
    }
}
