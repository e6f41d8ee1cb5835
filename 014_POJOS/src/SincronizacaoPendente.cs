/*
 * Holds rows for sync queues and their progress. Queue entries carry a long seq with table name,
 * key and operation, and a cloud variant also carries empresa_id. A status record is kept per
 * consumer and company, and a load status per terminal.
 */
using System;

namespace POJOS
{
    public class SincronizacaoPendente
    {
        public long seq { get; set; }
        public string nome_tabela { get; set; }
        public string chave { get; set; }
        public string operacao { get; set; }
    }

    public class FilaSyncNuvem
    {
        public long seq { get; set; }
        public string nome_tabela { get; set; }
        public string chave { get; set; }
        public int empresa_id { get; set; }
        public string operacao { get; set; }
    }

    public class FilaSyncNuvemStatus
    {
        public string consumidor_id { get; set; }
        public int empresa_id { get; set; }
        /// <summary>
        /// This is a long, like the queue's seq, so the two can be compared without conversion.
        /// </summary>
        public long ultimo_seq_sincronizado { get; set; }
        /// <summary>
        /// The value is nullable, so a record with no sync time yet holds null instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? data_ultima_sincronizacao { get; set; }
        public string status { get; set; }
        public string mensagem { get; set; }
    }

    public class CargaStatusTerminal
    {
        public int terminal_id { get; set; }
        public int empresa_id { get; set; }
        public string arquivo { get; set; }
        public string tipo { get; set; }
        public DateTime? data_processamento { get; set; }
        public int qtd_registros { get; set; }
        public string status { get; set; }
        public string mensagem { get; set; }
        public DateTime? data_ultima_sincronizacao { get; set; }
        public string nome_terminal { get; set; }
    }
}
