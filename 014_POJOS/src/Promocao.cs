/*
 * Record for one IdProduto with a Preco, an optional date range, a quantidade_maxima, one string
 * flag per weekday and audit stamps.
 */
using System;

namespace POJOS
{
    public class Promocao
    {
        public int promocao_id { get; set; }
        public string nome_promocao { get; set; }
        /// <summary>
        /// Either end of the range may be null, so open-ended ranges can be held.
        /// </summary>
        public DateTime? data_inicial { get; set; }
        public DateTime? data_final { get; set; }
        /// <summary>
        /// The weekday flags are plain strings from domingo to sabado; this class does not fix
        /// their accepted values.
        /// </summary>
        public string domingo { get; set; }
        public string segunda { get; set; }
        public string terca { get; set; }
        public string quarta { get; set; }
        public string quinta { get; set; }
        public string sexta { get; set; }
        public string sabado { get; set; }
        public decimal Preco { get; set; }
        public int IdProduto { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public int empresa_id { get; set; }
        public decimal quantidade_maxima { get; set; }
    }
}
