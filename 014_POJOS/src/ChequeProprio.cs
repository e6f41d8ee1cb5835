/*
 * Holds one cheque with a Numero, a Valor and a nullable Vencimento, department and bank account
 * ids, agency text, banco_id and emitente fields. Numero is a string, so its characters are kept
 * exactly as given.
 */
using System;

namespace POJOS
{
    public class ChequeProprio
    {
        public string Numero { get; set; }
        public decimal Valor { get; set; }
        public DateTime? Vencimento { get; set; }
        public int Departamento { get; set; }
        public int ContaBancaria { get; set; }
        public string agencia { get; set; }
        public int banco_id { get; set; }
        public int emitente_id { get; set; }
        public string conta_emitente { get; set; }
        public string nome_emitente { get; set; }

        public ChequeProprio() { }
    }
}
