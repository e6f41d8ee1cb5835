/*
 * Order review outcomes, numbered 0 to 2 in declaration order.
 */
namespace MERCAFACIL
{
    public enum PedidoStatusAnalise
    {
        EmAnalise,
        Negado,
        Aceito
    }
}
