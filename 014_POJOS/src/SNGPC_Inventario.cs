/*
 * One SNGPC inventory line for a controlled medicine, per product and batch, with its quantity,
 * inventory date, company and user, plus product data for display.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Controlled-medicine inventory line for SNGPC: product, batch and quantity.
    /// </summary>
    public class SNGPC_Inventario
    {
        public int sngpc_inventario_id { get; set; }
        public decimal quantidade { get; set; }
        public int produto_id { get; set; }
        public string lote { get; set; }
        public DateTime? data_inventario { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int empresa_id { get; set; }
        public string nome_produto { get; set; }
        /// <summary>
        /// unidade_anvisa is an int here but a string in SNGPC_Movimento, so values copied between
        /// the two types need a conversion.
        /// </summary>
        public int unidade_anvisa { get; set; }
        public string registro_ms { get; set; }
        public string classe_terapeutica { get; set; }
    }
}
