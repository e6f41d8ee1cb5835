/*
 * Logic-free record: mesa names as strings, origin and destination account ids, a nullable
 * timestamp and the registering user id.
 */
using System;

namespace POJOS
{
    public class HistoricoTransferenciaMesa
    {
        public int historico_transferencia_mesa_id { get; set; }
        public String nome_mesa_origem { get; set; }
        public string nome_mesa_destino { get; set; }
        public int conta_origem_id { get; set; }
        public int conta_destino_id { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
    }
}
