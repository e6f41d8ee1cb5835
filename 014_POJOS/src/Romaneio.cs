/*
 * Header of a company's delivery list for one route and salesperson. It carries the route name,
 * user login and salesperson name for display next to the ids, and a nullable creation date.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Delivery list (romaneio) by route and salesperson.
    /// </summary>
    public class Romaneio
    {
        public int romaneio_id { get; set; }
        public int empresa_id { get; set; }
        public string observacao { get; set; }
        public int rota_id { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public string nome_rota { get; set; }
        public string nome_login { get; set; }
        public int vendedor_id { get; set; }
        public string NomeVendedor { get; set; }
    }
}
