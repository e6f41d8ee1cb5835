/*
 * Stores an essentiality grade as a raw byte and exposes it through a typed enum view over that
 * same value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace POJOS
{
    public class essencialidade
    {
        public enum GrauEssencialidade : byte
        {
            Automatico = 0,
            Alta = 1,
            Media = 2,
            Baixa = 3,
            Superfluo = 4
        }

        public byte indicador_essencialidade { get; set; }

        public GrauEssencialidade Essencialidade
        {
            // A plain cast: a stored byte outside 0 to 4, such as 7, yields an unnamed enum value,
            // not an error.
            get => (GrauEssencialidade)indicador_essencialidade;
            set => indicador_essencialidade = (byte)value;
        }

    }
}
