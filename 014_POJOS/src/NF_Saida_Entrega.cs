/*
 * Delivery details for one outgoing invoice: invoice ids, number and series, the customer's name,
 * address and phone, plus optional delivery and invoice amounts and an optional dispatch date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class NF_Saida_Entrega
    {
        public int nf_saida_entrega_id { get; set; }
        public int nf_saida_id { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string nome_cliente { get; set; }
        public string cep { get; set; }
        public string codcidade { get; set; }
        public string endereco { get; set; }
        public string numero { get; set; }
        public string bairro { get; set; }
        public string referencia { get; set; }
        public string complemento { get; set; }
        public string telefone { get; set; }
        /// <summary>
        /// Nullable decimals, so an unknown value stays null instead of reading as zero.
        /// </summary>
        public decimal? valor_entrega { get; set; }
        public decimal? valor_nf { get; set; }
        public DateTime? data_saida { get; set; }
    }
}
