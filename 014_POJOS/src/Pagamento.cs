/*
 * Holds one payment record. The date and the registration time are separate nullables, so either
 * can be null while the other is set.
 */
using System;

namespace POJOS
{

    public class Pagamento
    { 
        public int IdPagamento { get; set; }
        public int IdEmpresa { get; set; }
        public string Tipo { get; set; }
        public DateTime? DataPagamento { get; set; }
        public TimeSpan? HoraCadastro { get; set; }
        public decimal Valor { get; set; }        
        public string Observacao { get; set; }
    }
}
