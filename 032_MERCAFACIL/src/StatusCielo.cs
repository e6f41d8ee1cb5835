/*
 * Cielo transaction states, numbered 0 to 12 in declaration order; reordering shifts them.
 */
namespace MERCAFACIL
{
    public enum StatusCielo
    {
        AguardandoPagamento,
        AptoSerCapturadoOuDefinidoComoPago,
        Pago,
        Negado,
        Expirado,
        Cancelado,
        NaoFinalizado,
        Autorizado,
        Chargeback,
        Estornado,
        Pendente,
        Abortado,
        Agendado
    }
}
