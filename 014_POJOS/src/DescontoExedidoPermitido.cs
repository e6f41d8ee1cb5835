/*
 * Pairs a product id with an allowed discount value and a string key tying it to a pre-sale.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class DescontoExedidoPermitido
    {
        public int produto_id { get; set; }
        public decimal desconto_permitido_per { get; set; }
        public string pre_venda_id_desconto_permitido { get; set; }
    }
}
