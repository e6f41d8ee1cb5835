/*
 * Carries one settlement candidate as mutable properties. Dates stay as strings here, so any
 * parsing into dates happens wherever the record is read.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// One title read from a bank return file, for automatic settlement.
    /// </summary>
    public class BaixaTituloAutomatico
    {
        public int IdBoleto { get; set; }
        public string sacadoNome { get; set; }
        public string sacadoCNPJCPF { get; set; }
        public string NossoNumero { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>
        /// Kept as text rather than DateTime, so an empty or malformed date is stored as it is,
        /// without error.
        /// </summary>
        public string DataVencimento { get; set; }
        public string DataCredito { get; set; }
        /// <summary>
        /// Money amounts are decimal, and each reads 0 when not set.
        /// </summary>
        public decimal ValorDocumento { get; set; }
        public decimal ValorRecebido { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorJuros { get; set; }
        public string DescricaoTipoOcorrencia { get; set; }
        public string MotivoRejeicao { get; set; }
    }
}
