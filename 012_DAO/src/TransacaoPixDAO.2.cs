/*
 * Reads and updates PIX transaction rows in transcao_pix, found by gateway uuid, terminal and
 * local status. All reads share one column list and add their own WHERE clause.
 */
using POJOS;
using System.Collections.Generic;
using System.Linq;

namespace DAO
{
    /// <summary>
    /// PIX transactions of a terminal by gateway uuid. status_transacao_local: P pending,
    /// A approved by the operator, T open at shutdown, F finished.
    /// </summary>
    public partial class TransacaoPixDAO
    {
        /// <summary>
        /// Column list only; each query appends its own WHERE.
        /// </summary>
        const string sSqlTransacao = "SELECT transacao_pix_id, integradora, valor, data_cadastro, nf_saida_id, empresa_id, sincronizado, " +
            " transacao_uuid, status, status_transacao_local, terminal_id, data_aprovacao FROM transcao_pix (NOLOCK) ";

        /// <summary>
        /// Tipo 1 writes the local status, 2 the gateway status and approval date, 3 the invoice id.
        /// </summary>
        public void AtualizarStatus(int Tipo, TransacaoPix model)
        {
            // Any Tipo other than 1 or 2 falls to the invoice id, so Tipo 5 writes nf_saida_id.
            string campos = Tipo == 1 ? "status_transacao_local = @status_transacao_local" :
                            Tipo == 2 ? "status = @status, data_aprovacao = @data_aprovacao" : "nf_saida_id = @nf_saida_id";
            // Every parameter is passed each time, and only those named in the chosen SET are
            // used. A row changes only when both uuid and terminal match.
            ComandoSql.Executar(_connection, "UPDATE transcao_pix SET " + campos + " WHERE transacao_uuid = @uuid AND terminal_id = @terminal", null,
                "@status_transacao_local", model.status_transacao_local, "@status", model.status, "@data_aprovacao", model.data_aprovacao,
                "@nf_saida_id", model.nf_saida_id, "@uuid", model.transacao_uuid, "@terminal", model.terminal_id);
        }

        public List<TransacaoPix> TransacaoPendente(int IdTerminal)
        {
            // Only status 'P', with no ordering.
            return ComandoSql.Lista<TransacaoPix>(_connection, sSqlTransacao + " WHERE terminal_id = @terminal AND status_transacao_local = 'P'", null, "@terminal", IdTerminal);
        }

        public List<TransacaoPix> BuscaTransacaoPendente(int IdTerminal)
        {
            // Rows in status 'A' or 'T', the ones still to be settled.
            return ComandoSql.Lista<TransacaoPix>(_connection, sSqlTransacao + " WHERE terminal_id = @terminal AND status_transacao_local IN ('A', 'T')", null, "@terminal", IdTerminal);
        }

        public TransacaoPix LocalizarRegistro(string Uuid)
        {
            // Matches on uuid alone, with no terminal filter. Returns the first row, or null when
            // none matches.
            return ComandoSql.Lista<TransacaoPix>(_connection, sSqlTransacao + " WHERE transacao_uuid = @uuid", null, "@uuid", Uuid).FirstOrDefault();
        }
    }
}
