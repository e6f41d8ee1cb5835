using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>SPED Fiscal of a month with one purchase and one sale, through the generating screen, and the two stores the SPED generators read: the initial ICMS credit balance (E110) and a branch's imported SPED PIS/COFINS lines (needs a display: Xvfb).</summary>
    [Collection("ConexaoSql")]
    public class FiscalTests
    {
        public FiscalTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; }

        /// <summary>A company of its own, so no earlier run's lines fall in its month.</summary>
        static int Empresa() => Convert.ToInt32(FinanceiroTests.Escalar("INSERT INTO empresa (nome_empresa, razao_social, cnpj, logradouro, numero, complemento, referencia, bairro, cep, codibge, email, telefone, ie, im, cnae, ind_perfil, ind_ativ) " +
            "VALUES ('LOJA 36', 'LOJA 36 LTDA', '11222333000181', 'RUA A', '1', '', '', 'CENTRO', '01001000', '3550308', '', '', '111111111111', '', '4711302', 0, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));

        static void Sped(int empresa, DateTime dia, string linha)
        {
            FinanceiroTests.Escalar("INSERT INTO registro_sped (id_nota, empresa_id, tipo, registro, data, linha, tipo_sped) VALUES (0, @p0, 'E', @p1, @p2, @p3, 'F')", empresa, linha.Substring(1, 4), dia, linha);
        }

        static object Campo(object frm, string nome, object valor = null)
        {
            var f = typeof(FISCAL.FrmSpedFiscal).GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic);
            if (valor != null) f.SetValue(frm, valor);
            return f.GetValue(frm);
        }

        [Fact]
        public void SpedFiscalContaOsBlocosEApuraOIcmsDaCompraEDaVenda()
        {
            // the program runs in pt-BR: the lines' values are read as "18,00"
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try { Verifica(); } finally { Thread.CurrentThread.CurrentCulture = cultura; UteisEmpresa.IdEmpresa = 1; }
        }

        [Fact]
        public void ReprocessamentoGravaAsLinhasDaCompraEDaVendaDoMes()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                int empresa = Empresa();
                int produto = Convert.ToInt32(FinanceiroTests.Escalar("INSERT INTO unidade_medida (nome_unidade_medida, sigla_saida, sigla_entrada, fator_conversao_entrada, fator_conversao_saida, operador, venda_fracionada) VALUES ('UN', 'UN', 'UN', 1, 1, '*', 'N'); " +
                    "INSERT INTO produto (nome_produto, unidade_medida_id, inativo, ncm, cod_tipo_produto_sped) VALUES ('ARROZ 5KG', SCOPE_IDENTITY(), 'N', '10063021', '00'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
                FinanceiroTests.Escalar("INSERT INTO aliquota_ecf (cod_aliquota_ecf, nome_aliquota_ecf, icms, cod_cst, cfop_venda) VALUES ('T18', 'TRIB 18', 18, '000', '5102'); " +
                    "INSERT INTO produto_custo (produto_id, empresa_id, aliquota_ecf_id, preco_venda) VALUES (@p0, @p1, SCOPE_IDENTITY(), 30)", produto, empresa);
                int fornecedor = Convert.ToInt32(FinanceiroTests.Escalar("INSERT INTO pessoa (nome_pessoa, razao_social, tipo_fornecedor, empresa_id, inativo) VALUES ('ALFA', 'ALFA LTDA', 'S', 1, 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
                int compra = Convert.ToInt32(FinanceiroTests.Escalar("INSERT INTO natureza_operacao (nome_natureza, tipo) VALUES ('COMPRA', 'E'); " +
                    "INSERT INTO nf_entrada (empresaid, natureza_operacao_id, data_emissao, data_entrada, fornecedor_id, chavenfe, numero_nota, serie, modelo, valor_produtos, valor_frete, valor_ipi, valor_despesas, valor_seguro, valor_desconto, valor_icms, valor_icms_st, valor_pis, valor_cofins, valor_nf, base_icms, base_icms_st, valor_fcp_st, status_nf_entrada, tipo_emitente) " +
                    "VALUES (@p0, SCOPE_IDENTITY(), '2026-11-03', '2026-11-03', @p1, '', 1234, '1', '55', 200, 0, 0, 0, 0, 0, 36, 0, 0, 0, 200, 200, 0, 0, 'F', '1'); SELECT CAST(SCOPE_IDENTITY() AS int)", empresa, fornecedor));
                FinanceiroTests.Escalar("INSERT INTO nf_entrada_itens (nf_entrada_id, produto_id, quantidade, quantidade_unitaria, preco_custo_fornecedor, valor_total, valor_frete, valor_ipi, valor_despesas, valor_seguro, valor_desconto, valor_icms, valor_icms_st, valor_fcp_st, cst, cfop, base_calc_icms, base_calc_icms_st, aliquota_icms_credito, reducao_base_caulculo, valor_icms_desonerado, numero_item) " +
                    "VALUES (@p0, @p1, 10, 10, 20, 200, 0, 0, 0, 0, 0, 36, 0, 0, '000', '1102', 200, 0, 18, 0, 0, 1)", compra, produto);
                int venda = Convert.ToInt32(FinanceiroTests.Escalar("INSERT INTO nf_saida (empresa_id, natureza_operacao_id, pessoa_id, modelo, serie, numero_nota, chavenfe, data_emissao, data_saida, valor_nf, valor_produtos, valor_desconto, tipo_frete, valor_frete, valor_seguro, valor_despesas, base_icms, valor_icms, base_icms_st, valor_icms_st, valor_ipi, valor_pis, valor_cofins, status_sefaz) " +
                    "VALUES (@p0, 13, 0, '65', '1', 7, '', '2026-11-10', '2026-11-10', 60, 60, 0, '9', 0, 0, 0, 60, 10.8, 0, 0, 0, 0, 0, 100); SELECT CAST(SCOPE_IDENTITY() AS int)", empresa));
                FinanceiroTests.Escalar("INSERT INTO nf_saida_itens (nf_saida_id, produto_id, quantidade, preco_venda, valor_total, valor_desconto, valor_frete, valor_ipi, valor_despesas, valor_seguro, valor_icms_st, cst, cfop, base_calc_icms, base_calc_icms_st, aliquota_icms_debito, valor_icms, reducao_base_caulculo) " +
                    "VALUES (@p0, @p1, 2, 30, 60, 0, 0, 0, 0, 0, 0, '000', '5102', 60, 0, 18, 10.8, 0)", venda, produto);
                UteisEmpresa.IdEmpresa = empresa;

                // FISCAL › Reprocessa Sped (also the SPED screen's Reprocessar): SPED Fiscal, both directions, the month, Gerar, Yes
                using (var frm = new FISCAL.FrmReprocessaSped("F", "01/11/2026", "30/11/2026", false, false))
                using (var dialogos = new FechaDialogos((f, texto) => { if (texto.StartsWith("Confirma")) f.DialogResult = DialogResult.Yes; return false; }, frm))
                {
                    frm.Show();
                    Application.DoEvents();
                    ((RadioButton)typeof(FISCAL.FrmReprocessaSped).GetField("ctl_nota_entrada_saida", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Checked = true;
                    typeof(FISCAL.FrmReprocessaSped).GetMethod("btnGerar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
                    var worker = (System.ComponentModel.BackgroundWorker)typeof(FISCAL.FrmReprocessaSped).GetField("backgroundWorker1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                    for (var fim = DateTime.Now.AddMinutes(2); (worker.IsBusy || !dialogos.Textos.Any(t => t.StartsWith("Tarefa"))) && DateTime.Now < fim; Thread.Sleep(20)) Application.DoEvents();
                    Assert.Equal(new[] { "Confirma a operação? ", "Tarefa Concluida com sucesso !" }, dialogos.Textos);
                }
                Func<string, string, string> linha = (tipo, registro) => (string)FinanceiroTests.Escalar("SELECT linha FROM registro_sped WHERE empresa_id = @p0 AND tipo_sped = 'F' AND tipo = @p1 AND registro = @p2", empresa, tipo, registro);
                Assert.StartsWith("|C100|0|1|" + fornecedor + "|55|00|001|1234||03112026|03112026|200,00|", linha("E", "C100"));
                Assert.StartsWith("|C170|1|" + produto + "|ARROZ 5KG|10,00|UN|200,00|0,00|0|000|1102||200,00|18,00|36,00|", linha("E", "C170"));
                Assert.Equal("|C190|000|1102|18,00|200,00|200,00|36,00|0,00|0,00|0|0,00||", linha("E", "C190"));
                Assert.StartsWith("|C100|1|0||65|00|001|7||10112026|10112026|60,00|", linha("S", "C100"));
                Assert.Equal("|C190|000|5102|18,00|60,00|60,00|10,80|0,00|0,00|0|0,00||", linha("S", "C190"));
            }
            finally { Thread.CurrentThread.CurrentCulture = cultura; UteisEmpresa.IdEmpresa = 1; }
        }

        static void Verifica()
        {
            int empresa = Empresa();
            FinanceiroTests.Escalar("INSERT INTO empresa_contabilidade (empresa_id, nome_contador, cnpj_empresa_contabilidade, cpf_empresa_contabilidade, crc_empresa_contabilidade, logradouro_empresa_contabilidade, numero_empresa_contabilidade, complemento_empresa_contabilidade, referencia_empresa_contabilidade, bairro_empresa_contabilidade, cep_empresa_contabilidade, codibge_empresa_contabilidade, email_empresa_contabilidade, telefone_empresa_contabilidade) " +
                "VALUES (@p0, 'CONTADOR', '', '12345678909', 'SP123456', 'RUA B', '2', '', '', 'CENTRO', '01001000', '3550308', '', '')", empresa);
            UteisEmpresa.IdEmpresa = empresa;
            var ini = new DateTime(2026, 11, 1);
            var fim = new DateTime(2026, 11, 30);
            Sped(empresa, ini.AddDays(2), "|C100|0|1|1|55|00|1|36|35261100000000000100550010000000361000000360|03112026|03112026|100,00|0|0,00|0,00|100,00|9|0,00|0,00|0,00|100,00|18,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|");
            Sped(empresa, ini.AddDays(2), "|C170|1|1|PRODUTO|1,000|UN|100,00|0,00|0|000|1102|1|100,00|18,00|18,00|0,00|0,00|0,00|0|||0,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00||");
            Sped(empresa, ini.AddDays(2), "|C190|000|1102|18,00|100,00|100,00|18,00|0,00|0,00|0,00|0,00||");
            Sped(empresa, ini.AddDays(9), "|C100|1|0||55|00|1|37|35261100000000000100550010000000371000000370|10112026|10112026|150,00|0|0,00|0,00|150,00|9|0,00|0,00|0,00|150,00|27,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|");
            Sped(empresa, ini.AddDays(9), "|C190|000|5102|18,00|150,00|150,00|27,00|0,00|0,00|0,00|0,00||");

            // Parâmetros do Sistema › SPED Fiscal saves the layout version and E116's revenue code over the rows the first start gives
            FinanceiroTests.Escalar("INSERT INTO config (parametro, valorparametro, empresa_id) SELECT parametro, valorparametro, @p0 FROM config WHERE empresa_id = 1 AND parametro IN ('cod_ver_sped_fiscal', 'codigo_receita_sped_fiscal')", empresa);
            using (var c = new DB.ConexaoSql().Open())
                foreach (var p in new[] { new[] { "cod_ver_sped_fiscal", "020" }, new[] { "codigo_receita_sped_fiscal", "046-2" } })
                    new DAO.ConfiguracaoSistemaDAO(c).AtualizarRegistro(new POJOS.ConfiguracaoSistema { Parametro = p[0], ValorParametro = p[1], IdEmpresa = empresa });
            UteisForms.ConfiguracoesSistema();

            using (var frm = new FISCAL.FrmSpedFiscal())
            using (var dialogos = new FechaDialogos(frm))
            {
                // Mono's date picker has no Text until it has a window
                frm.Show();
                Application.DoEvents();
                frm.ctl_data_inicial.Value = ini;
                frm.ctl_data_final.Value = fim;
                // what btnGerar_Click sets before its worker runs GerarSped
                Campo(frm, "DataInicial", frm.ctl_data_inicial.Text);
                Campo(frm, "DataFinal", frm.ctl_data_final.Text);
                Campo(frm, "IdEmpresa", empresa);
                typeof(FISCAL.FrmSpedFiscal).GetMethod("ZerarTotais", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null);
                typeof(FISCAL.FrmSpedFiscal).GetMethod("GerarSped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null);
                Assert.Empty(dialogos.Textos);

                string arquivo = (string)Campo(frm, "CaminhoGerado");
                Assert.EndsWith("Sped Fiscal\\sped_fiscal-01112026-30112026-11222333000181.txt", arquivo);
                var linhas = File.ReadAllLines(arquivo);
                Func<string, string[]> registro = r => linhas.First(l => l.StartsWith("|" + r + "|")).Split('|');

                Assert.Equal("020", registro("0000")[2]);
                Assert.Equal("046-2", registro("E116")[5]);
                Assert.Equal("7", registro("C990")[2]);
                var e110 = registro("E110");
                Assert.Equal(new[] { "27,00", "18,00", "9,00", "9,00" }, new[] { e110[2], e110[6], e110[11], e110[13] });
                // every block's x990 counts its lines, every 9900 counts its record, 9999 the file
                foreach (var bloco in linhas.GroupBy(l => l.Substring(1, 1)))
                    Assert.Equal(bloco.Count().ToString(), registro(bloco.Key + "990")[2]);
                foreach (var r in linhas.Where(l => l.StartsWith("|9900|")).Select(l => l.Split('|')))
                    Assert.True(linhas.Count(l => l.StartsWith("|" + r[2] + "|")).ToString() == r[3], "9900 " + r[2]);
                Assert.Equal(linhas.Length.ToString(), registro("9999")[2]);
                frm.Close();
            }
        }

        /// <summary>Fills the screen's controls, clicks the button and answers Yes to its question; returns the messages shown.</summary>
        static System.Collections.Generic.List<string> Clica(Form frm, string botao, params (string campo, string texto)[] campos)
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            frm.Show();
            foreach (var c in campos) ((Control)frm.GetType().GetField(c.campo, flags).GetValue(frm)).Text = c.texto;
            using (var dialogos = new FechaDialogos((f, texto) => { if (texto.Contains("?")) f.DialogResult = DialogResult.Yes; return false; }, frm))
            {
                frm.GetType().GetMethod(botao, flags).Invoke(frm, new object[] { null, EventArgs.Empty });
                frm.Dispose();
                return dialogos.Textos;
            }
        }

        [Fact]
        public void SaldoInicialDeIcmsEntraUmaVezEEhOSaldoAnteriorDoMesSeguinte()
        {
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            // a company of its own: the initial balance is refused once the company has any
            int empresa = Empresa();
            UteisEmpresa.IdEmpresa = empresa;
            try
            {
                var textos = Clica(new FISCAL.FrmLancamentoInicialSaldoCreditoIcms(), "btnSalvar_Click", ("ctl_data_competencia", "122025"), ("ctl_valor", "300,50"));
                Assert.Contains("Saldo inicial lançado com sucesso!", textos);
                // what the SPED Fiscal E110 reads as VL_SLD_CREDOR_ANT for January, and not yet for November
                var bll = new BLL.SpedFiscalBll();
                Assert.Equal(300.50m, bll.SaldoIcmsSpedFiscal(new DateTime(2026, 1, 31), empresa));
                Assert.Equal(0m, bll.SaldoIcmsSpedFiscal(new DateTime(2025, 11, 30), empresa));

                textos = Clica(new FISCAL.FrmLancamentoInicialSaldoCreditoIcms(), "btnSalvar_Click", ("ctl_data_competencia", "012026"), ("ctl_valor", "10,00"));
                Assert.Contains("Já existe saldo de crédito de ICMS lançado para a empresa!", textos);
                Assert.Equal(1, Convert.ToInt32(FinanceiroTests.Escalar("SELECT COUNT(*) FROM sped_fiscal_saldo_icms WHERE empresa_id = @p0", empresa)));
            }
            finally { Thread.CurrentThread.CurrentCulture = cultura; UteisEmpresa.IdEmpresa = 1; }
        }

        [Fact]
        public void ImportacaoDaFilialGuardaOsRegistrosDoSpedPisCofinsESubstituiAAnterior()
        {
            string cnpj = "9" + DateTime.Now.Ticks.ToString().Substring(5, 13);
            string arquivo = Path.GetTempFileName(), invalido = Path.GetTempFileName();
            File.WriteAllLines(arquivo, new[] { "|0000|006|0|||01012026|31012026|FILIAL|" + cnpj + "|SP|3550308||00|2|", "|0001|0|", "|0140|FILIAL|FILIAL|" + cnpj + "|SP||3550308|||",
                "|C001|0|", "|C010|" + cnpj + "|2|", "|M400|06|50,00|3.01|", "|9999|6|" });
            File.WriteAllLines(invalido, new[] { "|0140|FILIAL|FILIAL|" + cnpj + "|SP||3550308|||" });
            Func<string> registros = () =>
            {
                using (var c = new DB.ConexaoSql().Open())
                    return string.Join(",", new DAO.SpedFilialDAO(c).TodosRegistros("").Where(r => r.cnpj == cnpj).Select(r => r.registro));
            };

            Assert.Contains("3 registros importados!", Clica(new FISCAL.FrmImportaArquivoFilialSpedPisCofins(), "btnImportar_Click", ("ctl_arquivo", arquivo)));
            Assert.Equal("0140,C010,M400", registros());
            // the same branch again replaces its lines
            Clica(new FISCAL.FrmImportaArquivoFilialSpedPisCofins(), "btnImportar_Click", ("ctl_arquivo", arquivo));
            Assert.Equal("0140,C010,M400", registros());
            // a file without the 0000 line names no branch and imports nothing
            Assert.Contains("Arquivo inválido: registro 0000 sem CNPJ!", Clica(new FISCAL.FrmImportaArquivoFilialSpedPisCofins(), "btnImportar_Click", ("ctl_arquivo", invalido)));
            Assert.Equal("0140,C010,M400", registros());
        }
    }
}
