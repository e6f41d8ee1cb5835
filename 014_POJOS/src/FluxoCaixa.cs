/*
 * One row of figures: a nullable date, a weekday label and seven decimals; saldo is stored, not
 * derived from the other amounts.
 */
using System;

namespace POJOS
{
   public class FluxoCaixa
    {
        
        public String DiaSemana { get; set; }
        public DateTime? Data { get; set; }
        public Decimal contas_receber { get; set; }
        public Decimal contas_pagar { get; set; }
        public Decimal cartoes { get; set; }
        public Decimal cheques_recebidos { get; set; }
        public Decimal cheques_emitidos { get; set; }
        public Decimal media_venda_diaria { get; set; }
        public Decimal saldo { get; set; }
    }
}
