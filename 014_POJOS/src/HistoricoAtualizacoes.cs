/*
 * Logic-free record; visto is a string rather than a bool, and data_hora is nullable.
 */
using System;

namespace POJOS
{
     public class HistoricoAtualizacoes
    {
        public int historico_atualizacoes_id { get; set; }
        public string descricao { get; set; }
        public string visto { get; set; }
        public DateTime? data_hora { get; set; }
        public int sequencial { get; set; }
    }
}
