/*
 * Answers stock and product questions for the WhatsApp bot by running read-only SQL Server queries
 * on one shared connection and mapping each row into a list of POJOs. Every public method follows
 * the same path: it builds a text command with a timeout, binds the company id and a row cap as
 * parameters, reads the rows in the order of the SELECT columns, and replaces database nulls with
 * empty text, zero or a fixed date. In most queries the balance is quantity minus reserved
 * quantity, summed over the stock locations that belong to the company. The queries use NOLOCK, so
 * they read without shared locks and may see uncommitted rows. Each reader is disposed before its
 * method returns, so the calls can run one after another on the same connection.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Consultas de estoque e produto para o bot WhatsApp.
    /// Usa tabelas raiz: produto, produto_estoque, local_estoque, produto_custo.
    /// </summary>
    public class ConsultaEstoqueWhatsAppDAO
    {
        /// <summary>
        /// Connection used by every query of the instance. It is never opened or closed here, so
        /// the caller must pass in an open connection and keep it open for each call.
        /// </summary>
        private SqlConnection _connection;

        public ConsultaEstoqueWhatsAppDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>Busca produtos por nome ou código, com saldo e preço.</summary>
        public List<WhatsAppEstoqueProduto> EstoqueProduto(string termo, int empresaId, int limite)
        {
            List<WhatsAppEstoqueProduto> lista = new List<WhatsAppEstoqueProduto>();
            // A null, empty or blank term returns an empty list without touching the database.
            if (string.IsNullOrWhiteSpace(termo))
            {
                return lista;
            }

            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Most queries here allow 30 seconds; the invoice and expiry queries below allow
                // 60.
                command.CommandTimeout = 30;
                // A product matches when its name contains the term, or when its main EAN or its
                // reference equals the term exactly. Inactive products and those with produto_uso
                // other than 'N' are left out. Price and balance come from the company's own
                // produto_custo and local_estoque rows, so a product with no stock row for the
                // company is dropped by the inner join.
                command.CommandText =
                    " SELECT TOP (@limite)" +
                    "         P.nome_produto, P.ean_principal, U.sigla_saida, PC.preco_venda," +
                    "         SUM(E.quantidade - E.quantidade_reservada) AS quantidade" +
                    "  FROM produto P (NOLOCK)" +
                    "    INNER JOIN produto_custo PC (NOLOCK) ON PC.produto_id = P.produto_id" +
                    "    INNER JOIN unidade_medida U (NOLOCK) ON U.unidade_medida_id = P.unidade_medida_id" +
                    "    INNER JOIN produto_estoque E (NOLOCK) ON E.produto_id = P.produto_id" +
                    "    INNER JOIN local_estoque L (NOLOCK) ON L.local_estoque_id = E.local_estoqueid" +
                    "  WHERE PC.empresa_id = @empresa_id AND L.empresa_id = @empresa_id" +
                    "    AND P.produto_uso = 'N' AND P.inativo = 'N'" +
                    "    AND (P.nome_produto LIKE @termo_like OR P.ean_principal = @termo OR P.referencia = @termo)" +
                    "  GROUP BY P.produto_id, P.nome_produto, P.ean_principal, U.sigla_saida, PC.preco_venda" +
                    "  ORDER BY P.nome_produto ";

                // TOP applies after the sort by name, so a limit of 5 returns the first five
                // matching names in alphabetical order.
                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                // The term is trimmed once for both forms: '  arroz ' becomes '%arroz%' for the
                // name search and 'arroz' for the exact EAN and reference match.
                command.Parameters.Add("@termo_like", SqlDbType.VarChar).Value = "%" + termo.Trim() + "%";
                command.Parameters.Add("@termo", SqlDbType.VarChar).Value = termo.Trim();

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column positions follow the SELECT list: 0 name, 1 EAN, 2 output unit, 3
                        // sale price, 4 summed balance.
                        lista.Add(new WhatsAppEstoqueProduto
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            ean = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            unidade = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            preco_venda = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0m,
                            quantidade = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0m
                        });
                    }
                }
            }
            return lista;
        }

        /// <summary>Produtos com saldo igual ou abaixo do estoque mínimo.</summary>
        public List<WhatsAppRuptura> Ruptura(int empresaId, int limite)
        {
            List<WhatsAppRuptura> lista = new List<WhatsAppRuptura>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Only products with a positive minimum stock are checked, and HAVING keeps those
                // whose company balance is at or below that minimum. Products with no stock row at
                // all never appear, because rows start from produto_estoque. sugestao is ideal
                // stock minus balance: ideal 50 with balance 8 gives 42. Rows are sorted by
                // sugestao, so the largest shortfall comes first.
                command.CommandText =
                    " SELECT TOP (@limite)" +
                    "         P.nome_produto, U.sigla_saida, P.estoque_minimo," +
                    "         SUM(E.quantidade - E.quantidade_reservada) AS saldo," +
                    "         P.estoque_ideal - SUM(E.quantidade - E.quantidade_reservada) AS sugestao" +
                    "  FROM produto_estoque E (NOLOCK)" +
                    "    INNER JOIN produto P (NOLOCK) ON P.produto_id = E.produto_id" +
                    "    INNER JOIN unidade_medida U (NOLOCK) ON U.unidade_medida_id = P.unidade_medida_id" +
                    "    INNER JOIN local_estoque L (NOLOCK) ON L.local_estoque_id = E.local_estoqueid" +
                    "  WHERE P.inativo = 'N' AND P.produto_uso = 'N' AND P.estoque_minimo > 0" +
                    "    AND L.empresa_id = @empresa_id" +
                    "  GROUP BY P.produto_id, P.nome_produto, U.sigla_saida, P.estoque_minimo, P.estoque_ideal" +
                    "  HAVING SUM(E.quantidade - E.quantidade_reservada) <= P.estoque_minimo" +
                    "  ORDER BY sugestao DESC ";

                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A null sugestao, which arises in SQL when estoque_ideal is null, is read
                        // as zero.
                        lista.Add(new WhatsAppRuptura
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            unidade = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            estoque_minimo = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0m,
                            saldo = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0m,
                            sugestao = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0m
                        });
                    }
                }
            }
            return lista;
        }

        /// <summary>Produtos com saldo em estoque e sem venda há mais de N dias.</summary>
        public List<WhatsAppProdutoSemMovimento> ProdutosSemMovimentacao(int empresaId, int dias, int limite)
        {
            List<WhatsAppProdutoSemMovimento> lista = new List<WhatsAppProdutoSemMovimento>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 60;
                // OUTER APPLY finds, for each product, the latest date of a company sales invoice
                // with status 'F' that contains it. A product never sold gets NULL and is kept by
                // the IS NULL test; any other product must have its last sale before the cut date.
                // HAVING keeps only products with a positive balance. The ascending sort puts
                // never-sold products first, since SQL Server sorts NULL first, and then the
                // oldest sales. Cost is taken as MAX over the joined rows because it is not in the
                // GROUP BY.
                command.CommandText =
                    " SELECT TOP (@limite)" +
                    "         P.nome_produto, U.sigla_saida, uv.data_ultima_venda," +
                    "         SUM(E.quantidade - E.quantidade_reservada) AS saldo," +
                    "         MAX(PC.custo_fornecedor1) AS custo" +
                    "  FROM produto P (NOLOCK)" +
                    "    INNER JOIN produto_custo PC (NOLOCK) ON PC.produto_id = P.produto_id AND PC.empresa_id = @empresa_id" +
                    "    INNER JOIN unidade_medida U (NOLOCK) ON U.unidade_medida_id = P.unidade_medida_id" +
                    "    INNER JOIN produto_estoque E (NOLOCK) ON E.produto_id = P.produto_id" +
                    "    INNER JOIN local_estoque L (NOLOCK) ON L.local_estoque_id = E.local_estoqueid" +
                    "    OUTER APPLY (" +
                    "        SELECT MAX(S.data_saida) AS data_ultima_venda" +
                    "        FROM nf_saida S (NOLOCK)" +
                    "          INNER JOIN nf_saida_itens I (NOLOCK) ON S.nf_saida_id = I.nf_saida_id" +
                    "        WHERE S.empresa_id = @empresa_id AND I.produto_id = P.produto_id" +
                    "          AND S.status_nf_saida = 'F'" +
                    "    ) uv" +
                    "  WHERE L.empresa_id = @empresa_id AND P.produto_uso = 'N' AND P.inativo = 'N'" +
                    "    AND (uv.data_ultima_venda IS NULL OR uv.data_ultima_venda < @data_corte)" +
                    "  GROUP BY P.produto_id, P.nome_produto, U.sigla_saida, uv.data_ultima_venda" +
                    "  HAVING SUM(E.quantidade - E.quantidade_reservada) > 0" +
                    "  ORDER BY uv.data_ultima_venda ASC ";

                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                // The cut is midnight of today minus dias. With dias = 90, a product last sold 91
                // days ago qualifies, but one sold at any time on the day 90 days back does not.
                command.Parameters.Add("@data_corte", SqlDbType.DateTime).Value = DateTime.Today.AddDays(-dias);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // data_ultima_venda stays null for products with no recorded sale, so
                        // callers can tell them apart from old sales.
                        lista.Add(new WhatsAppProdutoSemMovimento
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            unidade = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            data_ultima_venda = !reader.IsDBNull(2) ? (DateTime?)reader.GetDateTime(2) : null,
                            saldo = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0m,
                            custo = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0m
                        });
                    }
                }
            }
            return lista;
        }

        /// <summary>Produtos cujo custo final supera o preço de venda.</summary>
        public List<WhatsAppMargemNegativa> ProdutosMargemNegativa(int empresaId, int limite)
        {
            List<WhatsAppMargemNegativa> lista = new List<WhatsAppMargemNegativa>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Only company prices above zero are compared, which also keeps the margin
                // division in ORDER BY away from zero. Rows are ordered by margin ratio ascending:
                // price 10 with cost 13 (ratio -0.3) comes before price 10 with cost 11 (-0.1).
                // There is no stock join, so products with no stock are included.
                command.CommandText =
                    " SELECT TOP (@limite)" +
                    "         P.nome_produto, P.ean_principal, PC.preco_venda, PC.custo_final" +
                    "  FROM produto P (NOLOCK)" +
                    "    INNER JOIN produto_custo PC (NOLOCK) ON PC.produto_id = P.produto_id" +
                    "  WHERE PC.empresa_id = @empresa_id" +
                    "    AND PC.preco_venda > 0 AND PC.custo_final > PC.preco_venda" +
                    "    AND P.produto_uso = 'N' AND P.inativo = 'N'" +
                    "  ORDER BY ((PC.preco_venda - PC.custo_final) / PC.preco_venda) ASC ";

                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lista.Add(new WhatsAppMargemNegativa
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            ean = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            preco_venda = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0m,
                            custo_final = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0m
                        });
                    }
                }
            }
            return lista;
        }

        /// <summary>Produtos próximos do vencimento (respeita o controle de lote da loja).</summary>
        public List<WhatsAppProdutoValidade> ProdutosValidade(int empresaId, int dias, bool controlePorLote, int limite)
        {
            List<WhatsAppProdutoValidade> lista = new List<WhatsAppProdutoValidade>();
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 60;

                // With lot control, dates come from produto_validade, one row per product and
                // expiry date, with the balance as entries minus exits. This branch filters only
                // by company and date. Without lot control, the product's single data_validade is
                // used with the usual stock balance and the inactive and produto_uso filters.
                if (controlePorLote)
                {
                    command.CommandText =
                        " SELECT TOP (@limite)" +
                        "         P.nome_produto, P.ean_principal, V.data_validade," +
                        "         SUM(V.quantidade_entrada) - SUM(V.quantidade_saida) AS saldo" +
                        "  FROM produto P (NOLOCK)" +
                        "    INNER JOIN produto_validade V (NOLOCK) ON V.produto_id = P.produto_id" +
                        "  WHERE V.empresa_id = @empresa_id AND V.data_validade <= @data_limite" +
                        "  GROUP BY P.produto_id, P.nome_produto, P.ean_principal, V.data_validade" +
                        "  HAVING SUM(V.quantidade_entrada) - SUM(V.quantidade_saida) > 0" +
                        "  ORDER BY V.data_validade ASC ";
                }
                else
                {
                    command.CommandText =
                        " SELECT TOP (@limite)" +
                        "         P.nome_produto, P.ean_principal, P.data_validade," +
                        "         SUM(E.quantidade - E.quantidade_reservada) AS saldo" +
                        "  FROM produto P (NOLOCK)" +
                        "    INNER JOIN produto_estoque E (NOLOCK) ON E.produto_id = P.produto_id" +
                        "    INNER JOIN local_estoque L (NOLOCK) ON L.local_estoque_id = E.local_estoqueid" +
                        "  WHERE L.empresa_id = @empresa_id AND P.inativo = 'N' AND P.produto_uso = 'N'" +
                        "    AND P.data_validade IS NOT NULL AND P.data_validade <= @data_limite" +
                        "  GROUP BY P.produto_id, P.nome_produto, P.ean_principal, P.data_validade" +
                        "  HAVING SUM(E.quantidade - E.quantidade_reservada) > 0" +
                        "  ORDER BY P.data_validade ASC ";
                }

                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                // The limit is today plus dias, with no lower bound, so items already expired are
                // included. With dias = 30, anything expiring within the next 30 days or earlier
                // is listed, earliest date first.
                command.Parameters.Add("@data_limite", SqlDbType.DateTime).Value = DateTime.Today.AddDays(dias);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lista.Add(new WhatsAppProdutoValidade
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            ean = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            data_validade = !reader.IsDBNull(2) ? reader.GetDateTime(2) : DateTime.MinValue,
                            saldo = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0m
                        });
                    }
                }
            }
            return lista;
        }
    }
}
