/*
 * One dated stock movement of a product: identifying text fields, a long movement id, quantity and
 * cost price.
 */
using System;

namespace POJOS
{
    public class MovimentoMediaMovel
    {
        public int IdProduto { get; set; }
        public string EanPrincipal { get; set; }
        public string Referencia { get; set; }
        public string Descricao { get; set; }
        public string UnidadeMedida { get; set; }
        public string ncm { get; set; }
        public string Aliquota { get; set; }

        public long IdMovimento { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime DataMovimento { get; set; }

        public decimal Quantidade { get; set; }
        public decimal PrecoCusto { get; set; }
    }
}
