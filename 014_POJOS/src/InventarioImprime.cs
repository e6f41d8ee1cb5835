/*
 * One printed inventory line with product id, description, Ean, unit, stock, unit cost and a Total
 * kept as its own field.
 */
using System;

namespace POJOS
{
    public class InventarioImprime
    {
        public int IdProduto { get; set; }
        public String Descricao { get; set; }
        public String EanPrincipal { get; set; }
        public String UnidadeMedida { get; set; }
        public decimal Estoque { get; set; }
        public decimal PrecoCusto { get; set; }
        public decimal Total { get; set; }
    }
}
