/*
 * Holds one summary row for a date, CST, model and series, covering note numbers Numero_Inicial
 * through Numero_Final. It carries decimal base, ICMS, rate, exempt, substitution, taxed, total,
 * net, surcharge and discount amounts. Each decimal defaults to 0 when unset.
 */
using System;

namespace POJOS
{
    public class MapaResumo
    {
        public DateTime? Data { get; set; }

        public string Cst { get; set; }

        public string Modelo { get; set; }

        public string Serie { get; set; }

        public int Numero_Inicial { get; set; }

        public int Numero_Final { get; set; }

        public decimal Base_Calculo { get; set; }

        public decimal Icms { get; set; }

        public decimal Aliquota_Icms { get; set; }

        public decimal Isentos { get; set; }

        public decimal Substituicao { get; set; }

        public decimal Tributados { get; set; }

        public decimal Valor_Total { get; set; }

        public decimal Liquido { get; set; }

        public decimal Acrescimos { get; set; }

        public decimal Desconto { get; set; }
    }
}
