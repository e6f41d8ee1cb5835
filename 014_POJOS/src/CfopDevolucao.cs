/*
 * Pairs a cfop_entrada code with a cfop_saida code under cfop_devolucao_id, plus nullable creation
 * and change dates and the two user ids.
 */
using System;

namespace POJOS
{
    public class CfopDevolucao
    {
        public int cfop_devolucao_id { get; set; }
        public string cfop_entrada { get; set; }
        public string cfop_saida { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }

        public CfopDevolucao() { }
    }
}
