using System;
using BLL;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>SNGPC: the lot's stock since the last inventory, as the movement screen shows it.</summary>
    [Collection("ConexaoSql")]
    public class FarmaciaTests
    {
        public FarmaciaTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; }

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
