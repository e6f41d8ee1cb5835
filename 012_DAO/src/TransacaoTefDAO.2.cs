/*
 * Lists a terminal's approved TEF transactions, newest first, using the class's shared select.
 */
using POJOS;
using System.Collections.Generic;

namespace DAO
{
    public partial class TransacaoTefDAO
    {
        /// <summary>
        /// Authorised transactions of the terminal (status_transacao 'A') whose sale was never concluded.
        /// </summary>
        public IEnumerable<TransacaoTef> TransacaoAprovadaOrfa(int IdTerminal)
        {
            // The names are taken in the order of sSqlPadrao's columns, so adding or reordering a
            // column there needs the same change here.
            return ComandoSql.ListaPorPosicao<TransacaoTef>(_connection, sSqlPadrao + " WHERE status_transacao = 'A' AND terminal_id = @terminal_id ORDER BY transacao_tef_id DESC",
                new object[] { "@terminal_id", IdTerminal }, "IdTransacaoTef", "DataTransacao", "HoraTransacao", "NumCupom", "Valor", "StatusTransacao",
                "CodModalidade", "TipoModalidade", "CodRede", "CodBandeira", "NsuHost", "Nsu", "CodAutorizacao", "NomeRede", "DescontoCartao",
                "ValorTransacao", "IdFormaPagamento", "ComprovanteCliente", "ComprovanteEstabelecimento", "IdTerminal");
        }
    }
}
