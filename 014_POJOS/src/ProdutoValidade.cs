/*
 * Row tied to a product and an optional data_validade, carrying entry and exit quantities, a
 * saldo, lote, and links to notes, stock location and loss-control records.
 */
using System;

namespace POJOS
{
    public class ProdutoValidade
    {
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public DateTime? data_validade { get; set; }
        public decimal quantidade_entrada { get; set; }
        public decimal quantidade_saida { get; set; }
        public int item_id { get; set; }
        public int nf_saida_id { get; set; }
        public int nf_entrada_id { get; set; }
        public string tipo { get; set; }
        public string lote { get; set; }
        public int local_estoque_id { get; set; }
        public int controle_perda_id { get; set; }
        public int empresa_id { get; set; }
        public string consolidado { get; set; }
        public int qte_dias { get; set; }
        /// <summary>
        /// saldo is stored, not derived here; it is not recomputed from quantidade_entrada minus
        /// quantidade_saida when those change.
        /// </summary>
        public decimal saldo { get; set; }
    }
}
