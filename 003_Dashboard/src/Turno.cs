/*
 * Keeps shift entries, each an operator name plus a display time string, and mirrors them into the
 * form's dgv_turnos grid, inserting each row at index 0 so the newest entry shows first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace Dashboard
{
    public class Turno
    {
        public string Operador { get; set; }
        public string Horario { get; set; }
        public Turno() { }
        public Turno(string operador, string entrada) { Operador = operador;Horario = entrada; }
        /// <summary>
        /// A non-empty saida makes a combined string: entrada "08:00" with saida "16:00" gives
        /// "Abert.08:00 - Enc. 16:00"; a null or empty saida keeps entrada alone.
        /// </summary>
        public Turno(string operador, string entrada, string saida) { Operador = operador; if (saida!=null&&saida.Length>0) Horario = "Abert."+entrada+" - Enc. "+saida; else Horario = entrada; }
    }
    public class Turnos
    {
        protected readonly CardDia form;
        public List<Turno> cache = new List<Turno>();
        public Turnos(CardDia form) { this.form = form; }
        public void Add(Turno turno) { cache.Add(turno); form.dgv_turnos.Rows.Insert(0, turno.Operador, turno.Horario); }
        /// <summary>
        /// Each row goes in at index 0, so the grid shows the list in reverse order.
        /// </summary>
        public void Add(List<Turno> turnos) { cache.AddRange(turnos); foreach (var turno in turnos) form.dgv_turnos.Rows.Insert(0, turno.Operador, turno.Horario); form.dgv_turnos.ClearSelection(); }
        /// <summary>
        /// Only grid rows are removed; cache keeps its entries.
        /// </summary>
        public void Clear() { form.dgv_turnos.Rows.Clear(); }
        public void Set(Turno turno) { cache = new List<Turno>() { turno }; Clear(); form.dgv_turnos.Rows.Insert(0, turno.Operador, turno.Horario); }
        /// <summary>
        /// The caller's list itself becomes cache.
        /// </summary>
        public void Set(List<Turno> turnos) { cache = turnos; Clear(); foreach (var turno in cache) form.dgv_turnos.Rows.Insert(0, turno.Operador, turno.Horario); }
    }
}
