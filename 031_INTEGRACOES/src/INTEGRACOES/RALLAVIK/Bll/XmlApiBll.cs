/*
 * Plain data holders: one carries an XML invoice's key, date, value, status and identifiers for
 * comparison, the other tallies an API send.
 */
using System;
using System.Collections.Generic;

namespace INTEGRACOES.RALLAVIK.Bll
{
    public class XmlNotaComparacao
    {
        public string Chave { get; set; }
        public DateTime DataEmissao { get; set; }
        public decimal Valor { get; set; }
        public string Status { get; set; }
        public int NfSaidaId { get; set; }
        public string CloudId { get; set; }
    }

    public class XmlApiResultadoEnvio
    {
        public int Enviadas { get; set; }
        public int Atualizadas { get; set; }
        public int Erros { get; set; }
        /// <summary>
        /// Initialized here, so messages can be added without a null check.
        /// </summary>
        public List<string> MensagensErro { get; set; } = new List<string>();
    }
}
