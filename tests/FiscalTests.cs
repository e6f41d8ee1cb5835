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
    /// <summary>SPED Fiscal of a month with one purchase and one sale, through the generating screen (needs a display: Xvfb).</summary>
    [Collection("ConexaoSql")]
    public class FiscalTests
    {
        public FiscalTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; }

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

        static void Verifica()
        {
            // a company of its own, so no earlier run's lines fall in its month
            int empresa = Convert.ToInt32(FinanceiroTests.Escalar("INSERT INTO empresa (nome_empresa, razao_social, cnpj, logradouro, numero, complemento, referencia, bairro, cep, codibge, email, telefone, ie, im, cnae, ind_perfil, ind_ativ) " +
                "VALUES ('LOJA 36', 'LOJA 36 LTDA', '11222333000181', 'RUA A', '1', '', '', 'CENTRO', '01001000', '3550308', '', '', '111111111111', '', '4711302', 0, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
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
    }
}
