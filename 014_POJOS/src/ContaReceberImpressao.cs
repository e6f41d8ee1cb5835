/*
 * Holds one receivable title line for the printed booklet, with the payer's address, document,
 * dates and amount.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Receivable title line of the printed booklet.
    /// </summary>
    public class ContaReceberImpressao
    {
        public int IdContaPagarReceber { get; set; }
        public int IdPessoa { get; set; }
        public string NomePessoa { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset one reads DateTime.MinValue.
        /// </summary>
        public DateTime DataEmissao { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Int position with no rule here on where it starts or on gaps.
        /// </summary>
        public int ordem { get; set; }
        public string Cpf { get; set; }
        public string Estado { get; set; }
        public string Cep { get; set; }
    }
}
