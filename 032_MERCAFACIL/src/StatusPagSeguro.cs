/*
 * PagSeguro transaction states, numbered 0 to 6 in declaration order.
 */
namespace MERCAFACIL
{
    public enum StatusPagSeguro
    {
        AguardandoPagamento,
        EmAnalise,
        Pago,
        Disponivel,
        EmDisputa,
        Devolvido,
        Cancelado
    }
}
