/*
 * Identifies an issuer by integer id, name and document number text.
 */
namespace POJOS
{
    public class Emitente
    {
        public int IdEmitente { get; set; }
        public string NomeEmitente { get; set; }
        public string CpfCnpjEmitente { get; set; }
    }
}
