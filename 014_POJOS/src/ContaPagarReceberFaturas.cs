/*
 * Describes one instalment to become a title, with PascalCase names that mirror fields of
 * ContaPagarReceber such as IdNfEntrada and DataVencimento.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Instalment to be created as a payable or receivable title.
    /// </summary>
    public class ContaPagarReceberFaturas
    {
        /// <summary>
        /// Tipo is a free string whose values are not checked here.
        /// </summary>
        public string Tipo { get; set; }
        public int IdPessoa { get; set; }
        public int IdplanoConta { get; set; }
        public int IdCentroReceita { get; set; }
        public int IdDepartamento { get; set; }
        public int IdTipoDocumento { get; set; }
        public int IdNfEntrada { get; set; }
        public int IdNfSaida { get; set; }
        public DateTime? DataLancamento { get; set; }
        public DateTime? DataEmissao { get; set; }
        public DateTime? DataVencimento { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>
        /// ValorNota, ValorDocumento and Valor are separate properties; none is derived from
        /// another.
        /// </summary>
        public decimal ValorNota { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal Valor { get; set; }
        public int IdContaBancaria { get; set; }
        public int IdCentroCusto { get; set; }
        public string Observacao { get; set; }
    }
}
