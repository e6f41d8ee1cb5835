/*
 * One file submission record with its kind, file name, delivery date, covered start and end dates,
 * company, creation date and user.
 */
using System;

namespace POJOS
{
    public class SNGPC_Remessa
    {
        public int sngpc_remessa_id { get; set; }
        public string tipo { get; set; }
        public string nome_arquivo { get; set; }
        public DateTime? data_entrega { get; set; }
        public DateTime? data_inicial { get; set; }
        public DateTime? data_final { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int empresa_id { get; set; }
        public int usuario_cadastro_id { get; set; }
    }
}
