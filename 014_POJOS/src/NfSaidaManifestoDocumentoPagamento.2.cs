/*
 * Empty internal type; within POJOS its name shadows the global class of the same name.
 */
namespace POJOS
{
    internal class NfSaidaManifestoDocumentoPagamento
    {
    }
}
