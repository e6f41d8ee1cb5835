/*
 * Carries one customer sign-up as strings only, so phone, CPF and CEP keep any formatting and
 * leading zeros they arrive with.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Customer record received from the online sign-up.
    /// </summary>
    public class CadastroCliente
    {
        public string telefone { get; set; }
        /// <summary>
        /// No validation, so an invalid CPF is stored as given.
        /// </summary>
        public string cpf { get; set; }
        public string nome { get; set; }
        public string endereco { get; set; }
        public string numero { get; set; }
        public string referencia { get; set; }
        public string bairro { get; set; }
        public string cep { get; set; }
    }
}
