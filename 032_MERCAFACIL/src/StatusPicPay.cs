/*
 * PicPay payment states, numbered 0 to 6 in declaration order.
 */
namespace MERCAFACIL
{
    public enum StatusPicPay
    {
        RegistroCriado, 
        PrazoPagamentoExpirado,
        PagoEEmProcessoDeAnalise,
        Pago,
        PagoESaldoDisponivel,
        PagoEDevolvido,
        PagoEComChargeback
    }
}
