/*
 * Runs read-only purchase queries for the WhatsApp agent on a connection supplied by the caller.
 * It returns three results: a period total with note count and average, a ranking of purchased
 * items grouped by a chosen dimension, and the latest purchase of each product bought from a
 * supplier matched by name. Every query filters by one company and counts only entry invoices
 * whose status passes FILTRO_COMPRA. The two period queries drop the time of day and use the next
 * midnight as an exclusive upper bound. Rows are mapped into POJOS objects, with nulls turned into
 * empty strings, zeros or DateTime.MinValue.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Consultas de COMPRAS para o Agente WhatsApp.
    /// Criterio de compra: nf_entrada com status_nf_entrada IN ('F','X').
    /// </summary>
    public class ConsultaComprasWhatsAppDAO
    {
        /// <summary>
        /// Shared by every command this class creates. It is never opened, closed or disposed here,
        /// so it must already be open when a query method runs, and its lifetime belongs to the
        /// caller.
        /// </summary>
        private SqlConnection _connection;

        /// <summary>
        /// Appended right after the last WHERE condition, so it starts with AND. It relies on
        /// nf_entrada being aliased S, and every query that uses it names the invoice table S.
        /// </summary>
        private const string FILTRO_COMPRA = " AND S.status_nf_entrada IN ('F','X') ";

        // Custo de entrada:
        // ((qtd * preco_custo_fornecedor) + st - desconto) + ipi + frete + despesas + seguro, com ROUND em 2.
        private const string EXPR_CUSTO = "SUM(ROUND((((I.quantidade * I.preco_custo_fornecedor) + I.valor_icms_st" +
                                          " - I.valor_desconto) + I.valor_ipi + I.valor_frete + I.valor_despesas" +
                                          " + I.valor_seguro), 2))";

        /// <summary>
        /// Stores the connection without checking it; a null only fails later, when CreateCommand
        /// is called on it.
        /// </summary>
        public ConsultaComprasWhatsAppDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>Totalizador de compras no periodo.</summary>
        public WhatsAppVendaResumo ComprasPeriodo(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            // Starts with zero totals. These are what is returned if the reader yields no row.
            var retorno = new WhatsAppVendaResumo();

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // An aggregate without GROUP BY always returns exactly one row. With no matching
                // invoices, ISNULL gives a total of 0 and COUNT gives 0 notes.
                command.CommandText = " SELECT ISNULL(SUM(S.valor_nf), 0) AS valor_total," +
                                      "        COUNT(*) AS qtde_notas " +
                                      " FROM nf_entrada S (NOLOCK) " +
                                      " WHERE S.empresaid = @empresa_id " +
                                      "   AND S.data_entrada >= @data_inicial " +
                                      "   AND S.data_entrada < @data_final_exclusiva" +
                                      FILTRO_COMPRA;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                // Both dates lose their time of day, and the upper bound becomes the midnight
                // after dataFinal. A final date of the 31st therefore counts entries at any hour
                // on the 31st and stops at 00:00 of the next day.
                command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                command.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (var dr = command.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        retorno.valor_total = dr.GetDecimal(0);
                        retorno.qtde_notas = dr.GetInt32(1);
                        // Average per note, rounded to 2 places; the zero check avoids dividing by
                        // zero when nothing matched. Example: a total of 1000.00 over 3 notes
                        // gives 333.33.
                        retorno.ticket_medio = retorno.qtde_notas > 0
                            ? Math.Round(retorno.valor_total / retorno.qtde_notas, 2)
                            : 0;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Topn comprados por produto/grupo/secao/fornecedor no periodo.
        /// ordenarPor: "quantidade" | "valor". dimensao: "produto" | "grupo" | "secao" | "fornecedor".
        /// </summary>
        public List<WhatsAppRankingItem> MaisComprados(DateTime dataInicial, DateTime dataFinal, int empresaId,
                                                       int topN, string ordenarPor, string dimensao)
        {
            // Filled in the order SQL returns rows, so the highest-ranked item comes first.
            var retorno = new List<WhatsAppRankingItem>();

            // dimensao da consulta: nome para exibicao + chave de agrupamento
            string joinDim = " INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id ";
            // These defaults describe the product dimension. Any dimensao not matched by the
            // switch, including null or a different letter case, ranks products.
            string colNome = "P.nome_produto";
            // The key holds the id as well as the name, so two items with the same name are still
            // ranked as separate rows.
            string colChave = "P.produto_id, P.nome_produto";

            // Each case replaces the join, the display column and the GROUP BY key together. The
            // three must stay consistent, or the selected name column will not be part of the
            // grouping.
            switch (dimensao)
            {
                case "grupo":
                    // Group and section both alias their table as G, so their display and key
                    // columns follow the same G.* pattern.
                    joinDim = " INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id" +
                              " INNER JOIN grupo G (NOLOCK) ON G.grupo_id = P.grupo_id ";
                    colNome = "G.nome_grupo";
                    colChave = "G.grupo_id, G.nome_grupo";
                    break;
                case "secao":
                    joinDim = " INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id" +
                              " INNER JOIN secao G (NOLOCK) ON G.secao_id = P.secao_id ";
                    colNome = "G.nome_secao";
                    colChave = "G.secao_id, G.nome_secao";
                    break;
                case "fornecedor":
                    // Joins only the supplier, not the product table, and groups on the invoice's
                    // fornecedor_id. All items bought from one supplier are therefore added into a
                    // single row.
                    joinDim = " INNER JOIN pessoa F (NOLOCK) ON F.pessoa_id = S.fornecedor_id ";
                    colNome = "F.nome_pessoa";
                    colChave = "S.fornecedor_id, F.nome_pessoa";
                    break;
            }

            // Only the exact string "valor" ranks by entry cost; anything else ranks by summed
            // quantidade_unitaria. ORDER BY repeats the aggregate expression rather than using the
            // column alias.
            string orderBy = ordenarPor == "valor" ? EXPR_CUSTO : "SUM(I.quantidade_unitaria)";

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Only the literals chosen above are concatenated into the SQL text; the row
                // limit, company and dates go in as parameters. The cost column sums per-item
                // rounded costs, the same expression used for ordering by value.
                command.CommandText = " SELECT TOP (@top_n) " + colNome + " AS nome," +
                                      "        SUM(I.quantidade_unitaria) AS quantidade," +
                                      "        " + EXPR_CUSTO + " AS valor_total" +
                                      " FROM nf_entrada S (NOLOCK) " +
                                      "   INNER JOIN nf_entrada_itens I (NOLOCK) ON (S.nf_entrada_id = I.nf_entrada_id) " +
                                      joinDim +
                                      " WHERE S.empresaid = @empresa_id " +
                                      "   AND S.data_entrada >= @data_inicial " +
                                      "   AND S.data_entrada < @data_final_exclusiva" +
                                      FILTRO_COMPRA +
                                      " GROUP BY " + colChave +
                                      " ORDER BY " + orderBy + " DESC ";
                // TOP (@top_n) limits the rows returned; a topN of 0 yields an empty list.
                command.Parameters.Add("@top_n", SqlDbType.Int).Value = topN;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                command.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (var dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Null names become an empty string and null sums become zero. A supplier
                        // or product with no matching row is dropped by the INNER JOINs rather
                        // than shown with a blank name.
                        retorno.Add(new WhatsAppRankingItem
                        {
                            nome = dr.IsDBNull(0) ? "" : dr.GetString(0),
                            quantidade = dr.IsDBNull(1) ? 0 : dr.GetDecimal(1),
                            valor_total = dr.IsDBNull(2) ? 0 : dr.GetDecimal(2)
                        });
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Produtos mais recentemente comprados de um fornecedor.
        /// termoFornecedor: parte do nome ou da razao social (LIKE).
        /// Custo unitario: custo_fornecedor2 / qte_emb.
        /// </summary>
        public List<WhatsAppProdutoFornecedor> ProdutosPorFornecedor(string termoFornecedor, int empresaId, int limite)
        {
            var retorno = new List<WhatsAppProdutoFornecedor>();

            // A null, empty or whitespace-only term returns an empty list before any database
            // access.
            if (string.IsNullOrWhiteSpace(termoFornecedor))
                return retorno; // jamais despejar todos os produtos sem filtrar fornecedor

            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Allows 60 seconds instead of the 30 used by the period queries. This query has
                // no date range, so it scans the supplier's whole purchase history.
                command.CommandTimeout = 60;
                // The CTE sums item quantities per product per invoice. It then numbers each
                // product's invoices newest first by data_entrada, with the higher nf_entrada_id
                // winning ties on the same date, and rn = 1 keeps only the latest purchase.
                // Example: a product bought on two invoices, with 10 and then 4 units, keeps only
                // the newer row, so its last-purchase quantity is 4, not 14. Inactive products,
                // products whose produto_uso is not 'N', and products without a cost row for the
                // company are dropped after that numbering.
                command.CommandText = " WITH compras AS (" +
                                      "   SELECT I.produto_id, S.data_entrada," +
                                      "          SUM(I.quantidade_unitaria) AS qtd," +
                                      "          ROW_NUMBER() OVER (PARTITION BY I.produto_id" +
                                      "              ORDER BY S.data_entrada DESC, S.nf_entrada_id DESC) AS rn" +
                                      "   FROM nf_entrada S (NOLOCK) " +
                                      "     INNER JOIN nf_entrada_itens I (NOLOCK) ON S.nf_entrada_id = I.nf_entrada_id" +
                                      "     INNER JOIN pessoa F (NOLOCK) ON F.pessoa_id = S.fornecedor_id" +
                                      "   WHERE S.empresaid = @empresa_id" +
                                      "     AND (F.nome_pessoa LIKE @forn_like OR F.razao_social LIKE @forn_like)" +
                                      FILTRO_COMPRA +
                                      "   GROUP BY I.produto_id, S.data_entrada, S.nf_entrada_id" +
                                      " )" +
                                      " SELECT TOP (@limite) " +
                                      "        P.nome_produto, P.ean_principal, U.sigla_saida, PC.preco_venda," +
                                      "        (PC.custo_fornecedor2 / NULLIF(PC.qte_emb, 0)) AS custo_unitario," +
                                      "        (SELECT ISNULL(SUM(E.quantidade - E.quantidade_reservada), 0)" +
                                      "           FROM produto_estoque E (NOLOCK)" +
                                      "             INNER JOIN local_estoque L (NOLOCK) ON L.local_estoque_id = E.local_estoqueid" +
                                      "           WHERE E.produto_id = P.produto_id AND L.empresa_id = @empresa_id) AS saldo," +
                                      "        C.data_entrada AS data_ultima_compra," +
                                      "        C.qtd AS qtd_ultima_compra" +
                                      " FROM compras C " +
                                      "   INNER JOIN produto P (NOLOCK) ON P.produto_id = C.produto_id" +
                                      "   INNER JOIN produto_custo PC (NOLOCK) ON PC.produto_id = P.produto_id AND PC.empresa_id = @empresa_id" +
                                      "   INNER JOIN unidade_medida U (NOLOCK) ON U.unidade_medida_id = P.unidade_medida_id" +
                                      " WHERE C.rn = 1 AND P.inativo = 'N' AND P.produto_uso = 'N'" +
                                      " ORDER BY C.data_entrada DESC, P.nome_produto ";
                // The limit applies after the outer ordering, newest purchase date first and then
                // product name.
                command.Parameters.Add("@limite", SqlDbType.Int).Value = limite;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                // The term is trimmed and wrapped in %, so "abc" becomes "%abc%" and matches
                // anywhere in nome_pessoa or razao_social.
                command.Parameters.Add("@forn_like", SqlDbType.VarChar).Value = "%" + termoFornecedor.Trim() + "%";

                using (var dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // NULLIF turns a zero qte_emb into a NULL cost, which is read here as 0.
                        // saldo is quantidade minus quantidade_reservada, summed over the
                        // company's stock locations, and is 0 when there are none. A missing date
                        // becomes DateTime.MinValue.
                        retorno.Add(new WhatsAppProdutoFornecedor
                        {
                            nome_produto = dr.IsDBNull(0) ? "" : dr.GetString(0),
                            ean = dr.IsDBNull(1) ? "" : dr.GetString(1),
                            unidade = dr.IsDBNull(2) ? "" : dr.GetString(2),
                            preco_venda = dr.IsDBNull(3) ? 0 : dr.GetDecimal(3),
                            custo = dr.IsDBNull(4) ? 0 : dr.GetDecimal(4),
                            saldo = dr.IsDBNull(5) ? 0 : dr.GetDecimal(5),
                            data_ultima_compra = dr.IsDBNull(6) ? DateTime.MinValue : dr.GetDateTime(6),
                            qtd_ultima_compra = dr.IsDBNull(7) ? 0 : dr.GetDecimal(7)
                        });
                    }
                }
            }

            return retorno;
        }
    }
}
