/*
 * Order stages, numbered 0 to 6 in declaration order.
 */
namespace MERCAFACIL
{
    public enum PedidoStatus
    {
        AguardandoSeparacao,
        EmSeparacao,
        Separado,
        EmRotaDeEntrega,
        Entregue,
        Devolvido,
        Cancelado
    }
}
