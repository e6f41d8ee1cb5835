using System;
using System.Linq;
using System.Windows.Forms;
using ESTOQUE;
using POJOS;
using UTEIS;
using Xunit;
using static Tests.FinanceiroTests;

namespace Tests
{
    /// <summary>The back office's NF-e transmission: a finished model-55 note of two items sent from FrmGerenciadorNfe (the screen the
    /// note screen opens once the NF-e module check has passed) through ACBrLib's NFe class to the SEFAZ stand-in.</summary>
    [Collection("ConexaoSql")]
    public class NfeTests : IDisposable
    {
        readonly string cnpj = UteisEmpresa.Cnpj, tipoEmpresa = ConfiguracaoSistema.TipoEmpresa, crt = ConfigFrenteCaixa.CRT;

        public NfeTests()
        {
            using (new FechaDialogos()) SchemaTests.PreparaBanco();
            UteisEmpresa.IdEmpresa = 1; ConfigRetaguarda.IdLogin = 1; ConfigRetaguarda.IdUsuario = 1; ConfigFrenteCaixa.CRT = "";
            // the company as the login loads it, under a number of its own so no earlier run's note is a duplicate at the SEFAZ stand-in
            UteisEmpresa.Cnpj = new Random(Guid.NewGuid().GetHashCode()).Next(10000000, 99999999) + "0001";
            foreach (var pesos in new[] { "543298765432", "6543298765432" })
            {
                int soma = 0;
                for (int i = 0; i < pesos.Length; i++) soma += (UteisEmpresa.Cnpj[i] - '0') * (pesos[i] - '0');
                UteisEmpresa.Cnpj += soma % 11 < 2 ? 0 : 11 - soma % 11;
            }
            UteisEmpresa.Ie = "110042490114"; UteisEmpresa.RazaoSocial = UteisEmpresa.NomeEmpresa = "LOJA TESTE LTDA";
            UteisEmpresa.Logradouro = "RUA A"; UteisEmpresa.Numero = "10"; UteisEmpresa.Bairro = "CENTRO"; UteisEmpresa.CodIbge = "3550308";
            UteisEmpresa.Cidade = "SAO PAULO"; UteisEmpresa.Estado = "SP"; UteisEmpresa.Cep = "01001000"; UteisEmpresa.CodigoUf = 35; UteisEmpresa.NFEAMBIENTE = "2";
        }

        public void Dispose() { UteisEmpresa.Cnpj = cnpj; ConfiguracaoSistema.TipoEmpresa = tipoEmpresa; ConfigFrenteCaixa.CRT = crt; }

        /// <summary>Sends the note from the manager's Transmitir, as its button does; returns the messages shown.</summary>
        static System.Collections.Generic.List<string> Transmite(int nota)
        {
            FrmGerenciadorNfe.NumeroNota = Escalar("SELECT numero_nota FROM nf_saida WHERE nf_saida_id = @p0", nota).ToString();
            FrmGerenciadorNfe.SerieNota = "1";
            using (var dialogos = new FechaDialogos())
            using (var tela = new FrmGerenciadorNfe())
            {
                tela.Show(); // Load lists the note named by the note screen
                Application.DoEvents();
                tela.Controls.OfType<Button>().Single(b => b.Text == "Transmitir").PerformClick();
                return dialogos.Textos;
            }
        }

        [Fact]
        public void NotaDeDoisItensTransmitidaGravaProtocoloEChave()
        {
            // a Lucro Real company (Parâmetros do Sistema's regime); two taxed items (CST 000 at 18 %): 3 × 4,50 and 2 × 2,25
            ConfiguracaoSistema.TipoEmpresa = "1";
            string sufixo = Guid.NewGuid().ToString("N").Substring(0, 6);
            int unidade = Convert.ToInt32(Escalar("INSERT INTO unidade_medida (nome_unidade_medida, fator_conversao_entrada, fator_conversao_saida, sigla_entrada, sigla_saida, operador, venda_fracionada) VALUES (@p0, 1, 1, 'UN', 'UN', '*', 'N'); SELECT CAST(SCOPE_IDENTITY() AS int)", "UN " + sufixo));
            int cliente = Convert.ToInt32(Escalar("INSERT INTO pessoa (nome_pessoa, razao_social, tipo_cliente, tipo_vendedor, tipo_funcionario, tipo_fornecedor, tipo_fabricante, tipo_transportador, tipo_emitente, tipo_tecnico, tipo_entregador, inativo, empresa_id) VALUES ('CLIENTE NFE', 'CLIENTE NFE', 'S', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int nota = Convert.ToInt32(Escalar("INSERT INTO nf_saida (empresa_id, modelo, serie, numero_nota, pessoa_id, cpfcnpj, natureza_operacao_id, data_emissao, data_saida, status_nf_saida, status_sefaz, finnfe, tipo_frete, " +
                "valor_produtos, valor_nf, base_icms, valor_icms) VALUES (1, '55', '1', @p0, @p1, '11144477735', 13, CAST(GETDATE() AS date), CAST(GETDATE() AS date), 'F', 0, '1', '9', 18, 18, 18, 3.24); SELECT CAST(SCOPE_IDENTITY() AS int)",
                new Random().Next(100000, 999999999), cliente));
            int item = 0;
            foreach (var (nome, ncm, qtde, preco) in new[] { ("SABAO", "34011190", 3m, 4.50m), ("DETERGENTE", "34022000", 2m, 2.25m) })
            {
                int produto = Convert.ToInt32(Escalar("INSERT INTO produto (nome_produto, ncm, unidade_medida_id, empresa_id) VALUES (@p0, @p1, @p2, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", nome + " " + sufixo, ncm, unidade));
                Escalar("INSERT INTO nf_saida_itens (nf_saida_id, produto_id, unidademedida_id, numero_item, quantidade, preco_venda, valor_total, cfop, cst, base_calc_icms, aliquota_icms_debito, valor_icms, local_estoque_id, tipo_pis_cofins_id, cod_natureza_receita, consolida_estoque) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, '5102', '000', @p6, 18, @p7, 1, 0, '', 'S')", nota, produto, unidade, ++item, qtde, preco, qtde * preco, Math.Round(qtde * preco * 0.18m, 2));
            }

            var textos = Transmite(nota);
            Assert.Contains("NF-e transmitida.", textos);
            Assert.Equal(100, Convert.ToInt32(Escalar("SELECT status_sefaz FROM nf_saida WHERE nf_saida_id = @p0", nota)));
            Assert.Matches("^135\\d{12}$", Escalar("SELECT protocolo_sefaz FROM nf_saida WHERE nf_saida_id = @p0", nota).ToString());
            string chave = Escalar("SELECT chavenfe FROM nf_saida WHERE nf_saida_id = @p0", nota).ToString();
            Assert.Equal("35", chave.Substring(0, 2));
            Assert.Equal(UteisEmpresa.Cnpj + "55001", chave.Substring(6, 19));
            // the authorised XML kept with the note: normal regime (CRT 3), each item's origin and CST from its code 000
            string xml = Escalar("SELECT xml_retorno FROM nf_saida_xml WHERE nf_saida_id = @p0", nota).ToString();
            Assert.Contains("<CRT>3</CRT>", xml);
            Assert.Equal(2, xml.Split(new[] { "<orig>0</orig><CST>00</CST>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<cStat>100</cStat>", xml);
        }
    }
}
