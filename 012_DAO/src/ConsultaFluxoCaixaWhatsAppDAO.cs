/*
 * Builds a cash-flow snapshot for the WhatsApp bot by running six scalar queries in turn and
 * placing each result in one WhatsAppFluxoCaixa. The current bank balance is computed once. Open
 * receivables, payables, cheques to receive and cheques to pay come from one query chosen by type
 * code, and unpaid card instalments come from a separate table. A shared helper turns the period
 * into whole days, and every scalar result goes through one conversion that turns a missing value
 * into zero.
 */
using POJOS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace DAO
{
    /// <summary>
    /// Visão de fluxo de caixa para o bot WhatsApp: saldo bancário, títulos a
    /// receber/pagar abertos no período, cheques e cartões.
    /// Usa tabelas raiz: conta_bancaria, conta_movimentacao, conta_pagar_receber, venda_cartao.
    /// </summary>
    public class ConsultaFluxoCaixaWhatsAppDAO
    {
        private SqlConnection _connection;

        public ConsultaFluxoCaixaWhatsAppDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        public WhatsAppFluxoCaixa FluxoCaixa(DateTime dataInicial, DateTime dataFinal, int empresaId)
        {
            WhatsAppFluxoCaixa fluxo = new WhatsAppFluxoCaixa();
            // The bank balance ignores both the period and the company; it is the running total up
            // to now.
            fluxo.saldo_atual = SaldoAtual();
            fluxo.a_receber = ContaPorTipo("CR", dataInicial, dataFinal, empresaId);
            fluxo.a_pagar = ContaPorTipo("CP", dataInicial, dataFinal, empresaId);
            fluxo.cheques_receber = ContaPorTipo("CHR", dataInicial, dataFinal, empresaId);
            fluxo.cheques_pagar = ContaPorTipo("CHE", dataInicial, dataFinal, empresaId);
            fluxo.cartoes = Cartoes(dataInicial, dataFinal, empresaId);
            return fluxo;
        }

        private decimal SaldoAtual()
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Sums credits minus debits of every movement dated before the server's current
                // time, on accounts flagged listar_fluxocaixa = 'S', with no company filter.
                command.CommandText =
                    " SELECT ISNULL(SUM(a.valor_credito - a.valor_debito), 0) " +
                    "  FROM conta_movimentacao a (NOLOCK) " +
                    "    INNER JOIN conta_bancaria b (NOLOCK) ON a.conta_bancaria_id = b.conta_bancaria_id " +
                    "  WHERE b.listar_fluxocaixa = 'S' AND a.data_lancamento < GETDATE() ";
                return ParaDecimal(command.ExecuteScalar());
            }
        }

        /// <summary>Soma de um tipo de título (CR, CP, CHR, CHE) em aberto no período.</summary>
        private decimal ContaPorTipo(string tipo, DateTime di, DateTime df, int empresaId)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // Here a title counts as open when data_pagamento is null, not through situacao.
                command.CommandText =
                    " SELECT ISNULL(SUM(valor), 0) FROM conta_pagar_receber (NOLOCK) " +
                    "  WHERE empresa_id = @empresa_id AND tipo = @tipo " +
                    "    AND data_pagamento IS NULL " +
                    "    AND data_vencimento >= @di AND data_vencimento < @df ";
                command.Parameters.Add("@tipo", SqlDbType.VarChar).Value = tipo;
                AddPeriodo(command, empresaId, di, df);
                return ParaDecimal(command.ExecuteScalar());
            }
        }

        private decimal Cartoes(DateTime di, DateTime df, int empresaId)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 30;
                // A card instalment counts while data_baixa is null and its due date falls in the
                // period.
                command.CommandText =
                    " SELECT ISNULL(SUM(valor_parcela), 0) FROM venda_cartao (NOLOCK) " +
                    "  WHERE empresa_id = @empresa_id AND data_baixa IS NULL " +
                    "    AND data_vencimento >= @di AND data_vencimento < @df ";
                AddPeriodo(command, empresaId, di, df);
                return ParaDecimal(command.ExecuteScalar());
            }
        }

        private static void AddPeriodo(SqlCommand command, int empresaId, DateTime di, DateTime df)
        {
            command.Parameters.Add("@empresa_id", SqlDbType.Int).Value = empresaId;
            command.Parameters.Add("@di", SqlDbType.DateTime).Value = di.Date;
            // The upper bound is midnight of the day after df, used with <, so an instalment or
            // title due at any time on df is included.
            command.Parameters.Add("@df", SqlDbType.DateTime).Value = df.Date.AddDays(1);
        }

        private static decimal ParaDecimal(object valor)
        {
            // ExecuteScalar gives null when no row comes back and DBNull for a SQL NULL; both
            // become 0.
            return valor != null && valor != DBNull.Value ? Convert.ToDecimal(valor) : 0m;
        }
    }
}
