/*
 * Declares a plain data holder with nineteen public string properties and no logic, validation or
 * defaults, so each property stays null until it is set.
 */
namespace CONCENTRADORPDV
{
    public class Clientes
    {
        public string tipo_bloqueio { get; set; }
        public string modulo_nfe { get; set; }
        public string modulo_nfce { get; set; }
        public string modulo_recargacelular { get; set; }
        public string modulo_vendaexterna { get; set; }
        public string modulo_sintegra { get; set; }
        public string modulo_spedfiscal { get; set; }
        public string modulo_spedpiscofins { get; set; }
        public string modulo_sngpc { get; set; }
        public string modulo_somentenfe { get; set; }
        public string mensagem { get; set; }
        public string senha_lorbemex { get; set; }
        /// <summary>
        /// The qte_ values are strings, so a caller doing arithmetic must parse them and handle
        /// null or non-numeric text itself.
        /// </summary>
        public string qte_frentecaixa { get; set; }
        public string qte_prevenda { get; set; }
        public string qte_nfce { get; set; }
        /// <summary>
        /// valor_contrato and total_debito are strings as well, and the class imposes no number
        /// format or culture on them.
        /// </summary>
        public string valor_contrato { get; set; }
        public string total_debito { get; set; }
        public string qte_parcelas { get; set; }
        public string tipo_negociacao { get; set; }
    }
}
