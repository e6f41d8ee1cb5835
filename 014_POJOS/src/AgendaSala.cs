/*
 * Logic-free data holder; the date and both times are nullable, and nothing checks that hora_final
 * comes after hora_inicial.
 */
using System;

namespace POJOS
{
    public class AgendaSala
    {
       public  int agenda_sala_id { get; set; }
       public  int sala_id { get; set; }
       public  int locador_venda_hora_id { get; set; }
       public  DateTime? data_agenda { get; set; }
        public  TimeSpan? hora_inicial { get; set; }
        public  TimeSpan? hora_final { get; set; }
    }
}
