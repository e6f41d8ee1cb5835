/*
 * Rede transaction states, numbered 0 to 4 in declaration order.
 */
namespace MERCAFACIL
{
    public enum StatusRede
    {
        Aprovado,
        Negado,
        Cancelado,
        Pendente,
        AptoSerCapturadoOuDefinidoComoPago
    }
}
