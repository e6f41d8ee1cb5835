/*
 * Flat row for product reports, mixing identification text, four decimal sale prices, cost, stock,
 * tax codes kept as strings and two nullable dates.
 */
using System;

namespace POJOS
{
    public class ProdutoRelatorio
    {
        public int IdProduto { get; set; }
        public string Descricao { get; set; }
        public string EanPrincipal { get; set; }
        public string Ncm { get; set; }
        public string Cest { get; set; }
        public string Referencia { get; set; }
        public string UnidadeMedida { get; set; }
        public decimal PrecoCusto { get; set; }
        public decimal PrecoVenda { get; set; }
        public decimal Estoque { get; set; }
        public decimal PrecoVenda2 { get; set; }
        public decimal PrecoVenda3 { get; set; }
        public decimal PrecoVenda4 { get; set; }
        public string AliquotaICMS { get; set; }
        public string AliquotaPisCofins { get; set; }
        public string CodNaturezaReceita { get; set; }
        /// <summary>
        /// DataCompra and DataVenda may be null; QuantidadeDias below is a plain int and reads 0
        /// when not set.
        /// </summary>
        public DateTime? DataCompra { get; set; }
        public DateTime? DataVenda { get; set; }
        public int QuantidadeDias { get; set; }
        public string Cbenef { get; set; }
        public string codCbenef { get; set; }

        /// <summary>
        /// Unlike AliquotaICMS above, which is text, this rate is a decimal and defaults to 0.
        /// </summary>
        public decimal percentual_icms { get; set; }

        public decimal reducao_base_icms { get; set; }
    }
}
