/*
 * Carries one record of plain instance properties with no logic. Dates are nullable, numbers
 * default to zero and strings to null, and nothing here computes or checks any value against
 * another.
 */
using System;

namespace POJOS
{
    public class ConhecimentoFrete
    {
        public int IdConhecimentoFrete { get; set; }
        public int IdNfEntrada { get; set; }
        /// <summary>
        /// Nullable, so an absent date reads as HasValue false instead of DateTime.MinValue.
        /// </summary>
        public Nullable<DateTime> DataEmissao { get; set; }
        public Nullable<DateTime> DataEntrada { get; set; }
        public int NumeroNota { get; set; }
        public string Serie { get; set; }
        public string SubSerie { get; set; }
        public int IdTransportador { get; set; }
        public string Cfop { get; set; }
        /// <summary>
        /// The amounts are stored independently: BaseIcms, AliquotaIcms and ValorIcms are not
        /// derived from one another here.
        /// </summary>
        public decimal ValorNf { get; set; }
        public decimal BaseIcms { get; set; }
        public decimal ValorIcms { get; set; }
        public decimal AliquotaIcms { get; set; }
        public decimal ValorOutras { get; set; }
        public decimal ValorIsentas { get; set; }
        public string ChaveNfe { get; set; }
        public string Modelo { get; set; }
        public string CodIbge { get; set; }
        public string Cnpj { get; set; }
        public string cod_cta { get; set; }
        public string ie { get; set; }
        public string estado { get; set; }
    }
}
