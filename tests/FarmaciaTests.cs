using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>SNGPC (the lot's stock, the remessa of a period) and Farmácia Popular prescriptions, as their screens work them.</summary>
    [Collection("ConexaoSql")]
    public class FarmaciaTests
    {
        public FarmaciaTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; POJOS.ConfigRetaguarda.IdLogin = 1; POJOS.ConfigRetaguarda.IdUsuario = 1; }

        [Fact]
        public void EstoqueDoLoteSomaInventarioEEntradasMenosVendasEBaixasDesdeOInventario()
        {
            var inventario = new DateTime(2026, 3, 5);
            int p = Convert.ToInt32(BllTestsEscalar("SELECT ISNULL(MAX(produto_id), 800000) + 1 FROM sngpc_inventario"));
            BllTestsEscalar("INSERT INTO sngpc_inventario (empresa_id, produto_id, lote, quantidade, data_inventario) VALUES (1, @p0, 'L1', 10, @p1)", p, inventario);
            int nota = Convert.ToInt32(BllTestsEscalar("INSERT INTO nf_entrada (empresaid, data_entrada) VALUES (1, @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", inventario.AddDays(2)));
            BllTestsEscalar("INSERT INTO nf_entrada_itens (nf_entrada_id, produto_id, lote, quantidade_unitaria) VALUES (@p0, @p1, 'L1', 5)", nota, p);
            const string mov = "INSERT INTO sngpc_movimento (empresa_id, produto_id, lote, quantidade, data_movimento, nf_saida_id, motivo_baixa, tipo_receituario, numeracao_notificacao) VALUES (1, @p0, 'L1', @p1, @p2, @p3, @p4, '1', '1')";
            BllTestsEscalar(mov, p, 3m, inventario.AddDays(3), 77, "");             // sale
            BllTestsEscalar(mov, p, 1m, inventario.AddDays(4), DBNull.Value, "01");    // write-off
            BllTestsEscalar(mov, p, 2m, inventario.AddDays(-1), 78, "");            // before the inventory: not counted
            Assert.Equal(11m, new SNGPCMovimentoBLL().RetornaEstoque(p, "L1", inventario));
        }

        /// <summary>A controlled medicine (unit, product, medicine data, price), as the product screen saves it.</summary>
        static int Medicamento(string nome, string farmaciaPopular)
        {
            int unidade = Convert.ToInt32(BllTestsEscalar("INSERT INTO unidade_medida (nome_unidade_medida, sigla_saida) VALUES ('CAIXA', 'CX'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int p = Convert.ToInt32(BllTestsEscalar("INSERT INTO produto (nome_produto, unidade_medida_id, unidade_medida_ult_compra_id, estoque_minimo, estoque_ideal, estoque_atual, custo_medio, pauta_fiscal, inativo, produto_uso, produto_anvisa) VALUES (@p0, @p1, @p1, 0, 0, 0, 0, 0, 'N', 'N', 'S'); SELECT CAST(SCOPE_IDENTITY() AS int)", nome, unidade));
            BllTestsEscalar("INSERT INTO produto_medicamento (produto_id, registro_ms, classe_terapeutica, unidade_medida_id, farmacia_popular) VALUES (@p0, '1000300010011', '2', @p1, @p2)", p, unidade, farmaciaPopular);
            BllTestsEscalar("INSERT INTO produto_custo (produto_id, empresa_id, preco_venda) VALUES (@p0, 1, 25.5)", p);
            return p;
        }

        static object Campo(Form tela, string nome) => tela.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tela);
        static void Clica(Form tela, string botao) => tela.GetType().GetMethod(botao, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tela, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// SNGPC remessa: the movement file holds the period's sales of this company only, the
        /// delivery confirmed on the transmission screen is recorded, and the next remessa starts
        /// the day after it.
        /// </summary>
        [Fact]
        public void RemessaDoPeriodoGeraArquivoComOsMovimentosDaEmpresaERegistraAEntrega()
        {
            var inicio = new DateTime(2001, 1, 1).AddDays(new Random().Next(3000));
            var fim = inicio.AddDays(9);
            string lote = "R" + DateTime.Now.Ticks;
            int p = Medicamento("CLONAZEPAM 2MG", "N");
            const string mov = "INSERT INTO sngpc_movimento (empresa_id, produto_id, lote, quantidade, data_movimento, nome_comprador, motivo_baixa, tipo_receituario, numeracao_notificacao) VALUES (@p0, @p1, @p2, 3, @p3, 'COMPRADOR', '', '2', '123')";
            BllTestsEscalar(mov, 1, p, lote + "A", fim);
            BllTestsEscalar(mov, 1, p, lote + "B", fim.AddDays(1));
            BllTestsEscalar(mov, 2, p, lote + "C", inicio);
            bool confirmou = false;
            using (var tela = new FARMACIA.FrmSNGPCRemessaDetalhe())
            using (new FechaDialogos((f, texto) =>
            {
                if (texto.StartsWith("Confirma")) { f.DialogResult = DialogResult.Yes; return false; }
                if (!(f is FARMACIA.FrmSNGPCTransmissao)) return false;
                if (!confirmou) { confirmou = true; f.BeginInvoke((Action)(() => Clica(f, "btnConfirmarEntrega_Click"))); }
                return true;
            }, tela))
            {
                tela.Show();
                ((Control)Campo(tela, "ctl_data_inicial")).Text = inicio.ToShortDateString();
                ((Control)Campo(tela, "ctl_data_final")).Text = fim.ToShortDateString();
                Clica(tela, "btn_gerar_Click");
            }
            string arquivo = "movimentoSNGPC-" + inicio.ToString("ddMMyyyy") + "-" + fim.ToString("ddMMyyyy") + ".xml";
            string caminho = Path.Combine(Application.StartupPath, "REMESSA_ANVISA", arquivo);
            string xml = File.ReadAllText(caminho);
            File.Delete(caminho);
            Assert.Contains("<numeroLoteMedicamento>" + lote + "A</numeroLoteMedicamento>", xml);
            Assert.DoesNotContain(lote + "B", xml);
            Assert.DoesNotContain(lote + "C", xml);
            Assert.Equal(fim, Convert.ToDateTime(BllTestsEscalar("SELECT data_final FROM sngpc_remessa WHERE nome_arquivo = @p0 AND tipo = 'MOV' AND empresa_id = 1", arquivo)));
            using (var proxima = new FARMACIA.FrmSNGPCRemessaDetalhe())
            {
                proxima.Show();
                Assert.Equal(fim.AddDays(1).ToShortDateString(), ((Control)Campo(proxima, "ctl_data_inicial")).Text);
            }
        }

        /// <summary>
        /// Farmácia Popular: the first medicine saves the prescription with it, the next one joins the
        /// same prescription, and a product outside the programme is refused.
        /// </summary>
        [Fact]
        public void FarmaciaPopularGravaAPrescricaoComSeusMedicamentosDoPrograma()
        {
            int programa = Medicamento("LOSARTANA 50MG", "S"), fora = Medicamento("DIAZEPAM 5MG", "N");
            using (var tela = new FARMACIA.FrmFarmaciaPopularDetalhe())
            using (var dialogos = new FechaDialogos(tela))
            {
                tela.Show();
                Action<string, string> digita = (campo, valor) => ((Control)Campo(tela, campo)).Text = valor;
                digita("ctl_cpf", "529.982.247-25"); digita("ctl_crm", "123456"); digita("ctl_uf_crm", "SP");
                foreach (int produto in new[] { programa, fora, programa })
                {
                    digita("ctl_produto_id", produto.ToString()); digita("ctl_quantidade_solicitada", "30");
                    Clica(tela, "btn_incluir_item_Click");
                }
                Assert.Contains("Medicamento não encontrado na Farmácia Popular!", dialogos.Textos);
                int id = Convert.ToInt32(((Control)Campo(tela, "ctl_farmacia_popular_id")).Text);
                Assert.Equal("52998224725", BllTestsEscalar("SELECT cpf FROM farmacia_popular WHERE farmacia_popular_id = @p0", id));
                Assert.Equal(2, Convert.ToInt32(BllTestsEscalar("SELECT COUNT(*) FROM farmacia_popular_itens WHERE farmacia_popular_id = @p0 AND produto_id = @p1 AND preco_venda = 25.5", id, programa)));
                Assert.Equal(2, ((DataGridView)Campo(tela, "gridItens")).Rows.Count);
            }
        }

        static object BllTestsEscalar(string sql, params object[] valores)
        {
            using (var c = new DB.ConexaoSql().Open())
            using (var cmd = new System.Data.SqlClient.SqlCommand(sql, c))
            {
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
