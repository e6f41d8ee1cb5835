/*
 * A product group per company with a name, a menu flag, minimum, maximum, default and gross
 * margins, a sales commission, photo bytes and audit fields.
 */
using System;

namespace POJOS
{
    public class Grupo
    {
        public int empresa_id { get; set; }
        public int grupo_id { get; set; }
        public string nome_grupo { get; set; }
        public string exiber_cardapio { get; set; }
        /// <summary>
        /// The margins are independent decimals, and nothing here keeps margem_padrao between the
        /// minimum and the maximum.
        /// </summary>
        public decimal margem_minima { get; set; }
        public decimal margem_maxima { get; set; }
        public decimal margem_padrao { get; set; } 
        public decimal margem_bruta { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public decimal comissao_venda { get; set; }
        public byte[] foto { get; set; }

        public string guid_rallavik { get; set; }
    }
}
