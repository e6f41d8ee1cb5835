/*
 * Describes one card brand as settable properties, with its fee, term and links by id to a
 * supplier and other records.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Card brand, with its fee and settlement term.
    /// </summary>
    public class BandeiraCartao
    {
        public int bandeira_cartao_id { get; set; }
        /// <summary>
        /// Decimal fee with no bound; any scaling of it is left to the code that reads it.
        /// </summary>
        public decimal percentual { get; set; }
        public string nome_bandeira { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string cnpj { get; set; }
        public string codigo_tef { get; set; }
        public int fornecedor_id { get; set; }
        /// <summary>
        /// Int term that reads 0 when unset.
        /// </summary>
        public int prazo_recebimento { get; set; }
        public int bandeira_nfe_id { get; set; }
        /// <summary>
        /// Inactive flag held as a string, so its allowed values are not enforced here.
        /// </summary>
        public string inativa { get; set; }
    }
}
