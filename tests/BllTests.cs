using System.Data.SqlClient;
using BLL;
using DB;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>Stock and cost rules the purchase and sale jobs rest on, through the real BLL classes.</summary>
    [Collection("ConexaoSql")]
    public class BllTests
    {
        public BllTests() { SchemaTests.PreparaBanco(); UteisEmpresa.IdEmpresa = 1; }

        static object Escalar(string sql, params object[] valores)
        {
            using (SqlConnection c = new ConexaoSql().Open())
            using (var cmd = new SqlCommand(sql, c))
            {
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                return cmd.ExecuteScalar();
            }
        }

        // a product id no earlier run has used, so the rows of each run stand alone
        static int NovoProduto() { return System.Convert.ToInt32(Escalar("SELECT ISNULL(MAX(produto_id), 900000) + 1 FROM produto_estoque")); }

        static void Estoque(int produto, decimal quantidade, decimal reservada = 0)
        {
            int local = System.Convert.ToInt32(Escalar("INSERT INTO local_estoque (nome, empresa_id) VALUES ('LOJA', 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Escalar("INSERT INTO produto_estoque (produto_id, local_estoqueid, quantidade, quantidade_reservada) VALUES (@p0, @p1, @p2, @p3)", produto, local, quantidade, reservada);
        }

        static void Entrada(int produto, int nota, decimal preco, decimal quantidade)
        {
            Escalar("INSERT INTO nf_entrada_itens (nf_entrada_id, produto_id, preco_custo_descontado, quantidade_unitaria) VALUES (@p0, @p1, @p2, @p3)", nota, produto, preco, quantidade);
        }

        [Fact]
        public void CustoMedioPonderaAsEntradasMaisNovasAteCobrirOEstoque()
        {
            int p = NovoProduto();
            Estoque(p, 15);
            Entrada(p, 1, 6, 8);   // older
            Entrada(p, 2, 5, 10);  // newest: 10 x 5 + 5 x 6 = 80 for 15 units
            Assert.Equal(80m / 15m, new ProdutoBll().RecalculaCustoMedio(p), 4);

            int q = NovoProduto();
            Estoque(q, 15);
            Entrada(q, 3, 5, 20);  // one entry covers the whole stock
            Assert.Equal(5m, new ProdutoBll().RecalculaCustoMedio(q));
        }
    }
}
