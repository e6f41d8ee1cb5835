/*
 * One closing amount for one payment method within a shift, linked only by integer ids.
 */
namespace POJOS
{
    public class CaixaTurnosFechamento
    {
        public int caixa_turnos_fechamento_id { get; set; }
        public int caixa_turnos_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public decimal valor { get; set; }
    }
}
