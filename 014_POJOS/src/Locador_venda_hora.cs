/*
 * Record tied to Locador through locador_id; quantidade_usada is a separate decimal that nothing
 * here caps at quantidade.
 */
using System;

namespace POJOS
{
    public class Locador_venda_hora
    {
        public  int locador_venda_hora_id { get; set; }
        public  int locador_id { get; set; }
        public  DateTime? data_venda { get; set; }
        public  decimal quantidade { get; set; }
        public  decimal quantidade_usada { get; set; }
        public  decimal valor { get; set; }
        public  string observacao { get; set; }
    }
}
