using System;
using System.Reflection;
using UTEIS;
using Xunit;

namespace Tests
{
    /// <summary>The comandas concentrator: one timer step turns a table's pending orders into its account.</summary>
    [Collection("ConexaoSql")]
    public class ConcentradorTests
    {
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
            string ean = "9036" + produto, mesa = "T36-" + produto;
            Escalar("UPDATE produto SET ean_principal = @p0 WHERE produto_id = @p1", ean, produto);
            Escalar("INSERT INTO produto_custo (produto_id, empresa_id, aliquota_ecf_id, preco_venda) VALUES (@p0, 1, @p1, 12.5)", produto, aliquota);
            Escalar("INSERT INTO comandas (codproduto, codgarcon, codguia, quantidade, preco_venda, n_pessoas, mesa, lugar, obs, lista_pizza, baixado) VALUES (@p0, 0, 0, 2, 12.5, 3, @p1, '', '', '', 'N')", ean, mesa);

            // each step takes the first table with pending orders (tables other runs left go first); a message box is closed
            var passo = typeof(CONCENTRADOR_COMANDAS.FrmPrincipal).GetMethod("EnviarNotas", BindingFlags.Instance | BindingFlags.NonPublic);
            using (var frm = new CONCENTRADOR_COMANDAS.FrmPrincipal())
            using (new FechaDialogos())
                for (int i = 0; i < 20 && Convert.ToInt32(Escalar("SELECT COUNT(*) FROM comandas WHERE mesa = @p0", mesa)) > 0; i++)
                    passo.Invoke(frm, null);

            Assert.Equal(0, Convert.ToInt32(Escalar("SELECT COUNT(*) FROM comandas WHERE mesa = @p0", mesa)));
            int conta = Convert.ToInt32(Escalar("SELECT MAX(conta_mesa_id) FROM conta_mesa WHERE nome_mesa = @p0 AND conta_mesa_status = 'N'", mesa));
            Assert.Equal(25m, Convert.ToDecimal(Escalar("SELECT subtotal FROM conta_mesa WHERE conta_mesa_id = @p0", conta)));
            Assert.Equal(2m, Convert.ToDecimal(Escalar("SELECT SUM(quantidade) FROM conta_mesa_itens WHERE conta_mesa_id = @p0 AND cardapio_id = @p1", conta, produto)));
        }
    }
}
