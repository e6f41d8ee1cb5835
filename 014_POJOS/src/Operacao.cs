/*
 * Holds one Operacao record with nome_operacao, operacao and audit fields; the dates are nullable
 * and the user ids default to 0.
 */
using System;

namespace POJOS
{
    public class Operacao
    {
        public int operacao_id { get; set; }
        public string nome_operacao { get; set; }
        public string operacao { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
