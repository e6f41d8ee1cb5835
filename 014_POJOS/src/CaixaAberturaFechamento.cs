/*
 * Records one till day from opening to closing. Each date and time of day are kept in separate
 * properties, a DateTime? and a TimeSpan?.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Opening and closing of a till for a business day.
    /// </summary>
    public class CaixaAberturaFechamento
    {
        public int IdEmpresa { get; set; }
        public int IdTerminal { get; set; }
        public DateTime? DataMovimento { get; set; }
        public TimeSpan? HoraAbertura { get; set; }
        public int IdOperador { get; set; }
        public int IdSupervisor { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Nullable, so a record written before closing can leave both closing date and hour null.
        /// </summary>
        public DateTime? DataFechamento { get; set; }
        public TimeSpan? HoraFechamento { get; set; }
        public int IdCaixaAberturaFechamento { get; set; }
        /// <summary>
        /// Synchronisation flag as a string; its values are not checked here.
        /// </summary>
        public string sincronizado { get; set; }
        public int Turno { get; set; }
        public string Operador { get; set; }
    }
}
