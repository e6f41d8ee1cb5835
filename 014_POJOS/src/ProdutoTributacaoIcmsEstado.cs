/*
 * Per-uf decimal aliq_icms_entrada attached to a produto_tributacao_id.
 */
using System;

namespace POJOS
{
    public class ProdutoTributacaoIcmsEstado
    {
        public int produto_tributacao_icms_estado_id { get; set; }
        public int produto_tributacao_id { get; set; }
        /// <summary>
        /// Declared with System.String, the same type as string.
        /// </summary>
        public String uf { get; set; }
        public decimal aliq_icms_entrada { get; set; }
    }
}
