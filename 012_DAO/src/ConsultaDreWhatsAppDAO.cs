/*
 * Computes three simplified income-statement figures for one company and date range: gross sales,
 * cost of goods sold and operating expenses. DreSimplificado calls VendaBruta, Cmv and Despesas in
 * that order, and each builds one scalar SQL query. All three run through Escalar, which binds the
 * company and turns the range into whole days ending at the next midnight, exclusive. Despesas
 * first reads two config entries, one choosing the expense source and one listing the plan
 * accounts to exclude. The three values are returned side by side and are not combined into a
 * result here.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// KPIs de DRE simplificado para o Agente WhatsApp.
    ///
    /// VENDA: nf_saida (status F, status_sefaz NOT IN 101/3) + nat.op 13 +
    /// CFOP NOT IN '5929', formula valor_venda - desconto + despesas.
    ///
    /// CMV: mesmo filtro, arredondando no detalhe (linha).
    ///
    /// Despesas: contas pagas (plano_conta.exibir_dre='S', receber_pagar='P') quando
    /// dre_despesas_origem_cp='S', senao conta_movimentacao - sempre excluindo os planos
    /// de conta de config.plano_conta_cmv.
    /// </summary>
    public class ConsultaDreWhatsAppDAO
    {
        private SqlConnection _connection;

        /// <summary>
        /// Relies on the aliases S for nf_saida and NI for nf_saida_itens. VendaBruta and Cmv both
        /// append it, so both figures cover the same set of invoice lines.
        /// </summary>
        private const string FILTRO_VENDA =
            " AND S.status_nf_saida = 'F' " +
            " AND S.status_sefaz NOT IN (101, 3) " +
            " AND S.natureza_operacao_id = 13 " +
            " AND NI.cfop NOT IN ('5929') ";

        public ConsultaDreWhatsAppDAO(SqlConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Issues five separate queries in sequence on the shared connection: sales, CMV, two
        /// config reads inside Despesas, and the expense total.
        /// </summary>
        public WhatsAppDre DreSimplificado(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            var retorno = new WhatsAppDre();
            retorno.venda_bruta = VendaBruta(dataInicial, dataFinal, empresaId);
            retorno.cmv = Cmv(dataInicial, dataFinal, empresaId);
            retorno.despesas = Despesas(dataInicial, dataFinal, empresaId);
            return retorno;
        }

        private decimal VendaBruta(DateTime di, DateTime df, int empresaId)
        {
            // Each line is rounded to 2 places before summing. Example: 3 units at 10.00 with a
            // 2.50 discount and 1.00 of expenses contribute 28.50.
            string sql = " SELECT ISNULL(SUM(ROUND((((NI.quantidade * NI.preco_venda) - NI.valor_desconto) + NI.valor_despesas), 2)), 0) " +
                         " FROM nf_saida_itens NI (NOLOCK) " +
                         "   INNER JOIN nf_saida S (NOLOCK) ON S.nf_saida_id = NI.nf_saida_id " +
                         " WHERE S.empresa_id = @empresa_id " +
                         "   AND S.data_saida >= @di AND S.data_saida < @df " +
                         FILTRO_VENDA;
            return Escalar(sql, empresaId, di, df);
        }

        private decimal Cmv(DateTime di, DateTime df, int empresaId)
        {
            // Multiplies unit cost by quantity and rounds per line, the same way as the sales
            // figure, so the two totals line up line by line.
            string sql = " SELECT ISNULL(SUM(ROUND(NI.valor_custo * NI.quantidade, 2)), 0) " +
                         " FROM nf_saida_itens NI (NOLOCK) " +
                         "   INNER JOIN nf_saida S (NOLOCK) ON S.nf_saida_id = NI.nf_saida_id " +
                         " WHERE S.empresa_id = @empresa_id " +
                         "   AND S.data_saida >= @di AND S.data_saida < @df " +
                         FILTRO_VENDA;
            return Escalar(sql, empresaId, di, df);
        }

        /// <summary>
        /// Despesas operacionais do DRE: contas pagas ou movimentacao de conta de debito,
        /// conforme config.dre_despesas_origem_cp, excluindo os planos de conta do CMV.
        /// </summary>
        private decimal Despesas(DateTime di, DateTime df, int empresaId)
        {
            // LerConfig trims the value, so " S " still selects contas a pagar. A lowercase "s" or
            // a missing config row selects conta_movimentacao.
            string origem = LerConfig("dre_despesas_origem_cp");       // S = Contas a Pagar (pagas), demais = conta_movimentacao
            string cfgCmv = SanitizarLista(LerConfig("plano_conta_cmv")); // plano de conta onde esta o CMV (ex: 60,61) - excluido do KPI de despesa

            string sqlPago;
            if (origem == "S")
            {
                // Sums amounts actually paid, by payment date. Rows with no data_pagamento are
                // left out.
                sqlPago =
                    " SELECT ISNULL(SUM(CP.valor_pago), 0) " +
                    " FROM conta_pagar_receber CP (NOLOCK) " +
                    "   INNER JOIN plano_conta pc (NOLOCK) ON pc.plano_conta_id = CP.plano_conta_id " +
                    " WHERE pc.exibir_dre = 'S' AND CP.receber_pagar = 'P' " +
                    "   AND CP.plano_conta_id NOT IN (" + cfgCmv + ") " +
                    "   AND CP.empresa_id = @empresa_id " +
                    "   AND CP.data_pagamento IS NOT NULL " +
                    "   AND CP.data_pagamento >= @di AND CP.data_pagamento < @df ";
            }
            else
            {
                // Sums debit amounts on accounts classified 'D', by posting date.
                sqlPago =
                    " SELECT ISNULL(SUM(CP.valor_debito), 0) " +
                    " FROM conta_movimentacao CP (NOLOCK) " +
                    "   INNER JOIN plano_conta pc (NOLOCK) ON pc.plano_conta_id = CP.plano_conta_id " +
                    " WHERE pc.exibir_dre = 'S' AND pc.classificao_conta = 'D' " +
                    "   AND CP.plano_conta_id NOT IN (" + cfgCmv + ") " +
                    "   AND CP.empresa_id = @empresa_id " +
                    "   AND CP.data_lancamento >= @di AND CP.data_lancamento < @df ";
            }

            decimal total = Escalar(sqlPago, empresaId, di, df);
            return total;
        }

        private decimal Escalar(string sql, int empresaId, DateTime di, DateTime df)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                command.CommandText = sql;
                command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
                command.Parameters.Add("@di", SqlDbType.DateTime).Value = di.Date;
                // Same day rule as the purchase queries: the upper bound is midnight after the
                // final date, and rows at that midnight are excluded.
                command.Parameters.Add("@df", SqlDbType.DateTime).Value = df.Date.AddDays(1);
                object valor = command.ExecuteScalar();
                return (valor == null || valor == DBNull.Value) ? 0 : Convert.ToDecimal(valor);
            }
        }

        /// <summary>
        /// Returns the trimmed value of the matching config row, or an empty string when no row
        /// exists or the value is NULL.
        /// </summary>
        private string LerConfig(string parametro)
        {
            using (var command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT TOP 1 valorparametro FROM config (NOLOCK) WHERE parametro = @p";
                command.Parameters.Add("@p", SqlDbType.VarChar).Value = parametro;
                object valor = command.ExecuteScalar();
                return (valor == null || valor == DBNull.Value) ? "" : valor.ToString().Trim();
            }
        }

        /// <summary>Mantem apenas digitos e virgula - evita injecao nas listas IN(...).</summary>
        private static string SanitizarLista(string valor)
        {
            // An empty or blank setting becomes "0", so NOT IN always has at least one item and
            // the SQL stays valid. Example: " 60, 61;x" becomes "60,61", and ",,," trims down to
            // nothing and also becomes "0".
            if (string.IsNullOrWhiteSpace(valor))
                return "0";
            var limpo = new System.Text.StringBuilder();
            foreach (char c in valor)
                if (char.IsDigit(c) || c == ',')
                    limpo.Append(c);
            string resultado = limpo.ToString().Trim(',');
            return resultado.Length > 0 ? resultado : "0";
        }
    }
}
