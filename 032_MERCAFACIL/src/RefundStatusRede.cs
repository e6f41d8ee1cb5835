/*
 * Rede refund states, numbered 0 to 2 in declaration order.
 */
namespace MERCAFACIL
{
    public enum RefundStatusRede
    {
        Aprovado,
        Negado,
        Processando
    }
}
