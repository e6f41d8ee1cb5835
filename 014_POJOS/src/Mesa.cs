/*
 * Holds a table record: name, status_mesa and mesa_criada strings, a sector id, and decimal
 * consumacao_minina, taxa_servico and couvert amounts. It also has an atendimento_balcao flag, a
 * tipo string, and nullable audit dates with creating and changing user ids.
 */
using System;

namespace POJOS
{
    public class Mesa
    {
        public int mesa_id { get; set; }

        public string nome_mesa { get; set; }

        public string status_mesa { get; set; }

        public string mesa_criada { get; set; }

        public int setor_id { get; set; }

        public decimal consumacao_minina { get; set; }

        public decimal taxa_servico { get; set; }

        public decimal couvert { get; set; }

        public string atendimento_balcao { get; set; }

        public DateTime? data_cadastro { get; set; }

        public DateTime? data_ultima_alteracao { get; set; }

        public int usuario_cadastro_id { get; set; }

        public int usuario_alteracao_id { get; set; }

        public string tipo { get; set; }
    }
}
