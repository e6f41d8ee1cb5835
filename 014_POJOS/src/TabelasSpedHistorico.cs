/*
 * Row with IdTipoSped, CodigoNaturezaReceita and its name, a DataInicial to DataFinal range where
 * either end may be null, NCM data, a Unidade and an Importada flag.
 */
using System;

namespace POJOS
{
    public class TabelasSpedHistorico
    {
        public int IdTabelaSpedHistorico { get; set; }
        public int IdTipoSped { get; set; }
        public string CodigoNaturezaReceita { get; set; }        
        public string NomeNaturezaReceita { get; set; }
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }        
        public string NCM { get; set; }
        public string NcmExcecao { get; set; }
        public string Unidade { get; set; }
        /// <summary>
        /// The Quantidade rates are ints, so 0.5 cannot be held, while the Percentual rates are
        /// decimals.
        /// </summary>
        public int AliquotaPisQuantidade { get; set; }
        public decimal AliquotaPisPercentual { get; set; }
        public int AliquotaCofinsQuantidade { get; set; }
        public decimal AliquotaCofinsPercentual { get; set; }
        public string Importada { get; set; }
    }
}
