/*
 * Holds one record keyed by cardapio_id with its price, commission values, audit dates and user
 * ids. The empty constructor leaves numbers at zero, strings null and both dates null.
 */
using System;

namespace POJOS
{
    public class Cardapio
    {
        public int cardapio_id { get; set; }
        public string ean { get; set; }
        public string nome_cardapio { get; set; }
        public int grupo_id { get; set; }
        public int subgrupo_id { get; set; }
        public int categoria_id { get; set; }
        public int unidade_medida_id { get; set; }
        public string paga_comissao_guia { get; set; }
        public string permite_alteracao_preco_venda { get; set; }
        public string tamanho { get; set; }
        public decimal preco_venda { get; set; }
        /// <summary>
        /// Nullable, so a record with no stored date reads null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public decimal comissao_guia { get; set; }
        public decimal comissao_garcon { get; set; }

        public Cardapio() { }
    }



}
