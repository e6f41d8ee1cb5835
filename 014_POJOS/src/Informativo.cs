/*
 * Holds account status in static properties: a block type and a blocked flag, on/off text for each
 * module, device counts, contract and debt figures, a cloud-backup setting and a message. Because
 * the properties are static, the whole process shares one set of values, and every reader sees the
 * last assignment.
 */
namespace POJOS
{
    public class Informativo
    {
        /// <summary>
        /// Every property is null until something assigns it, so readers must handle null before
        /// the values are loaded.
        /// </summary>
        public static string tipo_bloqueio { get; set; }
        public static string modulo_nfe { get; set; }
        public static string modulo_nfce { get; set; }
        public static string modulo_recargacelular { get; set; }
        public static string modulo_vendaexterna { get; set; }
        public static string modulo_sintegra { get; set; }
        public static string modulo_spedfiscal { get; set; }
        public static string modulo_spedpiscofins { get; set; }
        public static string modulo_sngpc { get; set; }
        public static string modulo_somentenfe { get; set; }
        public static string mensagem { get; set; }
        public static string senha_diamante { get; set; }
        /// <summary>
        /// Counts and money values are strings, so any arithmetic on them needs parsing first.
        /// </summary>
        public static string qte_frentecaixa { get; set; }
        public static string qte_prevenda { get; set; }
        public static string qte_nfce { get; set; }
        public static string valor_contrato { get; set; }
        public static string total_debito { get; set; }
        public static string qte_parcelas { get; set; }
        public static string tipo_negociacao { get; set; }
        public static string bloqueado { get; set; }
        public static string backup_nuvem { get; set; }
        public static string modulo_dashboard { get; set; }
        public static string modulo_coletor { get; set; }
        public static string modulo_cte { get; set; }
        public static string modulo_boleto { get; set; }
    }
}
