/*
 * Pairs an int IdStatusSefaz with its Motivo text.
 */
namespace POJOS
{
    public class StatusSefaz
    {
        public int IdStatusSefaz { get; set; }
        public string Motivo { get; set; }
    }
}
