/*
 * Holds one Cfop code with a nullable date range, DataHoraArquivo and Importada text and a
 * natureza_bc value.
 */
using System;

namespace POJOS
{
    public class CfopCreditoPisCofins
    {
        public int IdCfopCreditoPisCofins { get; set; }
        public string Cfop { get; set; }
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
        public string DataHoraArquivo { get; set; }
        public string Importada { get; set; }
        /// <summary>
        /// Typed object, so any value fits and readers must cast it back.
        /// </summary>
        public object natureza_bc { get; set; }

        public CfopCreditoPisCofins() { }
    }
}
