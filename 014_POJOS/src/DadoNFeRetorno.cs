using System;

namespace POJOS
{
    /// <summary>
    /// Answer of SEFAZ to an NF-e request.
    /// </summary>
    public class DadoNFeRetorno
    {
        public string cStat { get; set; }
        public string Motivo { get; set; }
        public string xml_evento { get; set; }
    }
}
