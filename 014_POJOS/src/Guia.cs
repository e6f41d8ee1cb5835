/*
 * A guide's contact record with name, phone, a decimal commission, and creation and change dates
 * with user ids.
 */
using System;

namespace POJOS
{
    public class Guia
    {
        public int guia_id { get; set; }
        public string nome { get; set; }
        public string telefone { get; set; }
        public decimal comissao { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
