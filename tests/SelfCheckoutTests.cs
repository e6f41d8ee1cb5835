/*
 * Drives the self-checkout forms through their private members by reflection and checks the
 * outcome in the database, in the NFC-e library's output and in the form's own fields. SQL goes
 * through Escalar, imported from FinanceiroTests, with values bound by position to @p0, @p1 and so
 * on. Each test creates its own terminal, payment method, products and stock location under a
 * fresh suffix, so it does not depend on rows left by earlier runs. Dialogs raised inside a
 * FechaDialogos scope are collected in its Textos, which the tests assert on. The shared
 * "ConexaoSql" collection makes xUnit run these tests one after another with the other database
 * test classes, never in parallel with them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FORMSSELFCHECKOUT;
using POJOS;
using UTEIS;
using Xunit;
using static Tests.FinanceiroTests;

namespace Tests
{
    /// <summary>The self-checkout's sale closing (FrmFechamentoCupom) and its weight check (FrmCaixaSelfCheckout).</summary>
    [Collection("ConexaoSql")]
    public class SelfCheckoutTests
    {
        /// <summary>
        /// Private instance members: the form methods and fields the tests reach by reflection.
        /// </summary>
        static readonly BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test. The
        /// values it sets are static and remain in place for any test that runs later in the
        /// process.
        /// </summary>
        public SelfCheckoutTests()
        {
            SchemaTests.PreparaBanco();
            UteisEmpresa.IdEmpresa = 1; ConfigRetaguarda.IdUsuario = 1; DB.ConexaoSql.SetarConexao = "1";
            // the issuer as the company register holds it (what the NFC-e's emitente is built from)
            UteisEmpresa.Cnpj = "11222333000181"; UteisEmpresa.Ie = "110042490114"; UteisEmpresa.RazaoSocial = "MERCADO TESTE LTDA";
            UteisEmpresa.Logradouro = "RUA A"; UteisEmpresa.Numero = "10"; UteisEmpresa.Bairro = "CENTRO"; UteisEmpresa.CodIbge = "3550308";
            UteisEmpresa.Cidade = "SAO PAULO"; UteisEmpresa.Estado = "SP"; UteisEmpresa.Cep = "01001000"; UteisEmpresa.CodigoUf = 35; UteisEmpresa.NFEAMBIENTE = "2";
        }

        /// <summary>
        /// Each call inserts its own tax rate, unit, product and price row, so no lookup depends on
        /// data that already exists. The EAN is "789", then the clock ticks from the ninth digit
        /// on, then n. For example, ticks 638400000012345678 and n = 1 give "78900123456781".
        /// Appending n keeps two items created in the same tick apart.
        /// </summary>
        static NfSaidaItemNFCe Item(int n, string nome, decimal qtd, decimal preco)
        {
            string ean = "789" + DateTime.Now.Ticks.ToString().Substring(8) + n;
            // SCOPE_IDENTITY returns the identity produced in this same batch, and it is cast to
            // int because it is numeric otherwise.
            int aliquota = Convert.ToInt32(Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cfop_venda, cod_cst) VALUES ('T18', 'TRIB 18', 18, '5102', '000'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int unidade = Convert.ToInt32(Escalar("INSERT INTO unidade_medida (nome_unidade_medida, sigla_saida) VALUES ('UNIDADE', 'UN'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int produto = Convert.ToInt32(Escalar("INSERT INTO produto (nome_produto, unidade_medida_id, unidade_medida_ult_compra_id, estoque_minimo, estoque_ideal, estoque_atual, custo_medio, pauta_fiscal, inativo, produto_uso, ncm, cest, ean_principal) VALUES (@p0, @p1, @p1, 0, 0, 0, 0, 0, 'N', 'N', '22029900', '', @p2); SELECT CAST(SCOPE_IDENTITY() AS int)", nome, unidade, ean));
            Escalar("INSERT INTO produto_custo (produto_id, empresa_id, aliquota_ecf_id, preco_venda) VALUES (@p0, 1, @p1, @p2)", produto, aliquota, preco);
            // ValorTotal is quantity times price: 2 × 4.5 = 9.00 and 1 × 2.25 = 2.25. These add up
            // to the 11.25 passed to the form and expected on the note.
            return new NfSaidaItemNFCe { Item = n, IdProduto = produto, NomeProduto = nome, Quantidade = qtd, PrecoVenda = preco, PrecoVendaPadrao = preco, ValorTotal = qtd * preco, Unidade = "UN", EAN = ean, LocalEstoqueId = "" };
        }

        [Fact]
        public void VendaDeDoisItensPagaNoCartaoEmiteNfceAutorizada()
        {
            // Six upper-case hex characters of a new Guid make the names of this run's rows
            // unique.
            string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            int terminal = Convert.ToInt32(Escalar("INSERT INTO terminal (empresa_id, nome_terminal, tipo_terminal, nome_estacao) VALUES (1, @p0, 1, @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", "SC" + sufixo));
            int forma = Convert.ToInt32(Escalar("INSERT INTO forma_pagamento (nome_forma_pagamento, destino, cartao, tef, forma_pagamento_nfe_id, departamento_venda_id, departamento_compra_id, departamento_recebimento_id, departamento_pagamento_id, tipo_documento_id_compra_id, tipo_documento_id_recebimento_id, tipo_documento_id_pagamento_id, tipo_documento_id_venda_id) VALUES (@p0, '1', 'S', 'S', '03', 0, 0, 0, 0, 0, 0, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", "CREDITO " + sufixo));
            // Next(100, 900) gives a series from 100 to 899. Numbering restarts at 1, so note 1
            // most likely lands in a series no earlier run used.
            ConfigFrenteCaixa.IdTerminal = terminal; ConfigFrenteCaixa.SerieNfce = new Random().Next(100, 900).ToString(); ConfigFrenteCaixa.NumeracaoNota = 1;
            // The shift id is 900000 plus the new terminal id; the check on caixa_forma_pagamentos
            // below looks it up again.
            ConfigFrenteCaixa.IdCaixaTurnos = 900000 + terminal; ConfigFrenteCaixa.IdOperador = 1; ConfigFrenteCaixa.TpEmis = "1"; ConfigFrenteCaixa.CRT = "3";
            ConfigFrenteCaixa.CpfCnpj = "52998224725"; ConfigFrenteCaixa.Cliente = "";
            // A new stock location made for this run becomes the location the sale takes stock out
            // of.
            ConfiguracaoSistema.IdLocalEstoqueSaida = Convert.ToInt32(Escalar("INSERT INTO local_estoque (nome, empresa_id) VALUES (@p0, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", "LOJA " + sufixo));
            var itens = new ArrayList { Item(1, "SUCO " + sufixo, 2, 4.5m), Item(2, "AGUA " + sufixo, 1, 2.25m) };

            var frm = new FrmFechamentoCupom(0, 0, "NFCE", itens, "N", "", 0, 11.25m);
            using (var dialogos = new FechaDialogos())
            {
                // Concluir is private and receives the payment method id. An empty Textos means
                // the whole closing ran without showing a single dialog.
                frm.GetType().GetMethod("Concluir", Privado).Invoke(frm, new object[] { forma });
                Assert.Empty(dialogos.Textos);
            }

            Assert.Equal("S", ConfigFrenteCaixa.GerouNota);
            // The terminal was created by this test, so the only nf_saida row that can carry its
            // id is the note just issued.
            int nota = Convert.ToInt32(Escalar("SELECT nf_saida_id FROM nf_saida WHERE terminal_id = @p0", terminal));
            // COUNT is 1 only when a single row matches every condition at once: model, status,
            // total, customer document and a non-empty protocol.
            Assert.Equal(1, Escalar("SELECT COUNT(*) FROM nf_saida WHERE nf_saida_id = @p0 AND modelo = '65' AND status_sefaz = 100 AND valor_nf = 11.25 AND cpfcnpj = '52998224725' AND protocolo_sefaz <> ''", nota));
            Assert.Equal(2, Escalar("SELECT COUNT(*) FROM nf_saida_itens WHERE nf_saida_id = @p0 AND cfop = '5102'", nota));
            // SUM over the money column comes back as a decimal, so it is compared with 11.25m.
            Assert.Equal(11.25m, Escalar("SELECT SUM(valor) FROM nf_saida_pagamentos WHERE nf_saida_id = @p0 AND forma_pagamento_id = @p1", nota, forma));
            Assert.Equal(11.25m, Escalar("SELECT SUM(valor_forma_pagamentos) FROM caixa_forma_pagamentos WHERE nf_saida_id = @p0 AND caixa_turnos_id = @p1", nota, ConfigFrenteCaixa.IdCaixaTurnos));
            string chave = Convert.ToString(Escalar("SELECT chavenfe FROM nf_saida WHERE nf_saida_id = @p0", nota));
            // Finding the stored key inside the authorized XML ties the database row to the
            // document that was transmitted.
            Assert.Contains(chave, ACBrConfig.TransmissaoACBr.XMLAutorizado);
            // the receipt (DANFCE) goes where the NFC-e library's settings put the documents: beside the tests or the program
            Assert.NotEmpty(new[] { AppDomain.CurrentDomain.BaseDirectory, Application.StartupPath }.SelectMany(d => Directory.GetFiles(d, chave + "-danfce.txt", SearchOption.AllDirectories)));
        }

        [Fact]
        public void PesoForaDaToleranciaBloqueiaOPagamentoEDentroLibera()
        {
            // the scale as the terminal settings (F2) save it; the stand-in scale reads its weight from ACBrBAL.peso
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            // Model=1 in the [BAL] section is the scale setting the form reads from the ini file
            // next to the tests.
            File.WriteAllText(Path.Combine(pasta, "ACBrBAL.ini"), "[BAL]\r\nModelo=1\r\n");
            // The till's opening and shift ids are set to 1 before the form is created.
            ConfigFrenteCaixa.IdCaixaAberturaFechamento = 1; ConfigFrenteCaixa.IdCaixaTurnos = 1;
            // the program runs in pt-BR: the reading is turned into "0,960" and parsed back by the current culture
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            try { using (var dialogos = new FechaDialogos())
            {
                var frm = new FrmCaixaSelfCheckout();
                // These three helpers write a private field, read a private field, and call a
                // private method with no parameters on this form instance.
                Action<string, object> campo = (nome, valor) => typeof(FrmCaixaSelfCheckout).GetField(nome, Privado).SetValue(frm, valor);
                Func<string, object> le = nome => typeof(FrmCaixaSelfCheckout).GetField(nome, Privado).GetValue(frm);
                Action<string> chama = nome => typeof(FrmCaixaSelfCheckout).GetMethod(nome, Privado).Invoke(frm, null);
                campo("ConferenciaPesoAtiva", true);
                // The product weighs 0.5 kg per unit. With the quantity of 2 below, the check
                // expects 1.000 kg on the scale.
                campo("rmProduto", new Produto { produto_id = 1, nome_produto = "ARROZ 500G", peso = 0.5m });
                frm.vendaDetalhe.QuantidadeComercial = 2;
                // 2 x 0,500 kg expected; 1,070 kg on the scale is 0,070 off, beyond the 0,050 tolerance
                File.WriteAllText(Path.Combine(pasta, "ACBrBAL.peso"), "1.070");
                // The weight check reads the scale file and sets PesoBloqueado when the weight is
                // out of tolerance.
                chama("conferenciaPesoItem");
                Assert.True((bool)le("PesoBloqueado"));
                // The total is given in the pt-BR format, and Textos is cleared so that only the
                // dialogs raised by FechaVenda are counted.
                frm.lblTotalValor.Text = "10,00";
                dialogos.Textos.Clear();
                chama("FechaVenda");
                // refused with one warning, before the payment screen ("Pagamento") opens
                Assert.Single(dialogos.Textos);
                Assert.DoesNotContain("Pagamento", dialogos.Textos);
                // The form's message label must also show the weight warning.
                Assert.StartsWith("PESO NÃO CONFERE", ((Label)le("lblMensagem")).Text);
                // the customer settles the bag and taps Conferir Peso: 0,960 kg is 0,040 off the same 1,000 kg, within tolerance
                File.WriteAllText(Path.Combine(pasta, "ACBrBAL.peso"), "0.960");
                // ItemCupom is set to 1 before the check button's handler runs.
                campo("ItemCupom", 1);
                // The click handler is called directly, with a null sender and empty event
                // arguments.
                typeof(FrmCaixaSelfCheckout).GetMethod("btnConferirPeso_Click", Privado).Invoke(frm, new object[] { null, EventArgs.Empty });
                // 0.960 kg against 1.000 kg is within tolerance, so the same form lifts the block.
                Assert.False((bool)le("PesoBloqueado"));
            } }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }
    }
}
