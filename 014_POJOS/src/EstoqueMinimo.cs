/*
 * Pairs a product description and Ean with its minimum and current stock.
 */
using System;

namespace POJOS
{
    public class EstoqueMinimo
    {
        public String Descricao { get; set; }
        public String Ean { get; set; }
        public decimal estoque_minimo { get; set; }
        public decimal estoque_atual { get; set; }  
    }
}
