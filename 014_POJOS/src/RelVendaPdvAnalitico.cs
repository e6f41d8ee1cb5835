/*
 * Detailed sale row that repeats note-level fields on every item: note id, number, serie,
 * operator, dates and note totals, then the item's product, quantity, prices and costs, then
 * conta_mesa_id and nome_mesa.
 */
using System;

namespace POJOS
{
    public class RelVendaPdvAnalitico
    {
        public int nf_saida_id { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public string Operador { get; set; }
        /// <summary>
        /// DataHora is text, held alongside the nullable DataSaida and DataCadastro dates.
        /// </summary>
        public string DataHora { get; set; }
        public DateTime? DataSaida { get; set; }
        public DateTime? DataCadastro { get; set; }
        public decimal ValorNF { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorDespesa { get; set; }

        public int item { get; set; }
        public int produto_id { get; set; }
        public string ean_principal { get; set; }
        public string nome_produto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal PrecoVenda { get; set; }
        public decimal Desconto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal Total { get; set; }
        public decimal CustoLiquido { get; set; }
        public decimal SubTotal { get; set; }
        public decimal CustoFinal { get; set; }

        /// <summary>
        /// An int id, so a row without a conta_mesa reads 0 here.
        /// </summary>
        public int conta_mesa_id { get; set; }
        public string nome_mesa { get; set; }
    }
}
