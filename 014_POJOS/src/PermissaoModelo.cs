/*
 * Holds one PermissaoModelo entry keyed by IdPermissaoModelo, with form, module, name and menu
 * stored as plain strings.
 */
namespace POJOS
{
    public class PermissaoModelo
    {
        public int IdPermissaoModelo { get; set; }
        public string NomeForm { get; set; }
        public string Modulo { get; set; }
        public string Nome { get; set; }
        public string menu { get; set; }
    }
}
