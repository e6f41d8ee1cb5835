/*
 * Loss reason id and description; inativo is a string, not a bool.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class MotivoPerda
    {
        public int motivo_perda_id { get; set; }
        public string descricao { get; set; }
        public string inativo { get; set; }
    }
}
