/*
 * Answers the WhatsApp assistant's sales questions with read-only aggregate SQL over issued
 * invoices, their items and payments, and over cash-register movements. Each public method builds
 * one query, binds the company and a day range, runs it on the shared connection and maps the rows
 * into a POJO or a list of them. The constants FILTRO_VENDA, EXPR_VENDA_ITEM and EXPR_CUSTO_ITEM
 * are spliced into most queries so the invoice filter and per-item amounts agree between methods.
 * TicketMedio writes its filter inline, and VendasPorTerminalTurno uses none of the three. No call
 * order is needed, and every range runs from the first day at 00:00 up to, but excluding, 00:00
 * after the last day.
 */
using POJOS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// DAO de consultas de vendas/faturamento usadas pelo assistente do WhatsApp.
    /// </summary>
    /// <remarks>
    /// ADR-0001 §1.4: "PDV" do WhatsApp usa os MESMOS filtros do relatorio web de
    /// vendas (status_nf_saida='F', filial do usuario, operacao de venda). Centraliza
    /// esses filtros aqui para nao repetir a regra em cada consulta.
    /// </remarks>
    public class ConsultaVendasWhatsAppDAO
    {
        /// <summary>
        /// Supplied by the caller and never opened, closed or disposed here, so it must already be
        /// open when a method runs. Each method disposes its reader before returning, so calls can
        /// follow one another on the same connection.
        /// </summary>
        private SqlConnection _connection;

        // filtro base = nota de venda efetuada (espelha RelVendasDAO)
        private const string FILTRO_VENDA =
            " AND S.status_nf_saida = 'F' " +
            " AND S.status_sefaz NOT IN (3, 101) " +
            " AND S.natureza_operacao_id = 13 ";

        // expressoes identicas ao RelVendasDAO.cs — NAO reescrever (ADR-0001 §1.4)
        private const string EXPR_VENDA_ITEM =
            "SUM(ROUND((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2))";

        /// <summary>
        /// Cost counterpart of EXPR_VENDA_ITEM: unit cost times quantity, rounded to 2 places per
        /// item row before the SUM. For example, 3 × 2.333 = 6.999 becomes 7.00. Like the sale
        /// expression it is an aggregate over alias I, so it only fits a SELECT list or ORDER BY of
        /// a query joining nf_saida_itens as I.
        /// </summary>
        private const string EXPR_CUSTO_ITEM =
            "SUM(ROUND(I.valor_custo * I.quantidade, 2))";

        public ConsultaVendasWhatsAppDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>Faturamento total do periodo (valor_total + qtde_notas), P3.</summary>
        public WhatsAppVendaResumo FaturamentoPeriodo(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            // Returned with its default values if the reader yields no row.
            WhatsAppVendaResumo resumo = new WhatsAppVendaResumo();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Same 30-second limit on every query here; when it runs out, ExecuteReader throws
                // a SqlException that propagates to the caller.
                cmd.CommandTimeout = 30;
                // Sums the invoice header valor_nf, not item amounts, with the fixed operation id
                // from FILTRO_VENDA. Because FILTRO_VENDA begins with AND, it must come after the
                // WHERE conditions. Without GROUP BY the query returns exactly one row even for an
                // empty period: ISNULL turns the empty SUM into 0 and COUNT gives 0.
                cmd.CommandText =
                    " SELECT ISNULL(SUM(S.valor_nf), 0) AS valor_total," +
                    "        COUNT(*) AS qtde_notas" +
                    " FROM nf_saida S (NOLOCK)" +
                    " WHERE S.empresa_id = @empresa_id" +
                    "   AND S.data_saida >= @data_inicial" +
                    "   AND S.data_saida < @data_final_exclusiva" +
                    FILTRO_VENDA;

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                // Only the date part is kept, so a start given at 14:30 on a day counts from 00:00
                // of that day.
                cmd.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                // Exclusive upper bound: a final day D becomes D+1 at 00:00. Sales at any time of
                // D, including 23:59:59, therefore pass the < comparison, whatever time dataFinal
                // carried.
                cmd.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // ISNULL in the query keeps this column non-null, so it is read without a
                        // DBNull check.
                        resumo.valor_total = dr.GetDecimal(0);
                        resumo.qtde_notas = dr.GetInt32(1);
                        // Average per invoice rounded to 2 places; for example, 1000.00 over 3
                        // invoices gives 333.33. With no invoices the division is skipped and the
                        // ticket is 0.
                        resumo.ticket_medio = resumo.qtde_notas > 0
                            ? Math.Round(resumo.valor_total / resumo.qtde_notas, 2)
                            : 0;
                    }
                }
            }

            return resumo;
        }

        /// <summary>
        /// Ticket medio do periodo (ticket_medio), P4. Faturamento do periodo / numero
        /// de notas de VENDA, formula completa inline: venda (itens × preco − descontos
        /// + despesas, SEM adicionar frete/outras despesas/acrescimo), operacao de
        /// venda via natureza_operacao.tipo (NAO a constante fixa 13). Reutiliza
        /// WhatsAppVendaResumo (valor_total + qtde_notas + ticket_medio), o mesmo
        /// modelo de FaturamentoPeriodo (P3).
        /// </summary>
        public WhatsAppVendaResumo TicketMedio(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            WhatsAppVendaResumo resumo = new WhatsAppVendaResumo();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 30;
                // Unlike FaturamentoPeriodo, the amount is summed from items with the same
                // per-item formula as EXPR_VENDA_ITEM. The sale operation is also selected by
                // natureza_operacao.tipo = 'S' instead of FILTRO_VENDA, so the two methods can
                // return different totals for the same period. Both subqueries repeat the same
                // WHERE, so the numerator and the invoice count cover the same invoices. Each is a
                // scalar subquery, so the outer SELECT yields exactly one row.
                cmd.CommandText =
                    " SELECT" +
                    "   ISNULL(( SELECT SUM(ROUND((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2))" +
                    "             FROM nf_saida_itens NI (NOLOCK)" +
                    "               INNER JOIN nf_saida S (NOLOCK) ON S.nf_saida_id = NI.nf_saida_id" +
                    "               INNER JOIN natureza_operacao N (NOLOCK) ON N.natureza_operacao_id = S.natureza_operacao_id" +
                    "             WHERE S.empresa_id = @empresa_id AND N.tipo = 'S' AND S.status_nf_saida = 'F'" +
                    "               AND S.status_sefaz NOT IN (3,101)" +
                    "               AND S.data_saida >= @di AND S.data_saida < @df ), 0) AS venda," +
                    "   ISNULL(( SELECT COUNT(*)" +
                    "             FROM nf_saida S2 (NOLOCK)" +
                    "               INNER JOIN natureza_operacao N (NOLOCK) ON N.natureza_operacao_id = S2.natureza_operacao_id" +
                    "             WHERE S2.empresa_id = @empresa_id AND N.tipo = 'S' AND S2.status_nf_saida = 'F'" +
                    "               AND S2.status_sefaz NOT IN (3,101)" +
                    "               AND S2.data_saida >= @di AND S2.data_saida < @df ), 0) AS cupons";

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@di", SqlDbType.DateTime).Value = dataInicial.Date;
                // Same exclusive end-of-range rule as FaturamentoPeriodo: the day after dataFinal,
                // at 00:00.
                cmd.Parameters.Add("@df", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        resumo.valor_total = dr.IsDBNull(0) ? 0 : dr.GetDecimal(0);
                        resumo.qtde_notas = dr.IsDBNull(1) ? 0 : dr.GetInt32(1);
                        // Same 2-decimal average as FaturamentoPeriodo, here over the item-based
                        // total; for example, venda 250.00 over 4 invoices gives 62.50.
                        resumo.ticket_medio = resumo.qtde_notas > 0
                            ? Math.Round(resumo.valor_total / resumo.qtde_notas, 2)
                            : 0;
                    }
                }
            }

            return resumo;
        }

        /// <summary>
        /// Ranking de vendas por dimensao (P2/P5/P6/P7/P8/P9): produto, grupo, secao, cliente,
        /// vendedor, rota ou cidade. Quando <paramref name="ordenarPor"/> eh "valor"
        /// ordena por valor liquido; caso contrario por quantidade (ADR-0001 P2/P5/P6/P7/P8/P9).
        /// A dimensao so troca o bloco de JOINs e o GROUP/SELECT de identificador+nome
        /// (mesmo padrao do RelRankingVendasDAO do utilitario original); o filtro base
        /// e os agregados sao identicos para todas as dimensoes.
        /// </summary>
        public List<WhatsAppRankingItem> MaisVendidos(DateTime dataInicial, DateTime dataFinal, int empresaId, int topN,
            string ordenarPor, string dimensao)
        {
            List<WhatsAppRankingItem> lista = new List<WhatsAppRankingItem>();

            // The switch fills the three SQL fragments that vary by dimension: the JOINs appended
            // after the item join, the expression returned as nome, and the GROUP BY list.
            string bloco;
            string nomeExpr;
            string groupSelect;
            // Only these fixed literals reach the SQL text; the dimensao string itself is never
            // concatenated. A null or any unmatched value, including different casing, falls to
            // the product ranking.
            switch (dimensao)
            {
                case "grupo":
                    bloco = " INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id" +
                            " INNER JOIN grupo G (NOLOCK) ON G.grupo_id = P.grupo_id ";
                    nomeExpr = "G.nome_grupo";
                    // Grouping by id as well as name keeps two groups with the same name as
                    // separate rows.
                    groupSelect = "G.grupo_id, G.nome_grupo";
                    break;
                case "secao":
                    // Reuses alias G for secao so that nomeExpr and groupSelect follow the same
                    // pattern as grupo.
                    bloco = " INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id" +
                            " INNER JOIN secao G (NOLOCK) ON G.secao_id = P.secao_id ";
                    nomeExpr = "G.nome_secao";
                    groupSelect = "G.secao_id, G.nome_secao";
                    break;
                case "cliente":
                    // INNER JOIN drops invoices whose pessoa_id has no pessoa row; the same holds
                    // for vendedor_id and rota_id in the cases below.
                    bloco = " INNER JOIN pessoa PC (NOLOCK) ON PC.pessoa_id = S.pessoa_id ";
                    nomeExpr = "PC.nome_pessoa";
                    groupSelect = "S.pessoa_id, PC.nome_pessoa";
                    break;
                case "vendedor":
                    bloco = " INNER JOIN pessoa PV (NOLOCK) ON PV.pessoa_id = S.vendedor_id ";
                    nomeExpr = "PV.nome_pessoa";
                    groupSelect = "S.vendedor_id, PV.nome_pessoa";
                    break;
                case "rota":
                    bloco = " INNER JOIN rota R (NOLOCK) ON R.rota_id = S.rota_id ";
                    nomeExpr = "R.nome_rota";
                    groupSelect = "S.rota_id, R.nome_rota";
                    break;
                case "cidade":
                    // City is reached through the customer's address rows, matching
                    // cidade.cod_cidade to pessoa_endereco.codibge. Invoices whose customer has no
                    // matching address are left out.
                    bloco = " INNER JOIN pessoa PC (NOLOCK) ON PC.pessoa_id = S.pessoa_id" +
                            " INNER JOIN pessoa_endereco PE (NOLOCK) ON PE.pessoa_id = PC.pessoa_id" +
                            " INNER JOIN cidade CI (NOLOCK) ON CI.cod_cidade = PE.codibge ";
                    nomeExpr = "CI.nome_cidade";
                    groupSelect = "CI.cod_cidade, CI.nome_cidade";
                    break;
                default: // produto
                    bloco = " INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id ";
                    nomeExpr = "P.nome_produto";
                    groupSelect = "P.produto_id, P.nome_produto";
                    break;
            }

            // An exact, case-sensitive match on "valor" ranks by item sale amount; anything else,
            // null included, ranks by summed quantity. Either way, both measures are returned.
            string orderExpr = ordenarPor == "valor"
                ? EXPR_VENDA_ITEM
                : "SUM(I.quantidade)";

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 30;
                // TOP (@top_n) applies after ORDER BY, so the list holds at most topN entries,
                // highest first. Per item, the sale amount is quantity × price − discount +
                // expenses, rounded to 2 places (2 × 10.00 − 1.50 + 0.25 = 18.75), and those
                // rounded values are summed. Item rows with quantity 0 or below are excluded
                // before grouping.
                cmd.CommandText =
                    " SELECT TOP (@top_n)" +
                    "        " + nomeExpr + " AS nome," +
                    "        SUM(I.quantidade) AS quantidade," +
                    "        " + EXPR_VENDA_ITEM + " AS valor_total" +
                    " FROM nf_saida S (NOLOCK)  " +
                    "   INNER JOIN nf_saida_itens I (NOLOCK) ON (S.nf_saida_id = I.nf_saida_id)" + bloco +
                    " WHERE S.empresa_id = @empresa_id" +
                    "   AND S.data_saida >= @data_inicial" +
                    "   AND S.data_saida < @data_final_exclusiva" +
                    "   AND I.quantidade > 0" +
                    FILTRO_VENDA +
                    " GROUP BY " + groupSelect +
                    " ORDER BY " + orderExpr + " DESC ";

                // Bound as a parameter instead of being concatenated into the TOP clause.
                cmd.Parameters.Add("@top_n", SqlDbType.Int).Value = topN;
                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                cmd.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // A null name becomes an empty string and null sums become 0, so every
                        // entry carries usable values.
                        lista.Add(new WhatsAppRankingItem
                        {
                            nome = !dr.IsDBNull(0) ? dr.GetString(0) : "",
                            quantidade = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0,
                            valor_total = !dr.IsDBNull(2) ? dr.GetDecimal(2) : 0
                        });
                    }
                }
            }

            return lista;
        }

        /// <summary>Venda e custo totais do periodo, pra compor a margem P13.</summary>
        public WhatsAppMargemResumo MargemPeriodo(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            WhatsAppMargemResumo resumo = new WhatsAppMargemResumo();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 30;
                // Without GROUP BY one row comes back, and ISNULL turns the empty sums of a period
                // without items into 0. Unlike the rankings, this query has no quantity > 0
                // condition, so item rows of any quantity count toward venda and custo.
                cmd.CommandText =
                    " SELECT ISNULL(" + EXPR_VENDA_ITEM + ", 0) AS venda," +
                    "        ISNULL(" + EXPR_CUSTO_ITEM + ", 0) AS custo" +
                    " FROM nf_saida S (NOLOCK)  " +
                    "   INNER JOIN nf_saida_itens I (NOLOCK) ON (S.nf_saida_id = I.nf_saida_id)" +
                    " WHERE S.empresa_id = @empresa_id" +
                    "   AND S.data_saida >= @data_inicial" +
                    "   AND S.data_saida < @data_final_exclusiva" +
                    FILTRO_VENDA;

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                cmd.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        resumo.venda = !dr.IsDBNull(0) ? dr.GetDecimal(0) : 0;
                        resumo.custo = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0;
                    }
                }
            }

            return resumo;
        }

        /// <summary>
        /// Margem bruta por produto (P13): top produtos por margem (venda − custo) com
        /// venda e custo acumulados — o chamador calcula o %. Mesmo filtro/agregados de MaisVendidos.
        /// </summary>
        public List<WhatsAppMargemProduto> MargemPorProduto(DateTime dataInicial, DateTime dataFinal, int empresaId, int topN)
        {
            List<WhatsAppMargemProduto> lista = new List<WhatsAppMargemProduto>();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 30;
                // Ranks products by venda − custo, repeating both aggregate expressions in ORDER
                // BY. For example, a product with venda 150.00 and custo 90.00 (margin 60.00)
                // comes before one with 200.00 and 170.00 (margin 30.00), even though its sales
                // are lower. A product whose cost exceeds its sale gets a negative margin and
                // sorts toward the end.
                cmd.CommandText =
                    " SELECT TOP (@top_n)" +
                    "        P.nome_produto AS nome," +
                    "        SUM(I.quantidade) AS quantidade," +
                    "        " + EXPR_VENDA_ITEM + " AS venda," +
                    "        " + EXPR_CUSTO_ITEM + " AS custo" +
                    " FROM nf_saida S (NOLOCK)  " +
                    "   INNER JOIN nf_saida_itens I (NOLOCK) ON (S.nf_saida_id = I.nf_saida_id)" +
                    "   INNER JOIN produto P (NOLOCK) ON P.produto_id = I.produto_id" +
                    " WHERE S.empresa_id = @empresa_id" +
                    "   AND S.data_saida >= @data_inicial" +
                    "   AND S.data_saida < @data_final_exclusiva" +
                    "   AND I.quantidade > 0" +
                    FILTRO_VENDA +
                    " GROUP BY P.produto_id, P.nome_produto" +
                    " ORDER BY (" + EXPR_VENDA_ITEM + " - " + EXPR_CUSTO_ITEM + ") DESC ";

                cmd.Parameters.Add("@top_n", SqlDbType.Int).Value = topN;
                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                cmd.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        lista.Add(new WhatsAppMargemProduto
                        {
                            nome = !dr.IsDBNull(0) ? dr.GetString(0) : "",
                            quantidade = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0,
                            venda = !dr.IsDBNull(2) ? dr.GetDecimal(2) : 0,
                            custo = !dr.IsDBNull(3) ? dr.GetDecimal(3) : 0
                        });
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Vendas por forma de pagamento (P11): valor total agrupado por forma, so notas
        /// de venda. Mesmas expressoes do RelVendasDAO.SqlVendaFormaPagamento.
        /// </summary>
        public List<WhatsAppVendaFormaPagamento> VendasPorFormaPagamento(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            List<WhatsAppVendaFormaPagamento> lista = new List<WhatsAppVendaFormaPagamento>();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 30;
                // Joins payments per invoice and subtracts the change given, treating a null troco
                // as 0; for example, valor 50.00 with troco 7.50 counts 42.50. Groups by
                // payment-form name only, so forms sharing a name merge into one row, and ORDER BY
                // uses the alias valor, largest first. An invoice with no payment rows contributes
                // nothing.
                cmd.CommandText =
                    " SELECT F.nome_forma_pagamento," +
                    "        SUM(SP.valor - ISNULL(SP.troco, 0)) AS valor" +
                    " FROM nf_saida S (NOLOCK)" +
                    "   INNER JOIN nf_saida_pagamentos SP (NOLOCK) ON (SP.nf_saida_id = S.nf_saida_id)" +
                    "   INNER JOIN forma_pagamento F (NOLOCK) ON (F.forma_pagamento_id = SP.forma_pagamento_id)" +
                    " WHERE S.empresa_id = @empresa_id" +
                    "   AND S.data_saida >= @data_inicial" +
                    "   AND S.data_saida < @data_final_exclusiva" +
                    FILTRO_VENDA +
                    " GROUP BY F.nome_forma_pagamento" +
                    " ORDER BY valor DESC ";

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                cmd.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        lista.Add(new WhatsAppVendaFormaPagamento
                        {
                            nome_forma_pagamento = !dr.IsDBNull(0) ? dr.GetString(0) : "",
                            valor = !dr.IsDBNull(1) ? dr.GetDecimal(1) : 0
                        });
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Vendas por terminal e turno (P12): soma dos movimentos de caixa de tipo '0' e '5'
        /// agrupada por dia, terminal, operador e turno.
        /// </summary>
        public List<WhatsAppVendaTurno> VendasPorTerminalTurno(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            List<WhatsAppVendaTurno> lista = new List<WhatsAppVendaTurno>();

            using (SqlCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 30;
                // Reads cash-register movements instead of invoices, so FILTRO_VENDA and the item
                // expressions do not apply. Company and date range come from the opening/closing
                // row CA, and only movements of types '0' and '5' are summed. One row is produced
                // per day, terminal, terminal name, login and shift combination, ordered by day,
                // terminal and shift.
                cmd.CommandText =
                    " SELECT CA.data_movimento," +
                    "        CA.terminal_id," +
                    "        TE.nome_terminal," +
                    "        LG.nome_login," +
                    "        CT.turno," +
                    "        SUM(CM.valor_movimento) AS valor" +
                    " FROM caixa_movimento CM (NOLOCK)  " +
                    "   INNER JOIN caixa_turnos CT (NOLOCK) ON (CT.caixa_turnos_id = CM.caixa_turnos_id)" +
                    "   INNER JOIN caixa_abertura_fechamento CA (NOLOCK) ON (CT.caixa_abertura_fechamento_id = CA.caixa_abertura_fechamento_id)" +
                    "   INNER JOIN login LG (NOLOCK) ON (CT.operador_id = LG.pessoa_id)" +
                    "   INNER JOIN terminal TE (NOLOCK) ON (CA.terminal_id = TE.terminal_id)" +
                    " WHERE CA.empresa_id = @empresa_id" +
                    "   AND (CM.tipo_movimento = '0' OR CM.tipo_movimento = '5')" +
                    "   AND CA.data_movimento >= @data_inicial" +
                    "   AND CA.data_movimento < @data_final_exclusiva" +
                    " GROUP BY CA.data_movimento, CA.terminal_id, TE.nome_terminal, LG.nome_login, CT.turno" +
                    " ORDER BY CA.data_movimento, CA.terminal_id, CT.turno ";

                cmd.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                cmd.Parameters.Add("@data_inicial", SqlDbType.DateTime).Value = dataInicial.Date;
                cmd.Parameters.Add("@data_final_exclusiva", SqlDbType.DateTime).Value = dataFinal.Date.AddDays(1);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        lista.Add(new WhatsAppVendaTurno
                        {
                            data_movimento = dr.GetDateTime(0),
                            terminal_id = dr.GetInt32(1),
                            nome_terminal = !dr.IsDBNull(2) ? dr.GetString(2) : "",
                            nome_login = !dr.IsDBNull(3) ? dr.GetString(3) : "",
                            turno = !dr.IsDBNull(4) ? Convert.ToInt32(dr.GetValue(4)) : 0,
                            valor = !dr.IsDBNull(5) ? dr.GetDecimal(5) : 0
                        });
                    }
                }
            }

            return lista;
        }
    }
}
