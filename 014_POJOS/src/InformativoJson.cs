/*
 * Flat record in which every one of its twenty-three members is a string, counts and amounts
 * included.
 */
namespace POJOS
{
    public class InformativoJson
    {

        public  string tipo_bloqueio { get; set; }
        public  string modulo_nfe { get; set; }
        public  string modulo_nfce { get; set; }
        public  string modulo_recargacelular { get; set; }
        public  string modulo_vendaexterna { get; set; }
        public  string modulo_sintegra { get; set; }
        public  string modulo_spedfiscal { get; set; }
        public  string modulo_spedpiscofins { get; set; }
        public  string modulo_sngpc { get; set; }
        public  string modulo_somentenfe { get; set; }
        public  string mensagem { get; set; }
        public  string senha_diamante { get; set; }
        /// <summary>
        /// qte_ values are text: a caller needing a number must parse them, and a null or
        /// non-numeric string will make int.Parse throw.
        /// </summary>
        public  string qte_frentecaixa { get; set; }
        public  string qte_prevenda { get; set; }
        public  string qte_nfce { get; set; }
        /// <summary>
        /// valor_contrato and total_debito are also text, so their decimal separator is whatever
        /// the source wrote; parse them with a matching culture.
        /// </summary>
        public  string valor_contrato { get; set; }
        public  string total_debito { get; set; }
        public  string qte_parcelas { get; set; }
        public  string tipo_negociacao { get; set; }
        public  string bloqueado { get; set; }
        public  string backup { get; set; }
        public  string modulo_dashboard { get; set; }
        public  string modulo_coletor { get; set; }
    }


}
