/*
 * Carries what a bank slip needs for one title: due date, amount, document number and the payer's
 * name, CPF and address.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Title data for a bank slip.
    /// </summary>
    public class ContaPagarReceberTitulo
    {
        public int conta_pagar_receber_id { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset date reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime data_vencimento { get; set; }
        public decimal valor { get; set; }
        public string numero_documento { get; set; }
        public string nome_pessoa { get; set; }
        public string cpf { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string estado { get; set; }
        public string cep { get; set; }
    }
}
