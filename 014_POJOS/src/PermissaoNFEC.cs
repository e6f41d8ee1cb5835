/*
 * Holds per-form strings for three roles plus Permitir. It has no id, which leaves NomeForm as its
 * only key-like member.
 */
namespace POJOS
{
    public class PermissaoNFEC
    {        
        public string NomeForm { get; set; }
        public string Supervisor { get; set; }
        public string Operador { get; set; }
        public string Administrador { get; set; }
        public string Permitir { get; set; }

    }
}
