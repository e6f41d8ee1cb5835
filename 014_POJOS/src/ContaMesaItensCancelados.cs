/*
 * Records one item cancelled from a table's tab. It ties the tab, shift, seller, product and user
 * ids to a quantity, a reason text and an optional cancellation time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class ContaMesaItensCancelados
    {
        public int conta_mesa_itens_cancelados_id { get; set; }

        public int conta_mesa_id { get; set; }
        public int caixa_turnos_id { get; set; }

        public string nome_mesa { get; set; }
        public string nome_estacao { get; set; }

        public int vendedor_id { get; set; }
        public int produto_id { get; set; }

        public decimal quantidade { get; set; }

        public string motivo { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without a cancellation time.
        /// </summary>
        public DateTime? data_cancelamento { get; set; }
        public int usuario_id { get; set; }
    }
}
