/*
 * Plain bank row with audit user ids.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Bank.
    /// </summary>
    public class Banco
    {
        public int banco_id { get; set; }
        /// <summary>
        /// A string, so leading zeros of a bank code survive, which an int would drop.
        /// </summary>
        public string codbanco { get; set; }
        public string nome_banco { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
