/*
 * One delivery row that joins company, person, product and source sale ids with their display
 * names, and holds the ordered and delivered quantities, a remaining balance and a status.
 */
using System;

namespace POJOS
{
    public class Entrega
    {
        public int entrega_id { get; set; }
        public int empresa_id { get; set; }
        public string NomeEmpresa { get; set; }
        public int pessoa_id { get; set; }
        public string NomePessoa { get; set; }
        /// <summary>
        /// Both sale links are non-nullable ints, so a link that is never assigned stays 0.
        /// </summary>
        public int nf_saida_id { get; set; }
        public int cupom_fiscal_id { get; set; }
        public DateTime? data_previsao_entrega { get; set; }
        public int produto_id { get; set; }
        public string NomeProduto { get; set; }
        public string Ean  { get; set; }
        public decimal quantidade { get; set; }
        public string UnidadeMedida { get; set; }
        public string status_entrega { get; set; }
        public DateTime? data_cadastro { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
        public decimal quantidade_entregue { get; set; }
        /// <summary>
        /// Saldo is stored next to quantidade and quantidade_entregue and is not recomputed here,
        /// so whoever fills the row must keep the three in step.
        /// </summary>
        public decimal Saldo { get; set; }
        public int tipo_entrega { get; set; }

    }
}
