/*
 * Holds one record of plain instance properties with no behaviour. Monetary fields are decimals
 * that read 0m until set, ids read 0 and dates read as having no value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace POJOS
{
    public class ContaMesa
    {
        public int conta_mesa_id { get; set; }
        public string nome_mesa { get; set; }
        public string status_mesa { get; set; }
        public Nullable<DateTime> data_movimento { get; set; }
        public int vendedor_id { get; set; }
        public string nome_vendedor { get; set; }
        public int guia_id { get; set; }
        public int pessoa_id { get; set; }
        public int turno_id { get; set; }
        public decimal subtotal { get; set; }
        public decimal valor_taxa_servico { get; set; }
        public decimal valor_couvert { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_gorjeta { get; set; }
        /// <summary>
        /// valor_total is stored, not computed: nothing here keeps it equal to subtotal plus
        /// valor_taxa_servico, valor_couvert, valor_gorjeta and taxa_entrega less valor_desconto.
        /// </summary>
        public decimal valor_total { get; set; }
        /// <summary>
        /// conta_mesa_status and status_mesa are two separate strings; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string conta_mesa_status { get; set; }
        public int nf_saida_id { get; set; }
        public Nullable<DateTime> data_cadastro { get; set; }
        public Nullable<DateTime> data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int empresa_id { get; set; }
        public int quantidade_pessoas { get; set; }
        public decimal taxa_entrega { get; set; }
        public string tipo_mesa { get; set; }
        public string nome_pessoa { get; set; }
        public int setor_id { get; set; }
    }
}
