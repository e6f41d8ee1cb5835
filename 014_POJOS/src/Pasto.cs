/*
 * Holds one Pasto record with nome_pasto, tipo, empresa_id and audit fields; unset dates stay null
 * and unset ids are 0.
 */
using System;

namespace POJOS
{
    public class Pasto
    {
        public int pasto_id { get; set; }
        public string nome_pasto { get; set; }
        public string tipo { get; set; }
        public int empresa_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
