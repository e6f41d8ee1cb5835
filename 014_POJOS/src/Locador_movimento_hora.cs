/*
 * Record with three decimal quantities; quantidade_disponivel is stored, not computed as
 * quantidade minus quantidade_usada, so callers must keep it in step.
 */
using System;

namespace POJOS
{
    public class Locador_movimento_hora
    {
        public  int locador_movimento_hora_id { get; set; }
        public  int locador_venda_hora_id { get; set; }
        public  DateTime? data_venda { get; set; }
        public  decimal quantidade { get; set; }
        public  string observacao { get; set; }
        public  decimal quantidade_usada { get; set; }
        public  decimal quantidade_disponivel { get; set; }
        
    }
}
