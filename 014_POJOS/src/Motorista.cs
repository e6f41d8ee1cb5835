/*
 * Stores one driver's record with id, name, CPF, phone, and audit fields for creation and last
 * change.
 */
using System;

namespace POJOS
{
    public class Motorista
    {
        public int motorista_id { get; set; }
        public string nome_motorista { get; set; }
        public string cpf { get; set; }
        public string telefone { get; set; }
        /// <summary>
        /// Both dates are nullable and stay null when not set, while the user ids read 0.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

    }
}
